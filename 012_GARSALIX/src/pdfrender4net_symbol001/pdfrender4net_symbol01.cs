/*
 * Copies the keyed values of a source object into a new entry set, rebuilds its /Contents value
 * and puts a fixed-width /ByteRange placeholder in place. It then writes the set as a << >> block
 * and records stream offsets along the way. The write method notes where the /ByteRange value
 * starts and where the /Contents value starts and ends. The paired accessors return those three
 * offsets once writing is done.
 */
namespace pdfrender4net_symbol001 {
    using System;
    using System.Globalization;

    internal class pdfrender4net_symbol01 : global::pdfrender4net_symbol041.ag {

        /// <summary>
        /// Position in the output stream where the /Contents value begins; it stays 0 until the
        /// write method runs.
        /// </summary>
        private long contentsStart;
        /// <summary>
        /// Position just after the /Contents value, so contentsEnd minus contentsStart is that
        /// value's length in bytes.
        /// </summary>
        private long contentsEnd;
        private long byteRangeStart;
        internal pdfrender4net_symbol01() : base() {}

        internal pdfrender4net_symbol01(global::pdfrender4net_symbol041.ag source) : base() {
            String[] keys = source.pdfrender4net_symbol01();

            for (int i = 0; i < keys.Length; i++) {
                // Keys are copied in the order source lists them, and each value is passed through
                // pdfrender4net_symbol04(false) before it is stored.
                pdfrender4net_symbol06(keys[i], source.pdfrender4net_symbol01(keys[i]).pdfrender4net_symbol04(false));
            }

            global::pdfrender4net_symbol021.aj content = source.pdfrender4net_symbol01("/Contents") as global::pdfrender4net_symbol021.aj;

            if (content != null) {
                String value = global::pdfrender4net_symbol041.pdfrender4net_symbol001.pdfrender4net_symbol01(content.pdfrender4net_symbol01());
                pdfrender4net_symbol06("/Contents", value);
            }

            // Replaces any copied /ByteRange with brackets around 32 spaces, a 34-character value,
            // so the written width of this entry is fixed.
            pdfrender4net_symbol06("/ByteRange", "[                                ]");

        }

        internal long ContentsStart() {
            return contentsStart;
        }

        internal void ContentsStart(long mplType) {
            contentsStart = mplType;
        }

        internal long pdfrender4net_symbol02() {
            return contentsEnd;
        }

        internal void pdfrender4net_symbol02(long mplType) {
            contentsEnd = mplType;
        }

        internal long pdfrender4net_symbol03() {
            return byteRangeStart;
        }

        internal void pdfrender4net_symbol03(long mplType) {
            byteRangeStart = mplType;
        }

        public override void pdfrender4net_symbol00(int mplType, global::pdfrender4net_symbol06.pdfrender4net_symbol06 b, System.IO.Stream c, long d) {

            string[] keys = pdfrender4net_symbol01();

            pdfrender4net_symbol06(c, "<<\r\n");
            // Values of the pdfrender4net_symbol021 type go out as "key N 0 R" with the generation
            // always 0, and no offsets are recorded for them; every other value is written inline
            // after its key.
            for (int i = 0; i < keys.Length; i++) {
                global::pdfrender4net_symbol00.pdfrender4net_symbol051 item = pdfrender4net_symbol06(keys[i]);
                global::pdfrender4net_symbol02.pdfrender4net_symbol021 psymbol = item as global::pdfrender4net_symbol02.pdfrender4net_symbol021;

                if (psymbol != null) {
                    pdfrender4net_symbol06(c, string.Format(CultureInfo.InvariantCulture, "{0} {1} 0 R\n",  keys[i], psymbol.pdfrender4net_symbol08()));
                } else {
                    pdfrender4net_symbol06(c, string.Format(CultureInfo.InvariantCulture, "{0} ",  keys[i]));

                    // Positions are read after the key and its space, so each one points at the
                    // value's first byte; c must support reading Position.
                    if (keys[i] == "/ByteRange") {
                        byteRangeStart = c.Position;
                    }

                    if (keys[i] == "/Contents") {
                        contentsStart = c.Position;
                    }

                    item.pdfrender4net_symbol00(mplType, b, c, d);

                    if (keys[i] == "/Contents") {
                        contentsEnd = c.Position;
                    }

                    pdfrender4net_symbol06(c, "\n");
                }
            }
            pdfrender4net_symbol06(c, ">>");
        }

    }
}
