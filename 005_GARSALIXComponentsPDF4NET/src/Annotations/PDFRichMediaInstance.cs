/*
 * Wraps a rich media instance dictionary holding its media subtype, its /Params and its /Asset
 * reference. The public constructor builds a new Flash instance with default parameters. The
 * internal constructor reads an existing dictionary and matches its /Asset entry against the
 * assets collection passed in, comparing each asset's AddAddin dictionary with ==. The Parameters
 * and Asset setters write their dictionaries back into /Params and /Asset, so the object and the
 * COS dictionary stay consistent.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// The PDFRichMediaInstance Class representing a PDF rich media instance.
    /// </summary>
    public class PDFRichMediaInstance
    {
        /// <summary>
        /// The instance dictionary; MediaType reads and writes it directly, without caching.
        /// </summary>
        private PDFCosDictionary cosInstance;
        /// <summary>
        /// Null when a loaded dictionary has no /Params dictionary.
        /// </summary>
        private PDFRichMediaParameters parameters;
        /// <summary>
        /// Null when a loaded dictionary has no /Asset dictionary.
        /// </summary>
        private PDFRichMediaAsset asset;

        /// <summary>
        /// Creates a new instance of the PDFRichMediaInstance class.
        /// </summary>
        public PDFRichMediaInstance()
        {
            cosInstance = new PDFCosDictionaryContainer();
            cosInstance[PDFNames.Type] = PDFNames.RichMediaInstance;
            cosInstance[PDFNames.Subtype] = PDFNames.Flash;
            // Set through the property so that the default parameters' dictionary is also written
            // under /Params.
            Parameters = new PDFRichMediaParameters();
        }

        /// <summary>
        /// Creates a new instance of the PDFRichMediaInstance class.
        /// </summary>
        internal PDFRichMediaInstance(PDFCosDictionary cosInstance, PDFRichMediaAssetCollection assets)
        {
            this.cosInstance = cosInstance;
            // If /Params is missing or is not a dictionary, parameters stays null, unlike in the
            // public constructor.
            PDFCosDictionary cosParams = cosInstance[PDFNames.Params] as PDFCosDictionary;
            if (cosParams != null)
            {
                this.parameters = new PDFRichMediaParameters(cosParams);
            }
            PDFCosDictionary cosAssetDictionary = cosInstance[PDFNames.Asset] as PDFCosDictionary;
            // assets must be non-null because its Count is read. The loop does not stop at a
            // match, so if several assets share the dictionary, the last one wins.
            for (int i = 0; i < assets.Count; i++)
            {
                // This works because the Asset setter stores the same AddAddin object, so an
                // instance built through this API resolves back to the collection's own asset.
                if (assets[i].CosAsset.AddAddin == cosAssetDictionary)
                {
                    asset = assets[i];
                }
            }
            // An /Asset dictionary that is not in the collection is wrapped in a new asset that is
            // not added to the collection.
            if (asset == null && cosAssetDictionary != null)
            {
                // A fixed non-empty name is needed because the AssetName setter throws on a null
                // or empty value.
                asset = new PDFRichMediaAsset("RichMediaAsset",cosAssetDictionary);
            }
        }

        /// <summary>
        /// Same dictionary as CosInstance under another name.
        /// </summary>
        internal PDFCosDictionary ResolvePartition { get { return CosInstance; } }
        /// <summary>
        /// Gets the PDF COS dictionary representing the instance.
        /// </summary>
        internal PDFCosDictionary CosInstance
        {
            get { return cosInstance; }
            set { cosInstance = value; }
        }

        /// <summary>
        /// Gets or sets the type of the media.
        /// </summary>
        public PDFRichMediaType MediaType
        {
            // A /Subtype of /Video gives Video. Any other name, such as /Audio, or a non-name
            // value gives Unknown.
            get
            {
                PDFRichMediaType mediaType = PDFRichMediaType.Unknown;
                PDFCosName subType = cosInstance[PDFNames.Subtype] as PDFCosName;
                if (subType != null)
                {
                    switch (subType.Value)
                    {
                        case "/Flash":
                            mediaType = PDFRichMediaType.Flash;
                            break;
                        case "/Sound":
                            mediaType = PDFRichMediaType.Sound;
                            break;
                        case "/Video":
                            mediaType = PDFRichMediaType.Video;
                            break;
                        case "/3D":
                            mediaType = PDFRichMediaType.ThreeD;
                            break;
                        default:
                            break;
                    }
                }
                return mediaType;
            }
            set
            {
                // Unknown writes null to /Subtype. A value matching none of the cases below leaves
                // /Subtype unchanged.
                if (value == PDFRichMediaType.Unknown)
                {
                    cosInstance[PDFNames.Subtype] = null;
                }
                else
                {
                    switch (value)
                    {
                        case PDFRichMediaType.ThreeD:
                            cosInstance[PDFNames.Subtype] = PDFNames._3D;
                            break;
                        case PDFRichMediaType.Flash:
                            cosInstance[PDFNames.Subtype] = PDFNames.Flash;
                            break;
                        case PDFRichMediaType.Sound:
                            cosInstance[PDFNames.Subtype] = PDFNames.Sound;
                            break;
                        case PDFRichMediaType.Video:
                            cosInstance[PDFNames.Subtype] = PDFNames.Video;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the parameters for the media instance.
        /// </summary>
        public PDFRichMediaParameters Parameters
        {
            get { return parameters; }
            set 
            {
                parameters = value;
                if (parameters != null)
                {
                    cosInstance[PDFNames.Params] = parameters.CosParams;
                }
                else
                {
                    cosInstance[PDFNames.Params] = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the asset for the media instance.
        /// </summary>
        public PDFRichMediaAsset Asset
        {
            get { return asset; }
            set 
            { 
                asset = value;
                if (asset != null)
                {
                    // Stores the asset's AddAddin dictionary, which is the object the constructor
                    // compares against when matching assets.
                    cosInstance[PDFNames.Asset] = asset.CosAsset.AddAddin;
                }
                else
                {
                    cosInstance[PDFNames.Asset] = null;
                }
            }
        }
    }
}
