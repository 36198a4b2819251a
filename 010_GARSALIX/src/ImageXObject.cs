using System;
using System.Text;

/// <summary>
/// This class represents an image XObject of the PDF document
/// </summary>
class ImageXObject : GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject
{
    private byte[] imageData = null;
    /// <summary>
    /// -1 means not set. Width, Height and BitsPerComponent are omitted from the dictionary while
    /// they hold -1.
    /// </summary>
    private int width = -1;
    private int height = -1;
    private PdfColorSpace colorSpace = null;
    /// <summary>
    /// An empty string means not set. Each string-valued key is written only when it is non-empty
    /// and is copied into the dictionary verbatim, so it must already be valid PDF syntax.
    /// </summary>
    private string name = "";
    private string subtype = "";
    private string decode = "";
    private CcittFaxParams decodeParms = null;
    private string interpolate = "";
    private string filter = "";
    private int bitsPerComponent = -1;
    private string bbox = "";
    private string matrix = "";
    private string imageMask = "";
    private ImageXObject softMask = null;
    private string maskArray = "";
    private ImageXObject maskImage = null;
    private ResourcesObject resources = null;
    private GroupObject group = null;

    /// <summary>
    /// The class constructor
    /// </summary>
    public ImageXObject()
    {
        imageData = null;
    }

    /// <summary>
    /// Gets or sets the image data
    /// </summary>
    public byte[] Stream
    {
        get { return imageData; }
        set { imageData = value; }
    }

    /// <summary>
    /// Gets or sets the image width in pixels
    /// </summary>
    public int Width
    {
        get { return width; }
        set { width = value; }
    }

    /// <summary>
    /// Gets or sets the image height in pixels
    /// </summary>
    public int Height
    {
        get { return height; }
        set { height = value; }
    }

    /// <summary>
    /// Gets or sets the image color space
    /// </summary>
    public PdfColorSpace ColorSpace
    {
        get { return colorSpace; }
        set { colorSpace = value; }
    }

    /// <summary>
    /// Gets or sets the image name. Used for calling of the do operator.
    /// </summary>
    public string Name
    {
        get { return name; }
        set { name = value; }
    }

    /// <summary>
    /// Specifies the subtype of any PDF object stream. 
    /// Should set it to "/Image" when want to insert an image.
    /// </summary>
    public string Subtype
    {
        get { return subtype; }
        set { subtype = value; }
    }

    /// <summary>
    /// Gets or sets the decode array of the image data.
    /// </summary>
    public string Decode
    {
        get { return decode; }
        set { decode = value; }
    }

    /// <summary>
    /// Gets or sets special parameters of the decode filter.
    /// </summary>
    public CcittFaxParams DecodeParms
    {
        get { return decodeParms; }
        set { decodeParms = value; }
    }

    /// <summary>
    /// Gets or sets whether the image will be interpolated
    /// </summary>
    public string Interpolate
    {
        get { return interpolate; }
        set { interpolate = value; }
    }

    /// <summary>
    /// Gets or sets the image compression filter
    /// </summary>
    public string Filter
    {
        get { return filter; }
        set { filter = value; }
    }

    /// <summary>
    /// Gets or sets the number of bits used to represent each color component.
    /// </summary>
    public int BitsPerComponent
    {
        get { return bitsPerComponent; }
        set { bitsPerComponent = value; }
    }

    /// <summary>
    /// Gets or sets the form XObject boundary box
    /// </summary>
    public string BBox
    {
        get { return bbox; }
        set { bbox = value; }
    }

    /// <summary>
    /// Gets or sets the form's transformation matrix
    /// </summary>
    public string Matrix
    {
        get { return matrix; }
        set { matrix = value; }
    }

    /// <summary>
    /// Gets or sets whether the image will be used as mask
    /// </summary>
    public string ImageMask
    {
        get { return imageMask; }
        set { imageMask = value; }
    }

    /// <summary>
    /// Gets or sets an image which represents soft mask. A soft mask values are from 0 (black) to 1.0 (white)
    /// </summary>
    public ImageXObject SMask
    {
        get { return softMask; }
        set { softMask = value; }
    }

    /// <summary>
    /// Gets or sets an array which specifies the color range for transparency
    /// </summary>
    public string MaskArray
    {
        get { return maskArray; }
        set { maskArray = value; }
    }

    /// <summary>
    /// Gets or sets an image which represents an image mask.
    /// </summary>
    public ImageXObject MaskImage
    {
        get { return maskImage; }
        set { maskImage = value; }
    }

    /// <summary>
    /// Gets or sets resources dictionary for the external object stream
    /// </summary>
    public ResourcesObject Resources
    {
        get { return resources; }
        set { resources = value; }
    }

    /// <summary>
    /// Gets or sets the group attributes dictionary for the external object stream
    /// </summary>
    public GroupObject Group
    {
        get { return group; }
        set { group = value; }
    }

