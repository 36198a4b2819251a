using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// Encapsulates a <see cref="PDFRichMediaInstance"/> object.
    /// </summary>
    public class PDFRichMediaInstance
    {
        PDFCosDictionary dictionary;
        PDFRichMediaParameters parameters; // n
        PDFRichMediaAsset asset; // Optional; shall be an indirect reference

        /// <summary>
        /// Creates a new <see cref="PDFRichMediaInstance"/> instance.
        /// </summary>
        public PDFRichMediaInstance()
        {
            dictionary = new PDFCosDictionaryContainer();
            dictionary[PDFNames.Type] = PDFNames.RichMediaInstance;
            dictionary[PDFNames.Subtype] = PDFNames.Flash;
            // Assigning through the property also writes the Params entry.
            Parameters = new PDFRichMediaParameters();
        }

        /// <summary>
        /// Creates a new <see cref="PDFRichMediaInstance"/> instance.
        /// </summary>
        /// <param name="dictionary">Instance dictionary.</param>
        internal PDFRichMediaInstance(PDFCosDictionary dictionary, PDFRichMediaAssetCollection assets)
        {
            this.dictionary = dictionary;

            PDFCosDictionary parameters = dictionary[PDFNames.Params] as PDFCosDictionary;
            // Without a Params dictionary, Parameters stays null on loaded instances.
            if (parameters != null)
                this.parameters = new PDFRichMediaParameters(parameters);

            PDFCosDictionary asset = dictionary[PDFNames.Asset] as PDFCosDictionary;
            // The asset is matched by reference to the underlying dictionary; if several assets
            // match, the last one wins.
            for (int i = 0; i < assets.Count; i++)
            {
                if (assets[i].Dictionary.Dictionary == asset)
                    this.asset = assets[i];
            }
            // An asset not found in the collection is still wrapped, with an empty name, so that
            // it stays reachable.
            if (this.asset == null && asset != null)
            {
                this.asset = new PDFRichMediaAsset("", asset);
            }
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
        /// Gets or sets the property that specifies the required plug-in for instantiation and display of the rich media content described by this configuration.
        /// </summary>
        /// <remarks>
        /// <para>PDFRichMediaContent commented: Required when the presentation includes content requiring a plug-in for behavioral activation.</para>
        /// </remarks>
        public PDFRichMediaType MediaType
        {
            get
            {
                PDFRichMediaType type = PDFRichMediaType.Unknown;
                // A missing entry, a non-name entry or an unrecognised name reads back as Unknown.
                PDFCosName val = dictionary[PDFNames.Subtype] as PDFCosName;
                if (val != null)
                {
                    switch (val.Value)
                    {
                        case "3D":
                            type = PDFRichMediaType.ThreeD;
                            break;
                        case "Flash":
                            type = PDFRichMediaType.Flash;
                            break;
                        case "Sound":
                            type = PDFRichMediaType.Sound;
                            break;
                        case "Video":
                            type = PDFRichMediaType.Video;
                            break;
                    }
                }
                return type;
            }
            set
            {
                // Unknown removes Subtype instead of writing a name.
                if (value == PDFRichMediaType.Unknown)
                {
                    dictionary[PDFNames.Subtype] = null;
                    return;
                }
                switch (value)
                {
                    case PDFRichMediaType.ThreeD:
                        dictionary[PDFNames.Subtype] = PDFNames._3D;
                        break;
                    case PDFRichMediaType.Flash:
                        dictionary[PDFNames.Subtype] = PDFNames.Flash;
                        break;
                    case PDFRichMediaType.Sound:
                        dictionary[PDFNames.Subtype] = PDFNames.Sound;
                        break;
                    case PDFRichMediaType.Video:
                        dictionary[PDFNames.Subtype] = PDFNames.Video;
                        break;
                }
            }
        }

        /// <summary>
        /// Gets or sets the parameters of the rich media instance.
        /// </summary>
        public PDFRichMediaParameters Parameters
        {
            get { return parameters; }
            set { 
                parameters =value;
                // Setting null removes Params instead of leaving it stale.
                if (parameters != null)
                    dictionary[PDFNames.Params] = parameters.Dictionary;
                else
                    dictionary[PDFNames.Params] = null;
            }
        }

        /// <summary>
        /// Gets or sets the property that specifies asset dictionary
        /// </summary>
        public PDFRichMediaAsset Asset
        {
            get { return asset; }
            set { 
                asset = value;
                // The instance points at the asset's inner dictionary, which is the same object
                // the loading constructor compares against.
                if (asset != null)
                    dictionary[PDFNames.Asset] = asset.Dictionary.Dictionary;
                else
                    dictionary[PDFNames.Asset] = null;
            }
        }
    }
}
