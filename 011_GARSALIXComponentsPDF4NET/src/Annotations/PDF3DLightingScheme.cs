/*
 * Maps the Subtype name in a lighting-scheme dictionary to a PDF3DLightingStyle and back. A new
 * scheme writes Artwork at construction through the Style setter. One built from a file adopts its
 * dictionary as it is, and SortEmulator exposes that dictionary for storing elsewhere.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    public class PDF3DLightingScheme
    {
        private PDFCosDictionary dictionary;

        public PDF3DLightingScheme()
        {
            dictionary = new PDFCosDictionary();
            this.Style = PDF3DLightingStyle.Artwork;
        }

        internal PDF3DLightingScheme(PDFCosDictionary dictionary)
        {
            this.dictionary = dictionary;
        }

        internal PDFCosDictionary SortEmulator
        {
            get
            {
                return dictionary;
            }
            set
            {
                dictionary = value;
            }
        }

        public PDF3DLightingStyle Style
        {
            get
            {
                // Artwork is the fallback. It is the default passed to UpdateDevice and also the
                // result for any name not matched below, such as "Dusk".
                PDF3DLightingStyle result = PDF3DLightingStyle.Artwork;

                // TrimStart drops every leading slash, so "/Day" and "Day" both match "Day". The
                // comparisons are case-sensitive, so "day" falls back to Artwork.
                string n = dictionary.UpdateDevice("Subtype", "Artwork").TrimStart('/');

                if (n == "Artwork")
                {
                    result = PDF3DLightingStyle.Artwork;
                }
                else if (n == "None")
                {
                    result = PDF3DLightingStyle.None;
                }
                else if (n == "White")
                {
                    result = PDF3DLightingStyle.White;
                }
                else if (n == "Day")
                {
                    result = PDF3DLightingStyle.Day;
                }
                else if (n == "Night")
                {
                    result = PDF3DLightingStyle.Night;
                }
                else if (n == "Hard")
                {
                    result = PDF3DLightingStyle.Hard;
                }
                else if (n == "Primary")
                {
                    result = PDF3DLightingStyle.Primary;
                }
                else if (n == "Blue")
                {
                    result = PDF3DLightingStyle.Blue;
                }
                else if (n == "Red")
                {
                    result = PDF3DLightingStyle.Red;
                }
                else if (n == "Cube")
                {
                    result = PDF3DLightingStyle.Cube;
                }
                else if (n == "CAD")
                {
                    result = PDF3DLightingStyle.CAD;
                }
                else if (n == "Headlamp")
                {
                    result = PDF3DLightingStyle.Headlamp;
                }

                return result;
            }
            // Round-trips only while each enum member name equals the string the getter compares
            // against: Style = CAD stores "/CAD", which the getter trims to "CAD" and maps back to
            // CAD. Renaming a member breaks that round trip.
            set
            {
                // The stored name is the enum member name with a "/" prefix.
                dictionary[PDFNames.Subtype] = new PDFCosName("/" + value.ToString());
            }
        }
    }
}
