/*
 * Builds the document's Names dictionary from up to three parts: named destinations, JavaScript
 * actions and embedded-file attachments. Each non-empty part is written as its own objects first,
 * and the dictionary then refers to them through /Dests, /JavaScript and /EmbeddedFiles. There are
 * two save paths. The first writes objects with a running objectNumber (pdf4net_symbol00003) and
 * later writes matching xref lines (pdf4net_symbol00004) in the same order. The second needs
 * AssignObjectID to run before SaveObject, because SaveObject reuses the numbers assigned there.
 * ReleaseObjects detaches all parts when the object is no longer needed.
 */
using GARSALIX.Components.PDF4NET;
using System;
using System.Collections;
using System.IO;
using System.Text;
namespace pdf4net_symbol000041
{

	internal class PDFNamesDictionary : PDFObject
	{
		private PDFDocument ownerDocument;
		/// <summary>
		/// Object number of the /Names array object for destinations. It is set either by
		/// WriteDestinations or by AssignObjectID, and the later write or save reads it.
		/// </summary>
		private int destsObjectNumber;
		/// <summary>
		/// Stream offset of the destinations array object, recorded during WriteDestinations and
		/// used by WriteDestinationsXRef.
		/// </summary>
		private int destsOffset;
		/// <summary>
		/// Null until assigned. Entries are cast to pdf4net_symbol00005.pdf4net_symbol00009
		/// wherever they are read.
		/// </summary>
		private ArrayList destinations;
		private PDFDocumentAttachmentCollection attachments;
		private PDFJavaScriptCollection javaScripts;
		public PDFNamesDictionary(PDFDocument document)
		{
			ownerDocument = document;
			destinations = null;
			javaScripts = new PDFJavaScriptCollection(document);
			attachments = new PDFDocumentAttachmentCollection(document);
		}

		internal PDFDocument OwnerDocument
		{
			get
			{
				return ownerDocument;
			}
			set
			{
				ownerDocument = value;
			}
		}

		public ArrayList Destinations
		{
			get
			{
				return destinations;
			}
			set
			{
				destinations = value;
			}
		}

		public PDFDocumentAttachmentCollection Attachments
		{
			get
			{
				return attachments;
			}
		}

		public PDFJavaScriptCollection JavaScripts
		{
			get
			{
				return javaScripts;
			}
		}

