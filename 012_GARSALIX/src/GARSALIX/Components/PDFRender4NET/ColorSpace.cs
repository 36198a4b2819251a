/*
 * Base type for colour spaces, plus the factory that picks one from a name or a parsed definition
 * object. Create tries the given name first, then a bare name object, then an array whose first
 * element names the family, and falls back to /DeviceRGB when nothing matches. Subclasses override
 * GetColor(double[]) to map component values to a PdfColor; the byte overload here only rescales
 * values to 0–1 and forwards them. PdfType lets a subclass report the space its colours come out
 * in, instead of its own Type.
 */
namespace GARSALIX.Components.PDFRender4NET
{
    /// <summary>
    /// Summary description for ColorSpace.
    /// </summary>
    internal abstract class ColorSpace
    {
        /// <summary>
        /// Kept for subclasses, which read their parameters from it; it is null when a subclass is
        /// built from a name alone.
        /// </summary>
        protected pdfrender4net_symbol00.pdfrender4net_symbol051 colorSpaceObject;
        protected string type;

        public ColorSpace(string type, pdfrender4net_symbol00.pdfrender4net_symbol051 colorSpaceObject)
        {
            this.type = type;
            this.colorSpaceObject = colorSpaceObject;
        }

        public string Type
        {
            get { return this.type; }
            set { this.type = value; }
        }
        
        public virtual string PdfType
        {
            get
            {
                return this.type;
            }
        }

        public static ColorSpace Create(string name, pdfrender4net_symbol00.pdfrender4net_symbol051 colorSpaceObject)
        {
            ColorSpace colorSpace = null;
            // A recognised device name wins outright and colorSpaceObject is not inspected;
            // callers that want the object to decide pass an empty name, as DeviceNColorSpace
            // does.
            if (name == "/DeviceRGB" || name == "/DeviceCMYK" || name == "/DeviceGray" || name == "/G")
            {
                colorSpace = new DeviceColorSpace(name, colorSpaceObject);
            }
            else
            {
                if (colorSpaceObject != null)
                {
                    global::pdfrender4net_symbol041.ah nameObj = colorSpaceObject as global::pdfrender4net_symbol041.ah;
                    if (nameObj != null)
                    {
                        // Any bare name object becomes a DeviceColorSpace under that name;
                        // DeviceColorSpace returns black for names other than the three device
                        // families.
                        colorSpace = new DeviceColorSpace(nameObj.pdfrender4net_symbol01(), colorSpaceObject);
                    }
                    else
                    {
                        global::pdfrender4net_symbol031.pdfrender4net_symbol021 array = colorSpaceObject as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
                        // An empty array, or an object that is neither a name nor an array, falls
                        // through to the fallback below.
                        if (array != null && array.pdfrender4net_symbol01() > 0)
                        {
                            nameObj = array.pdfrender4net_symbol01(0) as global::pdfrender4net_symbol041.ah;
                            if (nameObj != null)
                            {
                                // The family checks below are separate ifs, but the names are
                                // distinct, so at most one matches; an unlisted family leaves
                                // colorSpace null.
                                if (nameObj.pdfrender4net_symbol01() == "/DeviceRGB" || nameObj.pdfrender4net_symbol01() == "/DeviceCMYK" || nameObj.pdfrender4net_symbol01() == "/DeviceGray" || nameObj.pdfrender4net_symbol01() == "/G")
                                {
                                    colorSpace = new DeviceColorSpace(nameObj.pdfrender4net_symbol01(), colorSpaceObject);
                                }

                                if (nameObj.pdfrender4net_symbol01() == "/ICCBased")
                                {
                                    colorSpace = new pdfrender4net_symbol021("/ICCBased", colorSpaceObject);
                                }

                                if (nameObj.pdfrender4net_symbol01() == "/Indexed" || nameObj.pdfrender4net_symbol01() == "/I")
                                {
                                    colorSpace = new pdfrender4net_symbol041("/Indexed", colorSpaceObject);
                                }

                                if (nameObj.pdfrender4net_symbol01() == "/Separation")
                                {
                                    colorSpace = new pdfrender4net_symbol012("/Separation", colorSpaceObject);
                                }

                                if (nameObj.pdfrender4net_symbol01() == "/Lab")
                                {
                                    colorSpace = new pdfrender4net_symbol051("/Lab", colorSpaceObject);
                                }

                                if (nameObj.pdfrender4net_symbol01() == "/CalGray")
                                {
                                    colorSpace = new CalGrayColorSpace("/CalGray", colorSpaceObject);
                                }

                                if (nameObj.pdfrender4net_symbol01() == "/CalRGB")
                                {
                                    colorSpace = new CalRGBColorSpace("/CalRGB", colorSpaceObject);
                                }

                                if (nameObj.pdfrender4net_symbol01() == "/DeviceN")
                                {
                                    colorSpace = new DeviceNColorSpace("/DeviceN", colorSpaceObject);
                                }

                                if (nameObj.pdfrender4net_symbol01() == "/Pattern")
                                {
                                    colorSpace = new pdfrender4net_symbol091("/Pattern", colorSpaceObject);
                                }
                            }
                        }
                    }
                }
            }

            // Because of this fallback Create never returns null; for example, an array starting
            // with /Foo yields /DeviceRGB.
            if (colorSpace == null)
            {
                colorSpace = new DeviceColorSpace("/DeviceRGB", colorSpaceObject);
            }

            return colorSpace;
        }

        public virtual PdfColor GetColor(byte[] components)
        {
            // Each byte maps to byte/255, so 255 gives 1.0 and 128 about 0.502; a null array
            // throws on Length.
            double[] values = new double[components.Length];
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = components[i] / 255F;
            }

            return this.GetColor(values);
        }

        public virtual PdfColor GetColor(double[] components)
        {
            // The base mapping ignores its input and returns black; subclasses that convert
            // colours override it.
            return new pdfrender4net_symbol002(0.0, 0.0, 0.0);
        }
    }
}
