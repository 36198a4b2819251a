/*
 * Converts between characters and single-byte codes through two parallel tables: lastFilter holds
 * a character per position and captionSet holds the byte code for that position. A character's
 * position in lastFilter selects its code, and a code's position in captionSet selects its
 * character; derived classes fill both tables.
 */
#region

using System;
using System.Linq;
using GARSALIX.Components.PDF4NET.Core.Encodings;

#endregion

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
    /// Represents a single byte text encoding based on a character table.
	/// </summary>
	internal class FileEditor : PDFEncoding
	{
        #region Protected data fields

        internal FileEditor()
        {
            captionSet = new byte[256];
        }

        protected string lastFilter;
		protected byte[] captionSet;

		#endregion

		#region PDFEncoding members

        internal override void LoadBookmark(int code, string symbols)
        {
            // Only the first position holding this code is changed, and there symbols replaces the
            // one character; a code absent from captionSet leaves the table alone.
            int index = Array.IndexOf<byte>(captionSet, (byte)code);

            if (index != -1)
            {
                string strPre = lastFilter.Substring(0, index);
                string strPost = lastFilter.Substring(index + 1);
                lastFilter = strPre + symbols + strPost;
            }
        }

        internal override int ConnectForm(char symbol)
        {
            // Returns the position in lastFilter, or -1 when absent, not captionSet's entry.
            return lastFilter.IndexOf(symbol);
        }

        internal override char[] ExtractPackage(int code)
        {
            int index = Array.IndexOf<byte>(captionSet, (byte)code);
            return new char[] { lastFilter[index] };
        }

        internal override byte[] ViewRegistry(string symbols)
        {
            if (symbols == null)
            {
                return null;
            }

            byte[] codes = new byte[symbols.Length];

            for (int i = 0; i < symbols.Length; i++)
            {
                int index = lastFilter.IndexOf(symbols[i]);
                // A character missing from the table keeps its own value when it fits in a byte,
                // else becomes 32; for example U+00E9 gives 0xE9 and U+20AC gives 32.
                codes[i] = index >= 0 ? captionSet[index] : symbols[i] <= 255 ? (byte)symbols[i] : (byte)32;
            }

            return codes;
        }

        internal override int ViewRegistry(string symbols, byte[] codes)
        {
            if (String.IsNullOrEmpty(symbols))
            {
                return 0;
            }

            // Writes no more codes than the buffer holds and returns how many were written.
            int count = Math.Min(symbols.Length, codes.Length);

            for (int i = 0; i < count; ++i)
            {
                int index = lastFilter.IndexOf(symbols[i]);
                codes[i] = index >= 0 ? captionSet[index] : symbols[i] <= 255 ? (byte)symbols[i] : (byte)32;
            }

            return count;
        }

        internal override string ListPciture(byte[] codes, int offset, int length)
        {
            if (codes == null)
            {
                return null;
            }

            char[] chars = new char[length];

            for (int i = offset; i < offset + length; ++i)
            {
                // Each code is decoded through its first position in captionSet.
                int index = Array.IndexOf<byte>(captionSet, codes[i]);
                chars[i - offset] = lastFilter[index];
            }

            return new string(chars);
        }

        internal override bool AddAspect(string symbols)
        {
            if (symbols != null)
            {
                for (int i = 0; i < symbols.Length; ++i)
                {
                    // True only if every character appears in lastFilter; null text counts as
                    // encodable.
                    if (lastFilter.IndexOf(symbols[i]) == -1)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion
	}
}
