namespace GARSALIX.Components.PDF4NET.PDFFile
{
    using System;
    using System.Collections.Generic;
	using System.IO;

    using GARSALIX.Components.PDF4NET.Cos;
    using GARSALIX.Components.PDF4NET.Security;

	/// <summary>
	/// This class represents a PDF file. It provides methods for file operations like extract, merge and split file contents.
	/// </summary>
	public class PDFFile : IDisposable
	{
		private Parsing.PDFParser parser;
		
		private string fileName;
		private Stream stream;

		internal PDFFile()
		{
            parser = new Parsing.PDFParser();
		}

		internal Parsing.PDFParser Parser
		{
			get { return parser; }
			set { parser = value; }
		}

		/// <summary>
		/// Static, so one serial number setting applies to every PDFFile in the process.
		/// </summary>
		private static bool isValidSerialNumber;

		internal static bool IsValidSerialNumber
		{
			get { return isValidSerialNumber; }
			set { isValidSerialNumber = value; }
		}

        /// <summary>
        /// Sets serial number for PDFFile to perform some operations in time trial mode.
        /// </summary>
        public static string SerialNumber
        {
            set
            {
                isValidSerialNumber = Licensing.LicenseManager.ValidateSerialNumber(value, "GARSALIX.Components.PDF4NET.GARSALIX.Components.PDF4NET.License.GARSALIX.Components.PDF4NET.lic", "GARSALIX.Components.PDF4NET.GARSALIX.Components.PDF4NET.License.GARSALIX.Components.PDF4NET.plsk");
            }
        }
        public int PagesCount
        {
            get
            {
                // Reads /Count of the root pages node, which is the number of leaf pages in the
                // whole page tree. Throws if the catalog has no /Pages.
                PDFDictionary rootDict = parser.DocumentCatalog.Dictionary.GetObjectFromDictionary("/Pages", (PDFDictionary)null);
                int pageCount = rootDict.GetObjectFromDictionary("/Count", 0);
                return pageCount;
            }
        }
		public PDFDictionary DocumentCatalog
		{
			get
			{
				return this.parser.DocumentCatalog.Dictionary;
			}
		}

		public PDFSecurityManager SecurityManager
		{
			get
			{
				return this.parser.SecurityManager;
			}
		}

		private PDFDocumentInformation documentInformation;
		public PDFDocumentInformation DocumentInformation
		{
			get
			{
				if ((documentInformation == null) && (parser.DocumentInformation != null))
				{
					documentInformation = new PDFDocumentInformation(parser.DocumentInformation);
				}
				return documentInformation;
			}
		}

		public PDFVersion PDFVersion
		{
			get
			{
				PDFVersion documentVersion = PDFVersion.Unknown;

				string version = this.Parser.DocumentCatalog.Dictionary.GetObjectFromDictionary("/Version", "");

				switch (version)
				{
					case "/1.0":
						documentVersion = PDFVersion.Version10;
						break;
					case "/1.1":
						documentVersion = PDFVersion.Version11;
						break;
					case "/1.2":
						documentVersion = PDFVersion.Version12;
						break;
					case "/1.3":
						documentVersion = PDFVersion.Version13;
						break;
					case "/1.4":
						documentVersion = PDFVersion.Version14;
						break;
					case "/1.5":
						documentVersion = PDFVersion.Version15;
						break;
					case "/1.6":
						documentVersion = PDFVersion.Version16;
						break;
					case "/1.7":
						documentVersion = PDFVersion.Version17;
						break;
				}
				return documentVersion;
			}
		}

		/// <summary>
		/// Opens a PDF file.
		/// </summary>
		/// <param name="fileName">Path of the PDF file to open.</param>
		/// <returns></returns>
		public static PDFFile FromFile(string fileName)
		{
			return FromFile(fileName, (PDFDocumentLoadOptions)null);
		}

		/// <summary>
		/// Opens a PDF file with specified password.
		/// </summary>
		/// <param name="fileName">Path of the PDF file to open.</param>
		/// <param name="userPassword">Used to open file when it is encrypted.</param>
		/// <returns></returns>
		public static PDFFile FromFile(string fileName, byte[] userPassword)
		{
			Stream input = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
			PDFDocumentLoadOptions loadOptions = new PDFDocumentLoadOptions(false);
			loadOptions.Password = userPassword;

			// FromStream already stores the stream; the assignment below repeats it.
			PDFFile file = PDFFile.FromStream(fileName, input, loadOptions, true);
			file.stream = input;

			return file;
		}

		/// <summary>
		/// Opens a PDF file with specified password.
		/// </summary>
		/// <param name="fileName">Path of the PDF file to open.</param>
		/// <param name="password">Used to open file when it is encrypted.</param>
		/// <returns></returns>
		public static PDFFile FromFile(string fileName, string password)
		{
            Stream input = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
			PDFDocumentLoadOptions loadOptions = new PDFDocumentLoadOptions(false);
			loadOptions.UnicodePassword = password;

			PDFFile file = PDFFile.FromStream(fileName, input, loadOptions, true);
			file.stream = input;

			return file;
		}

