/*
 * Represents a PDF numeric object that holds a double. Its text form, used both when writing and
 * in XML, comes from ToString, and serialization stores the value under the key Number.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using App.Fonts;
using Fonts.Parsing;
using PdfEncryption;

namespace GARSALIX.Components.PDFEngine.PDFObjects
{
    using Hashtable = System.Collections.Hashtable;


    [Serializable]
    internal class PDFNumber : PDFValueBase, ISerializable
    {
        private double numberValue;

        public PDFNumber()
        {
            this.cosKind = CosKind.Number;
        }

        public PDFNumber(double _value) : this()
        {
            this.numberValue = _value;
        }

        protected PDFNumber(SerializationInfo info, StreamingContext context) : this()
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            this.Value = info.GetDouble("Number");
        }

        public double Value
        {
            get
            {
                return this.numberValue;
            }
            set
            {
                this.numberValue = value;
            }
        }

        public override string ToString()
        {
            // Invariant culture keeps the decimal point a dot whatever the locale. The format
            // gives at most six decimals, with no trailing zeros and no exponent: 2.0 gives 2, 1.5
            // gives 1.5, 0.12345678 gives 0.123457, and 1e20 gives the full digit string.
            return this.numberValue.ToString("0.######", CultureInfo.InvariantCulture);
        }

        public override void Write(int number, StandardSecurityHandler securityHandler, Stream stream, long position)
        {
            this.WriteAscii(stream, this.ToString());
        }

        /// <summary>
        /// The clonedObjects map is neither read nor updated; the copy only takes the same double.
        /// </summary>
        public override PDFObject Clone(Hashtable clonedObjects)
        {
            PDFNumber number = new PDFNumber();
            number.Value = this.Value;
            return number;
        }

        internal override void WriteXml(System.Xml.XmlTextWriter writer)
        {
            writer.WriteStartElement("number");
            writer.WriteString(this.ToString());
            writer.WriteEndElement();
        }

        [System.Reflection.Obfuscation(Exclude=true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Number", this.Value);
        }
    }
}
