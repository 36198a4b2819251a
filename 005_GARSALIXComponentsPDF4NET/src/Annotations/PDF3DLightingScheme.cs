/*
 * Wraps a 3D lighting scheme dictionary whose /Subtype names the lighting style. The public
 * constructor creates an empty dictionary and sets the style to Artwork through the Style
 * property. The internal constructor adopts an existing dictionary as is. Style maps between the
 * subtype name and PDF3DLightingStyle: twelve names are recognised on read, and on write the name
 * comes from the enum member's name.
 */
namespace GARSALIX.Components.PDF4NET.Annotations
{
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;


    /// <summary>
    /// LightingScheme dictionary that characterizes an lighting scheme.
    /// A lighting scheme is a scene-independent description of lighting within a 3D artwork.
    /// </summary>
    public class PDF3DLightingScheme
    {
        /// <summary>
        /// Holds the only state, which CloneServer exposes to the owning object.
        /// </summary>
        private PDFCosDictionary dictionary;


        public PDF3DLightingScheme()
        {
            this.dictionary = new PDFCosDictionary();
            // Goes through the Style setter, so the new dictionary holds /Subtype /Artwork.
            this.Style = PDF3DLightingStyle.Artwork;
        }

        internal PDF3DLightingScheme(PDFCosDictionary dictionary)
        {
            this.dictionary = dictionary;
        }

        internal PDFCosDictionary CloneServer
        {
            get { return this.dictionary; }
            set { this.dictionary = value; }
        }

        /// <summary>
        /// Getter and setter of the lighting style.
        /// </summary>
        public PDF3DLightingStyle Style
        {
            get
            {
                PDF3DLightingStyle style = PDF3DLightingStyle.Artwork;

                // Artwork is both the initial value and the result for any unrecognised subtype,
                // so an unknown name such as /Sunset reads as Artwork.
                string asValue = this.dictionary.QuoteContext("/Subtype", "/Artwork");

                if (asValue == "/Artwork")
                {
                    style = PDF3DLightingStyle.Artwork;
                }
                else if (asValue == "/None")
                {
                    style = PDF3DLightingStyle.None;
                }
                else if (asValue == "/White")
                {
                    style = PDF3DLightingStyle.White;
                }
                else if (asValue == "/Day")
                {
                    style = PDF3DLightingStyle.Day;
                }
                else if (asValue == "/Night")
                {
                    style = PDF3DLightingStyle.Night;
                }
                else if (asValue == "/Hard")
                {
                    style = PDF3DLightingStyle.Hard;
                }
                else if (asValue == "/Primary")
                {
                    style = PDF3DLightingStyle.Primary;
                }
                else if (asValue == "/Blue")
                {
                    style = PDF3DLightingStyle.Blue;
                }
                else if (asValue == "/Red")
                {
                    style = PDF3DLightingStyle.Red;
                }
                else if (asValue == "/Cube")
                {
                    style = PDF3DLightingStyle.Cube;
                }
                else if (asValue == "/CAD")
                {
                    style = PDF3DLightingStyle.CAD;
                }
                else if (asValue == "/Headlamp")
                {
                    style = PDF3DLightingStyle.Headlamp;
                }
                return style;
            }
            set
            {
                // Prefixes the enum member's name with a slash, so CAD writes /CAD and Headlamp
                // writes /Headlamp; a round trip needs each enum name to match one of the strings
                // the getter compares.
                this.dictionary[PDFNames.Subtype] = new PDFCosName("/" + value.ToString());
            }
        }
    }
} // End GARSALIX.Components.PDF4NET.Annotations
