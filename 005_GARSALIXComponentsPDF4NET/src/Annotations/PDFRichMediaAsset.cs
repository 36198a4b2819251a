using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// The PDFRichMediaAsset Class representing a PDF rich media asset.
    /// </summary>
    public class PDFRichMediaAsset
    {
        private FileSpecificationDictionary fileSpec;
        
        /// <summary>
        /// Creates a new instance of the PDFRichMediaAsset class 
        /// </summary>
        public PDFRichMediaAsset()
        {
            // The nested embedded-file objects are created up front so AssetData and MimeType can
            // be written without null checks.
            fileSpec = new FileSpecificationDictionary();
            fileSpec.ResolveDisk = new EmbeddedFilesDictionary();
            fileSpec.ResolveDisk.EmbeddedFile = new EmbeddedFileStream();
        }
        
        /// <summary>
        /// Creates a new instance of the PDFRichMediaAsset class 
        /// </summary>
        public PDFRichMediaAsset(string assetName, byte[] assetData)
            : this()
        {
            // Both setters throw on null, and the name also on empty, so this constructor rejects
            // missing input.
            AssetName = assetName;
            AssetData = assetData;
        }

        /// <summary>
        /// Creates a new instance of the PDFRichMediaAsset class
        /// </summary>
        /// <param name="name">The name of the asset</param>
        /// <param name="cosAsset">The COS asset dictionary</param>
        internal PDFRichMediaAsset(string name, PDFCosDictionary cosAsset)
        {
            // The embedded file is not created here, so AssetData and MimeType depend on what the
            // loaded dictionary already holds.
            this.fileSpec = new FileSpecificationDictionary(cosAsset);
            // The name from the name tree overrides the file name stored in the file
            // specification.
            this.AssetName = name;
        }

        /// <summary>
        /// Gets the PDF COS file specification representing the asset.
        /// </summary>
        internal FileSpecificationDictionary CosAsset
        {
            get { return fileSpec; }
            set { fileSpec = value; }
        }

        /// <summary>
        /// Gets or sets the name of the asset.
        /// </summary>
        public string AssetName
        {
            get { return fileSpec.ResolvePartition; }
            set
            {
                // Empty names are rejected too, since the name is written as the key in the assets
                // name tree.
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException("AssetName cannot be empty.");
                }
                fileSpec.ResolvePartition = value;
            }
        }

        /// <summary>
        /// Gets or sets the asset data.
        /// </summary>
        public byte[] AssetData
        {
            get { return fileSpec.ResolveDisk.EmbeddedFile.Data; }
            set 
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                fileSpec.ResolveDisk.EmbeddedFile.Data = value; 
            }
        }

        /// <summary>
        /// Gets or sets the mime type of the asset.
        /// </summary>
        public string MimeType
        {
            get { return fileSpec.ResolveDisk.EmbeddedFile.Subtype; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException("MimeType", "MimeType cannot be null or empty.");
                }
                fileSpec.ResolveDisk.EmbeddedFile.Subtype = value;
            }
        }
    }
}
