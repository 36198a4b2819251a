using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// PDFRichMediaConfiguration Class representing a PDF rich media configuration.
    /// </summary>
    public class PDFRichMediaConfiguration
    {
        #region Fields (2)

        private PDFCosDictionary cosConfig;
        private PDFRichMediaInstanceCollection instances;

        #endregion Fields

        #region Constructors (2)

        /// <summary>
        /// Creates a new instance of the PDFRichMediaConfiguration class.
        /// </summary>
        public PDFRichMediaConfiguration()
        {
            // The dictionary starts tagged as a Flash configuration, so MediaType reads Flash
            // until changed.
            cosConfig = new PDFCosDictionaryContainer();
            cosConfig[PDFNames.Type] = PDFNames.RichMediaConfiguration;
            cosConfig[PDFNames.Subtype] = PDFNames.Flash;
            // A fresh configuration gets its own empty asset collection, so instances here cannot
            // match assets of a content until they are attached through it.
            instances = new PDFRichMediaInstanceCollection(this, new PDFRichMediaAssetCollection());
        }

        /// <summary>
        /// Creates a new instance of the PDFRichMediaConfiguration class with the specified parameters
        /// </summary>
        /// <param name="config">The COS dictionary for the configuration.</param>
        ///<param name="contents">The contents for the richmedia annotation.</param>
        internal PDFRichMediaConfiguration(PDFCosDictionary config, PDFRichMediaAssetCollection contents)
        {
            // The dictionary is wrapped, not copied, so later property writes land in the
            // document's own configuration object.
            cosConfig = config;
            this.instances = new PDFRichMediaInstanceCollection(this, contents);
        }

        #endregion Constructors

        #region Properties (3)

        internal PDFCosDictionary AddAddin { get { return CosConfig; } }
        /// <summary>
        /// Gets the PDF COS dictionary representing the configuration.
        /// </summary>
        internal PDFCosDictionary CosConfig
        {
            get { return cosConfig; }
            set { cosConfig = value; }
        }

        /// <summary>
        /// Gets or sets the type of the media.
        /// </summary>
        public PDFRichMediaType MediaType
        {
            get
            {
                // Any missing Subtype, a non-name value or an unlisted name all read back as
                // Unknown.
                PDFRichMediaType mediaType = PDFRichMediaType.Unknown;
                PDFCosName subType = cosConfig[PDFNames.Subtype] as PDFCosName;
                if (subType != null)
                {
                    switch (subType.Value)
                    {
                        // Names are compared with their leading slash, as PDFCosName.Value holds
                        // them.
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
                if (value == PDFRichMediaType.Unknown)
                {
                    // Unknown removes the Subtype entry rather than writing a name, so the getter
                    // reads Unknown again.
                    cosConfig[PDFNames.Subtype] = null;
                }
                else
                {
                    // An enum value outside the four listed cases leaves the existing Subtype
                    // untouched.
                    switch (value)
                    {
                        case PDFRichMediaType.ThreeD:
                            cosConfig[PDFNames.Subtype] = PDFNames._3D;
                            break;
                        case PDFRichMediaType.Flash:
                            cosConfig[PDFNames.Subtype] = PDFNames.Flash;
                            break;
                        case PDFRichMediaType.Sound:
                            cosConfig[PDFNames.Subtype] = PDFNames.Sound;
                            break;
                        case PDFRichMediaType.Video:
                            cosConfig[PDFNames.Subtype] = PDFNames.Video;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Gets a collection of richmedia instances for this rich media configuration.
        /// </summary>
        public PDFRichMediaInstanceCollection Instances { get { return instances; } }
        #endregion Properties
    }
}
