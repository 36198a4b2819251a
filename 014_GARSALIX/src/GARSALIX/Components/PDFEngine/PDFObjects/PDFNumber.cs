/*
 * Holds every PDF numeric value, integer or real, as a double that defaults to 0. ToString formats
 * it with at most six decimals in invariant culture, and Write and WriteXml emit that same text.
 * Output precision is therefore limited by the format, while Value keeps full precision. Binary
 * serialization stores the value under "Number".
 */
using System;
using System.IO;
using System.Xml;
using PdfCore;
using PdfEncryption;

namespace GARSALIX.Components.PDFEngine.PDFObjects
{
	/// <summary>
	/// PDFNumber
	/// </summary>
	[Serializable]
	internal class PDFNumber : PdfObjectBase, System.Runtime.Serialization.ISerializable
	{
		private double number;

		public PDFNumber()
		{
		}

		public PDFNumber(double value)
		{
			number = value;
		}

		protected PDFNumber(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// 判断info是不是空
			if (info == null)
			{
				throw new ArgumentNullException("info"); // 没有则抛出异常
			}
			Value = info.GetDouble("Number");
		}

		/// <summary>
		/// Value
		/// </summary>
		public double Value
		{
			get
			{
				return number;
			}
			set
			{
				number = value;
			}
		}

		public override string ToString()
		{
			// Fixed notation with '.' as the separator in every locale and no trailing zeros: 3.0
			// gives "3", 2.50 gives "2.5", 0.1234567 rounds to "0.123457", and 0.0000001 gives
			// "0".
			return number.ToString("0.######", System.Globalization.CultureInfo.InvariantCulture);
		}

		public override void Write(int mode, StandardSecurityHandler securityHandler, Stream stream, long objectNumber)
		{
			WriteString(stream, ToString());
		}

		public override PDFObject Clone(System.Collections.Hashtable clonedObjects)
		{
			// clonedObjects is not consulted; the copy holds the same double.
			PDFNumber copy = new PDFNumber();
			copy.Value = Value;
			return copy;
		}

		internal override void WriteXml(XmlTextWriter writer)
		{
			// Produces, for example, <number>2.5</number>, using the same text as Write.
			writer.WriteStartElement("number");
			writer.WriteString(ToString());
			writer.WriteEndElement();
		}

		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("Number", Value);
		}
	}
}
