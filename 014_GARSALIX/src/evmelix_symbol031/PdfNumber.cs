/*
 * Holds a PDF number as a double and renders it through one culture-independent format, which the
 * stream writer, the XML writer and ToString all use. Copies and .NET serialization carry the raw
 * double under the "Number" key, so they keep precision that the text form drops.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Collections;
using System.Runtime.Serialization;
using evmelix_symbol08;
using evmelix_symbol051;
using evmelix_symbol002;
using evmelix_symbol00;
using System.IO;

namespace evmelix_symbol031 {
	/// <summary>
	/// PDF number object.
	/// </summary>
	[Serializable]
	internal class PdfNumber : global::evmelix_symbol051.evmelix_symbol06, ISerializable {
		private double number;

		public PdfNumber () {
		}

		public PdfNumber (double _value) {
			number = _value;
		}

		protected PdfNumber(SerializationInfo info, StreamingContext context) { 
			if(info==null) {
				throw new System.ArgumentNullException("info");
			}
			this.Value = info.GetDouble("Number");
		}

		public double Value {
			get { return number; }
			set { number = value; }
		}

		public override string ToString() {
			// Invariant culture keeps the dot as decimal separator whatever the machine's locale.
			// The format rounds to at most six decimals and drops trailing zeros, e.g. 2.0 gives
			// "2", 1.50 gives "1.5", and 0.1234567 gives "0.123457".
			return number.ToString("0.######", CultureInfo.InvariantCulture);
		}

		public override void evmelix_symbol00 (int level, global::evmelix_symbol08.evmelix_symbol041 context, Stream stream, long position) {
			evmelix_symbol06 (stream, ToString ());
		}

		public override evmelix_symbol002.evmelix_symbol08 evmelix_symbol03(Hashtable clonedObjects) {
			PdfNumber copy = new PdfNumber();
			copy.Value = this.Value;
			return copy;
		}

		internal override void evmelix_symbol05(XmlTextWriter writer) {
			writer.WriteStartElement("number");
			writer.WriteString(ToString());
			writer.WriteEndElement();
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue("Number", this.Value);
		}
	}
}
