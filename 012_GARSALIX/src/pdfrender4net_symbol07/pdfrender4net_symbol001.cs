/*
 * Stores two integers, refObjectId and refSeqNo, and renders them as "refObjectId refSeqNo R". The
 * stream writer and the XML writer both go through ToString, so their text matches. Cloning copies
 * both numbers into a new instance, and serialization stores them under RefObjectId and RefSeqNo.
 */
namespace pdfrender4net_symbol07 {
    using System;
    using System.Collections;
    using System.Globalization;
    using System.Runtime.Serialization;

    [Serializable()]
    internal class pdfrender4net_symbol001 : global::pdfrender4net_symbol00.pdfrender4net_symbol00, ISerializable {

        private int refObjectId;
        private int refSeqNo;

        public pdfrender4net_symbol001() : base() {}
        public pdfrender4net_symbol001(int refObjectId, int refSeqNo) : base() {
            this.refObjectId = refObjectId;
            this.refSeqNo = refSeqNo;
        }

        protected pdfrender4net_symbol001(SerializationInfo info, StreamingContext context) : base() {
            if (info == null) {
                throw new ArgumentNullException("info");
            }

            // Values are restored through the setters; GetInt32 throws SerializationException if
            // either key is missing.
            pdfrender4net_symbol01(info.GetInt32("RefObjectId"));
            pdfrender4net_symbol02(info.GetInt32("RefSeqNo"));
        }

        public int pdfrender4net_symbol01() {
            return refObjectId;
        }

        public void pdfrender4net_symbol01(int mplType) {
            refObjectId = mplType;
        }

        public int pdfrender4net_symbol02() {
            return refSeqNo;
        }

        public void pdfrender4net_symbol02(int mplType) {
            refSeqNo = mplType;
        }

        public override String ToString() {
            // Example: refObjectId 12 and refSeqNo 0 give "12 0 R"; InvariantCulture keeps the
            // output independent of the current culture, such as its negative sign.
            return String.Format(CultureInfo.InvariantCulture, "{0} {1} R", refObjectId, refSeqNo);
        }

        public override void pdfrender4net_symbol00(int mplType, global::pdfrender4net_symbol06.pdfrender4net_symbol06 b, System.IO.Stream c, long d) {
            pdfrender4net_symbol06(c, ToString());
        }

        /// <summary>
        /// The Hashtable argument is ignored; the result is a separate instance, so changing its
        /// numbers leaves this one untouched.
        /// </summary>
        public override global::pdfrender4net_symbol00.pdfrender4net_symbol051 pdfrender4net_symbol03(Hashtable mplType) {
            pdfrender4net_symbol001 newReference = new pdfrender4net_symbol001();
            newReference.pdfrender4net_symbol01(pdfrender4net_symbol01());
            newReference.pdfrender4net_symbol02(pdfrender4net_symbol02());
            return newReference;
        }

        internal override void pdfrender4net_symbol05(System.Xml.XmlTextWriter mplType) {
            // The element content is the same text that is written to the stream.
            mplType.WriteStartElement("indirectReference");
            mplType.WriteString(ToString());
            mplType.WriteEndElement();
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context) {

            info.AddValue("RefObjectId", pdfrender4net_symbol01());
            info.AddValue("RefSeqNo", pdfrender4net_symbol02());
        }

    }
}
