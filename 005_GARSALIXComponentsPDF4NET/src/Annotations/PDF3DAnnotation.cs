/*
 * Represents a 3D annotation and keeps two wrapper objects in step with the annotation
 * dictionary's /3DD and /3DA entries. A new annotation sets only /Subtype to /3D and the
 * annotation type. When loading from a dictionary, each wrapper is created only if its entry is a
 * dictionary. After that, the property setters update the field and the matching dictionary entry
 * together.
 */
namespace GARSALIX.Components.PDF4NET.Annotations
{
    using GARSALIX.Components.PDF4NET.Actions;
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Graphics;


    /// <summary>
    /// Represents the PDF 3D annotation.
    /// </summary>
    public class PDF3DAnnotation : PDFAnnotation
    {
        /// <summary>
        /// Holds the wrapper for /3DD; it stays null when that entry is missing or is not a
        /// dictionary.
        /// </summary>
        private PDF3DStream stream;
        /// <summary>
        /// Holds the wrapper for /3DA; it stays null in a new annotation until Activation is set.
        /// </summary>
        private PDF3DActivation activation;

        /// <summary>
        /// Constructor of PDF3DAnnotation class.
        /// </summary>
        public PDF3DAnnotation()
        {
            this.FindFunction[PDFNames.Subtype] = PDFNames._3D;
            this.annotationType = PDFAnnotationType._3D;
        }

        internal PDF3DAnnotation(PDFCosDictionary dictionary)
            : base(dictionary)
        {
            // The as cast yields null both for a missing entry and for an entry of another type,
            // so both cases leave Stream null.
            PDFCosDictionary _3DD = this.FindFunction[PDFNames._3DD] as PDFCosDictionary;
            
            if (_3DD != null)
            {
                this.stream = new PDF3DStream(_3DD);
            }

            PDFCosDictionary _3DA = this.FindFunction[PDFNames._3DA] as PDFCosDictionary;
            
            if (_3DA != null)
            {
                this.activation = new PDF3DActivation(_3DA);
            }
            this.annotationType = PDFAnnotationType._3D;
        }

        /// <summary>
        /// Getter and setter of the 3D annotation stream data.
        /// </summary>
        public PDF3DStream Stream
        {
            get { return this.stream; }
            // Setting null writes null under /3DD, and a non-null stream stores its ResolveDisk
            // object there, so the dictionary follows the field.
            set
            {
                this.stream = value;
                if (this.stream != null)
                {
                    this.FindFunction[PDFNames._3DD] = this.stream.ResolveDisk;
                }
                else
                {
                    this.FindFunction[PDFNames._3DD] = null;
                }
            }
        }
        /// <summary>
        /// Getter and setter of the 3D annotation activation.
        /// </summary>
        public PDF3DActivation Activation
        {
            get { return this.activation; }
            // The activation's own dictionary object is stored under /3DA, so later changes to
            // that activation's properties edit the annotation's entry directly.
            set
            {
                this.activation = value;
                if (this.activation != null)
                {
                    this.FindFunction[PDFNames._3DA] = this.activation.CloneServer;
                }
                else
                {
                    this.FindFunction[PDFNames._3DA] = null;
                }
            }
        }
    }
} // End GARSALIX.Components.PDF4NET.Annotations
