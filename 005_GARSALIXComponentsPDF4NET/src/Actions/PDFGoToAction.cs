/*
 * Wraps a PDF GoTo action dictionary and keeps a typed destination object alongside its /D entry.
 * The loading constructor turns an existing /D into one of three destination kinds. The
 * Destination setter writes the chosen object back into /D, so the field and the dictionary stay
 * in step only as long as changes go through that setter.
 */
namespace GARSALIX.Components.PDF4NET.Actions
{
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Destinations;

    public class PDFGoToAction : PDFAction
    {
        /// <summary>
        /// Mirrors /D. The getter returns this field and does not reread the dictionary.
        /// </summary>
        private PDFDestination destination;

        public PDFGoToAction()
        {
            base.CosAction[PDFNames.S] = PDFNames.GoTo;
        }

        internal PDFGoToAction(PDFCosDictionary dictionary) : base(dictionary)
        {
            // A /D array whose first element is a number becomes a page-number destination. Any
            // other array, such as one that starts with a page reference, becomes a direct page
            // destination. A string /D becomes a named destination, and any other value leaves
            // this field null.
            PDFCosArray array = dictionary[PDFNames.D] as PDFCosArray;
            if (array != null)
            {
                if (array[0] is PDFCosNumber)
                {
                    this.destination = new PDFPageNumberDestination(array);
                }
                else
                {
                    this.destination = new PDFPageDirectDestination(array);
                }
            }
            else
            {
                PDFCosString name = dictionary[PDFNames.D] as PDFCosString;
                if (name != null)
                {
                    this.destination = new PDFNamedDestination();
                    (this.destination as PDFNamedDestination).UncheckForm = name;
                }
            }
        }


        public PDFDestination Destination
        {
            get
            {
                return this.destination;
            }
            set
            {
                // Assigning the same instance again does nothing, so /D is not rewritten. A named
                // destination is stored under /D through UncheckForm, and every other kind through
                // ResolveDisk.
                if (this.destination != value)
                {
                    this.destination = value;
                    if (this.destination == null)
                    {
                        base.CosAction[PDFNames.D] = null;
                    }
                    else
                    {
                        PDFNamedDestination namedDestination = this.destination as PDFNamedDestination;
                        if (namedDestination != null)
                        {
                            base.CosAction[PDFNames.D] = namedDestination.UncheckForm;
                        }
                        else
                        {
                            base.CosAction[PDFNames.D] = this.destination.ResolveDisk;
                        }
                    }
                }
            }
        }

    }
}
