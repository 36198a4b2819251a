/*
 * Models a PDF MediaPlayParams dictionary with up to three optional child objects, and writes it
 * and its children into a PDF stream. Every save-related override visits the present children in
 * the same order (PL, MH, BE) and also calls the base class, so the children are counted,
 * numbered, page-assigned and written along with their parent. Both Write and SaveObject emit the
 * children before the dictionary itself, which points to each present child by an indirect
 * reference. SaveObject also measures the bytes it writes and reports them to the document.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Security;
using System.Text;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.PDFFile;
using pdf4net_symbol00009;
using pdf4net_symbol00002;
using pdf4net_symbol00006;
using pdf4net_symbol00003;
using pdf4net_symbol00008;
using pdf4net_symbol00007;
using pdf4net_symbol00004;
namespace pdf4net_symbol000011 {
	internal class MediaPlayParams : PDFImportedObject
	{
		/// <summary>
		/// Emitted under /PL. When null, the dictionary has no /PL entry and every traversal skips
		/// this child.
		/// </summary>
		global::pdf4net_symbol00009.o playerSettings = null;
		public global::pdf4net_symbol00009.o PlayerSettings
		{
			get
			{
				return playerSettings;
			}
			set
			{
				playerSettings = value;
			}
		}

		/// <summary>
		/// Emitted under /MH. Null has the same effect as for /PL.
		/// </summary>
		global::pdf4net_symbol00002.pdf4net_symbol00009 acceptedMediaFormats = null;
		public global::pdf4net_symbol00002.pdf4net_symbol00009 AcceptedMediaFormats
		{
			get
			{
				return acceptedMediaFormats;
			}
			set
			{
				acceptedMediaFormats = value;
			}
		}

		/// <summary>
		/// Emitted under /BE. Null has the same effect as for /PL.
		/// </summary>
		global::pdf4net_symbol00002.pdf4net_symbol00009 alternativeContentSettings = null;
		public global::pdf4net_symbol00002.pdf4net_symbol00009 AlternativeContentSettings
		{
			get
			{
				return alternativeContentSettings;
			}
			set
			{
				alternativeContentSettings = value;
			}
		}

		internal override void Write(Stream pdfStream, ref int position)
		{
			// Only a save to the same stream is skipped, so a different stream gets a full
			// rewrite.
			if(isObjectSaved && lastSaveObjectStream == pdfStream)
				return;

			if(playerSettings != null)
			{
				// Each child receives this object's document just before it is written and null
				// right after, so the pass-through holds only during that write.
				playerSettings.pdf4net_symbol00006(document);
				playerSettings.Write(pdfStream, ref position);
				((PDFImportedObject)playerSettings).pdf4net_symbol00006((PDFDocument)null);
			}
			if(acceptedMediaFormats != null)
			{
				acceptedMediaFormats.pdf4net_symbol00006(document);
				acceptedMediaFormats.Write(pdfStream, ref position);
				((PDFImportedObject)acceptedMediaFormats).pdf4net_symbol00006((PDFDocument)null);
			}
			if(alternativeContentSettings != null)
			{
				alternativeContentSettings.pdf4net_symbol00006(document);
				alternativeContentSettings.Write(pdfStream, ref position);
				((PDFImportedObject)alternativeContentSettings).pdf4net_symbol00006((PDFDocument)null);
			}
			// The base step runs after all the children and before this dictionary's own text.
			base.Write(pdfStream, ref position);

			StringBuilder sb = new StringBuilder();
			// With objectID 12 and a player child numbered 5, the output starts "12 0 obj",
			// followed by "/PL 5 0 R".
			sb.AppendFormat("{0} 0 obj\n<<\n/Type /MediaPlayParams\n", objectID);
			if(playerSettings != null)
				sb.AppendFormat("/PL {0} 0 R\n", ((PDFBaseObject)playerSettings).pdf4net_symbol00001());
			if(acceptedMediaFormats != null)
				sb.AppendFormat("/MH {0} 0 R\n", ((PDFBaseObject)acceptedMediaFormats).pdf4net_symbol00001());
			if(alternativeContentSettings != null)
				sb.AppendFormat("/BE {0} 0 R\n", ((PDFBaseObject)alternativeContentSettings).pdf4net_symbol00001());
			sb.Append(">>\nendobj\n");
			
			writeStringToStream(pdfStream, sb.ToString());
		}

		internal override void WritePDFResources(Stream pdfStream)
		{
			if(playerSettings != null)
				playerSettings.WritePDFResources(pdfStream);
			if(acceptedMediaFormats != null)
				acceptedMediaFormats.WritePDFResources(pdfStream);
			if(alternativeContentSettings != null)
				alternativeContentSettings.WritePDFResources(pdfStream);

			base.WritePDFResources(pdfStream);
		}

		internal override int CountInternalObjects(Guid saveSessionID)
		{
			base.CountInternalObjects(saveSessionID);
			int objectCount = 0;
			// A child adds itself plus its own internal objects only when eph returns false for
			// this session. For example, two such children reporting 1 and 0 internal objects give
			// a total of 3.
			if(playerSettings != null && !playerSettings.eph(saveSessionID))
			{
				objectCount++;
				objectCount += playerSettings.CountInternalObjects(saveSessionID);
			}
			if(acceptedMediaFormats != null && !acceptedMediaFormats.eph(saveSessionID))
			{
				objectCount++;
				objectCount += acceptedMediaFormats.CountInternalObjects(saveSessionID);
			}
			if(alternativeContentSettings != null && !alternativeContentSettings.eph(saveSessionID))
			{
				objectCount++;
				objectCount += alternativeContentSettings.CountInternalObjects(saveSessionID);
			}

			// This flag is set whether or not any child was counted.
			isObjectCounted = true;

			return objectCount;
		}

		protected internal override void AssignObjectToFirstPage(int firstPageID)
		{
			base.AssignObjectToFirstPage(firstPageID);
			if(playerSettings != null)
				playerSettings.AssignObjectToFirstPage(firstPageID);
			if(acceptedMediaFormats != null)
				acceptedMediaFormats.AssignObjectToFirstPage(firstPageID);
			if(alternativeContentSettings != null)
				alternativeContentSettings.AssignObjectToFirstPage(firstPageID);
		}

		protected internal override void AssignObjectID(int saveSessionID, ref long pdfObjectID, int assignMode)
		{
			// The children draw from the shared pdfObjectID counter before the base call that
			// follows them.
			if(playerSettings != null)
				playerSettings.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			if(acceptedMediaFormats != null)
				acceptedMediaFormats.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			if(alternativeContentSettings != null)
				alternativeContentSettings.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);

			base.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
		}

		protected internal override void SaveObject(PDFDocument doc, Stream pdfStream)
		{
			// Returns early when this object is already saved for the value the document reports.
			if(IsSaved(doc.pdf4net_symbol00001()))
				return;
			
			if(playerSettings != null)
				playerSettings.SaveObject(doc, pdfStream);
			if(acceptedMediaFormats != null)
				acceptedMediaFormats.SaveObject(doc, pdfStream);
			if(alternativeContentSettings != null)
				alternativeContentSettings.SaveObject(doc, pdfStream);

			base.SaveObject(doc, pdfStream);

			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("{0} 0 obj\n<<\n/Type /MediaPlayParams\n", objectID);
			if(playerSettings != null)
				sb.AppendFormat("/PL {0} 0 R\n", ((PDFBaseObject)playerSettings).pdf4net_symbol00001());
			if(acceptedMediaFormats != null)
				sb.AppendFormat("/MH {0} 0 R\n", ((PDFBaseObject)acceptedMediaFormats).pdf4net_symbol00001());
			if(alternativeContentSettings != null)
				sb.AppendFormat("/BE {0} 0 R\n", ((PDFBaseObject)alternativeContentSettings).pdf4net_symbol00001());
			sb.Append(">>\nendobj\n");
			
			// The stream position is recorded before and after the write, so objectLength is the
			// exact byte count of this dictionary, and it is passed to the document together with
			// objectID.
			long position = pdfStream.Position;
			WriteObjectToStream(pdfStream, sb);
			long objectLength = pdfStream.Position - position;

			doc.pdf4net_symbol00001(objectID, objectLength);
		}

	}
}
