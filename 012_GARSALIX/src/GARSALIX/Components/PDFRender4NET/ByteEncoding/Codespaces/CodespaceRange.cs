/*
 * Describes a byte range with a code length and a list of entries. Callers set StartBytes and
 * EndBytes, then call UpdateValues so that Start and End hold the big-endian integer value of
 * those bytes. Until that call, Start and End stay stale, because the byte setters do not
 * recompute them.
 */
namespace GARSALIX.Components.PDFRender4NET.ByteEncoding.Codespaces
{
    using System.Collections;

    internal class CodespaceRange
    {
        private int codeLength;
        private byte[] startBytes;
        private int start;

        private byte[] endBytes;

        private int end;
        private ArrayList entries;

        internal CodespaceRange()
        {
            // A new range uses one-byte codes until a caller sets CodeLength.
            this.codeLength = 1;
            this.entries = new ArrayList();
        }

        internal int CodeLength
        {
            get { return this.codeLength; }
            set { this.codeLength = value; }
        }

        internal byte[] StartBytes
        {
            get { return this.startBytes; }
            set { this.startBytes = value; }
        }

        internal int Start
        {
            get { return this.start; }
        }

        internal byte[] EndBytes
        {
            get { return this.endBytes; }
            set { this.endBytes = value; }
        }

        internal int End
        {
            get { return this.end; }
        }

        internal ArrayList Entries
        {
            get { return this.entries; }
        }

        /// <summary>
        /// Reads each byte array as a big-endian unsigned number. Walking from the last byte, it
        /// multiplies each byte by a weight that grows by 256 per step, so {0x01, 0x02} gives 1*256
        /// + 2 = 258. A null array leaves the value at 0.
        /// </summary>
        internal void UpdateValues()
        {
            this.start = 0;
            if (this.startBytes != null)
            {
                int num4 = 1;
                for (int i = this.startBytes.Length - 1; i >= 0; i--)
                {
                    this.start += this.startBytes[i] * num4;
                    num4 *= 0x100;
                }
            }
            this.end = 0;
            if (this.endBytes != null)
            {
                int num5 = 1;
                for (int j = this.endBytes.Length - 1; j >= 0; j--)
                {
                    this.end += this.endBytes[j] * num5;
                    num5 *= 0x100;
                }
            }
        }

        public override string ToString()
        {
            return string.Format("Start: {0}; End: {1}; Code length: {2}; Entries: {3}", new object[] { this.start, this.end, this.codeLength, this.entries.Count });
        }
    }
}
