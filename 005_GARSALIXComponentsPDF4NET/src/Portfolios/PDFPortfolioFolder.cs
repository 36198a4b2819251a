/*
 * Represents one folder node in a portfolio folder tree, backed by a dictionary that holds its ID,
 * name, description, dates, parent link, attributes and thumbnail. Child folders live in a
 * PDFPortfolioFolderCollection, which is built from the dictionary's Child and Next chain and
 * relinks that chain as folders are inserted, replaced or removed. Three recursive walks cover the
 * tree: RefreshPort finds the largest ID, InitPage renumbers folders in pre-order from a running
 * counter, and FindPage looks a folder up by ID. A new folder has no ID entry, so it reads as -1
 * until InitPage numbers it.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Portfolios
{
    /// <summary>
    /// Represents a folder in a PDFPortfolio.
    /// </summary>
    public class PDFPortfolioFolder
    {
        #region Fields

        private PDFCosDictionary cosDictionary;
        /// <summary>
        /// Held in memory and mirrored to the Parent entry by the Parent setter.
        /// </summary>
        private PDFPortfolioFolder parent;
        /// <summary>
        /// Created by the internal constructor, which the public constructors chain to, so every
        /// folder has a child collection.
        /// </summary>
        private PDFPortfolioFolderCollection folders;
        private PDFPortfolioItemAttributes pdfPortfolioItemAttributes;
        private PDFImage thumbnail;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="PDFPortfolioFolder"/>.
        /// </summary>
        public PDFPortfolioFolder()
            : this(new PDFCosDictionaryContainer())
        {
            // Runs after the chained constructor has built the child collection; no ID is written
            // here, so ID reads -1 until InitPage assigns one.
            this.cosDictionary[PDFNames.Type] = PDFNames.Folder;
            this.CreationDate = DateTime.Now;
            this.ModifyDate = DateTime.Now;
        }


        /// <summary>
        /// Initializes a new instance of <see cref="PDFPortfolioFolder"/> with the specified folder name.
        /// </summary>
        /// <param name="name">The folder name.</param>
        public PDFPortfolioFolder(string name)
            : this()
        {
            // The Name setter rejects null or empty names, so this constructor throws
            // ArgumentNullException for them.
            this.Name = name;
        }

        internal PDFPortfolioFolder(PDFCosDictionary cosDictionary)
        {
            this.cosDictionary = cosDictionary;
            // The collection reads this folder's Child entry and follows the Next links, so the
            // dictionary has to be assigned first.
            this.folders = new PDFPortfolioFolderCollection(this);
        }
        #endregion Constructors

        #region Properties

        // Folder id, numbering and lookup under the names PDFPortfolio uses.
        internal int ClearEditor { get { return ID; } }
        internal void AddProcess(ref int fid) { InitPage(ref fid); }
        internal PDFPortfolioFolder ConnectQueue(int fid) { return FindPage(fid); }
        internal PDFCosDictionary CosDictionary
        {
            get { return this.cosDictionary; }
            set { this.cosDictionary = value; }
        }

        internal int ID
        {
            // Returns -1 when /ID is absent; RefreshPort's maximum therefore ignores unnumbered
            // folders whenever any folder has an ID.
            get { return this.cosDictionary.GetInt("/ID", -1); }
            set { this.cosDictionary[PDFNames.ID] = new PDFCosNumber(value); }
        }

 
        /// <summary>
        /// Gets or sets a name of the folder.
        /// </summary>
        public string Name
        {
            // Returns an empty string when no name is stored, even though the setter refuses to
            // store one.
            get { return this.cosDictionary.GetString("/Name", ""); }
            set 
            {
                if (String.IsNullOrEmpty(value))
                    throw new ArgumentNullException("Name");

                this.cosDictionary[PDFNames.Name] = new PDFCosString(value);
            }
        }


        /// <summary>
        /// Gets or sets a user-entered description of the contents of the folder.
        /// </summary>
        public string Description
        {
            get { return this.cosDictionary.GetString("/Desc", ""); }
            set 
            {
                // A null description assigns null under Desc rather than storing an empty string.
                if (value != null)
                    this.cosDictionary[PDFNames.Desc] = new PDFCosString(value);
                else
                    this.cosDictionary[PDFNames.Desc] = null;

            }
        }


        /// <summary>
        /// Gets the date and time when the folder was created.
        /// </summary>
        public DateTime CreationDate
        {
            get 
            {
                // A missing or empty entry yields DateTime.MinValue; any other string is converted
                // by ParsePDFDate.
                DateTime creationDate = DateTime.MinValue;
                string svalue = this.cosDictionary.GetString("/CreationDate", "");
                if (svalue != "")
                    creationDate = svalue.ParsePDFDate();

                return creationDate;
            }
            set { this.cosDictionary[PDFNames.CreationDate] = new PDFCosString(value.ToPDFDateString()); }
        }

        /// <summary>
        /// Gets or sets the date and time when the folder was modified.
        /// </summary>
        public DateTime ModifyDate
        {
            get 
            {
                // Same rule as CreationDate: no stored string gives DateTime.MinValue.
                DateTime modDate = DateTime.MinValue;
                string svalue = this.cosDictionary.GetString("/ModDate", "");
                if (svalue != "")
                    modDate = svalue.ParsePDFDate();

                return modDate;
            }
            set { this.cosDictionary[PDFNames.ModDate] = new PDFCosString(value.ToPDFDateString()); }
        }

        /// <summary>
        /// Gets or sets parent <see cref="PDFPortfolioFolder"/> of the current folder.
        /// </summary>
        public PDFPortfolioFolder Parent
        {
            get { return this.parent; }
            // Called by the folder collection when a folder is inserted, replaced or removed; it
            // stores the parent's dictionary under Parent, or assigns null when the folder is
            // detached.
            internal set
            {
                if (value != this.parent)
                {
                    this.parent = value;
                    if (this.parent != null)
                        this.cosDictionary[PDFNames.Parent] = this.parent.CosDictionary;
                    else
                        this.cosDictionary[PDFNames.Parent] = null;
                }
            }
        }

        /// <summary>
        /// Gets a collection of <see cref="PDFPortfolioFolder"/> objects.
        /// </summary>
        public PDFPortfolioFolderCollection Folders
        {
            get { return this.folders; }
        }

        /// <summary>
        /// Gets or sets the <see cref="PDFPortfolioItemAttributes"/> of the folder.
        /// </summary>
        public PDFPortfolioItemAttributes PortfolioAttributes
        {
            get { return this.pdfPortfolioItemAttributes; }
            set 
            {
                // An unchanged reference is ignored; otherwise the attributes' dictionary is
                // stored under CI, or null is assigned when cleared.
                if (this.pdfPortfolioItemAttributes != value)
                {
                    this.pdfPortfolioItemAttributes = value;
                    if (this.pdfPortfolioItemAttributes != null)
                        this.cosDictionary[PDFNames.CI] = this.pdfPortfolioItemAttributes.CosDictionary;
                    else
                        this.cosDictionary[PDFNames.CI] = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets folder thumbnail image of type <see cref="PDFImage"/>.
        /// </summary>
        public PDFImage Thumbnail
        {
            get { return this.thumbnail; }
            set 
            {
                // An unchanged reference is ignored; otherwise the image's ImageDictionary is
                // stored under Thumb, or null is assigned when cleared.
                if (this.thumbnail != value)
                {
                    this.thumbnail = value;
                    if (this.thumbnail != null)
                        this.cosDictionary[PDFNames.Thumb] = this.thumbnail.ImageDictionary;
                    else
                        this.cosDictionary[PDFNames.Thumb] = null;
                }
            }
        }

        #endregion Properties

        #region Methods

        internal int RefreshPort()
        {
            // Starting at -1 means a tree with no IDs returns -1. Example: a root with ID 0 and
            // children with IDs 4 and 2 raises max to 0, then to 4, and returns 4.
            int max = -1;

            if (max < this.ID) max = this.ID;
            for (int i = 0; i < this.folders.Count; i++)
            {
                int id = this.folders[i].RefreshPort();
                if (max < id) max = id;
            }

            return max;
        }
        

        internal void InitPage(ref int fid)
        {
            // Pre-order numbering: this folder takes the counter, then each child subtree follows
            // in list order. Example: starting at fid 1, a root with children A (which has one
            // child) and B assigns root 1, A 2, A's child 3 and B 4, and leaves fid at 5.
            this.ID = fid;
            fid++;

            for (int i = 0; i < this.folders.Count; i++)
                this.folders[i].InitPage(ref fid);
        }

        internal PDFPortfolioFolder FindPage(int fid)
        {
            PDFPortfolioFolder folder = null;

            // This folder is checked before its children, so when IDs are duplicated the first
            // match in pre-order wins; null means no folder in this subtree has the ID.
            if (this.ID == fid)
                folder = this;
            else
            {
                for (int i = 0; i < this.folders.Count; i++)
                {
                    folder = this.folders[i].FindPage(fid);
                    if (folder != null)
                        break;
                }
            }

            return folder;
        }
        #endregion Methods
    }
}
