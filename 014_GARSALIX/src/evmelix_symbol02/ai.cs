/*
 * Represents a stream object: a dictionary plus raw bytes, with an assigned object id, a recorded
 * write offset and an optional rendered metafile. Output runs as three walks over the same tree.
 * First, evmelix_symbol06(pass, nextId) numbers this object and each nested stream not yet
 * numbered in that pass. Next, evmelix_symbol00 writes the object body and then its nested streams
 * after it. Last, evmelix_symbol01 writes a cross-reference line from the offset recorded while
 * writing. Numbering must come first, because the dictionary writer prints nested streams as
 * references by ObjectId. Writing must come before the cross-reference walk, because that walk
 * reads objectOffset.
 */
namespace evmelix_symbol02
{
    using System;
    using System.Collections;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Xml;
    using evmelix_symbol05;
    using PdfObject = global::evmelix_symbol002.evmelix_symbol08;
    using SecurityHandler = global::evmelix_symbol08.evmelix_symbol041;
    using StreamCodec = global::evmelix_symbol051.evmelix_symbol01;
    using PdfNumber = global::evmelix_symbol031.ak;
    using PdfReference = global::evmelix_symbol001.evmelix_symbol031;
    using PdfArray = global::evmelix_symbol011.ah;

    [Serializable]
    internal class ai : PdfObject, ISerializable
    {
        /// <summary>
        /// Position of the "N 0 obj" header in the output. evmelix_symbol00 sets it and
        /// evmelix_symbol01 prints it as a ten-digit offset; it stays 0 until the object has been
        /// written.
        /// </summary>
        private long objectOffset;
        private bool disposed;
        /// <summary>
        /// Last pass number in which this object got an id. It starts at 0, so a fresh object
        /// counts as already numbered for pass 0 and keeps ObjectId 0; new objects need a nonzero
        /// pass.
        /// </summary>
        private int numberingPass;
        private aj dictionary;
        /// <summary>
        /// Object number and generation used only by evmelix_symbol04(true) to build a reference;
        /// they are separate from ObjectId, which the numbering walk assigns.
        /// </summary>
        private long sourceObjectId;
        private long sourceSeqNo;
        /// <summary>
        /// Assigned by the numbering walk. It appears in the "obj" header and in the "N 0 R"
        /// references that dictionaries print, and it is the id handed to StreamCodec.pq.
        /// </summary>
        private long objectId;
        private ArrayList graphicOperations;
        private double resolution;
        /// <summary>
        /// Bytes as stored, before the /Filter decoding that DecodedStream applies; null means the
        /// object has no data.
        /// </summary>
        private MemoryStream streamData;
        /// <summary>
        /// Owned here: a value replaced through evmelix_symbol06(Metafile) and the value held at
        /// disposal are both disposed by this object.
        /// </summary>
        private Metafile renderedMetafile;

        public ai()
        {
            this.dictionary = new aj();
        }

        /// <summary>
        /// The given dictionary is kept as is, not copied, so changes made through either reference
        /// are shared.
        /// </summary>
        public ai(aj dictionary)
        {
            this.dictionary = dictionary;
        }

        /// <summary>
        /// Reads back only the two values GetObjectData stores; ids, offset, metafile, graphic
        /// operations and resolution keep their defaults.
        /// </summary>
        protected ai(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            this.Dictionary = (aj) info.GetValue("Dictionary", typeof(aj));
            this.Stream = (byte[]) info.GetValue("Stream", typeof(byte[]));
        }

        public aj Dictionary
        {
            get
            {
                return this.dictionary;
            }
            set
            {
                this.dictionary = value;
            }
        }

        public long SourceObjectId
        {
            get
            {
                return this.sourceObjectId;
            }
            set
            {
                this.sourceObjectId = value;
            }
        }

        public long SourceSeqNo
        {
            get
            {
                return this.sourceSeqNo;
            }
            set
            {
                this.sourceSeqNo = value;
            }
        }

        public long ObjectId
        {
            get
            {
                return this.objectId;
            }
            set
            {
                this.objectId = value;
            }
        }

        /// <summary>
        /// The getter returns a fresh array from ToArray, so edits to that array do not reach the
        /// object. The setter copies the bytes into a new buffer.
        /// </summary>
        public byte[] Stream
        {
            get
            {
                if (this.streamData == null)
                {
                    return null;
                }
                return this.streamData.ToArray();
            }
            set
            {
                if (value != null)
                {
                    this.streamData = new MemoryStream();
                    this.streamData.Write(value, 0, value.Length);
                }
                else
                {
                    this.streamData = null;
                }
            }
        }

