using System;
using System.Drawing;
using System.Runtime.Serialization;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace GARSALIX.Components.EvmeLix.Annotations
{
    /// <summary>
    /// <para>Represents the a Rectangle Markup Annotation, which display a rectangule drawing in the PDF Document.</para>
    /// </summary>
    [Serializable()]
    public class PDFRectangleAnnotation : GARSALIX.Components.EvmeLix.Annotations.PDFSCAnnotation, ISerializable
    {
        /// <summary>
        /// Initializes a new instance of PDFRectangleAnnotation class
        /// </summary>
        public PDFRectangleAnnotation()
            :base()
        {
            // The PDF subtype for a rectangle is /Square. Drawing and styling come from the base
            // class.
            GetAnnotationDictionary().SetNameEntry("/Subtype", "/Square");
            // The enum value is Rectangle while the PDF subtype is /Square, so these two names
            // differ.
            annotationType = PDFAnnotationType.Rectangle;
        }

        /// <summary>
        /// Initializes a new instance of PDFRectangleAnnotation class with specified PDFCosObject
        /// object as an input parameter.
        /// </summary>
        /// <param name="cosObject">this parameter specified PDFCosObject object, which will be as a main
        /// dictionary associated with a new instance of PDFRectangleAnnotation class</param>
        internal PDFRectangleAnnotation(PDFCosObject cosObject) 
            : base(cosObject)
       {
            //Denotes type of an annotation
            annotationType = PDFAnnotationType.Rectangle;
        }

        /// <summary>
        /// Initializes a new instance of PDFRectangleAnnotation class with serialized PDFRectangleAnnotation data
        /// The data are stored in specified instance of SerializationInfo object and in instance of
        /// StreamingContext object.
        /// </summary>
        /// <param name="info">an instance of SerializationInfo object which contains serialized PDFRectangleAnnotation object.</param>
        /// <param name="context">an instance of StreamingContext object which contains serialized PDFRectangleAnnotation object.</param>
        protected PDFRectangleAnnotation(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The type is not restored by the base class, so it is set again here after
            // deserialization.
            annotationType = PDFAnnotationType.Rectangle;
        }

        /// <summary>
        /// Populates the specified SerializationInfo object with the data needed to re-create a PDFRectangleAnnotation.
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