		public static PDFFile FromFile(string fileName, PDFDocumentLoadOptions loadOptions)
		{
			if (loadOptions == null)
			{
				loadOptions = new PDFDocumentLoadOptions(false);
			}
			
			Stream input = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);

			PDFFile file = PDFFile.FromStream(fileName, input, loadOptions, true);
			file.stream = input;

			return file;

		}

		/// <summary>
		/// Opens a PDF file stream.
		/// </summary>
		/// <param name="stream">File stream of the PDF file to open.</param>
		/// <returns></returns>
		public static PDFFile FromStream(Stream stream)
		{
			return FromStream(stream, (PDFDocumentLoadOptions)null);
		}
		/// <summary>
		/// Opens a PDF file stream with specified password.
		/// </summary>
		/// <param name="stream">File stream of the PDF file to open.</param>
		/// <param name="userPassword">Used to open file when it is encrypted.</param>
		/// <returns></returns>
		public static PDFFile FromStream(Stream stream, byte[] userPassword)
		{
			PDFDocumentLoadOptions loadOptions = new PDFDocumentLoadOptions(false);
			loadOptions.Password = userPassword;

			return PDFFile.FromStream("", stream, loadOptions, true);
		}

		/// <summary>
		/// Opens a PDF file stream with specified password.
		/// </summary>
		/// <param name="stream">File stream of the PDF file to open.</param>
		/// <param name="password">Used to open file when it is encrypted.</param>
		/// <returns></returns>
		public static PDFFile FromStream(Stream stream, string password)
		{
			PDFDocumentLoadOptions loadOptions = new PDFDocumentLoadOptions(false);
			loadOptions.UnicodePassword = password;

			return PDFFile.FromStream("", stream, loadOptions, true);
		}

		public static PDFFile FromStream(Stream stream, PDFDocumentLoadOptions loadOptions)
		{
			if (loadOptions == null)
			{
				loadOptions = new PDFDocumentLoadOptions(false);
			}

			return PDFFile.FromStream("", stream, loadOptions, true);
		}

		/// <summary>
		/// Releases all resources being used by this PDFFile object.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}
		/// <summary>
		/// Releases all resources being used by this PDFFile object.
		/// </summary>
		public void Close()
		{
			Dispose(true);
		}




        /// <summary>
        /// Extracts page content from a PDF file.
        /// </summary>
        /// <param name="pageNumber">Number of the page to extract, starting with zero.</param>
        /// <returns>Extracted page content and resources.</returns>
        public PDFImportedContent ExtractPageContent(int pageNumber)
        {
            return ExtractPageContent(pageNumber, false);
        }

        /// <summary>
        /// Extracts page content from a PDF file.
        /// </summary>
        /// <param name="pageNumber">Number of the page to extract, starting with zero.</param>
        /// <param name="removeUnusedResources">indicates whether unused resources will be removed or not while extracting</param>
        /// <returns>Extracted page content and resources.</returns>
        public PDFImportedContent ExtractPageContent(int pageNumber, bool removeUnusedResources)
        {
            // Same bound as PagesCount: pageNumber is zero based and limited to the /Count
            // of the root pages node.
            PDFDictionary rootDict = parser.DocumentCatalog.Dictionary.GetObjectFromDictionary("/Pages", (PDFDictionary)null);
            PDFArray pagesArray = rootDict.GetObjectFromDictionary("/Kids", (PDFArray)null);
            int pageCount = rootDict.GetObjectFromDictionary("/Count", 0);
            if (pageNumber < 0 || pageNumber >= pageCount)
            {
                throw new ArgumentOutOfRangeException("pageNumber", "pageNumber cannot be less than zero or greater than number of pages in the file.");
            }

            // The setting stays on the parser after this call and affects later extractions until
            // changed.
            parser.RemoveUnusedResources = removeUnusedResources;


            PDFCosObject pdfObj = parser.ExtractPage(pageNumber);
            PDFImportedContent content = new PDFImportedContent(pdfObj.Dictionary);

            if (pdfObj.Dictionary["/SeparationInfo"] != null)
            {
                PDFDictionary originatingProcess = pdfObj.Dictionary.GetObjectFromDictionary("/SeparationInfo", (PDFDictionary)null);

                PDFSeparationInfo sepInfo = new PDFSeparationInfo(pagesArray, originatingProcess);

                content.SeparationInfo = sepInfo;
            }
            
            return content;
        }


        /// <summary>
        /// Extracts page content from a PDF file.
        /// </summary>
        /// <param name="pageNumbers">Page numbers to extract split separated with comma. Like 1,3,4-10</param>
        /// <returns></returns>
        public PDFImportedContent[] ExtractPagesContent(string pageNumbers)
        {
            return ExtractPagesContent(pageNumbers, false);
        }

