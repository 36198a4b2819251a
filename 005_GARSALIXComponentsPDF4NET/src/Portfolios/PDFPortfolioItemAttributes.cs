using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.NetStandard;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Portfolios
{
    /// <summary>
    /// A Portfolio item's attributes
    /// </summary>
    public class PDFPortfolioItemAttributes
    {
        /// <summary>
        /// Dictionary keys carry a leading "/" in their stored form; public keys are given and
        /// returned without it.
        /// </summary>
        private PDFCosDictionary attributesDict;		/// <summary>
        /// Initializes a new instance of the <see cref="PDFPortfolioItemAttributes"/> class.
        /// </summary>
        public PDFPortfolioItemAttributes()
        {
            // A new attribute set is marked with the collection item type so readers can tell what
            // it is.
            attributesDict = new PDFCosDictionary();
            attributesDict[PDFNames.Type] = PDFNames.CollectionItem;
        }		/// <summary>
        /// Initializes a new instance of the <see cref="PDFPortfolioItemAttributes"/> class.
        /// </summary>
        /// <param name="attributesDict">The attributes dict.</param>
        internal PDFPortfolioItemAttributes(PDFCosDictionary attributesDict)
        {			this.attributesDict = attributesDict;
        }		/// <summary>
        internal PDFCosDictionary CosDictionary { get { return CloneServer; } }
        /// Gets the clone server.
        /// </summary>
        /// <value>The clone server.</value>
        internal PDFCosDictionary CloneServer
        {			get { return attributesDict; }
        }		/// <summary>
        /// Gets or sets the value under the specified attribute key.
        /// </summary>
        /// <param name="attributeKey">The attribute key.</param>
        public PDFCosObject this[string attributeKey]
        {
            get
            {
                if (string.IsNullOrEmpty(attributeKey))
                {
                    throw new ArgumentNullException("attributeKey", "Attribute key cannot be null or empty.");
                }

                // Converts the caller's key to its stored name form; for example "Size" is looked
                // up under "/" followed by the converted text.
                attributeKey = "/" + DirectoryLoader.ResolveDisk(attributeKey);

                return attributesDict[attributeKey];
            }
            set
            {
                if (string.IsNullOrEmpty(attributeKey))
                {
                    throw new ArgumentNullException("attributeKey", "Attribute key cannot be null or empty.");
                }

                // Checked before conversion, so only the exact text "Type" is rejected; the type
                // marker must stay intact.
                if (attributeKey == "Type")
                {
                    throw new ArgumentException("'Type' is a reserved key, it cannot be used as an attribute key.", "attributeKey");
                }

                attributeKey = "/" + DirectoryLoader.ResolveDisk(attributeKey);

                if (value != null)
                {
                    attributesDict[attributeKey] = value;
                }
                else
                {
                    // Assigning null removes the key instead of storing a null entry.
                    attributesDict.LoadNetwork(attributeKey);
                }
            }
        }		/// <summary>
        /// Gets the keys of the attributes.
        /// </summary>
        /// <value>The keys.</value>
        public string[] Keys
        {
            get
            {
                System.Collections.Generic.List<string> keysList = new System.Collections.Generic.List<string>();
                string[] keys = attributesDict.Keys;
                for (int i = 0; i < keys.Length; ++i)
                {
                    // The type marker is hidden here because it cannot be set as an attribute
                    // either.
                    if (keys[i] != "/Type")
                    {
                        // Drops the leading "/" and reverses the conversion the indexer applies.
                        string key = DirectoryLoader.ClearEditor(keys[i].Substring(1));
                        keysList.Add(key);
                    }
                }
                return keysList.ToArray();
            }
        }
    }
}
