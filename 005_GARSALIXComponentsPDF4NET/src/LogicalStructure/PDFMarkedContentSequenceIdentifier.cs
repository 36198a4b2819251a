using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
    /// <summary>
    /// Defines an <see cref="PDFMarkedContentSequenceIdentifier">PDF marked content sequence identifier</see> object.
    /// This class represents an int value that identifies a marked content element inside a content steam.
    /// </summary>
    public class PDFMarkedContentSequenceIdentifier : IPDFStructureElementContent
    {
        private PDFCosNumber activeManager;

        /// <summary>
        /// Creates a new <see cref="PDFMarkedContentSequenceIdentifier">PDF marked content sequence identifier</see>.
        /// </summary>
        public PDFMarkedContentSequenceIdentifier()
        {
            // With no argument the identifier starts from the number's default value.
            activeManager = new PDFCosNumber();
        }

        /// <summary>
        /// Creates a new <see cref="PDFMarkedContentSequenceIdentifier">PDF marked content sequence identifier</see>
        /// for the specified identifier value.
        /// </summary>
        /// <param name="id">Identifier value</param>
        public PDFMarkedContentSequenceIdentifier(int id)
        {
            activeManager = new PDFCosNumber(id);
        }

        internal PDFMarkedContentSequenceIdentifier(PDFCosNumber activeManager)
        {
            this.activeManager = activeManager;
        }

        /// <summary>
        /// Gets the base PDF object.
        /// </summary>
        public PDFCosObject CosContent
        {
            get
            {
                return activeManager;
            }
        }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        public int Identifier
        {
            get
            {
                // The stored number is cast to int, so a fractional value is truncated.
                return (int)activeManager.Value;
            }
            set
            {
               activeManager.Value = value;
            }
        }
    }
}
