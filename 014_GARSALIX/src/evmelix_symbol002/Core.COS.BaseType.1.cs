/*
 * Abstract base for the serializable value objects. It keeps the id of the last Write and Prepare
 * call so subclasses can check whether an object was already handled in a pass. It writes text to
 * streams as ASCII. FromXml rebuilds a value from an XML element by dispatching on the element
 * name to the matching concrete type.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;

namespace evmelix_symbol002
{
	[Serializable]
	internal abstract class COSBase : ISerializable
	{
		public COSBase()
		{
		}

		protected void WriteAscii(Stream stream, string text)
		{
			byte[] bytes = Encoding.ASCII.GetBytes(text);
			stream.Write(bytes, 0, bytes.Length);
		}

		/// <summary>
		/// Both ids start at 0, so id 0 counts as written or prepared before any call.
		/// </summary>
		protected bool IsWritten(int id)
		{
			return writtenId == id;
		}

		protected bool IsPrepared(int id)
		{
			return preparedId == id;
		}

		public virtual void Write(int id, global::evmelix_symbol08.evmelix_symbol041 security, Stream stream, long offset)
		{
			writtenId = id;
		}

		public virtual void Prepare(int id, Stream stream)
		{
			preparedId = id;
		}

		public virtual void Reset()
		{
		}

		public virtual COSBase Clone(Hashtable clonedObjects)
		{
			throw new NotImplementedException("Clone method not implemented in child class.");
		}

		/// <summary>
		/// The deep flag is ignored, so this throws unless a subclass overrides Clone(Hashtable).
		/// </summary>
		public virtual COSBase Clone(bool deep)
		{
			return this.Clone(null);
		}

		internal virtual void WriteXml(XmlTextWriter writer)
		{
		}

		internal static COSBase FromXml(XmlNode node)
		{
			if (node.Name == "string")
			{
				return new evmelix_symbol021.evmelix_symbol061(node.InnerText);
			}
			if (node.Name == "number")
			{
				double number = 0.0;
				// A number that fails to parse matches no later element name and falls through to
				// return null.
				if (double.TryParse(node.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
				{
					return new evmelix_symbol031.ak(number);
				}
			}
			if (node.Name == "name")
			{
				return new global::evmelix_symbol03.evmelix_symbol09(node.InnerText);
			}
			if (node.Name == "bool")
			{
				// Only the exact text "true" yields true, and any other text yields false.
				return new global::evmelix_symbol06.COSBoolean(node.InnerText == "true");
			}
			if (node.Name == "null")
			{
				return new evmelix_symbol041.evmelix_symbol04();
			}
			if (node.Name == "array")
			{
				return evmelix_symbol011.ah.evmelix_symbol01(node);
			}
			if (node.Name == "dictionary")
			{
				return global::evmelix_symbol05.aj.evmelix_symbol01(node);
			}
			if (node.Name == "cosObject")
			{
				return global::evmelix_symbol02.ai.evmelix_symbol06(node);
			}
			// Unrecognised element names give null rather than an exception.
			return null;
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		protected int writtenId;

		protected int preparedId;
	}
}