        /// <summary>
        /// Extracts page content from a PDF file.
        /// </summary>
        /// <param name="pageNumbers">Page numbers to extract split separated with comma. Like 1,3,4-10</param>
        /// <param name="removeUnusedResources">indicates whether unused resources will be removed or not while extracting</param>
        /// <returns>Extracted page content and resources.</returns>
        public PDFImportedContent[] ExtractPagesContent(string pageNumbers, bool removeUnusedResources)
        {
            // Each comma-separated item is a zero-based page number or an inclusive range, e.g.
            // "0,2,4-6" yields pages 0, 2, 4, 5 and 6 in that order. Duplicates are extracted
            // again.
            string[] pages = pageNumbers.Split(',');
            
            List<PDFImportedContent> pc = new List<PDFImportedContent>();
            for (int i = 0; i < pages.Length; i ++)
            {
                string pageNumber = pages[i].Trim();

                // A range whose start is greater than its end, e.g. "5-3", adds no pages and
                // raises no error.
                int index = pageNumber.IndexOf("-");
                if (index != -1)
                {
                    int startPage, endPage;
                    try
                    {
                        startPage = int.Parse(pageNumber.Substring(0, index));
                        endPage = int.Parse(pageNumber.Substring(index + 1, pageNumber.Length - index - 1));
                    }
                    catch
                    {
                        throw new FormatException("Invalid page number specifier.");
                    }

                    for (int j = startPage; j <= endPage; j++)
                    {
                        PDFImportedContent content = this.ExtractPageContent(j, removeUnusedResources);
                        pc.Add(content);
                    }
                }
                else
                {
                    // This catch also turns an out-of-range page number into FormatException,
                    // because ExtractPageContent is inside the try.
                    try
                    {
                        int number = int.Parse(pageNumber);
                        PDFImportedContent content = this.ExtractPageContent(number, removeUnusedResources);
                        pc.Add(content);
                    }
                    catch
                    {
                        throw new FormatException("Invalid page number specifier.");
                    }
                }
            }

            return pc.ToArray();
        }

        /// <summary>
        /// Extracts page content from a PDF file.
        /// </summary>
        /// <returns></returns>
        public PDFImportedContent[] ExtractPagesContent()
        {
            return ExtractPagesContent(false);
        }
        /// <summary>
        /// Extracts page content from a PDF file.
        /// </summary>
        /// <param name="removeUnusedResources">indicates whether unused resources will be removed or not while extracting</param>
        /// <returns>Extracted page content and resources.</returns>
        public PDFImportedContent[] ExtractPagesContent(bool removeUnusedResources)
        {
            PDFImportedContent[] pages = new PDFImportedContent[this.PagesCount];

            for (int i = 0; i < pages.Length; i++)
            {
                pages[i] = this.ExtractPageContent(i, removeUnusedResources);
            }

            return pages;
        }





        
		/// <summary>
		/// Extracts a page from a PDF file.
		/// </summary>
		/// <param name="pageNumber">Page number indicating the page to extract</param>
		/// <returns>Extracted PDF page.</returns>
		public PDFImportedPage ExtractPage(int pageNumber)
		{
			return ExtractPage(pageNumber, false);
		}

		/// <summary>
		/// Extracts a page from a PDF file.
		/// </summary>
		/// <param name="pageNumber">Page number indicating the page to extract</param>
		/// <param name="removeUnusedResources">indicates whether unused resources will be removed or not while extracting</param>
		/// <returns>Extracted PDF page.</returns>
		public PDFImportedPage ExtractPage(int pageNumber, bool removeUnusedResources)
		{
            // Unused blobs are released only after the page is built, since the page still refers
            // to parser data during extraction.
            PDFImportedPage page = ExtractPage(pageNumber, removeUnusedResources, true);
            parser.RemoveUnusedBlobs();
            return page;
		}
       



		/// <summary>
		/// Extracts pages from a PDF File.
		/// </summary>
		/// <param name="pageNumbers">Page numbers to extract split separated with comma.</param>
		/// <returns>Extracted PDF pages.</returns>
		public PDFImportedPage[] ExtractPages(string pageNumbers)
		{
            return this.ExtractPages(pageNumbers, false);
		}




