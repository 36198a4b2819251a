using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// Encapsulates a <see cref="PDFRichMediaContent"/> object.
    /// </summary>
    public class PDFRichMediaContent
    {
        PDFCosDictionary dictionary; // n
        PDFRichMediaConfigurationCollection configurations; // 1..n
        PDFRichMediaAssetCollection assets; // n

        /// <summary>
        /// Creates a new <see cref="PDFRichMediaContent"/> instance.
        /// </summary>
        public PDFRichMediaContent()
        {
            dictionary = new PDFCosDictionaryContainer();
            dictionary[PDFNames.Type] = PDFNames.RichMediaContent;
            // Assets is assigned through the property so that the Assets entry in the dictionary
            // is created as well.
            Assets = new PDFRichMediaAssetCollection();
            configurations = new PDFRichMediaConfigurationCollection(this, assets);
        }

        /// <summary>
        /// Creates a new <see cref="PDFRichMediaContent"/> instance.
        /// </summary>
        /// <param name="dictionary">Rich media content dictionary.</param>
        internal PDFRichMediaContent(PDFCosDictionary dictionary)
        {
            this.dictionary = dictionary;

            // An existing Assets dictionary is wrapped through the field, leaving the dictionary
            // untouched; only when it is missing is an empty collection created and stored.
            PDFCosDictionary assetDictionary = dictionary[PDFNames.Assets] as PDFCosDictionary;
            if (assetDictionary != null)
                assets = new PDFRichMediaAssetCollection(assetDictionary);
            else
                Assets = new PDFRichMediaAssetCollection();

            // Configurations are built after the assets so that they can share and resolve against
            // the same collection.
            configurations = new PDFRichMediaConfigurationCollection(this, assets);
        }

        /// <summary>
        /// Gets underlying COS object.
        /// </summary>
        internal PDFCosDictionary Dictionary
        {
            get { return dictionary; }
            set { dictionary = value; }
        }

        /// <summary>
        /// Gets <see cref="PDFRichMediaConfigurationCollection"/> collection.
        /// </summary>
        public PDFRichMediaConfigurationCollection Configurations
        {
            get { return configurations; }
        }

        /// <summary>
        /// Gets or sets the <see cref="PDFRichMediaAssetCollection"/> object.
        /// </summary>
        public PDFRichMediaAssetCollection Assets
        {
            get { return assets;  }
            internal set { 
                assets = value;
                // Setting null removes the Assets entry instead of leaving it stale.
                if (assets != null)
                    dictionary[PDFNames.Assets] = assets.Dictionary;
                else
                    dictionary[PDFNames.Assets] = null;
            }
        }
    }
}
