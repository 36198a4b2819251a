/*
 * Wraps one portfolio entry as a file specification dictionary whose embedded file stream holds
 * the bytes, the MIME subtype and the two dates, plus a separate name string and optional
 * attributes stored under /CI. Getters walk the chain from file specification to ResolveDisk
 * dictionary to EmbeddedFile stream, and return null or DateTime.MinValue when any link is
 * missing. Setters for Payload, MimeType and the dates create missing links first.
 * PDFPortfolioItemCollection puts the very same name string and file specification dictionary into
 * its names array, so edits made here show up there without being copied.
 */
using System;
using GARSALIX.Components.PDF4NET.NetStandard;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Portfolios
{
    /// <summary>
    /// Represents a Portfolio item.
    /// </summary>
    public class PDFPortfolioItem
    {
        /// <summary>
        /// The collection stores this object's AddAddin dictionary right after the item's name in
        /// its array.
        /// </summary>
        private FileSpecificationDictionary embeddedFile;
        /// <summary>
        /// Shared by reference with the collection's array, where it is the key that the
        /// collection's string indexer matches. An empty value is replaced by InsertItem with a
        /// generated one.
        /// </summary>
        private PDFCosString nameString;
        /// <summary>
        /// Stays null unless it is assigned or the loaded dictionary has a /CI entry.
        /// </summary>
        private PDFPortfolioItemAttributes attributes;
        /// <summary>
        /// Held only in this field; nothing in this class writes it into any dictionary.
        /// </summary>
        private PDFPortfolioFolder folder;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFPortfolioItem"/> class.
        /// </summary>
        public PDFPortfolioItem()
        {
            // Builds the whole chain up front, so a new item returns real values from the getters
            // instead of null or MinValue.
            EmbeddedFileStream options = new EmbeddedFileStream();
            EmbeddedFilesDictionary descrty = new EmbeddedFilesDictionary();
            descrty.EmbeddedFile = options;

            embeddedFile = new FileSpecificationDictionary();
            embeddedFile.ResolveDisk = descrty;

            // Starts empty; InsertItem fills it in as ticks followed by the item count, so an
            // unnamed item still gets a key.
            nameString = new PDFCosString();
            // Read once so that both dates start out exactly equal.
            DateTime now = DateTime.Now;
            this.CreationDate = now;
            this.ModifyDate = now;

        }		/// <summary>
        /// Initializes a new instance of the <see cref="PDFPortfolioItem"/> class.
        /// </summary>
        /// <param name="collectionItemDictionary">The collection item dictionary.</param>
        internal PDFPortfolioItem(PDFCosDictionary collectionItemDictionary)
        {			nameString = new PDFCosString();
            // The name string set here is only a placeholder. The collection's constructor swaps
            // in the string from its names array right after this call.
            this.embeddedFile = new FileSpecificationDictionary(collectionItemDictionary);

            // Absent /CI leaves attributes null rather than creating an empty dictionary.
            PDFCosDictionary attributesDict = collectionItemDictionary[PDFNames.CI] as PDFCosDictionary;
            if (attributesDict != null)
            {
                attributes = new PDFPortfolioItemAttributes(attributesDict);
            }
            // Only dates missing from the loaded dictionary are filled in with the current time.
            DateTime now = DateTime.Now;
            if (this.CreationDate == DateTime.MinValue)
            {
                this.CreationDate = now;
            }
            if (this.ModifyDate == DateTime.MinValue)
            {
                this.ModifyDate = now;
            }
        }		/// <summary>
        /// Initializes a new instance of the <see cref="PDFPortfolioItem"/> class.
        /// </summary>
        /// <param name="data">The data.</param>
        internal PDFPortfolioItem(byte[] data)
            : this()
        {			this.Payload = data;
        }		/// <summary>
        /// Gets the container.
        /// </summary>
        /// <value>The container.</value>
        internal FileSpecificationDictionary OpenIcon
        {			get { return embeddedFile; }
            // The collection took this object's AddAddin dictionary when the item was inserted, so
            // replacing it afterwards leaves that array entry pointing at the previous dictionary.
            set { embeddedFile = value; }
        }		/// <summary>
        /// Gets or sets the name cos string.
        /// </summary>
        /// <value>The name cos string.</value>
        internal PDFCosString ResolveDisk
        {			get { return nameString; }
            // Replacing the instance, rather than its Value, breaks the sharing with the
            // collection's array. That array still holds the old string.
            set { nameString = value; }
        }		/// <summary>
        /// Gets or sets the payload of the Portfolio item.
        /// </summary>
        /// <value>The payload.</value>
        public byte[] Payload
        {
            // Returns null when any link in the chain is missing, and never creates one.
            get
            {
                byte[] data = null;
                if (embeddedFile != null)
                {
                    if (embeddedFile.ResolveDisk != null)
                    {
                        if (embeddedFile.ResolveDisk.EmbeddedFile != null)
                        {
                            data = embeddedFile.ResolveDisk.EmbeddedFile.Data;
                        }
                    }
                }
                return data;
            }
            // A null payload throws. Missing links are created in order, so assigning data to an
            // item that had no stream still works.
            set
            {if (value == null)
                {					throw new ArgumentNullException("Data");
                }				if (embeddedFile == null)
                {					embeddedFile = new FileSpecificationDictionary();
                }				if (embeddedFile.ResolveDisk == null)
                {					embeddedFile.ResolveDisk = new EmbeddedFilesDictionary();
                }				if (embeddedFile.ResolveDisk.EmbeddedFile == null)
                {					embeddedFile.ResolveDisk.EmbeddedFile = new EmbeddedFileStream();
                }				embeddedFile.ResolveDisk.EmbeddedFile.Data = value;
                // Writing the payload stamps the stream's creation date as well, so the
                // CreationDate property resets every time Payload is assigned.
                embeddedFile.ResolveDisk.EmbeddedFile.CreationDate = DateTime.Now;
                embeddedFile.ResolveDisk.EmbeddedFile.ModifyDate = DateTime.Now;
            }
        }		/// <summary>
        /// Gets or sets the name of the portfolio item's file.
        /// </summary>
        /// <value>The name of the file.</value>
        /// <remarks>File name should not contain full path,
        /// just the name, for example: "extra.pdf".</remarks>
        public string FileName
        {
            get
            {
                // Comes from the file specification, not from nameString, although the setter
                // keeps the two the same.
                return embeddedFile.ResolvePartition;
            }
            // When the value is unchanged, both writes are skipped. Otherwise the file
            // specification name and the shared key change together, so setting "extra.pdf" makes
            // the collection's string indexer find the item under "extra.pdf".
            set
            {if (value != this.FileName)
                {
                    embeddedFile.ResolvePartition = value;
                    this.nameString.Value = value;
                }
            }
        }		/// <summary>
        /// Gets or sets the MIME type of the portfolio item.
        /// </summary>
        /// <value>The type of the MIME.</value>
        public string MimeType
        {
            get
            {
                // Null when the chain is incomplete.
                string mimeType = null;
                if (embeddedFile != null)
                {
                    if (embeddedFile.ResolveDisk != null)
                    {
                        if (embeddedFile.ResolveDisk.EmbeddedFile != null)
                        {
                            mimeType = embeddedFile.ResolveDisk.EmbeddedFile.Subtype;
                        }
                    }
                }
                return mimeType;

            }
            // Unlike Payload, the value is not checked for null.
            set
            {				if (embeddedFile == null)
                {					embeddedFile = new FileSpecificationDictionary();
                }				if (embeddedFile.ResolveDisk == null)
                {					embeddedFile.ResolveDisk = new EmbeddedFilesDictionary();
                }				if (embeddedFile.ResolveDisk.EmbeddedFile == null)
                {					embeddedFile.ResolveDisk.EmbeddedFile = new EmbeddedFileStream();
                }				embeddedFile.ResolveDisk.EmbeddedFile.Subtype = value;
                // Only the modification date is stamped; the creation date is left as it was.
                embeddedFile.ResolveDisk.EmbeddedFile.ModifyDate = DateTime.Now;
            }
        }		/// <summary>
        /// Gets or sets the description of the portfolio item.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get
            {
                // Reads through the file specification's OpenIcon property, not through the
                // embedded stream.
                return embeddedFile.OpenIcon;
            }
            set
            {
                embeddedFile.OpenIcon = value;
                // Goes through this class's ModifyDate setter, which creates the stream if it is
                // missing.
                this.ModifyDate = DateTime.Now;
            }
        }		/// <summary>
        /// Gets or sets the creation date.
        /// </summary>
        /// <value>The creation date.</value>
        public DateTime CreationDate
        {
            get
            {
                // MinValue stands for "no stream", and the loading constructor tests for exactly
                // this value.
                DateTime creationDate = DateTime.MinValue;
                if (embeddedFile != null)
                {
                    if (embeddedFile.ResolveDisk != null)
                    {
                        if (embeddedFile.ResolveDisk.EmbeddedFile != null)
                        {
                            creationDate = embeddedFile.ResolveDisk.EmbeddedFile.CreationDate;
                        }
                    }

                }
                return creationDate;
            }
            set
            {
                // Builds any missing link so the date always has a stream to land in.
                if (embeddedFile == null)
                {
                    embeddedFile = new FileSpecificationDictionary();
                }
                if (embeddedFile.ResolveDisk == null)
                {
                    embeddedFile.ResolveDisk = new EmbeddedFilesDictionary();
                }

                if (embeddedFile.ResolveDisk.EmbeddedFile == null)
                {
                    embeddedFile.ResolveDisk.EmbeddedFile = new EmbeddedFileStream();
                }
                embeddedFile.ResolveDisk.EmbeddedFile.CreationDate = value;
            }
        }		/// <summary>
        /// Gets or sets the modify date.
        /// </summary>
        /// <value>The modify date.</value>
        public DateTime ModifyDate
        {
            get
            {
                // Same chain and MinValue fallback as CreationDate.
                DateTime modifyDate = DateTime.MinValue;
                if (embeddedFile != null)
                {
                    if (embeddedFile.ResolveDisk != null)
                    {
                        if (embeddedFile.ResolveDisk.EmbeddedFile != null)
                        {
                            modifyDate = embeddedFile.ResolveDisk.EmbeddedFile.ModifyDate;
                        }
                    }
                }
                return modifyDate;

            }
            set
            {
                if (embeddedFile == null)
                {
                    embeddedFile = new FileSpecificationDictionary();
                }
                if (embeddedFile.ResolveDisk == null)
                {
                    embeddedFile.ResolveDisk = new EmbeddedFilesDictionary();
                }

                if (embeddedFile.ResolveDisk.EmbeddedFile == null)
                {
                    embeddedFile.ResolveDisk.EmbeddedFile = new EmbeddedFileStream();
                }
                embeddedFile.ResolveDisk.EmbeddedFile.ModifyDate = value;
            }
        }		/// <summary>
        /// Gets or sets the attributes.
        /// </summary>
        /// <value>The attributes.</value>
        public PDFPortfolioItemAttributes Attributes
        {
            get
            {
                return attributes;
            }
            set
            {
                // Reference comparison, so assigning the same instance again does nothing.
                if (this.attributes != value)
                {
                    this.attributes = value;
                    if (attributes != null)
                    {
                        // Stores the attributes' own dictionary, not a copy, so later edits
                        // through the attributes indexer reach /CI without assigning again.
                        embeddedFile.AddAddin[PDFNames.CI] = attributes.CloneServer;
                    }
                    else
                    {
                        // Assigning null clears /CI from the file specification.
                        embeddedFile.AddAddin[PDFNames.CI] = null;
                    }
                }
            }
        }

        public PDFPortfolioFolder Folder
        {
            get { return folder; }
            set { folder = value; }
        }
    }
}
