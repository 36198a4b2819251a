using System;
using System.Collections.Generic;
using System.Globalization;
using System.ComponentModel;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Core.Encodings
{
    /// <summary>
    /// Adobe glyph list is a handler of adobe glyph names to unicode values conversions.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public partial class PDFAdobeGlyphList
    {
        #region Private Fields

        /// <summary>
        /// This field is read and returned but never assigned here, so it must be filled before
        /// LookupGlyphCode runs or lookups throw.
        /// </summary>
        private static Dictionary<string, char> lastHandler;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFAdobeGlyphList"/> class.
        /// </summary>
        public PDFAdobeGlyphList()
        {
        }

        #endregion

        #region Static Internal Properties

        /// <summary>
        /// Gets the map of glyph names to unicode values.
        /// </summary>
        /// <value>The glyph name map.</value>
        internal static Dictionary<string, char> SortEmulator
        {
            get
            {
                return lastHandler;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Looks up the glyph code.
        /// </summary>
        /// <param name="charName"></param>
        /// <returns></returns>
        public static int LookupGlyphCode(string charName)
        {
            // Everything from the first '.' or '_' on is a style or variant suffix, so "A.sc" is
            // looked up as "A". A name that starts with '.' becomes empty here.
            int dashPos = charName.IndexOfAny(new char[] { '.', '_' });

            if (dashPos != -1)
            {
                charName = charName.Substring(0, dashPos);
            }

            // TryGetValue overwrites this value, so the initialiser only keeps the compiler
            // satisfied.
            char retVal = '\0';

            // first try to lookup standard string in the AGL
            if (lastHandler.TryGetValue(charName, out retVal))
            {
                return retVal;
            }

            // there was no glyph name.. 
            int intRetVal = 0;
            // The suffix after the three-character prefix is read as hex. If parsing fails, the
            // result stays 0.
            if (charName.StartsWith(TreeNodeStack.SortEmulator(464123)))
            {
                bool hexGlyph = int.TryParse(charName.Substring(3), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out intRetVal);
            }
            else if (charName.StartsWith(TreeNodeStack.SortEmulator(87302)))
            {
                // One-character prefix followed by hex digits. A name that is only the prefix
                // parses as empty and yields 0.
                int.TryParse(charName.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out intRetVal);
            }
            else
            {
                if (charName.StartsWith(TreeNodeStack.SortEmulator(87287)))
                {
                    // The prefix needs at least two more characters before the rest is parsed as a
                    // decimal code.
                    if (charName.Length >= 3)
                    {
                        bool gs = int.TryParse(charName.Substring(1), NumberStyles.Integer, CultureInfo.InvariantCulture, out intRetVal);
                    }
                }
            }

            // Zero means no mapping was found, so a caller cannot tell it apart from a real code
            // of zero.
            return intRetVal;
        }

        #endregion
    }
}
