/*
 * Holds one string and emits it unchanged to the output stream, as a <name> element in XML, and
 * under the key Name in .NET serialization. Cloning builds a new instance that carries the same
 * string, and the serialization constructor restores it through the setter.
 */
namespace pdfrender4net_symbol041 {
    using System;
    using System.Runtime.Serialization;


    [Serializable()]
    internal class PdfName : global::pdfrender4net_symbol00.pdfrender4net_symbol00, ISerializable {

        private String name;

        public PdfName() : base() { }
        public PdfName(String _value) : base() {
            name = _value;
        }

        protected PdfName(SerializationInfo info, StreamingContext context) : base() {
            if (info == null) {
                throw new ArgumentNullException("info");
            }

            // GetString throws SerializationException if the Name entry is absent.
            pdfrender4net_symbol01(info.GetString("Name"));
        }

        public String pdfrender4net_symbol01() {
            return name;
        }

        public void pdfrender4net_symbol01(String mplType) {
            name = mplType;
        }

        public override String ToString() {
            return name;
        }

        public override void pdfrender4net_symbol00(int mplType, global::pdfrender4net_symbol06.pdfrender4net_symbol06 b, System.IO.Stream c, long d) {
            pdfrender4net_symbol06(c, ToString());
        }

        /// <summary>
        /// The Hashtable argument is ignored; sharing the string reference is harmless because
        /// strings are immutable.
        /// </summary>
        public override global::pdfrender4net_symbol00.pdfrender4net_symbol051 pdfrender4net_symbol03(System.Collections.Hashtable mplType) {
            PdfName n = new PdfName();
            n.pdfrender4net_symbol01(pdfrender4net_symbol01());
            return n;
        }

        internal override void pdfrender4net_symbol05(System.Xml.XmlTextWriter mplType) {
            mplType.WriteStartElement("name");
            // XmlTextWriter escapes markup characters such as < and & in the text.
            mplType.WriteString(ToString());
            mplType.WriteEndElement();
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context) {

            info.AddValue("Name", pdfrender4net_symbol01());
        }

    }
}
