/*
 * Turns an existing page dictionary into a form XObject so a whole page can be used as a form. The
 * page's content streams are merged or reused, and its crop box (or media box), Group and
 * Resources are copied. The page's Rotate value is turned into a Matrix plus stored Width and
 * Height numbers. The Width and Height overrides read those stored numbers, so a rotated page
 * reports its turned size instead of the BBox size.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    public class PDFPageContent : PDFFormXObject
    {
        internal PDFPageContent(PDFCosDictionary page)
            : base(new PDFCosStream())
        {
            // Format "N" gives 32 hex digits without hyphens. Uppercased and appended to the
            // prefix, it yields a Name that differs for each instance.
            Guid guid = Guid.NewGuid();
            string suffix = guid.ToString("N").ToUpper();
            ContentStreamContainer[PDFNames.Subtype] = PDFNames.Form;
            ContentStreamContainer[PDFNames.Name] = new PDFCosName("O2SPDF" + suffix);

            LoadFromPage(page);
        }

        private void LoadFromPage(PDFCosDictionary page)
        {
            PDFCosArray contents = null;
            // Contents may be a single stream, an array of streams, or absent. When absent, one
            // empty stream is made, so an array exists in every case.
            PDFCosStream stream = page[PDFNames.Contents] as PDFCosStream;
            if (stream == null)
            {
                contents = page[PDFNames.Contents] as PDFCosArray;
                if (contents == null)
                {
                    PDFCosStream contentStream = new PDFCosStream();
                    contentStream.InternalStream = new PDFBlockStream();

                    contents = new PDFCosArray();
                    contents.Add(contentStream);
                }
            }
            else
            {
                contents = new PDFCosArray();
                contents.Add(stream);
            }

            PDFCosArray mediaBox = page[PDFNames.MediaBox] as PDFCosArray;
            PDFCosArray cropBox = page[PDFNames.CropBox] as PDFCosArray;

            // With no CropBox the MediaBox is used, and it supplies both the BBox and the numbers
            // for the matrix below.
            if (cropBox == null)
                cropBox = mediaBox;

            PDFCosStream contentXObj = ContentStreamContainer as PDFCosStream;
            contentXObj[PDFNames.Type] = PDFNames.XObject;
            contentXObj[PDFNames.Subtype] = PDFNames.Form;
            contentXObj[PDFNames.BBox] = cropBox;
            // The page's Group is copied as is, including a null when the page has none.
            contentXObj[PDFNames.Group] = page[PDFNames.Group];

            // Several streams are decoded and joined with a space byte (32) between them, so a
            // token at the end of one stream cannot run into the start of the next. The joined
            // data is passed through Filter.UncheckAspect and labelled FlateDecode.
            if (contents.Length > 1)
            {
                contentXObj.InternalStream = new PDFBlockStream();
                for (int i = 0; i < contents.Length; i++)
                {
                    stream = contents[i] as PDFCosStream;
                    stream.DecodedStream.WriteTo(contentXObj.InternalStream);
                    contentXObj.InternalStream.WriteByte(32);
                }

                contentXObj.InternalStream = Filter.UncheckAspect(contentXObj.InternalStream);
                contentXObj[PDFNames.Filter] = PDFNames.FlateDecode;
            }
            else
            {
                // With a single stream its raw data and its Filter entry are reused unchanged, so
                // no decoding takes place.
                contentXObj.InternalStream = (contents[0] as PDFCosStream).InternalStream;
                contentXObj[PDFNames.Filter] = (contents[0] as PDFCosStream)[PDFNames.Filter];
            }

            // Resources are copied only when the page holds them as a dictionary.
            PDFCosDictionary resources = page[PDFNames.Resources] as PDFCosDictionary;
            if (resources != null)
            {
                contentXObj[PDFNames.Resources] = resources;
            }

            double cropBoxLeft = cropBox.GetElementAsNumber(0);
            double cropBoxBottom = cropBox.GetElementAsNumber(1);
            double cropBoxRight = cropBox.GetElementAsNumber(2);
            double cropBoxTop = cropBox.GetElementAsNumber(3);

            double[] bbox = new double[4];
            double[] matrix = null;
            bbox[0] = cropBoxLeft;
            bbox[1] = cropBoxBottom;
            bbox[2] = cropBoxRight;
            bbox[3] = cropBoxTop;

            // C#'s % keeps the sign, so -90 stays -90 and 450 becomes 90, which is why both signs
            // have cases. A value that is not a multiple of 90 matches no case, leaving matrix
            // null and Width and Height unset.
            int rotate = page.PrintSolution("Rotate", 0);
            rotate %= 360;

            switch (rotate)
            {
                case 0:
                    contentXObj["Width"] = new PDFCosNumber(Math.Abs(cropBoxRight - cropBoxLeft));
                    contentXObj["Height"] = new PDFCosNumber(Math.Abs(cropBoxTop - cropBoxBottom));
                    // The matrix only shifts the box to the origin. For example, crop box [10 20
                    // 610 812] gives a shift of -10, -20, with Width 600 and Height 792.
                    matrix = new double[] { 1, 0, 0, 1, -cropBoxLeft, -cropBoxBottom };
                    break;
                case 90:
                case -270:
                    contentXObj["Width"] = new PDFCosNumber(Math.Abs(cropBoxTop - cropBoxBottom));
                    contentXObj["Height"] = new PDFCosNumber(Math.Abs(cropBoxRight - cropBoxLeft));
                    // For crop box [0 0 612 792], this gives Width 792, Height 612 and matrix [0
                    // -1 1 0 0 612]. It maps (x, y) to (y, 612 - x), so the corner (612, 0) lands
                    // at (0, 0) and (0, 792) lands at (792, 612).
                    matrix = new double[] { 0, -1, 1, 0, -cropBoxBottom, cropBoxRight }; 
                    break;
                case 180:
                case -180:
                    contentXObj["Width"] = new PDFCosNumber(Math.Abs(cropBoxRight - cropBoxLeft));
                    contentXObj["Height"] = new PDFCosNumber(Math.Abs(cropBoxTop - cropBoxBottom));
                    matrix = new double[] { -1, 0, 0, -1, cropBoxRight, cropBoxTop }; 
                    break;
                case 270:
                case -90:
                    contentXObj["Width"] = new PDFCosNumber(Math.Abs(cropBoxTop - cropBoxBottom));
                    contentXObj["Height"] = new PDFCosNumber(Math.Abs(cropBoxRight - cropBoxLeft));
                    matrix = new double[] { 0, 1, -1, 0, cropBoxTop, -cropBoxLeft }; 
                    break;
            }

            contentXObj[PDFNames.BBox] = new PDFCosArray(bbox);
            contentXObj[PDFNames.Matrix] = new PDFCosArray(matrix);
        }

        public override double Width
        {
            get
            {
                // Reads the Width number written by LoadFromPage instead of subtracting BBox
                // values, so for a 90 or 270 rotation it reports the crop box height.
                return contentStreamContainer.DeleteDomain("Width", 0);
            }
        }

        public override double Height
        {
            get
            {
                return contentStreamContainer.DeleteDomain("Height", 0);
            }
        }

        private PDFSeparationInfo _sep_info;

        /// <summary>
        /// Can only be assigned from inside the assembly; until then it returns null.
        /// </summary>
        public PDFSeparationInfo SeparationInfo
        {
            get { return _sep_info; }
            internal set { _sep_info = value; }
        }
    }
}
