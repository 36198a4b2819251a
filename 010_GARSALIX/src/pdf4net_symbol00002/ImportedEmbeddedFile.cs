/*
 * Holds the bytes and dictionary entries of an embedded-file stream taken from an imported PDF and
 * writes them back out as an indirect object of type /EmbeddedFile. There are two write paths.
 * pdf4net_symbol00003 writes to a plain stream. SaveObject writes to the document's output and
 * then reports the object's byte size through doc.pdf4net_symbol00001. Both paths pass Data
 * through pdf4net_symbol00001 with the security manager, the object number and 0. Both then build
 * the dictionary from whichever optional entries are set, and write the stream body after it.
 */
namespace pdf4net_symbol00002 {
	using System;
	using System.Text;
	using System.IO;
	using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.PDFFile;
internal class ImportedEmbeddedFile : PDFImportedObject {
		/// <summary>
		/// Null means no body: the dictionary gets /Length 0 and an empty stream section is
		/// written.
		/// </summary>
		private byte[] data = null;
		/// <summary>
		/// An empty string leaves the key out, and the same holds for subtype, parameters and
		/// checkSum. A non-empty value is inserted verbatim, so it must already be in PDF syntax,
		/// such as a name beginning with a slash.
		/// </summary>
		private String filter = "";
		/// <summary>
		/// The value -1 means unknown, and /DL is then not written.
		/// </summary>
		private int decodedLength = -1;
		private String subtype = "";
		private String parameters = "";
		private String checkSum = "";

		public ImportedEmbeddedFile() {}

		public byte[] Data {
			get { return data; }
			set { data = value; }
		}

		public String Filter {
			get { return filter; }
			set { filter = value; }
		}

		public int DecodedLength {
			get { return decodedLength; }
			set { decodedLength = value; }
		}

		public String Subtype {
			get { return subtype; }
			set { subtype = value; }
		}

		public String Parameters {
			get { return parameters; }
			set { parameters = value; }
		}

		public String CheckSum {
			get { return checkSum; }
			set { checkSum = value; }
		}

		internal override void pdf4net_symbol00003(Stream stream, ref int offset) {
			// Skips the write only when this object was already saved to this very stream
			// instance. A different stream gets a fresh copy.
			if (isObjectSaved && Object.ReferenceEquals(lastSaveObjectStream, stream)) {
				return;
			}

			base.pdf4net_symbol00003(stream, ref offset);

			StringBuilder builder = new StringBuilder();
			// The transformed bytes go into a local variable, and the data field itself is not
			// reassigned.
			byte[] streamData = data;
			if (null != streamData) {
				streamData = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(document.SecurityManager, (int)objectID, 0, streamData);
			}

			builder.AppendFormat("{0} 0 obj\n<</Type /EmbeddedFile\n", objectID);

			if (subtype != "") {
				builder.AppendFormat("/Subtype {0}\n", subtype);
			}
			if (filter != "") {
				builder.AppendFormat("/Filter {0}\n", filter);
			}

			// /Length counts the transformed bytes, so it matches what is actually written after
			// "stream". For example, a 100-byte result gives /Length 100 even if Data held a
			// different count.
			if (null != streamData) {
				builder.AppendFormat("/Length {0}\n", streamData.Length);
			} else {
				builder.Append("/Length 0\n");
			}

			if (decodedLength != -1) {
				builder.AppendFormat("/DL {0}\n", decodedLength);
			}

			// The dictionary text is written before the body because the body bytes go straight to
			// the stream, not through the builder.
			builder.Append(">>\nstream\n");
			this.writeStringToStream(stream, builder.ToString());
			if (null != streamData) {
				stream.Write(streamData, 0, streamData.Length);
			}

			this.writeStringToStream(stream, "\nendstream\nendobj\n");
		}

		protected internal override void SaveObject(PDFDocument doc, Stream pdfStream) {
			// Returns early if this object is already marked saved for the value
			// doc.pdf4net_symbol00001() returns, so one save pass writes it only once.
			if (IsSaved(doc.pdf4net_symbol00001())) {
				return;
			}

			base.SaveObject(doc, pdfStream);
			byte[] streamData = data;
			if (null != streamData) {
				streamData = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(doc.SecurityManager, (int)objectID, 0, streamData);
			}

			StringBuilder builder = new StringBuilder();
			builder.AppendFormat("{0} 0 obj\n<</Type /EmbeddedFile\n", objectID);
			if (subtype != "") {
				builder.AppendFormat("/Subtype {0}\n", subtype);
			}

			if (filter != "") {
				builder.AppendFormat("/Filter {0}\n", filter);
			}

			if (null != streamData) {
				builder.AppendFormat("/Length {0}\n", streamData.Length);
			} else {
				builder.Append("/Length 0\n");
			}

			if (decodedLength != -1) {
				builder.AppendFormat("/DL {0}\n", decodedLength);
			}

			builder.Append(">>\nstream\n");

			// Positions are taken around the write so the reported size covers the whole object
			// text. For example, a start of 1000 and an end of 1250 reports 250 bytes for this
			// objectID.
			long startPosition = pdfStream.Position;

			WriteObjectToStream(pdfStream, builder);
			if (data != null) {
				pdfStream.Write(streamData, 0, streamData.Length);
			}

			WriteObjectToStream(pdfStream, "\nendstream\nendobj\n");
			long endPosition = pdfStream.Position;
			doc.pdf4net_symbol00001(objectID, (endPosition - startPosition));
		}
	}
}
