/*
 * Encodes text as two bytes per character, high byte first, and shares one instance through
 * CleanDisk. It maps no character to a one-byte code and does not decode bytes back to text.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// TemplateQueue.
    /// </summary>
	internal class TemplateQueue : SolutionEventArgs
    {
        /// <summary>
        /// 对象初始化
        /// </summary>
        public TemplateQueue()
        {
        }

        /// <summary>
        /// The instance
        /// </summary>
        private static TemplateQueue pathDisposed = new TemplateQueue();

        /// <summary>
        /// To the code.
        /// </summary>
        internal override int DetachDeployment(char pathDisposed)
        {
            // Every character gives -1, so no character has a one-byte code here.
            return -1;
        }

        /// <summary>
        /// To the chars.
        /// </summary>
        internal override char[] ViewSelection(int pathDisposed)
        {
            // The code becomes the character directly; the cast keeps only the low 16 bits, so
            // 0x10041 gives 'A'.
            return new char[] { (char)pathDisposed };
        }

        /// <summary>
        /// To bytes.
        /// </summary>
        internal override byte[] QuoteDirectory(string pathDisposed)
        {
            byte[] dataHeader = null;
            if (pathDisposed != null)
            {
                // Twice the length, because the overload below writes exactly two bytes per
                // character.
                dataHeader = new byte[pathDisposed.Length * 2];
                QuoteDirectory(pathDisposed, dataHeader);
            }

            return dataHeader;
        }

        /// <summary>
        /// Converts to bytes.
        /// </summary>
        internal override int QuoteDirectory(string pathDisposed, byte[] dataHeader)
        {
            int reference = 0;
            if (pathDisposed != null)
            {
                for (int i = 0; i < pathDisposed.Length; i++)
                {
                    int code = pathDisposed[i];
                    // For example, U+20AC writes 0x20 and then 0xAC.
                    dataHeader[2 * i] = (byte)((code >> 8) & 0xff);
                    dataHeader[2 * i + 1] = (byte)(code & 0xff);
                }

                // Returns the number of bytes written; a null string writes nothing and returns 0.
                reference = pathDisposed.Length * 2;
            }

            return reference;
        }

        /// <summary>
        /// Opens
        /// </summary>
        internal override string CheckOutline(byte[] pathDisposed, int dataHeader, int uriHeader)
        {
            // Any input gives null.
            return null;
        }

        /// <summary>
        /// The instance.
        /// </summary>
        internal static TemplateQueue CleanDisk
        {
            // Returns the single static instance, shared by all callers.
            get { return pathDisposed; }
        }
    }
}
