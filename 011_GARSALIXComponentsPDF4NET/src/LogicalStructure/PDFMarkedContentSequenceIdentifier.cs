using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
    /// <summary>
    /// Identifies a marked-content sequence enclosing some or all
    /// of the content or objects in a PDF document.
    /// </summary>
    public class PDFMarkedContentSequenceIdentifier : IPDFStructureElementContent
    {
        private PDFCosNumber cosNumber = null;

        /// <summary>
        /// Creates new empty instance of marked content sequence identifier.
        /// </summary>
        public PDFMarkedContentSequenceIdentifier()
        {
            // An empty identifier wraps a number built with no value; Identifier reads whatever
            // value that number holds.
            cosNumber = new PDFCosNumber();
        }

        /// <summary>
        /// Creates new marked content sequence identifier object
        /// under the specified identifier value.
        /// </summary>
        /// <param name="id">Identifier to use.</param>
        public PDFMarkedContentSequenceIdentifier(int id)
        {
            cosNumber = new PDFCosNumber(id);
        }

        /// <summary>
        /// Wraps the given number without copying it, so setting Identifier changes the number
        /// inside the document.
        /// </summary>
        internal PDFMarkedContentSequenceIdentifier(PDFCosNumber cosNumber)
        {
            this.cosNumber = cosNumber;
        }

        /// <summary>
        /// Gets cos content.
        /// </summary>
        public PDFCosObject CosContent
        {
            get
            {
                return cosNumber;
            }
        }

        /// <summary>
        /// Key for accessing MCID value as integer
        /// </summary>
        public int Identifier
        {
            get
            {
                // The stored number is cast to int, so any fraction is dropped.
                return (int)cosNumber.Value;
            }
            set
            {
                cosNumber.Value = value;
            }
        }
    }
}
