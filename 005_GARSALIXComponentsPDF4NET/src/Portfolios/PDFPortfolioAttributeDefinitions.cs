/*
 * Keeps a map from slash-prefixed keys to attribute definition wrappers in step with a schema
 * dictionary that holds those definitions' dictionaries. Loading wraps each dictionary-valued
 * entry of the schema. The indexer converts caller keys with ResolvePath and a leading slash
 * before it touches either store, and Keys reverses this by dropping the slash and applying
 * ReplacePath. Setting or clearing through the indexer updates both stores together.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Portfolios
{
    /// <summary>
    /// A collectioin of <see cref="PDFPortfolioAttributeDefinition"/> objects.
    /// </summary>
    public class PDFPortfolioAttributeDefinitions
    {
        #region Fields

        private PDFCosDictionary cosDictionary;
        /// <summary>
        /// Lookup map that mirrors the dictionary-valued entries of cosDictionary, under the same
        /// slash-prefixed names.
        /// </summary>
        private Dictionary<string, PDFPortfolioAttributeDefinition> dictionary;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="PDFPortfolioAttributeDefinitions"/>.
        /// </summary>
        public PDFPortfolioAttributeDefinitions()
        {
            this.cosDictionary = new PDFCosDictionary();
            this.cosDictionary[PDFNames.Type] = PDFNames.CollectionSchema;
            this.dictionary = new Dictionary<string, PDFPortfolioAttributeDefinition>();
        }


        internal PDFPortfolioAttributeDefinitions(PDFCosDictionary cosDictionary)
        {
            this.cosDictionary = cosDictionary;

            this.dictionary = new Dictionary<string, PDFPortfolioAttributeDefinition>();
            // Only dictionary values become definitions; the /Type name entry and any other
            // non-dictionary value are skipped, so they never appear in Keys.
            foreach (string key in cosDictionary.Keys)
            {
                PDFCosDictionary dict = cosDictionary[key] as PDFCosDictionary;
                if (dict != null)
                {
                    PDFPortfolioAttributeDefinition definition = new PDFPortfolioAttributeDefinition(dict);
                    this.dictionary[key] = definition;
                }
            }
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the CosDictionary object stored in this collection.
        /// </summary>
        internal PDFCosDictionary CosDictionary
        {
            get { return this.cosDictionary; }
        }

        /// <summary>
        /// Gets the corresponding <see cref="PDFPortfolioAttributeDefinition"/> item for the specified key string.
        /// </summary>
        /// <param name="key">The key string.</param>
        /// <returns>An object of type <see cref="PDFPortfolioAttributeDefinition"/> if the key exists in the collection; otherwise <see langword="null"/>.</returns>
        /// <exception cref="System.ArgumentNullException"/>
        /// <exception cref="System.ArgumentException"/>
        public PDFPortfolioAttributeDefinition this[string key]
        {
            get 
            {
                if (key == null || key.Length == 0)
                    throw new ArgumentNullException("key", "key cannot be null or empty.");

                // Reads use the same key conversion as writes, so a name stored through the setter
                // is found again; an absent key returns null rather than throwing.
                key = "/" + key.ResolvePath();

                if (this.dictionary.ContainsKey(key))
                    return this.dictionary[key];

                return null;
            }
            set 
            {
                if (key == null || key.Length == 0)
                    throw new ArgumentNullException("key", "key cannot be null or empty.");

                // Rejected because the schema's own Type entry shares this key space; the check
                // compares the key as passed, before it is converted.
                if (key == "Type")
                    throw new ArgumentException("key", "'Type' is a reserved key.");

                key = "/" + key.ResolvePath();

                // A non-null value replaces any existing definition under the key in both stores;
                // null removes the key from both, and removing a key that is not there is not an
                // error.
                if (value != null)
                {
                    this.cosDictionary[key] = value.CosDictionary;
                    this.dictionary[key] = value;
                }
                else
                {
                    if (this.dictionary.ContainsKey(key))
                    {
                        bool ret = this.dictionary.Remove(key);
                    }

                    this.cosDictionary.RemoveItem(key);
                }
            }
        }

        /// <summary>
        /// Gets a list of collection field <i><b>names</b></i> in this collection.
        /// </summary>
        public string[] Keys
        {
            get
            {
                string[] keys = new string[this.dictionary.Count];
                this.dictionary.Keys.CopyTo(keys, 0);
                // Each stored key starts with a slash, added by the indexer or present in the
                // parsed keys, so Substring(1) drops it before ReplacePath converts the rest.
                for (int i = 0; i < keys.Length; i++)
                    keys[i] = keys[i].Substring(1).ReplacePath();

                return keys;
            }
        }

        #endregion Properties
    }
}
