namespace pdf4net_symbol00008
{
	using System;
	using System.IO;
	using System.Text;
	using System.Globalization;
	using GARSALIX.Components.PDF4NET;
	using GARSALIX.Components.PDF4NET.PDFFile;
	using GARSALIX.Components.PDF4NET.Actions;

	/// <summary>
	/// Graphics-state dictionary writer; -1 (or an empty blend) marks an entry as unset, so it is
	/// left out of the written dictionary.
	/// </summary>
	internal class pdf4net_symbol00002 : PDFImportedObject
	{
		private int width = -1;
		private string blend = "";
		private float opacity = -1;
		private int mode = -1;

		// When a PNG file has soft masking rules, a soft mask object is saved in the PDF file.
		private global::pdf4net_symbol00010.pdf4net_symbol000061 softMask = null;

		public pdf4net_symbol00002()
		{
		}

		public int Width
		{
			get
			{
				return width;
			}
			set
			{
				width = value;
			}
		}

		public string Blend
		{
			get
			{
				return blend;
			}
			set
			{
				blend = value;
			}
		}

		public float Opacity
		{
			get
			{
				return opacity;
			}
			set
			{
				opacity = value;
			}
		}

		public int Mode
		{
			get
			{
				return mode;
			}
			set
			{
				mode = value;
			}
		}

		public global::pdf4net_symbol00010.pdf4net_symbol000061 SoftMask
		{
			get
			{
				return softMask;
			}
			set
			{
				softMask = value;
			}
		}

		internal override void pdf4net_symbol00003(Stream stream, ref int objectCount)
		{
			// Skip objects already written to this stream, so that objects with the same ID are not written twice.
			if (isObjectSaved && (object)lastSaveObjectStream == (object)stream)
				return;

			// Saves the soft mask first if it exists.
			if (softMask != null)
			{
				// The mask is given the document only for the duration of its own write and
				// detached again afterwards.
				softMask.pdf4net_symbol00006(document);
				softMask.pdf4net_symbol00003(stream, ref objectCount);
				softMask.pdf4net_symbol00006(null);
			}

			// The soft mask is written before this dictionary, so its object precedes the /F
			// reference that points to it.
			base.pdf4net_symbol00003(stream, ref objectCount);

			// Each line of the object ends with "\n".
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("{0} 0 obj\n<<\n", objectID);
			// A width of exactly -1 cannot be written; any other value, including negatives, is
			// emitted.
			if (width != -1) sb.AppendFormat("/W {0}\n", width);
			if (blend != "") sb.AppendFormat("/B {0}\n", blend);
			// Opacity is written with three decimals, so 0.5 becomes "0.500" and 0.12345 becomes
			// "0.123".
			if (opacity != -1) sb.AppendFormat(CultureInfo.InvariantCulture, "/O {0:0.000}\n", opacity);
			if (mode != -1) sb.AppendFormat("/M {0}\n", mode);

			if (softMask != null)
			{
				sb.AppendFormat("/F {0} 0 R\n", softMask.pdf4net_symbol00001());
			}

			sb.Append(">>\nendobj\n");
			writeStringToStream(stream, sb.ToString());

		}

		internal override void pdf4net_symbol00004(Stream stream)
		{
			if (softMask != null)
			{
				softMask.pdf4net_symbol00004(stream);
			}
			base.pdf4net_symbol00004(stream);
		}

		/// <summary>
		/// Returns how many extra objects this one brings in: one for an uncounted soft mask plus
		/// whatever the mask itself counts.
		/// </summary>
		internal override int pdf4net_symbol00005(Guid sessionGuid)
		{
			base.pdf4net_symbol00005(sessionGuid);
			int count = 0;

			if (softMask != null)
			{
				// A mask already counted in this session adds nothing, so a shared mask is counted
				// once.
				if (!softMask.eph(sessionGuid))
				{
					count++;
					count += softMask.pdf4net_symbol00005(sessionGuid);
				}
			}

			isObjectCounted = true;
			return count;
		}


		/// <summary>
		/// Specifies that an object belongs to a page which has first object
		/// </summary>
		/// <param name="firstPageID">
		/// PDFID of a page.
		/// </param>
		protected internal override void AssignObjectToFirstPage(int firstPageID)
		{
			base.AssignObjectToFirstPage(firstPageID);

			if (softMask != null)
			{
				softMask.AssignObjectToFirstPage(firstPageID);
			}

		}

		/// <summary>
		/// Assigns PDF ID to the inherited objects if exist.
		/// </summary>
		/// <remarks>
		/// This method is used internally to define that exact objects
		/// will be saved in the pdf-file. 
		/// </remarks>
		/// <param name="pdfObjectID">Current pdf object ID.</param>
		protected internal override void AssignObjectID(int saveSessionID, ref long pdfObjectID, int assignMode)
		{
			// When a PNG file has soft masking rules, a soft mask object is saved in the PDF file.
			if (softMask != null)
				softMask.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);

			base.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
		}

		/// <summary>
		/// Saves the object in the specified file stream.
		/// </summary>
		/// <param name="doc">PDFDocument owner of the stream where into the 
		/// object is saved.</param>
		/// <param name="pdfStream">Stream where saves the object.</param>
		protected internal override void SaveObject(PDFDocument doc, Stream pdfStream)
		{
			// Returns early when already saved for this document, so shared objects are written
			// once.
			if (IsSaved(doc.pdf4net_symbol00001()))
			{
				return;
			}

			// When a PNG file has soft masking rules, a soft mask object is saved in the PDF file.
			if (softMask != null)
			{
				softMask.SaveObject(doc, pdfStream);
			}

			base.SaveObject(doc, pdfStream);


			// Each line of the object ends with "\n".
			StringBuilder csStr = new StringBuilder();
			csStr.AppendFormat("{0} 0 obj\n<<\n", objectID);
			if (width != -1) csStr.AppendFormat("/W {0}\n", width);
			if (blend != "") csStr.AppendFormat("/B {0}\n", blend);
			if (opacity != -1) csStr.AppendFormat(CultureInfo.InvariantCulture, "/O {0:0.000}\n", opacity);
			if (mode != -1) csStr.AppendFormat("/M {0}\n", mode);
			if (softMask != null)
			{
				csStr.AppendFormat("/F {0} 0 R\n", softMask.pdf4net_symbol00001());
			}
			csStr.Append(">>\nendobj\n");

			// The byte length of the written object is recorded against its ID in the document.
			long startPosition = pdfStream.Position;

			this.WriteObjectToStream(pdfStream, csStr);

			long endPosition = pdfStream.Position;
			doc.pdf4net_symbol00001(objectID, endPosition - startPosition);
		}
	}

}
