using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// Encapsulates a <see cref="PDFRichMediaConfiguration"/> object.
    /// </summary>
    public class PDFRichMediaConfiguration
    {
        PDFCosDictionary dictionary;
        /// <summary>
        /// The collection is built around this configuration and around the asset collection that
        /// its instances resolve against.
        /// </summary>
        PDFRichMediaInstanceCollection instances; // 1..n

        /// <summary>
        /// Creates a new <see cref="PDFRichMediaConfiguration"/> instance.
        /// </summary>
        public PDFRichMediaConfiguration()
        {
            // A new configuration defaults to Flash.
            dictionary = new PDFCosDictionaryContainer();
            dictionary[PDFNames.Type] = PDFNames.RichMediaConfiguration;
            dictionary[PDFNames.Subtype] = PDFNames.Flash;
            // The standalone constructor gives the instances an asset collection of their own, not
            // linked to any content's assets.
            instances = new PDFRichMediaInstanceCollection(this, new PDFRichMediaAssetCollection());
        }

        /// <summary>
        /// Creates a new <see cref="PDFRichMediaConfiguration"/> instance.
        /// </summary>
        /// <param name="dictionary">Configuration dictionary.</param>
        /// <param name="assets">The parent asset collection.</param>
        internal PDFRichMediaConfiguration(PDFCosDictionary dictionary, PDFRichMediaAssetCollection assets)
        {
            this.dictionary = dictionary;
            // Instances made through this constructor share the parent content's asset collection,
            // so instance asset references can be matched to existing assets.
            this.instances = new PDFRichMediaInstanceCollection(this, assets);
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
                        // ThreeD is written as the PDF name "3D", which the getter maps back to
                        // ThreeD.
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
        /// Gets <see cref="PDFRichMediaInstanceCollection"/> collection.
        /// </summary>
        public PDFRichMediaInstanceCollection Instances
        {
            get { return instances; }
        }
    }
}
