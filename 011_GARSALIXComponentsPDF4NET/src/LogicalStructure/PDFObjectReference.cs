using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
    /// <summary>
    /// Object reference dictionary.
    /// </summary>
    public class PDFObjectReference : IPDFStructureElementContent
    {
        private PDFCosDictionary dictionary = null;
        private PDFPage page = null;

        /// <summary>
        /// Creates new empty instance of object reference
        /// </summary>
        public PDFObjectReference()
        {
            dictionary = new PDFCosDictionaryContainer();
            dictionary[PDFNames.Type] = PDFNames.OBJR;
        }

        internal PDFObjectReference(PDFCosDictionary cosDictionary)
        {
            // Page is not read from Pg here, so a loaded reference reports a null Page until one
            // is set.
            dictionary = cosDictionary;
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
        /// Optional key for accessing the Pg reference
        /// The page element representing the page of the annotation on which
        /// the referenced object appears        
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

                // Setting null stores null under Pg, keeping the field and the dictionary in step.
                dictionary[PDFNames.Pg] = page == null ? null : page.CosDictionary;
            }
        }

        /// <summary>
        /// Key for accessing the Obj reference
        /// The object being referenced
        /// </summary>
        public PDFCosDictionaryContainer Stream
        {
            get
            {
                // Returns null when Obj is missing or is not a dictionary container.
                return dictionary[PDFNames.Obj] as PDFCosDictionaryContainer;
            }
            set
            {
                dictionary[PDFNames.Obj] = value;
            }
        }
    }
}
