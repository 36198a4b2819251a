/*
 * Maps a span of byte codes, bounded by big-endian start and end values, to output codes. These
 * are stored in one flat Codes array that Offsets splits into per-index slices. Setting StartBytes
 * or EndBytes recomputes Start or End at once, and GetCodes returns the slice for a given index.
 */
namespace GARSALIX.Components.PDFRender4NET.ByteEncoding.Ranges
{
    using System;

    internal class CodeRange
    {
        private byte[] startBytes;
        private int start;
        private byte[] endBytes;
        private int end;
        /// <summary>
        /// Flat store of every output code, with Offsets marking where each index's slice begins.
        /// </summary>
        private int[] codes;
        /// <summary>
        /// Slice i spans codes from offsets[i] up to but not including offsets[i+1], so this array
        /// holds one more entry than there are slices.
        /// </summary>
        private int[] offsets;
        internal CodeRange()
        {
        }

        internal byte[] StartBytes
        {
            get
            {
                return this.startBytes;
            }
            // Converts the bytes as a big-endian number, so {0x00, 0x41} gives 65. A null array
            // gives 0.
            set
            {
                this.startBytes = value;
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
            }
        }

        internal int Start
        {
            get { return this.start; }
        }

        internal byte[] EndBytes
        {
            get
            {
                return this.endBytes;
            }
            set
            {
                this.endBytes = value;
                this.end = 0;
                if (this.endBytes != null)
                {
                    int num4 = 1;
                    for (int i = this.endBytes.Length - 1; i >= 0; i--)
                    {
                        this.end += this.endBytes[i] * num4;
                        num4 *= 0x100;
                    }
                }
            }
        }

        internal int End
        {
            get { return this.end; }
        }

        internal int[] Codes
        {
            get { return this.codes; }
            set { this.codes = value; }
        }

        internal int[] Offsets
        {
            get { return this.offsets; }
            set { this.offsets = value; }
        }

        /// <summary>
        /// Copies out the slice of Codes for this index. An index whose following offset would fall
        /// past the end is clamped to the last slice. For example, with Offsets {0, 1, 3} and Codes
        /// {65, 66, 67}, both GetCodes(1) and GetCodes(5) return {66, 67}.
        /// </summary>
        internal int[] GetCodes(int index)
        {
            if ((index + 1) >= this.offsets.Length)
            {
                index = this.offsets.Length - 2;
                if (index < 0)
                {
                    index = 0;
                }
            }
            int sourceIndex = this.offsets[index];
            int num2 = this.offsets[index + 1];
            int[] destinationArray = new int[num2 - sourceIndex];
            Array.Copy(this.codes, sourceIndex, destinationArray, 0, destinationArray.Length);
            return destinationArray;
        }

        /// <summary>
        /// Repeats the setters' big-endian conversion, so the values change only if the byte arrays
        /// were modified in place.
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
            // Shows only the first code, both as a number and as a character.
            return string.Format("Start: {0}; End: {1}; Code: {2}; Char: {3}", new object[] { this.start, this.end, this.codes[0], (char)this.codes[0] });
        }
    }
}