		/// <summary>
		/// True only when there are no destinations and both the JavaScript and attachment
		/// collections are empty.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				if (destinations == null || destinations.Count == 0)
				{
					if (javaScripts.Count == 0)
					{
						return attachments.Count == 0;
					}
				}
				return false;
			}
		}

		internal override void pdf4net_symbol00002(ref int objectNumber)
		{
			throw new NotImplementedException("PDFNamesDictionary - SetObjectNumber");
		}

		/// <summary>
		/// Writes each destination first and then one object holding the /Names array of
		/// name/reference pairs. The array object takes the next value of objectNumber.
		/// </summary>
		private void WriteDestinations(Stream stream, ref int objectNumber)
		{
			if (destinations == null || destinations.Count == 0)
			{
				return;
			}
			for (int i = 0; i < destinations.Count; i++)
			{
				global::pdf4net_symbol00005.pdf4net_symbol00009 destination = (global::pdf4net_symbol00005.pdf4net_symbol00009)destinations[i];
				// The owner document is set just for the write and then cleared, so a destination
				// does not keep a reference to the document afterward.
				destination.pdf4net_symbol00006(ownerDocument);
				destination.pdf4net_symbol00003(stream, ref objectNumber);
				destination.pdf4net_symbol00006(null);
			}
			StringBuilder sb = new StringBuilder();
			// The number is taken after all destinations have consumed theirs, so the array object
			// follows them.
			destsObjectNumber = objectNumber;
			objectNumber++;
			// The position is recorded before the array object is written, so the xref entry
			// points at its "obj" header. It is cast to int.
			destsOffset = (int)stream.Position;
			string encodedName = "";
			sb.AppendFormat("{0} 0 obj\n<<\n/Names [", destsObjectNumber);
			for (int index = 0; index < destinations.Count; index++)
			{
				global::pdf4net_symbol00005.pdf4net_symbol00009 destination = (global::pdf4net_symbol00005.pdf4net_symbol00009)destinations[index];
				// Each name is encoded with the security manager under the array's object number,
				// not the destination's, and line breaks are removed so each pair stays on one
				// line.
				encodedName = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(ownerDocument.SecurityManager, destsObjectNumber, 0, global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(destination.pdf4net_symbol00001()));
				encodedName = encodedName.Replace("\n", "");
				sb.AppendFormat("{0} {1} 0 R ", encodedName, ((PDFBaseObject)destination).pdf4net_symbol00001());
				// Breaks the line after indices 2, 4, 6 and so on. The first line therefore holds
				// three pairs and later lines hold two each.
				if (index % 2 == 0 && index != 0)
				{
					sb.Append("\n");
				}
			}
			sb.Append("]\n>>\nendobj\n");
			writeStringToStream(stream, sb.ToString());
		}

		/// <summary>
		/// Uses destsObjectNumber from AssignObjectID instead of advancing a counter, and reports
		/// the array object's byte size to the document.
		/// </summary>
		private void SaveDestinations(PDFDocument doc, Stream stream)
		{
			if (destinations == null || destinations.Count == 0)
			{
				return;
			}
			for (int i = 0; i < destinations.Count; i++)
			{
				global::pdf4net_symbol00005.pdf4net_symbol00009 destination = (global::pdf4net_symbol00005.pdf4net_symbol00009)destinations[i];
				destination.SaveObject(doc, stream);
			}
			StringBuilder sb = new StringBuilder();
			string encodedName = "";
			sb.AppendFormat("{0} 0 obj\n<<\n/Names [", destsObjectNumber);
			for (int index = 0; index < destinations.Count; index++)
			{
				global::pdf4net_symbol00005.pdf4net_symbol00009 destination = (global::pdf4net_symbol00005.pdf4net_symbol00009)destinations[index];
				encodedName = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, destsObjectNumber, 0, global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(destination.pdf4net_symbol00001()));
				encodedName = encodedName.Replace("\n", "");
				sb.AppendFormat("{0} {1} 0 R ", encodedName, ((PDFBaseObject)destination).pdf4net_symbol00001());
				if (index % 2 == 0 && index != 0)
				{
					sb.Append("\n");
				}
			}
			sb.Append("]\n>>\nendobj\n");
			long start = stream.Position;
			WriteObjectToStream(stream, sb);
			long end = stream.Position;
			doc.pdf4net_symbol00001((long)destsObjectNumber, end - start);
		}

		private void WriteJavaScripts(Stream stream, ref int objectNumber)
		{
			if (javaScripts.Count > 0)
			{
				javaScripts.pdf4net_symbol00001(stream, ref objectNumber);
			}
		}

		private void WriteAttachments(Stream stream, ref int objectNumber)
		{
			if (attachments.Count > 0)
			{
				attachments.pdf4net_symbol00001(stream, ref objectNumber);
			}
		}

		/// <summary>
		/// Destinations, scripts and attachments are written first with the shared counter. This
		/// puts them in the stream before the dictionary that refers to them. The /Dests,
		/// /JavaScript and /EmbeddedFiles keys are added only for non-empty parts.
		/// </summary>
		internal override void pdf4net_symbol00003(Stream stream, ref int objectNumber)
		{
			if (isObjectSaved && lastSaveObjectStream == stream)
			{
				return;
			}
			this.WriteDestinations(stream, ref objectNumber);
			this.WriteJavaScripts(stream, ref objectNumber);
			this.WriteAttachments(stream, ref objectNumber);
			base.pdf4net_symbol00003(stream, ref objectNumber);
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("{0} 0 obj\n<<\n", objectID);
			if (destinations != null && destinations.Count > 0)
			{
				sb.AppendFormat("/Dests {0} 0 R\n", destsObjectNumber);
			}
			if (javaScripts.Count > 0)
			{
				sb.AppendFormat("/JavaScript {0} 0 R\n", ((PDFBaseObject)javaScripts).pdf4net_symbol00001());
			}
			if (attachments.Count > 0)
			{
				sb.AppendFormat("/EmbeddedFiles {0} 0 R\n", ((PDFBaseObject)attachments).pdf4net_symbol00001());
			}
			sb.Append(">>\nendobj\n");
			writeStringToStream(stream, sb.ToString());
		}

		/// <summary>
		/// Xref lines must come in the same order the objects were written: one per destination,
		/// then the array object's line from destsOffset.
		/// </summary>
		private void WriteDestinationsXRef(Stream stream)
		{
			if (destinations == null || destinations.Count == 0)
			{
				return;
			}
			for (int i = 0; i < destinations.Count; i++)
			{
				global::pdf4net_symbol00005.pdf4net_symbol00009 destination = (global::pdf4net_symbol00005.pdf4net_symbol00009)destinations[i];
				destination.pdf4net_symbol00004(stream);
			}
			StringBuilder sb = new StringBuilder(20);
			// The offset is padded to ten digits, followed by generation 00000 and the in-use
			// flag. For example, offset 1234 gives "0000001234 00000 n \n".
			sb.AppendFormat("{0:0000000000} 00000 n \n", destsOffset);
			writeStringToStream(stream, sb.ToString());
		}

		private void WriteJavaScriptsXRef(Stream stream)
		{
			if (javaScripts.Count > 0)
			{
				javaScripts.pdf4net_symbol00001(stream);
			}
		}

		private void WriteAttachmentsXRef(Stream stream)
		{
			if (attachments.Count > 0)
			{
				attachments.pdf4net_symbol00001(stream);
			}
		}

		internal override void pdf4net_symbol00004(Stream stream)
		{
			this.WriteDestinationsXRef(stream);
			this.WriteJavaScriptsXRef(stream);
			this.WriteAttachmentsXRef(stream);
			base.pdf4net_symbol00004(stream);
		}

		/// <summary>
		/// Counts the objects this dictionary adds. That is one per destination plus the array, and
		/// two per script or attachment plus one for their collection. For example, 3 destinations
		/// and 1 script give 3+1+2+1 = 7.
		/// </summary>
		internal override int pdf4net_symbol00001(Guid sessionId)
		{
			int count = 0;
			if (destinations != null && destinations.Count > 0)
			{
				count += destinations.Count;
				count++;
			}
			if (javaScripts.Count > 0)
			{
				count += 2 * javaScripts.Count;
				count++;
			}
			if (attachments.Count > 0)
			{
				count += 2 * attachments.Count;
				count++;
			}
			isObjectCounted = true;
			return count;
		}

		/// <summary>
		/// After this call the collections are null. The object then cannot be written, saved,
		/// counted or queried through IsEmpty, because those members read javaScripts and
		/// attachments.
		/// </summary>
		internal void ReleaseObjects()
		{
			if (destinations != null)
			{
				destinations.Clear();
				destinations = null;
			}
			for (int i = 0; i < javaScripts.Count; i++)
			{
				javaScripts[i].pdf4net_symbol00001(null);
			}
			javaScripts.Clear();
			javaScripts = null;
			for (int i = 0; i < attachments.Count; i++)
			{
				attachments[i].pdf4net_symbol00001(null);
			}
			attachments.Clear();
			attachments = null;
		}

		/// <summary>
		/// Numbers are given in save order: the destinations, then the destinations array, then
		/// scripts and attachments. The base call comes last, so this dictionary's own number
		/// follows all of its parts.
		/// </summary>
		protected internal override void AssignObjectID(int saveSessionID, ref long pdfObjectID, int assignMode)
		{
			if (destinations != null && destinations.Count > 0)
			{
				for (int i = 0; i < destinations.Count; i++)
				{
					global::pdf4net_symbol00005.pdf4net_symbol00009 destination = (global::pdf4net_symbol00005.pdf4net_symbol00009)destinations[i];
					destination.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
				}
				destsObjectNumber = (int)pdfObjectID;
				pdfObjectID += 1L;
			}
			if (javaScripts.Count > 0)
			{
				javaScripts.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			}
			if (attachments.Count > 0)
			{
				attachments.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			}
			base.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
		}

		/// <summary>
		/// Children are saved first with their preassigned numbers. Then the dictionary is written,
		/// and its byte size is reported under objectID.
		/// </summary>
		protected internal override void SaveObject(PDFDocument doc, Stream pdfStream)
		{
			if (IsSaved(doc.pdf4net_symbol00001()))
			{
				return;
			}
			if (destinations != null && destinations.Count > 0)
			{
				this.SaveDestinations(doc, pdfStream);
			}
			if (javaScripts.Count > 0)
			{
				javaScripts.SaveObject(doc, pdfStream);
			}
			if (attachments.Count > 0)
			{
				attachments.SaveObject(doc, pdfStream);
			}
			base.SaveObject(doc, pdfStream);
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("{0} 0 obj\n<<\n", objectID);
			if (destinations != null && destinations.Count > 0)
			{
				sb.AppendFormat("/Dests {0} 0 R\n", destsObjectNumber);
			}
			if (javaScripts.Count > 0)
			{
				sb.AppendFormat("/JavaScript {0} 0 R\n", ((PDFBaseObject)javaScripts).pdf4net_symbol00001());
			}
			if (attachments.Count > 0)
			{
				sb.AppendFormat("/EmbeddedFiles {0} 0 R\n", ((PDFBaseObject)attachments).pdf4net_symbol00001());
			}
			sb.Append(">>\nendobj\n");
			long start = pdfStream.Position;
			WriteObjectToStream(pdfStream, sb);
			long end = pdfStream.Position;
			doc.pdf4net_symbol00001(objectID, end - start);
		}
	}

}
