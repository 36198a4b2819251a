using System.IO;
using System.Text;
using GARSALIX.Components.PDF4NET;
using PdfGraphicStates;

namespace PdfRenditions
{
	/// <summary>
	/// Media rendition object that refers to a media clip.
	/// </summary>
	internal class MarkedInformation : PDFObject
	{
		/// <summary>
		/// The rendition name.
		/// </summary>
		protected string mediaName = "";

		/// <summary>
		/// The document reference.
		/// </summary>
		protected PDFDocument document = null;

		/// <summary>
		/// The media clip.
		/// </summary>
		protected MediaClipData mediaClipData = null;

		/// <summary>
		/// Ctor.
		/// </summary>
		public MarkedInformation () : base ()
		{
			// A new rendition always starts with an empty clip.
			mediaClipData = new MediaClipData ();
		}

		/// <summary>
		/// Gets or sets the rendition name.
		/// </summary>
		public string Name
		{
			get { return mediaName; }
			set { mediaName = value; }
		}

		/// <summary>
		/// Gets or sets the document.
		/// </summary>
		public PDFDocument Document 
		{
			get { return document; }
			set { document = value; }
		}

		/// <summary>
		/// Gets or sets the media clip.
		/// </summary>
		public MediaClipData MediaClipData
		{
			get { return mediaClipData; }
			set { mediaClipData = value; }
		}

		/// <summary>
		/// The clip gets its object ID before this object so it can be referenced by number.
		/// </summary>
		internal override void AssignObjectIDs (ref int newObjectID)
		{
			if (mediaClipData != null)
				mediaClipData.AssignObjectIDs (ref newObjectID);

			base.AssignObjectIDs (ref newObjectID);
		}

		internal override void Draw (Stream stream, ref int newObjectID)
		{
			// The clip is written before the rendition and takes the document so it can reach the
			// security manager.
			if (mediaClipData != null)
			{
				mediaClipData.Document = document;
				mediaClipData.Draw (stream, ref newObjectID);
			}

			base.Draw (stream, ref newObjectID);

			StringBuilder strBuilder = new StringBuilder ();
			// "/S /MR" marks this as a media rendition.
			strBuilder.AppendFormat ("{0} 0 obj\n<<\n/S /MR\n", objectID);

			// An empty name leaves out /N. Otherwise it is written as UTF-16BE with a byte order
			// mark and can be encrypted.
			if (mediaName != "")
				strBuilder.AppendFormat ("/N {0}\n", StringFunctions.ConvertBytesToHexString (document.SecurityManager, (int)objectID, 0, Encoding.BigEndianUnicode.GetBytes ("\xFEFF" + mediaName)));

			// The clip is linked by indirect reference, and its ID must already be assigned.
			if (mediaClipData != null)
				strBuilder.AppendFormat ("/C {0} 0 R\n", mediaClipData.ObjectID);

			strBuilder.Append (">>\nendobj\n");

			writeStringToStream (stream, strBuilder.ToString ());
		}

		/// <summary>
		/// Lets the clip finish writing before the rendition does.
		/// </summary>
		internal override void FinishDraw (Stream stream)
		{
			if (mediaClipData != null)
				mediaClipData.FinishDraw (stream);

			base.FinishDraw (stream);
		}
	}
}