        /// <summary>
        /// Extracts pages from a PDF File.
        /// </summary>
        /// <param name="pageNumbers">Page numbers to extract split separated with comma. Like 1,3,4-10</param>
        /// <param name="removeUnusedResources">indicates whether unused resources will be removed or not while extracting</param>
        /// <returns>Extracted PDF pages.</returns>
        public PDFImportedPage[] ExtractPages(string pageNumbers, bool removeUnusedResources)
        {
            string[] pages = pageNumbers.Split(',');

            List<PDFImportedPage> pc = new List<PDFImportedPage>();
            for (int i = 0; i < pages.Length; i++)
            {
                string pageNumber = pages[i].Trim();

                int index = pageNumber.IndexOf("-");
                if (index != -1)
                {
                    int startPage, endPage;
                    try
                    {
                        startPage = int.Parse(pageNumber.Substring(0, index));
                        endPage = int.Parse(pageNumber.Substring(index + 1, pageNumber.Length - index - 1));
                    }
                    catch
                    {
                        throw new FormatException("Invalid page number specifier.");
                    }

                    for (int j = startPage; j <= endPage; j++)
                    {
                        PDFImportedPage page = this.ExtractPage(j, removeUnusedResources, false);
                        pc.Add(page);
                    }
                }
                else
                {
                    int number = 0;

                    try
                    {
                        // Only parsing is in the try here, so an out-of-range number still raises
                        // ArgumentOutOfRangeException from ExtractPage.
                        number = int.Parse(pageNumber);
                    }
                    catch
                    {
                        throw new FormatException("Invalid page number specifier.");
                    }

                    PDFImportedPage page = this.ExtractPage(number, removeUnusedResources, false);
                    pc.Add(page);
                }
            }

            PDFImportedPage[] importedPages = pc.ToArray();
            // Links are remapped only after every requested page is extracted, so links between
            // pages in the same request can be kept.
            ProcessGotoRemoteActions(importedPages);

            this.RemoveExtrenalDests(importedPages);

            // Blob cleanup runs last, after link remapping, because remapping reads the imported
            // page objects.
            parser.RemoveUnusedBlobs();

            return importedPages;
        }

		/// <summary>
		/// Extracts pages from a PDF File.
		/// </summary>
		/// <returns>Extracted PDF pages.</returns>
		public PDFImportedPage[] ExtractPages()
		{
			return this.ExtractPages(false);
		}


        /// <summary>
        /// Extracts pages from a PDF File.
        /// </summary>
        /// <returns>Extracted PDF pages.</returns>
        public PDFImportedPage[] ExtractPages(bool removeUnusedResources)
        {
            PDFImportedPage[] pages = new PDFImportedPage[this.PagesCount];

            for (int i = 0; i < pages.Length; i++)
            {
                pages[i] = this.ExtractPage(i, removeUnusedResources, false);
            }
            // This overload skips RemoveExtrenalDests, unlike the string overload; links to pages
            // outside the file are still nulled by ProcessGotoRemoteActions.
            ProcessGotoRemoteActions(pages);

            parser.RemoveUnusedBlobs();

            return pages;
        }
        




		/// <summary>
		/// Extracts pages from a PDF File.
		/// </summary>
		/// <returns>Extracted PDF pages.</returns>
		public static PDFImportedPage[] ExtractPages(string fileName, int startPage, int endPage)
		{
			// Builds a range string such as "2-5", so startPage and endPage are zero based and
			// inclusive.
			string pagesSequence = startPage + "-" + endPage;

			PDFFile pdfFile = FromFile(fileName);

			PDFImportedPage[] pages = pdfFile.ExtractPages(pagesSequence);
			
			pdfFile.Close();
			return pages;
		}


