using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using GARSALIX.Components.PDF4NET.NetStandard;
using GARSALIX.Components.PDF4NET.Destinations;
using GARSALIX.Components.PDF4NET.DigitalSignatures;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Security;
using GARSALIX.Components.PDF4NET.Forms;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Actions;
using GARSALIX.Components.PDF4NET.Graphics.OptionalContent;
using GARSALIX.Components.PDF4NET.LogicalStructure;
using GARSALIX.Components.PDF4NET.Standards;

namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// Represents a fixed PDF document.
	/// </summary>
	public class PDFFixedDocument : PDFDocument
	{
		private QueueOptions saveSession;
		private PDFDocumentFeatures loadedFeatures;
		private string loadedFileName;
		private long documentGeneration;
		private PDFCosObject[] cosObjects;
		private Dictionary<PDFCosDictionary, PDFStructureElement> structureElements;
		private PDFVersionExtension versionExtension;
		private PDFPageCollection pagesContainer;
		private PDFOutlineItemCollection outlineEntries;
		private PDFForm form;
		private PDFNamedDestinationCollection namedDestinations;
		private PDFJavaScriptBlockCollection javaScriptBlocks;
		private PDFDocumentFileAttachmentCollection fileAttachments;
		private PDFOutputIntentCollection outputIntents;
		private PDFPageLabelingRangeCollection pageLabelingRanges;
		private PDFOptionalContentProperties optionalContentProperties;
		private PDFXmpMetadata xmpMetadata;
		private PDFAction openAction;
		private PDFJavaScriptAction beforeCloseAction;
		private PDFJavaScriptAction beforeSaveAction;
		private PDFJavaScriptAction afterSaveAction;
		private PDFJavaScriptAction beforePrintAction;
		private PDFJavaScriptAction afterPrintAction;
		private PDFDocumentInformation documentInformation;
		private PDFViewerPreferences viewerPreferences;
		private PDFStructureTree structureTree;
		private PDFMarkInformation markInformation;

		/// <summary>
		/// Initializes a new empty instance of the <see cref="PDFFixedDocument"/> class.
		/// </summary>
		public PDFFixedDocument()
		{
			this.pdfFile = new PDFFile();
			this.InitDocument(this.pdfFile);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFFixedDocument"/> class.
		/// </summary>
		/// <param name="fileName">The existing PDF file name.</param>
		/// <exception cref="ArgumentNullException"><paramref name="fileName"/> is a null reference.</exception>
		/// <exception cref="PDFFileFormatException"><paramref name="fileName"/> is not a valid PDF document.</exception>
		public PDFFixedDocument(string fileName)
			: this(fileName, null, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFFixedDocument"/> class.
		/// </summary>
		/// <param name="fileName">The existing PDF file name.</param>
		/// <param name="documentFeatures">The PDF document features to load.</param>
		/// <exception cref="ArgumentNullException"><paramref name="fileName"/> is a null reference.</exception>
		/// <exception cref="PDFFileFormatException"><paramref name="fileName"/> is not a valid PDF document.</exception>
		public PDFFixedDocument(string fileName, PDFDocumentFeatures documentFeatures)
			: this(fileName, null, documentFeatures)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFFixedDocument"/> class.
		/// </summary>
		/// <param name="fileName">The existing PDF file name.</param>
		/// <param name="password">The password used to decrypt the PDF file.</param>
		/// <exception cref="ArgumentNullException"><paramref name="fileName"/> is a null reference.</exception>
		/// <exception cref="PDFFileFormatException"><paramref name="fileName"/> is not a valid PDF document.</exception>
		/// <exception cref="PDFSecurityException">The security handler could not be constructed based on the provided password.</exception>
		public PDFFixedDocument(string fileName, string password)
			: this(fileName, password, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFFixedDocument"/> class.
		/// </summary>
		/// <param name="fileName">The existing PDF file name.</param>
		/// <param name="password">The password used to decrypt the PDF file.</param>
		/// <param name="documentFeatures">The PDF document features to load.</param>
		/// <exception cref="ArgumentNullException"><paramref name="fileName"/> is a null reference.</exception>
		/// <exception cref="PDFFileFormatException"><paramref name="fileName"/> is not a valid PDF document.</exception>
		/// <exception cref="PDFSecurityException">The security handler could not be constructed based on the provided password.</exception>
		public PDFFixedDocument(string fileName, string password, PDFDocumentFeatures documentFeatures)
		{
			// The file is opened read-only and others may still read it. It is fully parsed before
			// the using block closes it.
			using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				this.pdfFile = new PDFFile(stream, password, documentFeatures);
				
				this.loadedFeatures = documentFeatures;
				this.loadedFileName = Path.GetFullPath(fileName);

				this.InitDocument(this.pdfFile);

				stream.Close();
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFFixedDocument"/> class.
		/// </summary>
		/// <param name="stream">The PDF file stream.</param>
		/// <exception cref="ArgumentNullException"><paramref name="stream"/> is a null reference.</exception>
		/// <exception cref="ArgumentException"><paramref name="stream"/> does not support the read operation.</exception>
		/// <exception cref="PDFFileFormatException">The PDF data could not be read from <paramref name="stream"/>.</exception>
		public PDFFixedDocument(Stream stream)
			: this(stream, null, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFFixedDocument"/> class.
		/// </summary>
		/// <param name="stream">The PDF file stream.</param>
		/// <param name="documentFeatures">The PDF document features to load.</param>
		/// <exception cref="ArgumentNullException"><paramref name="stream"/> is a null reference.</exception>
		/// <exception cref="ArgumentException"><paramref name="stream"/> does not support the read operation.</exception>
		/// <exception cref="PDFFileFormatException">The PDF data could not be read from <paramref name="stream"/>.</exception>
		public PDFFixedDocument(Stream stream, PDFDocumentFeatures documentFeatures)
			: this(stream, null, documentFeatures)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFFixedDocument"/> class.
		/// </summary>
		/// <param name="stream">The PDF file stream.</param>
		/// <param name="password">The password used to decrypt the PDF file.</param>
		/// <exception cref="ArgumentNullException"><paramref name="stream"/> is a null reference.</exception>
		/// <exception cref="ArgumentException"><paramref name="stream"/> does not support the read operation.</exception>
		/// <exception cref="PDFFileFormatException">The PDF data could not be read from <paramref name="stream"/>.</exception>
		/// <exception cref="PDFSecurityException">The security handler could not be constructed based on the provided password.</exception>
		public PDFFixedDocument(Stream stream, string password)
			: this(stream, password, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFFixedDocument"/> class.
		/// </summary>
		/// <param name="stream">The PDF file stream.</param>
		/// <param name="password">The password used to decrypt the PDF file.</param>
		/// <param name="documentFeatures">The PDF document features to load.</param>
		/// <exception cref="ArgumentNullException"><paramref name="stream"/> is a null reference.</exception>
		/// <exception cref="ArgumentException"><paramref name="stream"/> does not support the read operation.</exception>
		/// <exception cref="PDFFileFormatException">The PDF data could not be read from <paramref name="stream"/>.</exception>
		/// <exception cref="PDFSecurityException">The security handler could not be constructed based on the provided password.</exception>
		public PDFFixedDocument(Stream stream, string password, PDFDocumentFeatures documentFeatures)
		{
			this.pdfFile = new PDFFile(stream, password, documentFeatures);
			
			this.loadedFeatures = documentFeatures;
			this.InitDocument(this.pdfFile);
		}

		internal PDFFixedDocument(PDFFile pdfFile)
		{
			//Init document data based on the existing PDF file data.
			this.InitDocument(pdfFile);
		}

		/// <summary>
		/// Appends the specified PDF file to the end of current PDF file.
		/// </summary>
		/// <param name="fileName">The file name of the PDF to be appended to current PDF file.</param>
		/// <exception cref="PDFFileFormatException">Thrown if the file identified by <paramref name="fileName"/> is not a valid PDF file.</exception>
		public void AppendFile(string fileName)
		{
			// The stream stays open only while the file is being inserted.
			using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				this.AppendFile(stream);
			}
		}

		/// <summary>
		/// Inserts the specified PDF at the specified position into current PDF file.
		/// </summary>
		/// <param name="pageIndex">The page index where the first page of inserted PDF should be placed.</param>
		/// <param name="outlineIndex">The index in the document outline where the outline items extracted from start page of inserted PDF are placed.</param>
		/// <param name="fileName">The file name of the PDF to be inserted into current PDF file.</param>
		/// <exception cref="PDFFileFormatException">Thrown if the file identified by <paramref name="fileName"/> is not a valid PDF file.</exception>
		public void InsertFile(int pageIndex, int outlineIndex, string fileName)
		{
			using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				this.InsertFile(pageIndex, outlineIndex, stream);
			}
		}

		/// <summary>
		/// Appends the specified PDF file to the end of current PDF file.
		/// </summary>
		/// <param name="stream">The stream with the PDF file to be appended to current PDF file.</param>
		/// <exception cref="PDFFileFormatException">Thrown if the PDF data cannot be read from <paramref name="stream"/> parameter.</exception>
		public void AppendFile(Stream stream)
		{
			this.InsertFile(this.Pages.Count, this.Outline.Count, stream);
		}

		/// <summary>
		/// Inserts the specified PDF at the specified position into current PDF file.
		/// </summary>
		/// <param name="pageIndex">The page index where the first page of inserted PDF should be placed.</param>
		/// <param name="outlineIndex">The index in the document outline where the outline items extracted from start page of inserted PDF are placed.</param>
		/// <param name="stream">The stream with the PDF file to be inserted into current PDF file.</param>
		/// <exception cref="PDFFileFormatException">Thrown if the PDF data cannot be read from <paramref name="stream"/> parameter.</exception>
		public void InsertFile(int pageIndex, int outlineIndex, Stream stream)
		{
			PDFFile file = new PDFFile(stream);

			//Extract pages from source PDF document and insert them in the current document.
			PDFPage page = null;
			// A single-element array is reused, so each call extracts exactly one page: page i.
			int[] pageNumbers = new int[1];
			for (int i = 0; i < file.PageCount; i++)
			{
				pageNumbers[0] = i;
				page = file.HideActivator(pageNumbers, true)[0];
				// Inserting at pageIndex + i keeps the source pages in their original order. For
				// example, 3 pages inserted at index 5 land at 5, 6 and 7.
				this.Pages.Insert(pageIndex + i, page);
			}

			//Retrieve outlines from the source PDF file.
			PDFOutlineItemCollection outlines = file.ExtractOutlines();
			PDFNamedDestinationCollection destinations = file.ExtractNamedDestinations(true);
            for (int i = 0; i < destinations.Count; i++)
            {
                PDFPageNumberDestination destination = destinations[i].Destination as PDFPageNumberDestination;
                if (destination != null)
                {
                    // Named page-number destinations are shifted by the insertion offset. For
                    // example, source page 2 inserted at index 5 becomes page 7.
                    destination.PageNumber = destination.PageNumber + pageIndex;
                }
            }

			//Update all link annotations and outline items so that they point to the right pages in the target document.
			this.UpdateLinkDestinations(this, pageIndex, file.PageCount, destinations);
			// Outline destinations are resolved before the items are added to this outline, so the
			// items arrive already pointing at pages of this document.
			this.UpdateOutlineDestinations(this, pageIndex, outlines, destinations);

			//Insert source outlines in the target outlines collection at the specified place.
			int j;
			for (j = 0; j < outlines.Count; j++)
			{
				// Outline items are inserted consecutively from outlineIndex, keeping their source
				// order.
				this.Outline.Insert(j + outlineIndex, outlines[j]);
			}

			//Extract JavaScript fragments and insert them in the current document.
			PDFJavaScriptBlockCollection javaScriptBlocks = file.ExtractJavaScriptFragments();
			int count = 0;
            for (int i = 0; i < javaScriptBlocks.Count; i++)
            {
                // A script name that clashes gets "_0" appended. If that name also exists, further
                // suffixes are appended to it. For example, "init" becomes "init_0", then
                // "init_0_1", then "init_0_1_2", until the name is unused.
                count = 0;
                if (this.JavaScriptBlocks[javaScriptBlocks[i].Name] != null)
                {
                    javaScriptBlocks[i].Name = javaScriptBlocks[i].Name + "_" + count.ToString();
                    while (this.JavaScriptBlocks[javaScriptBlocks[i].Name] != null)
                    {
                        count++;
                        javaScriptBlocks[i].Name = javaScriptBlocks[i].Name + "_" + count.ToString();
                    }
                }

                this.JavaScriptBlocks.Add(javaScriptBlocks[i]);
            }

			//Extract possible file attachments and insert them in the current document.
			PDFDocumentFileAttachmentCollection fileAttachments = file.ExtractFileAttachments();
            for (int i = 0; i < fileAttachments.Count; i++)
            {
                // Attachment names are made unique with the same suffix scheme as the script names
                // above.
                count = 0;
                if (this.FileAttachments[fileAttachments[i].ResolvePartition.Value] != null)
                {
                    fileAttachments[i].ResolvePartition.Value = fileAttachments[i].ResolvePartition.Value + "_" + count.ToString();
                    while (this.FileAttachments[fileAttachments[i].ResolvePartition.Value] != null)
                    {
                        count++;
                        fileAttachments[i].ResolvePartition.Value = fileAttachments[i].ResolvePartition.Value + "_" + count.ToString();
                    }
                }

                this.FileAttachments.Add(fileAttachments[i]);
            }

			//Update optional content groups if required.
            if (this.optionalContentProperties != null)
            {
                if (file.Reader.UpdateTemplate != null)
                {
                    PDFCosDictionary ocPropertiesDictionary = file.Reader.UpdateTemplate[PDFNames.D] as PDFCosDictionary;
                    if (ocPropertiesDictionary != null)
                    {
                        PDFCosArray ocOrderDictionary = ocPropertiesDictionary[PDFNames.Order] as PDFCosArray;
                        if (ocOrderDictionary != null)
                        {
                            // A temporary root collects the parsed order tree. Only its child
                            // nodes are moved into this document's display tree.
                            PDFOptionalContentDisplayTreeNode tempNode = new PDFOptionalContentDisplayTreeNode("dummy");
                            this.LoadDisplayTreeNodes(tempNode, ocOrderDictionary);

                            for (int i = 0; i < tempNode.Nodes.Count; i++)
                            {
                                this.optionalContentProperties.DisplayTree.Nodes.Add(tempNode.Nodes[i]);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Converts a layer order array into display tree nodes. References become nodes for layers
        /// whose original object number matches. Strings become label nodes. A nested array becomes
        /// the children of the most recently created node, or of parentNode when no node has been
        /// created yet.
        /// </summary>
        private void LoadDisplayTreeNodes(PDFOptionalContentDisplayTreeNode parentNode, PDFCosArray orderArray)
        {
            PDFOptionalContentDisplayTreeNode node = parentNode;
            for (int i = 0; i < orderArray.Length; i++)
            {
                PDFCosIndirectReference r = orderArray[i] as PDFCosIndirectReference;
                if (r != null)
                {
                    for (int j = 0; j < this.optionalContentProperties.UncheckForm.Count; j++)
                    {
                        // Only layers already present in this document's group list are matched.
                        // Unmatched references produce no node.
                        if (((this.optionalContentProperties.UncheckForm[j].OpenIcon) as PDFCosDictionaryContainer).OriginalObjectNumber == r.ObjectNumber)
                        {
                            node = new PDFOptionalContentDisplayTreeNode(this.optionalContentProperties.UncheckForm[j]);
                            parentNode.Nodes.Add(node);
                        }
                    }
                }
                else
                {
                    PDFCosString s = orderArray[i] as PDFCosString;
                    if (s != null)
                    {
                        node = new PDFOptionalContentDisplayTreeNode(s.Value);
                        parentNode.Nodes.Add(node);
                    }
                    else
                    {
                        PDFCosArray a = orderArray[i] as PDFCosArray;
                        if (a != null)
                        {
                            this.LoadDisplayTreeNodes(node, a);
                        }
                    }
                }
            }
        }

        //Update the named destinations in the PDFLinkAnnotation and PDFGoToAction objects.
        private void UpdateLinkDestinations(PDFFixedDocument document, int pageOffset, int pageCount, PDFNamedDestinationCollection destinations)
        {
            // Only the pages that were just inserted are visited, from pageOffset to pageOffset +
            // pageCount - 1.
            for (int index = 0; index < pageCount; index++)
            {
                PDFAnnotationCollection annotations = this.Pages[index + pageOffset].Annotations;
                for (int i = 0; i < annotations.Count; i++)
                {
                    PDFLinkAnnotation linkAnnotation = annotations[i] as PDFLinkAnnotation;
                    if (linkAnnotation != null)
                    {
                        if (linkAnnotation.Destination != null)
                        {
                            //PDFLinkAnnotation has a named destination.
                            if (linkAnnotation.Destination.Type == PDFDestinationType.NamedDestination)
                            {
                                // Named destinations are replaced with the source file's resolved
                                // destination. Names that are not found keep the named
                                // destination.
                                PDFNamedDestination destination = destinations[(linkAnnotation.Destination as PDFNamedDestination).Name];
                                if (destination != null)
                                {
                                    linkAnnotation.Destination = destination.Destination;
                                }
                            }
                            //PDFLinkAnnotation has a page number.
                            else if (linkAnnotation.Destination.Type == PDFDestinationType.PageNumberDestination)
                            {
                                PDFPageNumberDestination pageNumberDestination = linkAnnotation.Destination as PDFPageNumberDestination;

                                // The destination array is copied so that the new direct
                                // destination has its own array and keeps the extra view
                                // parameters.
                                PDFCosArray array = new PDFCosArray();
                                for (int j = 0; j < pageNumberDestination.ResolveDisk.Length; j++)
                                {
                                    array.Add(pageNumberDestination.ResolveDisk[j]);
                                }

                                PDFPageDirectDestination destination2 = null;
                                // A page number past the end of this document leaves the link with
                                // a null destination.
                                if (pageOffset + pageNumberDestination.PageNumber < document.Pages.Count)
                                {
                                    destination2 = new PDFPageDirectDestination(array);
                                    destination2.Page = document.Pages[pageOffset + pageNumberDestination.PageNumber];
                                }
                                linkAnnotation.Destination = destination2;
                            }
                        }
                        //PDFLinkAnnotation has an action.
                        else
                        {
                            // Links without a direct destination are handled through their GoTo
                            // action, if they have one.
                            PDFGoToAction goToAction = linkAnnotation.Action as PDFGoToAction;
                            if (goToAction != null)
                            {
                                if (goToAction.Destination != null)
                                {
                                    //PDFGoToAction has a named destination.
                                    if (goToAction.Destination.Type == PDFDestinationType.NamedDestination)
                                    {
                                        PDFNamedDestination destination = destinations[(goToAction.Destination as PDFNamedDestination).Name];
                                        if (destination != null)
                                        {
                                            goToAction.Destination = destination.Destination;
                                        }
                                    }
                                    //PDFGoToAction has a page number.
                                    else if (goToAction.Destination.Type == PDFDestinationType.PageNumberDestination)
                                    {
                                        PDFPageNumberDestination pageNumberDestination = goToAction.Destination as PDFPageNumberDestination;

                                        PDFCosArray array = new PDFCosArray();
                                        for (int j = 0; j < pageNumberDestination.ResolveDisk.Length; j++)
                                        {
                                            array.Add(pageNumberDestination.ResolveDisk[j]);
                                        }

                                        PDFPageDirectDestination destination2 = null;
                                        // The same bounds rule as for link destinations applies:
                                        // an out-of-range page number clears the destination.
                                        if (pageOffset + pageNumberDestination.PageNumber < document.Pages.Count)
                                        {
                                            destination2 = new PDFPageDirectDestination(array);
                                            destination2.Page = document.Pages[pageOffset + pageNumberDestination.PageNumber];
                                        }
                                        goToAction.Destination = destination2;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        //Update named destinatons that are set for outline items in the outline collection.
        private void UpdateOutlineDestinations(PDFFixedDocument document, int pageOffset, PDFOutlineItemCollection items, PDFNamedDestinationCollection destinations)
        {
            for (int j = 0; j < items.Count; j++)
            {
                //Modify outline item destinations.
                if (items[j].Destination != null)
                {
                    //PDFOutlineItem has a named destination.
                    if (items[j].Destination.Type == PDFDestinationType.NamedDestination)
                    {
                        PDFNamedDestination destination = destinations[(items[j].Destination as PDFNamedDestination).Name];
                        if (destination != null)
                        {
                            items[j].Destination = destination.Destination;
                        }
                    }
                    //PDFOutlineItem has a page number.
                    else if (items[j].Destination.Type == PDFDestinationType.PageNumberDestination)
                    {
                        PDFPageNumberDestination pageNumberDestination = items[j].Destination as PDFPageNumberDestination;

                        PDFCosArray array = new PDFCosArray();
                        for (int index = 0; index < pageNumberDestination.ResolveDisk.Length; index++)
                        {
                            array.Add(pageNumberDestination.ResolveDisk[index]);
                        }

                        PDFPageDirectDestination destination2 = new PDFPageDirectDestination(array);
                        // The page index here is pageOffset plus the page number from the source
                        // file. The page must exist in Pages.
                        destination2.Page = document.Pages[pageOffset + pageNumberDestination.PageNumber];
                        items[j].Destination = destination2;
                    }
                }
                //Modify outline item actions.
                else
                {
                    PDFGoToAction goToAction = items[j].Action as PDFGoToAction;
                    if (goToAction != null)
                    {
                        if (goToAction.Destination != null)
                        {
                            //PDFGoToAction has a named destination.
                            if (goToAction.Destination.Type == PDFDestinationType.NamedDestination)
                            {
                                PDFNamedDestination destination = destinations[(goToAction.Destination as PDFNamedDestination).Name];
                                if (destination != null)
                                {
                                    goToAction.Destination = destination.Destination;
                                }
                            }
                            //PDFGoToAction has a page number.
                            else if (goToAction.Destination.Type == PDFDestinationType.PageNumberDestination)
                            {
                                PDFPageNumberDestination pageNumberDestination = goToAction.Destination as PDFPageNumberDestination;

                                PDFCosArray array = new PDFCosArray();
                                for (int f = 0; f < pageNumberDestination.ResolveDisk.Length; f++)
                                {
                                    array.Add(pageNumberDestination.ResolveDisk[f]);
                                }

                                PDFPageDirectDestination destination = new PDFPageDirectDestination(array);
                                destination.Page = document.Pages[pageOffset + pageNumberDestination.PageNumber];
                                goToAction.Destination = destination;
                            }
                        }
                    }
                }

                //Modify all the child nodes recursively.
                if (items[j].Items.Count > 0)
                {
                    this.UpdateOutlineDestinations(document, pageOffset, items[j].Items, destinations);
                }
            }
        }

        /// <summary>
        /// Saves the PDF with the specified file name.
        /// </summary>
        /// <param name="fileName">The name of the PDF to save to.</param>
        /// <param name="securityHandler">The security handler.</param>
        /// <param name="enableObjectCompression">Indicates whether object compression should be enabled.</param>
        /// <exception cref="PDFSaveException">Could not save the PDF object data.</exception>
        public override void Save(string fileName, PDFSecurityHandler securityHandler, bool enableObjectCompression)
        {
			// A loaded document opens the existing file, which must already exist. Saved under
			// another name than the file it was loaded from, that file is first copied there, so
			// the saved data follows its bytes. A new document creates or truncates the file.
			if (this.loadedFeatures != null && this.loadedFileName != null && Path.GetFullPath(fileName) != this.loadedFileName)
			{
				File.Copy(this.loadedFileName, fileName, true);
			}
			FileMode fileMode = (this.loadedFeatures == null) ? FileMode.Create : FileMode.Open;
			using (FileStream stream = new FileStream(fileName, fileMode, FileAccess.ReadWrite, FileShare.Read))
			{
				if (this.loadedFeatures != null)
				{
					// Seeking to the end means the saved data follows the bytes already in the
					// file rather than overwriting them.
					long size = stream.Seek(0, SeekOrigin.End);
					this.Save(stream, securityHandler, enableObjectCompression);					

					stream.Flush();
					stream.Close();
				}
				else
				{
					// This is an 8 MiB (8,388,608 bytes) buffer for writing a new file. It is
					// flushed before the underlying stream so that no buffered bytes are lost when
					// the using block closes the stream.
					BufferedStream bufferedStream = new BufferedStream(stream, 8388608);
					this.Save(bufferedStream, securityHandler, enableObjectCompression);
					bufferedStream.Flush();
					stream.Flush();
				}
			}
		}

        internal QueueOptions CloneMethod
        {
            get { return this.saveSession; }
        }

        internal Dictionary<PDFCosDictionary, PDFStructureElement> UpdateTemplate
        {
            get { return this.structureElements; }
        }

        #region Properties

        /// <summary>
        /// Gets or sets the PDF file format version.
        /// </summary>
        /// <exception cref="PDFSaveException">Could not save the PDF file format version.</exception>
        public PDFVersion PDFVersion
        {
            get
            {
                PDFVersion version = PDFVersion.Unknown;

                // The catalog Version entry has priority. When it is absent, the version from the
                // file header is used, prefixed with "/" so both compare alike.
                string versionString = BuildEmulator.RootDictionary.GetKeyValueAsString(PDFNames.Version, "");
                if (versionString == "")
                {
                    versionString = "/" + this.pdfFile.Reader.PublishDatabase;
                }

                // A version string not listed here yields PDFVersion.Unknown.
                switch (versionString)
                {
                    case "/1.0":
                        version = PDFVersion.Version10;
                        break;
                    case "/1.1":
                        version = PDFVersion.Version11;
                        break;
                    case "/1.2":
                        version = PDFVersion.Version12;
                        break;
                    case "/1.3":
                        version = PDFVersion.Version13;
                        break;
                    case "/1.4":
                        version = PDFVersion.Version14;
                        break;
                    case "/1.5":
                        version = PDFVersion.Version15;
                        break;
                    case "/1.6":
                        version = PDFVersion.Version16;
                        break;
                    case "/1.7":
                        version = PDFVersion.Version17;
                        break;
                    case "/2.0":
                        version = PDFVersion.Version20;
                        break;
                }

                return version;
            }
            set
            {
                // Unknown cannot be written back, so it is rejected.
                if (value == PDFVersion.Unknown)
                {
                    throw new ArgumentOutOfRangeException("PDFVersion", "PDFVersion cannot be set to unknown.");
                }

                // Enum values not matched below are written as "/1.4".
                string versionString = "/1.4";
                switch (value)
                {
                    case PDFVersion.Version10:
                        versionString = "/1.0";
                        break;
                    case PDFVersion.Version11:
                        versionString = "/1.1";
                        break;
                    case PDFVersion.Version12:
                        versionString = "/1.2";
                        break;
                    case PDFVersion.Version13:
                        versionString = "/1.3";
                        break;
                    case PDFVersion.Version14:
                        versionString = "/1.4";
                        break;
                    case PDFVersion.Version15:
                        versionString = "/1.5";
                        break;
                    case PDFVersion.Version16:
                        versionString = "/1.6";
                        break;
                    case PDFVersion.Version17:
                        versionString = "/1.7";
                        break;
                    case PDFVersion.Version20:
                        versionString = "/2.0";
                        break;
                }
                
                BuildEmulator.RootDictionary[PDFNames.Version] = new PDFCosName(versionString);
            }
        }

        /// <summary>
        /// Gets or sets the extension to the PDF file format version.
        /// </summary>
        /// <exception cref="PDFSaveException">Could not save the PDF file format version extension.</exception>
        public PDFVersionExtension VersionExtension
        {
            get 
            { 
                return this.versionExtension; 
            }
            set
            {
                // Assigning the same instance does nothing to the catalog.
                if (this.versionExtension != value)
                {
                    this.versionExtension = value;

                    if (this.versionExtension != null)
                    {
                        //Retrieve the extension dictionary from the root PDF dictionary.
                        PDFCosDictionary extensionDictionary = BuildEmulator.RootDictionary[PDFNames.Extensions] as PDFCosDictionary;
                        //If the extension dictionary does not exist, create a new one and add it to the root PDF dictionary.
                        if (extensionDictionary == null)
                        {
                            extensionDictionary = new PDFCosDictionary();
                            BuildEmulator.RootDictionary[PDFNames.Extensions] = extensionDictionary;
                        }

                        //If the required developer dictionary does not exist, create it and add it to the extension dictionary.
                        if ((extensionDictionary[this.versionExtension.ExtensionDeveloperID] as PDFCosDictionary) == null)
                        {
                            extensionDictionary[this.versionExtension.ExtensionDeveloperID] = this.versionExtension.AddAddin;
                        }
                        //otherwise, update the existent extension developer dictionary.
                        else
                        {
                            (extensionDictionary[this.versionExtension.ExtensionDeveloperID] as PDFCosDictionary)[PDFNames.ExtensionLevel] = this.versionExtension.AddAddin[PDFNames.ExtensionLevel];
                            (extensionDictionary[this.versionExtension.ExtensionDeveloperID] as PDFCosDictionary)[PDFNames.BaseVersion] = this.versionExtension.AddAddin[PDFNames.BaseVersion];
                        }
                    }
                    else
                    {
                        //Remove the extension level entries from the ADBE developer dictionary if the value of the VersionExtension property is set to null.
                        PDFCosDictionary extensionDictionary = BuildEmulator.RootDictionary[PDFNames.Extensions] as PDFCosDictionary;
                        if (extensionDictionary != null)
                        {
                            PDFCosDictionary adobe = extensionDictionary[PDFNames.ADBE] as PDFCosDictionary;
                            if (adobe != null)
                            {
                                adobe[PDFNames.ExtensionLevel] = null;
                                adobe[PDFNames.BaseVersion] = null;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the document page collection.
        /// </summary>
        public PDFPageCollection Pages
        {
            get { return this.pagesContainer; }
        }

        /// <summary>
        /// Gets the document outline.
        /// </summary>
        public PDFOutlineItemCollection Outline
        {
            get { return this.outlineEntries; }
        }

        /// <summary>
        /// Gets the document interactive form.
        /// </summary>
        public PDFForm Form
        {
            get { return this.form; }
        }
        
        /// <summary>
        /// Gets the document named destinations.
        /// </summary>
        public PDFNamedDestinationCollection NamedDestinations
        {
            get { return this.namedDestinations; }
        }
        
        /// <summary>
        /// Gets the document JavaScript functions collection.
        /// </summary>
        public PDFJavaScriptBlockCollection JavaScriptBlocks
        {
            get { return this.javaScriptBlocks; }
        }

        /// <summary>
        /// Gets the document file attachments collection.
        /// </summary>
        public PDFDocumentFileAttachmentCollection FileAttachments
        {
            get { return this.fileAttachments; }
        }

        /// <summary>
        /// Gets or sets a collection containing output intent information.
        /// </summary>
        public PDFOutputIntentCollection OutputIntents
        {
            get { return this.outputIntents; }
            set
            {
                this.outputIntents = value;
                if (this.outputIntents != null)
                {
                    // The catalog entry follows the property. Null removes OutputIntents from the
                    // catalog.
                    this.pdfFile.RootDictionary[PDFNames.OutputIntents] = this.outputIntents.CloneServer;
                }
                else
                {
                    this.pdfFile.RootDictionary[PDFNames.OutputIntents] = null;
                }
            }
        }

        /// <summary>
        /// Gets the document page labeling ranges collection.
        /// </summary>
        public PDFPageLabelingRangeCollection PageLabelingRanges
        {
            get { return this.pageLabelingRanges; }
        }

        /// <summary>
        /// Gets or sets the document optional content groups.
        /// </summary>
        public PDFOptionalContentProperties OptionalContentProperties
        {
            get { return this.optionalContentProperties; }
            set
            {
                this.optionalContentProperties = value;
                if (this.optionalContentProperties != null)
                {
                    this.pdfFile.RootDictionary[PDFNames.OCProperties] = this.optionalContentProperties.ClearEditor;
                }
                else
                {
                    this.pdfFile.RootDictionary[PDFNames.OCProperties] = null;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets metadata information for the PDF document as XMP.
        /// </summary>
        public PDFXmpMetadata XmpMetadata
        {
            get { return this.xmpMetadata; }
            set
            {
                this.xmpMetadata = value;
                if (this.xmpMetadata != null)
                {
                    this.pdfFile.RootDictionary[PDFNames.Metadata] = this.xmpMetadata.ConnectResource;
                }
                else
                {
                    this.pdfFile.RootDictionary[PDFNames.Metadata] = null;
                }
            }
        }
       
        /// <summary>
        /// Gets or sets the action to be performed when the PDF document is opened.
        /// </summary>
        public PDFAction OpenAction
        {
            get { return this.openAction; }
            set
            {
                this.openAction = value;
                if (this.openAction != null)
                {
                    BuildEmulator.RootDictionary[PDFNames.OpenAction] = this.openAction.CosAction;
                }
                else
                {
                    BuildEmulator.RootDictionary[PDFNames.OpenAction] = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the JavaScript action to perform when PDF document is being closed.
        /// </summary>
        public PDFJavaScriptAction BeforeCloseAction
        {
            get { return this.beforeCloseAction; }
            set
            {
                this.beforeCloseAction = value;
                this.SetAdditionalAction(PDFNames.WC, this.beforeCloseAction);
            }
        }

        /// <summary>
        /// Gets or sets the JavaScript action to perform before PDF document is being saved.
        /// </summary>
        public PDFJavaScriptAction BeforeSaveAction
        {
            get { return this.beforeSaveAction; }
            set
            {
                this.beforeSaveAction = value;
                this.SetAdditionalAction(PDFNames.WS, this.beforeSaveAction);
            }
        }

        /// <summary>
        /// Gets or sets the JavaScript action to perform when PDF document has been saved.
        /// </summary>
        public PDFJavaScriptAction AfterSaveAction
        {
            get { return this.afterSaveAction; }
            set
            {
                this.afterSaveAction = value;
                this.SetAdditionalAction(PDFNames.DS, this.afterSaveAction);
            }
        }

        /// <summary>
        /// Gets or sets the JavaScript action to perform before the PDF document is printed.
        /// </summary>
        public PDFJavaScriptAction BeforePrintAction
        {
            get { return this.beforePrintAction; }
            set
            {
                this.beforePrintAction = value;
                this.SetAdditionalAction(PDFNames.WP, this.beforePrintAction);
            }
        }

        /// <summary>
        /// Gets or sets the JavaScript action to perform when the PDF document has been printed.
        /// </summary>
        public PDFJavaScriptAction AfterPrintAction
        {
            get { return this.afterPrintAction; }
            set
            {
                this.afterPrintAction = value;
                this.SetAdditionalAction(PDFNames.DP, this.afterPrintAction);
            }
        }

        /// <summary>
        /// Gets or sets the document information object.
        /// </summary>
        public PDFDocumentInformation DocumentInformation
        {
            get { return this.documentInformation; }
            set
            {
                // Reassigning the same object does nothing. Clearing the information also removes
                // the catalog Metadata entry.
                if (this.documentInformation != value)
                {
                    this.documentInformation = value;
                    if (this.documentInformation != null)
                    {
                        BuildEmulator.InfoDictionary = this.documentInformation.CloneServer;
                    }
                    else
                    {
                        BuildEmulator.InfoDictionary = null;
                        BuildEmulator.RootDictionary[PDFNames.Metadata] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the viewer preferences.
        /// </summary>
        public PDFViewerPreferences ViewerPreferences
        {
            get { return this.viewerPreferences; }
            set
            {
                if (this.viewerPreferences != value)
                {
                    this.viewerPreferences = value;
                    if (this.viewerPreferences != null)
                    {
                        BuildEmulator.RootDictionary[PDFNames.ViewerPreferences] = this.viewerPreferences.CosDictionary;
                    }
                    else
                    {
                        BuildEmulator.RootDictionary[PDFNames.ViewerPreferences] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the initial document display mode.
        /// </summary>
        /// <exception cref="PDFSaveException">Could not save the PDF display mode data.</exception>
        public PDFDisplayMode DisplayMode
        {
            get
            {
                PDFDisplayMode displayMode = PDFDisplayMode.UseNone;

                // A missing PageMode entry reads as UseNone. Unrecognized names also fall back to
                // UseNone.
                string displayModeString = BuildEmulator.RootDictionary.GetKeyValueAsString(PDFNames.PageMode, "/UseNone");
                if (displayModeString == "/UseNone")
                {
                    displayMode = PDFDisplayMode.UseNone;
                }
                else if (displayModeString == "/UseOutlines")
                {
                    displayMode = PDFDisplayMode.UseOutlines;
                }
                else if (displayModeString == "/UseThumbs")
                {
                    displayMode = PDFDisplayMode.UseThumbs;
                }
                else if (displayModeString == "/FullScreen")
                {
                    displayMode = PDFDisplayMode.FullScreen;
                }
                else if (displayModeString == "/UseOC")
                {
                    displayMode = PDFDisplayMode.UseOC;
                }
                else if (displayModeString == "/UseAttachments")
                {
                    displayMode = PDFDisplayMode.UseAttachments;
                }

                return displayMode;
            }
            set
            {
                // The catalog is written only when the mode changes. The name is formed from the
                // enum member name, for example "/UseOutlines".
                if (this.DisplayMode != value)
                {
                    BuildEmulator.RootDictionary[PDFNames.PageMode] = new PDFCosName("/" + value.ToString());
                }
            }
        }

        /// <summary>
        /// Gets or sets the page layout.
        /// </summary>
        /// <exception cref="PDFSaveException">Could not save the PDF display mode data.</exception>
        public PDFPageLayout PageLayout
        {
            get
            {
                PDFPageLayout pageLayout = PDFPageLayout.SinglePage;

                // A missing or unrecognized PageLayout reads as SinglePage.
                string pageLayoutString = BuildEmulator.RootDictionary.QuoteContext("/PageLayout", "/SinglePage");
                if (pageLayoutString == "/SinglePage")
                {
                    pageLayout = PDFPageLayout.SinglePage;
                }
                else if (pageLayoutString == "/OneColumn")
                {
                    pageLayout = PDFPageLayout.OneColumn;
                }
                else if (pageLayoutString == "/TwoColumnLeft")
                {
                    pageLayout = PDFPageLayout.TwoColumnLeft;
                }
                else if (pageLayoutString == "/TwoColumnRight")
                {
                    pageLayout = PDFPageLayout.TwoColumnRight;
                }
                else if (pageLayoutString == "/TwoPageLeft")
                {
                    pageLayout = PDFPageLayout.TwoPageLeft;
                }
                else if (pageLayoutString == "/TwoPageRight")
                {
                    pageLayout = PDFPageLayout.TwoPageRight;
                }

                return pageLayout;
            }
            set
            {
                if (this.PageLayout != value)
                {
                    BuildEmulator.RootDictionary[PDFNames.PageLayout] = new PDFCosName("/" + value.ToString());
                }
            }
        }

        /// <summary>
        /// Gets or sets the document logical structure tree.
        /// </summary>
        public PDFStructureTree StructureTree
        {
            get { return this.structureTree; }
            set
            {
                this.structureTree = value;
                if (this.structureTree != null)
                {
                    BuildEmulator.RootDictionary[PDFNames.StructTreeRoot] = this.structureTree.AddProcess;
                    // The tree receives a back reference to this document, which the tree needs
                    // before the save prepares it.
                    this.structureTree.ConnectQueue = this;
                }
                else
                {
                    BuildEmulator.RootDictionary[PDFNames.StructTreeRoot] = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the document mark information.
        /// </summary>
        public PDFMarkInformation MarkInformation
        {
            get { return this.markInformation; }
            set 
            { 
                this.markInformation = value;
                if (this.markInformation != null)
                {
                    BuildEmulator.RootDictionary[PDFNames.MarkInfo] = this.markInformation.CloneServer;
                }
                else
                {
                    BuildEmulator.RootDictionary[PDFNames.MarkInfo] = null;
                }
            }
        }
        #endregion

        //Sets or removes a document additional action.
        private void SetAdditionalAction(PDFCosName actionKey, PDFAction action)
        {
            // Additional actions live in the catalog AA dictionary, keyed by event name. The
            // dictionary is created on first use.
            if (action != null)
            {
                PDFCosDictionary cdAAC = BuildEmulator.RootDictionary[PDFNames.AA] as PDFCosDictionary;
                if (cdAAC == null)
                {
                    cdAAC = new PDFCosDictionary();
                    BuildEmulator.RootDictionary[PDFNames.AA] = cdAAC;
                }
                cdAAC[actionKey] = action.CosAction;
            }
            else
            {
                PDFCosDictionary cdAAC = BuildEmulator.RootDictionary[PDFNames.AA] as PDFCosDictionary;
                if (cdAAC != null)
                {
                    cdAAC[actionKey] = null;
                    // When the last action is removed, the empty AA dictionary is dropped from the
                    // catalog.
                    if (cdAAC.Count == 0)
                    {
                        BuildEmulator.RootDictionary[PDFNames.AA] = null;
                    }
                }
            }
        }

        //Update page dictionaries with the page attributes specified by the user.
        internal void ReduceIcon()
        {
            if (this.pagesContainer != null)
            {
                // Page attributes are written into each page dictionary just before saving.
                for (int i = 0; i < this.Pages.Count; i++)
                {
                    this.Pages[i].DetachResource();
                }
            }
        }

        private void UpdateFormResources()
        {
            //Update the resources dictionary inherited by fields from the AcroForm dictionary.
            if (this.Form != null)
            {
                PDFCosDictionary fieldsResDict = this.Form.CosDictionary[PDFNames.DR] as PDFCosDictionary;
                if (this.Form != null)
                {
                    PDFCosArray fields = this.Form.CosDictionary[PDFNames.Fields] as PDFCosArray;
                    if (fields != null)
                    {
                        for (int i = 0; i < fields.Length; i++)
                        {
                            PDFCosDictionary fieldDict = fields[i] as PDFCosDictionary;
                            if (fieldDict != null)
                            {
                                // The dictionary flag is saved and restored around removing
                                // Parent, so this edit does not change how the field dictionary is
                                // tracked.
                                bool changeState = fieldDict.UpdateTemplate;
                                fieldDict[PDFNames.Parent] = null;
                                fieldDict.UpdateTemplate = changeState;

                                // Resources from each top-level field are merged into the form's
                                // default resources. The result is stored back under DR.
                                PDFCosDictionary fieldResDict = fieldDict[PDFNames.DR] as PDFCosDictionary;
                                if (fieldResDict != null)
                                {
                                    fieldsResDict = NodeHelper.ResolveDisk(fieldsResDict, fieldResDict);
                                }
                            }
                        }
                    }
                    this.Form.CosDictionary[PDFNames.DR] = fieldsResDict;
                }
            }
        }

        private void UpdateJavaScriptBlocks()
        {
            if (this.javaScriptBlocks != null)
            {
                // An empty script collection leaves the catalog Names dictionary as it is.
                if (this.javaScriptBlocks.Count > 0)
                {
                    //Retrieve the catalog's name dictionary entry.
                    PDFCosDictionary namesContainer = this.pdfFile.RootDictionary[PDFNames.Names] as PDFCosDictionary;
                    //If the name dictionary does not exist, add a new container to the catalog.
                    if (namesContainer == null)
                    {
                        namesContainer = new PDFCosDictionary();
                        this.pdfFile.RootDictionary[PDFNames.Names] = namesContainer;
                    }

                    //Retrieve the JavaScript container or create one if it does not exist and add it to the name dictionary.
                    PDFCosDictionary jsSubTreeRoot = namesContainer[PDFNames.JavaScript] as PDFCosDictionary;
                    if (jsSubTreeRoot == null)
                    {
                        jsSubTreeRoot = new PDFCosDictionaryContainer();
                        namesContainer[PDFNames.JavaScript] = jsSubTreeRoot;
                    }

                    // The collection is prepared before its array is stored under Names.
                    this.javaScriptBlocks.OpenIcon();
                    jsSubTreeRoot[PDFNames.Names] = this.javaScriptBlocks.CloneServer;
                }
            }
        }

        private void UpdateNamedDestinations()
        {
            if (this.namedDestinations != null)
            {
                if (this.namedDestinations.Count > 0)
                {
                    //Retrieve the catalog's name dictionary entry.
                    PDFCosDictionary namesContainer = this.pdfFile.RootDictionary[PDFNames.Names] as PDFCosDictionary;
                    //If the name dictionary does not exist, add a new container to the catalog.
                    if (namesContainer == null)
                    {
                        namesContainer = new PDFCosDictionary();
                        this.pdfFile.RootDictionary[PDFNames.Names] = namesContainer;
                    }

                    //Retrieve the Destinations container or create one if it does not exist and add it to the name dictionary.
                    PDFCosDictionary destsSubTreeRoot = namesContainer[PDFNames.Dests] as PDFCosDictionary;
                    if (destsSubTreeRoot == null)
                    {
                        destsSubTreeRoot = new PDFCosDictionaryContainer();
                        namesContainer[PDFNames.Dests] = destsSubTreeRoot;
                    }

                    // The flat Names array replaces the tree. Kids is removed so readers do not
                    // look up stale subtrees.
                    this.namedDestinations.ResolveDisk();
                    destsSubTreeRoot[PDFNames.Names] = this.namedDestinations.AddAddin;
                    destsSubTreeRoot[PDFNames.Kids] = null;
                }
            }
        }

        /// <summary>
        /// Updates the embedded files entry of the document name dictionary.
        /// </summary>
        protected override void UpdateFileAttachments()
        {
            if (this.fileAttachments != null)
            {
                if (this.fileAttachments.Count > 0)
                {
                    //Retrieve the catalog's name dictionary entry.
                    PDFCosDictionary namesContainer = BuildEmulator.RootDictionary[PDFNames.Names] as PDFCosDictionary;
                    //If the name dictionary does not exist, add a new container to the catalog.
                    if (namesContainer == null)
                    {
                        namesContainer = new PDFCosDictionary();
                        BuildEmulator.RootDictionary[PDFNames.Names] = namesContainer;
                    }

                    //Retrieve the embedded files container or create one if it does not exist and add it to the name dictionary.
                    PDFCosDictionary filesSubTreeRoot = namesContainer[PDFNames.EmbeddedFiles] as PDFCosDictionary;
                    if (filesSubTreeRoot == null)
                    {
                        filesSubTreeRoot = new PDFCosDictionaryContainer();
                        namesContainer[PDFNames.EmbeddedFiles] = filesSubTreeRoot;
                    }

                    // The attachment collection is prepared before its Names array is stored.
                    this.fileAttachments.ResolveDisk();
                    filesSubTreeRoot[PDFNames.Names] = this.fileAttachments.AddAddin;
                }
            }
        }
  
        private void UpdateOutline()
        {
            //Remove the outline dictionary if there are no outline items.
            PDFCosDictionary cdOutlines = this.pdfFile.RootDictionary[PDFNames.Outlines] as PDFCosDictionary;
            if (cdOutlines != null)
            {
                // The marker key is present only on the outline dictionary that LoadOutline
                // created for a file without outlines. Such an outline is dropped when it is still
                // empty. The marker itself is never written out.
                if (cdOutlines["/Source:PDF4NET"] != null)
                {
                    bool oldState = this.pdfFile.RootDictionary.UpdateTemplate;
                    if (this.Outline.Count == 0)
                    {
                        this.pdfFile.RootDictionary[PDFNames.Outlines] = null;
                    }
                    cdOutlines["/Source:PDF4NET"] = null;
                    // The catalog flag is restored after these edits, so removing the empty
                    // outline keeps the catalog state it had.
                    this.pdfFile.RootDictionary.UpdateTemplate = oldState;
                }
            }
        }

        private void UpdatePageLabels()
        {
            //Remove the page labels if there are no page labeling ranges.
            if (this.pageLabelingRanges.Count == 0)
            {
                bool oldState = this.pdfFile.RootDictionary.UpdateTemplate;
                BuildEmulator.RootDictionary[PDFNames.PageLabels] = null;
                this.pdfFile.RootDictionary.UpdateTemplate = oldState;
            }
        }

        private void UpdateXmpMetadata()
        {
            //Update the XMP metadata with the document information specified by the user.
            if (this.xmpMetadata != null)
            {
                if (this.documentInformation != null)
                {
                    // The information fields are copied into the XMP packet so the two metadata
                    // sources agree.
                    this.xmpMetadata.InsertQueue(this.documentInformation);
                }
            }
        }

        private void UpdateOptionalContent()
        {
            //Set references to Optional Content Group dictionaries in the appropriate PDF document sections.
            bool oldState = this.pdfFile.RootDictionary.UpdateTemplate;
            // Without any layer groups, the OCProperties entry is removed from the catalog.
            if (this.optionalContentProperties != null && this.optionalContentProperties.UncheckForm.Count > 0)
            {
                PDFCosArray viewStateArr = new PDFCosArray();
                PDFCosArray printStateArr = new PDFCosArray();
                PDFCosArray exportStateArr = new PDFCosArray();
                for (int i = 0; i < this.optionalContentProperties.UncheckForm.Count; i++)
                {
                    // Each group's default state decides which list it joins: On or Off. Locked
                    // groups are also added to the locked list.
                    if (this.optionalContentProperties.UncheckForm[i].DefaultState == PDFOptionalContentGroupDefaultState.On)
                    {
                        this.optionalContentProperties.AddProcess.Add(this.optionalContentProperties.UncheckForm[i]);
                    }
                    else if (this.optionalContentProperties.UncheckForm[i].DefaultState == PDFOptionalContentGroupDefaultState.Off)
                    {
                        this.optionalContentProperties.ConnectQueue.Add(this.optionalContentProperties.UncheckForm[i]);
                    }

                    if (this.optionalContentProperties.UncheckForm[i].Locked)
                    {
                        this.optionalContentProperties.BuildTextFile.Add(this.optionalContentProperties.UncheckForm[i]);
                    }
                    // Only groups whose view, print or export state is not Unchanged are listed in
                    // the automatic state arrays for that event.
                    if (this.optionalContentProperties.UncheckForm[i].VisibilityState != PDFOptionalContentGroupVisibilityState.Unchanged)
                    {
                        viewStateArr.Add(this.optionalContentProperties.UncheckForm[i].OpenIcon);
                    }
                    if (this.optionalContentProperties.UncheckForm[i].PrintState != PDFOptionalContentGroupPrintState.PrintWhenVisible)
                    {
                        printStateArr.Add(this.optionalContentProperties.UncheckForm[i].OpenIcon);
                    }
                    if (this.optionalContentProperties.UncheckForm[i].ExportState != PDFOptionalContentGroupExportState.ExportWhenVisible)
                    {
                        exportStateArr.Add(this.optionalContentProperties.UncheckForm[i].OpenIcon);
                    }
                }

                // The default configuration D must exist in the properties dictionary. Its Order
                // entry is regenerated from the display tree on every save.
                PDFCosDictionary ocPropsD = this.optionalContentProperties.ClearEditor[PDFNames.D] as PDFCosDictionary;
                ocPropsD[PDFNames.Order] = this.optionalContentProperties.DisplayTree.Nodes.GenerateContext();

                PDFCosArray ocStatesArr = null;
                // The AS array is created only when at least one event has groups. An entry is
                // added for each event that is used.
                if (viewStateArr.Length > 0 || printStateArr.Length > 0 || exportStateArr.Length > 0)
                {
                    ocStatesArr = new PDFCosArray();
                    ocPropsD[PDFNames.AS] = ocStatesArr;
                }

                if (viewStateArr.Length > 0)
                {
                    PDFCosArray uses = new PDFCosArray();
                    uses.Add(PDFNames.View);

                    PDFCosDictionary vs = new PDFCosDictionary();
                    vs[PDFNames.Event] = PDFNames.View;
                    vs[PDFNames.OCGs] = viewStateArr;
                    vs[PDFNames.Category] = uses;

                    ocStatesArr.Add(vs);
                }

                if (printStateArr.Length > 0)
                {
                    PDFCosArray uses = new PDFCosArray();
                    uses.Add(PDFNames.Print);

                    PDFCosDictionary vs = new PDFCosDictionary();
                    vs[PDFNames.Event] = PDFNames.Print;
                    vs[PDFNames.OCGs] = printStateArr;
                    vs[PDFNames.Category] = uses;

                    ocStatesArr.Add(vs);
                }

                if (exportStateArr.Length > 0)
                {
                    PDFCosArray uses = new PDFCosArray();
                    uses.Add(PDFNames.Export);

                    PDFCosDictionary vs = new PDFCosDictionary();
                    vs[PDFNames.Event] = PDFNames.Export;
                    vs[PDFNames.OCGs] = exportStateArr;
                    vs[PDFNames.Category] = uses;

                    ocStatesArr.Add(vs);
                }
            }
            else
            {
                this.pdfFile.RootDictionary[PDFNames.OCProperties] = null;
                this.pdfFile.RootDictionary.UpdateTemplate = oldState;
            }
        }

        /// <summary>
        /// Saves the PDF to the specified stream.
        /// </summary>
        /// <param name="stream">The stream to save the PDF to.</param>
        /// <param name="securityHandler">The security handler.</param>
        /// <param name="enableObjectCompression">Indicates whether object compression should be enabled.</param>
        /// <exception cref="PDFSaveException">Could not save the PDF object data.</exception>
        public override void Save(Stream stream, PDFSecurityHandler securityHandler, bool enableObjectCompression)
        {
            // The structure tree is prepared before the other catalog entries are updated. The
            // update steps then put every catalog entry into its final state before
            // PrepareSignatures. The signature placeholders must exist before the file is written,
            // and the values are patched only after writing.
            if (this.structureTree != null)
            {
                this.structureTree.HideActivator();
            }
            this.UpdateFormResources();
            this.UpdateOutline();
            this.UpdatePageLabels();
            this.UpdateJavaScriptBlocks();
            this.UpdateNamedDestinations();
            this.UpdateFileAttachments();
            this.UpdateOptionalContent();
            this.UpdateXmpMetadata();
            this.ReduceIcon();
            this.PrepareSignatures();

            if (securityHandler != null)
            {
                // The security handler receives the document id before it is initialized, so the
                // keys are derived for this document.
                securityHandler.InsertTreeNode = this.id;
                securityHandler.CloseNode();
            }

            // A document created from scratch is written in full. A loaded document is written
            // through the path that takes the current document generation.
            if (this.loadedFeatures == null)
            {
                this.pdfFile.DisposeVector(stream, this.id, securityHandler, enableObjectCompression);
            }
            else
            {
                this.pdfFile.CloseNode(stream, this.id, securityHandler, this.documentGeneration);
            }

            // Signature values are written last, over bytes that are already in the stream. For
            // this the stream must be seekable and writable.
            this.WriteSignatureValues(stream);
        }

        /// <summary>
        /// Starts the PDF saving process to a stream.
        /// </summary>
        /// <param name="stream">The stream to save to.</param>
        /// <exception cref="PDFSaveException">Could not save a PDF IR.</exception>
        public void BeginSave(Stream stream)
        {
            this.BeginSave(stream, (PDFSecurityHandler)null);
        }

        /// <summary>
        /// Starts the PDF saving process to a stream using the specified security settings.
        /// </summary>
        /// <param name="stream">The stream to save to.</param>
        /// <param name="securityHandler">The security handler.</param>
        /// <exception cref="PDFSaveException">Could not save a PDF IR.</exception>
        public void BeginSave(Stream stream, PDFSecurityHandler securityHandler)
        {
            if (securityHandler != null)
            {
                securityHandler.InsertTreeNode = this.id;
                securityHandler.CloseNode();
            }
                      
            // The session keeps the stream and the document generation until EndSave completes the
            // file.
            this.saveSession = this.pdfFile.DeployAction(stream, securityHandler, this.documentGeneration);
        }

        /// <summary>
        /// Starts the PDF saving process to a stream using the specified standard formatter.
        /// </summary>
        /// <param name="stream">The stream to save to.</param>
        /// <param name="standardFormatter">The PDF standard formatter.</param>
        /// <exception cref="PDFSaveException">Could not save a PDF IR.</exception>
        public void BeginSave(Stream stream, PDFStandardFormatter standardFormatter)
        {
            // This overload saves without a security handler. The formatter is stored in the
            // session for EndSave.
            this.saveSession = this.pdfFile.DeployAction(stream, null, this.documentGeneration);
            this.saveSession.UncheckForm = standardFormatter;
        }

        /// <summary>
        /// Ends the PDF saving process started by any of the <see cref="PDFFixedDocument.BeginSave(Stream)"/>, <see cref="PDFFixedDocument.BeginSave(Stream, PDFStandardFormatter)"/>, or <see cref="PDFFixedDocument.BeginSave(Stream, PDFSecurityHandler)"/> method.
        /// </summary>
        /// <exception cref="PDFSaveException">Could not save the PDF IRs.</exception>
        public void EndSave()
        {
            // The same update steps as in Save run here. The standard formatter is given the
            // document both before and after signatures are prepared, because the formatter can
            // change catalog entries that the later steps depend on.
            if (this.structureTree != null)
            {
                this.structureTree.HideActivator();
            }
            this.UpdateFormResources();
            this.UpdateOutline();
            this.UpdatePageLabels();
            this.UpdateJavaScriptBlocks();
            this.UpdateNamedDestinations();
            this.UpdateFileAttachments();
            this.UpdateOptionalContent();

            // saveSession is set only by BeginSave, so EndSave must follow one of the BeginSave
            // overloads.
            if (this.saveSession.UncheckForm != null)
            {
                this.saveSession.UncheckForm.AddProcess(this);
            }

            this.UpdateXmpMetadata();
            this.ReduceIcon();
            this.PrepareSignatures();

            if (this.saveSession.UncheckForm != null)
            {
                this.saveSession.UncheckForm.UncheckForm(this, true);
                this.saveSession.UncheckForm.AddProcess(this);
            }

            this.pdfFile.CleanConnection(this.saveSession, this.id);
            // The queued stream is flushed before the signature values are patched, so the seeks
            // in WriteSignatureValues see the complete data.
            this.saveSession.ConnectQueue.Flush();
            this.WriteSignatureValues(this.saveSession.ConnectQueue);
        }

        /// <summary>
        /// Gets the number of COS objects that this PDF file manages.
        /// </summary>
        /// <returns>The number of COS objects found in the PDF.</returns>
        public int GetCosObjectCount()
        {
            int count = 0;
            if (this.cosObjects != null)
            {
                count = this.cosObjects.Length;
            }

            return count;
        }

        /// <summary>
        /// Gets a COS object by object number.
        /// </summary>
        /// <param name="objectNumber">The specified COs object number.</param>
        /// <param name="loadStreamContent">Indicates whether to load the contents of the specified object, if it is a COS stream.</param>
        /// <returns>The requested COS object or a null reference if no COS object is found with the specified object number.</returns>
        public PDFCosObject GetCosObjectByNumber(uint objectNumber, bool loadStreamContent = true)
        {
            PDFCosObject cosObject = null;
            // Object numbers at or past the cached table size return null.
            if (objectNumber < this.cosObjects.Length)
            {
                cosObject = this.cosObjects[objectNumber];

                //If a stream has not been loaded or all stream data should be loaded.
                bool hasToLoadStreamContent = (cosObject as PDFCosStream != null && (cosObject as PDFCosStream).AddPage) && loadStreamContent;
                if (cosObject == null || hasToLoadStreamContent)
                {
                    cosObject = this.pdfFile.GetCosObjectByNumber(objectNumber, loadStreamContent);
                }
            }

            return cosObject;
        }

        //Prepares signed signature fields in the document.
        private void PrepareSignatures()
        {
            if (this.Form == null)
            {
                return;
            }

            for (int i = 0; i < this.Form.Fields.Count; i++)
            {
                PDFSignatureField field = this.Form.Fields[i] as PDFSignatureField;
                if (field != null && field.Signature != null)
                {
                    PDFDigitalSignature sig = field.Signature as PDFDigitalSignature;
                    if (sig != null)
                    {
                        if (this.Form.CosDictionary[PDFNames.SigFlags] == null)
                        {
                            // SigFlags is set to 3 only when the form has no SigFlags entry yet.
                            // An existing value is kept.
                            this.Form.CosDictionary[PDFNames.SigFlags] = new PDFCosNumber(3);
                        }

                        // Only signatures that have a certificate, and document time stamps, get
                        // their placeholders prepared. WriteSignatureValues later fills those
                        // placeholders.
                        if (sig.Certificate != null || field.Signature is PDFDocumentTimeStamp)
                        {
                            sig.SaveEditor();
                            sig.RemoveCondition();
                        }
                    }
                }
            }
        }

        //Writes digital signature values in the document.
        private void WriteSignatureValues(Stream stream)
        {
            if (this.Form == null)
            {
                return;
            }

            //Store the current stream position.
            long lastPosition = stream.Position;

            for (int i = 0; i < this.Form.Fields.Count; i++)
            {
                //Apply signature values.
                PDFSignatureField field = this.Form.Fields[i] as PDFSignatureField;
                if (field != null && field.Signature != null)
                {
                    PDFBaseDigitalSignature sig = field.Signature;
                    long valueStart = sig.ContentsStart;
                    long valueEnd = sig.ByteRangeLength;
                    // This is the length of the second signed range: the bytes after the signature
                    // value up to the end of the written data. For example, 12000 - 9194 = 2806.
                    long valueLength = lastPosition - valueEnd;
                    long byteRangeStart = sig.ByteRangeStart;

                    //Set the value of the ByteRange entry.
                    if (valueStart > 0)
                    {
                        // The ByteRange is written as four numbers: from 0 up to the start of the
                        // signature value, then from the end of the value to the end of the file.
                        // For example, with valueStart 1000, valueEnd 9194 and lastPosition 12000,
                        // the text is "[0 1000 9194 2806]".
                        string byteRangeValue = String.Format(CultureInfo.InvariantCulture, "[0 {0} {1} {2}]", valueStart, valueEnd, valueLength);
                        // Shorter ByteRange text is padded with spaces to 34 characters. This
                        // means it overwrites a wider placeholder at byteRangeStart completely
                        // instead of leaving old characters behind. Longer text is written as it
                        // is.
                        if (byteRangeValue.Length < 34)
                        {
                            byteRangeValue = byteRangeValue.PadRight(34, ' ');
                        }

                        stream.Seek(byteRangeStart, SeekOrigin.Begin);
                        byte[] byteRangeempBytes = CodePageEncoding.Shared.Encode(byteRangeValue);
                        stream.Write(byteRangeempBytes, 0, byteRangeempBytes.Length);
                    }
                    
                    PDFCmsDigitalSignature cms = field.Signature as PDFCmsDigitalSignature;
                    bool hasComputeHandler = cms != null && cms.OnComputeSignature != null;
                    // A signature value is computed only when one of these holds: a usable
                    // certificate with a private key or a compute handler on a signature that is
                    // not already computed, a document time stamp, or a custom signature.
                    if ((!(sig is PDFComputedDigitalSignature) && sig.Certificate != null && (sig.Certificate.HasPrivateKey || hasComputeHandler)) || field.Signature is PDFDocumentTimeStamp || field.Signature is PDFCustomDigitalSignature)
                    {
                        //Create a new byte counter with the byte ranges.
                        ByteRangeReader counter = new ByteRangeReader(stream, new long[] { 0, valueStart, valueEnd, valueLength});

                        //Create signature value.
                        byte[] valueBytes = sig.AddAddin(counter);
                        if (valueBytes != null)
                        {
                            //Store sig value in the pre-cleared sig data.
                            if (valueBytes.Length < sig.ContentsLength)
                            {
                                byte[] tmparr = new byte[sig.ContentsLength];
                                Array.Copy(valueBytes, tmparr, valueBytes.Length);
                                valueBytes = tmparr;
                            }
                            string valueString = DomainFactory.AddAddin(valueBytes);

                            // The encoded value is written over the placeholder at valueStart.
                            // This must happen after the whole file has been written, because the
                            // signed ranges cover the rest of the file.
                            stream.Seek(valueStart, SeekOrigin.Begin);
                            byte[] tempBytes = CodePageEncoding.Shared.Encode(valueString);
                            stream.Write(tempBytes, 0, tempBytes.Length);
                        }
                    }                    
                }                
            }
        }

        #region Signing

        /// <summary>
        /// Lets you certify the currently loaded PDF document based on the specified signature field.
        /// </summary>
        /// <param name="signatureField">The signature field used for certification.</param>
        /// <param name="allowedChanges">The strictness of the certification.</param>
        public void CertifyDocument(PDFSignatureField signatureField, PDFDigitalSignatureAllowedChanges allowedChanges)
        {
            // Certification needs a signature already assigned to the field.
            if (signatureField.Signature == null)
            {
                throw new ArgumentException("The signature field does not include a valid signature.");
            }

            (signatureField.Signature as PDFDigitalSignature).InsertQueue(allowedChanges);
            
            // The permissions dictionary was removed during loading, so certification recreates
            // it. DocMDP then points at this signature's dictionary.
            PDFCosDictionary permissionDict = this.pdfFile.RootDictionary[PDFNames.Perms] as PDFCosDictionary;
            if (permissionDict == null)
            {
                permissionDict = new PDFCosDictionary();
                this.pdfFile.RootDictionary[PDFNames.Perms] = permissionDict;
            }

            permissionDict[PDFNames.DocMDP] = signatureField.Signature.ClearEditor;
        }
        #endregion

        /// <summary>
        /// Initializes the document data based on the existing PDF file.
        /// </summary>
        /// <param name="file">The existing PDF file.</param>
        protected override void InitDocument(PDFFile file)
        {
            // The base initialization runs first because the steps below read the catalog it sets
            // up.
            base.InitDocument(file);

            //Retrieve security handler for further resolving of encrypted strings and streams.
            this.securityHandler = file.SecurityHandler;

            //Initialize document objects map.
            this.structureElements = new Dictionary<PDFCosDictionary, PDFStructureElement>();

            //Get the PDF document features used for loading.
            PDFDocumentFeatures documentFeatures = this.loadedFeatures;
            if (documentFeatures == null)
            {
                // Without explicit features, every feature is loaded.
                documentFeatures = new PDFDocumentFeatures(true);
            }

            // Perms is always removed from a loaded catalog. Only CertifyDocument puts it back.
            file.RootDictionary[PDFNames.Perms] = null;

            //Init page features.
            if (documentFeatures.EnablePages)
            {
                // Pages are created before the outline, forms, links, destinations and layers,
                // because all of these look up pages.
                this.pagesContainer = new PDFPageCollection(this, documentFeatures.EnablePageGraphics, documentFeatures.EnablePageAnnotations, documentFeatures.EnableDocumentFormFields);
            }

            //Load extensions;
            this.LoadVersionExtension();

            //Init document outline if requested.
            if (documentFeatures.EnableDocumentOutline)
            {
                this.LoadOutline();
            }

            //Init document form fields if requested.
            if (documentFeatures.EnablePages)
            {
                if (documentFeatures.EnableDocumentFormFields)
                {
                    // Forms are loaded before page annotations, so widget annotations can later be
                    // added to the form's field list.
                    this.LoadForm(file.RootDictionary);
                }
            }

            //Init page annotations if requested.
            if (documentFeatures.EnablePages)
            {
                //Load page annotations after all pages have been loaded successfully. This is to make sure
                //existent widget annotations are later added to the AcroForm.Fields collection.
                if (documentFeatures.EnablePageAnnotations)
                {
                    this.LoadPageLinks();
                }
            }

            //Init file attachments if requested.
            if (documentFeatures.EnableDocumentFileAttachments)
            {
                this.LoadFileAttachments();
            }

            //Init named destinations if requested.
            if (documentFeatures.EnableDocumentNamedDestinations)
            {
                this.LoadNamedDestinations();
            }

            //Init JavaScript blocks if requested.
            if (documentFeatures.EnableDocumentJavaScriptBlocks)
            {
                this.LoadJavaScriptBlocks();
            }

            //Init page labeling ranges
            this.LoadPageLabelingRanges();

            //Init document actions
            this.LoadActions();

            //Init output intents
            this.LoadOutputIntents();

            //Init optional content properties
            this.LoadOptionalContentProperties();

            //Init document metadata
            this.LoadDocumentInformation();

            //Init logical structure (tagging) and mark information
            PDFCosDictionary cdStructTreeRoot = BuildEmulator.RootDictionary[PDFNames.StructTreeRoot] as PDFCosDictionary;
            if (cdStructTreeRoot != null) this.StructureTree = new PDFStructureTree(cdStructTreeRoot, this);
            PDFCosDictionary cdMarkInfo = BuildEmulator.RootDictionary[PDFNames.MarkInfo] as PDFCosDictionary;
            this.markInformation = (cdMarkInfo != null) ? new PDFMarkInformation(cdMarkInfo) : null;
            
            //Retrieve the document security store.
            PDFCosDictionary cdso = this.pdfFile.RootDictionary[PDFNames.DSS] as PDFCosDictionary;
            if (cdso != null)
            {
                this.documentSecurityStore = new PDFDocumentSecurityStore(cdso);
            }

            //Mark the root PDF document entity at the lowest level.
            this.pdfFile.RootDictionary.UpdateTemplate = false;
            // A new document starts at generation 1. A loaded one takes the value from the file
            // directory, and incremental saves use it.
            this.documentGeneration = 1;

            //Work out the current generation of the document based on the number of revisions.
            if (this.loadedFeatures != null)
            {
                this.documentGeneration = this.pdfFile.Reader.AllocateBuilder;
            }

            if (this.pdfFile.Reader != null)
            {
                // The object table is cached by object number. Empty slots stay null and are
                // fetched from the file on demand.
                this.cosObjects = new PDFCosObject[this.pdfFile.Reader.ToggleDrive.Length];
                for (int i = 0; i < this.cosObjects.Length; i++)
                {
                    if (this.pdfFile.Reader.ToggleDrive[i] != null)
                    {
                        this.cosObjects[i] = this.pdfFile.Reader.ToggleDrive[i].ReferencedObject;
                    }
                }
            }
        }

        //Load document extensions.
        private void LoadVersionExtension()
        {
            PDFCosDictionary cdExtensions = BuildEmulator.RootDictionary[PDFNames.Extensions] as PDFCosDictionary;
            if (cdExtensions != null)
            {
                PDFCosDictionary cdADBE = cdExtensions[PDFNames.ADBE] as PDFCosDictionary;
                if (cdADBE != null)
                {
                    this.versionExtension = new PDFVersionExtension(cdADBE);
                }
            }
        }

        //Wire the link annotations of the document pages to the destination pages.
        private void LoadPageLinks()
        {
            // Resolves link targets from page dictionaries to page objects in this document.
            // Targets that are not found keep their dictionaries.
            for (int i = 0; i < pagesContainer.Count; i++)
            {
                pagesContainer[i].ExtractIcon();
                PDFAnnotationCollection annots = pagesContainer[i].Annotations;
                for (int j = 0; j < annots.Count; j++)
                {
                    PDFLinkAnnotation linkAnnot = annots[j] as PDFLinkAnnotation;
                    if (linkAnnot != null)
                    {
                        PDFGoToAction goToAction = linkAnnot.Action as PDFGoToAction;
                        // Named destinations are skipped here. Links that are not GoTo actions
                        // fall through to their direct destination.
                        if (goToAction != null && goToAction.Destination != null && goToAction.Destination.Type != PDFDestinationType.NamedDestination)
                        {
                            PDFCosDictionary pageDictionary = goToAction.Destination.ResolveDisk[0] as PDFCosDictionary;
                            if (pageDictionary != null)
                            {
                                int pageIndex = this.Pages.AddAddin(pageDictionary);
                                // A result of -1 means the dictionary is not one of the document's
                                // pages.
                                if (pageIndex != -1 && pageIndex < this.Pages.Count)
                                {
                                    (goToAction.Destination as PDFPageDirectDestination).Page = this.Pages[pageIndex];
                                }
                            }
                        }
                        else
                        {
                            //Get link annotation destination if there is any.
                            PDFPageDirectDestination pageDC = linkAnnot.Destination as PDFPageDirectDestination;
                            if (pageDC != null)
                            {
                                PDFCosDictionary pageDictionary = pageDC.ResolveDisk[0] as PDFCosDictionary;
                                if (pageDictionary != null)
                                {
                                    int pageIndex = this.Pages.AddAddin(pageDictionary);
                                    if (pageIndex != -1 && pageIndex < this.Pages.Count)
                                    {
                                        pageDC.Page = this.Pages[pageIndex];
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        //Load the document outline.
        private void LoadOutline()
        {
            //Init the base outline.
            this.outlineEntries = new PDFOutlineItemCollection(null);
            this.outlineEntries.OpenIcon = this;

            PDFCosDictionary cdOutlines = BuildEmulator.RootDictionary[PDFNames.Outlines] as PDFCosDictionary;
            if (cdOutlines != null)
            {
                PDFCosDictionary cdFirst = cdOutlines[PDFNames.First] as PDFCosDictionary;
                // The visited map protects against outline loops, in which First or Next links
                // point back to earlier items.
                Dictionary<PDFCosDictionary, PDFCosDictionary> visited = new Dictionary<PDFCosDictionary, PDFCosDictionary>();
                this.LoadOutlineItems(cdFirst, this.outlineEntries, visited);
                cdOutlines.UpdateTemplate = false;
            }
            else
            {
                // A file without outlines gets an empty outline dictionary with the marker key.
                // UpdateOutline uses the marker to remove the dictionary again if no items are
                // added.
                cdOutlines = new PDFCosDictionaryContainer();
                cdOutlines[PDFNames.Type] = PDFNames.Outlines;
                cdOutlines[PDFNames.Count] = new PDFCosNumber(0);
                cdOutlines["/Source:PDF4NET"] = new PDFCosBoolean(true);
                cdOutlines.UpdateTemplate = false;

                BuildEmulator.RootDictionary[PDFNames.Outlines] = cdOutlines;
            }
        }

        /// <summary>
        /// Loads a sibling chain and, recursively, each item's children. A dictionary seen before
        /// stops the walk, which breaks cycles across levels and within one chain.
        /// </summary>
        private void LoadOutlineItems(PDFCosDictionary itemDictionary, PDFOutlineItemCollection items, Dictionary<PDFCosDictionary, PDFCosDictionary> visited)
        {
            if (itemDictionary != null)
            {
                if (!visited.ContainsKey(itemDictionary))
                {
                    visited[itemDictionary] = itemDictionary;
                }
                else
                {
                    return;
                }
            }

            Dictionary<PDFCosDictionary, PDFCosDictionary> tempVisited = new Dictionary<PDFCosDictionary, PDFCosDictionary>();
            // The flag is raised while items are being loaded from the file and cleared once the
            // chain ends normally. A return caused by a loop leaves it raised.
            items.ResolveDisk = true;
            while (itemDictionary != null)
            {
                PDFCosDictionary cdNext = itemDictionary[PDFNames.Next] as PDFCosDictionary;

                PDFOutlineItem outline = new PDFOutlineItem(itemDictionary);
                items.Add(outline);
                if (items.ResolvePartition != null)
                {
                    items.ResolvePartition.ResolveDisk.UpdateTemplate = false;
                }

                PDFPageDirectDestination dc = outline.Destination as PDFPageDirectDestination;
                if (dc != null)
                {
                    PDFCosDictionary cdPage = dc.ResolveDisk[0] as PDFCosDictionary;
                    if (cdPage != null)
                    {
                        for (int i = 0; i < Pages.Count; i++)
                        {
                            // Outline pages are matched by dictionary identity against the loaded
                            // pages. Items with no match keep an unresolved page.
                            if (cdPage == Pages[i].ContentStreamContainer)
                            {
                                dc.Page = Pages[i];
                                break;
                            }
                        }
                    }
                }
                else
                {
                    PDFGoToAction goToAction = outline.Action as PDFGoToAction;
                    if (goToAction != null)
                    {
                        dc = goToAction.Destination as PDFPageDirectDestination;
                        if (dc != null)
                        {
                            PDFCosDictionary cdPage = dc.ResolveDisk[0] as PDFCosDictionary;
                            if (cdPage != null)
                            {
                                for (int i = 0; i < Pages.Count; i++)
                                {
                                    if (cdPage == Pages[i].ContentStreamContainer)
                                    {
                                        dc.Page = Pages[i];

                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                //Init child items.
                this.LoadOutlineItems(itemDictionary[PDFNames.First] as PDFCosDictionary, outline.Items, visited);

                itemDictionary = cdNext;
                outline.ResolveDisk.UpdateTemplate = false;

                if (itemDictionary != null)
                {
                    if (!visited.ContainsKey(itemDictionary) && !tempVisited.ContainsKey(itemDictionary))
                    {
                        tempVisited[itemDictionary] = itemDictionary;
                    }
                    else
                    {
                        return;
                    }
                }
            }
            items.ResolveDisk = false;
        }

        //Init document form fields objects
        private void LoadForm(PDFCosDictionary catalogDictionary)
        {
            this.form = new PDFForm(this, catalogDictionary);
            this.form.HideActivator();
        }


        //Load document actions: OpenAction and additional actions.
        private void LoadActions()
        {
            //Get OpenAction from the catalog dictionary.
            PDFCosDictionary cdOpenAction = BuildEmulator.RootDictionary[PDFNames.OpenAction] as PDFCosDictionary;
            if (cdOpenAction != null)
            {
                this.openAction = PDFAction.CreateAction(cdOpenAction);
            }

            //Init default document additional actions.
            PDFCosDictionary cdAAC = BuildEmulator.RootDictionary[PDFNames.AA] as PDFCosDictionary;
            if (cdAAC != null)
            {
                PDFCosDictionary cdAA = cdAAC[PDFNames.WC] as PDFCosDictionary;
                if (cdAA != null)
                {
                    this.beforeCloseAction = PDFAction.CreateAction(cdAA) as PDFJavaScriptAction;
                }
                cdAA = cdAAC[PDFNames.WS] as PDFCosDictionary;
                if (cdAA != null)
                {
                    this.beforeSaveAction = PDFAction.CreateAction(cdAA) as PDFJavaScriptAction;
                }
                cdAA = cdAAC[PDFNames.DS] as PDFCosDictionary;
                if (cdAA != null)
                {
                    this.afterSaveAction = PDFAction.CreateAction(cdAA) as PDFJavaScriptAction;
                }
                cdAA = cdAAC[PDFNames.WP] as PDFCosDictionary;
                if (cdAA != null)
                {
                    this.beforePrintAction = PDFAction.CreateAction(cdAA) as PDFJavaScriptAction;
                }
                cdAA = cdAAC[PDFNames.DP] as PDFCosDictionary;
                if (cdAA != null)
                {
                    this.afterPrintAction = PDFAction.CreateAction(cdAA) as PDFJavaScriptAction;
                }
            }
        }

        //Load document viewer preferences and information, document metadata.
        private void LoadDocumentInformation()
        {
            //Get document information
            if (BuildEmulator.InfoDictionary != null)
            {
                this.documentInformation = new PDFDocumentInformation(BuildEmulator.InfoDictionary);
            }

            //Get ViewerPreference
            PDFCosDictionary cdViewerPreferences = BuildEmulator.RootDictionary[PDFNames.ViewerPreferences] as PDFCosDictionary;
            if (cdViewerPreferences != null)
            {
                this.viewerPreferences = new PDFViewerPreferences(cdViewerPreferences);
            }

            //Get Metadata
            PDFCosStream xmpMetadataContainer = BuildEmulator.RootDictionary[PDFNames.Metadata] as PDFCosStream;
            if (xmpMetadataContainer != null)
            {
                this.xmpMetadata = new PDFXmpMetadata(xmpMetadataContainer);
            }
        }


        //Load document JavaScript blocks.
        private void LoadJavaScriptBlocks()
        {
            //Get the collection of JavaScript blocks.
            this.javaScriptBlocks = new PDFJavaScriptBlockCollection(this.pdfFile.RootDictionary);
        }

        //Load document named destinations.
        private void LoadNamedDestinations()
        {
            //Get the collection of named destinations.
            this.namedDestinations = new PDFNamedDestinationCollection(this.pdfFile.RootDictionary, false);

            //Wire the named destination references to the page dictionaries.
            for (int i = 0; i < this.namedDestinations.Count; i++)
            {
                PDFPageDirectDestination pageDest = this.namedDestinations[i].Destination as PDFPageDirectDestination;
                if (pageDest != null)
                {
                    PDFCosDictionaryContainer pageDict = pageDest.ResolveDisk[0] as PDFCosDictionaryContainer;
                    if (pageDict != null)
                    {
                        // Page indexes come from the file directory through the page's object
                        // number. A negative result leaves the destination unresolved.
                        int pageIndex = this.pdfFile.Reader.ReduceCommand(pageDict.ShowPath);
                        if (pageIndex >= 0)
                        {
                            pageDest.Page = this.pagesContainer[pageIndex];
                        }
                    }
                }
            }
        }

        //Load document file attachments.
        private void LoadFileAttachments()
        {
            // The catalog AF entry is reset to an empty array before the attachment collection is
            // built.
            this.pdfFile.RootDictionary["/AF"] = new PDFCosArray();

            this.fileAttachments = new PDFDocumentFileAttachmentCollection(this.pdfFile.RootDictionary);
        }

        //Load document output intents.
        private void LoadOutputIntents()
        {
            PDFCosArray outputIntentsArray = BuildEmulator.RootDictionary[PDFNames.OutputIntents] as PDFCosArray;
            if (outputIntentsArray != null)
            {
                this.outputIntents = new PDFOutputIntentCollection(outputIntentsArray);
            }
        }

        //Load document optional content groups (layers).
        private void LoadOptionalContentProperties()
        {
            PDFCosDictionary cdOptionalContentProperties = this.pdfFile.RootDictionary[PDFNames.OCProperties] as PDFCosDictionary;
            if (cdOptionalContentProperties != null)
            {
                this.optionalContentProperties = new PDFOptionalContentProperties(cdOptionalContentProperties);

                // Without loaded pages, only the document-level layer properties are kept.
                if (this.pagesContainer == null)
                {
                    return;
                }
                
                //Associate content streams with corresponding optional content groups.
                for (int i = 0; i < pagesContainer.Count; i++)
                {
                    PDFCosDictionary cdPageResources = this.pagesContainer[i].CosDictionary[PDFNames.Resources] as PDFCosDictionary;
                    if (cdPageResources != null)
                    {
                        PDFCosDictionary cdPageProperties = cdPageResources[PDFNames.Properties] as PDFCosDictionary;
                        if (cdPageProperties != null)
                        {
                            // The flag is set while the existing page layer entries are
                            // registered, and cleared afterwards.
                            this.pagesContainer[i].OptionalContentGroups.AddAddin = true;

                            foreach (string co in cdPageProperties.Keys)
                            {
                                PDFCosDictionary cdCurrentOptionalGroup = cdPageProperties[co] as PDFCosDictionary;
                                if (cdCurrentOptionalGroup != null)
                                {
                                    string typeValue = cdCurrentOptionalGroup.GetKeyValueAsString(PDFNames.Type, "");
                                    // Only resource properties of type OCG that match a known
                                    // group are linked to the page.
                                    if (typeValue == "/OCG")
                                    {
                                        PDFOptionalContentGroup optionalGroup = this.optionalContentProperties.UncheckForm.GetOptionalContentGroupForCosObject(cdCurrentOptionalGroup);
                                        if (optionalGroup != null)
                                        {
                                            this.pagesContainer[i].OptionalContentGroups.OpenIcon(co, optionalGroup);
                                        }

                                    }
                                }
                            }

                            this.pagesContainer[i].OptionalContentGroups.AddAddin = false;
                        }
                    }
                }
            }
        }

        //Load document page labeling ranges.
        private void LoadPageLabelingRanges()
        {
            this.pageLabelingRanges = new PDFPageLabelingRangeCollection(this.pdfFile.RootDictionary);
        }

    }
}
