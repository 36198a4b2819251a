using System;
using System.Runtime.Serialization;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace GARSALIX.Components.EvmeLix.Annotations
{
    /// <summary>
    /// A plain line annotation: a /Line without the measure entries (/IT /LineDimension, /Measure,
    /// leader lines, caption); its geometry is the measure annotation's.
    /// </summary>
    [Serializable]
    public class PDFLineAnnotation : PDFMeasureAnnotation
    {
        public PDFLineAnnotation()
            : base()
        {
            string[] measureKeys = { "/IT", "/LL", "/LLE", "/Cap", "/Measure", "/LE" };
            foreach (string key in measureKeys)
            {
                this.InternalDictionary[key] = null;
            }
            annotationType = PDFAnnotationType.Line;
        }

        internal PDFLineAnnotation(PDFCosObject pdfcosObject)
            : base(pdfcosObject)
        {
            annotationType = PDFAnnotationType.Line;
        }

        protected PDFLineAnnotation(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            annotationType = PDFAnnotationType.Line;
        }
    }
}
