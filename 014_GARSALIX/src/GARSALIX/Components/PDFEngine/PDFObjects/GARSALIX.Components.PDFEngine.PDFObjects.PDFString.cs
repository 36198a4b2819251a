/*
 * Holds a PDF string either as text or as raw bytes, and writes it as a parenthesised literal. On
 * output the bytes first pass through the security handler, then control characters, backslashes
 * and parentheses are escaped. Raw bytes, when present, take the place of the text. Clone and
 * serialization carry both fields.
 */
using System;
using System.IO;
using System.Collections;
using System.Xml;
using Lexing;
using PdfCore;
using PdfEncryption;
using PdfUtilities;

namespace GARSALIX.Components.PDFEngine.PDFObjects
{
	/// <summary>
	/// A PDF string object.
	/// </summary>
	[Serializable]
	internal class PDFString : PdfObjectBase, System.Runtime.Serialization.ISerializable
	{
		/// <summary>
		/// Text form, used by Value, ToString and WriteXml.
		/// </summary>
		string stringValue;
		/// <summary>
		/// When non-null, WriteBody writes these bytes instead of the encoded text.
		/// </summary>
		byte[] rawBytes;

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public PDFString()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public PDFString(string val)
		{
			stringValue = val;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public PDFString(byte[] val)
		{
			rawBytes = val;
		}

		#endregion

		#region Serialization

		/// <summary>
		/// De-serialization constructor
		/// </summary>
		protected PDFString(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// "String" is read directly. "RawBytes" is found by scanning the entries, so data
			// without that entry leaves rawBytes null instead of failing.
			this.Value = info.GetString("String");
			foreach (System.Runtime.Serialization.SerializationEntry entry in info)
			{
				if (entry.Name == "RawBytes")
					this.rawBytes = (byte[])entry.Value;
			}
		}

		#endregion


		/// <summary>
		/// Gets or sets the string value.
		/// </summary>
		public string Value
		{
			get { return stringValue; }
			set { stringValue = value; }
		}

		/// <summary>
		/// Gets the raw bytes of the string.
		/// </summary>
		public byte[] GetRawBytes()
		{
			return this.rawBytes;
		}

		public void SetRawBytes(byte[] bytes)
		{
			this.rawBytes = bytes;
		}

		public override string ToString()
		{
			return stringValue;
		}

		public override void WriteBody(int level, PdfEncryption.StandardSecurityHandler securityHandler, Stream stream, long objectNumber)
		{
			byte[] text = PdfUtilities.PdfStringUtilities.EncodeText(stringValue);

			// Raw bytes win over the text whenever both are set.
			if (this.rawBytes != null)
				text = this.rawBytes;

			// smethod_22 is given the object number (cast to int) and generation 0, and escaping
			// then runs on its result rather than on the plain bytes.
			text = PdfUtilities.StreamDecoder.smethod_22(securityHandler, (int)objectNumber, 0, text);

			stream.WriteByte((byte)'(');
			// Escaping keeps the literal's parentheses balanced and control bytes intact; e.g.
			// bytes a(b followed by a newline are written as (a\(b\n).
			for (int i = 0; i < text.Length; i++)
			{
				if (text[i] == '\n')
				{
					stream.WriteByte((byte)'\\');
					stream.WriteByte((byte)'n');
				}
				else if (text[i] == '\r')
				{
					stream.WriteByte((byte)'\\');
					stream.WriteByte((byte)'r');
				}
				else if (text[i] == '\t')
				{
					stream.WriteByte((byte)'\\');
					stream.WriteByte((byte)'t');
				}
				else if (text[i] == '\b')
				{
					stream.WriteByte((byte)'\\');
					stream.WriteByte((byte)'b');
				}
				else if (text[i] == '\f')
				{
					stream.WriteByte((byte)'\\');
					stream.WriteByte((byte)'f');
				}
				else if (text[i] == '\\')
				{
					stream.WriteByte((byte)'\\');
					stream.WriteByte((byte)'\\');
				}
				else if (text[i] == '(')
				{
					stream.WriteByte((byte)'\\');
					stream.WriteByte((byte)'(');
				}
				else if (text[i] == ')')
				{
					stream.WriteByte((byte)'\\');
					stream.WriteByte((byte)')');
				}
				else stream.WriteByte(text[i]);
			}
			stream.WriteByte((byte)')');
		}
		public override PDFObject Clone(Hashtable clonedObjects)
		{
			PDFString Result = new PDFString();
			// The raw bytes are deep-copied so the clone never shares the original's array; the
			// string is immutable and assigned as is.
			if (this.GetRawBytes() != null)
			{
				byte[] cloned = new byte[this.GetRawBytes().Length];
				Array.Copy(this.GetRawBytes(), cloned, cloned.Length);
				Result.SetRawBytes(cloned);
			}
			Result.Value = this.Value;
			return Result;
		}

		internal override void WriteXml(XmlTextWriter writer)
		{
			writer.WriteStartElement("string");
			// Only the text form reaches the XML; raw bytes are not written.
			writer.WriteString(ToString());
			writer.WriteEndElement();
		}

		/// <summary>
		/// Support serialization.
		/// </summary>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("String", this.Value);
			// The byte array is stored with its type even when null, which the deserialization
			// constructor's entry scan relies on.
			info.AddValue("RawBytes", this.rawBytes, typeof(byte[]));
		}

	}
}