		/// <summary>
		/// Extracts one page real dimensions from a PDF file.
		/// </summary>
		/// <param name="pageNumber">Number of page begin with zero to extract information.</param>
		/// <returns></returns>
		public PDFImportedPageInfo ExtractPageInfo(int pageNumber)
		{
			PDFDictionary rootDict = parser.DocumentCatalog.Dictionary.GetObjectFromDictionary("/Pages", (PDFDictionary)null);
			PDFArray pagesArray = rootDict.GetObjectFromDictionary("/Kids", (PDFArray)null);
			int pageCount = rootDict.GetObjectFromDictionary("/Count", 0);
			if (pageNumber < 0 || pageNumber >= pageCount)
			{
				throw new ArgumentOutOfRangeException("pageNumber", "pageNumber cannot be less than zero or greater than number of pages in the file.");
			}
			// Only these attributes are read, including ones the page may inherit from its
			// parents.
			string[] attributes = new string[] { 
				"/Rotate", "/MediaBox", 
				"/CropBox", "/ArtBox", 
				"/TrimBox", "/BleedBox",
                "/SeparationInfo"
			};
			PDFCosObject pageObj = parser.ExtractPageAttributes(pageNumber, attributes);

			PDFSeparationInfo sepInfo = null;
			if (pageObj.Dictionary["/SeparationInfo"] != null)
			{
				PDFDictionary originatingProcess = pageObj.Dictionary.GetObjectFromDictionary("/SeparationInfo", (PDFDictionary)null);

				sepInfo = new PDFSeparationInfo(pagesArray, originatingProcess);
			}

			// A rotation of -90 is mapped to 270 so it matches the same mode value; other values
			// are cast as they are.
			int r = pageObj.Dictionary.GetObjectFromDictionary("/Rotate", 0);
			if (r == -90)
			{
				r = 270;
			}
			PDFRotationMode rotateMode = (PDFRotationMode)r;

			PDFRectangle mediaBox = null;
			PDFArray mediaBoxArray = pageObj.Dictionary.GetObjectFromDictionary("/MediaBox", (PDFArray)null);
			if (mediaBoxArray != null)
			{
				mediaBox = new PDFRectangle(mediaBoxArray);
			}


			PDFRectangle cropBox = null;
			PDFArray cropBoxArray = pageObj.Dictionary.GetObjectFromDictionary("/CropBox", (PDFArray)null);
			if (cropBoxArray != null)
			{
				cropBox = new PDFRectangle(cropBoxArray);
			}

			PDFRectangle artBox = null;
			PDFArray artBoxArray = pageObj.Dictionary.GetObjectFromDictionary("/ArtBox", (PDFArray)null);
			if (artBoxArray != null)
			{
				artBox = new PDFRectangle(artBoxArray);
			}

			PDFRectangle trimBox = null;
			PDFArray trimBoxObject = pageObj.Dictionary.GetObjectFromDictionary("/TrimBox", (PDFArray)null);
			if (trimBoxObject != null)
			{
				trimBox = new PDFRectangle(trimBoxObject);
			}

			PDFRectangle bleedBox = null;
			PDFArray bleedBoxObject = pageObj.Dictionary.GetObjectFromDictionary("/BleedBox", (PDFArray)null);
			if (bleedBoxObject != null)
			{
				bleedBox = new PDFRectangle(bleedBoxObject);
			}

			PDFImportedPageInfo pageInfo = new PDFImportedPageInfo(rotateMode, mediaBox, cropBox, artBox, trimBox, bleedBox, sepInfo);

			return pageInfo;
		}
		/// <summary>
		/// Extracts information about pages of a PDF file.
		/// </summary>
		/// <param name="pageNumbers">Page numbers to extract split separated with comma.</param>
		/// <returns>Information about the requested pages.</returns>
		public PDFImportedPageInfo[] ExtractPagesInfo(string pageNumbers)
		{
			string[] pages = pageNumbers.Split(',');

			List<PDFImportedPageInfo> pc = new List<PDFImportedPageInfo>();
			for (int i = 0; i < pages.Length; i++)
			{
				string pageNumber = pages[i].Trim();

				int index = pageNumber.IndexOf("-");
				if (index != -1)
				{
					int startPage, endPage;
					try
					{
						startPage = int.Parse(pageNumber.Substring(0, index));
						endPage = int.Parse(pageNumber.Substring(index + 1, pageNumber.Length - index - 1));
					}
					catch
					{
						// The message is passed as the parameter name, since this constructor's
						// single argument is the parameter name.
						throw new ArgumentOutOfRangeException("Invalid page number specifier.");
					}

					for (int j = startPage; j <= endPage; j++)
					{
						PDFImportedPageInfo pageInfo = this.ExtractPageInfo(j);
						pc.Add(pageInfo);
					}
				}
				else
				{
					int number = 0;

					try
					{
						number = int.Parse(pageNumber);
					}
					catch
					{
						throw new ArgumentOutOfRangeException("Invalid page number specifier.");
					}

					PDFImportedPageInfo pageInfo = this.ExtractPageInfo(number);
					pc.Add(pageInfo);
				}
			}
			return pc.ToArray();
		}





		/// <summary>
		/// Extracts JavaScript list from a PDF file.
		/// </summary>
		/// <returns>Extracted PDF JavaScript list or null if file does not contain JavaScript.</returns>
		public PDFJavaScriptCollection GetJavaScripts()
		{
			// Returns null, not an empty collection, when the catalog has no /Names or no
			// /JavaScript entry.
			PDFJavaScriptCollection scriptCollection = null;

			PDFCosObject root = this.Parser.DocumentCatalog;
			PDFDictionary nameDict = root.Dictionary.GetObjectFromDictionary("/Names", (PDFDictionary)null);

			if (nameDict != null)
			{
				PDFCosObject jsObject = nameDict.GetObjectFromDictionary("/JavaScript", (PDFCosObject)null);
				if (jsObject != null)
				{
					scriptCollection = new PDFJavaScriptCollection(root);
				}
			}

			return scriptCollection;
		}

		public PDFPageNumberingRangeCollection GetPageNumberingRanges()
		{
			PDFPageNumberingRangeCollection pageNumberingRanges = new PDFPageNumberingRangeCollection(this.Parser.DocumentCatalog);

			return pageNumberingRanges;
		}



		/// <summary>
		/// Merges multiple PDF files in one output file.
		/// </summary>
		/// <param name="destFileName">Output PDF file</param>
		/// <param name="srcFileNames">Input PDF files.</param>
		public static void MergeFiles(string destFileName, string[] srcFileNames)
		{
			
			MergeFiles(destFileName, srcFileNames, false);
		}

        /// <summary>
        /// enableFastWebView is accepted but not passed to Save in this overload.
        /// </summary>
        public static void MergeFiles(string destFileName, string[] srcFileNames, bool enableFastWebView)
        {
            PDFDocument document = MergeFiles(srcFileNames);

            document.Save(destFileName);
            document.Dispose();
        }

