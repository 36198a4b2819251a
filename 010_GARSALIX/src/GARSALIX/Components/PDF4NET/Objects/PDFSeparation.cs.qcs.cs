/*
 * Separation dictionary object that maps each colorant name to an indirect reference to its
 * separation color space. Every save hook first walks the separations collection, handing the same
 * stream, IDs or document to each child, and then handles the dictionary itself. Both writer
 * methods build the same text: an "N 0 obj\n<<" header, one "/name id 0 R" line per separation,
 * and "endobj". SaveObject also measures how many bytes it wrote and passes that length with the
 * object ID to the document.
 */
using System.Text;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.ColorSpaces;

namespace GARSALIX.Components.PDF4NET.Objects
{
	internal class PDFSeparationDictionary : GARSALIX.Components.PDF4NET.PDFObject
	{
		private GARSALIX.Components.PDF4NET.PDFDocument parentDocument;
		private GARSALIX.Components.PDF4NET.Graphics.ColorSpaces.PDFSeparationColorSpaceCollection separations;

		public PDFSeparationDictionary()
		{
			if(separations == null)
				separations = new GARSALIX.Components.PDF4NET.Graphics.ColorSpaces.PDFSeparationColorSpaceCollection();
		}

		internal GARSALIX.Components.PDF4NET.PDFDocument ParentDocument
		{
			get
			{
				return parentDocument;
			}
			set
			{
				parentDocument = value;
			}
		}

		public GARSALIX.Components.PDF4NET.Graphics.ColorSpaces.PDFSeparationColorSpaceCollection Separations
		{
			get
			{
				return separations;
			}
		}

		internal override void pdf4net_symbol00003(Stream pdfStream, ref int flags)
		{
			int i;
			for(i = 0; i < separations.Count; i++)
			{
				// Each separation gets parentDocument only while it is processed and is reset to
				// null afterwards.
				separations[i].pdf4net_symbol00001(parentDocument);
				separations[i].pdf4net_symbol00003(pdfStream, ref flags);
				separations[i].pdf4net_symbol00001((GARSALIX.Components.PDF4NET.PDFDocument)null);
			}
	
			base.pdf4net_symbol00003 (pdfStream, ref flags);

			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("{0} 0 obj\n<<", this.objectID);
		
			for(i = 0; i < separations.Count; i++)
			{
				// The colorant name passes through fbp before it is used as the key, and the
				// child's pdf4net_symbol00001() value becomes the referenced object number.
				sb.AppendFormat("/{0} {1} 0 R\n", global::pdf4net_symbol00003.pdf4net_symbol00004.fbp(separations[i].Colorant), ((GARSALIX.Components.PDF4NET.PDFBaseObject)separations[i]).pdf4net_symbol00001());				
			}
			
			sb.Append("endobj\n");

			this.writeStringToStream(pdfStream, sb.ToString());
		}

		internal override void pdf4net_symbol00004(Stream pdfStream)
		{
			int i;
			for(i = 0; i < separations.Count; i++)
			{
				separations[i].pdf4net_symbol00004(pdfStream);
			}
			
			base.pdf4net_symbol00004(pdfStream);
		}

		protected internal override void AssignObjectToFirstPage(int firstPageID)
		{
			// The base runs first, then every separation is given the same firstPageID.
			base.AssignObjectToFirstPage(firstPageID);
			for(int i = 0; i < separations.Count; i++)
			{
				this.separations[i].AssignObjectToFirstPage(firstPageID);
			}
		}

		protected internal override void AssignObjectID(int saveSessionID, ref long pdfObjectID, int assignMode)
		{
			// With mode 2 this is true when the object is not a first-page object, with mode 1
			// only when it is one, with mode 0 always, and with any other mode false.
			bool subObjectOnly = assignMode == 2?!IsFirstPageObject(saveSessionID):assignMode == 1 && IsFirstPageObject(saveSessionID) || assignMode == 0;
		
			// The session check keeps children from being numbered twice when this dictionary has
			// already been given an ID in this session.
			if(subObjectOnly && this.assignSessionID != saveSessionID)
			{
				for(int i = 0; i < separations.Count; i++)
				{
					separations[i].AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
				}
			}

			base.AssignObjectID (saveSessionID, ref pdfObjectID, assignMode);
		}

		protected internal override void SaveObject(GARSALIX.Components.PDF4NET.PDFDocument doc, Stream pdfStream)
		{
			// An object already saved for this document returns at once, so children and the
			// dictionary are written only once.
			if(this.IsSaved(doc.pdf4net_symbol00001()))
				return;
			
			int i;
			for(i = 0; i < separations.Count; i++)
			{
				separations[i].SaveObject(doc, pdfStream);
			}
			base.SaveObject(doc, pdfStream);

			//now lets write down entire object;
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("{0} 0 obj\n<<", this.objectID);
		
			for(i = 0; i < separations.Count; i++)
			{
				sb.AppendFormat("/{0} {1} 0 R\n", global::pdf4net_symbol00003.pdf4net_symbol00004.fbp(separations[i].Colorant), ((GARSALIX.Components.PDF4NET.PDFBaseObject)separations[i]).pdf4net_symbol00001());				
			}
			
			sb.Append("endobj\n");
			// The recorded length is end minus begin; for example, a start at 1000 and an end at
			// 1085 give 85 bytes.
			long objectBeginOffset = pdfStream.Position;
			this.WriteObjectToStream(pdfStream, sb);
			long objectEndOffset = pdfStream.Position;

			//add xref entry for object
			doc.pdf4net_symbol00001
				(objectID, objectEndOffset-objectBeginOffset);
		}
	}
}
