namespace GARSALIX.Components.EvmeLix.Annotations
{
    using GARSALIX.Components.PDFEngine.PDFObjects;
    using GARSALIX.Components.EvmeLix.Graphics;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents an underline markup annotation.
    /// </summary>
    public class PDFUnderlineAnnotation : PDFTextMarkupAnnotation, ISerializable
    {
        /// <summary>
        /// Creates a new instance of <see cref="PDFUnderlineAnnotation"/>.
        /// </summary>
        public PDFUnderlineAnnotation()
        {
            base.GetAnnotationDictionary().SetNameEntry("/Subtype", "/Underline");
            // New underlines default to pure red.
            base.Color = new PDFRgbColor(0xff, 0, 0);
            base.annotationType = PDFAnnotationType.Underline;
        }

        /// <summary>
        /// An annotation loaded from a dictionary keeps its stored colour; only the type tag is
        /// assigned.
        /// </summary>
        internal PDFUnderlineAnnotation(PDFCosObject cosObject) : base(cosObject)
        {
            base.annotationType = PDFAnnotationType.Underline;
        }

        /// <summary>
        /// Initializes a new instance of <see cref="PDFUnderlineAnnotation" /> with the specified object.
        /// </summary>
        protected PDFUnderlineAnnotation(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // The type tag is set again after deserializing, because the base constructor does not
            // record the subtype.
            base.annotationType = PDFAnnotationType.Underline;
        }

        /// <summary>
        /// Sets the <see cref="T:System.Runtime.Serialization.SerializationInfo" /> with information about the annotation. 
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base class writes every entry; nothing is added here.
            base.GetObjectData(info, context);
        }
    }
}
