using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
    /// <summary>
    /// Marked-content reference dictionary.
    /// </summary>
    public class PDFMarkedContentReference : IPDFStructureElementContent
    {
        PDFCosDictionary dictionary = null;
        PDFPage page = null;
        /// <summary>
        /// Stream is only set through the property; loading from a dictionary leaves it null even
        /// if Stm is present.
        /// </summary>
        PDFFormXObject stream = null;

        /// <summary>
        /// Creates new empty instance of marked content reference.
        /// </summary>
        public PDFMarkedContentReference()
        {
            dictionary = new PDFCosDictionaryContainer();
            dictionary[PDFNames.Type] = PDFNames.MCR;//Marked-content reference
        }

        internal PDFMarkedContentReference(PDFCosDictionary cosDictionary, PDFFixedDocument document)
        {
            this.dictionary = cosDictionary;
            // Only a Pg value that is a dictionary is looked up. If that page is not among the
            // document's pages, Page stays null even though Pg is set.
            PDFCosDictionary pageDic = cosDictionary[PDFNames.Pg] as PDFCosDictionary;

            if (pageDic != null)
            {
                // Pages are matched by their dictionary, so the PDFPage returned is the document's
                // own instance.
                int position = document.Pages.IndexOf(pageDic);

                if (position != -1)
                {
                    page = document.Pages[position];
                }
            }
        }

        /// <summary>
        /// Gets cos content.
        /// </summary>
        public PDFCosObject CosContent
        {
            get
            {
                return dictionary;
            }
        }
        /// <summary>
        /// Gets or sets a value that specifies the page object representing
        /// the page on which the graphics objects in the marked-content sequence appear.        
        /// </summary>
        public PDFPage Page
        {
            get
            {
                return page;
            }
            set
            {
                page = value;
                // Setting null stores null under Pg, so the field and the dictionary stay in step.
                dictionary[PDFNames.Pg] = page == null ? null : page.CosDictionary;
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies the content stream containing the graphics 
        /// objects in the marked-content sequence.
        /// </summary>
        public PDFFormXObject Stream
        {
            get
            {
                return stream;
            }
            set
            {
                stream = value;
                dictionary[PDFNames.Stm] = stream == null ? null : stream.CosDictionary;
            }
        }

        /// <summary>
        /// Gets or sets the marks content sequence ID.
        /// </summary>
        public int Identifier
        {
            get
            {
                // Returns 0 when MCID is absent, so a missing MCID cannot be told apart from MCID
                // 0.
                return dictionary.GetKeyValueAsInt(PDFNames.MCID, 0);
            }
            set
            {
                // A new number is stored on each set, replacing any shared number object.
                dictionary[PDFNames.MCID] = new PDFCosNumber(value);
            }
        }
    }
}
