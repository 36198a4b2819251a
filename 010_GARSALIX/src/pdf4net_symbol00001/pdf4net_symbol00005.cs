/*
 * Serializes a stream object into PDF output: its bytes, an optional /Filter and /Type entry, and
 * a /Length entry. Two save paths build the same text. One writes to a raw stream and is skipped
 * when this object was last saved to that same stream. The other goes through the document writer
 * and reports the object's byte size back to the document. In both paths the payload first passes
 * through a call that takes the document's SecurityManager, the object number and generation 0,
 * and that call's output is what gets measured and written.
 */
using System;
using System.Text;
using System.IO;

using GARSALIX.Components.PDF4NET.PDFFile;
using GARSALIX.Components.PDF4NET;

using pdf4net_symbol00003;

namespace pdf4net_symbol00001
{
	internal class pdf4net_symbol00005: PDFImportedObject
	{
		/// <summary>
		/// Null means no payload: the header gets /Length 0 and nothing is written between stream
		/// and endstream.
		/// </summary>
		byte[] data = null;
		/// <summary>
		/// An empty filter leaves /Filter out of the dictionary; any other value is written as-is
		/// after "/Filter ", so it must carry its own PDF syntax, such as a leading slash.
		/// </summary>
		string filter = "";
		string description = "";
		/// <summary>
		/// An empty value or "CloseLayer" suppresses the /Type entry; any other value is written
		/// as-is.
		/// </summary>
		string objectType = "";

		public pdf4net_symbol00005()
		{
		}

		public byte[] Data
		{
			get { return this.data; }
			set { this.data = value; }
		}

		public string Filter
		{
			get { return this.filter; }
			set { this.filter = value; }
		}

		public string Description
		{
			get { return this.description; }
			set { this.description = value; }
		}

		public string ObjectType
		{
			get { return this.objectType; }
			set { this.objectType = value; }
		}

		internal override void pdf4net_symbol00003(Stream stream, ref int number)
		{
			// Returns early only when this object was already written to this same stream
			// instance; saving to a different stream writes it again.
			if (base.isObjectSaved && base.lastSaveObjectStream == stream)
			{
				return;
			}
			base.pdf4net_symbol00003(stream, ref number);

			// /Length is taken from the transformed bytes, so it matches what is actually written
			// even if the transform changes the size.
			byte[] encoded = this.data;
			if (encoded != null)
			{
				encoded = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(document.SecurityManager, (int)objectID, 0, encoded);
			}

			StringBuilder header = new StringBuilder();
			header.AppendFormat("{0} 0 obj\n<<\n", (object)objectID);
			if (filter != "")
			{
				header.AppendFormat("/Filter {0}\n", (object)filter);
			}
			if (objectType != "" && objectType != "CloseLayer")
			{
				header.AppendFormat("/Type {0}\n", (object)objectType);
			}

			if (encoded != null)
			{
				header.AppendFormat("/Length {0}\n", (object)encoded.Length);
			}
			else
			{
				header.Append("/Length 0\n");
			}

			header.Append(">>\nstream\n");
			writeStringToStream(stream, header.ToString());
			
			if (encoded != null)
			{
				stream.Write(encoded, 0, encoded.Length);
			}
			writeStringToStream(stream, "\nendstream\nendobj\n");
		}

        protected internal override void SaveObject(PDFDocument doc, Stream pdfStream)
		{
			// Skips the object when IsSaved reports it as already written for the value the
			// document supplies, so it is emitted once.
			if (base.IsSaved(doc.pdf4net_symbol00001()))
			{
				return;
			}
			base.SaveObject(doc, pdfStream);

			byte[] encoded = this.data;
			if (encoded != null)
			{
				encoded = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(doc.SecurityManager, (int)base.objectID, 0, encoded);
			}

			StringBuilder header = new StringBuilder();
			header.AppendFormat("{0} 0 obj\n<<\n", (object)base.objectID);

			if (filter != "")
			{
				header.AppendFormat("/Filter {0}\n", (object)filter);
			}
			if (objectType != "" && objectType != "CloseLayer")
			{
				header.AppendFormat("/Type {0}\n", (object)objectType);
			}

			if (encoded != null)
			{
				header.AppendFormat("/Length {0}\n", (object)encoded.Length);
			}
			else
			{
				header.Append("/Length 0\n");
			}

			header.Append(">>\nstream\n");
			// The measured span runs from the header through endobj; for example, a start of 1000
			// and an end of 1250 records 250 bytes for objectID.
			long start = pdfStream.Position;
			base.WriteObjectToStream(pdfStream, header);
			if (encoded != null)
			{
				pdfStream.Write(encoded, 0, encoded.Length);
			}
			base.WriteObjectToStream(pdfStream, "\nendstream\nendobj\n");

			long end = pdfStream.Position;
			doc.pdf4net_symbol00001(base.objectID, end - start);
		}
	}
}
