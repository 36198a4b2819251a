/*
 * Holds a value either as text or as raw bytes, and writes it to a stream as a parenthesized
 * literal with control and delimiter bytes escaped. The write method prefers the byte array over
 * the text. It passes the bytes, together with the document and object number, through a
 * transform, and then escapes the result byte by byte. The copy method duplicates the byte array
 * but shares the text reference. The XML and serialization paths carry only the text, so a value
 * held only as bytes loses it on those paths.
 */
using System;
using System.IO;
using pdfrender4net_symbol03;
using System.Xml;
using System.Text;
using System.Runtime.Serialization;
using pdfrender4net_symbol06;
using System.Collections;
using pdfrender4net_symbol041;

namespace pdfrender4net_symbol021
{
	///<exclude/>
	[Serializable]
    class PdfString : pdfrender4net_symbol00.pdfrender4net_symbol00 , ISerializable
	{
        /// <summary>
        /// Text form of the value; it reaches the stream output only when the byte array is null.
        /// </summary>
        string stringValue = null;
        /// <summary>
        /// Raw byte form; when it is set, it replaces the text in the stream output.
        /// </summary>
        byte[] binaryValue = null;

        #region ctor

		public PdfString()
		{
		}

        public PdfString(string value)
        {
            stringValue = value;
        }

		/// <summary>
		/// Constructs new PdfString for the given byte array.
		/// </summary>
		/// <param name="binaryValue">Byte array value of PdfString</param>
		public PdfString(byte[] binaryValue)
		{
			this.binaryValue = binaryValue;
		}


        //Deserialization constructor.
        protected PdfString(SerializationInfo info, StreamingContext context)
        {
            // The only entry read back is the text, under the "String" key.
            if (info == null)
            {
                throw new System.ArgumentNullException("info");
            }

            // Restores only the text, so the byte form is always null after deserialization.
            this.StringValue(info.GetString("String"));
        }

        #endregion

        #region properties
        public string StringValue()
		{
            return stringValue;
		}
        public void StringValue(string value)
        {
            stringValue = value;
        }

        public byte[] BinaryValue()
		{
			return binaryValue;
		}
        public void BinaryValue(byte[] value)
        {
            binaryValue = value;
        }
        #endregion

        #region methods
        /// <summary>
        /// Returns the text form only, so a value held only as bytes gives null here.
        /// </summary>
        public override string ToString()
		{
            return stringValue;
		}

        public override void pdfrender4net_symbol00(int mplType , pdfrender4net_symbol06.pdfrender4net_symbol06 document , System.IO.Stream outs, long objNumber)
        {
            // The text is converted first, and the result is then replaced whenever a byte array
            // is present, so the byte array always wins.
            byte[] content = pdfrender4net_symbol001.ccv(stringValue);
            if (binaryValue != null)
            {
                content = binaryValue;
            }

            // The transform receives the document, the object number, a fixed 0 and the bytes. Its
            // result is what gets escaped and written, so escaping applies to the transformed
            // bytes.
            content = global::pdfrender4net_symbol00.pdfrender4net_symbol031.pdfrender4net_symbol01(document, (int)objNumber, 0, content);

            outs.WriteByte((byte)'(');
            for (int i = 0; i < content.Length; i++)
            {
                // Newline, carriage return, tab, backspace and form feed become a backslash
                // followed by a letter. Backslash and both parentheses get a backslash prefix so
                // the literal stays delimited. For example, the bytes a ( b are written as (a\(b).
                // All other bytes, including values above 127, are copied unchanged.
                if (content[i] == '\n')
                {
                    outs.WriteByte((byte)'\\');
                    outs.WriteByte((byte)'n');
                }
                else if (content[i] == '\r')
                {
                    outs.WriteByte((byte)'\\');
                    outs.WriteByte((byte)'r');
                }
                else if (content[i] == '\t')
                {
                    outs.WriteByte((byte)'\\');
                    outs.WriteByte((byte)'t');
                }
                else if (content[i] == '\b')
                {
                    outs.WriteByte((byte)'\\');
                    outs.WriteByte((byte)'b');
                }
                else if (content[i] == '\f')
                {
                    outs.WriteByte((byte)'\\');
                    outs.WriteByte((byte)'f');
                }
                else if (content[i] == (byte)'\\')
                {
                    outs.WriteByte((byte)'\\');
                    outs.WriteByte((byte)'\\');
                }
                else if (content[i] == (byte)'(')
                {
                    outs.WriteByte((byte)'\\');
                    outs.WriteByte((byte)'(');
                }
                else if (content[i] == (byte)')')
                {
                    outs.WriteByte((byte)'\\');
                    outs.WriteByte((byte)')');
                }
                else
                {
                    outs.WriteByte(content[i]);
                }
            }
            outs.WriteByte((byte)')');
        }

        /// <summary>
        /// The byte array is copied into a new array, so later changes to either array do not
        /// affect the other. The immutable string is shared.
        /// </summary>
        public override pdfrender4net_symbol00.pdfrender4net_symbol051 pdfrender4net_symbol03(Hashtable mplType)
        {
            PdfString value = new PdfString();
            if (this.BinaryValue() != null)
            {
                byte[] binaryStringValue = new byte[this.BinaryValue().Length];
                Array.Copy(this.BinaryValue(), binaryStringValue, binaryStringValue.Length);
                value.BinaryValue(binaryStringValue);
            }
            value.StringValue(this.StringValue());
            return value;
        }

        internal override void pdfrender4net_symbol05(System.Xml.XmlTextWriter mplType)
        {
            mplType.WriteStartElement("string");
            // Writes the text form inside a string element; the byte form is never written here.
            mplType.WriteString(ToString());
            mplType.WriteEndElement();
        }
        #endregion

        #region Seriaization

        //Implement this method to serialize data. The method is called 
        //on serialization.
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Stores only the text, matching what the deserialization constructor reads back.
            info.AddValue("String", this.StringValue());
        }
        #endregion
    }

}