    /// <summary>
    /// Decrements the reference count for this PDF imported object and all objects it references.
    /// </summary>
    /// <param name="referenceCount">The reference count for this PDF imported object.</param>
    internal override void DecrementReferenceCount(ref int referenceCount)
    {
        // Dependent objects are decremented before this object's own count is handled by the base
        // class.
        if (colorSpace != null && colorSpace.Type != "/DeviceGray" && colorSpace.Type != "/DeviceRGB" && colorSpace.Type != "/DeviceCMYK")
            colorSpace.DecrementReferenceCount(ref referenceCount);

        if (decodeParms != null && !decodeParms.IsEmpty())
            decodeParms.DecrementReferenceCount(ref referenceCount);

        if (softMask != null)
            softMask.DecrementReferenceCount(ref referenceCount);

        if (maskImage != null)
            maskImage.DecrementReferenceCount(ref referenceCount);

        if (resources != null)
            resources.DecrementReferenceCount(ref referenceCount);

        if (group != null)
            group.DecrementReferenceCount(ref referenceCount);

        base.DecrementReferenceCount(ref referenceCount);
    }

    /// <summary>
    /// Breaks this PDF image.
    /// </summary>
    /// <param name="stream">The output stream.</param>
    /// <param name="referenceCount">The reference count for this PDF image.</param>
    internal override void BreakObject(System.IO.Stream stream, ref int referenceCount)
    {
        // An object already written to this same stream is not written again. The cast to object
        // keeps this a reference comparison.
        if (isObjectSaved && (object)lastSaveObjectStream == (object)stream)
            return;

        // Device colour spaces are written inline by name in the header, so only other colour
        // spaces become separate objects. The same three-name test appears in the header,
        // DecrementReferenceCount, WriteChildren and CountReferences and must stay identical in
        // all of them.
        if (colorSpace != null && colorSpace.Type != "/DeviceGray" && colorSpace.Type != "/DeviceRGB" && colorSpace.Type != "/DeviceCMYK")
        {
            colorSpace.Document = document;
            colorSpace.BreakObject(stream, ref referenceCount);
        }

        // An empty parameters object is never written or referenced. The header,
        // DecrementReferenceCount, WriteChildren and CountReferences apply the same IsEmpty test.
        if (decodeParms != null && !decodeParms.IsEmpty())
        {
            decodeParms.Document = document;
            decodeParms.BreakObject(stream, ref referenceCount);
        }

        if (softMask != null)
        {
            softMask.Document = document;
            softMask.BreakObject(stream, ref referenceCount);
        }

        if (maskImage != null)
        {
            maskImage.Document = document;
            maskImage.BreakObject(stream, ref referenceCount);
        }

        if (resources != null)
        {
            resources.Document = document;
            resources.BreakResources(stream, ref referenceCount);
        }

        if (group != null)
        {
            group.Document = document;
            group.BreakObject(stream, ref referenceCount);
        }

        // Dependent objects are broken before this header is built, which then refers to them by
        // their ObjectID values.
        base.BreakObject(stream, ref referenceCount);

        // Build header
        StringBuilder headerBuilder = new StringBuilder();
        // Every object is written with generation number 0.
        headerBuilder.AppendFormat("{0} 0 obj\n<<\n/Type /XObject\n", objectID);
        if (subtype != "")
            headerBuilder.AppendFormat("/Subtype {0}\n", subtype);

        if (width != -1)
            headerBuilder.AppendFormat("/Width {0}\n", width);

        if (height != -1)
            headerBuilder.AppendFormat("/Height {0}\n", height);

        if (colorSpace != null)
        {
            // Device colour space names go directly into the dictionary; all others are written as
            // an indirect reference.
            if (colorSpace.Type == "/DeviceGray" || colorSpace.Type == "/DeviceRGB" || colorSpace.Type == "/DeviceCMYK")
                headerBuilder.AppendFormat("/ColorSpace {0}\n", colorSpace.Type);
            else
                headerBuilder.AppendFormat("/ColorSpace {0} 0 R\n", colorSpace.ObjectID);
        }

        if (bitsPerComponent != -1)
            headerBuilder.AppendFormat("/BitsPerComponent {0}\n", bitsPerComponent);

        if (decode != "")
            headerBuilder.AppendFormat("/Decode {0}\n", decode);

        if (decodeParms != null && !decodeParms.IsEmpty())
        {
            // TrimStart(null) strips leading white space, so " [/A /B]" is still treated as a
            // filter array.
            if (filter.TrimStart(null).StartsWith("["))
            {
                // A filter such as "[/FlateDecode /DCTDecode]" splits into "", "", "FlateDecode ",
                // "DCTDecode" and "", so the blank pieces are skipped and the output is
                // "/DecodeParms [12 0 R null ]" when the parameters object is 12. There is one
                // entry per filter, in filter order.
                string[] array = filter.Split(new char[] { '[', ']', '/' });
                headerBuilder.Append("/DecodeParms [");
                for (int i = 0; i < array.Length; i++)
                {
                    if (array[i].Trim() != "")
                    {
                        // Only CCITT and Flate filters take the shared parameters object; every
                        // other filter in the array gets null so positions still line up with
                        // /Filter.
                        if (array[i].ToLower().IndexOf("ccitt") != -1
                            || array[i].ToLower().IndexOf("flatedecode") != -1)
                        {
                            headerBuilder.AppendFormat("{0} 0 R ", decodeParms.ObjectID);
                        }
                        else
                        {
                            headerBuilder.Append("null ");
                        }
                    }
                }

                headerBuilder.Append("]\n");
            }
            else
            {
                headerBuilder.AppendFormat("/DecodeParms {0} 0 R\n", decodeParms.ObjectID);
            }
        }

        if (interpolate != "")
            headerBuilder.AppendFormat("/Interpolate {0}\n", interpolate);

        if (filter != "")
            headerBuilder.AppendFormat("/Filter {0}\n", filter);

        if (bbox != "")
            headerBuilder.AppendFormat("/BBox {0}\n", bbox);

        if (matrix != "")
            headerBuilder.AppendFormat("/Matrix {0}\n", matrix);

        if (imageMask != "")
            headerBuilder.AppendFormat("/ImageMask {0}\n", imageMask);

        // /SMask and /Mask reference separately written image objects by ObjectID.
        if (softMask != null)
            headerBuilder.AppendFormat("/SMask {0} 0 R\n", softMask.ObjectID);

        if (maskImage != null)
            headerBuilder.AppendFormat("/Mask {0} 0 R\n", maskImage.ObjectID);

        // MaskArray is written as its own /Mask entry, independent of MaskImage.
        if (maskArray != "")
            headerBuilder.AppendFormat("/Mask {0}\n", maskArray);

        if (resources != null)
            headerBuilder.AppendFormat("/Resources {0} 0 R\n", resources.ObjectID);

        if (group != null)
            headerBuilder.AppendFormat("/Group {0} 0 R\n", group.ObjectID);

        // With no image data the length is 0 and an empty stream section is still written, so
        // stream/endstream always pair up.
        headerBuilder.AppendFormat("/Length {0}\n", imageData != null ? imageData.Length : 0);

        headerBuilder.Append(">>\nstream\n");
        writeStringToStream(stream, headerBuilder.ToString());

        // Write stream
        if (imageData != null)
        {
            // The stream bytes are encrypted with this object's number and generation 0, the same
            // pair written in the "obj" line above.
            byte[] encrypted = EncryptionManager.Encrypt(document.SecurityManager,
                objectID, 0, imageData);

            stream.Write(encrypted, 0, encrypted.Length);
        }

        writeStringToStream(stream, "\nendstream\nendobj\n");
    }

