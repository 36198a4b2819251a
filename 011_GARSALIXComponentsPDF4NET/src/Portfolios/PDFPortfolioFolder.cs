using System;
using System.Collections.Generic;
using System.ComponentModel;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Portfolios
{
    /// <summary>
    /// Represents a PDFPortfolioFolder object.
    /// </summary>
    public class PDFPortfolioFolder
    {
        #region Members

        PDFCosDictionary folder;
        PDFPortfolioFolder folderParent;
        PDFPortfolioFolderCollection subFolderItems;
        PDFPortfolioItemAttributes attribute;
        PDFImage thumbnail;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the PDFPortfolioFolder class.
        /// </summary>
        public PDFPortfolioFolder()
            : this(new PDFCosDictionaryContainer())
        {
            this.folder[PDFNames.Type] = PDFNames.Folder;
            // Both dates are set to the local time when the folder is made; the wrapping
            // constructor leaves them as they are.
            this.CreationDate = DateTime.Now;
            this.ModifyDate = DateTime.Now;
        }

        /// <summary>
        /// Initializes a new instance of the PDFPortfolioFolder class using the given folder name.
        /// </summary>
        /// <param name="name">The folder name.</param>
        public PDFPortfolioFolder(string name)
            : this()
        {
            this.Name = name;
        }

        /// <summary>
        /// Initializes a new instance of the PDFPortfolioFolder class using specified cos 
        /// dictionary as folder.
        /// </summary>
        /// <param name="folder">The cos dictionary represents folder.</param>
        internal PDFPortfolioFolder(PDFCosDictionary folder)
        {
            this.folder = folder;
            // Each folder owns its sub-folder collection, which is given this folder as the parent
            // of what it holds.
            this.subFolderItems = new PDFPortfolioFolderCollection(this);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets cos dictionary which stores folder attribute information.
        /// </summary>
        internal PDFCosDictionary Dictionary
        {
            get
            {
                return this.folder;
            }
            set
            {
                this.folder = value;
            }
        }

        /// <summary>
        /// Gets or sets folder id.
        /// </summary>
        internal int Id
        {
            get
            {
                // A folder without an ID reads as -1, which neither GetMaxId nor AssignIds ever
                // give out.
                return this.folder.PrintSolution(TreeNodeStack.SortEmulator(23657), -1);
            }
            set
            {
                this.folder[PDFNames.ID] = new PDFCosNumber(value);
            }
        }

        /// <summary>
        /// Gets or sets folder name.
        /// </summary>
        public string Name
        {
            get
            {
                return this.folder.UpdateDevice(TreeNodeStack.SortEmulator(22908), "");
            }
            set
            {
                // An empty name is refused as well as null, so a folder name is never empty once
                // it is set.
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException(TreeNodeStack.SortEmulator(536));
                }
                this.folder[PDFNames.Name] = new PDFCosString(value);
            }
        }

        /// <summary>
        /// Gets or sets folder description.
        /// </summary>
        public string Description
        {
            get
            {
                return this.folder.UpdateDevice(TreeNodeStack.SortEmulator(525), "");
            }
            set
            {
                if (value != null)
                {
                    this.folder[PDFNames.Desc] = new PDFCosString(value);
                }
                else
                {
                    this.folder[PDFNames.Desc] = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets folder creation date.
        /// </summary>
        public DateTime CreationDate
        {
            get
            {
                DateTime dateTime = DateTime.MinValue;
                string strDateTime = this.folder.UpdateDevice(TreeNodeStack.SortEmulator(283), "");
                // A missing date gives DateTime.MinValue, which callers can test for.
                if (strDateTime != "")
                {
                    dateTime = DateUtils.CleanMemory(strDateTime);
                }
                return dateTime;
            }
            set
            {
                this.folder[PDFNames.CreationDate] = new PDFCosString(DateUtils.AddBuilder(value));
            }
        }

        /// <summary>
        /// Gets or sets folder modify date.
        /// </summary>
        public DateTime ModifyDate
        {
            get
            {
                DateTime dateTime = DateTime.MinValue;
                string strDateTime = this.folder.UpdateDevice(TreeNodeStack.SortEmulator(310), "");
                if (strDateTime != "")
                {
                    dateTime = DateUtils.CleanMemory(strDateTime);
                }
                return dateTime;
            }
            set
            {
                this.folder[PDFNames.ModDate] = new PDFCosString(DateUtils.AddBuilder(value));
            }
        }

        /// <summary>
        /// Gets or sets folder parent.
        /// </summary>
        public PDFPortfolioFolder Parent
        {
            get
            {
                return this.folderParent;
            }
            internal set
            {
                if (this.folderParent != value)
                {
                    this.folderParent = value;
                    if (this.folderParent != null)
                    {
                        // The parent dictionary is linked directly; only the sub-folder collection
                        // is meant to set this.
                        this.folder[PDFNames.Parent] = this.folderParent.Dictionary;
                    }
                    else
                    {
                        this.folder[PDFNames.Parent] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets sub folders.
        /// </summary>
        public PDFPortfolioFolderCollection Folders
        {
            get
            {
                return this.subFolderItems;
            }
        }

        /// <summary>
        /// Gets or sets portfolio item attributes.
        /// This property could be null if there is no attributes associated with this folder.
        /// </summary>
        public PDFPortfolioItemAttributes PortfolioAttributes
        {
            get
            {
                return this.attribute;
            }
            set
            {
                if (this.attribute != value)
                {
                    this.attribute = value;
                    if (this.attribute != null)
                    {
                        this.folder[PDFNames.CI] = this.attribute.Dictionary;
                    }
                    else
                    {
                        this.folder[PDFNames.CI] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets folder thumbnail.
        /// This property could be null if there is no thumbnail for this folder.
        /// </summary>
        public PDFImage Thumbnail
        {
            get
            {
                return this.thumbnail;
            }
            set
            {
                if (this.thumbnail != value)
                {
                    this.thumbnail = value;
                    if (this.thumbnail != null)
                    {
                        this.folder[PDFNames.Thumb] = this.thumbnail.OrderNetwork;
                    }
                    else
                    {
                        this.folder[PDFNames.Thumb] = null;
                    }
                }
            }
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Gets maximal id, include all sub folders' id.
        /// </summary>
        internal int GetMaxId()
        {
            // Starting at -1 means a tree where no folder has an ID gives -1.
            int maxID = -1;
            if (maxID < this.Id)
            {
                maxID = this.Id;
            }
            for (int i = 0; i < this.subFolderItems.Count; i++)
            {
                int subID = this.subFolderItems[i].GetMaxId();
                if (maxID < subID)
                {
                    maxID = subID;
                }
            }
            return maxID;
        }

        /// <summary>
        /// Updates ID value with specified ID value, every time, it will add 1 to ID.
        /// </summary>
        /// <param name="maxID">The maximal ID can be used</param>
        internal void AssignIds(ref int maxID)
        {
            // The IDs are given depth first: the parent takes maxID and its sub-folders follow in
            // order, so a root with two leaves gets 0, 1, 2 and maxID ends at 3.
            this.Id = maxID; //Update ID
            maxID++;
            for (int i = 0; i < this.subFolderItems.Count; i++)
            {
                this.subFolderItems[i].AssignIds(ref maxID); //Update sub folders' ID
            }
        }

        /// <summary>
        /// Finds and gets folder from specified id.
        /// </summary>
        /// <param name="id">The folder id.</param>
        internal PDFPortfolioFolder FindFolder(int id)
        {
            PDFPortfolioFolder folder = null;
            // The search is depth first and stops at the first match, so with duplicate IDs the
            // folder found earlier wins.
            if (this.Id == id) //Current folder
            {
                folder = this;
            }
            else //Sub folders
            {
                for (int i = 0; i < this.subFolderItems.Count; i++)
                {
                    folder = this.subFolderItems[i].FindFolder(id);
                    if (folder != null)
                    {
                        break;
                    }
                }
            }
            return folder;
        }
        #endregion
    }
}
