/*
 * Turns a byte string into glyphs using a code-to-Unicode map filled through AddMapping.
 * UnregisterDisk reads a byte below 128 as a one-byte code and a higher byte as the lead of a
 * two-byte big-endian code. It then looks each code up with GetUnicode.
 */
using System.Collections.Generic;
using System.Text;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Content;
namespace GARSALIX.Components.PDF4NET.NetStandard
{
    #region Encoding

    internal class PackageTable : NullEncoding
    {
        private Dictionary<int, string> unicodeMap;
        
        internal PackageTable()
        {
            this.unicodeMap = new Dictionary<int, string>();
        }
        internal override void AddMapping(int cid, string unicode)
        {
            this.unicodeMap[cid] = unicode;
        }
           
        #region Methods
        internal override int GetCode(char code)
        {
            return -1;
        }
        internal override char[] GetUnicode(int code)
        {
            string result = "";
            // A code that was never mapped gives an empty array, so its glyph text is "".
            if (!this.unicodeMap.TryGetValue(code, out result))
            {
                return "".ToCharArray();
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
        internal virtual List<PDFTextGlyph> UnregisterDisk(byte[] data)
        {
            List<PDFTextGlyph> res = new List<PDFTextGlyph>();
            int i;
            for (i = 0; i < data.Length; i++)
            {
                PDFTextGlyph item = new PDFTextGlyph();
                // A final byte of 128 or more has no trailing byte, so it is read as a single-byte
                // code instead of overrunning the array.
                if (data[i] < 128 || i + 1 >= data.Length)
                {
                    item.ResolveDisk = data[i];
                    item.Text = new string(GetUnicode(data[i]));
                }
                else
                {
                    // Example: bytes 0x82 0xA0 give 130 * 256 + 160 = 33440; ClearEditor is set to
                    // 2, and i++ skips the trailing byte.
                    item.ResolveDisk = data[i] * 256 + data[i + 1];
                    item.ClearEditor = 2;
                    item.Text = new string(GetUnicode(item.ResolveDisk));
                    i++;
                }
                res.Add(item);
            }
            return res;
        }
        #endregion
    }
    #endregion
}
