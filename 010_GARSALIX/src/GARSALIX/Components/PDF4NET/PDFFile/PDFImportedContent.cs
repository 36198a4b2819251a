/*
 * Turns a page of an existing PDF into a form XObject that can be drawn elsewhere. The page's
 * content streams become one inner form, registered under the resource name PageContent. The outer
 * form's own stream only sets a transform and draws that inner form. The constructor builds the
 * inner form, stores the media box and a copy of the crop box, then calls the array Init, which
 * sets /BBox and rewrites the outer stream from the rotation and crop box. Each clip setter edits
 * the crop-box copy and calls that Init again, so the outer stream is replaced, not appended to.
 */
using System;
using GARSALIX.Components.PDF4NET.Cos;
using GARSALIX.Components.PDF4NET.Graphics.ColorSpaces;
using GARSALIX.Components.PDF4NET.Graphics.Shapes;
namespace GARSALIX.Components.PDF4NET.PDFFile
{
    public class PDFImportedContent : PDFGraphicsContainer
    {
        private int m_rotate;
        private int m_header;
        private double m_clipTop;
        private double m_clipLef;
        private PDFSeparationInfo m_separationInfo;

        /// <summary>
        /// Order matters: /Name must be set before CacheKey is built from it, and Init needs the
        /// page dictionary to build the inner form and the bounding box.
        /// </summary>
        internal PDFImportedContent(PDFDictionary pageDictionary)
            : base(new PDFCosObject())
        {
            // The GUID in "N" format is 32 hex digits with no hyphens, so each instance gets its
            // own form name.
            string guid = System.Guid.NewGuid().ToString("N").ToUpper();
            GraphicsContainerObject.Dictionary.Set("/Subtype", "/Form");
            GraphicsContainerObject.Dictionary.Set("/Name", "/Form_" + guid);
            Init(pageDictionary);
            CacheKey = "XO:" + Name;

        }
        /// <summary>
        /// Kept in the form's /Src entry rather than a field, so it lives in the dictionary with
        /// the rest of the form's data.
        /// </summary>
        internal string CacheKey
        {
            get
            {
                return GraphicsContainerObject.Dictionary.GetString("/Src", "");
            }
            set
            {
                GraphicsContainerObject.Dictionary.SetString("/Src", value);
            }
        }
        internal string Name
        {
            get
            {
                return GraphicsContainerObject.Dictionary.GetString("/Name", "");
            }
        }
        /// <summary>
        /// Builds the inner PageContent form from the page's streams and resources. Records
        /// rotation, boxes and clip offsets, then hands the crop box to the array Init.
        /// </summary>
        private void Init(PDFDictionary pageObject)
        {
            // get content object or array
            PDFArray contents = null;
            // /Contents may be missing, a single stream or an array of streams. All three cases
            // are reduced to an array here, which may be empty.
            PDFCosObject content = pageObject.GetCosObject("/Contents", null);
            if (content == null || content is PDFArray)
            {
                contents = content as PDFArray;
                if (contents == null)
                {
                    contents = new PDFArray();
                }
            }
            else
            {
                contents = new PDFArray();
                contents.Add(content);
            }

            // get cropbox
            PDFArray mediaBox = pageObject.GetCosObject("/MediaBox", null) as PDFArray;
            PDFArray cropBox = pageObject.GetCosObject("/CropBox", null) as PDFArray;
            if (cropBox == null) cropBox = mediaBox;
            // Only the first four numbers are copied into a new array. Later clip edits to /CBox
            // therefore leave the page's own crop box or media box unchanged.
            cropBox = new PDFArray(new double[] { cropBox.GetDouble(0), cropBox.GetDouble(1), cropBox.GetDouble(2), cropBox.GetDouble(3) });

            PDFCosObject contentStream = null;
            // flatten content into 1 object  
            PDFDictionary resources = null;
            // Several streams are merged into one new form, because a form XObject has a single
            // content stream.
            if (contents.Length > 1)
            {
                PDFFormXObject container = new PDFFormXObject();
                container.GraphicsContainerObject.Dictionary["/BBox"] = mediaBox;
                for (int i = 0; i < contents.Length; i++)
                {
                    content = contents.GetCosObject(i);
                    byte[] buff = content.DecodedStream;
                    container.GraphicsContainerObject.InternalStream.Write(buff, 0, buff.Length);
                    // A space after each decoded stream keeps the last token of one stream from
                    // joining the first token of the next.
                    container.GraphicsContainerObject.InternalStream.WriteByte(32);

                }
                // The joined bytes are stored compressed, with /FlateDecode declared so readers
                // inflate them again.
                byte[] arr  =  FlateCompressor.Compress(container.GraphicsContainerObject.InternalStream.ToArray() );
                
                container.GraphicsContainerObject.Stream = arr;
                container.GraphicsContainerObject.Dictionary.Set("/Filter", "/FlateDecode");
                resources = pageObject.GetCosObject("/Resources", null) as PDFDictionary;
                if (resources != null)
                {
                    container.GraphicsContainerObject.Dictionary.SetCosObject("/Resources", resources);
                }
                contentStream = container.GraphicsContainerObject;
            }
            else
            {
                if (contents.Length == 1)
                {
                    // A single stream is reused as the inner form. The next lines add the form
                    // keys to that stream's own dictionary.
                    contentStream = contents.GetCosObject(0);
                }
                else
                {
                    // 1-byte content
                    contentStream = new PDFCosObject();
                    // With no content at all, a stream holding one space still gives the inner
                    // form a valid, empty drawing.
                    contentStream.Stream = new byte[] {32};
                }
                contentStream.Dictionary["/Type"] = new PDFName("/XObject");
                contentStream.Dictionary["/Subtype"] = new PDFName("/Form");
                contentStream.Dictionary["/BBox"] = mediaBox;
                
                resources = pageObject.GetCosObject("/Resources", null) as PDFDictionary;
                if (resources != null)
                {
                    contentStream.Dictionary.SetCosObject("/Resources", resources);
                }
            }


            // The outer form's only resource is the inner form, which the generated "/PageContent
            // Do" refers to by name.
            PDFDictionary xobject = new PDFDictionary();
            xobject["/PageContent"] = contentStream;

            resources = new PDFDictionary();
            resources["/XObject"] = xobject;
            GraphicsContainerObject.Dictionary["/Resources"] = resources;

            m_rotate = pageObject.GetInt("/Rotate", 0);
            // MBox keeps the original media box and CBox a copy of the crop box. Width and Height
            // read MBox, and the clip setters change the copy in CBox in place.
            GraphicsContainerObject.Dictionary.SetCosObject("/MBox", mediaBox);
            GraphicsContainerObject.Dictionary.SetCosObject("/CBox", cropBox);

            double cropHeight = cropBox.GetDouble(3);
            double mediaHeight = mediaBox.GetDouble(3);
            // This uses the top coordinates, not the heights: media [0 0 612 792] with crop [0 0
            // 612 750] gives ClipTop 42.
            m_clipTop = mediaHeight - cropHeight;

            double cropLeft = cropBox.GetDouble(0);
            double mediaLeft = mediaBox.GetDouble(0);
            // For example, crop left 36 and media left 0 give ClipLeft 36.
            m_clipLef = cropLeft - mediaLeft;

            // this does not set the stream, just create it
            GraphicsContainerObject.InternalStream = new System.IO.MemoryStream();
            // now fix the bbox limits and content matrix
            this.Init(cropBox);
        }

