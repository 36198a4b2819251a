namespace GARSALIX.Components.EvmeLix.Annotations
{
    using GARSALIX.Components.PDFEngine.PDFObjects;
    using GARSALIX.Components.EvmeLix.Graphics;
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents a squiggly markup annotation.
    /// </summary>
    [Serializable()]
    public class PDFSquigglyAnnotation : PDFTextMarkupAnnotation, ISerializable
    {
        /// <summary>
        /// Creates a new instance of <see cref="PDFSquigglyAnnotation"/>.
        /// </summary>
        public PDFSquigglyAnnotation()
        {
            base.GetAnnotationDictionary().SetNameEntry("/Subtype", "/Squiggly");
            // New squiggly markups default to pure red.
            base.Color = new PDFRgbColor(0xff, 0, 0);
            base.annotationType = PDFAnnotationType.Squiggly;
        }

        /// <summary>
        /// An annotation loaded from a dictionary keeps its stored colour; only the type tag is
        /// assigned.
        /// </summary>
        internal PDFSquigglyAnnotation(PDFCosObject cosObject) : base(cosObject)
        {
            base.annotationType = PDFAnnotationType.Squiggly;
        }

        /// <summary>
        /// Initializes a new instance of <see cref="PDFSquigglyAnnotation" /> with the given object.
        /// </summary>
        protected PDFSquigglyAnnotation(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // The type tag is set again after deserializing, because the base constructor does not
            // record the subtype.
            base.annotationType = PDFAnnotationType.Squiggly;
        }

        /// <summary>
        /// Sets the <see cref="T:System.Runtime.Serialization.SerializationInfo" /> with information about the annotation. 
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Serialization is left entirely to the base class.
            base.GetObjectData(info, context);
        }
    }
}
