using System;

using GARSALIX.Components.PDFHighlighter;
using GARSALIX.Components.PDF4NET;

namespace GARSALIX.Components.PDF4NET.PDFFile
{
    /// <summary>
    /// abstract class for colorspace
    /// </summary>
    internal abstract class ColorSpaceWrapper
    {
        /// <summary>
        /// Kept as the top-level object so subclasses can read their operands from it; it may be
        /// null for plain device names.
        /// </summary>
        protected PdfObject docColorSpaceObject;
        protected string type;

        /// <summary>
        /// Constructor. It should be called from subclasses.
        /// </summary>
        /// <param name="type">type of colorspace</param>
        /// <param name="colorSpaceObject">top level parent colorspace object</param>
        public ColorSpaceWrapper(String type, PdfObject colorSpaceObject)
        {
            this.type = type;
            this.docColorSpaceObject = colorSpaceObject;
        }

        /// <summary>
        /// type of colorspace
        /// </summary>
        public String Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// type of colorspace
        /// </summary>
        /// <returns>color space type from dictionary</returns>
        public virtual string Name
        {
            get { return type; }
        }

        /// <summary>
        /// Creates a colorspace from a string. 
        /// </summary>
        /// <param name="csname">colorspace name</param>
        /// <param name="colorSpaceObject">top level parent colorspace object</param>
        /// <returns>ColorSpaceWrapper corresponding to the specified colorspace</returns>
        public static ColorSpaceWrapper Create(String csname, PdfObject colorSpaceObject)
        {
            ColorSpaceWrapper cs = null;
            // The three device names match whether or not a colour-space object is given, so they
            // never fall through to the array checks below.
            if (csname == "/DeviceRGB" || csname == "/DeviceCMYK" || csname == "/DeviceGray")
            {
                cs = new DeviceXXXColorSpaceWrapper(csname, colorSpaceObject);
            }
            else
                if (colorSpaceObject != null)
                {
                    if (colorSpaceObject is PDFArrayName)
                    {
                        // A bare name object yields a device wrapper even when the name is not a
                        // device family; its name becomes the wrapper type as it stands.
                        cs = new DeviceXXXColorSpaceWrapper(((PDFArrayName)colorSpaceObject).Name, colorSpaceObject);
                    }
                    else
                    {
                        // An empty array skips every check and ends in the RGB default.
                        if ((colorSpaceObject is PDFArray) && ((PDFArray)colorSpaceObject).Items.Count > 0)
                        {
                            // Only the first item selects the kind; any later items are left for
                            // the chosen wrapper to read from colorSpaceObject.
                            if (((PDFArray)colorSpaceObject).Items[0] is PDFArrayName) // e.g. [/DeviceRGB]
                            {
                                PDFArrayName arCs = (PDFArrayName)((PDFArray)colorSpaceObject).Items[0];
                                if (arCs.Name == "/DeviceRGB" || arCs.Name == "/DeviceCMYK" || arCs.Name == "/DeviceGray")
                                {
                                    cs = new DeviceXXXColorSpaceWrapper(arCs.Name, colorSpaceObject);
                                }
                                // These checks are independent ifs, but the names are distinct, so
                                // at most one matches.
                                if (arCs.Name == "/ICCBased")
                                {
                                    cs = new ICCBasedColorSpaceWrapper("/ICCBased", colorSpaceObject);
                                }
                                if (arCs.Name == "/Indexed")
                                {
                                    cs = new IndexedColorSpaceWrapper("/Indexed", colorSpaceObject);
                                }
                                if (arCs.Name == "/Separation")
                                {
                                    cs = new SeparationColorSpaceWrapper("/Separation", colorSpaceObject);
                                }
                                if (arCs.Name == "/Lab")
                                {
                                    cs = new LabColorSpaceWrapper("/Lab", colorSpaceObject);
                                }
                                if (arCs.Name == "/CalGray")
                                {
                                    cs = new CalGrayColorSpaceWrapper("/CalGray", colorSpaceObject);
                                }
                                if (arCs.Name == "/CalRGB")
                                {
                                    cs = new CalRGBColorSpaceWrapper("/CalRGB", colorSpaceObject);
                                }
                                if (arCs.Name == "/DeviceN")
                                {
                                    cs = new DeviceNColorSpaceWrapper("/DeviceN", colorSpaceObject);
                                }
                            }
                        }
                    }
                }

            //default cs
            if (cs == null)
                cs = new DeviceXXXColorSpaceWrapper("/DeviceRGB", colorSpaceObject);
            // Never returns null: an unknown name, a null object or an unmatched array all end as
            // /DeviceRGB, still holding the original object.
            return cs;
        }

        /// <summary>
        /// converts a color code representation in the current colorspace as byte[] array to a PDF4NET.PDFFile.PDFColor representation
        /// </summary>
        /// <param name="b">color code representation</param>
        /// <returns>PDFColor defining a color</returns>
        public virtual PDFColor TranslateToPDFColor(byte[] b)
        {
            // Default conversion gives black for any input, including null or empty arrays; each
            // colour space kind overrides this to decode its own components.
            return new PDFRgbColor(0f, 0f, 0f);
        }
        /// <summary>
        /// converts a color code representation in the current colorspace as float[] array to a PDF4NET.PDFFile.PDFColor representation
        /// </summary>
        /// <param name="b">color code representation</param>
        /// <returns>PDFColor defining a color</returns>
        public virtual PDFColor TranslateToPDFColor(float[] b)
        {
            // Same black default as the byte overload, so a kind that overrides only one overload
            // still answers the other with black.
            return new PDFRgbColor(0f, 0f, 0f);
        }
    }
}