        /// <summary>
        /// /Filter is read through its ToString, which gives "" when the key is absent, and is
        /// applied to the raw bytes; each read decodes again.
        /// </summary>
        internal byte[] DecodedStream
        {
            get
            {
                string filter = this.Dictionary.evmelix_symbol01("/Filter", "");
                return StreamCodec.evmelix_symbol00(this.Stream, filter);
            }
        }

        public ArrayList GraphicOperations
        {
            get
            {
                return this.graphicOperations;
            }
            set
            {
                this.graphicOperations = value;
            }
        }

        public double Resolution
        {
            get
            {
                return this.resolution;
            }
            set
            {
                this.resolution = value;
            }
        }

        /// <summary>
        /// Hands out the live buffer with no copy, so writing through it changes what Stream
        /// returns.
        /// </summary>
        internal MemoryStream InternalStream
        {
            get
            {
                return this.streamData;
            }
            set
            {
                this.streamData = value;
            }
        }

        public Metafile RenderedMetafile
        {
            get
            {
                return this.renderedMetafile;
            }
        }

        /// <summary>
        /// Disposes the previous metafile before storing the new one; passing null only releases
        /// the current one.
        /// </summary>
        public void evmelix_symbol06(Metafile metafile)
        {
            if (this.renderedMetafile != null)
            {
                this.renderedMetafile.Dispose();
                this.renderedMetafile = null;
            }
            this.renderedMetafile = metafile;
        }

        /// <summary>
        /// Pre-order numbering: this object takes nextId, nested streams take the numbers after it,
        /// and the next free id is returned. Example: with pass 3 and nextId 10, and one nested
        /// stream that holds another, this object gets 10, the child 11 and the grandchild 12, and
        /// 13 is returned. An object already numbered in this pass returns nextId unchanged, so a
        /// stream reached twice keeps one id.
        /// </summary>
        public long evmelix_symbol06(int pass, long nextId)
        {
            if (this.numberingPass == pass)
            {
                return nextId;
            }
            // The pass is marked before recursing, so a cycle that leads back to this stream finds
            // it already numbered and stops.
            this.numberingPass = pass;
            this.objectId = nextId;
            nextId += 1L;
            nextId = this.AssignChildIds(this.dictionary, pass, nextId);
            return nextId;
        }

        /// <summary>
        /// Only stream objects take ids; nested dictionaries and arrays are searched in place and
        /// stay inline. Keys is a snapshot in the table's enumeration order, which is not sorted.
        /// </summary>
        private long AssignChildIds(aj source, int pass, long nextId)
        {
            foreach (string key in source.Keys)
            {
                ai streamObject = source[key] as ai;
                if (streamObject != null)
                {
                    nextId = streamObject.evmelix_symbol06(pass, nextId);
                    continue;
                }
                aj dictionaryObject = source[key] as aj;
                if (dictionaryObject != null)
                {
                    nextId = this.AssignChildIds(dictionaryObject, pass, nextId);
                    continue;
                }
                PdfArray arrayObject = source[key] as PdfArray;
                if (arrayObject != null)
                {
                    nextId = this.AssignChildIds(arrayObject, pass, nextId);
                }
            }
            return nextId;
        }

        /// <summary>
        /// Array counterpart of the dictionary walk; it visits elements by index, so streams inside
        /// an array are numbered in array order.
        /// </summary>
        private long AssignChildIds(PdfArray arrayObject, int pass, long nextId)
        {
            for (int i = 0; i < arrayObject.Length; i++)
            {
                ai streamObject = arrayObject[i] as ai;
                if (streamObject != null)
                {
                    nextId = streamObject.evmelix_symbol06(pass, nextId);
                    continue;
                }
                aj dictionaryObject = arrayObject[i] as aj;
                if (dictionaryObject != null)
                {
                    nextId = this.AssignChildIds(dictionaryObject, pass, nextId);
                    continue;
                }
                PdfArray innerArray = arrayObject[i] as PdfArray;
                if (innerArray != null)
                {
                    nextId = this.AssignChildIds(innerArray, pass, nextId);
                }
            }
            return nextId;
        }