        /// <summary>
        /// Merges multiple PDF files in one document.
        /// </summary>
        /// <param name="srcFileNames">Input PDF files.</param>
        /// <returns>The merged document.</returns>
        public static PDFDocument MergeFiles(string[] srcFileNames)
        {
            // Fewer than two sources are rejected, but null or blank names inside the array are
            // skipped later, so the result can hold pages from one file or none.
            if (srcFileNames == null || srcFileNames.Length < 2)
            {
                throw new ArgumentException("Source files parameter can not be null and it must contain at least 2 files.", "srcFileNames");
            }

            PDFDocument document = new PDFDocument();

            PDFDocumentLoadOptions loadOptions = new PDFDocumentLoadOptions();
            loadOptions.LoadJavaScript = true;

            for (int i = 0; i < srcFileNames.Length; i++)
            {
                if (srcFileNames[i] != null && srcFileNames[i].Trim() != "")
                {
                    PDFFile pdfFile = PDFFile.FromFile(srcFileNames[i], loadOptions);

                    // Pages are imported before the outlines are merged, because MergeOutlines
                    // maps outline targets onto these imported pages.
                    PDFImportedPage[] pages = pdfFile.ExtractPages();

                    int pageNumber;
                    for (pageNumber = 0; pageNumber < pages.Length; pageNumber ++)
                    {
                        document.Pages.Add(pages[pageNumber]);
                    }


                    PDFJavaScriptCollection scripts = pdfFile.GetJavaScripts();

                    if (scripts != null && scripts.Count > 0)
                    {
                        for (int j = 0; j < scripts.Count; j++)
                        {
                            document.JavaScripts.Add(scripts[j]);
                        }
                    }

                    // add outline to new document
                    PDFDictionary destDoc = document.File.Parser.DocumentCatalog.Dictionary.GetObjectFromDictionary("/Outlines", (PDFDictionary)null);

                    // Outlines are merged only when the source has them; destDoc may be null if
                    // the new document has no /Outlines yet.
                    PDFDictionary srcDoc = pdfFile.Parser.DocumentCatalog.Dictionary.GetObjectFromDictionary("/Outlines", (PDFDictionary)null);
                    if (srcDoc != null)
                    {
                        Merging.OutlineMerger.MergeOutlines(destDoc, srcDoc, pages);
                    }
                   
                    // Each source is closed after its pages, scripts and outlines are copied, so
                    // only one source file is open at a time.
                    pdfFile.Close();
                }
            }
            
            return document;
        }


        /// <summary>
        /// Merges multiple PDF files in one output file.
        /// </summary>
        /// <param name="destFile">Output PDF file</param>
        /// <param name="srcFiles">Input PDF files.</param>
        public static void MergeFiles(Stream destFile, Stream[] srcFiles)
        {
            MergeFiles(destFile, srcFiles, false);
        }

        /// <summary>
        /// Merges multiple PDF files in one output file.
        /// </summary>
        /// <param name="destFile">Output PDF file</param>
        /// <param name="srcFiles">Input PDF files.</param>
        /// <param name="enableFastWebView">Linearized output if enabled FastWebView</param>
        public static void MergeFiles(Stream destFile, Stream[] srcFiles, bool enableFastWebView)
        {
            PDFDocument document = MergeFiles(srcFiles);

            document.Save(destFile, enableFastWebView);
            document.Dispose();
        }

        /// <summary>
        /// Merges multiple PDF files in one document.
        /// </summary>
        /// <param name="srcFiles">Input PDF files.</param>
        /// <returns>The merged document.</returns>
        public static PDFDocument MergeFiles(Stream[] srcFiles)
        {
            if (srcFiles == null || srcFiles.Length < 2)
            {
                throw new ArgumentException("Source files parameter can not be null and it must contain at least 2 streams.", "srcFiles");
            }

            PDFDocument document = new PDFDocument();

            PDFDocumentLoadOptions loadOptions = new PDFDocumentLoadOptions();
            loadOptions.LoadJavaScript = true;

		    for (int i = 0; i < srcFiles.Length; i++)
            {
                // A null stream in the array is skipped without error.
                if (srcFiles[i] != null)
                {
                    PDFFile pdfFile = PDFFile.FromStream(srcFiles[i], loadOptions);

                    PDFImportedPage[] pages = pdfFile.ExtractPages();

                    int pageNumber;
                    for (pageNumber = 0; pageNumber < pages.Length; pageNumber++)
                    {
                        document.Pages.Add(pages[pageNumber]);
                    }


                    PDFJavaScriptCollection scripts = pdfFile.GetJavaScripts();

                    if (scripts != null && scripts.Count > 0)
                    {
                        for (int j = 0; j < scripts.Count; j++)
                        {
                            document.JavaScripts.Add(scripts[j]);
                        }
                    }

                    // add outline to new document
                    PDFDictionary destDoc = document.File.Parser.DocumentCatalog.Dictionary.GetObjectFromDictionary("/Outlines", (PDFDictionary)null);

                    PDFDictionary srcDoc = pdfFile.Parser.DocumentCatalog.Dictionary.GetObjectFromDictionary("/Outlines", (PDFDictionary)null);
                    if (srcDoc != null)
                    {
                        Merging.OutlineMerger.MergeOutlines(destDoc, srcDoc, pages);
                    }
                   
                    // The source stream is left open for the caller, because the stream overloads
                    // pass an empty file name.
                    pdfFile.Close();
                }
            }
            
            return document;
        }





