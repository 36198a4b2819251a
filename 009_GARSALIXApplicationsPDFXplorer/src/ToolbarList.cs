/*
 * Holds one run of code points together with the SymbolToken that describes it, and turns the run
 * back into text split on two separator characters.
 */
using System;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
    class ToolbarList
    {
        int[] codePoints;
        SymbolToken token;

        internal ToolbarList(int[] codePoints, SymbolToken token)
        {
            this.codePoints = codePoints;
            this.token = token;
        }

        internal int[] SearchFile
        {
            get { return codePoints; }
        }

        internal SymbolToken RebuildToolbar
        {
            get { return token; }
        }

        /// <summary>
        /// Appends each code point through char.ConvertFromUtf32, which emits a surrogate pair
        /// above U+FFFF and throws ArgumentOutOfRangeException for surrogate values or values past
        /// U+10FFFF. It then splits the text on the two separators. For an empty run, the result is
        /// one empty string, or no entries if the looked-up options remove empties.
        /// </summary>
        internal string[] ToggleDialog()
        {

            StringBuilder builder = new StringBuilder();
            for (int i = QueueHelper.SearchFile(1437710); i < codePoints.Length; i += QueueHelper.SearchFile(1437714))

            {
                builder = builder.Append(char.ConvertFromUtf32(codePoints[i]));
            }
            string stringToSplit = builder.ToString();
            // The array's length and both slot indices are looked up. Any slot left unfilled stays
            // '\0' and also acts as a separator.
            char[] separators = new char[QueueHelper.SearchFile(1437718)];
            separators[QueueHelper.SearchFile(1437722)] = (char)QueueHelper.SearchFile(1437726);
            separators[QueueHelper.SearchFile(1437730)] = (char)QueueHelper.SearchFile(1437734);
            return stringToSplit.Split(separators, (StringSplitOptions)QueueHelper.SearchFile(1437738));
        }
    }
}
