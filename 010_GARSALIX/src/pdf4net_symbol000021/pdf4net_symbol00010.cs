/*
 * Holds four preformatted values from imported rich media content and writes them back as one
 * dictionary. The write happens either through pdf4net_symbol00003 on a bare stream or through
 * SaveObject, which also reports the written length to the document. Each value is placed verbatim
 * after a fixed key, and empty values are left out.
 */
using System.IO;
using System.Text;

using GARSALIX.Components.PDF4NET.PDFFile;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;

using pdf4net_symbol00003;
using pdf4net_symbol00010;

namespace pdf4net_symbol000021
{
	/// <summary>
	/// Summary description for PDFImportedRichMediaContent.
	/// </summary>
	internal class pdf4net_symbol00010 : PDFImportedObject
	{
		#region Constructor
		public pdf4net_symbol00010() : base()
		{
		}

		#endregion  Constructor 

		#region Configurations: ExportData //[ Implementation

		/// <summary>
		/// Written as /Export &lt;&lt;/ExportState value&gt;&gt;. Nothing encodes it, so the string
		/// itself must already be valid PDF syntax.
		/// </summary>
		private string strExportData = "";

		public string ExportData
		{
			get 
			{
				return strExportData;
			}
			set 
			{
				strExportData = value;
			}
		}
		#endregion Configurations: ExportData

		#region Assets: AssetsNames //[ Implementation

		/// <summary>
		/// Written as /Print &lt;&lt;/PrintState value&gt;&gt;.
		/// </summary>
		private string strAssetsNames = "";

		public string AssetsNames
		{
			get 
			{
				return strAssetsNames;
			}
			set 
			{
				strAssetsNames = value;
			}
		}
		#endregion Assets: AssetsNames

		#region Assets: AssetsEmbedded //[ Implementation

		/// <summary>
		/// Written as /View &lt;&lt;/ViewState value&gt;&gt;.
		/// </summary>
		private string strAssetsEmbedded = "";

		public string AssetsEmbedded
		{
			get 
			{
				return strAssetsEmbedded;
			}
			set 
			{
				strAssetsEmbedded = value;
			}
		}
		#endregion Assets: AssetsEmbedded

		#region Assets: AssetsExtern //[ Implementation

		/// <summary>
		/// Written as /PageElement &lt;&lt;/Subtype value&gt;&gt;.
		/// </summary>
		private string strAssetsExtern = "";

		public string AssetsExtern
		{
			get 
			{
				return strAssetsExtern;
			}
			set 
			{
				strAssetsExtern = value;
			}
		}
		#endregion Assets: AssetsExtern

		#region Internals
		internal override void pdf4net_symbol00003 (Stream stream, ref int objectCount)
		{
			// If this resource is already parsed on this stream, exit
			if (this.isObjectSaved && lastSaveObjectStream == stream)
			{
				return;
			}

			// First parse the base object
			base.pdf4net_symbol00003 (stream, ref objectCount);

			StringBuilder builder = new StringBuilder();
			// No newline follows <<, so the entries run together. With only ExportData set, the
			// body reads <</Export <</ExportState value>>>>.
			builder.AppendFormat ("{0} 0 obj\n<<", objectID);
			if (strExportData != "")
			{
				builder.AppendFormat ("/Export <</ExportState {0}>>", strExportData);
			}
			if (strAssetsNames != "")
			{
				builder.AppendFormat ("/Print <</PrintState {0}>>", strAssetsNames);
			}
			if (strAssetsEmbedded != "")
			{
				builder.AppendFormat ("/View <</ViewState {0}>>", strAssetsEmbedded);
			}
			if (strAssetsExtern != "")
			{
				builder.AppendFormat ("/PageElement <</Subtype {0}>>", strAssetsExtern);
			}
			builder.Append (">>\nendobj\n");

			writeStringToStream (stream, builder.ToString());
		}

		internal override void pdf4net_symbol00004 (Stream stream)
		{
			// The guard uses isXrefSaved and lastSaveXrefStream inherited from the base, so a
			// repeated call on the same stream adds nothing.
			if (isXrefSaved && lastSaveXrefStream == stream)
			{
				return;
			}

			base.pdf4net_symbol00004 (stream);
		}

		/// <summary>
		/// Both overrides only delegate, since this dictionary holds no references to other
		/// objects.
		/// </summary>
		protected internal override void AssignObjectToFirstPage (int firstPageID)
		{
			base.AssignObjectToFirstPage (firstPageID);
		}

		protected internal override void AssignObjectID (int saveSessionID, ref long pdfObjectID, int assignMode)
		{
			base.AssignObjectID (saveSessionID, ref pdfObjectID, assignMode);
		}
		protected internal override void SaveObject(PDFDocument doc, Stream pdfStream)
		{
			// If this resource is already saved on this stream, exit
			if (this.IsSaved(doc.pdf4net_symbol00001()))
			{
				return;
			}

			// Save the base object
			base.SaveObject(doc, pdfStream);

			StringBuilder builder2 = new StringBuilder();
			builder2.AppendFormat ("{0} 0 obj\n<<", objectID);
			if (strExportData != "")
			{
				builder2.AppendFormat ("/Export <</ExportState {0}>>", strExportData);
			}
			if (strAssetsNames != "")
			{
				builder2.AppendFormat ("/Print <</PrintState {0}>>", strAssetsNames);
			}
			if (strAssetsEmbedded != "")
			{
				builder2.AppendFormat ("/View <</ViewState {0}>>", strAssetsEmbedded);
			}
			if (strAssetsExtern != "")
			{
				builder2.AppendFormat ("/PageElement <</Subtype {0}>>", strAssetsExtern);
			}
			builder2.Append (">>\nendobj\n"); 
			long position1 = pdfStream.Position;
			WriteObjectToStream (pdfStream, builder2);
			long position2 = pdfStream.Position;
			// Save XREF data
			doc.pdf4net_symbol00001 (objectID, (position2 - position1));
		}

		#endregion Internals
	}

}
