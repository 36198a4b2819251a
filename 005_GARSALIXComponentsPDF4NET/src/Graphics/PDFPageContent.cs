/*
 * Wraps a page dictionary as a form XObject so the page's drawing can be handled as one stream.
 * The constructor gives the stream a form subtype and a unique name. LoadPageContent then gathers
 * /Contents, copies /Group and /Resources, and derives /BBox and /Matrix from the crop box and
 * /Rotate. It also stores the unrotated source size under private keys, which Width and Height
 * read back, so those properties depend on the constructor having run LoadPageContent.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;


namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents the content of a PDF page.
	/// </summary>
	public class PDFPageContent : PDFFormXObject
	{
		/// <summary>
		/// Constructs the instance
		/// </summary>
		/// <param name="pageDictionary">the page dictionary (owner of the object)</param>
		internal PDFPageContent(PDFCosDictionary pageDictionary)
			:base(new PDFCosStream())
		{
            // The "N" format gives 32 hex digits without hyphens, so each instance gets a distinct
            // alphanumeric name suffix.
            System.Guid myGuid = Guid.NewGuid();
            string myGuidString = myGuid.ToString("N").ToUpper();
            this.ContentStreamContainer[PDFNames.Subtype] = PDFNames.Form;
            this.ContentStreamContainer[PDFNames.Name] = new PDFCosName("/PageContent_" + myGuidString);
            LoadPageContent(pageDictionary);
        }

        /// <summary>
        /// /Contents is first turned into an array, so a single stream, an array of streams and a
        /// missing or empty entry all follow one path below; the missing or empty case becomes one
        /// empty stream.
        /// </summary>
        private void LoadPageContent(PDFCosDictionary pageDictionary)
        {
			PDFCosArray contentArray = null;
            PDFCosStream content = pageDictionary[PDFNames.Contents] as PDFCosStream;
            if (content == null)
            {
                contentArray = pageDictionary[PDFNames.Contents] as PDFCosArray;
                if (contentArray == null || contentArray.Length == 0)
                {
                    contentArray = new PDFCosArray();
                    contentArray.Add(new PDFCosStream());
                }
            }
            else
            {
                contentArray = new PDFCosArray();
                contentArray.Add(content);
            }

			PDFCosArray mediaBox = pageDictionary[PDFNames.MediaBox] as PDFCosArray;

		    // A missing crop box falls back to the media box, so the bounds below come from
		    // whichever box the page has.
		    PDFCosArray cropBox = pageDictionary[PDFNames.CropBox] as PDFCosArray;
            if (cropBox == null)
                cropBox = mediaBox; // will be used as a BBox



		    PDFCosStream contentStream = ContentStreamContainer as PDFCosStream;
			contentStream[PDFNames.Type] = PDFNames.XObject;
			contentStream[PDFNames.Subtype] = PDFNames.Form;
			contentStream[PDFNames.BBox] = cropBox;
			contentStream[PDFNames.Group] = pageDictionary[PDFNames.Group];
			
			// If the page has the contents divided into multiple contents (in order to reduce the system memory, 
			// the content of the page can be split at whitespace between operators. And it needs to combine the 
			// stream contents to the one. 

			if (contentArray.Length > 1)
			{
				// Several parts are joined into a fresh block stream from their decoded bytes,
				// with a space after each so the last token of one part cannot fuse with the first
				// token of the next.
				contentStream.InternalStream = new PDFBlockStream();

			    for (int i=0; i<contentArray.Length; i++)
			    {
			        content = contentArray[i] as PDFCosStream;
			        content.DecodedStream.WriteTo(contentStream.InternalStream);
                    contentStream.InternalStream.WriteByte((byte)'\x0020');
                }

                // The joined data is decoded, so it goes through Filter.ConnectQueue and is
                // labelled FlateDecode; a single part instead reuses its raw stream and its own
                // /Filter.
                contentStream.InternalStream = Filter.ConnectQueue(contentStream.InternalStream);
                contentStream[PDFNames.Filter] = PDFNames.FlateDecode;
            }
            else
            {
                contentStream.InternalStream = (contentArray[0] as PDFCosStream).InternalStream;
                contentStream[PDFNames.Filter] = (contentArray[0] as PDFCosStream)[PDFNames.Filter];
            }

            PDFCosDictionary resources = pageDictionary[PDFNames.Resources] as PDFCosDictionary;
			if (resources!=null)
				contentStream[PDFNames.Resources] = resources;

            // If both the rotation and crop box keys are present, the rotation transformation
            // is applied to the crop box to determine the effective crop box


            double x0 = cropBox.GetElementAsNumber(0);
            double y0 = cropBox.GetElementAsNumber(1);
            double x1 = cropBox.GetElementAsNumber(2);
            double y1 = cropBox.GetElementAsNumber(3);
			double[] bboxValues = new double[4];
			double[] matrixValues = null;

            bboxValues[0] = x0; 
            bboxValues[1] = y0;
            bboxValues[2] = x1;
            bboxValues[3] = y1;

            // Brings the rotation into 0..359: 450 becomes 90, and -90 % 360 is -90, to which 360
            // is added to give 270.
            int rotate = pageDictionary.RegisterWindow("/Rotate", 0);
            rotate = rotate % 360;
            if (rotate < 0)
                rotate += 360;

            // Each case moves the crop box to the origin. For 90, the matrix [0 -1 1 0 -y0 x1]
            // sends (x, y) to (y - y0, x1 - x), so (x0, y0) lands at (0, x1 - x0) and (x1, y1)
            // lands at (y1 - y0, 0); this is why width and height are swapped here and at 270.
            switch (rotate)
            {
                case 90:
                    // 90 degree
                    contentStream["/PDF4NET:SourceWidth"] = new PDFCosNumber(Math.Abs(y1 - y0));
                    contentStream["/PDF4NET:SourceHeight"] = new PDFCosNumber(Math.Abs(x1 - x0));

                    matrixValues = new double[6];
                    matrixValues[0] = 0;
                    matrixValues[1] = -1;
                    matrixValues[2] = 1;
                    matrixValues[3] = 0;
                    matrixValues[4] = -y0;
                    matrixValues[5] = x1;
                    break;

                // Sends (x, y) to (x1 - x, y1 - y), so the corner (x1, y1) becomes the origin.
                case 180:
                    // 180 degree
                    contentStream["/PDF4NET:SourceWidth"] = new PDFCosNumber(Math.Abs(x1 - x0));
                    contentStream["/PDF4NET:SourceHeight"] = new PDFCosNumber(Math.Abs(y1 - y0));

                    matrixValues = new double[6];
                    matrixValues[0] = -1;
                    matrixValues[1] = 0;
                    matrixValues[2] = 0;
                    matrixValues[3] = -1;
                    matrixValues[4] = x1;    
                    matrixValues[5] = y1;
                    break;
                // Sends (x, y) to (y1 - y, x - x0).
                case 270:
                    // -90 degree
                    contentStream["/PDF4NET:SourceWidth"] = new PDFCosNumber(Math.Abs(y1 - y0));
                    contentStream["/PDF4NET:SourceHeight"] = new PDFCosNumber(Math.Abs(x1 - x0));
                    matrixValues = new double[6];
                    matrixValues[0] = 0;
                    matrixValues[1] = 1;
                    matrixValues[2] = -1;
                    matrixValues[3] = 0;
                    matrixValues[4] = y1;
                    matrixValues[5] = -x0;
                    break;
                // Example: the crop box [10 20 210 320] gives width 200, height 300 and a shift of
                // (-10, -20).
                case 0:
                    // no rotation
                    contentStream["/PDF4NET:SourceWidth"] = new PDFCosNumber(Math.Abs(x1 - x0));
                    contentStream["/PDF4NET:SourceHeight"] = new PDFCosNumber(Math.Abs(y1 - y0));
                    matrixValues = new double[6];
                    matrixValues[0] = 1;
                    matrixValues[1] = 0;
                    matrixValues[2] = 0;
                    matrixValues[3] = 1;
                    matrixValues[4] = -x0;
                    matrixValues[5] = -y0;
                    break;
            }

			// Replaces the crop box array set earlier with a new array holding the same four
			// numbers.
			contentStream[PDFNames.BBox] = new PDFCosArray(bboxValues);
			contentStream[PDFNames.Matrix] = new PDFCosArray(matrixValues);
        }

       
		/// <summary>
		/// The width of the page
		/// </summary>
		public override double Width
		{
			get
			{
				// Returns the width written by LoadPageContent, already swapped for 90 and 270
				// degree pages, and passes 0.0 to ProcessStub as the fallback.
				return contentStreamContainer.ProcessStub("/PDF4NET:SourceWidth", 0.0);
			}
		}


		/// <summary>
		/// The height of the page
		/// </summary>
		public override double Height
		{
			get
			{
                // Also swapped for 90 and 270 degree pages.
                return contentStreamContainer.ProcessStub("/PDF4NET:SourceHeight", 0.0);
			}
		}

		/// <summary>
		/// Stays null until internal code assigns it through the internal setter.
		/// </summary>
		private PDFSeparationInfo separationInfo = null;

		/// <summary>
		/// Gets the separation information of the page
		/// </summary>
		public PDFSeparationInfo SeparationInfo
		{
			get
			{
				return separationInfo;
			}
			internal set
			{
				separationInfo = value;
			}
		}
	}
}
