using System;
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Security;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.NetStandard;
using System.Globalization;
using GARSALIX.Components.PDF4NET;

namespace GARSALIX.Components.PDF4NET.Portfolios
{
    /// <summary>
    /// This class represents the document class of PDF Portfolios.
    /// </summary>
    public class PDFPortfolio : PDFDocument
    {
        private IconLoader _collection;
        private PDFCosDictionary _pagesContainer;
        private PDFPage _coverPage;
        private PDFVersionExtension _pdfVersionExtension;
        private PDFPortfolioItemCollection _items;

        /// <summary>
        /// Constructor: constructs a new empty instance of this class for packaging attachments into a new PDF Portfolio.
        /// </summary>
        public PDFPortfolio()
        {
            pdfFile = new PDFFile();
            InitDocument(pdfFile);
        }

        /// <summary>
        /// Constructor: constructs an instance of this class and creates a PDFPortfolio object 
        /// from the specified PDF file.
        /// </summary>
        /// <param name="fileName">The name of the input PDF Portfolio file.</param>
        public PDFPortfolio(string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                pdfFile = new PDFFile(fs, null, null);
                InitDocument(pdfFile);
                fs.Close();
            }
        }

        /// <summary>
        /// Constructor: constructs an instance of this class and creates a PDFPortfolio object 
        /// from the specified PDF file.
        /// If the PDF Portfolio is encrypted with a password, it must be specified as a parameter in the constructor.
        /// </summary>
        /// <param name="fileName">The name of the input PDF Portfolio file.</param>
        /// <param name="password">A user password or an owner password of the PDF Portfolio. 
        /// Specify null if the Portfolio is not encrypted with any password.</param>
        public PDFPortfolio(string fileName, string password)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                pdfFile = new PDFFile(fs, password, null);
                InitDocument(pdfFile);
                fs.Close();
            }
        }

        /// <summary>
        /// Constructor: constructs an instance of this class and creates a PDFPortfolio object 
        /// from the specified stream.
        /// </summary>
        /// <param name="stream">The input stream with the contents of an existing PDF Portfolio.</param>
        public PDFPortfolio(Stream stream) : this(stream, null) { }

        /// <summary>
        /// Constructor: constructs an instance of this class and creates a PDFPortfolio object 
        /// from the specified stream.
        /// If the PDF Portfolio is encrypted with a password, it must be specified as a parameter in the constructor.
        /// </summary>
        /// <param name="stream">The input stream with the contents of an existing PDF Portfolio.</param>
        /// <param name="password">A user password or an owner password of the PDF Portfolio. 
        /// Specify null if the Portfolio is not encrypted with any password.</param>
        public PDFPortfolio(Stream stream, string password)
        {
            // create PDFFile object from the file stream...
            pdfFile = new PDFFile(stream, password, null);
            InitDocument(pdfFile);
        }

        internal PDFPortfolio(PDFFile file)
        {
            InitDocument(file);
        }

        /// <summary>
        /// Initializes the portfolio from the given file.
        /// </summary>
        protected override void InitDocument(PDFFile file)
        {
            base.InitDocument(file);

            // create an unique file identifier...
            Random generator = new Random();
            // A fresh random 16-byte file identifier is made each time a portfolio is built, so
            // each opening gets a new one.
            id = new Byte[16];
            for (int i = 0; i < id.Length; i++)
            {
                id[i] = (Byte)generator.Next(256);
            }

            // set a default version and level...
            PDFVersionExtension versionExtension = new PDFVersionExtension();
            versionExtension.Level = 3;
            versionExtension.PDFVersion = PDFVersion.Version17;
            VersionExtension = versionExtension;
            // set the page mode...
            file.RootDictionary[PDFNames.PageMode] = PDFNames.UseAttachments;
            file.RootDictionary[PDFNames.Perms] = null;
            // add a default cover page...
            PublishIcon();

            // Find runs after PublishIcon, once the page tree and cover page are in place.
            Find();
            // This field is cleared once the cover page has been taken from it.
            pdfFile.Reader = null;
        }

        private void PublishIcon()
        {
            // set a default cover page or use the first existing page...
            // get the page node container
            _pagesContainer = pdfFile.RootDictionary[PDFNames.Pages] as PDFCosDictionary;
            if (_pagesContainer == null)
            {
                _pagesContainer = new PDFCosDictionaryContainer();
                _pagesContainer[PDFNames.Type] = PDFNames.Pages;
                pdfFile.RootDictionary[PDFNames.Pages] = _pagesContainer;
            }
            // An empty or missing page tree gets one blank 612 x 792 cover page so the document
            // always has at least one page.
            if (_pagesContainer.RegisterWindow("/Count", 0) == 0) // set the default cover page...
            {
                // add the count
                _pagesContainer[PDFNames.Count] = new PDFCosNumber(1);

                // add the kids (pages) to the root pages node...
                PDFCosArray kids = new PDFCosArray();
                _pagesContainer[PDFNames.Kids] = kids;

                // create a blank page and add it to the kids node...
                PDFCosDictionaryContainer pageContainer = new PDFCosDictionaryContainer();
                pageContainer[PDFNames.Type] = PDFNames.Page;
                pageContainer[PDFNames.MediaBox] = new PDFCosArray(new double[] { 0.0, 0.0, 612.0, 792.0 });
                pageContainer[PDFNames.Resources] = new PDFCosDictionary();
                pageContainer[PDFNames.Parent] = _pagesContainer;

                kids.Add(pageContainer);

                // add the default page information to our page container...
                _coverPage = new PDFPage(pageContainer, 3, true, true);
            }
            else
            {
                _coverPage = new PDFPage(pdfFile.Reader.JoinDockingPane[0] as PDFCosDictionaryContainer, 3, true, true);
            }
            // The pages node is taken from the cover page's parent, so CoverPage changes the node
            // that really holds the page.
            _pagesContainer = _coverPage.CosDictionary[PDFNames.Parent] as PDFCosDictionary;
        }

        private void Find()
        {
            // The name array holds pairs: the name string at even index i, and its file entry at i
            // + 1, so item i / 2 matches pair i.
            _items = new PDFPortfolioItemCollection(pdfFile.RootDictionary);

            PDFCosDictionary collectionDict = pdfFile.RootDictionary[PDFNames.Collection] as PDFCosDictionary;
            if (collectionDict != null)
            {
                _collection = new IconLoader(collectionDict);
                // "/D" names the startup file; an empty result means no startup document is set.
                string startupFileName = _collection.ResolveDisk.QuoteContext("/D", "");
                // find startup document...
                if (startupFileName != "")
                {
                    for (int i = 0; i < _items.CloneServer.Length; i += 2)
                    {
                        PDFCosString nameStr = _items.CloneServer[i] as PDFCosString;
                        if (nameStr != null)
                        {
                            if (nameStr.Value == startupFileName)
                            {
                                _collection.UncheckForm = _items[i / 2];
                            }
                        }
                    }
                }

                // find the folders...
                if (_collection.BuildTextFile != null)
                {
                    for (int i = 0; i < _items.CloneServer.Length; i += 2)
                    {
                        PDFCosString nameStr = _items.CloneServer[i] as PDFCosString;
                        if (nameStr != null)
                        {
                            // get the prefix and see if it matches a folder id...
                            string nameValue = nameStr.Value;

                            // A name of the form "<id>rest" puts the item in the folder with that
                            // id. "<>" and names with '>' before '<' are skipped, so such items
                            // stay outside any folder.
                            int insIdx = nameValue.IndexOf("<");
                            int endIdx = nameValue.IndexOf(">");

                            if (insIdx != -1 && endIdx != -1 && insIdx < (endIdx - 1))
                            {
                                // get the folder id...
                                string folderIdStr = nameValue.Substring(insIdx + 1, endIdx - insIdx - 1);

                                int folderId = -1;
                                // Ids that are not invariant-culture integers are ignored and
                                // leave the item without a folder.
                                if (Int32.TryParse(folderIdStr, NumberStyles.Integer, CultureInfo.InvariantCulture, out folderId))
                                {
                                    _items[i / 2].Folder = _collection.BuildTextFile.ConnectQueue(folderId);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // A document without a Collection entry gets a new one in Details mode, so a plain
                // PDF opened here becomes a portfolio.
                _collection = new IconLoader();
                _collection.ClearEditor = PDFPortfolioDisplayMode.Details;
                pdfFile.RootDictionary[PDFNames.Collection] = _collection.ResolveDisk;
            }
        }

        /// <summary>
        /// Gets or sets the first page displayed when the Portfolio is opened.
        /// </summary>
        public PDFPage CoverPage
        {
            get
            {
                return _coverPage;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("CoverPage cannot be null");
                }

                // The old cover is swapped out of the page list and the new one is put at index 0,
                // so the first page is always the cover.
                PDFCosArray kids = _pagesContainer[PDFNames.Kids] as PDFCosArray;
                kids.Remove(_coverPage.CosDictionary);
                _coverPage = value;
                kids.Insert(0, _coverPage.CosDictionary);
                _coverPage.CosDictionary[PDFNames.Parent] = _pagesContainer;
            }
        }

        /// <summary>
        /// Gets or sets the minimum PDF version (such as 'PDF Version 1.4') of the PDF document.
        /// This property is part of the <c>ExtensionLevel</c> and <c>VersionExtension</c> properties which determine the minimum 
        /// version of this document.
        /// </summary>
        public new PDFVersion PDFVersion
        {
            get
            {
                PDFVersion retVal = PDFVersion.Unknown;
                // Only "/1.0" to "/1.7" are mapped; any other or missing Version entry reads as
                // Unknown.
                string versionStr = BuildEmulator.RootDictionary.QuoteContext("/Version", "");

                switch (versionStr)
                {
                    case "/1.0":
                        retVal = PDFVersion.Version10;
                        break;
                    case "/1.1":
                        retVal = PDFVersion.Version11;
                        break;
                    case "/1.2":
                        retVal = PDFVersion.Version12;
                        break;
                    case "/1.3":
                        retVal = PDFVersion.Version13;
                        break;
                    case "/1.4":
                        retVal = PDFVersion.Version14;
                        break;
                    case "/1.5":
                        retVal = PDFVersion.Version15;
                        break;
                    case "/1.6":
                        retVal = PDFVersion.Version16;
                        break;
                    case "/1.7":
                        retVal = PDFVersion.Version17;
                        break;
                }
                return retVal;
            }
            set
            {
                if (value == PDFVersion.Unknown)
                    throw new ArgumentOutOfRangeException("PDFVersion", "PDFVersion cannot be set to unknown.");

                // "/1.4" is the fallback for a value that is not listed below.
                string versionStr = "/1.4";
                switch (value)
                {
                    case PDFVersion.Version10:
                        versionStr = "/1.0";
                        break;
                    case PDFVersion.Version11:
                        versionStr = "/1.1";
                        break;
                    case PDFVersion.Version12:
                        versionStr = "/1.2";
                        break;
                    case PDFVersion.Version13:
                        versionStr = "/1.3";
                        break;
                    case PDFVersion.Version14:
                        versionStr = "/1.4";
                        break;
                    case PDFVersion.Version15:
                        versionStr = "/1.5";
                        break;
                    case PDFVersion.Version16:
                        versionStr = "/1.6";
                        break;
                    case PDFVersion.Version17:
                        versionStr = "/1.7";
                        break;
                }

                BuildEmulator.RootDictionary[PDFNames.Version] = new PDFCosName(versionStr);
            }
        }

        /// <summary>
        /// Gets or sets the version extension of the PDF document. This extension is defined by Adobe
        /// and includes the extension level and version of the extension. This extension is additional 
        /// information over what is defined by the PDF Reference.
        /// </summary>
        public PDFVersionExtension VersionExtension
        {
            get { return _pdfVersionExtension; }
            set
            {
                // Setting the same instance again does nothing, so changes made inside the current
                // extension object are not written back through this setter.
                if (_pdfVersionExtension != value)
                {
                    _pdfVersionExtension = value;

                    if (_pdfVersionExtension != null)
                    {
                        PDFCosDictionary extensionsDict = BuildEmulator.RootDictionary[PDFNames.Extensions] as PDFCosDictionary;
                        if (extensionsDict == null)
                        {
                            extensionsDict = new PDFCosDictionary();
                            BuildEmulator.RootDictionary[PDFNames.Extensions] = extensionsDict;
                        }
                        PDFCosDictionary adobeDict = extensionsDict[PDFNames.ADBE] as PDFCosDictionary;
                        // An existing ADBE entry keeps its other keys; only its level and base
                        // version are replaced.
                        if (adobeDict == null)
                        {
                            extensionsDict[PDFNames.ADBE] = _pdfVersionExtension.AddAddin;
                        }
                        else
                        {
                            adobeDict[PDFNames.ExtensionLevel] = _pdfVersionExtension.AddAddin[PDFNames.ExtensionLevel];
                            adobeDict[PDFNames.BaseVersion] = _pdfVersionExtension.AddAddin[PDFNames.BaseVersion];
                        }
                    }
                    else
                    {
                        PDFCosDictionary extensionsDict = BuildEmulator.RootDictionary[PDFNames.Extensions] as PDFCosDictionary;
                        if (extensionsDict != null)
                        {
                            PDFCosDictionary adobeDict = extensionsDict[PDFNames.ADBE] as PDFCosDictionary;
                            if (adobeDict != null)
                            {
                                // Clearing the extension removes only these two keys and leaves
                                // the ADBE and Extensions dictionaries in place.
                                adobeDict[PDFNames.ExtensionLevel] = null;
                                adobeDict[PDFNames.BaseVersion] = null;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the item (document, folder, etc.) collection of this PDF Portfolio.
        /// </summary>
        public PDFPortfolioItemCollection Items
        {
            get { return _items; }
        }

        /// <summary>
        /// Gets or sets the portfolio display mode.
        /// </summary>
        public PDFPortfolioDisplayMode DisplayMode
        {
            get { return _collection.ClearEditor; }
            set { _collection.ClearEditor = value; }
        }

        /// <summary>
        /// Gets or sets the document to show at startup in the PDF Portfolio Document pane. 
        /// The startup document must be contained in this PDF Portfolio's item collection (<c>Items</c> property).
        /// </summary>
        public PDFPortfolioItem StartupDocument
        {
            get { return _collection.UncheckForm; }
            set { _collection.UncheckForm = value; }
        }

        /// <summary>
        /// Gets or sets the attachments sorting options applied in PDF Portfolio's items pane and detail view.
        /// </summary>
        public PDFPortfolioSortInformation SortInformation
        {
            get { return _collection.AddProcess; }
            set { _collection.AddProcess = value; }
        }

        /// <summary>
        /// Gets or sets the attachment attribute definitions.
        /// </summary>
        public PDFPortfolioAttributeDefinitions AttributeDefinitions
        {
            get { return _collection.ConnectQueue; }
            set { _collection.ConnectQueue = value; }
        }

        /// <summary>
        /// Gets the collection of <c>PDFPortfolioFolder</c> objects which represent the folders
        /// defined for this PDF Portfolio.
        /// </summary>
        public PDFPortfolioFolderCollection Folders
        {
            get
            {
                return _collection.BuildTextFile.Folders;
            }
        }

        /// <summary>
        /// Updates the embedded file names of the portfolio items.
        /// </summary>
        protected override void UpdateFileAttachments()
        {
            // update the file names for attachments...
            if (_collection.BuildTextFile != null)
            {
                // Folder ids are given out from 0 before file names are built, so the "<id>"
                // prefixes below use the new ids.
                int folderId = 0;
                _collection.BuildTextFile.AddProcess(ref folderId);
            }
            if (_items != null)
            {
                if (_items.Count > 0)
                {
                    PDFCosDictionary namesContainer = BuildEmulator.RootDictionary[PDFNames.Names] as PDFCosDictionary;
                    if (namesContainer == null)
                    {
                        namesContainer = new PDFCosDictionary();
                        BuildEmulator.RootDictionary[PDFNames.Names] = namesContainer;
                    }
                    PDFCosDictionary fileAttachmentsContainer = namesContainer[PDFNames.EmbeddedFiles] as PDFCosDictionary;
                    if (fileAttachmentsContainer == null)
                    {
                        fileAttachmentsContainer = new PDFCosDictionaryContainer();
                        namesContainer[PDFNames.EmbeddedFiles] = fileAttachmentsContainer;
                    }

                    // update the file names...
                    for (int i = 0; i < _items.CloneServer.Length; i += 2)
                    {
                        string finalFileName = "";
                        if (_items[i / 2].Folder != null)
                        {
                            // Items in a folder are named "<id>name". Find parses that form back
                            // when the file is reopened.
                            finalFileName = "<" + (_items[i / 2].Folder.ClearEditor).ToString() + ">";
                        }
                        PDFCosString fileName = new PDFCosString(finalFileName + _items[i / 2].FileName);
                        _items[i / 2].ResolveDisk = fileName;
                        _items.CloneServer[i] = fileName;
                        // check to see if this is the startup document..
                        if (_collection != null)
                        {
                            if (_collection.UncheckForm != null)
                            {
                                // The startup document is matched by identity of its file entry,
                                // and "/D" is set to its new prefixed name.
                                if (Object.ReferenceEquals(_items.CloneServer[i + 1], _collection.UncheckForm.OpenIcon.AddAddin))
                                {
                                    _collection.ResolveDisk[PDFNames.D] = fileName;
                                }
                            }
                        }
                    }

                    // The pairs are reordered by this call before the array is stored as the
                    // EmbeddedFiles names, which assumes the i / 2 item order used above is no
                    // longer needed.
                    _items.OpenIcon();
                    fileAttachmentsContainer[PDFNames.Names] = _items.CloneServer;
                }
            }
        }

        /// <summary>
        /// Saves the PDF Portfolio to a given binary stream.
        /// </summary>
        /// <param name="stream">The output stream into which to save the document.</param>
        /// <param name="securityHandler">The security handler of selection.</param>
        public override void Save(Stream stream, PDFSecurityHandler securityHandler, bool enableObjectCompression)
        {
            // File names and the startup entry are refreshed before writing so the saved names
            // match the current folders and items.
            UpdateFileAttachments();
            pdfFile.DisposeVector(stream, id, securityHandler, enableObjectCompression);
        }
    }
}
