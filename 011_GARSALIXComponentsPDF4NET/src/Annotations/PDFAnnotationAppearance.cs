/*
 * Provides a form XObject used as an annotation's appearance, built either at a given size or
 * around an existing COS stream. Setting its rotation angle writes the stream's Matrix entry,
 * derived from the stored BBox.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core.Exceptions;
using GARSALIX.Components.PDF4NET.Core.IO;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// This class represents appearance of PDF annotations.
    /// </summary>
    public class PDFAnnotationAppearance : PDFFormXObject
    {
        /// <summary>
        /// Creates new annotation appearance with given width and height in points.
        /// </summary>
        /// <param name="width">
        /// Width of appearance in points.
        /// </param>
        /// <param name="height">
        /// Height of appearance in points.
        /// </param>
        public PDFAnnotationAppearance( double width, double height )
            : base(width, height)
        {
        }

        /// <summary>
        /// Wraps an existing stream rather than creating a new one.
        /// </summary>
        internal PDFAnnotationAppearance(PDFCosStream lastHandler) :
            base(lastHandler)
        {
        }

        internal virtual int SortPartition
        {
            // Returns 0 regardless of any value set.
            get
            {
                return 0;

            }
            set
            {
                // BBox is read as lower-left x, lower-left y, upper-right x, upper-right y.
                double[] rect = (double[])(ContentStreamContainer[PDFNames.BBox] as PDFCosArray).Search();
                double[] m = null;

                switch (value)
                {
                    case 0:
                        // Only translates: BBox [10 20 110 70] shifts by (-10, -20) to the origin.
                        m = new double[] { 1, 0, 0, 1, -rect[0], -rect[1] };
                        break;
                    case 90:
                    case -270:
                        // Maps x' = ury - y, y' = x - llx, so BBox [10 20 110 70] lands on 0..50
                        // by 0..100.
                        m = new double[] { 0, 1, -1, 0, rect[3], -rect[0] };
                        break;
                    case 180:
                    case -180:
                        m = new double[] { -1, 0, 0, -1, rect[2], rect[3] };
                        break;
                    case 270:
                    case -90:
                        m = new double[] { 0, -1, 1, 0, -rect[1], rect[2] };
                        break;
                }

                ContentStreamContainer[PDFNames.Matrix] = new PDFCosArray(m);
            }
        }
    }
}
