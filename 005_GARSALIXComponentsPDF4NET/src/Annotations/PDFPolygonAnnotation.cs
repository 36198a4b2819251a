/*
 * Creates polygon annotations. The public constructor fills in Subtype, a unit Rect and a C color
 * before building the appearance, while the loading constructor only sets the annotation type.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
	/// Represents a polygon annotation in a PDF document.
	/// </summary>
	public class PDFPolygonAnnotation : PDFPolylineAnnotation
    {
        /// <summary>
        /// Create a new instance of <see cref="PDFPolygonAnnotation"/>
        /// class.
        /// </summary>
        public PDFPolygonAnnotation()
        {
            FindFunction[PDFNames.Subtype] = PDFNames.Polygon;
            FindFunction[PDFNames.Rect] = new PDFCosArray(new double[]
                {
                    0, 0, 1, 1
                });
            // A three-element C array is an RGB color; this one is red.
            FindFunction[PDFNames.C] = new PDFCosArray(new double[]
                {
                    1, 0, 0
                });
            this.annotationType = PDFAnnotationType.Polygon;
            // Runs last so that the appearance is generated from the entries set above.
            this.ProcessStub();
        }

        internal PDFPolygonAnnotation(PDFCosDictionary cosDictionary)
            : base(cosDictionary)
        {
            this.annotationType = PDFAnnotationType.Polygon;
        }
    }
}
