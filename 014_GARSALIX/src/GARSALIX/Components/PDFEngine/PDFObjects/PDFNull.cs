/*
 * Represents the PDF null object, which carries no state. Write emits the keyword null, XML output
 * is an empty null element, and Clone returns a fresh instance. PDFDictionary.FromXml uses it for
 * a key element that has no child.
 */
using System;
using System.IO;
using System.Xml;
using PdfCore;
using PdfEncryption;

namespace GARSALIX.Components.PDFEngine.PDFObjects
{
	/// <summary>
	/// PDFNull.
	/// </summary>
	[Serializable]
	internal class PDFNull : PdfObjectBase, System.Runtime.Serialization.ISerializable
	{
		public PDFNull()
		{
		}

		/// <summary>
		/// Reads nothing back, since the "Null" entry written by GetObjectData holds only the
		/// keyword.
		/// </summary>
		protected PDFNull(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
		}

		public override string ToString()
		{
			return "null";
		}

		public override void Write(int mode, StandardSecurityHandler securityHandler, Stream stream, long objectNumber)
		{
			WriteString(stream, ToString());
		}

		public override PDFObject Clone(System.Collections.Hashtable clonedObjects)
		{
			return new PDFNull();
		}

		internal override void WriteXml(XmlTextWriter writer)
		{
			// Empty content gives the element <null></null>.
			writer.WriteElementString("null", "");
		}

		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("Null", ToString());
		}
	}
}
