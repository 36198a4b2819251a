using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
	/// <summary>
	/// Defines a <see cref="PDFObjectReference">PDF object reference</see> object.
	/// This class is used to represent an object that is not a marked content element. But which
	/// must be associated with a structure element such as a PDF dictionary object.
	/// </summary>
	public class PDFObjectReference : IPDFStructureElementContent
	{
        private PDFCosDictionary parentUri;
        private PDFPage currentHandler;

        /// <summary>
        /// Creates a new <see cref="PDFObjectReference">PDF object reference</see> object.
        /// </summary>
        public PDFObjectReference()
        {
            parentUri = new PDFCosDictionaryContainer();
            // Marks the new dictionary as an object reference.
            parentUri[PDFNames.Type] = PDFNames.OBJR;
        }

        internal PDFObjectReference(PDFCosDictionary activeManager)
        {
            parentUri = activeManager;
        }

        /// <summary>
        /// Gets the base PDF object.
        /// </summary>
        public PDFCosObject CosContent
        {
            get
            {
                return parentUri;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="PDFObjectReference">PDF object reference</see> page.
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
                // Null writes a null entry, clearing the page reference.
                parentUri[PDFNames.Pg] = currentHandler?.CosDictionary;
            }
        }

        /// <summary>
        /// Gets or sets a PDF dictionary to which the structure element refers.
        /// </summary>
        public PDFCosDictionaryContainer? Stream
        {
            get
            {
                // Returns null when the referenced entry is missing or is not a dictionary
                // container.
                return parentUri[PDFNames.Obj] as PDFCosDictionaryContainer;
            }
            set
            {
                parentUri[PDFNames.Obj] = value;
            }
        }
    }
}