		/// <summary>
		/// Encrypts the content of a PDF file.
		/// </summary>
		/// <param name="securityManager">PDFSecurityManager object contains security settings for file like permissions, passwords etc.</param>
		public static void EncryptFile(PDFSecurityManager securityManager, string srcFileName, string destFileName)
		{
			// The returned document is not disposed after saving.
			PDFDocument document = EncryptFile(securityManager, srcFileName);

			document.Save(destFileName);
		}

        public static PDFDocument EncryptFile(PDFSecurityManager securityManager, string srcFileName)
        {
            // The source file is loaded and the security settings take effect when the document is
            // saved.
            PDFDocument document = new PDFDocument(srcFileName);
            document.SecurityManager = securityManager;
            return document;
        }

            /// <summary>
		/// Splits a PDF file to one page files.
		/// </summary>
		/// <param name="srcFileName">Path of the PDF file to split.</param>
		/// <param name="destFileName">Destination file name. The page number, starting from zero, is added before the .pdf extension.</param>
		public static void SplitFile(string srcFileName, string destFileName)
		{
			PDFFile pdfFile = PDFFile.FromFile(srcFileName);
			

			// The match is case sensitive, so "out.PDF" becomes "out.PDF000.pdf". A name "out.pdf"
			// becomes "out{0:000}.pdf", giving out000.pdf, out001.pdf and so on; page numbers
			// above 999 use more digits.
			if (destFileName.EndsWith(".pdf"))
			{
				destFileName = destFileName.Insert(destFileName.Length - 4, "{0:000}");
			}
			else
			{
				destFileName = destFileName + "{0:000}.pdf";
			}

			// PagesCount is read again on every pass; each page goes to its own document, which is
			// disposed before the next one is made.
			for (int i = 0; i < pdfFile.PagesCount; i++)
			{
				PDFImportedPage page = pdfFile.ExtractPage(i);
				PDFDocument doc = new PDFDocument();
				doc.Pages.Add(page);
				// Any braces already in destFileName are read as format items and can make
				// String.Format throw.
				doc.Save(String.Format(destFileName, i));
				doc.Dispose();
				doc = null;
			}

			pdfFile.Close();
		}

		/// <summary>
		/// isPDF is accepted but not read in this method.
		/// </summary>
		internal static PDFFile FromStream(string fileName, Stream stream, PDFDocumentLoadOptions loadOptions, bool isPDF)
		{
			PDFFile pdfFile = new PDFFile();

			pdfFile.fileName = fileName;
			pdfFile.stream = stream;
			pdfFile.parser = new Parsing.PDFParser();
			pdfFile.parser.LoadOptions = loadOptions;
            
			try
			{
				// Both password forms are passed; the parser decides which to use when the file is
				// encrypted.
				pdfFile.parser.FromStream(stream, loadOptions.Password, loadOptions.UnicodePassword);
			}
			catch
			{
				// The stream overloads pass "" rather than null, so this check is true for every
				// public path and the parser and any owned file stream are released before the
				// exception goes on.
				if (fileName != null)
				{
					pdfFile.Close();
				}
				throw;
			}

			return pdfFile;
		}

		private void Dispose(bool disposing)
		{
			if (parser != null)
			{
				parser.Dispose();
				parser = null;
			}

			// A stream opened from a file name is disposed here; the public stream overloads pass
			// an empty file name, so a caller's stream is left open for the caller to close.
			if ((stream != null) && (fileName != ""))
			{
				stream.Dispose();
				stream = null;
			}
		}



