using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
    /// <summary>
    /// Defines a <see cref="PDFMarkInformation">PDF mark information</see> object.
    /// Mark information is stored in the <see cref="PDFCatalog">document catalog</see>
    /// and defines several marked content properties.
    /// </summary>
    public class PDFMarkInformation
    {
        private PDFCosDictionary activeManager;

        /// <summary>
        /// Creates a PDF mark information.
        /// </summary>
        public PDFMarkInformation()
        {
            // Unlike other objects here this starts as a plain dictionary.
            activeManager = new PDFCosDictionary();
        }

        internal PDFMarkInformation(PDFCosDictionary activeManager)
        {
            this.activeManager = activeManager;
        }

        internal PDFCosDictionary CloneServer
        {
            get
            {
                return activeManager;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether document is tagged PDF.
        /// </summary>
        public bool IsTaggedPDF
        {
            get
            { 
                // Each flag reads as false when its entry is missing, so a new object reports an
                // untagged document.
                return activeManager.GetKeyValueAsBool(PDFNames.Marked, false);
            }
            set
            {
                // Setting any flag always writes an explicit boolean entry, even for false.
                activeManager[PDFNames.Marked] = new PDFCosBoolean(value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether document uses attributes with user properties.
        /// </summary>
        public bool HasUserProperties
        {
            get
            {
                return activeManager.GetKeyValueAsBool(PDFNames.UserProperties, false);
            }
            set
            {
                activeManager[PDFNames.UserProperties] = new PDFCosBoolean(value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the document contains tag suspects.
        /// 
        /// Suspect classifications identify cases where artifacts such as page headers and footers might
        /// otherwise be identified as content. Under some circumstances, a run of pages might be
        /// misinterpreted as running footers of a rotated paragraph. Such false identification could make
        /// reflowed content unusable, since it could hide actual text and insert unwanted text at the flow
        /// point.
        /// </summary>
        public bool HasTagSuspects
        {
            get
            {
                return activeManager.GetKeyValueAsBool(PDFNames.Suspects, false);
            }
            set
            {
                activeManager[PDFNames.Suspects] = new PDFCosBoolean(value);
            }
        }
    }
}