        /// <summary>
        /// Sets /BBox to [0 0 width height] and writes a transform that maps the crop box onto that
        /// box, turning it by /Rotate.
        /// </summary>
        private void Init(PDFArray cropBox)
        {
            double left = cropBox.GetDouble(0);
            double bottom = cropBox.GetDouble(1);
            double right = cropBox.GetDouble(2);
            double top = cropBox.GetDouble(3);

            double width = 0d, height = 0d;
            string preMatix = "";
            // Each case maps the crop box onto the origin. Rotation 0 with crop [10 20 610 780]
            // gives width 600, height 760 and "1 0 0 1 -10 -20 cm". Any other value, such as 360,
            // leaves width and height at 0 and writes no transform, so /BBox becomes [0 0 0 0].
            switch (m_rotate)
            {
                case 90:
                    // A quarter turn swaps the axes, so the new width is the crop box's height.
                    // The translation, applied after the rotation, brings the turned box back to
                    // [0, width] by [0, height].
                    width = top - bottom;
                    height = right - left;
                    preMatix = String.Format(System.Globalization.CultureInfo.InvariantCulture, 
                        "1 0 0 1 {0:0.########} {1:0.########} cm\n0 -1 1 0 0 0 cm\n", -bottom, height + left);
                    break;
                case 180:
                    // A half turn keeps width and height. Moving by width+left and height+bottom
                    // places the flipped box back at the origin.
                    width = right - left;
                    height = top - bottom;
                    preMatix = String.Format(System.Globalization.CultureInfo.InvariantCulture, 
                        "1 0 0 1 {0:0.########} {1:0.########} cm\n-1 0 0 -1 0 0 cm\n", width + left, height +bottom ) ;
                    break;

                case -90:
                // -90 is handled as 270: the axes are swapped, as for 90, but turned the other
                // way.
                case 270:
                    width = top - bottom;
                    height = right - left;
                    preMatix = String.Format(System.Globalization.CultureInfo.InvariantCulture, 
                        "1 0 0 1 {0:0.########} {1:0.########} cm\n0 1 -1 0 0 0 cm\n", width + bottom, -left) ;
                    break;

                case 0:
                    width =right - left ;
                    height = top - bottom;
                    preMatix = String.Format(System.Globalization.CultureInfo.InvariantCulture, 
                        "1 0 0 1 {0:0.########} {1:0.########} cm\n", -left, -bottom);
                    break;

                default:
                    break;

            }
            
            PDFArray bbox = new PDFArray(new double[] { 0, 0, width, height });
            GraphicsContainerObject.Dictionary.SetCosObject("/BBox", bbox);

            // A fresh stream is created on every call, so repeated clip changes replace the
            // transform instead of stacking transforms.
            GraphicsContainerObject.InternalStream = new System.IO.MemoryStream();
            byte[] buff = System.Text.Encoding.ASCII.GetBytes(preMatix);
            GraphicsContainerObject.InternalStream.Write(buff, 0, buff.Length);

            // Stroke and fill are set to black gray before the inner form is painted with Do.
            buff = System.Text.Encoding.ASCII.GetBytes("0 G 0 g\n/PageContent Do\n");
            GraphicsContainerObject.InternalStream.Write(buff, 0, buff.Length);
        }