        internal PDFImportedPage ExtractPage(int pageNumber, bool removeUnusedResources, bool extractAnnotations)
        {
            PDFDictionary rootDict = parser.DocumentCatalog.Dictionary.GetObjectFromDictionary("/Pages", (PDFDictionary)null);
            PDFArray pagesArray = rootDict.GetObjectFromDictionary("/Kids", (PDFArray)null);
            int pageCount = rootDict.GetObjectFromDictionary("/Count", 0);
            if (pageNumber < 0 || pageNumber >= pageCount)
            {
                throw new ArgumentOutOfRangeException("pageNumber", "pageNumber cannot be less than zero or greater than number of pages in the file.");
            }

            parser.RemoveUnusedResources = removeUnusedResources;


            PDFCosObject pdfObj = parser.ExtractPage(pageNumber);
            PDFImportedPage page = new PDFImportedPage(pdfObj, true);
            // Form field widgets are removed from the page and then tied to the source AcroForm
            // below; this order is kept because AddToAcroForm runs against the page after removal.
            page.RemoveWidgetAnnotations(true);

            PDFDictionary acroForm = parser.DocumentCatalog.Dictionary.GetObjectFromDictionary("/AcroForm", (PDFDictionary)null);
            page.AddToAcroForm(acroForm);

            if (pdfObj.Dictionary["/SeparationInfo"] != null)
            {
                PDFDictionary originatingProcess = pdfObj.Dictionary.GetObjectFromDictionary("/SeparationInfo", (PDFDictionary)null);

                PDFSeparationInfo sepInfo = new PDFSeparationInfo(pagesArray, originatingProcess);

                page.SeparationInfo = sepInfo;
            }


            // Only the single-page ExtractPage passes true here; the batch paths pass false and
            // remap links across the whole batch in ProcessGotoRemoteActions.
            if (extractAnnotations)
            {
                // Remove link destinations
                PDFArray annotations = pdfObj.Dictionary.GetObjectFromDictionary("/Annots", (PDFArray)null);

                if (annotations != null)
                {
                    for (int i = 0; i < annotations.Length; i++)
                    {
                        PDFDictionary annotation = annotations.GetObjectAsDictionary(i);
                        if (annotation != null)
                        {
                            string nameType = annotation.GetObjectFromDictionary("/Subtype", "");
                            if (nameType == "/Link")
                            {
                                // A link can carry its target directly in /Dest or inside an
                                // action's /D entry; both forms are checked.
                                PDFArray destArray = annotation.GetObjectFromDictionary("/Dest", (PDFArray)null);
                                if (destArray == null)
                                {
                                    PDFDictionary actionDict = annotation.GetObjectFromDictionary("/A", (PDFDictionary)null);
                                    if (actionDict != null)
                                    {
                                        destArray = actionDict.GetObjectFromDictionary("/D", (PDFArray)null);
                                    }
                                }

                                // A single extracted page cannot resolve links to other pages, so
                                // the destination page entry is nulled; the rest of the
                                // destination array is kept as is.
                                if (destArray != null)
                                {
                                    //remove actions to other pages
                                    destArray[0] = new PDFNull();
                                }
                            }
                        }
                    }
                }


            }


            return page;
        }




        private void ProcessGotoRemoteActions(PDFImportedPage[] pages)
        {
            for (int i = 0; i < pages.Length; i++)
            {


                PDFArray annotations = pages[i].Dictionary.GetObjectFromDictionary("/Annots", (PDFArray)null);

                if (annotations != null)
                {
                    for (int j = 0; j < annotations.Length; j++)
                    {
                        PDFDictionary annotation = annotations.GetObjectAsDictionary(j);
                        if (annotation != null)
                        {
                            string nameType = annotation.GetObjectFromDictionary("/Subtype", "");
                            if (nameType == "/Link")
                            {
                                PDFArray destArray = annotation.GetObjectFromDictionary("/Dest", (PDFArray)null);
                                if (destArray == null)
                                {
                                    PDFDictionary actionDict = annotation.GetObjectFromDictionary("/A", (PDFDictionary)null);
                                    if (actionDict != null)
                                    {
                                        destArray = actionDict.GetObjectFromDictionary("/D", (PDFArray)null);
                                    }
                                }

                                if (destArray != null)
                                {
                                    // Only a reference can name a page; any other first element
                                    // (for example a page index) cannot be remapped and is nulled
                                    // in the else branch.
                                    PDFReference pgo = destArray[0] as PDFReference;
                                    if (pgo != null)
                                    {
                                        // The flag starts true and is cleared only when the link
                                        // target is one of the pages in this batch; if it stays
                                        // true, the link points to a page that was not extracted
                                        // and is nulled below.
                                        bool IsPageExtracted = true;
                                        for (int k = 0; k < pages.Length; k++)
                                        {
                                            // Each imported page keeps the object ID it had in the
                                            // source file, so a link's page reference can be
                                            // matched against it and redirected to the imported
                                            // copy.
                                            if (pages[k].GraphicsContainerObject.SourceObjectID == pgo.RefObjectId)
                                            {
                                                // link to a page in the current document. Fix the reference
                                                destArray[0] = pages[k].GraphicsContainerObject;
                                                IsPageExtracted = false;
                                                break;
                                            }
                                        }

                                        if (IsPageExtracted)
                                        {
                                            // A link to a page outside the extracted set cannot
                                            // resolve in the new document, so its target page
                                            // becomes null.
                                            destArray[0] = new PDFNull();
                                        }

                                    }
                                    else
                                    {
                                        //remove actions to other pages
                                        destArray[0] = new PDFNull();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void RemoveExtrenalDests(PDFImportedPage[] pages)
        {
        }





	}

}
