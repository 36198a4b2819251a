namespace GARSALIX.Components.EvmeLix.Annotations
{
    using GARSALIX.Components.PDFEngine.PDFObjects;
    using GARSALIX.Components.EvmeLix.Graphics;
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents a highlight markup annotation.
    /// </summary>
    [Serializable()]
    public class PDFHighlightAnnotation : PDFTextMarkupAnnotation, ISerializable
    {
        /// <summary>
        /// Creates a new instance of <see cref="PDFHighlightAnnotation"/>.
        /// </summary>
        public PDFHighlightAnnotation()
        {
            base.GetAnnotationDictionary().SetNameEntry("/Subtype", "/Highlight");
            // New highlights default to yellow, full red and green with no blue.
            base.Color = new PDFRgbColor(0xff, 0xff, 0);
            base.annotationType = PDFAnnotationType.Highlight;
        }

        /// <summary>
        /// Loaded annotations keep the colour stored in their dictionary; only the type tag is set
        /// here.
        /// </summary>
        internal PDFHighlightAnnotation(PDFCosObject cosObject) : base(cosObject)
        {
            base.annotationType = PDFAnnotationType.Highlight;
        }

        /// <summary>
        /// Initializes a new instance of <see cref="T:GARSALIX.Components.EvmeLix.Annotations.PDFHighlightAnnotation"></see> class with the specified object.
        /// </summary>
        protected PDFHighlightAnnotation(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // The type tag is set again after deserializing, as the base constructor does not know
            // the subtype.
            base.annotationType = PDFAnnotationType.Highlight;
        }

        /// <summary>
        /// Sets the <see cref="T:System.Runtime.Serialization.SerializationInfo" /> with information about the annotation. 
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // All entries are written by the base class; this type adds nothing of its own.
            base.GetObjectData(info, context);
        }
    }
}
