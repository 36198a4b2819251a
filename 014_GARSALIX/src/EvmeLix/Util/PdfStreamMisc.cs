namespace EvmeLix.Util {
    internal class PdfStreamMisc {
        /// <summary>
        /// Mask for n low bits, indexed by n from 0 to 8.
        /// </summary>
        private static readonly byte[] _byteMask = new byte[]{0x0, 0x1, 0x3, 0x7, 0xf, 0x1f, 0x3f, 0x7f, 0xff};

        public PdfStreamMisc() {
        }

        /// <summary>Reads from stream and puts you a requested bits value in buffer</summary>
        /// <param name="requestedBits">number of extracted bits</param>
        /// <param name="dataStm">stream to read from</param>
        /// <param name="buffer">current byte, kept between reads</param>
        /// <param name="index">number of bits left in the current byte, kept between reads</param>
        /// <param name="value">out - data</param>
        /// <returns>false if all stream was read</returns>
        public static bool Read(int requestedBits, System.IO.BinaryReader dataStm, ref byte buffer, ref int index, out int value) {
            bool res = true;
            value = 0;

            // Fits in the current byte: take bits below the remaining ones, e.g. index 6, request
            // 3 yields bits 5 to 3.
            if (requestedBits <= index) {
                int idx = index - requestedBits;
                int mask = requestedBits;
                value = buffer >> idx & _byteMask[mask];

                index -= requestedBits;
                // A byte used up exactly is replaced at once; at end of stream the result is false
                // and index stays 0.
                if (index == 0) {//load next byte
                    int nc = dataStm.BaseStream.ReadByte();
                    if (nc >= 0) {
                        buffer = (byte)nc;
                        index = 8;
                    }
                    else
                        res = false;
                }
            }
            else {
                //2-phase shifting
                int mask = index;
                int idx = 0;
                int taken = index;//amount of bits taken at the current phase
                int rq = requestedBits - taken;//amount of bits the taken value is shifted by

                while (true) {
                    int v = buffer >> idx & _byteMask[mask];
                    v <<= rq;
                    value += v;

                    requestedBits -= taken;
                    if (requestedBits == 0) {
                        // When the last piece was a whole byte the next byte is loaded ahead; this
                        // path throws at end of stream instead of returning false.
                        if (index == 8)
                            buffer = dataStm.ReadByte();
                        break;
                    }
                    else {
                        buffer = dataStm.ReadByte();
                        index = 8;

                        if (requestedBits >= 8) {
                            taken = 8;
                            mask = 8;
                            rq = requestedBits - taken;
                        }
                        else {
                            taken = requestedBits;
                            mask = taken;
                            idx = 8 - taken;
                            rq = 0;
                            index -= taken;
                        }
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Big-endian: 0x01020304 writes 01 02 03 04.
        /// </summary>
        internal static void WriteInt(System.IO.Stream os, int i) {
            os.WriteByte((byte)((i >> 24) & 0xff));
            os.WriteByte((byte)((i >> 16) & 0xff));
            os.WriteByte((byte)((i >> 8) & 0xff));
            os.WriteByte((byte)(i & 0xff));
        }

        internal static void WriteShort(System.IO.Stream os, short i) {
            os.WriteByte((byte)((i >> 8) & 0xff));
            os.WriteByte((byte)(i & 0xff));
        }
    }
}
