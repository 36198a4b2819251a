/*
 * Holds a PDF string as text plus optional raw bytes and writes it as a literal string. Write
 * prefers the raw bytes when set, otherwise encodes the text, runs the result through the cipher
 * pass, and escapes it inside parentheses. Clone copies the bytes into a fresh array.
 * Serialization stores the text under String and the bytes under RawBytes only when they are
 * present.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using App.Pdf.PageMerging;
using Fonts.Parsing;
using App.Forms;
using App.Fonts;
using PdfEncryption;
using System.Reflection;

namespace GARSALIX.Components.PDFEngine.PDFObjects
{
	[Serializable]
	internal class PDFString : PDFValueBase, ISerializable
	{
		public PDFString()
		{
			this.cosKind = CosKind.String;
		}

		public PDFString(string _value) : this()
		{
			this.text = _value;
		}

		public PDFString(byte[] binaryValue) : this()
		{
			this.binaryData = binaryValue;
		}

		protected PDFString(SerializationInfo info, StreamingContext context) : this()
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			// Value is always stored; BinaryValue is restored only when the data holds it.
			this.Value = info.GetString("String");
			// Scanning the entries avoids asking for RawBytes by name. SerializationInfo throws
			// when a requested name is absent, and GetObjectData omits that entry whenever the
			// bytes are null.
			foreach (SerializationEntry entry in info)
			{
				if (entry.Name == "RawBytes")
				{
					this.binaryData = (byte[])entry.Value;
				}
			}
		}

		public string Value
		{
			get
			{
				return this.text;
			}
			set
			{
				this.text = value;
			}
		}

		public byte[] BinaryValue
		{
			get
			{
				return this.binaryData;
			}
			set
			{
				this.binaryData = value;
			}
		}

		/// <summary>
		/// Returns only the text, which can be null even when BinaryValue holds data.
		/// </summary>
		public override string ToString()
		{
			return this.text;
		}

		public override void Write(int sessionId, StandardSecurityHandler securityHandler, Stream stream, long objectNumber)
		{
			// The text is encoded first and then replaced when binaryData is set, so raw bytes
			// always win over Value.
			byte[] array = global::PdfUtilities.PdfStringUtilities.EncodeText(this.text);
			if (this.binaryData != null)
			{
				array = this.binaryData;
			}
			// Escaping happens after this step, so it applies to the bytes that ApplyCipherPass
			// returns.
			array = FilterHelpers.ApplyCipherPass(securityHandler, (int)objectNumber, 0, array);
			// The literal is wrapped in ( and ). Inside it, line feed, carriage return, tab,
			// backspace and form feed become \n, \r, \t, \b and \f. Backslash and both parentheses
			// get a backslash prefix, and all other bytes pass through, so a(b is written as
			// (a\(b).
			stream.WriteByte(40);
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i] == 10)
				{
					stream.WriteByte(92);
					stream.WriteByte(110);
				}
				else if (array[i] == 13)
				{
					stream.WriteByte(92);
					stream.WriteByte(114);
				}
				else if (array[i] == 9)
				{
					stream.WriteByte(92);
					stream.WriteByte(116);
				}
				else if (array[i] == 8)
				{
					stream.WriteByte(92);
					stream.WriteByte(98);
				}
				else if (array[i] == 12)
				{
					stream.WriteByte(92);
					stream.WriteByte(102);
				}
				else if (array[i] == 92)
				{
					stream.WriteByte(92);
					stream.WriteByte(92);
				}
				else if (array[i] == 40)
				{
					stream.WriteByte(92);
					stream.WriteByte(40);
				}
				else if (array[i] == 41)
				{
					stream.WriteByte(92);
					stream.WriteByte(41);
				}
				else
				{
					stream.WriteByte(array[i]);
				}
			}
			stream.WriteByte(41);
		}

		/// <summary>
		/// copiedObjects is not used. The byte array is duplicated so that edits to the clone's
		/// bytes leave the original untouched, while the string is shared.
		/// </summary>
		public override PDFObject Clone(Hashtable copiedObjects)
		{
			PDFString pdfstring = new PDFString();
			if (this.BinaryValue != null)
			{
				byte[] array = new byte[this.BinaryValue.Length];
				Array.Copy(this.BinaryValue, array, array.Length);
				pdfstring.BinaryValue = array;
			}
			pdfstring.Value = this.Value;
			return pdfstring;
		}

		/// <summary>
		/// Emits only the text through ToString. Raw bytes are not written to the XML.
		/// </summary>
		internal override void WriteXml(XmlTextWriter writer)
		{
			writer.WriteStartElement("string");
			writer.WriteString(this.ToString());
			writer.WriteEndElement();
		}

		[Obfuscation(Exclude = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("String", this.Value);
			// RawBytes is added only for non-null bytes, which is why the deserializing
			// constructor looks for it by scanning.
			if (this.binaryData != null)
			{
				info.AddValue("RawBytes", this.binaryData, typeof(byte[]));
			}
		}

		private string text;

		protected byte[] binaryData;
	}
}
