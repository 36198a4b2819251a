/*
 * Holds the decoded body of a PDF object stream and cuts it into the bytes of each object stored
 * inside. Callers set Stream, ObjectCount and First, then call ParseOffsets to read the header of
 * integer pairs that comes before First. After that, GetObjectBytes slices the body using those
 * offsets.
 */
namespace App.Pdf.PageMerging
{
    using System;

    using GARSALIX.Components.PDFEngine.PDFObjects;


    internal class ObjectStream
    {
        private byte[] data;
        private int[] offsets;
        private int objectCount = -1;
        private int first = -1;
        private string filter = "";

        public ObjectStream()
        {
            this.data = null;
        }

        public byte[] Stream
        {
            get
            {
                return this.data;
            }
            set
            {
                this.data = value;
            }
        }

        public int ObjectCount
        {
            get
            {
                return this.objectCount;
            }
            set
            {
                this.objectCount = value;
            }
        }

        public int First
        {
            get
            {
                return this.first;
            }
            set
            {
                this.first = value;
            }
        }

        public string Filter
        {
            get
            {
                return this.filter;
            }
            set
            {
                this.filter = value;
            }
        }

        public void ParseOffsets()
        {
            // The header is clamped so it cannot extend past the data, and the count cannot exceed
            // the header length, so a negative or oversized First or ObjectCount cannot cause an
            // out-of-range copy.
            int headerLength = (this.data != null) ? Math.Min(Math.Max(this.first, 0), this.data.Length) : 0;
            int count = Math.Min(Math.Max(this.objectCount, 0), headerLength);
            this.offsets = new int[count * 2];
            if ((this.data != null) && (count > 0))
            {
                byte[] dst = new byte[headerLength];
                Array.Copy(this.data, 0, dst, 0, dst.Length);
                int startIndex = 0;
                for (int i = 0; i < count; i++)
                {
                    // Each pair holds an object number and then its offset relative to First; the
                    // out index from one parse feeds the next.
                    this.offsets[2 * i] = App.Rendering.PdfLexer.ParseIntAt(dst, startIndex, out startIndex);
                    this.offsets[(2 * i) + 1] = App.Rendering.PdfLexer.ParseIntAt(dst, startIndex, out startIndex);
                }
            }
        }

        public byte[] GetObjectBytes(int index)
        {
            byte[] dst = null;
            // ParseOffsets must run first, because offsets is unset until then.
            int count = this.offsets.Length / 2;
            if ((this.data != null) && (index >= 0) && (index < count))
            {
                long start = (long) this.offsets[(index * 2) + 1] + this.first;
                // An object ends where the next one begins, and the last runs to the end of the
                // data; e.g. with First 20, offsets 0 and 12 and a data length of 40, object 0
                // spans 20 to 32 and object 1 spans 32 to 40.
                long end = (index != (count - 1)) ? ((long) this.offsets[((index + 1) * 2) + 1] + this.first) : this.data.Length;
                // Out-of-order or out-of-range offsets give null instead of throwing.
                if ((start >= 0) && (start <= end) && (end <= this.data.Length))
                {
                    dst = new byte[(int) (end - start)];
                    Array.Copy(this.data, (int) start, dst, 0, dst.Length);
                }
            }
            return dst;
        }
    }
}
