/*
 * Represents a string value that writes itself as a parenthesized literal in the escape syntax PDF
 * uses for literal strings. The text is encoded by evmelix_symbol031.evmelix_symbol061.dar, unless
 * a raw byte array has been set, which is then written instead. Either way the bytes pass through
 * evmelix_symbol051.evmelix_symbol01.pq, with the security object and object number, before
 * escaping. It can also deep-copy itself, write an XML element, and take part in .NET
 * serialization, though only the text survives that round trip.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using evmelix_symbol08;
using evmelix_symbol03;
using evmelix_symbol02;

namespace evmelix_symbol021
{
    [Serializable]
    internal class evmelix_symbol061 : global::evmelix_symbol051.evmelix_symbol06, System.Runtime.Serialization.ISerializable
    {
        private string _value;
        /// <summary>
        /// When non-null, these bytes replace the encoded text on output, but ToString and the XML
        /// form still show only the text.
        /// </summary>
        private byte[] binaryValue;

        public evmelix_symbol061()
            : base()
        { }
        public evmelix_symbol061(String _value)
            : this()
        {
            Value = _value;
        }
        public evmelix_symbol061(Byte[] binaryValue)
            : this()
        {
            BinaryValue = binaryValue;
        }
        /// <summary>
        /// Reads the "String" entry that GetObjectData writes; BinaryValue stays null after
        /// deserialization.
        /// </summary>
        protected evmelix_symbol061(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
            {
                throw new System.ArgumentNullException("info");
            }
            Value = info.GetString("String");
        }

        public String Value
        {
            get { return _value; }
            set { _value = value; }
        }
        public Byte[] BinaryValue
        {
            get
            {
                return binaryValue;
            }
            set
            {
                binaryValue = value;
            }
        }

        public override string ToString()
        {
            return _value;
        }

        /// <summary>
        /// Builds the output bytes, transforms them, then escapes them inside parentheses. For
        /// example, transformed bytes 'a', 10, ')' are written as (a\n\)).
        /// </summary>
        public override void evmelix_symbol00(int mode, global::evmelix_symbol08.evmelix_symbol041 security, Stream stream, long objectNumber)
        {
            // The text is always encoded first, even though a non-null binaryValue then replaces
            // the result.
            byte[] encoded = global::evmelix_symbol031.evmelix_symbol061.dar(_value);
            if (binaryValue != null)
            {
                encoded = binaryValue;
            }
            // The object number is cast to int, and 0 is passed as the third argument; the
            // escaping below works on whatever bytes pq returns.
            encoded = global::evmelix_symbol051.evmelix_symbol01.pq(security, (int)objectNumber, 0, encoded);
            stream.WriteByte((byte)'(');
            // An unescaped parenthesis or backslash would end or corrupt the literal, so each is
            // preceded by a backslash. Bytes 10, 13, 9, 8 and 12 become the two-character escapes
            // \n, \r, \t, \b and \f, and every other byte is written unchanged.
            for (int i = 0; i < encoded.Length; i++)
            {
                if (encoded[i] == (byte)10)
                {
                    stream.WriteByte((byte)'\\');
                    stream.WriteByte((byte)'n');
                }
                else if (encoded[i] == (byte)13)
                {
                    stream.WriteByte((byte)'\\');
                    stream.WriteByte((byte)'r');
                }
                else if (encoded[i] == (byte)9)
                {
                    stream.WriteByte((byte)'\\');
                    stream.WriteByte((byte)'t');
                }
                else if (encoded[i] == (byte)8)
                {
                    stream.WriteByte((byte)'\\');
                    stream.WriteByte((byte)'b');
                }
                else if (encoded[i] == (byte)12)
                {
                    stream.WriteByte((byte)'\\');
                    stream.WriteByte((byte)'f');
                }
                else if (encoded[i] == (byte)'\\')
                {
                    stream.WriteByte((byte)'\\');
                    stream.WriteByte((byte)'\\');
                }
                else if (encoded[i] == (byte)'(')
                {
                    stream.WriteByte((byte)'\\');
                    stream.WriteByte((byte)'(');
                }
                else if (encoded[i] == (byte)')')
                {
                    stream.WriteByte((byte)'\\');
                    stream.WriteByte((byte)')');
                }
                else
                {
                    stream.WriteByte(encoded[i]);
                }
            }
            stream.WriteByte((byte)')');
        }
        /// <summary>
        /// Copies BinaryValue into a new array so the clone never shares it with the original; the
        /// Value string reference is shared.
        /// </summary>
        public override evmelix_symbol002.evmelix_symbol08 evmelix_symbol03(Hashtable clonedObjects)
        {
            evmelix_symbol061 sc = new evmelix_symbol061();
            if (BinaryValue != null)
            {
                byte[] ba = new byte[BinaryValue.Length];
                Array.Copy(BinaryValue, ba, ba.Length);
                sc.BinaryValue = ba;
            }

            sc.Value = Value;
            return sc;
        }
        internal override void evmelix_symbol05(System.Xml.XmlTextWriter writer)
        {
            writer.WriteStartElement("string");
            writer.WriteString(this.ToString());
            writer.WriteEndElement();
        }
        /// <summary>
        /// Stores only Value under "String", the key the serialization constructor reads back.
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("String", Value);
        }
    }
}