    /// <summary>
    /// Specify that the breaking process has completed.
    /// </summary>
    /// <param name="stream">The output stream.</param>
    internal override void WriteChildren(System.IO.Stream stream)
    {
        // Children are finished under the same conditions used when breaking, so only objects that
        // were actually broken are finished here.
        if (colorSpace != null && colorSpace.Type != "/DeviceGray" && colorSpace.Type != "/DeviceRGB" && colorSpace.Type != "/DeviceCMYK")
            colorSpace.WriteChildren(stream);

        if (decodeParms != null && !decodeParms.IsEmpty())
            decodeParms.PrepareChildren(stream);

        if (softMask != null)
            softMask.WriteChildren(stream);

        if (maskImage != null)
            maskImage.WriteChildren(stream);

        if (resources != null)
            resources.EndBreakResources(stream);

        if (group != null)
            group.WriteChildren(stream);

        base.WriteChildren(stream);
    }

    /// <summary>
    /// Returns the reference number of this object including all recursive objects.
    /// </summary>
    /// <param name="guid">The guid of this object.</param>
    /// <returns>The reference number of this object.</returns>
    internal override int CountReferences(Guid guid)
    {
        // Returns the number of dependent objects not yet counted under guid, plus their own
        // nested counts. This object itself is not included.
        base.CountReferences(guid);
        int count = 0;

        // Inline device colour spaces are not separate objects, so they add nothing to the count.
        if (colorSpace != null && colorSpace.Type != "/DeviceGray" && colorSpace.Type != "/DeviceRGB" && colorSpace.Type != "/DeviceCMYK"
            && !colorSpace.IsCounted(guid))
        {
            count++;
            count += colorSpace.CountReferences(guid);
        }

        if (decodeParms != null && !decodeParms.IsEmpty() && !decodeParms.IsCounted(guid))
        {
            count++;
            count += decodeParms.CountReferences(guid);
        }

        if (softMask != null && !softMask.IsCounted(guid))
        {
            count++;
            count += softMask.CountReferences(guid);
        }

        if (maskImage != null && !maskImage.IsCounted(guid))
        {
            count++;
            count += maskImage.CountReferences(guid);
        }

        if (resources != null && !resources.IsCounted(guid))
        {
            count++;
            count += resources.CountReferences(guid);
        }

        if (group != null && !group.IsCounted(guid))
        {
            count++;
            count += ((GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject)group).CountReferences(guid);
        }

        // Marks this object as counted for the current pass.
        isObjectCounted = true;
        return count;
    }
}
