using System;
using System.Collections.Generic;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Portfolios
{
    /// <summary>
    /// Represents a PDFPortfolioItemAttributes object which stores collection item attribute, 
    /// each attribute is an PDF object, for example PDFString, PDFNumber.
    /// </summary>
    public class PDFPortfolioItemAttributes
    {
        #region Members

        /// <summary>
        /// Keys are stored in encoded form behind a prefix; the Type entry lives in the same
        /// dictionary but is left out of Keys.
        /// </summary>
        PDFCosDictionary attributes;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the PDFPortfolioItemAttributes class.
        /// </summary>
        public PDFPortfolioItemAttributes()
        {
            this.attributes = new PDFCosDictionary();
            // The wrapping constructor keeps the given dictionary as it is and does not add Type.
            this.attributes[PDFNames.Type] = PDFNames.CollectionItem; //Type always equals to CollectionItem
        }

        /// <summary>
        /// Initializes a new instance of the PDFPortfolioItemAttributes class using CosDictionary 
        /// which stores attributes.
        /// </summary>
        /// <param name="attributes">The collection item attrbutes.</param>
        internal PDFPortfolioItemAttributes(PDFCosDictionary attributes)
        {
            this.attributes = attributes;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets cos dictionary which store collection item attributes.
        /// </summary>
        internal PDFCosDictionary Dictionary
        {
            get
            {
                return this.attributes;
            }
        }

        /// <summary>
        /// Gets or sets collection item attribute as specified attribute key.
        /// </summary>
        public PDFCosObject this[string attributeKey]
        {
            get
            {
                if (string.IsNullOrEmpty(attributeKey))
                {
                    throw new ArgumentNullException(TreeNodeStack.SortEmulator(23414), TreeNodeStack.SortEmulator(23439));
                }
                // The key is encoded the same way in get and set so lookups match stored names; an
                // unknown key returns whatever the dictionary holds for a missing key.
                attributeKey = TreeNodeStack.SortEmulator(177) + DataFormats.AddBuilder(attributeKey);
                return this.attributes[attributeKey];
            }
            set
            {
                if (string.IsNullOrEmpty(attributeKey))
                {
                    throw new ArgumentNullException(TreeNodeStack.SortEmulator(23414), TreeNodeStack.SortEmulator(23439));
                }
                // One key name is refused here, as writing it would overwrite a reserved entry.
                if (attributeKey == TreeNodeStack.SortEmulator(648))
                {
                    throw new ArgumentException(TreeNodeStack.SortEmulator(23414), TreeNodeStack.SortEmulator(23516));
                }
                attributeKey = TreeNodeStack.SortEmulator(177) + DataFormats.AddBuilder(attributeKey);
                // Setting null removes the entry and does not store a null value.
                if (value != null)
                {
                    this.attributes[attributeKey] = value;
                }
                else
                {
                    attributes.ToggleCondition(attributeKey);
                }
            }
        }

        /// <summary>
        /// Gets attribute keys.
        /// </summary>
        public string[] Keys
        {
            get
            {
                List<string> keys = new List<string>();
                string[] attributeKeys = this.attributes.Keys;
                for (int i = 0; i < attributeKeys.Length; i++)
                {
                    if (attributeKeys[i] != TreeNodeStack.SortEmulator(23646))
                    {
                        // The first character, the prefix added by the indexer, is dropped and the
                        // rest is decoded, so callers get back the keys they passed in.
                        string reald = DataFormats.CleanMemory(attributeKeys[i].Substring(1));
                        keys.Add(reald);
                    }
                }
                return keys.ToArray();
            }
        }

        #endregion
    }
}
