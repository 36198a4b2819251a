/*
 * A PDF boolean value that writes itself as the keywords true or false in both PDF output and XML.
 * It round-trips through .NET serialization under the key "Bool".
 */
using App.Fonts;
using Fonts.Parsing;
using System.Reflection;
using PdfEncryption;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace GARSALIX.Components.PDFEngine.PDFObjects
{
	[Serializable]
	internal class PDFBoolean : PDFValueBase, ISerializable
	{
		public PDFBoolean()
		{
			this.cosKind = CosKind.Boolean;
		}

		public PDFBoolean(bool _value) : this()
		{
			this.boolValue = _value;
		}

		/// <summary>
		/// Chains to this() so that cosKind is Boolean before the stored value is restored.
		/// </summary>
		protected PDFBoolean(SerializationInfo info, StreamingContext context) : this()
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			this.Value = info.GetBoolean("Bool");
		}

		public bool Value
		{
			get
			{
				return this.boolValue;
			}
			set
			{
				this.boolValue = value;
			}
		}

		/// <summary>
		/// Lowercase is required because CreateFromXml treats only the exact text "true" as true.
		/// Any other text, including "True", reads back as false.
		/// </summary>
		public override string ToString()
		{
			if (!this.boolValue)
			{
				return "false";
			}
			return "true";
		}

		public override void Write(int objectNumber, StandardSecurityHandler securityHandler, Stream stream, long position)
		{
			this.WriteAscii(stream, this.ToString());
		}

		/// <summary>
		/// The clone table is ignored because a boolean holds no other objects.
		/// </summary>
		public override PDFObject Clone(System.Collections.Hashtable clonedObjects)
		{
			return new PDFBoolean
			{
				Value = this.Value
			};
		}

		internal override void WriteXml(XmlTextWriter writer)
		{
			writer.WriteStartElement("bool");
			writer.WriteString(this.ToString());
			writer.WriteEndElement();
		}

		[Obfuscation(Exclude = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Bool", this.Value);
		}

		private bool boolValue;
	}
}
