/*
 * Extends the base single-byte table so one code can decode to several characters: one-character
 * mappings still go to the base table, while longer ones go to a dictionary that lookups check
 * first.
 */
#region

using System.Collections.Generic;

#endregion

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
    /// Represents a character text encoding with custom mapping where a code may stand for several characters.
	/// </summary>
    internal class FileDesigner : TreeNodeTable
    {
        internal FileDesigner()
        {
            urlInitialized = new Dictionary<int, char[]>();
        }

        internal override void LoadBookmark(int code, string symbols)
        {
            if (symbols.Length == 1)
            {
                base.LoadBookmark(code, symbols);
                return;
            }

            // A later mapping for the same code replaces the earlier one, and the base table entry
            // is left as it was.
            urlInitialized[code] = symbols.ToCharArray();
        }

        internal override char[] ExtractPackage(int code)
        {
            if (urlInitialized.ContainsKey(code))
            {
                return urlInitialized[code];
            }

            return base.ExtractPackage(code);
        }

        private Dictionary<int, char[]> urlInitialized;
    }
}
