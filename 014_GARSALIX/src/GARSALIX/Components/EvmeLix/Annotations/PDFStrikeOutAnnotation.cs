namespace GARSALIX.Components.EvmeLix.Annotations
{
    using GARSALIX.Components.PDFEngine.PDFObjects;
    using GARSALIX.Components.EvmeLix.Graphics;
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents a strikeout markup annotation.
    /// </summary>
    [Serializable()]
    public class PDFStrikeOutAnnotation : PDFTextMarkupAnnotation, ISerializable
    {
        /// <summary>
        /// Creates a new instance of <see cref="PDFStrikeOutAnnotation"/>.
        /// </summary>
        public PDFStrikeOutAnnotation()
        {
            base.GetAnnotationDictionary().SetNameEntry("/Subtype", "/StrikeOut");
            // New strike-outs default to pure red, the same as underline and squiggly.
            base.Color = new PDFRgbColor(0xff, 0, 0);
            base.annotationType = PDFAnnotationType.StrikeOut;
        }

        /// <summary>
        /// An annotation loaded from a dictionary keeps the colour it already has; only the type
        /// tag is assigned.
        /// </summary>
        internal PDFStrikeOutAnnotation(PDFCosObject cosObject) : base(cosObject)
        {
            base.annotationType = PDFAnnotationType.StrikeOut;
        }

        /// <summary>
        /// Initializes a new instance of <see cref="T:GARSALIX.Components.EvmeLix.Annotations.PDFStrikeOutAnnotation">PDFStrikeOutAnnotation</see> class with the given object.
        /// </summary>
        protected PDFStrikeOutAnnotation(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // The type tag is set again after deserializing, because the base constructor does not
            // record which subtype it is.
            base.annotationType = PDFAnnotationType.StrikeOut;
        }

        /// <summary>
        /// Sets the <see cref="T:System.Runtime.Serialization.SerializationInfo" /> with information about the annotation. 
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base class writes every entry and this type adds nothing.
            base.GetObjectData(info, context);
        }
    }
}
