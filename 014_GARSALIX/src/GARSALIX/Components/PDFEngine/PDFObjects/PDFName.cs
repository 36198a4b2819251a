/*
 * Holds a PDF name as a plain string and passes it unchanged to WriteString. Any leading slash or
 * escaping must therefore already be in Value. ToString, Write and the name XML element all use
 * this same text, and binary serialization stores it under "Name".
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using PdfCore;
using PdfEncryption;

namespace GARSALIX.Components.PDFEngine.PDFObjects
{
	/// <summary>
	/// PDFName
	/// </summary>
	[Serializable]
	internal class PDFName : PdfObjectBase, System.Runtime.Serialization.ISerializable
	{
		/// <summary>
		/// Null until a value is assigned.
		/// </summary>
		private string name;

		public PDFName()
		{
		}
		public PDFName(string value)
		{
			name = value;
		}

		protected PDFName(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			Value = info.GetString("Name");
		}

		/// <summary>
		/// Value
		/// </summary>
		public string Value
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public override string ToString()
		{
			return name;
		}

		public override void Write(int mode, StandardSecurityHandler securityHandler, Stream stream, long objectNumber)
		{
			WriteString(stream, ToString());
		}

		public override PDFObject Clone(System.Collections.Hashtable clonedObjects)
		{
			// clonedObjects is not consulted; the copy refers to the same immutable string.
			PDFName copy = new PDFName();
			copy.Value = Value;
			return copy;
		}

		internal override void WriteXml(XmlTextWriter writer)
		{
			writer.WriteStartElement("name");
			writer.WriteString(ToString());
			writer.WriteEndElement();
		}

		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("Name", Value);
		}
	}
}
