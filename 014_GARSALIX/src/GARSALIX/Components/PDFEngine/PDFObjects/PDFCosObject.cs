using System;
using System.Collections;
using System.Drawing.Imaging;
using System.Text;
using System.IO;
using System.Xml;
using System.Runtime.Serialization;
using PdfCore;
using PdfEncryption;
using PdfUtilities;
namespace GARSALIX.Components.PDFEngine.PDFObjects 
{
    /// <summary>
    /// Represents the PDF Cos Object.
    /// </summary>
    [Serializable]
    internal class PDFCosObject : PDFObject, ISerializable
    {
        private long xrefOffset;
        private bool disposed;
        private int markPass;
        private PDFDictionary dictionary;
        private long objectNumber;
        private long generationNumber;
        private long serialNumber;
        private MemoryStream streamBuffer;
        private Metafile metafileImage;
        public PDFCosObject()
        {
            dictionary = new PDFDictionary();
        }
        public PDFCosObject(PDFDictionary pdfDictionary)
        {
            dictionary = pdfDictionary;
        }
        protected PDFCosObject(SerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");
            Dictionary = (PDFDictionary)(info.GetValue("Dictionary", typeof(PDFDictionary)));
            StreamData = (byte[])(info.GetValue("Stream", typeof(byte[])));
        }
        public PDFDictionary Dictionary
        {
            get
            {
                return dictionary;
            }
            set
            {
                dictionary = value;
            }
        }
        public long ObjectNumber
        {
            get
            {
                return objectNumber;
            }
            set
            {
                objectNumber = value;
            }
        }
        public long GenerationNumber
        {
            get
            {
                return generationNumber;
            }
            set
            {
                generationNumber = value;
            }
        }
        public long SerialNumber
        {
            get
            {
                return serialNumber;
            }
            set
            {
                serialNumber = value;
            }
        }
        /// <summary>
        /// Reading returns a fresh copy of the buffer, and null when there is no stream. Setting
        /// null removes the stream.
        /// </summary>
        public byte[] StreamData
        {
            get
            {
                if (streamBuffer == null)
                {
                    return null;
                }
                return streamBuffer.ToArray();
            }
            set
            {
                if (value != null)
                {
                    streamBuffer = new MemoryStream();
                    streamBuffer.Write(value, 0, value.Length);
                    return;
                }
                streamBuffer = null;
            }
        }
        internal byte[] DecodedStreamData
        {
            get
            {
                string filter = Dictionary.GetString("/Filter", "");
                return StreamDecoder.smethod_16(StreamData, filter);
            }
        }
        internal MemoryStream StreamBuffer
        {
            get
            {
                return streamBuffer;
            }
            set
            {
                streamBuffer = value;
            }
        }
        public Metafile MetafileImage
        {
            get
            {
                return metafileImage;
            }
        }
        /// <summary>
        /// Disposes any previous metafile. From then on this object owns the metafile passed in.
        /// </summary>
        public void SetMetafileImage(Metafile metafile)
        {
            if (metafileImage != null)
            {
                metafileImage.Dispose();
                metafileImage = null;
            }
            metafileImage = metafile;
        }
        /// <summary>
        /// Assigns serial numbers depth-first, starting from nextSerial, and returns the next free
        /// serial. An object already marked in this pass keeps its serial and is skipped, so shared
        /// objects and reference cycles are numbered only once.
        /// </summary>
        public long MarkObjects(int pass, long nextSerial)
        {
            if (markPass == pass)
            {
                return nextSerial;
            }
            // Pass must differ from the one used in any earlier run, or the objects will not be
            // renumbered.
            markPass = pass;
            serialNumber = nextSerial;
            nextSerial++;
            nextSerial = MarkDictionary(dictionary, pass, nextSerial);
            return nextSerial;
        }
        /// <summary>
        /// Nested dictionaries and arrays are walked inline, because only PDFCosObject entries
        /// receive a serial of their own.
        /// </summary>
        private long MarkDictionary(PDFDictionary pdfDictionary, int pass, long nextSerial)
        {
            string[] keys = pdfDictionary.Keys;
            string[] array = keys;
            for (int i = 0; i < array.Length; i++)
            {
                string key = array[i];
                PDFCosObject cosObject;
                if ((cosObject = (pdfDictionary[key] as PDFCosObject)) != null)
                {
                    nextSerial = cosObject.MarkObjects(pass, nextSerial);
                }
                else
                {
                    PDFDictionary childDictionary;
                    if ((childDictionary = (pdfDictionary[key] as PDFDictionary)) != null)
                    {
                        nextSerial = MarkDictionary(childDictionary, pass, nextSerial);
                    }
                    else
                    {
                        PDFArray childArray;
                        if ((childArray = (pdfDictionary[key] as PDFArray)) != null)
                        {
                            nextSerial = MarkArray(childArray, pass, nextSerial);
                        }
                    }
                }
            }
            return nextSerial;
        }
        private long MarkArray(PDFArray pdfArray, int pass, long nextSerial)
        {
            for (int i = 0; i < pdfArray.Count; i++)
            {
                PDFCosObject cosObject;
                if ((cosObject = (pdfArray[i] as PDFCosObject)) != null)
                {
                    nextSerial = cosObject.MarkObjects(pass, nextSerial);
                }
                else
                {
                    PDFDictionary childDictionary;
                    if ((childDictionary = (pdfArray[i] as PDFDictionary)) != null)
                    {
                        nextSerial = MarkDictionary(childDictionary, pass, nextSerial);
                    }
                    else
                    {
                        PDFArray childArray;
                        if ((childArray = (pdfArray[i] as PDFArray)) != null)
                        {
                            nextSerial = MarkArray(childArray, pass, nextSerial);
                        }
                    }
                }
            }
            return nextSerial;
        }
        /// <summary>
        /// Writes this object as "serial 0 obj", then writes every reachable indirect object after
        /// it. The guard in method_1 stops an object being written twice in one pass.
        /// </summary>
        public override void WriteObject(int pass, StandardSecurityHandler securityHandler, Stream stream, long serial)
        {
            if (method_1(pass))
            {
                return;
            }
            base.WriteObject(pass, securityHandler, stream, serial);
            byte[] data = StreamData;
            if (data != null)
            {
                // The stream is encrypted using the serial number as the object number and 0 as
                // the generation. /Length is set to the encrypted size before the dictionary is
                // written, so the length stored in the file matches the bytes that follow.
                data = StreamDecoder.smethod_22(securityHandler, (int)serialNumber, 0, data);
                dictionary["/Length"] = new PDFNumber((double)data.Length);
            }
            // The offset is captured just before the object header. WriteXref later emits it as
            // this object's cross-reference entry.
            xrefOffset = stream.Position;
            method_0(stream, string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} 0 obj\n", serialNumber));
            dictionary.Write(pass, securityHandler, stream, serialNumber);
            if (dictionary["/Length"] != null)
            {
                int length = dictionary.GetInt("/Length", 0);
                // The stream section is written only when /Length and the data agree: either a
                // zero length with no data, or a nonzero length with data. A /Length of 0 with no
                // data still produces an empty stream section.
                if ((length == 0 && data == null) || (length != 0 && data != null))
                {
                    method_0(stream, "\nstream\n");
                    if (data != null)
                    {
                        stream.Write(data, 0, data.Length);
                    }
                    method_0(stream, "\nendstream");
                }
            }
            method_0(stream, "\nendobj\n");
            WriteDictionaryObjects(dictionary, pass, securityHandler, stream);
        }
        private void WriteDictionaryObjects(PDFDictionary pdfDictionary, int pass, StandardSecurityHandler securityHandler, Stream stream)
        {
            string[] keys = pdfDictionary.Keys;
            string[] array = keys;
            for (int i = 0; i < array.Length; i++)
            {
                string key = array[i];
                PDFCosObject cosObject;
                if ((cosObject = (pdfDictionary[key] as PDFCosObject)) != null)
                {
                    cosObject.WriteObject(pass, securityHandler, stream, -1L);
                }
                else
                {
                    PDFDictionary childDictionary;
                    if ((childDictionary = (pdfDictionary[key] as PDFDictionary)) != null)
                    {
                        WriteDictionaryObjects(childDictionary, pass, securityHandler, stream);
                    }
                    else
                    {
                        PDFArray childArray;
                        if ((childArray = (pdfDictionary[key] as PDFArray)) != null)
                        {
                            WriteArrayObjects(childArray, pass, securityHandler, stream);
                        }
                    }
                }
            }
        }
        private void WriteArrayObjects(PDFArray pdfArray, int pass, StandardSecurityHandler securityHandler, Stream stream)
        {
            for (int i = 0; i < pdfArray.Count; i++)
            {
                PDFCosObject cosObject;
                if ((cosObject = (pdfArray[i] as PDFCosObject)) != null)
                {
                    cosObject.WriteObject(pass, securityHandler, stream, -1L);
                }
                else
                {
                    PDFDictionary childDictionary;
                    if ((childDictionary = (pdfArray[i] as PDFDictionary)) != null)
                    {
                        WriteDictionaryObjects(childDictionary, pass, securityHandler, stream);
                    }
                    else
                    {
                        PDFArray childArray;
                        if ((childArray = (pdfArray[i] as PDFArray)) != null)
                        {
                            WriteArrayObjects(childArray, pass, securityHandler, stream);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Cross-reference entries are emitted in the same depth-first order that WriteObject uses.
        /// This order must match the serials assigned by MarkObjects for the table to line up.
        /// </summary>
        public override void WriteXref(int pass, Stream stream)
        {
            if (method_2(pass))
            {
                return;
            }
            base.WriteXref(pass, stream);
            // Each entry is exactly 20 bytes: a ten-digit offset, a five-digit generation, 'n', a
            // space and a newline.
            method_0(stream, string.Format("{0:0000000000} 00000 n \n", xrefOffset));
            WriteDictionaryXref(dictionary, pass, stream);
        }
        private void WriteDictionaryXref(PDFDictionary pdfDictionary, int pass, Stream stream)
        {
            string[] keys = pdfDictionary.Keys;
            string[] array = keys;
            for (int i = 0; i < array.Length; i++)
            {
                string key = array[i];
                PDFCosObject cosObject;
                if ((cosObject = (pdfDictionary[key] as PDFCosObject)) != null)
                {
                    cosObject.WriteXref(pass, stream);
                }
                else
                {
                    PDFDictionary childDictionary;
                    if ((childDictionary = (pdfDictionary[key] as PDFDictionary)) != null)
                    {
                        WriteDictionaryXref(childDictionary, pass, stream);
                    }
                    else
                    {
                        PDFArray childArray;
                        if ((childArray = (pdfDictionary[key] as PDFArray)) != null)
                        {
                            WriteArrayXref(childArray, pass, stream);
                        }
                    }
                }
            }
        }
        private void WriteArrayXref(PDFArray pdfArray, int pass, Stream stream)
        {
            for (int i = 0; i < pdfArray.Count; i++)
            {
                PDFCosObject cosObject;
                if ((cosObject = (pdfArray[i] as PDFCosObject)) != null)
                {
                    cosObject.WriteXref(pass, stream);
                }
                else
                {
                    PDFDictionary childDictionary;
                    if ((childDictionary = (pdfArray[i] as PDFDictionary)) != null)
                    {
                        WriteDictionaryXref(childDictionary, pass, stream);
                    }
                    else
                    {
                        PDFArray childArray;
                        if ((childArray = (pdfArray[i] as PDFArray)) != null)
                        {
                            WriteArrayXref(childArray, pass, stream);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Disposal runs only once. It clears the shared dictionary, so any other holder of that
        /// dictionary sees it emptied.
        /// </summary>
        public override void Dispose()
        {
            if (disposed)
            {
                return;
            }
            disposed = true;
            if (streamBuffer != null)
            {
                streamBuffer.Dispose();
                streamBuffer = null;
            }
            dictionary.Clear();
            if (metafileImage != null)
            {
                metafileImage.Dispose();
                metafileImage = null;
            }
        }
        /// <summary>
        /// The clonedObjects map keeps shared references shared and ends cycles. The entry is
        /// registered before the dictionary is cloned, so a child that refers back to this object
        /// receives the same new copy.
        /// </summary>
        public override PDFObject Clone(Hashtable clonedObjects)
        {
            PDFObject result = null;
            if (clonedObjects[this] != null)
            {
                result = (clonedObjects[this] as PDFObject);
            }
            else
            {
                PDFCosObject cosObject = new PDFCosObject();
                clonedObjects[this] = cosObject;
                cosObject.Dictionary = (Dictionary.Clone(clonedObjects) as PDFDictionary);
                // StreamData returns a new array each time, and the setter copies it into a new
                // buffer, so the clone does not share stream bytes with the source.
                cosObject.StreamData = StreamData;
                result = cosObject;
            }
            return result;
        }
        /// <summary>
        /// The reference uses objectNumber and generationNumber, not the serial assigned during
        /// writing; the two are tracked separately.
        /// </summary>
        public override PDFObject GetReference(bool asReference)
        {
            if (asReference)
            {
                PDFIndirectReference reference = new PDFIndirectReference((int)objectNumber, (int)generationNumber);
                return reference;
            }
            return this;
        }
        internal override void WriteXml(XmlTextWriter writer)
        {
            writer.WriteStartElement("cosObject");
            dictionary.WriteXml(writer);
            byte[] data = StreamData;
            if (data != null)
            {
                writer.WriteStartElement("stream");
                writer.WriteString(Convert.ToBase64String(data));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
        /// <summary>
        /// A node with any other name yields an empty object rather than an error. If a child tag
        /// repeats, the last one wins.
        /// </summary>
        internal static PDFObject FromXml(XmlNode node)
        {
            PDFCosObject cosObject = new PDFCosObject();
            if (node.Name == "cosObject")
            {
                for (int i = 0; i < node.ChildNodes.Count; i++)
                {
                    if (node.ChildNodes[i].Name == "dictionary")
                    {
                        cosObject.Dictionary = PDFDictionary.FromXml(node.ChildNodes[i]);
                    }
                    if (node.ChildNodes[i].Name == "stream")
                    {
                        cosObject.StreamData = Convert.FromBase64String(node.ChildNodes[i].InnerText);
                    }
                }
            }
            return cosObject;
        }
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Dictionary", Dictionary);
            info.AddValue("Stream", StreamData);
        }
    }
}
namespace PdfCore
{
    internal class PdfObjectBase : GARSALIX.Components.PDFEngine.PDFObjects.PDFObject
    {
        public PdfObjectBase()
        {
        }
    }
}
namespace GARSALIX.Components.PDFEngine.PDFObjects 
{
    /// <summary>
    /// Represents the PDF Indirect Reference.
    /// </summary>
    [Serializable]
    internal class PDFIndirectReference : PdfObjectBase, ISerializable
    {
        private int objectNumber;
        private int generationNumber;
        public PDFIndirectReference()
        {
        }
        public PDFIndirectReference(int objectNumber, int generationNumber)
        {
            this.objectNumber = objectNumber;
            this.generationNumber = generationNumber;
        }
        protected PDFIndirectReference(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            this.ObjectNumber = info.GetInt32("RefObjectId");
            this.GenerationNumber = info.GetInt32("RefSeqNo");
        }
        public int ObjectNumber
        {
            get
            {
                return this.objectNumber;
            }
            set
            {
                this.objectNumber = value;
            }
        }
        public int GenerationNumber
        {
            get
            {
                return this.generationNumber;
            }
            set
            {
                this.generationNumber = value;
            }
        }
        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1} R", new object[]
            {
                this.objectNumber,
                this.generationNumber
            });
        }
        /// <summary>
        /// Written inline as "n g R"; the referenced object itself is not written here.
        /// </summary>
        public override void Write(int pass, StandardSecurityHandler securityHandler, Stream stream, long serial)
        {
            this.method_0(stream, this.ToString());
        }
        public override PDFObject Clone(Hashtable clonedObjects)
        {
            return new PDFIndirectReference
            {
                ObjectNumber = this.ObjectNumber,
                GenerationNumber = this.GenerationNumber
            };
        }
        internal override void WriteXml(XmlTextWriter writer)
        {
            writer.WriteStartElement("indirectReference");
            writer.WriteString(this.ToString());
            writer.WriteEndElement();
        }
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("RefObjectId", this.ObjectNumber);
            info.AddValue("RefSeqNo", this.GenerationNumber);
        }
    }
    /// <summary>
    /// Represents the PDF custom object.
    /// </summary>
    [Serializable]
    internal class PDFCustomObject : PdfObjectBase, ISerializable
    {
        private object value;
        public object Value
        {
            get
            {
                return this.value;
            }
        }
        public PDFCustomObject()
        {
        }
        public PDFCustomObject(object value)
        {
            this.value = value;
        }
        protected PDFCustomObject(SerializationInfo info, StreamingContext context)
        {
        }
        /// <summary>
        /// The wrapped value is never written; the object always appears as the PDF null keyword.
        /// It is not serialized either.
        /// </summary>
        public override void Write(int pass, StandardSecurityHandler securityHandler, Stream stream, long serial)
        {
            this.method_0(stream, "null");
        }
        /// <summary>
        /// The object is returned as is rather than copied, so the clone shares the wrapped value.
        /// </summary>
        public override PDFObject Clone(Hashtable clonedObjects)
        {
            return this;
        }
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }
    }
}
