/*
 * Dictionary variant that writes like its base, but records output positions while it writes:
 * where the /ByteRange value sits, and where the /Contents value starts and ends. The copying
 * constructor brings a source dictionary into this form. It rewrites /Contents as a literal and
 * puts a placeholder into /ByteRange. After evmelix_symbol00 has run, the three offset properties
 * locate those regions in the output.
 */
namespace evmelix_symbol07
{
    using System.Globalization;
    using System.IO;
    using evmelix_symbol02;
    using evmelix_symbol05;
    using PdfObject = global::evmelix_symbol002.evmelix_symbol08;
    using SecurityHandler = global::evmelix_symbol08.evmelix_symbol041;
    using PdfString = global::evmelix_symbol021.evmelix_symbol061;
    using PdfStringFormat = global::evmelix_symbol031.evmelix_symbol061;

    internal class evmelix_symbol051 : aj
    {
        /// <summary>
        /// Output positions that are valid only after evmelix_symbol00 has written this dictionary.
        /// They stay 0 until then, and they keep their old values when the keys are absent or hold
        /// streams.
        /// </summary>
        private long contentsStartOffset;
        private long contentsEndOffset;
        private long byteRangeOffset;

        internal evmelix_symbol051()
        {
        }

        /// <summary>
        /// Values are converted with evmelix_symbol04(false), which returns nested streams as the
        /// same instances.
        /// </summary>
        internal evmelix_symbol051(aj source)
        {
            foreach (string str in source.Keys)
            {
                this.evmelix_symbol06(str, source[str].evmelix_symbol04(false));
            }
            PdfString contents = source["/Contents"] as PdfString;
            if (contents != null)
            {
                // A string /Contents is replaced by a literal made from its bytes, so it is
                // written as that text rather than through the string object.
                string str2 = PdfStringFormat.evmelix_symbol01(contents.BinaryValue);
                this.evmelix_symbol06("/Contents", str2);
            }
            // The brackets enclose only spaces; the width of this literal fixes how many bytes the
            // value occupies at ByteRangeOffset.
            this.evmelix_symbol06("/ByteRange", "[                                ]");
        }

        internal long ContentsStartOffset
        {
            get
            {
                return this.contentsStartOffset;
            }
            set
            {
                this.contentsStartOffset = value;
            }
        }

        internal long ContentsEndOffset
        {
            get
            {
                return this.contentsEndOffset;
            }
            set
            {
                this.contentsEndOffset = value;
            }
        }

        internal long ByteRangeOffset
        {
            get
            {
                return this.byteRangeOffset;
            }
            set
            {
                this.byteRangeOffset = value;
            }
        }

        /// <summary>
        /// Unlike the base writer, it opens with "&lt;&lt;\r\n", formats with the invariant culture
        /// and loops over a Keys snapshot. Example: if "/Contents " ends at byte 500 and its value
        /// takes 20 bytes, ContentsStartOffset is 500 and ContentsEndOffset is 520.
        /// </summary>
        public override void evmelix_symbol00(int primary, SecurityHandler securityHandler, Stream outStream, long encryptionObjectId)
        {
            string[] keys = base.Keys;
            this.evmelix_symbol06(outStream, "<<\r\n");
            foreach (string str in keys)
            {
                PdfObject dataObject = this.evmelix_symbol06(str);
                ai streamObject = dataObject as ai;
                if (streamObject != null)
                {
                    this.evmelix_symbol06(outStream, string.Format(CultureInfo.InvariantCulture, "{0} {1} 0 R\n", new object[] { str, streamObject.ObjectId }));
                }
                else
                {
                    this.evmelix_symbol06(outStream, string.Format(CultureInfo.InvariantCulture, "{0} ", new object[] { str }));
                    if (str == "/ByteRange")
                    {
                        // The position is taken after the key and its space, so the offset points
                        // at the value itself.
                        this.byteRangeOffset = outStream.Position;
                    }
                    if (str == "/Contents")
                    {
                        this.contentsStartOffset = outStream.Position;
                    }
                    dataObject.evmelix_symbol00(primary, securityHandler, outStream, encryptionObjectId);
                    if (str == "/Contents")
                    {
                        this.contentsEndOffset = outStream.Position;
                    }
                    this.evmelix_symbol06(outStream, "\n");
                }
            }
            this.evmelix_symbol06(outStream, ">>");
        }
    }
}
