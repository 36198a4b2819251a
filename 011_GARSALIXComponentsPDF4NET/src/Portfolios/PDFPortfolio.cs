/*
 * Turns a PDF document into a portfolio and keeps its embedded-file entries, folders and default
 * item in step with the catalog. Every constructor ends in InitDocument, which gives the document
 * a random 16-byte ID, an extension entry of level 3 on PDFVersion.Version17, the UseAttachments
 * page mode, a cover page and a collection wrapper. BuildReference runs on load and parses a
 * folder id out of each embedded file name to link items to folders. UpdateFileAttachments runs
 * the other way before saving: it renumbers folders and writes the ids back into the names. Most
 * public properties forward to the collection wrapper or edit catalog entries directly.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Security;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Portfolios
{
    /// <summary>
    /// Represents a PDFPortfolio object.
    /// </summary>
    public class PDFPortfolio : PDFDocument
    {
        #region Members

        /// <summary>
        /// Wrapper over the catalog's Collection dictionary; the display-mode, startup-item, sort,
        /// attribute and folder properties all forward to it.
        /// </summary>
        PDFPortfolioCollection portfolioCollection;
        /// <summary>
        /// The page tree dictionary that owns the cover page, taken from the cover page's Parent
        /// entry; the CoverPage setter edits its Kids array.
        /// </summary>
        PDFCosDictionary pageTree;
        /// <summary>
        /// The page shown when the portfolio is opened; it is always the first kid inserted by the
        /// CoverPage setter.
        /// </summary>
        PDFPage coverPage;
        /// <summary>
        /// Last extension assigned; the VersionExtension setter compares against it by reference to
        /// skip repeated writes.
        /// </summary>
        PDFVersionExtension versionExtension;
        /// <summary>
        /// Items built over the catalog's embedded-file names; their SortEmulator array holds
        /// name/value pairs, so item k sits at array index 2k and 2k+1.
        /// </summary>
        PDFPortfolioItemCollection items;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the PDFPortfolio class.
        /// </summary>
        public PDFPortfolio()
        {
            // Each constructor sets pdfFile before InitDocument, because InitDocument and its
            // helpers read this.pdfFile rather than the argument.
            base.pdfFile = new PDFFile();
            InitDocument(this.pdfFile);
        }

        /// <summary>
        /// Initializes a new instance of the PDFPortfolio class using the specified file name.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        public PDFPortfolio(string fileName)
        {
            // The file is opened read-only with FileShare.Read, so other readers may keep it open
            // while the portfolio loads.
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // No third argument is passed; only the owner password differs between the path
                // constructors.
                this.pdfFile = new PDFFile(stream, null, null);
                this.InitDocument(this.pdfFile);
                // The stream is closed once InitDocument returns, so any reading from it must
                // happen during construction.
                stream.Close();
            }
        }

        /// <summary>
        /// Initializes a new instance of the PDFPortfolio class using the specified file name and owner password.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <param name="password">The owner password.</param>
        public PDFPortfolio(string fileName, string password)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                this.pdfFile = new PDFFile(stream, password, null);
                this.InitDocument(this.pdfFile);
                stream.Close();
            }
        }

        /// <summary>
        /// Initializes a new instance of the PDFPortfolio class using the specified seekable stream.
        /// </summary>
        /// <param name="stream">The seekable stream.</param>
        public PDFPortfolio(Stream stream)
            : this(stream, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PDFPortfolio class using the specified seekable stream and owner password.
        /// </summary>
        /// <param name="stream">The seekable stream.</param>
        /// <param name="password">The owner password.</param>
        public PDFPortfolio(Stream stream, string password)
        {
            // The caller's stream is not disposed here; its lifetime stays with the caller.
            this.pdfFile = new PDFFile(stream, password, null);
            this.InitDocument(this.pdfFile);
        }

        /// <summary>
        /// Initializes a new instance of the PDFPortfolio class using the specified PDF file as last handler.
        /// </summary>
        /// <param name="lastHandler">The PDF file.</param>
        internal PDFPortfolio(PDFFile lastHandler)
            : base()
        {
            // This constructor leaves pdfFile unset until InitDocument assigns the given file.
            InitDocument(lastHandler);
        }

        /// <summary>
        /// Initializes document file.
        /// </summary>
        /// <param name="file">The PDF file.</param>
        protected override void InitDocument(PDFFile file)
        {
            //Call base InitDocument method
            this.pdfFile = file;
            // The base class must be initialised first, because the steps below write into the
            // catalog it prepares.
            base.InitDocument(file);

            //Update ID
            Random random = new Random();
            // A fresh random ID is made on every load, so saving the same input twice gives
            // different IDs.
            this.id = new byte[16];
            for (int i = 0; i < this.id.Length; i++)
            {
                // Next(256) excludes its bound, so each byte covers 0 to 255.
                this.id[i] = (byte)random.Next(256);
            }

            //Update version extension
            PDFVersionExtension versionExtension = new PDFVersionExtension();
            // Assigning through the property, not the field, also writes the extension entry into
            // the catalog.
            versionExtension.Level = 3;
            versionExtension.PDFVersion = PDFVersion.Version17;
            this.VersionExtension = versionExtension;

            //Update page mode and permissions
            file.DetachQueue[PDFNames.PageMode] = PDFNames.UseAttachments;
            // The Perms entry is set to null on every open, whether or not the source file had
            // one.
            file.DetachQueue[PDFNames.Perms] = null;

            //Update page tree
            InitPageTree();

            //Build reference
            BuildReference();

            // InitPageTree reads SearchAssembly, so it is cleared only after the page tree and
            // cover page are set up.
            this.pdfFile.SearchAssembly = null;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes the page tree and the cover page.
        /// </summary>
        void InitPageTree()
        {
            // When the catalog has no Pages dictionary, an empty one of type Pages is created and
            // stored before counting.
            PDFCosDictionary pages = this.pdfFile.DetachQueue[PDFNames.Pages] as PDFCosDictionary;
            if (pages == null)
            {
                pages = new PDFCosDictionaryContainer();
                pages[PDFNames.Type] = PDFNames.Pages;
                this.pdfFile.DetachQueue[PDFNames.Pages] = pages;
            }
            // A count of 0 (also the fallback when the entry is absent) means there is no page, so
            // one blank cover page is built here.
            if (pages.PrintSolution(TreeNodeStack.SortEmulator(19), 0) == 0)
            {
                //Create page tree
                pages[PDFNames.Count] = new PDFCosNumber(1);
                PDFCosArray kids = new PDFCosArray();
                pages[PDFNames.Kids] = kids;
                PDFCosDictionaryContainer newPage = new PDFCosDictionaryContainer();
                newPage[PDFNames.Type] = PDFNames.Page;
                // 612 by 792 points is 8.5 by 11 inches at 72 points per inch.
                newPage[PDFNames.MediaBox] = new PDFCosArray(new double[] { 0, 0, 612, 792 });
                newPage[PDFNames.Resources] = new PDFCosDictionary();
                newPage[PDFNames.Parent] = pages;
                kids.Add(newPage);
                this.coverPage = new PDFPage(newPage, 3, true, true);
            }
            else
            {
                // With existing pages, the first entry of ExtractDrive becomes the cover page, and
                // no new page is added.
                this.coverPage = new PDFPage(this.pdfFile.SearchAssembly.ExtractDrive[0], 3, true, true);
            }
            // In both branches pageTree is the cover page's parent, so the CoverPage setter edits
            // the tree that really holds it.
            this.pageTree = this.coverPage.CosDictionary[PDFNames.Parent] as PDFCosDictionary;
        }

        /// <summary>
        /// Build reference between object.
        /// </summary>
        void BuildReference()
        {
            // Items are built before the collection is read, because the default item and folders
            // are resolved against them below.
            this.items = new PDFPortfolioItemCollection(this.pdfFile.DetachQueue);
            PDFCosDictionary collection = this.pdfFile.DetachQueue[PDFNames.Collection] as PDFCosDictionary;
            if (collection != null)
            {
                this.portfolioCollection = new PDFPortfolioCollection(collection);
                // An empty result means no default file name is recorded, and the search for a
                // startup item is skipped.
                string defaultInfoFile = this.portfolioCollection.AddBuilder.UpdateDevice(TreeNodeStack.SortEmulator(932), "");
                if (defaultInfoFile != "")
                {
                    //Build attachment
                    for (int i = 0; i < this.items.SortEmulator.Length; i += 2)
                    {
                        // Even indexes hold names; i / 2 maps a name back to its item, so i = 4
                        // gives item 2.
                        PDFCosString fileName = this.items.SortEmulator[i] as PDFCosString;
                        if (fileName != null)
                        {
                            //if file name equals to default name
                            if (fileName.Value == defaultInfoFile)
                            {
                                //init default attachment
                                this.portfolioCollection.ReduceFunction = this.items[i / 2];
                            }
                        }
                    }
                }

                // Folder links are restored only when the collection has a folder root.
                if (this.portfolioCollection.CleanProcess != null)
                {
                    //update folder
                    for (int i = 0; i < this.items.SortEmulator.Length; i += 2)
                    {
                        PDFCosString fileName = this.items.SortEmulator[i] as PDFCosString;
                        if (fileName != null)
                        {
                            string neededName = fileName.Value;
                            // IndexOf finds the first occurrence of each marker, so a name holding
                            // several markers uses the first pair.
                            int indexStart = neededName.IndexOf(TreeNodeStack.SortEmulator(23342));
                            int indexEnd = neededName.IndexOf(TreeNodeStack.SortEmulator(23345));
                            // The check requires at least one character between the markers;
                            // adjacent markers or a missing marker leave the item with no folder.
                            if (indexStart != -1 && indexEnd != -1 && (indexStart < (indexEnd - 1)))
                            {
                                // With the start marker at index 0 and the end marker at index 3,
                                // this takes 2 characters from index 1.
                                string folderID = neededName.Substring(indexStart + 1, indexEnd - indexStart - 1);
                                int xmlFileName = -1;
                                // Text that is not an invariant-culture integer is ignored, and
                                // the item keeps its current folder.
                                if (int.TryParse(folderID, NumberStyles.Integer, CultureInfo.InvariantCulture, out xmlFileName))
                                {
                                    // FindFolder returns null when no folder has that id, so an
                                    // unmatched id sets Folder to null.
                                    this.items[i / 2].Folder = this.portfolioCollection.CleanProcess.FindFolder(xmlFileName);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // A file with no Collection entry gets a new collection in Details mode, stored in
                // the catalog so it is written on save.
                this.portfolioCollection = new PDFPortfolioCollection();
                this.portfolioCollection.CleanMemory = PDFPortfolioDisplayMode.Details;
                this.pdfFile.DetachQueue[PDFNames.Collection] = this.portfolioCollection.AddBuilder;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets portfolio cover page.
        /// </summary>
        public PDFPage CoverPage
        {
            get
            {
                return this.coverPage;
            }
            set
            {
                if (value == null)
                {
                    // A null cover page is refused before the Kids array is touched, so the tree
                    // is never left without its cover.
                    throw new ArgumentNullException(TreeNodeStack.SortEmulator(23348));
                }

                //Update page tree
                PDFCosArray kids = this.pageTree[PDFNames.Kids] as PDFCosArray;
                // The old cover is removed before the new one is inserted at index 0, so the tree
                // does not keep both.
                kids.Remove(this.coverPage.CosDictionary);
                this.coverPage = value;
                kids.Insert(0, this.coverPage.CosDictionary);
                // The new page's Parent is pointed at this tree, because a page taken from
                // elsewhere may name another parent.
                this.coverPage.CosDictionary[PDFNames.Parent] = this.pageTree;
            }
        }

        /// <summary>
        /// Gets or sets PDF version.
        /// </summary>
        public PDFVersion PDFVersion
        {
            get
            {
                PDFVersion version = PDFVersion.Unknown;
                // The value read here is the Version entry that the setter writes; the getter maps
                // it back to the enum.
                string currentVersion = this.FreeStream.DetachQueue.UpdateDevice(TreeNodeStack.SortEmulator(23397), "");
                if (currentVersion != null)
                {
                    int versionLength = currentVersion.Length;
                    // Only 4-character values can match; any other length yields
                    // PDFVersion.Unknown.
                    if (versionLength == 4)
                    {
                        // The fourth character picks a single candidate string, and the full
                        // string must still equal it to be accepted.
                        switch (currentVersion[3])
                        {
                            case '0':
                                if (currentVersion == TreeNodeStack.SortEmulator(1277))
                                {
                                    version = PDFVersion.Version10;
                                }
                                break;
                            case '1':
                                if (currentVersion == TreeNodeStack.SortEmulator(1286))
                                {
                                    version = PDFVersion.Version11;
                                }
                                break;
                            case '2':
                                if (currentVersion == TreeNodeStack.SortEmulator(1295))
                                {
                                    version = PDFVersion.Version12;
                                }
                                break;
                            case '3':
                                if (currentVersion == TreeNodeStack.SortEmulator(1304))
                                {
                                    version = PDFVersion.Version13;
                                }
                                break;
                            case '4':
                                if (currentVersion == TreeNodeStack.SortEmulator(1313))
                                {
                                    version = PDFVersion.Version14;
                                }
                                break;
                            case '5':
                                if (currentVersion == TreeNodeStack.SortEmulator(1322))
                                {
                                    version = PDFVersion.Version15;
                                }
                                break;
                            case '6':
                                if (currentVersion == TreeNodeStack.SortEmulator(1331))
                                {
                                    version = PDFVersion.Version16;
                                }
                                break;
                            case '7':
                                if (currentVersion == TreeNodeStack.SortEmulator(1340))
                                {
                                    version = PDFVersion.Version17;
                                }
                                break;
                        }
                    }
                }
                return version;
            }
            set
            {
                if (value == PDFVersion.Unknown)
                {
                    // Unknown has no string form, so it is refused instead of being written.
                    throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(1349), TreeNodeStack.SortEmulator(1370));
                }
                // This preset equals the Version14 string and is kept for any enum value the
                // switch does not list.
                string neededVersion = TreeNodeStack.SortEmulator(1313);
                switch (value)
                {
                    case PDFVersion.Version10:
                        neededVersion = TreeNodeStack.SortEmulator(1277);
                        break;
                    case PDFVersion.Version11:
                        neededVersion = TreeNodeStack.SortEmulator(1286);
                        break;
                    case PDFVersion.Version12:
                        neededVersion = TreeNodeStack.SortEmulator(1295);
                        break;
                    case PDFVersion.Version13:
                        neededVersion = TreeNodeStack.SortEmulator(1304);
                        break;
                    case PDFVersion.Version14:
                        neededVersion = TreeNodeStack.SortEmulator(1313);
                        break;
                    case PDFVersion.Version15:
                        neededVersion = TreeNodeStack.SortEmulator(1322);
                        break;
                    case PDFVersion.Version16:
                        neededVersion = TreeNodeStack.SortEmulator(1331);
                        break;
                    case PDFVersion.Version17:
                        neededVersion = TreeNodeStack.SortEmulator(1340);
                        break;
                }
                // The version is stored as a name object under the catalog's Version key.
                this.FreeStream.DetachQueue[PDFNames.Version] = new PDFCosName(neededVersion);
            }
        }

        /// <summary>
        /// Gets or sets extension version.
        /// </summary>
        public PDFVersionExtension VersionExtension
        {
            get
            {
                return this.versionExtension;
            }
            set
            {
                // Assigning the same instance again does nothing; only a different reference
                // rewrites the catalog.
                if (this.versionExtension != value)
                {
                    this.versionExtension = value;
                    if (this.versionExtension != null)
                    {
                        PDFCosDictionary extensionsDict = this.FreeStream.DetachQueue[PDFNames.Extensions] as PDFCosDictionary;
                        if (extensionsDict == null)
                        {
                            extensionsDict = new PDFCosDictionary();
                            this.FreeStream.DetachQueue[PDFNames.Extensions] = extensionsDict;
                        }

                        // An existing ADBE dictionary is updated in place, so other keys it holds
                        // are kept.
                        PDFCosDictionary adobeExtension = extensionsDict[PDFNames.ADBE] as PDFCosDictionary;
                        if (adobeExtension == null)
                        {
                            // Without one, the extension's own dictionary is stored directly, so
                            // later changes to it show in the catalog.
                            extensionsDict[PDFNames.ADBE] = this.versionExtension.FindProject;
                        }
                        else
                        {
                            // Only ExtensionLevel and BaseVersion are copied; any other key in the
                            // new extension's dictionary is not carried over.
                            adobeExtension[PDFNames.ExtensionLevel] = this.versionExtension.FindProject[PDFNames.ExtensionLevel];
                            adobeExtension[PDFNames.BaseVersion] = this.versionExtension.FindProject[PDFNames.BaseVersion];
                        }
                    }
                    else
                    {
                        // Setting null clears the two keys but leaves both the Extensions and ADBE
                        // dictionaries in place.
                        PDFCosDictionary extensionsDict = this.FreeStream.DetachQueue[PDFNames.Extensions] as PDFCosDictionary;
                        if (extensionsDict != null)
                        {
                            PDFCosDictionary adobeExtension = extensionsDict[PDFNames.ADBE] as PDFCosDictionary;
                            if (adobeExtension != null)
                            {
                                adobeExtension[PDFNames.ExtensionLevel] = null;
                                adobeExtension[PDFNames.BaseVersion] = null;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets portfolio items.
        /// </summary>
        public PDFPortfolioItemCollection Items
        {
            get
            {
                return this.items;
            }
        }

        /// <summary>
        /// Gets or sets portfolio display mode.
        /// </summary>
        public PDFPortfolioDisplayMode DisplayMode
        {
            get
            {
                return this.portfolioCollection.CleanMemory;
            }
            set
            {
                this.portfolioCollection.CleanMemory = value;
            }
        }

        /// <summary>
        /// Gets or sets portfolio document of default item.
        /// </summary>
        public PDFPortfolioItem StartupDocument
        {
            get
            {
                return this.portfolioCollection.ReduceFunction;
            }
            set
            {
                this.portfolioCollection.ReduceFunction = value;
            }
        }

        /// <summary>
        /// Gets the sort for the portfolios schema information
        /// </summary>
        public PDFPortfolioSortInformation SortInformation
        {
            get
            {
                return this.portfolioCollection.EditPath;
            }
            set
            {
                this.portfolioCollection.EditPath = value;
            }
        }

        /// <summary>
        /// Gets or sets portfolio attribute definitions.
        /// </summary>
        public PDFPortfolioAttributeDefinitions AttributeDefinitions
        {
            get
            {
                return this.portfolioCollection.UncheckAspect;
            }
            set
            {
                this.portfolioCollection.UncheckAspect = value;
            }
        }

        /// <summary>
        /// Gets portfolio folders.
        /// </summary>
        public PDFPortfolioFolderCollection Folders
        {
            get
            {
                return this.portfolioCollection.CleanProcess.Folders;
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Updates file attachment.
        /// </summary>
        protected override void UpdateFileAttachments()
        {
            //Update folders
            if (this.portfolioCollection.CleanProcess != null)
            {
                // Folder ids are renumbered depth-first from 0 before the names below embed them,
                // so the saved ids match the saved tree.
                int index = 0;
                this.portfolioCollection.CleanProcess.AssignIds(ref index);
            }

            //Update embedded files
            if (this.items != null)
            {
                // With no items, the Names and EmbeddedFiles entries are neither created nor
                // changed.
                if (this.items.Count > 0)
                {
                    PDFCosDictionary names = this.FreeStream.DetachQueue[PDFNames.Names] as PDFCosDictionary;
                    if (names == null)
                    {
                        names = new PDFCosDictionary();
                        this.FreeStream.DetachQueue[PDFNames.Names] = names;
                    }
                    PDFCosDictionary embeddedFiles = names[PDFNames.EmbeddedFiles] as PDFCosDictionary;
                    if (embeddedFiles == null)
                    {
                        embeddedFiles = new PDFCosDictionaryContainer();
                        names[PDFNames.EmbeddedFiles] = embeddedFiles;
                    }

                    // Steps by 2 over name/value pairs; each name is rebuilt from the item's
                    // current folder and FileName.
                    for (int i = 0; i < items.SortEmulator.Length; i += 2)
                    {
                        //Update file name
                        string folderID = "";
                        if (items[i / 2].Folder != null)
                        {
                            // A folder with id 5 gives start marker, "5", end marker, then the
                            // file name, which BuildReference parses back on load.
                            folderID = TreeNodeStack.SortEmulator(23342) + items[i / 2].Folder.Id.ToString() + TreeNodeStack.SortEmulator(23345);
                        }
                        PDFCosString attachmentFileName = new PDFCosString(folderID + items[i / 2].FileName);
                        items[i / 2].AddBuilder = attachmentFileName;
                        // The same name object is stored in the item and in the pair array, so
                        // both refer to one string.
                        items.SortEmulator[i] = attachmentFileName;
                        if (this.portfolioCollection != null)
                        {
                            //test if it is the default attachment
                            if (this.portfolioCollection.ReduceFunction != null)
                            {
                                // The startup item is matched by reference between the pair's
                                // value and the item's dictionary, not by name.
                                if (this.items.SortEmulator[i + 1] == this.portfolioCollection.ReduceFunction.SaveConfig.FindProject)
                                {
                                    // The collection's D entry is rewritten with the new name,
                                    // since folder prefixes may have changed it.
                                    this.portfolioCollection.AddBuilder[PDFNames.D] = attachmentFileName;
                                }
                            }
                        }
                    }

                    //Update file id
                    this.items.SaveConfig();
                    // The rebuilt pair array becomes the EmbeddedFiles Names array written into
                    // the file.
                    embeddedFiles[PDFNames.Names] = this.items.SortEmulator;
                }
            }
        }

        #endregion

        #region Internal Methods

        #region PDFFile Methods

        /// <summary>
        /// Save file using and enable or disable object compression.
        /// </summary>
        /// <param name="stream">The seekable output stream</param>
        /// <param name="securityHandler">The security handler to use. If null no encryption will be used </param>
        /// <param name="enableObjectCompression">If true object compression will be used</param>
        public override
            void Save(Stream stream, PDFSecurityHandler securityHandler, bool enableObjectCompression)
        {
            // The Random is obtained before the attachments are updated, and its next value is
            // passed to RebuildCommand.
            Random random = pdfFile.SplitWindow();
            // This must run before writing, or folder ids, prefixed names and the startup entry
            // would be saved stale.
            UpdateFileAttachments();
            // The document ID from InitDocument is passed along with the optional security handler
            // and the compression flag.
            pdfFile.RebuildCommand(stream, id, securityHandler, enableObjectCompression, random.Next());
        }
        #endregion

        #endregion
    }
}
