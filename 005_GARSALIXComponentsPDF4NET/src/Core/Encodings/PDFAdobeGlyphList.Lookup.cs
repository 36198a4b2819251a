/*
 * Maps a glyph name to a character code. It first cuts off any suffix starting at the first '.' or
 * '_'. It then looks the base name up in the shared static table, and otherwise parses "uniXXXX"
 * or "uXXXX" hex forms or "aNN" decimal forms. It returns 0 when nothing matches or parsing fails.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
namespace GARSALIX.Components.PDF4NET.Core.Encodings
{
    public partial class PDFAdobeGlyphList
    {
        #region Dynamic
        /// <summary>
        /// Name-to-character table shared by every instance; LookupGlyphCode reads it and
        /// CloneServer exposes it.
        /// </summary>
        static Dictionary<string, char> ActiveManager;
        #endregion
        #region Constructors
        /// <summary>
        /// Default constructor.
        /// </summary>
        public PDFAdobeGlyphList()
        {
            
        }

        #endregion

        #region Dynamic
        internal static Dictionary<string, char> CloneServer { get { return ActiveManager; } }
        #endregion

        #region Methods
        public static int LookupGlyphCode(string charName)
        {
            //Trim any suffix like .start etc off the name
            int index = charName.IndexOfAny(new char[] { '.', '_' });
            // Example: "A.swash" becomes "A" and "uni0041_alt" becomes "uni0041"; a name with '_'
            // inside its base is cut there too.
            if (index != -1)
                charName = charName.Substring(0, index);

            //look up in built in value
            if (ActiveManager.TryGetValue(charName, out char glyphCode))
            {
                return glyphCode;
            }
            //Look up in name
            int code = 0;
            // "uni" must be tested before "u", because "uni034E" also starts with "u" and "ni034E"
            // would fail the hex parse and give 0.
            if (charName.StartsWith("uni"))
            {
                // e.g. uni034E 
                bool result = int.TryParse(charName.Substring(3), NumberStyles.HexNumber,
                    CultureInfo.InvariantCulture, out code);
            }
            else if (charName.StartsWith("u"))
            {
                // e.g. u03346 or u0334E
                bool result = int.TryParse(charName.Substring(1), NumberStyles.HexNumber,
                    CultureInfo.InvariantCulture, out code);
            }
            else if (charName.StartsWith("a"))
            {
                // Example: "a09" parses to 9, while "a" or "a1" skip parsing and return 0.
                if (charName.Length >= 3)
                {
                    // e.g. a09
                    bool result = int.TryParse(charName.Substring(1), NumberStyles.Integer,
                        CultureInfo.InvariantCulture, out code);
                            }
            }
            // A failed TryParse leaves code at 0, so 0 signals an unresolved name.
            return code;
        }

        #endregion
    }
}
