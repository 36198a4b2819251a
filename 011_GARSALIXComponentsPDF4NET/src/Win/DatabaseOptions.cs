/*
 * Turns strings into bytes at two bytes per character, high byte first, and maps a character code
 * directly to a one-character array. A single shared instance is available through
 * RebuildDeployment. Reverse mapping and byte decoding are not done here: NavigateProject returns
 * -1 and EnableForm returns null.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal class DatabaseOptions : MemoryFactory
    {
        static DatabaseOptions instance = new DatabaseOptions();
        internal static DatabaseOptions RebuildDeployment
        {
            get
            {
                return instance;
            }
        }

        public DatabaseOptions()
            : base()
        {
        }
        
        internal override int NavigateProject(char ch)
        {
            // Every character maps to -1.
            return (int)-1;
        }
        internal override char[] ClonePackage(int code)
        {
            return new char[] { (char)code };
        }
        internal override byte[] InsertPackage(string text)
        {
            byte[] lres = null;
            if (text != null)
            {
                // Two bytes per UTF-16 character, so "AB" needs a 4-byte array.
                lres = new byte[text.Length * 2];
                int idx = InsertPackage(text, lres);
            }
            return lres;
        }
        /// <summary>
        /// The caller's buffer must hold at least 2 * text.Length bytes; the return value is the
        /// byte count written, or 0 for null text.
        /// </summary>
        internal override int InsertPackage(string text, byte[] buffer)
        {
            int lres = 0;
            if (text != null)
            {
                int idx = 0;
                while (idx < text.Length)
                {
                    int cur = (int)text[idx];
                    // High byte first, so 'A' (0x0041) is written as 0x00 then 0x41.
                    buffer[2 * idx] = (byte)((cur >> 8) & 0xff);
                    buffer[2 * idx + 1] = (byte)(cur & 0xff);
                    idx++;
                }
                lres = text.Length * 2;
            }
            return lres;
        }
        internal override string EnableForm(byte[] data, int offset, int length)
        {
            return null;
        }
    }
}
