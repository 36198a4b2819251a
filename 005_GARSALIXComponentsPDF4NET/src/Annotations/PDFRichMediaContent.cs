using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// PDFRichMediaContent Class representing a PDF rich media content.
    /// </summary>
    public class PDFRichMediaContent
    {
        #region Fields (3)

        private PDFRichMediaAssetCollection assets;
        private PDFCosDictionary cosContent;
        private PDFRichMediaConfigurationCollection configurations;
        
        #endregion Fields

        #region Constructors (2)

        /// <summary>
        /// Creates a new instance of the PDFRichMediaContent class
        /// </summary>
        public PDFRichMediaContent()
        {
            // The dictionary is created first because the Assets setter writes into it.
            cosContent = new PDFCosDictionaryContainer();
            cosContent[PDFNames.Type] = PDFNames.RichMediaContent;
            // Going through the setter also stores the asset dictionary under Assets; the
            // configurations below share this same asset collection.
            this.Assets = new PDFRichMediaAssetCollection();
            configurations = new PDFRichMediaConfigurationCollection (this, assets);
        }

        /// <summary>
        /// Creates a new instance of the PDFRichMediaContent class with the specified parameters
        /// </summary>
        /// <param name="content">The COS dictionary for the content dictionary</param>
        internal PDFRichMediaContent(PDFCosDictionary content)
        {
            cosContent = content;
            // An Assets entry that is absent or not a dictionary is replaced by a new empty
            // collection written back into the content.
            PDFCosDictionary assetsCosDict = cosContent[PDFNames.Assets] as PDFCosDictionary;
            if (assetsCosDict != null)
            {
                // The field is set directly so the existing Assets entry is kept as read.
                this.assets = new PDFRichMediaAssetCollection(assetsCosDict);
            }
            else
            {
                this.Assets = new PDFRichMediaAssetCollection();
            }
            // Configurations are built after assets so instances can be matched against the loaded
            // assets.
            configurations = new PDFRichMediaConfigurationCollection(this, assets);
        }

        #endregion Constructors

        #region Properties (3)

        internal PDFCosDictionary CosDictionary { get { return CosContent; } }
        internal PDFCosDictionary ResolvePartition { get { return CosContent; } }
        /// <summary>
        /// Gets the PDF COS dictionary representing the content.
        /// </summary>
        internal PDFCosDictionary CosContent
        {
            get { return cosContent; }
            set { cosContent = value; }
        }
        
        /// <summary>
        /// Gets a collections of the configurations for the content.
        /// </summary>
        public PDFRichMediaConfigurationCollection Configurations { get { return configurations; } }

        /// <summary>
        /// Gets a collection of assets associated with the content.
        /// </summary>
        public PDFRichMediaAssetCollection Assets
        {
            get { return assets; }
            internal set
            {
                assets = value;
                // Null removes the Assets entry so the dictionary never points at a stale
                // collection.
                if (assets != null)
                {
                    cosContent[PDFNames.Assets] = assets.CosAssets;
                }
                else
                {
                    cosContent[PDFNames.Assets] = null;
                }
            }
        }
        #endregion Properties
    }
}
