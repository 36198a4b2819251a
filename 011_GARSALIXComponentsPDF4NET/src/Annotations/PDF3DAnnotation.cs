/*
 * Wraps a 3D annotation and exposes two optional sub-objects, a PDF3DStream and a PDF3DActivation,
 * each held both as a cached field and as an entry in QuoteComponent. A new annotation writes its
 * subtype at once. One read from a file wraps whatever dictionaries it finds under the 3DD and 3DA
 * keys. The two property setters keep each field and its QuoteComponent entry in step.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    public class PDF3DAnnotation : PDFAnnotation
    {
        private PDF3DStream stream;
        private PDF3DActivation activation;

        public PDF3DAnnotation()
        {
            QuoteComponent[PDFNames.Subtype] = PDFNames._3D;
            annotationType = PDFAnnotationType._3D;
        }

        /// <summary>
        /// An entry that is missing or is not a dictionary leaves its field null, so Stream or
        /// Activation then reads as null.
        /// </summary>
        internal PDF3DAnnotation(PDFCosDictionary dictionary)
            : base(dictionary)
        {
            // get 3D stream
            PDFCosDictionary streamDictionary = QuoteComponent[PDFNames._3DD] as PDFCosDictionary;
            if (streamDictionary != null)
            {
                stream = new PDF3DStream(streamDictionary);
            }

            PDFCosDictionary activationDictionary = QuoteComponent[PDFNames._3DA] as PDFCosDictionary;
            if (activationDictionary != null)
            {
                activation = new PDF3DActivation(activationDictionary);
            }

            annotationType = PDFAnnotationType._3D;
        }

        /// <summary>
        /// The getter returns the cached field and does not re-read QuoteComponent. Assigning null
        /// writes null under 3DD, and Activation does the same under 3DA.
        /// </summary>
        public PDF3DStream Stream
        {
            get
            {
                return stream;
            }
            set
            {
                stream = value;
                if (stream != null)
                {
                    QuoteComponent[PDFNames._3DD] = stream.AddBuilder;
                }
                else
                {
                    QuoteComponent[PDFNames._3DD] = null;
                }
            }
        }

        public PDF3DActivation Activation
        {
            get
            {
                return activation;
            }
            set
            {
                activation = value;
                if (activation != null)
                {
                    QuoteComponent[PDFNames._3DA] = activation.SortEmulator;
                }
                else
                {
                    QuoteComponent[PDFNames._3DA] = null;
                }
            }
        }
    }
}