        /// <summary>
        /// Full media-box width, whatever the clip or rotation: a media box of [0 0 612 792] gives
        /// 612.
        /// </summary>
        public double Width
        {
            get
            {
                PDFArray bbox = GraphicsContainerObject.Dictionary.GetCosObject("/MBox") as PDFArray;
                double minX = bbox.GetDouble(0);
                double maxX = bbox.GetDouble(2);
                return maxX - minX;

            }
        }
        public double Height
        {
            get
            {
                PDFArray bbox = GraphicsContainerObject.Dictionary.GetCosObject("/MBox") as PDFArray;
                double minY = bbox.GetDouble(1);
                double maxY = bbox.GetDouble(3);
                return maxY - minY;

            }
        }
        /// <summary>
        /// Distance from the media box top down to the visible top edge. Setting it moves only the
        /// top edge, so the clip height shrinks or grows to match.
        /// </summary>
        public double ClipTop
        {
            get
            {
                return m_clipTop;
            }
            set
            {
                if (value < 0d)
                {
                    throw new ArgumentOutOfRangeException("ClipTop", "ClipTop cannot be less than zero.");
                }
                // Only the change is applied: moving from 42 to 50 gives diff 8, and the crop top
                // drops from 750 to 742.
                double diff = value - ClipTop;
                m_clipTop = value;
                PDFArray CBox = GraphicsContainerObject.Dictionary.GetCosObject("/CBox") as PDFArray;
                double cropHeight = CBox.GetDouble(3);
                CBox[3] = new PDFNumber(cropHeight - diff);
                Init(CBox);
            }
        }
        public double ClipLeft
        {
            get
            {
                return m_clipLef;
            }
            set
            {
                if (value < 0d)
                {
                    throw new ArgumentOutOfRangeException("ClipLeft", "ClipLeft cannot be less than zero.");
                }
                // The left edge moves right by the change, for example from 36 to 50 moves it by
                // 14. The right edge stays, so the visible width shrinks by the same 14.
                double diff = value - ClipLeft;
                m_clipLef = value;
                PDFArray cBox = GraphicsContainerObject.Dictionary.GetCosObject("/CBox") as PDFArray;
                double cropLeft = cBox.GetDouble(0);
                cBox[0] = new PDFNumber(cropLeft + diff);
                Init(cBox);
            }
        }
        /// <summary>
        /// Read from /BBox, which Init builds after rotation. For a page turned by 90 degrees this
        /// is the crop box's height.
        /// </summary>
        public double ClipWidth
        {
            get
            {
                PDFArray bbox = GraphicsContainerObject.Dictionary.GetCosObject("/BBox") as PDFArray;
                double minX = bbox.GetDouble(0);
                double maxX = bbox.GetDouble(2);
                return maxX - minX;

            }
            set
            {
                if (value <= 0d)
                {
                    throw new ArgumentOutOfRangeException("Width", "Width cannot be less than zero.");
                }
                PDFArray cBox = GraphicsContainerObject.Dictionary.GetCosObject("/CBox") as PDFArray;
                double cropLeft = cBox.GetDouble(0);
                // Keeps the left edge and moves the right edge to left plus the new width.
                cBox[2] = new PDFNumber(cropLeft + value);
                Init(cBox);
            }
        }
        public double ClipHeight
        {
            get
            {
                PDFArray bbox = GraphicsContainerObject.Dictionary.GetCosObject("/BBox") as PDFArray;
                double minY = bbox.GetDouble(1);
                double maxY = bbox.GetDouble(3);
                return maxY - minY;

            }
            set
            {
                if (value <= 0d)
                {
                    throw new ArgumentOutOfRangeException("ClipHeight", "ClipHeight cannot be less than zero.");
                }
                PDFArray cBox = GraphicsContainerObject.Dictionary.GetCosObject("/CBox") as PDFArray;
                double maxY = cBox.GetDouble(3);
                // Keeps the top edge and moves the bottom edge down from it: a top of 742 and a
                // height of 700 give a bottom of 42.
                cBox[1] = new PDFNumber(maxY - value);
                Init(cBox);
            }
        }
        /// <summary>
        /// The getter combines the four clip properties. The setter checks all four values first,
        /// then changes the crop box with a single rebuild.
        /// </summary>
        public DisplayRectangle ClipRectangle
        {
            get
            {
                return new DisplayRectangle(this.ClipLeft, this.ClipTop, this.ClipWidth, this.ClipHeight);
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("ClipRectangle", "ClipRectangle cannot be null.");
                }
                if (value.Left < 0d)
                {
                    throw new ArgumentOutOfRangeException("ClipRectangle.Left", "ClipRectangle.Left cannot be less than zero.");
                }
                if (value.Top < 0d)
                {
                    throw new ArgumentOutOfRangeException("ClipRectangle.Top", "ClipRectangle.Top cannot be less than zero.");
                }
                if (value.Width <= 0d)
                {
                    throw new ArgumentOutOfRangeException("ClipRectangle.Width", "ClipRectangle.Width cannot be less than zero.");
                }
                if (value.Height <= 0d)
                {
                    throw new ArgumentOutOfRangeException("ClipRectangle.Height", "ClipRectangle.Height cannot be less than zero.");
                }
                // The left and top edges are moved first. Right and bottom are then worked out
                // from these new edges, so Width and Height are measured from the updated corner.
                double diff = value.Left - ClipLeft;
                m_clipLef = value.Left;
                PDFArray cBox = GraphicsContainerObject.Dictionary.GetCosObject("/CBox") as PDFArray;
                double cropLeft = cBox.GetDouble(0);
                cBox[0] = new PDFNumber(cropLeft + diff);
                
                diff = value.Top - ClipTop;
                m_clipTop = value.Top;
                double cropHeight = cBox.GetDouble(3);
                cBox[3] = new PDFNumber(cropHeight - diff);

                cropLeft = cBox.GetDouble(0);
                // For example, with a new left of 50 and a Width of 500, the right edge becomes
                // 550.
                cBox[2] = new PDFNumber(cropLeft + value.Width);
                
                cropHeight = cBox.GetDouble(3);
                cBox[1] = new PDFNumber(cropHeight - value.Height);
                Init(cBox);
            }
        }

