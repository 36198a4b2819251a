/*
 * Abstract root of the PDF object model. It holds the kind tag, the object and generation numbers
 * recorded by the base Write and WriteIndirect, and an ASCII output helper. Subclasses override
 * Write, Clone, WriteXml and GetObjectData. CreateFromXml turns an XML element back into the
 * matching subclass by its element name, delegating to the array, dictionary and cosObject
 * readers.
 */
using Fonts.Parsing;
using System.Reflection;
using PdfEncryption;
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;

namespace GARSALIX.Components.PDFEngine.PDFObjects
{
	[Serializable]
	internal abstract class PDFObject : ISerializable
	{
		public PDFObject()
		{
		}

		internal CosKind Type
		{
			get
			{
				return this.cosKind;
			}
		}

		/// <summary>
		/// Encoding.ASCII replaces characters outside 0–127 with '?' before writing.
		/// </summary>
		protected void WriteAscii(Stream stream, string text)
		{
			byte[] bytes = Encoding.ASCII.GetBytes(text);
			stream.Write(bytes, 0, bytes.Length);
		}

		/// <summary>
		/// These compare against numbers stored by the base Write and WriteIndirect. Overrides that
		/// skip the base call leave those fields at 0.
		/// </summary>
		internal bool MatchesObjectNumber(int number)
		{
			return this.objectNumber == number;
		}

		internal bool MatchesGenerationNumber(int number)
		{
			return this.generationNumber == number;
		}

		public virtual void Write(int objectNumber, StandardSecurityHandler securityHandler, Stream stream, long position)
		{
			this.objectNumber = objectNumber;
		}

		public virtual void WriteIndirect(int generationNumber, Stream stream)
		{
			this.generationNumber = generationNumber;
		}

		public virtual void Clear()
		{
		}

		/// <summary>
		/// The base throws, so every type that is cloned must override this.
		/// </summary>
		public virtual PDFObject Clone(Hashtable clonedObjects)
		{
			throw new NotImplementedException("Clone method not implemented in child class.");
		}

		/// <summary>
		/// The default ignores the option and calls Clone with a null table.
		/// </summary>
		public virtual PDFObject CloneWithOptions(bool option)
		{
			return this.Clone(null);
		}

		internal virtual void WriteXml(XmlTextWriter writer)
		{
		}

		/// <summary>
		/// Dispatches on the element name. Unknown names return null, and so does a number element
		/// whose text does not parse, because that branch falls through every later test.
		/// </summary>
		internal static PDFObject CreateFromXml(XmlNode node)
		{
			if (node.Name == "string")
			{
				return new PDFString(node.InnerText);
			}
			if (node.Name == "number")
			{
				double number = 0.0;
				// Invariant culture makes "1.5" parse the same whatever the machine's decimal
				// separator is.
				if (double.TryParse(node.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
				{
					return new PDFNumber(number);
				}
			}
			if (node.Name == "name")
			{
				return new PDFName(node.InnerText);
			}
			if (node.Name == "bool")
			{
				return new PDFBoolean(node.InnerText == "true");
			}
			if (node.Name == "null")
			{
				return new PDFNull();
			}
			if (node.Name == "array")
			{
				return PDFArray.ParseArrayXml(node);
			}
			if (node.Name == "dictionary")
			{
				return PDFDictionary.ReadDictionaryXml(node);
			}
			if (node.Name == "cosObject")
			{
				return PDFCosObject.ReadCosObjectXml(node);
			}
			return null;
		}

		[Obfuscation(Exclude = true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		protected int objectNumber;

		protected int generationNumber;

		/// <summary>
		/// Set by each subclass constructor and exposed through Type.
		/// </summary>
		protected CosKind cosKind;
	}
}
