/*
 * Represents the PDF null object, written as the keyword null in output and as an empty null
 * element in XML.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using App.Fonts;
using Fonts.Parsing;
using PdfEncryption;

namespace GARSALIX.Components.PDFEngine.PDFObjects
{
    [Serializable]
    internal class PDFNull : PDFValueBase, ISerializable
    {
        /// <summary>
        /// Backing field for Null, created on first access and reused after that.
        /// </summary>
        private static PDFNull nullInstance;

        public PDFNull()
        {
            this.cosKind = CosKind.Null;
        }

        protected PDFNull(SerializationInfo info, StreamingContext context) : this()
        {
        }

        internal static PDFNull Null
        {
            get
            {
                if (nullInstance == null)
                {
                    nullInstance = new PDFNull();
                }
                return nullInstance;
            }
        }

        public override string ToString()
        {
            return "null";
        }

        public override void Write(int number, StandardSecurityHandler securityHandler, Stream stream, long position)
        {
            this.WriteAscii(stream, this.ToString());
        }

        /// <summary>
        /// Returns a new instance rather than the shared Null, so a clone is never the same
        /// reference as PDFNull.Null.
        /// </summary>
        public override PDFObject Clone(Hashtable clonedObjects)
        {
            return new PDFNull();
        }

        internal override void WriteXml(System.Xml.XmlTextWriter writer)
        {
            writer.WriteElementString("null", "");
        }

        [System.Reflection.Obfuscation(Exclude=true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only the text null is stored, and the deserializing constructor reads nothing back,
            // since a null carries no state.
            info.AddValue("Null", this.ToString());
        }
    }
}