        /// <summary>
        /// Only code inside this assembly can assign it. Nothing else in this class reads or writes
        /// it.
        /// </summary>
        public PDFSeparationInfo SeparationInfo { get { return m_separationInfo; } internal set { m_separationInfo = value; } }

        /// <summary>
        /// Follows Resources, then XObject, then PageContent, then its Resources, then ColorSpace,
        /// and creates one color space for each entry. If any step is missing or is not a
        /// dictionary, the collection comes back empty.
        /// </summary>
        public PDFColorSpaceCollection ExtractColorSpaces()
        {
            System.Collections.Generic.List<PDFColorSpace> returnValue = new System.Collections.Generic.List<PDFColorSpace>();

            PDFDictionary ressources = this.GraphicsContainerObject.Dictionary.GetCosObject("/Resources", null) as PDFDictionary;
            if (ressources != null)
            {
                PDFDictionary xobject = ressources.GetCosObject("/XObject", null) as PDFDictionary;
                if (xobject != null)
                {
                    PDFDictionary pagecontent = xobject.GetCosObject("/PageContent", null) as PDFDictionary;
                    if (pagecontent != null)
                    {
                        ressources = pagecontent.GetCosObject("/Resources", null) as PDFDictionary;
                        if (ressources != null)
                        {
                            PDFDictionary colorspaces = ressources.GetCosObject("/ColorSpace", null) as PDFDictionary;
                            if (colorspaces != null)
                            {
                                string[] keys = colorspaces.Keys;
                                foreach (string key in keys)
                                {
                                    PDFColorSpace cs = PDFColorSpace.CreateColorSpace(colorspaces[key]);
                                    returnValue.Add(cs);
                                }
                            }
                        }
                    }
                }
            }
            return new PDFColorSpaceCollection(returnValue);
        }
    }
}
