/*
 * Encodes strings as big-endian 16-bit code units, two bytes per char, through one shared instance
 * exposed by FindTreeNode. GetUnicode maps a code straight to a single char.
 */
using System.Text;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Content;
namespace GARSALIX.Components.PDF4NET.NetStandard
{
    #region Encoding
    
    internal class TwoByteEncoding : NullEncoding
    {

        #region Constructors
        public TwoByteEncoding()
        {
           
        }
        #endregion
      
        #region Dynamic
        /// <summary>
        /// Created once when the type initializes and shared by all callers.
        /// </summary>
        static TwoByteEncoding instance = new TwoByteEncoding();
        internal static TwoByteEncoding FindTreeNode { get { return instance; } }
        #endregion
        #region Methods
        internal override int GetCode(char code)
        {
            return -1;
        }
        internal override char[] GetUnicode(int code)
        {
            // The cast keeps only the low 16 bits; e.g. 0x10041 becomes 'A' (0x0041).
            return new char[] { (char)code };
        }

        internal override byte[] Encode(string input)
        {
            byte[] result = null;
            if (input != null)
            {
                // Sized at two bytes per UTF-16 unit, so a surrogate pair takes four bytes.
                result = new byte[input.Length * 2];
                int res = Encode(input, result);
            }
            return result;
        }
        /// <summary>
        /// The result must hold at least 2 * input.Length bytes, or indexing throws; e.g. 'é'
        /// (0x00E9) writes 0x00 then 0xE9.
        /// </summary>
        internal override int Encode(string input, byte[] result)
        {
            int byteCount = 0;
            if (input != null)
            {
                for (int j = 0; j < input.Length; j++)
                {
                    int charCode = input[j];
                    result[2 * j] = (byte)((charCode >> 8) & 0xff);
                    result[2 * j + 1] = (byte)(charCode & 0xff);
                }
                // A null input returns 0 and leaves result untouched.
                byteCount = input.Length * 2;
            }
            return byteCount;
        }
        internal override string Decode(byte[] data, int offset, int length)
        {
            return null;
        }
       
         #endregion
    }
    #endregion
}
