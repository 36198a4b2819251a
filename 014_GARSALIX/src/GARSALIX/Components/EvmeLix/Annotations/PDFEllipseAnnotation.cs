using System;
using System.Runtime.Serialization;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace GARSALIX.Components.EvmeLix.Annotations
{
    /// <summary>
    /// <para>Represents the a Circule Markup Annotation, which display a circule drawing in the PDF Document.</para>
    /// </summary>
    [Serializable()]
    public class PDFEllipseAnnotation : GARSALIX.Components.EvmeLix.Annotations.PDFSCAnnotation, ISerializable
    {
        /// <summary>
        /// Initializes a new instance of PDFEllipseAnnotation class
        /// </summary>
        public PDFEllipseAnnotation()
            :base()
        {
            // The PDF subtype for an ellipse is /Circle. Drawing and styling come from the base
            // class.
            GetAnnotationDictionary().SetNameEntry("/Subtype", "/Circle");
            // The enum value is Ellipse while the PDF subtype is /Circle, so these two names
            // differ.
            annotationType = PDFAnnotationType.Ellipse;      
        }

        /// <summary>
        /// Initializes a new instance of PDFEllipseAnnotation class with specified PDFCosObject
        /// object as an input parameter.
        /// </summary>
        /// <param name="cosObject">this parameter specified PDFCosObject object, which will be as a main
        /// dictionary associated with a new instance of PDFEllipseAnnotation class</param>
        internal PDFEllipseAnnotation(PDFCosObject cosObject) 
            : base(cosObject)
        {
            //Denotes type of an annotation
            annotationType = PDFAnnotationType.Ellipse;  
        }

        /// <summary>
        /// Initializes a new instance of PDFEllipseAnnotation class with serialized PDFEllipseAnnotation data
        /// The data are stored in specified instance of SerializationInfo object and in instance of
        /// StreamingContext object.
        /// </summary>
        /// <param name="info">an instance of SerializationInfo object which contains serialized PDFEllipseAnnotation object.</param>
        /// <param name="context">an instance of StreamingContext object which contains serialized PDFEllipseAnnotation object.</param>
        protected PDFEllipseAnnotation(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The type is not restored by the base class, so it is set again here after
            // deserialization.
            annotationType = PDFAnnotationType.Ellipse;
        }

        /// <summary>
        /// Populates the specified SerializationInfo object with the data needed to re-create a PDFEllipseAnnotation.
        /// </summary>
        /// <param name="info">The SerializationInfo to populate with data.</param>
        /// <param name="context">The source for this serialization.</param>
        override public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // There is no state of its own to add.
            base.GetObjectData(info, context);
        }
    }
}
