/*
 * Encoding that maps nothing. Added codes are discarded, lookups return -1 or null, and buffer
 * conversion writes no bytes and returns 0.
 */
using GARSALIX.Components.PDF4NET.Core.Encodings;

namespace GARSALIX.Components.PDF4NET.Win
{
    class PageOptions : PDFEncoding
    {
        public PageOptions()
            : base()
        {

        }

        /// <summary>
        /// Discarding additions keeps the encoding empty, so a Differences array applied to it
        /// changes nothing.
        /// </summary>
        internal override void OrderNetwork(int code, string character)
        {

        }

        internal override int TestPartition(char ch)
        {
            return -1;
        }

        internal override char[] HideReference(int codePosition)
        {
            return null;
        }


        internal override byte[] DetachQueue(string text)
        {
            return null;
        }

        /// <summary>
        /// Returns 0 characters converted and leaves the buffer untouched.
        /// </summary>
        internal override int DetachQueue(string text, byte[] buffer, int offset)
        {
            return 0;
        }

        internal override string DeleteToolbar(byte[] buffer, int offset, int length)
        {
            return null;
        }
    }



}
