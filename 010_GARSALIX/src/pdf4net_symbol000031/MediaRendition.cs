/*
 * Writes a media rendition PDF dictionary (/S /MR). The dictionary may name a file, reference a
 * caption media clip object and carry play parameters. Most overrides forward to the caption clip
 * before calling the base class, so the clip is numbered, drawn or saved ahead of this object.
 * AssignObjectToFirstPage is the exception and calls the base first. Drawing(stream, ref count)
 * and SaveObject build identical dictionary text. SaveObject also returns early for an already
 * saved object and records the number of bytes it wrote.
 */
using System.IO;
using System.CodeDom;
using System.Security.Cryptography;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.ColorSpaces;
using GARSALIX.Components.PDF4NET.Graphics;

using MediaClip = global::pdf4net_symbol00010.pdf4net_symbol00008;
using TextStringEncoder = global::pdf4net_symbol00003.pdf4net_symbol00004;

namespace pdf4net_symbol000031
{
	internal class MediaRendition : GARSALIX.Components.PDF4NET.PDFObject
	{
		/// <summary>
		/// Defaults to 0, and any value of 0 or more makes the writers emit /P. Only a negative
		/// value with ShowControlBar false leaves /P out.
		/// </summary>
		private float minDurationPlayTime;

		#region " Fields "

		/// <summary>
		/// An empty string leaves the /N entry out of the dictionary.
		/// </summary>
		protected string fileSpecifications = "";
		protected PDFDocument document = null;
		/// <summary>
		/// The constructor sets a new clip. Setting this to null skips every forwarded call and the
		/// /C reference.
		/// </summary>
		protected MediaClip captionReference = null;

		private bool showControlBar = false;

		#endregion

		#region " Constructors "

		public MediaRendition()
		{
			captionReference = new MediaClip();
			showControlBar = false;
		}

		#endregion

		#region " Properties "

		#region "    File Specification Properties "

		public string FileSpecifications
		{
			get { return fileSpecifications; }
			set { fileSpecifications = value; }
		}
		#endregion
		#region " Base properties "

		public PDFDocument Document
		{
			get { return document; }
			set { document = value; }
		}

		public MediaClip CaptionReference
		{
			get { return captionReference; }
			set { captionReference = value; }
		}
		#endregion
		#region " Rendition Properties "

		public bool ShowControlBar
		{
			get { return showControlBar; }
			set { showControlBar = value; }
		}

		public float MinDurationPlayTime
		{
			get { return minDurationPlayTime; }
			set { minDurationPlayTime = value; }
		}
		#endregion
		#endregion

		#region " Methods "

		protected internal override void AssignObjectToFirstPage(int firstPageID)
		{
			base.AssignObjectToFirstPage(firstPageID);
			if (captionReference != null)
			{
				captionReference.AssignObjectToFirstPage(firstPageID);
			}
		}

		/// <summary>
		/// The caption clip updates count before the base class does.
		/// </summary>
		internal override void Drawing(ref int count)
		{
			if (captionReference != null)
			{
				captionReference.Drawing(ref count);
			}
			base.Drawing(ref count);
		}

		internal override void Drawing(Stream stream, ref int count)
		{
			if (captionReference != null)
			{
				// Gives the clip this rendition's document before the clip draws itself.
				captionReference.Document = document;
				captionReference.Drawing(stream, ref count);
			}
			base.Drawing(stream, ref count);

			System.Text.StringBuilder pdfString = new System.Text.StringBuilder();
			pdfString.AppendFormat("{0} 0 obj\n<<\n/S /MR\n", this.objectID);
			if (fileSpecifications != "")
			{
				// The name is encoded as UTF-16 big-endian with a leading U+FEFF byte order mark,
				// then passed to EncryptString with this object's ID and generation 0. Document
				// must be set whenever FileSpecifications is non-empty.
				pdfString.AppendFormat("/N {0}\n", TextStringEncoder.EncryptString(document.SecurityManager, (int)this.objectID, 0, System.Text.Encoding.BigEndianUnicode.GetBytes("\uFEFF" + fileSpecifications)));
			}
			if (captionReference != null)
			{
				pdfString.AppendFormat("/C {0} 0 R\n", captionReference.ID);
			}
			// Example: ShowControlBar true and 2.5 seconds give /P <</BE <</C true/D <</S /T /T
			// <</S /S /V 2.5>>>>>>>>. The invariant culture and the 0.#### format keep a dot as
			// the separator and at most four decimals.
			if (showControlBar || minDurationPlayTime >= 0)
			{
				pdfString.Append("/P <</BE <<");
				if (showControlBar) { pdfString.Append("/C true"); }
				// Exactly zero selects the /S /F duration form instead of a timespan in seconds.
				if (minDurationPlayTime == 0) { pdfString.Append("/D <</S /F>>"); }
				else { pdfString.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "/D <</S /T /T <</S /S /V {0:0.####}>>>>", minDurationPlayTime); }
				pdfString.Append(">>>>\n");
			}
			pdfString.Append(">>\nendobj\n");
			writeStringToStream(stream, pdfString.ToString());
		}

		internal override void Export2Bitmap(Stream stream)
		{
			if (captionReference != null)
			{
				captionReference.Export2Bitmap(stream);
			}
			base.Export2Bitmap(stream);
		}

		/// <summary>
		/// The clip gets its ID before this object does, so the ID exists when the /C reference is
		/// written.
		/// </summary>
		protected internal override void AssignObjectID(int saveSessionID, ref long pdfObjectID,
			int assignMode)
		{
			if (captionReference != null)
			{
				captionReference.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			}
			base.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
		}

		protected internal override void SaveObject(PDFDocument doc, Stream pdfStream)
		{
			// Returns at once when the data reader marks this object as saved, so a repeated call
			// writes nothing.
			if (base.IsSaved(doc.DataReader)) return;
			if (captionReference != null)
			{
				captionReference.SaveObject(doc, pdfStream);
			}
			base.SaveObject(doc, pdfStream);

			System.Text.StringBuilder pdfString = new System.Text.StringBuilder();
			pdfString.AppendFormat("{0} 0 obj\n<<\n/S /MR\n", this.objectID);
			if (fileSpecifications != "")
			{
				pdfString.AppendFormat("/N {0}\n", TextStringEncoder.EncryptString(doc.SecurityManager, (int)this.objectID, 0, System.Text.Encoding.BigEndianUnicode.GetBytes("\uFEFF" + fileSpecifications)));
			}
			if (captionReference != null)
			{
				pdfString.AppendFormat("/C {0} 0 R\n", captionReference.ID);
			}
			if (showControlBar || minDurationPlayTime >= 0)
			{
				pdfString.Append("/P <</BE <<");
				if (showControlBar) { pdfString.Append("/C true"); }
				if (minDurationPlayTime == 0) { pdfString.Append("/D <</S /F>>"); }
				else { pdfString.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "/D <</S /T /T <</S /S /V {0:0.####}>>>>", minDurationPlayTime); }
				pdfString.Append(">>>>\n");
			}
			pdfString.Append(">>\nendobj\n");

			// The recorded size is the byte distance between the stream positions before and after
			// WriteObjectToStream.
			long length = pdfStream.Position;
			WriteObjectToStream(pdfStream, pdfString);
			long lastPosition = pdfStream.Position;

			doc.SetObjectSize(this.objectID, lastPosition - length);
		}

		#endregion
	}
}
