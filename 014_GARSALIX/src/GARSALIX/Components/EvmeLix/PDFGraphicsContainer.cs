/*
 * Base for objects that own a PDF cos object, such as annotations and form XObjects. The object is
 * held in pdfObject, and GetCosObject casts it back to a PDFCosObject. ResolveFontResource reuses
 * a font that already matches in a resources dictionary instead of the one passed in.
 * GetColorSpaceObject registers some color space resources in the container's own /Resources
 * /ColorSpace dictionary, creating those dictionaries on demand, and returns the resource's PDF
 * object.
 */
using GARSALIX.Components.PDFEngine.PDFObjects;
using ColorSpaces;
using Annotations.Handles;
using GARSALIX.Components.EvmeLix.Graphics.Barcodes;
namespace GARSALIX.Components.EvmeLix
{
    using Quality = ColorSpaces.Quality; // the renderer declares a global Quality
    /// <summary>
    /// Abstract class for graphics container such as annotation, button/fields captions and page ornaments
    /// </summary>
    public abstract class PDFGraphicsContainer
    {
        /// <summary>
        /// Indirect object reference
        /// </summary>
        internal PDFObject pdfObject;
        /// <summary>
        /// Initializes a new instance of <see cref="PDFGraphicsContainer"/> class.
        /// </summary>
        /// <param name="cosObject">Object that represents the annotation.</param>
        internal PDFGraphicsContainer(PDFCosObject cosObject)
        {
            pdfObject = cosObject;
        }

        internal PDFCosObject GetCosObject()
        {
            // Returns null when pdfObject is not a PDFCosObject.
            return pdfObject as PDFCosObject;
        }

        internal virtual PDFCosObject ResolveFontResource(PDFDictionary resources, PDFCosObject fontObject)
        {            
            if (resources != null)
            {
                PDFDictionary font = resources.GetDictionary("/Font", null);
                if (font != null)
                {
                    string[] keys = font.Keys;
                    for (int i = 0; i < keys.Length; i++)
                    {
                        string key = keys[i];
                        PDFCosObject cosObject = font.GetCosObject(key, null);
                        // Missing /Subtype, /BaseFont or /Encoding entries read as empty strings,
                        // so two fonts that both lack an entry count as equal on it.
                        string subType = cosObject.Dictionary.GetText("/Subtype", "");
                        string subType2 = fontObject.Dictionary.GetText("/Subtype", "");
                        string baseFont = cosObject.Dictionary.GetText("/BaseFont", "");
                        string baseFont2 = fontObject.Dictionary.GetText("/BaseFont", "");
                        string encoding = cosObject.Dictionary.GetText("/Encoding", "");
                        string encoding2 = fontObject.Dictionary.GetText("/Encoding", "");                    
                        // The first font whose subtype, base font and encoding all match is
                        // returned in place of fontObject and tagged with its resource key in
                        // /ResName, unless it already has one.
                        if (subType == subType2 && baseFont == baseFont2 && encoding == encoding2)
                        {
                            if (cosObject.Dictionary["/ResName"] == null)
                            {
                                cosObject.Dictionary.SetNameEntry("/ResName", key);
                            }
                            return cosObject;                        
                        }
                    }
                }
	        }
            // When there are no resources, no /Font dictionary or no match, the font passed in is
            // returned.
            return fontObject;            
        }

        internal virtual PDFObject GetColorSpaceObject(ColorSpaceResource colorSpaceResource, out string name)
        {
            name = null;
            // Medium and High types, and Maximum, return the resource's PDF object without
            // registering it; every other type is added to this container's /ColorSpace dictionary
            // first.
            if (colorSpaceResource.Type != Quality.Medium && colorSpaceResource.Type != Quality.High)
            {
                if (colorSpaceResource.Type == Quality.Maximum)
                {
                    return colorSpaceResource.GetPdfObject();
                }
                PDFDictionary streamDict = GetCosObject().Dictionary.GetDictionary("/Resources", null);
                if (streamDict == null)
                {
                    streamDict = new PDFDictionary();
                    GetCosObject().Dictionary.SetDictionary("/Resources", streamDict);
                }
                PDFDictionary colorSpace = streamDict.GetDictionary("/ColorSpace", null);
                if (colorSpace == null)
                {
                    colorSpace = new PDFDictionary();
                    streamDict.SetDictionary("/ColorSpace", colorSpace);
                }
                // An entry that already exists under the same name is kept and not replaced, so
                // the first resource registered under a name wins.
                if (null == colorSpace.GetEntry(colorSpaceResource.Name))
                {
                    colorSpace.SetEntry(colorSpaceResource.Name, colorSpaceResource.GetPdfObject());
                }
                return colorSpaceResource.GetPdfObject();
            }
            return colorSpaceResource.GetPdfObject();
        }
    }
}
