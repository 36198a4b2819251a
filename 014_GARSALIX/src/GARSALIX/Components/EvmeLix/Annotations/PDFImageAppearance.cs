/*
 * Holds a bitmap as an annotation appearance and keeps a form XObject built from it in step with
 * the image. Setting the image rebuilds or clears that XObject. Setting the rotation rewrites the
 * appearance's /Matrix so the rotated /BBox lands back at the origin, then drops any cached
 * rendering so it is redrawn.
 */
using GARSALIX.Components.PDFEngine.PDFObjects;
using AnnotationAppearance;
using System.Drawing;
using PdfForms;

namespace GARSALIX.Components.EvmeLix.Annotations
{
    /// <summary>
    /// Represents annotation appearance which shows image
    /// </summary>
    public class PDFImageAppearance : PDFAnnotationAppearance
    {
        private Bitmap image;

        /// <summary>
        /// Initializes a new instance of the ImageAppearance class
        /// </summary>
        public PDFImageAppearance()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ImageAppearance class with the specified image
        /// </summary>
        /// <param name="image"></param>
        public PDFImageAppearance(Bitmap image)
        {
            Image = image;
        }

        /// <summary>
        /// Gets/sets image asociated with an annotation. Annotation shows this image.
        /// </summary>
        public Bitmap Image
        {
            get { return this.image; }
            set
            {
                if (this.image != value)
                {
                    this.image = value;
                    if (this.image != null)
                    {
                        // The appearance stream is regenerated from the new bitmap on every change
                        // of image, so the XObject never shows a stale picture.
                        formXObject = new FormXObject(global::PdfAppearance.AnnotationAppearance.CreateImageStampAppearance(this.image, 0x00));
                    }
                    else
                        formXObject = null;
                    
                    // The notification is raised only when the bitmap reference changes, including
                    // a change to null.
                    NotifyPropertyChanged("Image");
                }
            }
        }

        internal override PDFRotationMode Rotation
        {
            set
            {
                // The /BBox values are read as [llx, lly, urx, ury] and feed the translation part
                // of each matrix below.
                double[] points = (GetCosObject().Dictionary["/BBox"] as PDFArray).ToFloatArray();
                double[] matrixValues = null;

                // Each matrix turns the box and shifts it so that its lower-left corner sits at
                // the origin. For a BBox of [0 0 100 50] at 90 degrees, a point (x, y) maps to (50
                // - y, x), so the result covers 0..50 by 0..100.
                switch(value)
                {
                    case PDFRotationMode.Rotate0Degrees:
                        matrixValues = new double[] { 1, 0, 0, 1, -points[0], -points[1] };
                        break;

                    case PDFRotationMode.Rotate90Degrees:
                        matrixValues = new double[] { 0, 1, -1, 0, points[3], -points[0] };
                        break;

                    case PDFRotationMode.Rotate180Degrees:
                        matrixValues = new double[] { -1, 0, 0, -1, points[2], points[3] };
                        break;

                    case PDFRotationMode.Rotate270Degrees:
                        matrixValues = new double[] { 0, -1, 1, 0, -points[1], points[2] };
                        break;
                }

                GetCosObject().Dictionary.SetNumberArray("/Matrix", matrixValues);
                // A cached rendering would still show the old orientation, so it is cleared to
                // force a fresh render with the new matrix.
                if (GetCosObject().RenderedMetafile != null)
                {
                    GetCosObject().SetRenderedMetafile(null);

                }
                
            }
        } 
    }
}
