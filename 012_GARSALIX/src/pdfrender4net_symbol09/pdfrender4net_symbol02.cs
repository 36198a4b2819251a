/*
 * Splits a byte block into objects. The first FirstOffset bytes of the block hold ObjectCount
 * pairs of integers. Callers set Data, ObjectCount and FirstOffset, then call ReadOffsets before
 * GetObjectBytes. The second integer of each pair is a start relative to FirstOffset, and an
 * object's bytes run up to the next object's start or to the end of Data.
 */
namespace pdfrender4net_symbol09 {
    using System;

    internal class pdfrender4net_symbol02 {

        private byte[] data;
        /// <summary>
        /// Both fields start at -1 as an unset mark, and ReadOffsets rejects that value.
        /// </summary>
        private int objectCount = -1;
        private int firstOffset = -1;
        private string name = "";
        /// <summary>
        /// Two ints per object in header order, the second being the object's start relative to
        /// FirstOffset; the array stays null until ReadOffsets runs.
        /// </summary>
        private int[] offsets;

        public pdfrender4net_symbol02() {
            data = null;
        }

        public byte[] Data {
            get { return data; }
            set { data = value; }
        }

        public int ObjectCount {
            get { return objectCount; }
            set { objectCount = value; }
        }

        public int FirstOffset {
            get { return firstOffset; }
            set { firstOffset = value; }
        }

        public string Name {
            get { return name; }
            set { name = value; }
        }

        public void ReadOffsets() {
            // Capping objectCount at firstOffset keeps the offsets array, 2 × objectCount ints,
            // bounded by the header length.
            if (data == null || firstOffset < 0 || firstOffset > data.Length || objectCount < 0 || objectCount > firstOffset) {
                throw new global::pdfrender4net_symbol05.pdfrender4net_symbol001("Invalid object stream header.");
            }
            offsets = new int[objectCount * 2];
            byte[] hhh = new byte[firstOffset];
            Array.Copy(data, 0, hhh, 0, hhh.Length);
            int inc = 0;

            for (int i = 0; i < objectCount; i++) {
                // inc is passed in and received back through out, which carries the read position
                // from one call to the next.
                offsets[2 * i] = pdfrender4net_symbol08.pdfrender4net_symbol061.pdfrender4net_symbol00(hhh, inc, out inc);
                offsets[2 * i + 1] = pdfrender4net_symbol08.pdfrender4net_symbol061.pdfrender4net_symbol00(hhh, inc, out inc);
            }
        }

        public byte[] GetObjectBytes(int mplType) {
            byte[] b = null;
            if (mplType < 0 || mplType >= objectCount) {
                throw new global::pdfrender4net_symbol05.pdfrender4net_symbol001("Object index out of range.");
            }
            // Example: with FirstOffset 20, relative starts 0 and 15, and a Data length of 50,
            // object 0 spans bytes 20–34 and object 1 spans bytes 35–49, 15 bytes each.
            int offset = ObjectStart(offsets[mplType * 2 + 1]);
            int loffset = mplType != objectCount - 1 ? ObjectStart(offsets[(mplType + 1) * 2 + 1]) : data.Length;
            // Starts must not decrease; equal starts give an empty array.
            if (loffset < offset) {
                throw new global::pdfrender4net_symbol05.pdfrender4net_symbol001("Invalid object offset.");
            }
            b = new byte[loffset - offset];
            Array.Copy(data, offset, b, 0, b.Length);
            return b;
        }

        private int ObjectStart(int relativeOffset) {
            // A relative start equal to data.Length - firstOffset maps to data.Length and gives an
            // empty slice.
            if (relativeOffset < 0 || relativeOffset > data.Length - firstOffset) {
                throw new global::pdfrender4net_symbol05.pdfrender4net_symbol001("Invalid object offset.");
            }
            return relativeOffset + firstOffset;
        }
    }
}