        /// <summary>
        /// Writes this stream as an indirect object, then its nested streams after it. Output order
        /// matches numbering order only while each walk sees the keys in the same order.
        /// </summary>
        public override void evmelix_symbol00(int primary, SecurityHandler securityHandler, Stream outStream, long encryptionObjectId)
        {
            // When the base check on primary reports true, nothing is written here, nested streams
            // included.
            if (base.evmelix_symbol06(primary))
            {
                return;
            }
            base.evmelix_symbol00(primary, securityHandler, outStream, encryptionObjectId);
            // Stream yields a copy, so the transform below leaves the stored bytes untouched.
            byte[] data = this.Stream;
            if (data != null)
            {
                // The bytes go through StreamCodec.pq with the security handler, this object's id
                // as an int, and generation 0. /Length is then set to the length of the result,
                // not of the stored bytes.
                data = StreamCodec.pq(securityHandler, (int) this.objectId, 0, data);
                this.dictionary["/Length"] = new PdfNumber((double) data.Length);
            }
            // The offset is taken before the header, so the cross-reference line points at the "N
            // 0 obj" text.
            this.objectOffset = outStream.Position;
            this.evmelix_symbol06(outStream, string.Format(CultureInfo.InvariantCulture, "{0} 0 obj\n", new object[] { this.objectId }));
            // This object's id is passed down as encryptionObjectId to every inline value in the
            // dictionary.
            this.dictionary.evmelix_symbol00(primary, securityHandler, outStream, this.objectId);
            // The stream section depends on /Length being present, not on data: with no bytes but
            // a /Length left in the dictionary, an empty stream section is still written.
            if (this.dictionary["/Length"] != null)
            {
                this.evmelix_symbol06(outStream, "\nstream\n");
                if (data != null)
                {
                    outStream.Write(data, 0, data.Length);
                }
                this.evmelix_symbol06(outStream, "\nendstream");
            }
            this.evmelix_symbol06(outStream, "\nendobj\n");
            // Nested streams come after endobj. Each one gets -1 as encryptionObjectId, but uses
            // its own ObjectId for its bytes and dictionary.
            this.WriteChildren(this.dictionary, primary, securityHandler, outStream);
        }

        /// <summary>
        /// Same walk as AssignChildIds, so nested streams are written in the order in which they
        /// were numbered.
        /// </summary>
        private void WriteChildren(aj source, int primary, SecurityHandler securityHandler, Stream outStream)
        {
            foreach (string key in source.Keys)
            {
                ai streamObject = source[key] as ai;
                if (streamObject != null)
                {
                    streamObject.evmelix_symbol00(primary, securityHandler, outStream, -1L);
                    continue;
                }
                aj dictionaryObject = source[key] as aj;
                if (dictionaryObject != null)
                {
                    this.WriteChildren(dictionaryObject, primary, securityHandler, outStream);
                    continue;
                }
                PdfArray arrayObject = source[key] as PdfArray;
                if (arrayObject != null)
                {
                    this.WriteChildren(arrayObject, primary, securityHandler, outStream);
                }
            }
        }

        private void WriteChildren(PdfArray arrayObject, int primary, SecurityHandler securityHandler, Stream outStream)
        {
            for (int i = 0; i < arrayObject.Length; i++)
            {
                ai streamObject = arrayObject[i] as ai;
                if (streamObject != null)
                {
                    streamObject.evmelix_symbol00(primary, securityHandler, outStream, -1L);
                    continue;
                }
                aj dictionaryObject = arrayObject[i] as aj;
                if (dictionaryObject != null)
                {
                    this.WriteChildren(dictionaryObject, primary, securityHandler, outStream);
                    continue;
                }
                PdfArray innerArray = arrayObject[i] as PdfArray;
                if (innerArray != null)
                {
                    this.WriteChildren(innerArray, primary, securityHandler, outStream);
                }
            }
        }

        /// <summary>
        /// Writes a 20-byte cross-reference line: the offset padded to ten digits, generation
        /// 00000, the flag n, a space and a newline. For example, offset 1234 gives "0000001234
        /// 00000 n \n". Nested streams follow in the same walk order, so the lines line up with
        /// consecutive ids.
        /// </summary>
        public override void evmelix_symbol01(int primary, Stream outStream)
        {
            if (base.evmelix_symbol07(primary))
            {
                return;
            }
            base.evmelix_symbol01(primary, outStream);
            this.evmelix_symbol06(outStream, string.Format("{0:0000000000} 00000 n \n", this.objectOffset));
            this.WriteXrefChildren(this.dictionary, primary, outStream);
        }

