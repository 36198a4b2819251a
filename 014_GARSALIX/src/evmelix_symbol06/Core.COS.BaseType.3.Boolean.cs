/*
 * Wraps a bool as a value object. It writes itself to a stream as the ASCII text "true" or
 * "false", writes XML as a bool element that COSBase.FromXml reads back, and supports
 * ISerializable. The serialization constructor and GetObjectData both use the key "Bool".
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace evmelix_symbol06
{
	[Serializable]
	internal class COSBoolean : global::evmelix_symbol051.COSPrimitive, ISerializable
	{
		private bool value;

		public COSBoolean()
		{
		}

		public COSBoolean(bool _value)
		{
			this.value = _value;
		}

		protected COSBoolean(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			Value = info.GetBoolean("Bool");
		}

		public bool Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}

		public override string ToString()
		{
			if (this.value)
			{
				return "true";
			}
			return "false";
		}

		public override void Write(int id, global::evmelix_symbol08.evmelix_symbol041 security, Stream stream, long offset)
		{
			this.WriteAscii(stream, ToString());
		}

		/// <summary>
		/// The clonedObjects map is not used, and each call returns a new instance holding the same
		/// value.
		/// </summary>
		public override global::evmelix_symbol002.COSBase Clone(Hashtable clonedObjects)
		{
			return new COSBoolean
			{
				Value = Value
			};
		}

		internal override void WriteXml(XmlTextWriter writer)
		{
			writer.WriteStartElement("bool");
			writer.WriteString(ToString());
			writer.WriteEndElement();
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Bool", Value);
		}
	}
}
