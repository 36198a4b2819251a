/*
 * Keeps, per character code, a Unicode string and a byte length for a font encoding. The second
 * constructor seeds it from a CustomEncoding's codes 0–255, each marked as one byte. DisableLine
 * records lengths and AddMapping records strings. InsertQueue and SaveEditor then classify codes
 * by those lengths, and GetUnicode returns the mapped text.
 */
using System.Collections.Generic;
using System.Text;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Content;
namespace GARSALIX.Components.PDF4NET.NetStandard
{
    #region Encoding
    
      internal class Package : NullEncoding
    {
        /// <summary>
        /// Code to byte length; the seeding constructor writes 1, and DisableLine can write any
        /// value.
        /// </summary>
        private Dictionary<int, int> codeLengths;
        private Dictionary<int, string> unicodeMap;
         internal Package()
        {
            this.unicodeMap = new Dictionary<int, string>();
            this.codeLengths = new Dictionary<int, int>();
        }
    
        internal Package(CustomEncoding builder)
            : this()
        {
            if (builder != null)
            {
                char[] temp = null;
                // Each of the 256 single-byte codes takes the builder's Unicode characters and is
                // marked as one byte long.
                for (int j = 0; j < 256; j++)
                {
                    temp = builder.GetUnicode(j);
                    this.unicodeMap[j] = new string(temp);
                    codeLengths[j] = 1;
                }
            }
        }
        internal bool IncreaseDirectory
        {
            get
            {
                // True only while no Unicode mapping exists; seeding from a non-null builder makes
                // it false at once.
                return unicodeMap.Count == 0;
            }
        }
        /// <summary>
        /// True for a one-byte code, or for a code of another length that also has a mapping; a
        /// code with no recorded length is false even when mapped.
        /// </summary>
        internal bool InsertQueue(int code)
        {
            bool result = false;
            if (codeLengths.ContainsKey(code))
            {
                if (codeLengths[code] == 1)
                {
                    result = true;
                }
                else
                {
                    result = unicodeMap.ContainsKey(code);
                }
            }
            return result;
        }
        internal bool SaveEditor(int code)
        {
            bool result = false;
            if (codeLengths.ContainsKey(code))
            {
                // Only a length of exactly 2 counts.
                if (codeLengths[code] == 2)
                {
                    result = true;
                }
            }
            return result;
        }
        internal void DisableLine(int code, int cid)
        {
            // The second argument is stored as the byte length; e.g. DisableLine(0x8140, 2) makes
            // SaveEditor(0x8140) true.
            this.codeLengths[code] = cid;
        }
        internal override void AddMapping(int cid, string unicode)
        {
            // A later mapping for the same code replaces the earlier one.
            this.unicodeMap[cid] = unicode;
        }
        internal override int GetCode(char code)
        {
            return -1;
        }
        internal override char[] GetUnicode(int code)
        {
            string result = "";
            if (this.unicodeMap.ContainsKey(code))
            {
                result = this.unicodeMap[code];
            }
            // Code 0 mapped to a lone NUL character yields an empty array, the same as an unmapped
            // code.
            if (code == 0)
            {
                if (result == ((char)0).ToString())
                {
                    result = "";
                }
            }
            return result.ToCharArray();
        }
        internal override byte[] Encode(string input)
        {
            return null;
        }
        internal override int Encode(string input, byte[] result)
        {
            return 0;
        }
        internal override string Decode(byte[] data, int offset, int length)
        {
            return null;
        }
    }
    #endregion
}
