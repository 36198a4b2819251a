namespace pdf4net_symbol00005
{
	using System;
	using System.IO;
	using System.Text;
	using GARSALIX.Components.PDF4NET;
	using pdf4net_symbol00003;
	using GARSALIX.Components.PDF4NET.Graphics.ColorSpaces;

	/// <summary>
	/// Represents an image for clipping.
	/// </summary>
	internal class ad : PDFObject
	{
		private PDFDocument ownerDocument = null; // Used for saving and for the security manager

		private byte[] imageData = null;
		private PDFColorSpace alternateColorSpace;
		private byte colorComponents;
		private double[] range;

		public ad()
		{
			colorComponents = 3;
			alternateColorSpace = new PDFDeviceColorSpace(PDFDeviceColorSpaceType.Rgb);
		}

		internal PDFDocument Document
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
		/// <summary>
		/// Gets or sets the compressed image data.
		/// </summary>
		public byte[] ImageData
		{
			get
			{
				return imageData;
			}
			set
			{
				imageData = value;
			}
		}
		public PDFColorSpace AlternateColorSpace
		{
			get
			{
				return alternateColorSpace;
			}
			set
			{
				// The alternate color space can never be null, which the writers rely on.
				if (value == null)
				{
					throw new ArgumentNullException("AlternateColorSpace", "AlternateColorSpace cannot be null");
				}
				alternateColorSpace = value;
			}
		}
		public byte ColorComponents
		{
			get
			{
				return colorComponents;
			}
			set
			{
				// Only 1, 3 or 4 components are accepted; any other value throws and leaves the
				// previous count.
				switch (value)
				{
					case 1:
					case 3:
					case 4:
						colorComponents = value;
						return;
				}
				throw new ArgumentOutOfRangeException("ColorComponents", value, "ColorComponents must be 1, 3 or 4.");
			}
		}
		public double[] Range
		{
			get
			{
				return range;
			}
			set
			{
				range = value;
			}
		}

		internal override void pdf4net_symbol00003(Stream stream, ref int objectCount)
		{
			string strAlternate = "";
			PDFDeviceColorSpace cs = this.alternateColorSpace as PDFDeviceColorSpace;

			// A non-device color space is its own object and must be written first so the
			// reference below points to an existing object.
			if (cs == null)
			{
				// Not a device based color space: save the color space object first
				this.alternateColorSpace.pdf4net_symbol00001(this.ownerDocument);
				this.alternateColorSpace.pdf4net_symbol00003(stream, ref objectCount);
				this.alternateColorSpace.pdf4net_symbol00001(null);
				strAlternate = string.Format("{0} 0 R", this.alternateColorSpace.pdf4net_symbol00001());
			}
			else
			{
				// A device based color space, save its name
				strAlternate = cs.pdf4net_symbol00005();
			}

			// Global header
			base.pdf4net_symbol00003(stream, ref objectCount);

			const string strSubStreamPostfix = "\nendstream\nendobj\n";

			// Subs header
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("{0} 0 obj\n", this.objectID);
			sb.AppendFormat("<<\n/N {0}\n/Alternate {1}\n", this.colorComponents, strAlternate);
			if (this.range != null && this.range.Length > 0)
			{
				sb.Append("/Range [");
				for (int i = 0; i < this.range.Length; ++i)
				{
					// Range values use up to six decimals with trailing zeros dropped, so 1.0
					// becomes "1" and 0.1234567 becomes "0.123457".
					sb.AppendFormat("{0:0.######} ", this.range[i]);
				}
				sb.Append("]\n");
			}

			// Substream
			byte[] data;
			if (this.ownerDocument.UseCompression)
			{
				// The processed bytes are kept in a local copy, so imageData stays unprocessed.
				data = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(this.imageData, this.ownerDocument.SecurityManager, (int)this.objectID);
				// /Length must be taken after processing, since it counts the bytes actually
				// written to the stream.
				sb.AppendFormat("/Length {0}\n/Filter /FlateDecode\n>>\nstream\n", data.Length);
			}
			else
			{
				data = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(this.ownerDocument.SecurityManager, (int)this.objectID, 0, imageData);
				sb.AppendFormat("/Length {0}\n>>\nstream\n", data.Length);
			}
			writeStringToStream(stream, sb.ToString());

			// Write substream
			stream.Write(data, 0, data.Length);
			writeStringToStream(stream, strSubStreamPostfix);
		}

		internal override void pdf4net_symbol00004(Stream stream)
		{
			if (!(this.alternateColorSpace is PDFDeviceColorSpace))
			{
				this.alternateColorSpace.pdf4net_symbol00004(stream);
			}
			base.pdf4net_symbol00004(stream);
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

			if (!(this.alternateColorSpace is PDFDeviceColorSpace))
			{
				this.alternateColorSpace.AssignObjectToFirstPage(firstPageID);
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
			// The alternate space only gets an ID when this object has not been assigned in this
			// session and matches the page mode: 0 all, 1 first-page objects, 2 the rest.
			if (assignSessionID != saveSessionID &&
				(assignMode == 0 || assignMode == 1 && IsFirstPageObject(saveSessionID) || assignMode == 2 && !IsFirstPageObject(saveSessionID)))
			{
				if (!(this.alternateColorSpace is PDFDeviceColorSpace))
				{
					this.alternateColorSpace.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
				}
			}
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
			if (IsSaved(doc.pdf4net_symbol00001()))
				return;

			string str = "";

			// Device color spaces are written inline by name; other spaces are saved as their own
			// objects and referenced.
			if (!(this.alternateColorSpace is PDFDeviceColorSpace))
			{
				this.alternateColorSpace.SaveObject(doc, pdfStream);
				str = string.Format("{0} 0 R", this.alternateColorSpace.pdf4net_symbol00001());
			}
			else
			{
				PDFDeviceColorSpace cs = this.alternateColorSpace as PDFDeviceColorSpace;
				str = cs.pdf4net_symbol00005();
			}

			base.SaveObject(doc, pdfStream);

			const string trailer = "\nendstream\nendobj\n";

			// PDF file format requirement: each line ends with a \n
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("{0} 0 obj\n<<\n/N {1}\n/Alternate {2}\n", this.objectID, this.colorComponents, str);
			if (this.range != null && this.range.Length > 0)
			{
				sb.Append("/Range [");
				for (int i = 0; i < this.range.Length; i++)
				{
					sb.AppendFormat("{0:0.######} ", this.range[i]);
				}
				sb.Append("]\n");
			}

			// Here the filter is written as an array, unlike the single name used by the other
			// writer; both hold FlateDecode.
			byte[] data;
			if (doc.UseCompression)
			{
				data = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(imageData, doc.SecurityManager, (int)this.objectID);
				sb.AppendFormat("/Length {0}\n/Filter [/FlateDecode]\n>>\nstream\n", data.Length);
			}
			else
			{
				data = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(doc.SecurityManager, (int)this.objectID, 0, imageData);
				sb.AppendFormat("/Length {0}\n>>\nstream\n", data.Length);
			}

			// The recorded size covers the dictionary, the stream data and the trailer.
			long startPosition = pdfStream.Position;
			this.WriteObjectToStream(pdfStream, sb);
			pdfStream.Write(data, 0, data.Length);
			this.WriteObjectToStream(pdfStream, trailer);

			long endPosition = pdfStream.Position;
			doc.pdf4net_symbol00001(objectID, endPosition - startPosition);
		}

	}
}
