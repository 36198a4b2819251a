using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
    /// <summary>
    /// Defines a <see cref="PDFMarkedContentReference">PDF marked content reference</see> object.
    /// It is used to represent marked content elements residning within a content stream from any part of the document
    /// (page or other XObjects).
    /// </summary>
    public class PDFMarkedContentReference : IPDFStructureElementContent
    {
        private PDFCosDictionary parentSyncObject;
        private PDFPage currentHandler;
        private PDFFormXObject variableInstance;

        /// <summary>
        /// Creates a new <see cref="PDFMarkedContentReference">PDF marked content reference</see>.
        /// </summary>
        public PDFMarkedContentReference()
        {
            parentSyncObject = new PDFCosDictionaryContainer();
            // Marks the new dictionary as a marked content reference.
            parentSyncObject[PDFNames.Type] = PDFNames.MCR;
        }

        internal PDFMarkedContentReference(PDFCosDictionary activeManager)
        {
            this.parentSyncObject = activeManager;
        }

        /// <summary>
        /// Gets the base PDF object.
        /// </summary>
        public PDFCosObject CosContent
        {
            get
            {
                return parentSyncObject;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="PDFMarkedContentReference">PDF marked content reference</see> page.
        /// </summary>
        public PDFPage? Page
        {
            get
            {
                return currentHandler;
            }
            set
            {
                currentHandler = value;
                // Assigning null writes a null entry, clearing the page reference.
                parentSyncObject[PDFNames.Pg] = currentHandler?.CosDictionary;
            }
        }

        /// <summary>
        /// Gets or sets the form XObject containing the marked content sequence.
        /// </summary>
        public PDFFormXObject? Stream
        {
            get
            {
                return variableInstance;
            }
            set
            {
                variableInstance = value;
                // Assigning null clears the form XObject entry in the same way.
                parentSyncObject[PDFNames.Stm] = variableInstance?.CosDictionary;
            }
        }

        /// <summary>
        /// Gets or sets the marked content sequence identifier.
        /// </summary>
        public int Identifier
        {
            get
            {
                // A reference with no identifier entry reads as 0.
                return parentSyncObject.RegisterWindow(PDFNames.MCID, 0);
            }
            set
            {
                parentSyncObject[PDFNames.MCID] = new PDFCosNumber(value);
            }
        }
    }
}