        private void WriteXrefChildren(aj source, int primary, Stream outStream)
        {
            foreach (string key in source.Keys)
            {
                ai streamObject = source[key] as ai;
                if (streamObject != null)
                {
                    streamObject.evmelix_symbol01(primary, outStream);
                    continue;
                }
                aj dictionaryObject = source[key] as aj;
                if (dictionaryObject != null)
                {
                    this.WriteXrefChildren(dictionaryObject, primary, outStream);
                    continue;
                }
                PdfArray arrayObject = source[key] as PdfArray;
                if (arrayObject != null)
                {
                    this.WriteXrefChildren(arrayObject, primary, outStream);
                }
            }
        }

        private void WriteXrefChildren(PdfArray arrayObject, int primary, Stream outStream)
        {
            for (int i = 0; i < arrayObject.Length; i++)
            {
                ai streamObject = arrayObject[i] as ai;
                if (streamObject != null)
                {
                    streamObject.evmelix_symbol01(primary, outStream);
                    continue;
                }
                aj dictionaryObject = arrayObject[i] as aj;
                if (dictionaryObject != null)
                {
                    this.WriteXrefChildren(dictionaryObject, primary, outStream);
                    continue;
                }
                PdfArray innerArray = arrayObject[i] as PdfArray;
                if (innerArray != null)
                {
                    this.WriteXrefChildren(innerArray, primary, outStream);
                }
            }
        }


        /// <summary>
        /// Runs only once; a repeat call returns at once. Afterwards Stream returns null and the
        /// dictionary is empty; streams nested in it are dropped from it but not disposed here.
        /// </summary>
        public override void evmelix_symbol02()
        {
            if (this.disposed)
            {
                return;
            }
            this.disposed = true;
            if (this.streamData != null)
            {
                this.streamData.Dispose();
                this.streamData = null;
            }
            this.dictionary.evmelix_symbol02();
            if (this.renderedMetafile != null)
            {
                this.renderedMetafile.Dispose();
                this.renderedMetafile = null;
            }
        }

        /// <summary>
        /// Deep copy keyed by identity in copiedItems, so a stream reached twice maps to one copy.
        /// </summary>
        public override PdfObject evmelix_symbol03(Hashtable copiedItems)
        {
            PdfObject result = null;
            if (copiedItems[this] != null)
            {
                result = copiedItems[this] as PdfObject;
            }
            else
            {
                ai stmObject = new ai();
                // The copy is registered before the dictionary is copied, so a cycle back to this
                // stream resolves to the copy in progress instead of recursing without end.
                copiedItems[this] = stmObject;
                stmObject.Dictionary = this.Dictionary.evmelix_symbol03(copiedItems) as aj;
                // Only the dictionary and the bytes carry over; ids, offset, metafile, graphic
                // operations and resolution start fresh.
                stmObject.Stream = this.Stream;
                result = stmObject;
            }
            return result;
        }

        /// <summary>
        /// With reference true, the stream is replaced by a reference built from its source ids
        /// cast to int; otherwise the same instance is returned, not a copy.
        /// </summary>
        public override PdfObject evmelix_symbol04(bool reference)
        {
            if (reference)
            {
                PdfReference objectReference = new PdfReference((int) this.sourceObjectId, (int) this.sourceSeqNo);
                return objectReference;
            }
            return this;
        }

        /// <summary>
        /// Writes the raw, undecoded bytes as base64 in a stream element after the dictionary; the
        /// static reader below turns them back into bytes.
        /// </summary>
        internal override void evmelix_symbol05(XmlTextWriter writer)
        {
            writer.WriteStartElement("cosObject");
            this.dictionary.evmelix_symbol05(writer);
            byte[] data = this.Stream;
            if (data != null)
            {
                writer.WriteStartElement("stream");
                writer.WriteString(Convert.ToBase64String(data));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Rebuilds an object from the XML that evmelix_symbol05 writes. A node with another
        /// name gives an empty stream object. If child nodes repeat, the last one wins.
        /// </summary>
        internal static PdfObject evmelix_symbol06(XmlNode node)
        {
            ai streamItem = new ai();
            if (node.Name == "cosObject")
            {
                for (int c = 0; c < node.ChildNodes.Count; c++)
                {
                    if (node.ChildNodes[c].Name == "dictionary")
                    {
                        streamItem.Dictionary = aj.evmelix_symbol01(node.ChildNodes[c]);
                    }
                    if (node.ChildNodes[c].Name == "stream")
                    {
                        streamItem.Stream = Convert.FromBase64String(node.ChildNodes[c].InnerText);
                    }
                }
            }
            return streamItem;
        }


        /// <summary>
        /// Stores the same two values the serialization constructor reads; Stream is stored as a
        /// copy.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Dictionary", this.Dictionary);
            info.AddValue("Stream", this.Stream);
        }
    }
}
