/*
 * Keyed collection of PDF-style values, backed by a Hashtable from name strings to objects. Typed
 * getters fall back to a default when a key is missing or holds another type. Typed setters reuse
 * an existing entry of the right type and change it in place. The dictionary writes itself between
 * "<<" and ">>": nested stream objects become "N 0 R" references through their ObjectId, so stream
 * ids must be assigned before writing, and all other values are written inline. The same entries
 * drive deep copying, reference conversion, XML output and input, and binary serialization, where
 * a context string can leave keys out.
 */
namespace evmelix_symbol05
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Text;
    using System.Xml;
    using evmelix_symbol02;
    using PdfObject = global::evmelix_symbol002.evmelix_symbol08;
    using PdfDirectObject = global::evmelix_symbol051.evmelix_symbol06;
    using SecurityHandler = global::evmelix_symbol08.evmelix_symbol041;
    using PdfNumber = global::evmelix_symbol031.ak;
    using PdfArray = global::evmelix_symbol011.ah;
    using PdfNull = global::evmelix_symbol041.evmelix_symbol04;
    using PdfString = global::evmelix_symbol021.evmelix_symbol061;
    using PdfStringFormat = global::evmelix_symbol031.evmelix_symbol061;
    using PdfBoolean = global::evmelix_symbol06.evmelix_symbol01;
    using PdfLiteral = global::evmelix_symbol03.evmelix_symbol09;

    [Serializable]
    internal class aj : PdfDirectObject, ISerializable
    {
        /// <summary>
        /// Makes evmelix_symbol02 take effect only once.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Keys are names such as "/Length". Values are read as PdfObject and, other than streams,
        /// cast to PdfDirectObject when written or printed.
        /// </summary>
        private Hashtable items;

        public aj()
        {
            this.items = new Hashtable();
        }

        /// <summary>
        /// The given table is used directly, so later changes to it show through this dictionary.
        /// </summary>
        public aj(Hashtable items)
        {
            this.items = items;
        }

        /// <summary>
        /// Inverse of GetObjectData. "Keys" holds names joined with ';', and each name is then read
        /// as its own value; empty pieces are dropped, so the trailing separator adds no key.
        /// </summary>
        protected aj(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            this.items = new Hashtable();
            string str = info.GetString("Keys");
            char[] separator = new char[] { ';' };
            string[] strArray = str.Split(separator, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < strArray.Length; i++)
            {
                this.items[strArray[i]] = info.GetValue(strArray[i], typeof(PdfObject));
            }
        }

        public int Count
        {
            get
            {
                return this.items.Count;
            }
        }

        /// <summary>
        /// Same layout as the writer, but with no encryption arguments. For example, a stream with
        /// id 7 under /Font gives the line "/Font 7 0 R"; any other value must derive from
        /// PdfDirectObject or the cast throws.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<<");
            foreach (DictionaryEntry entry in this.items)
            {
                ai streamObject = entry.Value as ai;
                if (streamObject != null)
                {
                    builder.AppendFormat("{0} {1} 0 R\n", (string) entry.Key, streamObject.ObjectId);
                    continue;
                }
                builder.AppendFormat("{0} {1}\n", (string) entry.Key, ((PdfDirectObject) entry.Value).ToString());
            }
            builder.Append(">>");
            return builder.ToString();
        }

        /// <summary>
        /// Streams are printed only as references and are written elsewhere. Every other value
        /// follows its key and a space and receives the enclosing object's encryptionObjectId.
        /// Entries come in Hashtable order, which is not sorted.
        /// </summary>
        public override void evmelix_symbol00(int primary, SecurityHandler securityHandler, Stream outStream, long encryptionObjectId)
        {
            this.evmelix_symbol06(outStream, "<<");
            foreach (DictionaryEntry entry in this.items)
            {
                ai streamObject = entry.Value as ai;
                if (streamObject != null)
                {
                    this.evmelix_symbol06(outStream, string.Format("{0} {1} 0 R\n", (string) entry.Key, streamObject.ObjectId));
                }
                else
                {
                    this.evmelix_symbol06(outStream, string.Format("{0} ", (string) entry.Key));
                    ((PdfDirectObject) entry.Value).evmelix_symbol00(primary, securityHandler, outStream, encryptionObjectId);
                    this.evmelix_symbol06(outStream, "\n");
                }
            }
            this.evmelix_symbol06(outStream, ">>");
        }

        /// <summary>
        /// Empties the table once. The values themselves are not disposed, and the dictionary stays
        /// usable as an empty one.
        /// </summary>
        public override void evmelix_symbol02()
        {
            if (this.disposed)
            {
                return;
            }
            this.disposed = true;
            this.items.Clear();
        }

        /// <summary>
        /// Each value is copied with the shared copiedItems map, so a stream met twice maps to one
        /// copy. The dictionary itself is not registered, so a dictionary reached twice is copied
        /// twice.
        /// </summary>
        public override PdfObject evmelix_symbol03(Hashtable copiedItems)
        {
            aj dictionary = new aj();
            foreach (DictionaryEntry entry in this.items)
            {
                PdfObject dataObject = entry.Value as PdfObject;
                dictionary[(string) entry.Key] = dataObject.evmelix_symbol03(copiedItems);
            }
            return dictionary;
        }

        /// <summary>
        /// Builds a new dictionary from each value's own conversion; with reference true, nested
        /// streams turn into references made from their source ids.
        /// </summary>
        public override PdfObject evmelix_symbol04(bool reference)
        {
            aj dictionary = new aj();
            foreach (DictionaryEntry entry in this.items)
            {
                PdfObject dataObject = entry.Value as PdfObject;
                dictionary[(string) entry.Key] = dataObject.evmelix_symbol04(reference);
            }
            return dictionary;
        }

        /// <summary>
        /// Writes one key element per entry, with the name as an attribute and the value's XML as
        /// its only child; evmelix_symbol01(XmlNode) reads this format back.
        /// </summary>
        internal override void evmelix_symbol05(XmlTextWriter writer)
        {
            writer.WriteStartElement("dictionary");
            foreach (DictionaryEntry entry in this.items)
            {
                PdfObject dataObject = entry.Value as PdfObject;
                writer.WriteStartElement("key");
                writer.WriteAttributeString("name", entry.Key as string);
                dataObject.evmelix_symbol05(writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// The same output as evmelix_symbol05, except that keys listed in skipKeys are left
        /// out.
        /// </summary>
        internal void evmelix_symbol01(XmlTextWriter writer, string[] skipKeys)
        {
            writer.WriteStartElement("dictionary");
            foreach (DictionaryEntry entry in this.items)
            {
                string item = entry.Key as string;
                if (Array.IndexOf<string>(skipKeys, item) == -1)
                {
                    PdfObject dataObject = entry.Value as PdfObject;
                    writer.WriteStartElement("key");
                    writer.WriteAttributeString("name", item);
                    dataObject.evmelix_symbol05(writer);
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// A node with another name yields an empty dictionary. Children without a name attribute,
        /// or with an empty name, are skipped. A key with no child becomes a null object, only the
        /// first child is parsed, and a repeated name keeps the last value.
        /// </summary>
        internal static aj evmelix_symbol01(XmlNode node)
        {
            aj dictionaryItem = new aj();
            if (node.Name == "dictionary")
            {
                for (int c = 0; c < node.ChildNodes.Count; c++)
                {
                    XmlNode node2 = node.ChildNodes[c];
                    if (node2.Attributes["name"] != null)
                    {
                        string name = node2.Attributes["name"].Value;
                        if (name != "")
                        {
                            PdfObject nulObject = new PdfNull();
                            if (node2.ChildNodes.Count > 0)
                            {
                                nulObject = PdfObject.evmelix_symbol06(node2.ChildNodes[0]);
                            }
                            dictionaryItem[name] = nulObject;
                        }
                    }
                }
            }
            return dictionaryItem;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The context must be null or a string that lists keys to leave out, each wrapped in
            // semicolons. Example: with context ";/Parent;" and keys /Type and /Parent, only /Type
            // is stored and Keys becomes "/Type;".
            string str = (context.Context != null) ? ((string) context.Context) : "";
            string str2 = "";
            foreach (DictionaryEntry entry in this.items)
            {
                string str3 = (string) entry.Key;
                // The match needs both semicolons, so a key "/P" is not left out by ";/Parent;".
                if (str.IndexOf(";" + str3 + ";") == -1)
                {
                    str2 = str2 + str3 + ";";
                    info.AddValue(str3, (PdfObject) entry.Value);
                }
            }
            info.AddValue("Keys", str2);
        }

        /// <summary>
        /// The getter returns null for a missing key; assigning null removes the entry instead of
        /// storing null.
        /// </summary>
        public PdfObject this[string key]
        {
            get
            {
                return this.evmelix_symbol06(key);
            }
            set
            {
                if (value != null)
                {
                    this.evmelix_symbol06(key, value);
                }
                else
                {
                    this.cyl(key);
                }
            }
        }

        /// <summary>
        /// Returns a snapshot copy, so callers can change the dictionary while looping over it; the
        /// order is the table's enumeration order.
        /// </summary>
        public string[] Keys
        {
            get
            {
                string[] array = new string[this.items.Count];
                this.items.Keys.CopyTo(array, 0);
                return array;
            }
        }

        internal PdfObject evmelix_symbol06(string key)
        {
            return (this.items[key] as PdfObject);
        }

        /// <summary>
        /// This and each typed getter below return the default when the key is missing or holds
        /// another type; none of them converts between value types.
        /// </summary>
        internal PdfArray evmelix_symbol01(string key, PdfArray defaultValue)
        {
            PdfArray array = this.items[key] as PdfArray;
            if (array != null)
            {
                return array;
            }
            return defaultValue;
        }

        public double evmelix_symbol01(string key, double defaultValue)
        {
            PdfNumber number = this.items[key] as PdfNumber;
            if (number != null)
            {
                return number.Value;
            }
            return defaultValue;
        }

        /// <summary>
        /// The value is rounded to float precision before it is widened back: 0.1 comes back as
        /// about 0.100000001490116.
        /// </summary>
        public double evmelix_symbol06(string key, double defaultValue)
        {
            PdfNumber number = this.items[key] as PdfNumber;
            if (number != null)
            {
                return (float) number.Value;
            }
            return defaultValue;
        }

        /// <summary>
        /// The cast truncates toward zero, so 2.9 gives 2 and -2.9 gives -2.
        /// </summary>
        public int evmelix_symbol01(string key, int defaultValue)
        {
            PdfNumber number = this.items[key] as PdfNumber;
            if (number != null)
            {
                return (int) number.Value;
            }
            return defaultValue;
        }

        /// <summary>
        /// Truncates toward zero in the same way as the int overload.
        /// </summary>
        public long evmelix_symbol01(string key, long defaultValue)
        {
            PdfNumber number = this.items[key] as PdfNumber;
            if (number != null)
            {
                return (long) number.Value;
            }
            return defaultValue;
        }

        /// <summary>
        /// Accepts a value of any type, not just strings, and returns its ToString;
        /// ai.DecodedStream reads /Filter this way.
        /// </summary>
        public string evmelix_symbol01(string key, string defaultValue)
        {
            PdfObject dataObject = this.items[key] as PdfObject;
            if (dataObject != null)
            {
                return dataObject.ToString();
            }
            return defaultValue;
        }

        /// <summary>
        /// Returns only a string's BinaryValue; a string set through evmelix_symbol07 has had that
        /// reset to null.
        /// </summary>
        public byte[] evmelix_symbol01(string key, byte[] defaultValue)
        {
            PdfString stringObject = this.items[key] as PdfString;
            if (stringObject != null)
            {
                return stringObject.BinaryValue;
            }
            return defaultValue;
        }

        public bool evmelix_symbol01(string key, bool defaultValue)
        {
            PdfBoolean booleanObject = this.items[key] as PdfBoolean;
            if (booleanObject != null)
            {
                return booleanObject.Value;
            }
            return defaultValue;
        }

        /// <summary>
        /// A stream found under the key yields its dictionary, so readers of a dictionary entry
        /// also accept a stream in its place.
        /// </summary>
        public aj evmelix_symbol01(string key, aj defaultValue)
        {
            aj dictionaryObject = this.items[key] as aj;
            if (dictionaryObject != null)
            {
                return dictionaryObject;
            }
            ai streamObject = this.items[key] as ai;
            if (streamObject != null)
            {
                return streamObject.Dictionary;
            }
            return defaultValue;
        }

        internal ai evmelix_symbol01(string key, ai defaultValue)
        {
            ai streamObject = this.items[key] as ai;
            if (streamObject != null)
            {
                return streamObject;
            }
            return defaultValue;
        }

        internal void evmelix_symbol06(string key, PdfObject value)
        {
            this.items[key] = value;
        }

        /// <summary>
        /// Number setters reuse an existing number object and change its value in place, so any
        /// other holder of that same object sees the new value; an entry of another type is
        /// replaced by a new number.
        /// </summary>
        public void cyn(string key, double value)
        {
            PdfNumber number = this.items[key] as PdfNumber;
            if (number == null)
            {
                number = new PdfNumber();
                this.items[key] = number;
            }
            number.Value = value;
        }

        public void cyo(string key, double value)
        {
            PdfNumber number = this.items[key] as PdfNumber;
            if (number == null)
            {
                number = new PdfNumber();
                this.items[key] = number;
            }
            number.Value = value;
        }

        public void cyp(string key, int value)
        {
            PdfNumber number = this.items[key] as PdfNumber;
            if (number == null)
            {
                number = new PdfNumber();
                this.items[key] = number;
            }
            number.Value = value;
        }

        public void cyq(string key, long value)
        {
            PdfNumber number = this.items[key] as PdfNumber;
            if (number == null)
            {
                number = new PdfNumber();
                this.items[key] = number;
            }
            number.Value = value;
        }

        /// <summary>
        /// Literal setters follow the same reuse rule, but keep the text in a literal object rather
        /// than a string object.
        /// </summary>
        public void cyr(string key, string value)
        {
            PdfLiteral literal = this.items[key] as PdfLiteral;
            if (literal == null)
            {
                literal = new PdfLiteral();
                this.items[key] = literal;
            }
            literal.Value = value;
        }

        public void evmelix_symbol06(string key, string value)
        {
            PdfLiteral literal = this.items[key] as PdfLiteral;
            if (literal == null)
            {
                literal = new PdfLiteral();
                this.items[key] = literal;
            }
            literal.Value = value;
        }

        /// <summary>
        /// Stores the date as text from PdfStringFormat.evmelix_symbol01, going through the string
        /// setter below.
        /// </summary>
        public void evmelix_symbol01(string key, DateTime value)
        {
            this.evmelix_symbol07(key, PdfStringFormat.evmelix_symbol01(value));
        }

        /// <summary>
        /// Null becomes "". BinaryValue is reset after Value is set, so bytes from an earlier cys
        /// call do not stay alongside the new text.
        /// </summary>
        public void evmelix_symbol07(string key, string value)
        {
            if (value == null)
            {
                value = "";
            }
            PdfString stringObject = this.items[key] as PdfString;
            if (stringObject == null)
            {
                stringObject = new PdfString();
                this.items[key] = stringObject;
            }
            stringObject.Value = value;
            stringObject.BinaryValue = null;
        }

        /// <summary>
        /// Sets only BinaryValue and leaves any earlier Value in place.
        /// </summary>
        public void cys(string key, byte[] value)
        {
            PdfString stringObject = this.items[key] as PdfString;
            if (stringObject == null)
            {
                stringObject = new PdfString();
                this.items[key] = stringObject;
            }
            stringObject.BinaryValue = value;
        }

        public void cyt(string key, bool value)
        {
            PdfBoolean booleanObject = this.items[key] as PdfBoolean;
            if (booleanObject == null)
            {
                booleanObject = new PdfBoolean();
                this.items[key] = booleanObject;
            }
            booleanObject.Value = value;
        }

        /// <summary>
        /// These direct setters store the object itself, with no copy and no null check, so a null
        /// is stored here, unlike through the indexer.
        /// </summary>
        public void cyu(string key, aj value)
        {
            this.items[key] = value;
        }

        public void cyv(string key, ai value)
        {
            this.items[key] = value;
        }

        /// <summary>
        /// An existing array is reused after its evmelix_symbol02 call, and then each number is
        /// appended in order; an entry of another type is replaced by a new array.
        /// </summary>
        public void evmelix_symbol01(string key, double[] value)
        {
            PdfArray array = this.items[key] as PdfArray;
            if (array == null)
            {
                array = new PdfArray();
                this.items[key] = array;
            }
            else
            {
                array.evmelix_symbol02();
            }
            for (int i = 0; i < value.Length; i++)
            {
                PdfNumber number = new PdfNumber(value[i]);
                array.evmelix_symbol01(number);
            }
        }

        public void cym(string key, PdfArray value)
        {
            this.items[key] = value;
        }

        internal void cyl(string key)
        {
            if (this.items.ContainsKey(key))
            {
                this.items.Remove(key);
            }
        }
    }
}
