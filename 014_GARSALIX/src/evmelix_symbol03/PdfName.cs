/*
 * Holds a PDF name as a plain string and emits that same string on every output path: the stream
 * writer, the XML writer and ToString. Copies and .NET serialization carry only the string, stored
 * under the "Name" key.
 */
using System;
using System.Collections;
using System.Xml;
using System.Runtime.Serialization;
using evmelix_symbol08;
using evmelix_symbol051;
using evmelix_symbol002;
using evmelix_symbol00;
using System.IO;

namespace evmelix_symbol03 {
	/// <summary>
	/// PDF name object.
	/// </summary>
	[Serializable]
	internal class PdfName : global::evmelix_symbol051.evmelix_symbol06, ISerializable {
		/// <summary>
		/// Stays null when the parameterless constructor is used and Value is never set.
		/// </summary>
		private string text;

		public PdfName () {
		}

		public PdfName (string _value) {
			text = _value;
		}

		/// <summary>
		/// Restores the value that GetObjectData saved, so the "Name" key here must match the one
		/// written there.
		/// </summary>
		protected PdfName(SerializationInfo info, StreamingContext context) { 
			if(info==null) {
				throw new System.ArgumentNullException("info");
			}
			this.Value = info.GetString("Name");
		}
		public string Value {
			get { return text; }
			set { text = value; }
		}

		public override string ToString() { 
			return text; 
		}

		public override void evmelix_symbol00 (int level, global::evmelix_symbol08.evmelix_symbol041 context, Stream stream, long position) {
			evmelix_symbol06 (stream, ToString ());
		}

		/// <summary>
		/// Builds a new, separate PdfName that holds the same text.
		/// </summary>
		public override evmelix_symbol002.evmelix_symbol08 evmelix_symbol03(Hashtable clonedObjects) {
			PdfName copy = new PdfName();
			copy.Value = this.Value;
			return copy;
		}

		internal override void evmelix_symbol05(XmlTextWriter writer) {
			writer.WriteStartElement("name");
			writer.WriteString(ToString());
			writer.WriteEndElement();
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue("Name", this.Value);
		}
	}
}
