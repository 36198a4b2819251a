/*
 * Wraps one PDF boolean, false by default, and renders it as the lowercase keywords true or false
 * in ToString, Write and XML output. Binary serialization stores the value under "Bool", which the
 * protected constructor reads back.
 */
using System;

using System.IO;
using System.Xml;
using PdfCore;
using PdfEncryption;

namespace GARSALIX.Components.PDFEngine.PDFObjects
{
	/// <summary>
	/// PDFBoolean.
	/// </summary>
	[Serializable]
	internal class PDFBoolean : PdfObjectBase, System.Runtime.Serialization.ISerializable
	{
		private bool boolValue;

		public PDFBoolean()
		{
			
		}

		public PDFBoolean(bool value)
		{
			boolValue = value;
		}

		protected PDFBoolean(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			Value = info.GetBoolean("Bool");
		}
		/// <summary>
		/// Value
		/// </summary>
		public bool Value
		{
			get
			{
				return boolValue;
			}
			set
			{
				boolValue = value;
			}
		}

		public override string ToString()
		{
			// Lowercase keyword text, which Write and WriteXml both reuse.
			return (boolValue?"true":"false");
		}

		public override void Write(int mode, StandardSecurityHandler securityHandler, Stream stream, long objectNumber)
		{
			WriteString(stream, ToString());
		}

		public override PDFObject Clone(System.Collections.Hashtable clonedObjects)
		{
			// clonedObjects is not consulted; each call returns a new, independent object.
			PDFBoolean copy = new PDFBoolean();
			copy.Value = Value;
			return copy;
		}

		internal override void WriteXml(XmlTextWriter writer)
		{
			// Produces, for example, <bool>true</bool>.
			writer.WriteStartElement("bool");
			writer.WriteString(ToString());
			writer.WriteEndElement();
		}

		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("Bool", Value);
		}
	}
}
