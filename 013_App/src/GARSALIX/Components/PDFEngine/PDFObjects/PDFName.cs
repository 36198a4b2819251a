/*
 * Represents a PDF name object whose Value is kept with its leading slash. Write escapes
 * everything after the first character and adds a slash in front, while ToString and the XML form
 * give the raw Value. Serialization stores the value under the key Name.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using App.Fonts;
using App.Pdf.PageMerging;
using Fonts.Parsing;
using PdfEncryption;

namespace GARSALIX.Components.PDFEngine.PDFObjects
{
    using Hashtable = System.Collections.Hashtable;


    [Serializable]
    internal class PDFName : PDFValueBase, ISerializable
    {
        private string nameValue;

        public PDFName()
        {
            // Each other constructor chains here, so cosKind is set to Name for every instance.
            this.cosKind = CosKind.Name;
        }

        public PDFName(string _value) : this()
        {
            this.nameValue = _value;
        }

        protected PDFName(SerializationInfo info, StreamingContext context) : this()
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            this.Value = info.GetString("Name");
        }

        public string Value
        {
            get
            {
                return this.nameValue;
            }
            set
            {
                this.nameValue = value;
            }
        }

        public override string ToString()
        {
            return this.nameValue;
        }

        public override void Write(int number, StandardSecurityHandler securityHandler, Stream stream, long position)
        {
            // Value must have at least one character, because the first is dropped: "/Type" is
            // written as a slash plus the escaped "Type", and an empty or null Value throws.
            this.WriteAscii(stream, "/" + FilterHelpers.EscapeName(this.nameValue.Substring(1)));
        }

        /// <summary>
        /// The clonedObjects map is neither read nor updated; the clone only copies the string.
        /// </summary>
        public override PDFObject Clone(Hashtable clonedObjects)
        {
            PDFName name = new PDFName();
            name.Value = this.Value;
            return name;
        }

        internal override void WriteXml(System.Xml.XmlTextWriter writer)
        {
            writer.WriteStartElement("name");
            writer.WriteString(this.ToString());
            writer.WriteEndElement();
        }

        [System.Reflection.Obfuscation(Exclude=true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", this.Value);
        }
    }
}
