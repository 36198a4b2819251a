/*
 * Opens a PDF from a stream through a ConditionAttribute reader, and writes a PDF back out.
 * Reading checks the xref with ListMemory, falls back to TestXmlFile, and then runs a fixed
 * sequence of reader calls. Afterwards the catalog, information dictionary and security handler
 * are copied from the reader into fields that the extraction and save methods share. Extraction
 * methods fetch page dictionaries, objects, outlines and destinations through the reader, and turn
 * page-object references into zero-based page numbers with reader.ProcessServer. Saving numbers
 * every object reachable from the catalog, writes those objects, then writes a cross-reference
 * table or stream and a trailer whose Prev and ID come from the stored previous xref offset and a
 * 16-byte header.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Globalization;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Win;
using GARSALIX.Components.PDF4NET.Core.Security;
using GARSALIX.Components.PDF4NET.Core.Exceptions;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Destinations;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Actions;
using GARSALIX.Components.PDF4NET.Annotations;

namespace GARSALIX.Components.PDF4NET.Core
{
    /// <summary>
    /// Represents a PDF file.
    /// </summary>
    public class PDFFile
    {
        /// <summary>
        /// Seeded once by RandomNumberGenerator when a file is opened or created;
        /// BuildObjectStreams draws from it to seed each object-stream writer.
        /// </summary>
        private Random randomObj;
        /// <summary>
        /// Set only on the Load path that receives PDFDocumentFeatures, where it holds the original
        /// xref offset, negated when the reader reports PublishProcess. Its sign steers later
        /// saves: below zero skips the classic table, reserves an extra object number on append and
        /// makes WriteTrailer emit an xref stream. Its absolute value becomes Prev.
        /// </summary>
        private long previousXrefOffset;
        /// <summary>
        /// Same object as reader.EnableDockingPane once a stream has been read; the root from which
        /// all objects are collected, numbered and written on save.
        /// </summary>
        private PartitionLoader catalog;
        /// <summary>
        /// Information dictionary, which may be null; when present it is numbered and written
        /// before every other object on each save path.
        /// </summary>
        private PDFCosDictionaryContainer info;
        /// <summary>
        /// Regenerated from the security handler on a full or incremental save that has one; a full
        /// save without a handler sets it to null.
        /// </summary>
        private PDFCosDictionaryContainer encryptionDict;
        /// <summary>
        /// Handler read from the file; GetCosObjectByNumber passes it to the reader when resolving
        /// objects.
        /// </summary>
        private PDFSecurityHandler securityHandler;
        /// <summary>
        /// Parser for the open stream. Every extraction method reads through it, so it must be set
        /// before any of them runs; the stream constructors and Load set it.
        /// </summary>
        private ConditionAttribute reader;
        /// <summary>
        /// Bytes written by WriteFileHeader right after the version header, when not null.
        /// </summary>
        private byte[] header1;
        /// <summary>
        /// Bytes written by WriteTrailer between the constant text after the trailer object and the
        /// final xref offset, when not null.
        /// </summary>
        private byte[] header2;

        /// <summary>
        /// Initializes a new instance of the PDFFile class for the specified stream.
        /// </summary>
        /// <param name="stream">
        /// The stream that holds the PDF file to open.
        /// </param>
        public PDFFile(Stream stream)
            : this(stream, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PDFFile class for the specified stream.
        /// The password will be used to unlock the file if it is password protected.
        /// </summary>
        /// <param name="stream">
        /// The stream that holds the PDF file to open.
        /// </param>
        /// <param name="password">
        /// Owner or user password.
        /// </param>
        public PDFFile(Stream stream, string password)
        {
            // This path skips the ReplaceStub, CheckAssembly and RebuildPartition steps of
            // ReadAndPrepareStream, and previousXrefOffset keeps its default of 0.
            this.ReadStream(stream, password);

            // Fields are copied from the reader only after ReadStream has run its loading steps,
            // since those steps fill them.
            this.catalog = this.reader.EnableDockingPane;
            this.info = this.reader.HidePage;
            this.securityHandler = this.reader.FreeStream;
            this.randomObj = RandomNumberGenerator();
        }

        /// <summary>
        /// Constructor used in the internal PDF4NET processes only. Should not be used for any purpose.
        /// </summary>
        internal PDFFile()
        {
            // Builds an empty document: a Pages node with Count 0 under a new catalog whose
            // Version comes from a constant. No reader is set here, so the extraction methods,
            // which all go through this.reader, need one assigned through Reader first.
            PDFCosDictionaryContainer pages = new PDFCosDictionaryContainer();
            pages[PDFNames.Type] = PDFNames.Pages;
            pages[PDFNames.Count] = new PDFCosNumber(0);

            this.catalog = new PartitionLoader();
            this.catalog[PDFNames.Type] = PDFNames.Catalog;
            this.catalog[PDFNames.Version] = new PDFCosName(TreeNodeStack.SortEmulator(1313));
            this.catalog[PDFNames.Pages] = pages;

            this.randomObj = RandomNumberGenerator();
        }

        /// <summary>
        /// Constructor used in the internal PDF4NET processes only. Should not be used for any purpose.
        /// </summary>
        internal PDFFile(Stream stream, string password, PDFDocumentFeatures features)
        {
            // All setup happens inside Load, including the field copies and the random seed.
            Load(stream, password, features);
        }

        /// <summary>
        /// Retrieves the encryption algorithm of the input PDF stream.
        /// </summary>
        /// <param name="stream">The PDF stream.</param>
        /// <param name="keySize">The size of the encryption key.</param>
        public static PDFEncryptionAlgorithm GetPDFFileEncryptionAlgorithm(Stream stream, out int keySize)
        {
            // Reads the file with a throwaway reader only to learn which security handler it
            // builds. The caller's stream position is saved here and restored after the probe, so
            // the stream is left where it was.
            PDFEncryptionAlgorithm algorithm = PDFEncryptionAlgorithm.None;
            keySize = 0;

            long currentPos = stream.Position;
            ConditionAttribute TXTReader = new ConditionAttribute(stream);
            // ListMemory is tried first and TestXmlFile from the starting position is the
            // fallback; the handler is set up only if one of them succeeds.
            bool bTestXref = TXTReader.ListMemory();
            if (bTestXref == false)
            {
                bTestXref = TXTReader.TestXmlFile(currentPos);
            }

            if (bTestXref == true)
            {
                // An empty password and type 0 are passed. Unlike CheckPassWordType, this code
                // ignores the result and only reads FreeStream afterwards.
                TXTReader.FormatActivity("", 0);
            }

            stream.Position = currentPos;
            // A null handler and BookmarkQueue, the handler used elsewhere for unencrypted output,
            // both give None. RC4 and AES also report their key size, and any other handler type
            // gives Unknown with keySize 0.
            if (TXTReader.FreeStream != null)
            {
                if (TXTReader.FreeStream is BookmarkQueue)
                {
                    algorithm = PDFEncryptionAlgorithm.None;
                }
                else if (TXTReader.FreeStream is PDFRc4SecurityHandler)
                {
                    algorithm = PDFEncryptionAlgorithm.RC4;
                    keySize = (TXTReader.FreeStream as PDFRc4SecurityHandler).KeySize;
                }
                else if (TXTReader.FreeStream is PDFAesSecurityHandler)
                {
                    algorithm = PDFEncryptionAlgorithm.AES;
                    keySize = (TXTReader.FreeStream as PDFAesSecurityHandler).KeySize;
                }
                else
                {
                    algorithm = PDFEncryptionAlgorithm.Unknown;
                }
            }

            return algorithm;
        }
        
        /// <summary>
        /// Checks if the input PDF stream is encrypted.
        /// </summary>
        /// <param name="stream">The PDF stream.</param>
        public static bool IsPDFFileEncrypted(Stream stream)
        {
            int keySize = 0;
            // Any result other than None counts, so files whose handler type gives Unknown also
            // return true.
            return GetPDFFileEncryptionAlgorithm(stream, out keySize) != PDFEncryptionAlgorithm.None;
        }
        
        /// <summary>
        /// Checks whether a user password applies to the given PDF stream.
        /// </summary>
        /// <param name="stream">The PDF stream.</param>
        /// <param name="password">The password to check.</param>
        public static bool IsPDFFileUserPassword(Stream stream, string password)
        {
            // Type 1 selects the user-password check in CheckPassWordType; IsPDFFileOwnerPassword
            // passes 2 for the owner check.
            return CheckPassWordType(stream, password, 1);
        }
        
        /// <summary>
        /// Checks whether an owner password applies to the given PDF stream.
        /// </summary>
        /// <param name="stream">The PDF stream.</param>
        /// <param name="password">The password to check.</param>
        public static bool IsPDFFileOwnerPassword(Stream stream, string password)
        {
            return CheckPassWordType(stream, password, 2);
        }

        /// <summary>
        /// Builds its own reader on the stream, so no PDFFile is needed. Returns false when neither
        /// ListMemory nor TestXmlFile succeeds, and restores the stream position before returning.
        /// </summary>
        private static bool CheckPassWordType(Stream stream, string password, int passwordType)
        {
            bool bIsMatch = false;
            long currentPos = stream.Position;
            ConditionAttribute TXTReader = new ConditionAttribute(stream);
            bool bTestXref = TXTReader.ListMemory();
            if (bTestXref == false)
            {
                bTestXref = TXTReader.TestXmlFile(currentPos);
            }

            if (bTestXref == true)
            {
                bIsMatch = TXTReader.FormatActivity(password, passwordType);
            }

            stream.Position = currentPos;
            return bIsMatch;
        }

        /// <summary>
        /// Gets the number of the objects present in this PDF file.
        /// </summary>
        /// <returns>The objects count</returns>
        public int GetCosObjectCount()
        {
            // Counts the xref entries held by the reader, including null entries, for which
            // GetCosObjectByNumber returns null.
            return this.reader.SelectMenuItem.Length;
        }

        /// <summary>
        /// Gets the cos object present in this PDF file that has the specified number.
        /// </summary>
        /// <param name="objectNumber">The required cos object number.</param>
        /// <param name="loadStreamContent">Specifies if the content of an unloaded stream should be loaded.</param>
        /// <returns>The resulting cos object</returns>
        public PDFCosObject GetCosObjectByNumber(uint objectNumber, bool loadStreamContent = true)
        {
            // Objects are resolved lazily and cached in their xref entry. A number at or past the
            // entry count gives null, and so does a null entry; the uint parameter rules out
            // negative numbers.
            PDFCosObject retObject = null;
            if (objectNumber < this.reader.SelectMenuItem.Length)
            {
                PDFXrefEntry entry = this.reader.SelectMenuItem[(int)objectNumber];
                if (entry != null)
                {
                    retObject = entry.ReferencedObject;
                    PDFCosStream stm = retObject as PDFCosStream;
                    // A cached stream marked ReplaceView is resolved again when loadStreamContent
                    // is true, so its content gets loaded. With loadStreamContent false, the
                    // cached object is returned as it is. The non-short-circuit & and | evaluate
                    // both sides, and here they only read values.
                    bool bLoadStreamPart = (stm != null && stm.ReplaceView) & loadStreamContent;
                    if (retObject == null | bLoadStreamPart)
                    {
                        // Generation 0 is always used in the reference. The resolved object
                        // replaces the cached one, so later calls skip the reader.
                        PDFCosIndirectReference ir = new PDFCosIndirectReference((int)objectNumber, 0);
                        retObject = this.reader.ResolveServer(ir, this.securityHandler, loadStreamContent, "");
                        entry.ReferencedObject = retObject;
                    }                    
                }
            }
            return retObject;
        }

        /// <summary>
        /// Gets the document information.
        /// </summary>
        public PDFDocumentInformation ExtractDocumentInformation()
        {
            // Returns null when the file has no information dictionary; otherwise each call
            // returns a new wrapper around the stored dictionary.
            PDFDocumentInformation info = null;
            if (this.info != null)
            {
                info = new PDFDocumentInformation(this.info);
            }
    
            return info;
        }

        /// <summary>
        /// Gets the document XMP metadata.
        /// </summary>
        public string ExtractXmpMetadata()
        {
            string metadata = null;
            // The catalog's Metadata may hold the stream directly or an indirect reference. The
            // reference case goes through GetCosObjectByNumber with content loading on, so the
            // decoded bytes are available.
            PDFCosStream docMetadata = this.reader.EnableDockingPane[PDFNames.Metadata] as PDFCosStream;
            if (docMetadata == null)
            {
                PDFCosIndirectReference docMetadataRef = 
                    this.reader.EnableDockingPane[PDFNames.Metadata] as PDFCosIndirectReference;
                if (docMetadataRef != null)
                {
                    docMetadata = GetCosObjectByNumber((uint)docMetadataRef.ObjectNumber, true) as PDFCosStream;
                }
            }

            if (docMetadata != null)
            {
                // The decoded bytes are read as UTF-8; null is returned when no metadata stream is
                // found either way.
                byte[] buf = (docMetadata.DecodedStream as PDFBlockStream).ToArray();
                metadata = Encoding.UTF8.GetString(buf, 0, buf.Length);
            }

            return metadata;
        }

        /// <summary>
        /// Gets the content from a page.
        /// </summary>
        /// <param name="pageNumber">
        /// The (zero based) number of the required page.
        /// </param>
        /// <param name="includeAnnotations">
        /// Specifies if the content of the annotations should be included in the output stream.
        /// </param>
        /// <param name="includeFormFields">
        /// Specifies if the content of the form fields should be included in the output stream.
        /// </param>
        /// <returns>A PDFPageContent object related to the required page.</returns>
        public PDFPageContent ExtractPageContent(
            int pageNumber, bool includeAnnotations = false, bool includeFormFields = false)
        {
            // Delegates with no clip rectangle, so the CropBox stays as the page has it.
            return ExtractPageContent(pageNumber, null as PDFDisplayRectangle, includeAnnotations, includeFormFields);
        }

        /// <summary>
        /// Gets the content from a page.
        /// </summary>
        /// <param name="pageNumber">
        /// The (zero based) number of the required page.
        /// </param>
        /// <param name="clipRectangle">
        /// The visible clip rectangle of the page (not the entire original page size).
        /// </param>
        /// <param name="includeAnnotations">
        /// Specifies if the content of the annotations should be included in the output stream.
        /// </param>
        /// <param name="includeFormFields">
        /// Specifies if the content of the form fields should be included in the output stream.
        /// </param>
        /// <returns>A PDFPageContent object related to the required page.</returns>
        public PDFPageContent ExtractPageContent(
            int pageNumber, PDFDisplayRectangle clipRectangle, bool includeAnnotations = false, bool includeFormFields = false)
        {
            // The page dictionary from the reader is changed in place below: CropBox, Contents and
            // Annots may all be replaced.
            PDFCosDictionary pageDict = this.reader.SortPartition(pageNumber);

            if (clipRectangle != null)
            {
                // CropBox is preferred and MediaBox is the fallback. Its four numbers and the
                // page's Rotate (0 when absent) are handed to ClientManager.SortEmulator to map
                // the clip corners.
                PDFCosArray mediaBox = pageDict[PDFNames.CropBox] as PDFCosArray;

                if (mediaBox == null)
                {
                    mediaBox = pageDict[PDFNames.MediaBox] as PDFCosArray;
                }

                double left = mediaBox.GetElementAsNumber(0);
                double top = mediaBox.GetElementAsNumber(1);
                double width = mediaBox.GetElementAsNumber(2);
                double height = mediaBox.GetElementAsNumber(3);
                int pageRotation = pageDict.PrintSolution(PDFNames.Rotate, 0);

                // Two opposite corners of the clip, the top-left and the one offset by width and
                // height, are each mapped. The rectangle spanned by the two mapped points becomes
                // the new CropBox.
                PDFPoint newClipPoint = ClientManager.SortEmulator(
                    new PDFPoint(clipRectangle.Left, clipRectangle.Top),
                    left, top, width, height, pageRotation);

                PDFPoint newClipPoint2 = ClientManager.SortEmulator(
                    new PDFPoint(clipRectangle.Left + clipRectangle.Width, clipRectangle.Top + clipRectangle.Height),
                    left, top, width, height, pageRotation);

                PDFStandardRectangle newClipRectangle = 
                    new PDFStandardRectangle(newClipPoint.X, newClipPoint.Y, newClipPoint2.X, newClipPoint2.Y);

                pageDict[PDFNames.CropBox] = newClipRectangle.SortEmulator;
            }

            // Annotations and form fields are drawn into one extra content stream that is appended
            // after the page's own content.
            if (includeAnnotations | includeFormFields)
            {
                PDFCosStream additionalContentStream = null;

                // Contents is gathered into an array. An existing array is copied into a new one
                // that replaces it on the page, so the inserts below do not change the array
                // object the page pointed to. A single stream is wrapped, and a missing entry
                // gives an empty array.
                PDFCosArray contentArray = pageDict[PDFNames.Contents] as PDFCosArray;
                if (contentArray == null)
                {
                    contentArray = new PDFCosArray();

                    if (pageDict[PDFNames.Contents] != null)
                    {
                        contentArray.Add(pageDict[PDFNames.Contents]);
                    }
                }
                else
                {
                    PDFCosArray newContentArray = new PDFCosArray();
                    newContentArray.AddRange(contentArray);

                    pageDict[PDFNames.Contents] = newContentArray;
                    contentArray = newContentArray;
                }

                if (additionalContentStream == null)
                {
                    // This stream collects the drawn appearances; its InternalStream is passed to
                    // MemoryProvider.InsertDisk for each annotation that is drawn.
                    additionalContentStream = new PDFCosStream();
                    additionalContentStream[OptionsEventArgs.managerMap] = OptionsEventArgs.urlDisposed;

                    additionalContentStream.InternalStream = new PDFBlockStream();
                }

                bool containsAutoGeneratedAnnots = false;
                int i = 0;
                PDFCosArray annotsArray = pageDict[PDFNames.Annots] as PDFCosArray;

                // Handles the annotations.
                if (annotsArray != null && annotsArray.Length > 0)
                {
                    if (includeAnnotations == true)
                    {
                        // An annotation is drawn only when its Subtype differs from the constant
                        // matched by the form-field loop below and neither the Hidden (0x2) nor
                        // the NoView (0x20) flag bit is set. Drawn entries are removed from
                        // annotsArray, so i advances only when nothing was removed. With [A, B, C]
                        // and A drawn, B moves to index 0 and is checked next.
                        while (i < annotsArray.Length)
                        {
                            PDFCosDictionary annotDict = annotsArray[i] as PDFCosDictionary;
                            if (annotDict != null)
                            {
                                int annotFlags = annotDict.PrintSolution(PDFNames.F, 0);

                                if (annotDict.GetKeyValueAsString(PDFNames.Subtype, "") != TreeNodeStack.SortEmulator(12881) &&
                                    (annotFlags & 0x2) != 0x2 &&
                                    (annotFlags & 0x20) != 0x20)
                                {
                                    // P is pointed at this page dictionary before the appearance
                                    // is drawn.
                                    annotDict[PDFNames.P] = pageDict;

                                    MemoryProvider.InsertDisk(null, annotDict, additionalContentStream.InternalStream, false);

                                    containsAutoGeneratedAnnots = true;
                                    annotsArray.Remove(annotDict);
                                }
                                else
                                {
                                    ++i;
                                }
                            }
                            else
                            {
                                ++i;
                            }
                        }
                    }

                    if (includeFormFields == true)
                    {
                        i = 0;
                        // Same walk as above, this time for entries whose Subtype equals the
                        // constant. i is reset because the first loop may have left it at the end
                        // of the array.
                        while (i < annotsArray.Length)
                        {
                            PDFCosDictionary annotDict = annotsArray[i] as PDFCosDictionary;
                            if (annotDict != null)
                            {
                                int annotFlags = annotDict.PrintSolution(PDFNames.F, 0);

                                if (annotDict.GetKeyValueAsString(PDFNames.Subtype, "") == TreeNodeStack.SortEmulator(12881) &&
                                    (annotFlags & 0x2) != 0x2 &&
                                    (annotFlags & 0x20) != 0x20)
                                {
                                    annotDict[PDFNames.P] = pageDict;

                                    MemoryProvider.InsertDisk(null, annotDict, additionalContentStream.InternalStream, false);

                                    containsAutoGeneratedAnnots = true;
                                    annotsArray.Remove(annotDict);
                                }
                                else
                                {
                                    ++i;
                                }
                            }
                            else
                            {
                                ++i;
                            }
                        }
                    }
                }

                if (containsAutoGeneratedAnnots == true)
                {
                    // When anything was drawn, the original content is bracketed by two small
                    // streams whose text comes from constants: one is inserted at index 0 and one
                    // appended before the annotation stream.
                    PDFCosStream gsCosStream = new PDFCosStream();
                    gsCosStream.InternalStream = new PDFBlockStream();
                    ToolboxService.SortEmulator(gsCosStream.InternalStream, TreeNodeStack.SortEmulator(408506));
                    contentArray.Insert(0, gsCosStream);

                    PDFCosStream endCosStream = new PDFCosStream();
                    endCosStream.InternalStream = new PDFBlockStream();
                    ToolboxService.SortEmulator(endCosStream.InternalStream, TreeNodeStack.SortEmulator(408513));
                    contentArray.Add(endCosStream);

                    // Adds the additional content stream
                    // that should be rendered after the normal page content.
                    contentArray.Add(additionalContentStream);
                }

                // A one-element array is not written back, so a page with a single content stream
                // that gained nothing keeps Contents as that stream.
                if (contentArray.Length > 1)
                {
                    pageDict[PDFNames.Contents] = contentArray;
                }
            }

            // Annots is cleared in every case. Annotations that were not drawn, because they are
            // hidden or of a kind not requested, are absent from the returned content.
            pageDict[PDFNames.Annots] = null;

            PDFPageContent pageContent = new PDFPageContent(pageDict);

            // Separation data is read from a key given by a constant and wrapped together with the
            // reader.
            PDFCosDictionary separationsDict = pageDict[TreeNodeStack.SortEmulator(408522)] as PDFCosDictionary;
            if (separationsDict != null)
            {
                pageContent.SeparationInfo = new PDFSeparationInfo(separationsDict, this.reader);
            }            

            return pageContent;
        }

        /// <summary>
        /// Gets the content from a range of pages.
        /// </summary>
        /// <param name="fromPage">
        /// Specifies the first (zero based) number of the required pages.
        /// </param>
        /// <param name="toPage">
        /// Specifies the last (zero based) number of the required pages.
        /// </param>
        /// <param name="includeAnnotations">
        /// Specifies if the content of the annotations should be included in the output stream.
        /// </param>
        /// <param name="includeFormFields">
        /// Specifies if the content of the form fields should be included in the output stream.
        /// </param>
        /// <returns>An array of the PDFPageContent objects.</returns>
        public PDFPageContent[] ExtractPageContent(
            int fromPage, int toPage, bool includeAnnotations = false, bool includeFormFields = false)
        {
            // There is no bounds check or swap here. Each page number goes through the single-page
            // overload without a clip, so fromPage greater than toPage gives an empty array.
            List<PDFPageContent> pageList = new List<PDFPageContent>();
            for (int i = fromPage; i <= toPage; ++i)
            {
                PDFPageContent pageContent = ExtractPageContent(i, includeAnnotations, includeFormFields);
                pageList.Add(pageContent);
            }

            return pageList.ToArray();
        }

        /// <summary>
        /// Gets all the optional content group names from a given page.
        /// </summary>
        /// <param name="pageNumber">
        /// The (zero based) number of the required page.
        /// </param>
        /// <returns>The optional content group names.</returns>
        public string[] ExtractPageOptionalContentGroupNames(int pageNumber)
        {
            // reader.Search is the page count that PageCount also returns, so valid numbers run
            // from 0 to Search - 1.
            if (pageNumber < 0 || pageNumber >= this.reader.Search)
            {
                throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(408208));
            }

            // CloseMethod takes an array of page indexes and returns their dictionaries in the
            // same order. One index is passed, so element 0 is the page.
            PDFCosDictionary[] pageDict = 
                this.reader.CloseMethod(new int[] { pageNumber }, true, false);

            List<string> ocgNames = new List<string>();
            PDFCosDictionary resources = pageDict[0][PDFNames.Resources] as PDFCosDictionary;
            if (resources != null)
            {                
                PDFCosDictionary properties = resources[PDFNames.Properties] as PDFCosDictionary;
                if (properties != null)
                {
                    // Only dictionary values in Resources/Properties whose Type matches a constant
                    // are taken. Their Name is added, or an empty string when the entry has none,
                    // in the order of the Keys enumeration.
                    foreach (string key in properties.Keys)
                    {
                        PDFCosDictionary ocg = properties[key] as PDFCosDictionary;
                        if (ocg != null)
                        {
                            if (ocg.GetKeyValueAsString(PDFNames.Type, "") == TreeNodeStack.SortEmulator(12481))
                            {
                                string ocgName = ocg.GetKeyValueAsString(PDFNames.Name, "");
                                ocgNames.Add(ocgName);
                            }
                        }
                    }
                }
            }

            // Returns null instead of an empty array when no group was found.
            if (ocgNames.Count > 0)
            {
                return ocgNames.ToArray();
            }

            return null;
        }

        /// <summary>
        /// Gets the content from an optional content group.
        /// </summary>
        /// <param name="pageNumber">
        /// The (zero based) number of the required page.
        /// </param>
        /// <param name="ocgName">
        /// The required optional content group name.
        /// </param>
        /// <returns>A PDFPageOptionalContent object related to the required optional content group.</returns>
        public PDFPageOptionalContent ExtractPageOptionalContentGroup(int pageNumber, string ocgName)
        {
            PDFPageOptionalContent ocGroup = null;

            // No range check is done here; the page dictionary comes straight from SortPartition.
            PDFCosDictionary pageDict = this.reader.SortPartition(pageNumber);

            PDFCosArray contentArray = pageDict[PDFNames.Contents] as PDFCosArray;
            if (contentArray == null)
            {
                // Handles page content as a stream object (other that an array).
                PDFCosStream contentCosStream = pageDict[PDFNames.Contents] as PDFCosStream;
                if (contentCosStream != null)
                {
                    contentArray = new PDFCosArray();
                    contentArray.Add(contentCosStream);
                }
            }

            if (contentArray != null)
            {
                // NodeOptions receives the group name and the page dictionary as context. Every
                // stream in Contents is parsed through the same instance in array order, and then
                // HandleEndParsing closes the parse; entries that are not streams are skipped.
                NodeOptions content =
                    new NodeOptions(null as PDFContentStreamContainer, null as byte[]);

                content.NavigateNetwork = ocgName;

                content.Context = pageDict;

                for (int i = 0; i < contentArray.Length; ++i)
                {
                    PDFCosStream cosStream = contentArray[i] as PDFCosStream;
                    if (cosStream != null)
                    {
                        content.ParseContent(cosStream.DecodedStream, false, false);
                    }
                }

                content.HandleEndParsing();

                // Empty output means nothing was produced for the group, and null is returned.
                // Otherwise the output is rewound, wrapped by Filter.UncheckAspect and marked
                // FlateDecode. A page-like dictionary is then built with the new contents, the
                // resources gathered in CopyToolbar, and the page's MediaBox, CropBox and Rotate.
                if (content.OpenActivity.Length > 0)
                {
                    content.OpenActivity.Position = 0;
                    PDFCosStream newContents = new PDFCosStream();
                    newContents.InternalStream = Filter.UncheckAspect(content.OpenActivity);
                    newContents[PDFNames.Filter] = PDFNames.FlateDecode;

                    ocGroup = new PDFPageOptionalContent(new PDFCosDictionary() { 
                        [PDFNames.Contents] = newContents,
                        [PDFNames.Resources] = content.CopyToolbar,
                        [PDFNames.MediaBox] = pageDict[PDFNames.MediaBox],
                        [PDFNames.CropBox] = pageDict[PDFNames.CropBox],
                        [PDFNames.Rotate] = pageDict[PDFNames.Rotate]
                    });
                }
            }

            return ocGroup;
        }
                
        /// <summary>
        /// Gets the page at the specified (zero based) page number in this PDF file.
        /// </summary>
        /// <param name="pageNumber">
        /// The (zero based) number of the required page.
        /// </param>
        public PDFPage ExtractPage(int pageNumber) 
        {
            // Passes false for removeFromParent, so the extracted page is not taken out of the
            // reader's tree.
            if (pageNumber < 0 || pageNumber >= this.reader.Search)
            {
                throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(408208));
            }
            return InternalExtractPages(new int[] { pageNumber }, false)[0];
        }

        /// <summary>
        /// Gets the pages in the specified bounds in this PDF file.
        /// </summary>
        /// <param name="fromPage">
        /// The (zero based) number of the first required page.
        /// </param>
        /// <param name="toPage">
        /// The (zero based) number of the last required page.
        /// </param>
        public PDFPage[] ExtractPages(int fromPage, int toPage) 
        {
            // Both bounds are checked before the swap, so a reversed pair such as (5, 2) is
            // accepted and gives pages 2, 3, 4 and 5.
            if (fromPage < 0 || fromPage >= this.reader.Search)
            {
                throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(408553));
            }
            if (toPage < 0 || toPage >= this.reader.Search)
            {
                throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(408570));
            }

            if (fromPage > toPage)
            {
                int iTmp = fromPage;
                fromPage = toPage;
                toPage = iTmp;
            }

            int[] pagesArray = new int[toPage - fromPage + 1];
            for (int i = 0; i < pagesArray.Length; ++i)
            {
                pagesArray[i] = fromPage + i;
            }
            return InternalExtractPages(pagesArray, false);
        }

        /// <summary>
        /// Gets the informations of a page at the specified (zero based) page number in this PDF file.
        /// </summary>
        /// <param name="pageNumber">
        /// The (zero based) number of the required page.
        /// </param>
        public PDFPageInfo ExtractPageInfo(int pageNumber)
        {
            // Here the second CloseMethod argument is false, while the page extraction paths pass
            // true.
            if (pageNumber < 0 || pageNumber >= this.reader.Search)
            {
                throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(408208));
            }

            PDFCosDictionary[] pageDict = 
                this.reader.CloseMethod(new int[] { pageNumber }, false, false);

            PDFPageInfo pageInfo = new PDFPageInfo(pageDict[0]);

            PDFCosDictionary separationsDict = 
                pageDict[0][TreeNodeStack.SortEmulator(408522)] as PDFCosDictionary;

            if (separationsDict != null)
            {
                pageInfo.SeparationInfo = new PDFSeparationInfo(separationsDict, this.reader);
            }  
            
            return pageInfo;
        }

        /// <summary>
        /// Turns page dictionaries from the reader into PDFPage objects, and passes
        /// removeFromParent on to CloseMethod. A missing CropBox defaults to MediaBox and a missing
        /// Rotate to 0 before construction, so every returned page has both keys.
        /// </summary>
        internal PDFPage[] InternalExtractPages(int[] pagesArray, bool removeFromParent)
        {
            PDFCosDictionary[] pageTreeDicts = 
                this.reader.CloseMethod(pagesArray, true, removeFromParent);
            PDFCosDictionary pageDict = null;

            PDFPage[] pages = new PDFPage[pagesArray.Length];

            for (int i = 0; i < pages.Length; ++i)
            {
                pageDict = pageTreeDicts[i];

                if (pageDict[PDFNames.CropBox] == null)
                {
                    pageDict[PDFNames.CropBox] = pageDict[PDFNames.MediaBox];
                }

                if (pageDict[PDFNames.Rotate] == null)
                {
                    pageDict[PDFNames.Rotate] = new PDFCosNumber(0);
                }

                // Links are resolved right after DisconnectBitmap and before the reader values
                // HideNetwork and PublishDomain are handed to the page.
                PDFPage pg = new PDFPage(pageDict as PDFCosDictionaryContainer, 3, true, true);
                pg.DisconnectBitmap();

                ResolveLinkDestinations(pg);

                pg.DeleteIcon(this.reader.HideNetwork);
                pg.AttachPage(this.reader.PublishDomain);
                pages[i] = pg;
            }

            return pages;
        }

        /// <summary>
        /// Rewrites each link annotation whose destination points at a page object, given directly
        /// or through a GoTo action, so that it points at a zero-based page number instead. The
        /// destination array's first element is either an indirect reference or a loaded
        /// dictionary, and ProcessServer maps its object number to a page index. No number (kept as
        /// -1) or a negative result leaves the link untouched. The new PDFPageNumberDestination
        /// reuses the same array and is stored on the annotation itself, also when the original
        /// came from the action.
        /// </summary>
        private void ResolveLinkDestinations(PDFPage page)
        {
            for (int i = 0; i < page.Annotations.Count; ++i)
            {
                if (page.Annotations[i].Type == PDFAnnotationType.Link)
                {
                    PDFLinkAnnotation linkAnnot = page.Annotations[i] as PDFLinkAnnotation;
                    PDFPageDirectDestination pageDirDest = linkAnnot.Destination as PDFPageDirectDestination;
                    if (pageDirDest == null)
                    {
                        PDFGoToAction pageDirAction = linkAnnot.Action as PDFGoToAction;
                        if (pageDirAction != null)
                        {
                            pageDirDest = pageDirAction.Destination as PDFPageDirectDestination;
                        }
                    }

                    if (pageDirDest != null)
                    {
                        long objNumber = -1;

                        PDFCosIndirectReference indirectRef = pageDirDest.ReduceFunction[0] as PDFCosIndirectReference;
                        if (indirectRef != null)
                        {
                            objNumber = indirectRef.ObjectNumber;
                        }
                        else
                        {
                            PDFCosDictionaryContainer cosCont = pageDirDest.ReduceFunction[0] as PDFCosDictionaryContainer;
                            if (cosCont != null)
                            {
                                objNumber = cosCont.OriginalObjectNumber;
                            }
                        }

                        if (objNumber != -1)
                        {
                            int newPageNumber = this.reader.ProcessServer(objNumber);
                            if (newPageNumber >= 0)
                            {
                                pageDirDest.ReduceFunction[0] = new PDFCosNumber(newPageNumber);
                                PDFPageNumberDestination pageNumDest = new PDFPageNumberDestination(pageDirDest.ReduceFunction);
                                linkAnnot.Destination = pageNumDest;
                            }
                        }
                    }
                    
                }
            }
        }
        
        /// <summary>
        /// Gets the JavaScript blocks defined in this document.
        /// </summary>
        public PDFJavaScriptBlockCollection ExtractJavaScriptFragments()
        {
            // The reader call runs before the collection is built from this.catalog, which after
            // loading is the reader's EnableDockingPane.
            this.reader.ViewTextFile();
            return new PDFJavaScriptBlockCollection(this.catalog);
        }

        /// <summary>
        /// Gets the named destinations within this document.
        /// </summary>
        public PDFNamedDestinationCollection ExtractNamedDestinations()
        {
            // Fast lookup is off on this overload.
            return ExtractNamedDestinations(false);
        }

        /// <summary>
        /// Gets the named destinations within this document.
        /// </summary>
        public PDFNamedDestinationCollection ExtractNamedDestinations(bool enableFastLookup)
        {
            // The reader call again comes before the collection is built. Only destinations whose
            // first element is an indirect reference are mapped to page numbers; the others, and
            // those ProcessServer cannot map (negative result), keep their original form.
            this.reader.ExitTreeNode();
            PDFNamedDestinationCollection coll = 
                new PDFNamedDestinationCollection(this.catalog, enableFastLookup);

            for (int i = 0; i < coll.Count; ++i)
            {
                PDFPageDirectDestination pageDirDest = coll[i].Destination as PDFPageDirectDestination;
                if (pageDirDest != null)
                {
                    PDFCosIndirectReference indirectRef = pageDirDest.ReduceFunction[0] as PDFCosIndirectReference;
                    if (indirectRef != null)
                    {
                        int newPageNumber = this.reader.ProcessServer(indirectRef.ObjectNumber);
                        if (newPageNumber >= 0)
                        {
                            pageDirDest.ReduceFunction[0] = new PDFCosNumber(newPageNumber);
                            PDFPageNumberDestination pageNumDest = new PDFPageNumberDestination(pageDirDest.ReduceFunction);
                            coll[i].Destination = pageNumDest;
                            pageDirDest = null;
                        }
                    }
                }
            }

            return coll;
        }

        /// <summary>
        /// Gets the file attachments delivered within this document's catalog.
        /// </summary>
        public PDFDocumentFileAttachmentCollection ExtractFileAttachments()
        {
            // SavePath(true) runs on the reader first; the collection then reads the attachments
            // from the catalog.
            this.reader.SavePath(true);
            return new PDFDocumentFileAttachmentCollection(this.catalog);
        }

        /// <summary>
        /// Gets the collection of outline items within this PDF file.
        /// </summary>
        public PDFOutlineItemCollection ExtractOutlines()
        {
            // A temporary PDFFixedDocument supplies the outline collection to fill. The
            // collection's SaveConfig is cleared before return and the document is dropped, so
            // only the collection is handed out. A null root from AllocateStore gives an empty
            // collection.
            PDFFixedDocument doc = new PDFFixedDocument();
            PDFCosDictionary firstLevelDict = this.reader.AllocateStore();
            if (firstLevelDict != null)
            {
                PDFCosDictionary firstItem = firstLevelDict[PDFNames.First] as PDFCosDictionary;
                FillOutlines(firstItem, doc.Outline);
            }
            PDFOutlineItemCollection outlines = doc.Outline;
            outlines.SaveConfig = null;
            doc = null;
            return outlines;
        }

        /// <summary>
        /// Walks one level of siblings through Next and recurses into each item's First, so items
        /// are added depth-first in document order. Page references in a direct destination, or in
        /// a GoTo action's destination, are rewritten to page numbers as in
        /// ResolveLinkDestinations, but only for indirect references. In the action case the new
        /// destination is put back on the action, not on the item.
        /// </summary>
        private void FillOutlines(PDFCosDictionary firstItem, PDFOutlineItemCollection parent)
        {
            PDFCosDictionary currDict = firstItem;
            PDFCosDictionary nextDict = null;
            while (currDict != null)
            {
                nextDict = currDict[PDFNames.Next] as PDFCosDictionary;

                PDFOutlineItem newOutline = new PDFOutlineItem(currDict);
                parent.Add(newOutline);

                PDFPageDirectDestination pageDirDest = newOutline.Destination as PDFPageDirectDestination;
                if (pageDirDest != null)
                {
                    PDFCosIndirectReference indirectRef = pageDirDest.ReduceFunction[0] as PDFCosIndirectReference;
                    if (indirectRef != null)
                    {
                        int newPageNumber = this.reader.ProcessServer(indirectRef.ObjectNumber);
                        if (newPageNumber >= 0)
                        {
                            pageDirDest.ReduceFunction[0] = new PDFCosNumber(newPageNumber);
                            PDFPageNumberDestination pageNumDest = new PDFPageNumberDestination(pageDirDest.ReduceFunction);
                            newOutline.Destination = pageNumDest;
                            pageDirDest = null;
                        }
                    }
                }
                else
                {
                    PDFGoToAction pageDirAction = newOutline.Action as PDFGoToAction;
                    if (pageDirAction != null)
                    {
                        pageDirDest = pageDirAction.Destination as PDFPageDirectDestination;
                        if (pageDirDest != null)
                        {
                            PDFCosIndirectReference indirectRef = pageDirDest.ReduceFunction[0] as PDFCosIndirectReference;
                            if (indirectRef != null)
                            {
                                int newPageNumber = this.reader.ProcessServer(indirectRef.ObjectNumber);
                                if (newPageNumber >= 0)
                                {
                                    pageDirDest.ReduceFunction[0] = new PDFCosNumber(newPageNumber);
                                    PDFPageNumberDestination pageNumDest = new PDFPageNumberDestination(pageDirDest.ReduceFunction);
                                    pageDirAction.Destination = pageNumDest;
                                    pageDirDest = null;
                                }
                            }
                        }
                    }
                }
                    
                FillOutlines(currDict[PDFNames.First] as PDFCosDictionary, newOutline.Items);
                currDict = nextDict;
            }
        }

        internal PartitionLoader DocumentCatalog
        {
            get
            {
                return this.catalog;
            }
        }

        /// <summary>
        /// Settable, so the information dictionary can be replaced or removed; every save path
        /// checks it for null before numbering or writing it.
        /// </summary>
        internal PDFCosDictionaryContainer DocumentInformation
        {
            get
            {
                return this.info;
            }
            set
            {
                this.info = value;
            }
        }

        /// <summary>
        /// Read by the trailer writers to add Encrypt; CreateFullWriter and CreateIncrementalWriter
        /// overwrite it when a handler is given.
        /// </summary>
        internal PDFCosDictionaryContainer EncryptionDictionary
        {
            get
            {
                return this.encryptionDict;
            }
            set
            {
                this.encryptionDict = value;
            }
        }

        /// <summary>
        /// Gets the security handler.
        /// </summary>
        /// <value>The security handler.</value>
        public PDFSecurityHandler SecurityHandler
        {
            get
            {
                return this.securityHandler;
            }
        }

        /// <summary>
        /// Settable, so an instance built without a stream can be given a reader.
        /// </summary>
        internal ConditionAttribute Reader
        {
            get
            {
                return this.reader;
            }
            set
            {
                this.reader = value;
            }
        }

        internal byte[] Header1
        {
            get
            {
                return this.header1;
            }
            set
            {
                this.header1 = value;
            }
        }

        internal byte[] Header2
        {
            get
            {
                return this.header2;
            }
            set
            {
                this.header2 = value;
            }
        }

        /// <summary>
        /// Gets the page count.
        /// </summary>
        /// <value>The page count.</value>
        public int PageCount
        {
            get
            {
                return this.reader.Search;
            }
        }

        /// <summary>
        /// Builds a seed by multiplying the current tick count, as a long, by every nonzero byte of
        /// a new GUID, then adding the low and high 32-bit halves as int. Zero bytes are skipped so
        /// that the product does not become 0. Example with small values: ticks 10 and nonzero
        /// bytes 2 and 3 give 60, with low half 60 and high half 0, so the seed is 60.
        /// </summary>
        internal Random RandomNumberGenerator()
        {
            Guid guid = Guid.NewGuid();
            byte[] guidArr = guid.ToByteArray();
            DateTime dt = DateTime.Now;
            long dtLong = dt.Ticks;
            for (int i = 0; i < guidArr.Length; ++i)
            {
                if (guidArr[i] != 0x00)
                {
                    dtLong *= guidArr[i];
                }                
            }

            int fval = (int)dtLong;
            int sval = (int)((dtLong >> 32) & 0xFFFFFFFF);
            return new Random(fval + sval);
        }

        /// <summary>
        /// Rejects a null or empty stream up front. Password and encryption errors and
        /// PDFInvalidDataException pass through unchanged; any other failure is wrapped in a
        /// PDFException with the original as its inner exception. With features, the selective
        /// ReadStream overload runs and its xref offset is kept; without them, the full
        /// ReadAndPrepareStream path runs.
        /// </summary>
        internal void Load(Stream stream, string password, PDFDocumentFeatures features)
        {
            // Make sure we got something to work with
            if (stream == null || stream.Length == 0)
            {
                throw new PDFException(TreeNodeStack.SortEmulator(408583));
            }

            try
            {
                if (features != null)
                {
                    this.previousXrefOffset = ReadStream(stream, password, features);
                }
                else
                {
                    ReadAndPrepareStream(stream, password);
                }
            }
            catch (PDFInvalidPasswordException)
            {
                throw;
            }
            catch (PDFEncryptionException)
            {
                throw;
            }
            catch (PDFInvalidDataException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new PDFException(TreeNodeStack.SortEmulator(408664), ex);
            }

            // Fields are copied from the reader only after a read that did not throw.
            this.catalog = this.reader.EnableDockingPane;
            this.info = this.reader.HidePage;
            this.securityHandler = this.reader.FreeStream;
            this.randomObj = RandomNumberGenerator();
        }

        /// <summary>
        /// Runs the basic read and then three more reader steps in fixed order; this is the path
        /// Load takes when no features are given.
        /// </summary>
        private void ReadAndPrepareStream(Stream stream, string password)
        {
            this.ReadStream(stream, password);
            this.reader.ReplaceStub();
            this.reader.CheckAssembly();
            this.reader.RebuildPartition();
        }

        /// <summary>
        /// Creates the reader and runs the password setup and the loading calls, in this exact
        /// order, only when the xref check passes (ListMemory, else TestXmlFile from the starting
        /// position). When neither check passes, the reader has only been constructed.
        /// </summary>
        private void ReadStream(Stream stream, string password)
        {
            long currentPos = stream.Position;
            this.reader = new ConditionAttribute(stream);
            bool bTestXref = this.reader.ListMemory();
            if (bTestXref == false)
            {
                bTestXref = this.reader.TestXmlFile(currentPos);
            }

            if (bTestXref == true)
            {
                this.reader.BuildForm(password);
                this.reader.SplitWindow();
                this.reader.DisableQueue();
                this.reader.ReplaceBuilder();
                this.reader.PrintAssistant();
                this.reader.RebuildCommand();
                this.reader.FindControl();
            }
        }

        /// <summary>
        /// Variant driven by PDFDocumentFeatures that loads only the catalog entries the features
        /// ask for. It returns ConnectStub, negated when PublishProcess is true, or 0 when the xref
        /// check fails; Load stores the value in previousXrefOffset.
        /// </summary>
        private long ReadStream(Stream stream, string password, PDFDocumentFeatures features)
        {
            long currentPos = stream.Position;
            this.reader = new ConditionAttribute(stream);
            long xrefOffset = 0;
            bool bTestXref = this.reader.ListMemory();
            if (bTestXref == false)
            {
                bTestXref = this.reader.TestXmlFile(currentPos);
            }

            if (bTestXref == true)
            {
                xrefOffset = this.reader.ConnectStub;
                if (this.reader.PublishProcess)
                {
                    xrefOffset = -xrefOffset;
                }

                this.reader.BuildForm(password);
                this.reader.SplitWindow();
                this.reader.DisableQueue();

                // Page tree setup runs only when pages are requested. The same flag also gates the
                // catalog's pages key and the per-page loop below.
                if (features.EnablePages)
                {
                    this.reader.RebuildCommand();
                    this.reader.ReplaceStub();
                }

                // Each catalog key is compared with constants. A matched key loads only when its
                // feature flag is set, one of them drives four other loads each behind its own
                // flag, and a key that matches no constant is always loaded.
                foreach (string key in this.reader.EnableDockingPane.Keys)
                {
                    if (key == TreeNodeStack.SortEmulator(408418))
                    {
                        if (features.EnablePages)
                        {
                            this.reader.GenerateWindow(key);
                        }
                    }
                    else if (key == TreeNodeStack.SortEmulator(408707))
                    {
                        if (features.EnableDocumentOutline)
                        {
                            this.reader.GenerateWindow(TreeNodeStack.SortEmulator(408707));
                        }
                    }
                    else if (key == TreeNodeStack.SortEmulator(408726))
                    {
                        if (features.EnableDocumentFormFields)
                        {
                            this.reader.GenerateWindow(TreeNodeStack.SortEmulator(408726));
                        }
                    }
                    else if (key == TreeNodeStack.SortEmulator(408745))
                    {
                        if (features.EnableDocumentJavaScriptBlocks)
                        {
                            this.reader.GenerateWindow(TreeNodeStack.SortEmulator(22180));
                        }
                        if (features.EnableDocumentFileAttachments)
                        {
                            this.reader.GenerateWindow(TreeNodeStack.SortEmulator(408789));
                        }
                        if (features.EnableDocumentNamedDestinations)
                        {
                            this.reader.GenerateWindow(TreeNodeStack.SortEmulator(408818));
                        }
                        if (features.CleanProcess)
                        {
                            this.reader.GenerateWindow(TreeNodeStack.SortEmulator(408831));
                        }
                    }
                    else if (key == TreeNodeStack.SortEmulator(408758))
                    {
                        if (features.InsertDisk)
                        {
                            this.reader.GenerateWindow(TreeNodeStack.SortEmulator(408758));
                        }
                    }
                    else
                    {
                        this.reader.GenerateWindow(key);
                    }
                }

                if (features.EnablePages)
                {
                    // Each page from 0 to Search - 1 is processed with the annotation and graphics
                    // flags from the features.
                    for (int i = 0; i < this.reader.Search; ++i)
                    {
                        this.reader.DisconnectDisk(i, features.EnablePageAnnotations, features.EnablePageGraphics);
                    }
                }

                // The catalog's EnableDockingPane flag is set to false only after all selective
                // loading has finished.
                this.reader.EnableDockingPane.EnableDockingPane = false;
            }

            return xrefOffset;
        }

        /// <summary>
        /// Writes a complete file: the version header, all objects, an xref table when
        /// uncompressed, then the trailer. Compressed output gets its xref as a stream inside
        /// WriteTrailer. offsetOrigin is 0, so no Prev is written, and header must hold at least 16
        /// bytes for the ID.
        /// </summary>
        internal void SaveFull(Stream fileStream, byte[] header, PDFSecurityHandler securityCore, 
            bool useCompression, int seed)
        {
            this.WriteFileHeader(fileStream);
            MethodSite writer = this.CreateFullWriter(fileStream, securityCore, useCompression, seed);

            long offsetXref = 0;
            if (useCompression == false)
            {
                offsetXref = this.WriteXrefTable(writer);
            }

            this.WriteTrailer(writer, offsetXref, 0, header, useCompression);
        }

        private void WriteFileHeader(Stream fileStream) 
        {
            // The version comes from the catalog's Version, or from a constant default. Its first
            // character is dropped before ToolboxService.SaveConfig writes it.
            string strVersion = this.catalog.GetKeyValueAsString(PDFNames.Version, TreeNodeStack.SortEmulator(1313));

            strVersion = strVersion.Substring(1);
            ToolboxService.SaveConfig(fileStream, strVersion);

            if (this.header1 != null)
            {
                fileStream.Write(this.header1, 0, this.header1.Length);
            }
        }

        /// <summary>
        /// Numbers every object and then writes it. Numbers start at 1: the information dictionary
        /// first, then the encryption dictionary, then each object BuildReference collects from the
        /// catalog. Example: info takes 1, encryption 2 and the catalog objects 3 to 9, so objStart
        /// ends at 10 and, with TestPartition 1, InsertDisk gets 10 slots (0 to 9).
        /// </summary>
        private MethodSite CreateFullWriter(Stream fileStream, PDFSecurityHandler securityCore, 
            bool useCompression, int seed)
        {
            // Without a caller handler, a BookmarkQueue is used and encryptionDict is set to null
            // below, so no Encrypt entry reaches the trailer.
            PDFSecurityHandler writerSecurity = securityCore;
            if (securityCore == null)
            {
                writerSecurity = new BookmarkQueue();
            }

            MethodSite writer = new MethodSite(seed, fileStream, writerSecurity, false);

            long objStart = 1;
            writer.TestPartition = objStart;

            if (this.info != null)
            {
                objStart = this.info.RebuildSolution(writer, objStart);
            }

            if (securityCore != null)
            {
                this.encryptionDict = securityCore.GenerateWindow();
                objStart = this.encryptionDict.RebuildSolution(writer, objStart);
            }
            else
            {
                this.encryptionDict = null;
            }

            LinkedList<ResourceManager> objects = this.catalog.BuildReference(writer);
            foreach (ResourceManager obj in objects)
            {
                // AssignObjectNumberNoCheck is used here; the incremental and append paths use
                // AssignObjectNumber.
                objStart = obj.AssignObjectNumberNoCheck(writer, objStart);
            }

            writer.InsertDisk = new long[objStart - writer.TestPartition + 1];

            if (this.info != null)
            {
                this.info.SaveDirectory(writer, this.info.FreeEditor);
            }

            if (this.encryptionDict != null)
            {
                // The encryption dictionary itself is never encrypted.
                writerSecurity = writer.CleanProcess;
                writer.CleanProcess = new BookmarkQueue();
                this.encryptionDict.SaveDirectory(writer, this.encryptionDict.FreeEditor);
                // The caller's handler is restored, so all later objects are written with it.
                writer.CleanProcess = writerSecurity;
            }

            // With compression, streams and the catalog itself are written as ordinary objects,
            // and every other object goes into object streams numbered from objStart on. Direct
            // objects are written first, then the object streams.
            if (useCompression == true)
            {
                List<ResourceManager> compressibleObjects = new List<ResourceManager>();
                List<ResourceManager> directObjects = new List<ResourceManager>();
                foreach (ResourceManager obj in objects)
                {
                    PDFCosStream cosStream = obj as PDFCosStream;
                    if (cosStream != null)
                    {
                        directObjects.Add(cosStream);
                    }
                    else if (object.ReferenceEquals(obj, this.catalog))
                    {
                        directObjects.Add(obj);
                    }
                    else
                    {
                        compressibleObjects.Add(obj);
                    }
                }

                List<PDFCosStream> objectStreams = this.BuildObjectStreams(writer, compressibleObjects, ref objStart);
                // DetachQueue receives the number after the last object stream, and TestPartition
                // moves there. CreateXrefStream later gives that number to the xref stream.
                writer.DetachQueue(objStart);
                writer.TestPartition = objStart;

                for (int i = 0; i < directObjects.Count; ++i)
                {
                    // Each object is written under the number it was assigned above.
                    directObjects[i].WriteNoCheck(writer, directObjects[i].Number);
                }

                for (int i = 0; i < objectStreams.Count; ++i)
                {
                    objectStreams[i].WriteNoCheck(writer, objectStreams[i].Number);
                }
            }
            else
            {
                foreach (ResourceManager obj in objects)
                {
                    obj.WriteNoCheck(writer, obj.Number);
                }
            }

            return writer;
        }
        
        /// <summary>
        /// Records the current position as the xref offset. Writes a header formatted with the slot
        /// count and a fixed line, then one formatted line per offset from slot 1 on.
        /// </summary>
        private long WriteXrefTable(MethodSite writer)
        {
            long offsetXref = writer.UncheckAspect.Position;
            string header = string.Format(CultureInfo.InvariantCulture, TreeNodeStack.SortEmulator(408848),
                writer.InsertDisk.Length);
            ToolboxService.SortEmulator(writer.UncheckAspect, header);
            ToolboxService.SortEmulator(writer.UncheckAspect, TreeNodeStack.SortEmulator(408875));

            // ensure we start at 1 to skip the free item
            for (int i = 1; i < writer.InsertDisk.Length; ++i)
            {
                string buffer = string.Format(CultureInfo.InvariantCulture, TreeNodeStack.SortEmulator(408916),
                    writer.InsertDisk[i]);

                ToolboxService.SortEmulator(writer.UncheckAspect, buffer);
            }

            return offsetXref;
        }
        
        /// <summary>
        /// Finishes the file after the xref data. The ID array holds two identical strings made
        /// from the first 16 header bytes. A trailer dictionary is written when offsetOrigin is
        /// zero or positive and compression is off. Otherwise an xref stream is built: fully
        /// indexed when compressed, sectioned when a previous xref stream (negative offsetOrigin)
        /// is being extended. Prev is the absolute value of offsetOrigin and is left out when it is
        /// 0.
        /// </summary>
        private void WriteTrailer(MethodSite writer, 
            long offsetXref, long offsetOrigin, 
            byte[] header, bool useCompression)
        {
            string tmpStr = string.Format(CultureInfo.InvariantCulture, TreeNodeStack.SortEmulator(408965),
                header[0], header[1], header[2], header[3],
                header[4], header[5], header[6], header[7],
                header[8], header[9], header[10], header[11],
                header[12], header[13], header[14], header[15]);
            PDFCosArray idCosArray = new PDFCosArray();
            idCosArray.Add(new ViewStream(tmpStr));
            idCosArray.Add(new ViewStream(tmpStr));

            if (offsetOrigin >= 0 && useCompression == false)
            {
                ToolboxService.SortEmulator(writer.UncheckAspect, TreeNodeStack.SortEmulator(409207));

                PDFCosDictionary xrefStreamDict = new PDFCosDictionary();

                xrefStreamDict[PDFNames.Size] = new PDFCosNumber(writer.InsertDisk.Length);
                xrefStreamDict[PDFNames.Root] = this.catalog;
                if (this.info != null)
                {
                    xrefStreamDict[PDFNames.Info] = this.info;
                }
                if (this.encryptionDict != null)
                {
                    xrefStreamDict[PDFNames.Encrypt] = this.encryptionDict;
                }
                if (offsetOrigin != 0)
                {
                    xrefStreamDict[PDFNames.Prev] = new PDFCosNumber(Math.Abs(offsetOrigin));
                }

                xrefStreamDict[PDFNames.ID] = idCosArray;
                xrefStreamDict.SaveDirectory(writer, 0);
            }
            else
            {
                PDFCosStream xref = null;
                if (useCompression == true)
                {
                    // The position is taken right before the xref stream object is written, so the
                    // final pointer names the stream itself.
                    offsetXref = writer.UncheckAspect.Position;
                    xref = this.CreateXrefStream(writer, offsetXref);
                }
                else
                {
                    xref = this.CreateSectionedXrefStream(writer);
                }

                if (this.encryptionDict != null)
                {
                    xref[PDFNames.Encrypt] = this.encryptionDict;
                }
                xref[PDFNames.Root] = this.catalog;
                xref[PDFNames.Size] = new PDFCosNumber(writer.InsertDisk.Length);
                if (offsetOrigin != 0)
                {
                    xref[PDFNames.Prev] = new PDFCosNumber(Math.Abs(offsetOrigin));
                }

                xref[PDFNames.ID] = idCosArray;

                // The xref stream is written through a BookmarkQueue, the handler used elsewhere
                // for unencrypted output. The previous handler is not restored, since only closing
                // text follows.
                writer.CleanProcess = new BookmarkQueue();
                xref.SaveDirectory(writer, 0);
            }

            // After the trailer object comes constant text, then header2 when set, then more
            // constant text, the xref offset written through ToggleFunction, and a final constant.
            ToolboxService.SortEmulator(writer.UncheckAspect, TreeNodeStack.SortEmulator(80977));

            if (this.header2 != null)
            {
                writer.UncheckAspect.Write(this.header2, 0, this.header2.Length);
            }

            ToolboxService.SortEmulator(writer.UncheckAspect, TreeNodeStack.SortEmulator(409226));
            ToolboxService.ToggleFunction(writer.UncheckAspect, new long[] { offsetXref });
            ToolboxService.SortEmulator(writer.UncheckAspect, TreeNodeStack.SortEmulator(409249));
        }

        /// <summary>
        /// objStart 1 means nothing has been written yet, so the file header goes first and the
        /// writer does not append; any other value continues an existing stream. With a handler,
        /// the encryption dictionary is regenerated; without one, encryptionDict is kept as it was.
        /// The page tree is numbered first, and TestPartition is left at the next free number for
        /// SaveIncremental.
        /// </summary>
        internal MethodSite CreateIncrementalWriter(Stream fileStream, PDFSecurityHandler securityCore, 
            long objStart, int seed)
        {
            bool append = true;
            if (objStart == 1)
            {
                this.WriteFileHeader(fileStream);
                append = false;
            }

            if (securityCore != null)
            {
                this.encryptionDict = securityCore.GenerateWindow();
            }

            securityCore = securityCore ?? new BookmarkQueue();
            MethodSite writer = new MethodSite(seed, fileStream, securityCore, append);

            PDFCosDictionaryContainer pages = this.catalog[PDFNames.Pages] as PDFCosDictionaryContainer;
            objStart = this.NumberPageTree(pages, writer, objStart);
            writer.TestPartition = objStart;

            return writer;
        }

        /// <summary>
        /// Numbers a page-tree node and then its Kids, depth-first and in pre-order, so a parent
        /// always gets a lower number than its descendants. Kids that are not dictionaries are
        /// skipped.
        /// </summary>
        private long NumberPageTree(PDFCosDictionaryContainer node, MethodSite writer, long objStart)
        {
            objStart = node.RebuildSolution(writer, objStart);

            PDFCosArray kids = node[PDFNames.Kids] as PDFCosArray;
            if (kids != null)
            {
                for (int i = 0; i < kids.Length; ++i)
                {
                    PDFCosDictionaryContainer kid = kids[i] as PDFCosDictionaryContainer;
                    if (kid != null)
                    {
                        objStart = this.NumberPageTree(kid, writer, objStart);
                    }
                }
            }

            return objStart;
        }

        /// <summary>
        /// Continues numbering at TestPartition: the information dictionary, the encryption
        /// dictionary, then the catalog's objects through AssignObjectNumber. Objects are written
        /// in the same order, and the encryption dictionary is written without encryption. When
        /// HideReference is true, the xref is written as sections, or skipped entirely when the
        /// previous xref was a stream; otherwise it is a full table. The trailer links back through
        /// previousXrefOffset.
        /// </summary>
        internal void SaveIncremental(MethodSite writer, byte[] header)
        {
            long objStart = writer.TestPartition;

            if (this.info != null)
            {
                objStart = this.info.RebuildSolution(writer, objStart);
            }

            if (this.encryptionDict != null)
            {
                objStart = this.encryptionDict.RebuildSolution(writer, objStart);
            }

            Dictionary<ResourceManager, bool> objects = this.catalog.BuildReference();
            foreach (KeyValuePair<ResourceManager, bool> entry in objects)
            {
                objStart = entry.Key.AssignObjectNumber(writer, objStart);
            }

            // objStart is the next free number here, so objStart - 1 is the last number assigned.
            writer.DetachQueue(objStart - 1);

            if (this.info != null)
            {
                this.info.SaveDirectory(writer, this.info.FreeEditor);
            }

            if (this.encryptionDict != null)
            {
                // The encryption dictionary itself is never encrypted.
                PDFSecurityHandler writerSecurity = writer.CleanProcess;
                writer.CleanProcess = new BookmarkQueue();
                this.encryptionDict.SaveDirectory(writer, this.encryptionDict.FreeEditor);
                writer.CleanProcess = writerSecurity;
            }

            foreach (KeyValuePair<ResourceManager, bool> entry in objects)
            {
                entry.Key.Write(writer, entry.Key.Number);
            }

            long offsetXref = 0;
            if (writer.HideReference)
            {
                offsetXref = this.WriteXrefSections(writer, this.previousXrefOffset < 0);
            }
            else
            {
                offsetXref = this.WriteXrefTable(writer);
            }

            this.WriteTrailer(writer, offsetXref, this.previousXrefOffset, header, false);
        }

        /// <summary>
        /// Appends an update to the end of an existing file. A line feed (0x0a) goes first so the
        /// new data starts on its own line; then come the objects, the xref sections and a trailer
        /// whose Prev is the previous xref offset.
        /// </summary>
        internal void SaveAppend(Stream fileStream, byte[] header, PDFSecurityHandler securityCore, 
            long objStart)
        {
            fileStream.Seek(0, SeekOrigin.End);
            fileStream.WriteByte((byte)0x0a);

            MethodSite writer = this.CreateAppendWriter(fileStream, securityCore, objStart);

            long offsetXref = this.WriteXrefSections(writer, this.previousXrefOffset < 0);

            this.WriteTrailer(writer, offsetXref, this.previousXrefOffset, header, false);
        }

        /// <summary>
        /// Seeds the writer from a new System.Random instead of randomObj. Numbers the information
        /// dictionary and catalog objects from objStart, moves TestPartition to the next free
        /// number and sizes InsertDisk to cover every number. The encryption dictionary is neither
        /// numbered nor written on this path.
        /// </summary>
        private MethodSite CreateAppendWriter(Stream fileStream, PDFSecurityHandler securityCore, long objStart)
        {
            Random random = new Random();
            if (securityCore == null)
            {
                securityCore = new BookmarkQueue();
            }

            MethodSite writer = new MethodSite(random.Next(), fileStream, securityCore, true);
            writer.TestPartition = objStart;

            if (this.info != null)
            {
                objStart = this.info.RebuildSolution(writer, objStart);
            }

            Dictionary<ResourceManager, bool> objects = this.catalog.BuildReference();
            foreach (KeyValuePair<ResourceManager, bool> entry in objects)
            {
                objStart = entry.Key.AssignObjectNumber(writer, objStart);
            }

            writer.TestPartition = objStart;
            // When the previous xref was a stream, one more slot is reserved. With objStart ending
            // at 50, TestPartition is 50 and InsertDisk gets 51 slots; slot 50 is the number the
            // xref stream takes in CreateSectionedXrefStream.
            if (this.previousXrefOffset < 0)
            {
                objStart++;
            }

            writer.InsertDisk = new long[objStart];

            if (this.info != null)
            {
                this.info.SaveDirectory(writer, this.info.FreeEditor);
            }

            foreach (KeyValuePair<ResourceManager, bool> entry in objects)
            {
                entry.Key.Write(writer, entry.Key.Number);
            }

            return writer;
        }

        /// <summary>
        /// Writes a classic xref with one subsection per run of consecutive nonzero offsets, slot 0
        /// excluded. Example: offsets [0, 100, 200, 0, 400] give one subsection starting at 1 with
        /// 2 entries and one starting at 4 with 1 entry. After a run, i jumps past it and the loop
        /// step also passes the zero that ended it. With skipTable true, nothing is written and
        /// only the position is returned.
        /// </summary>
        private long WriteXrefSections(MethodSite writer, bool skipTable)
        {
            long offsetXref = writer.UncheckAspect.Position;

            if (skipTable == false)
            {
                ToolboxService.SortEmulator(writer.UncheckAspect, TreeNodeStack.SortEmulator(409268));

                for (int i = 1; i < writer.InsertDisk.Length; ++i)
                {
                    if (writer.InsertDisk[i] != 0)
                    {
                        int nXref = 0;
                        for (int j = i; j < writer.InsertDisk.Length && writer.InsertDisk[j] != 0; ++j)
                        {
                            nXref++;
                        }

                        string section = string.Format(CultureInfo.InvariantCulture, TreeNodeStack.SortEmulator(409279), i, nXref);
                        ToolboxService.SortEmulator(writer.UncheckAspect, section);

                        for (int j = i; j < i + nXref; ++j)
                        {
                            string strAux = string.Format(CultureInfo.InvariantCulture, TreeNodeStack.SortEmulator(408916),
                                writer.InsertDisk[j]);
                            ToolboxService.SortEmulator(writer.UncheckAspect, strAux);
                        }

                        i += nXref;
                    }
                }

                // At most 5 bytes past offsetXref means no run produced a subsection, and a
                // constant text is added.
                if (writer.UncheckAspect.Position - offsetXref <= 5)
                {
                    ToolboxService.SortEmulator(writer.UncheckAspect, TreeNodeStack.SortEmulator(409296));
                }
            }

            return offsetXref;
        }

        /// <summary>
        /// Fills buf with offset as an unsigned big-endian number, lowest byte last; bytes beyond
        /// buf.Length are dropped. Example: 500 into 2 bytes gives 0x01 0xF4, and 65535 into 3
        /// bytes gives 0x00 0xFF 0xFF.
        /// </summary>
        private void WriteXref(long offset, byte[] buf)
        {
            byte c = 0;
            for (int i = 0; i < buf.Length; i++)
            {
                c = (byte)(offset & 255);
                buf[buf.Length - 1 - i] = c;
                offset >>= 8;
            }
        }

        /// <summary>
        /// Builds a compressed xref stream covering every slot from 0. The last slot receives this
        /// stream's own offset, which is also taken as the largest and sets the byte width. For
        /// example, 70000 needs 3 bytes (70000 &gt;&gt; 8 = 273, &gt;&gt; 8 = 1, &gt;&gt; 8 = 0),
        /// so W is [1, 3, 1].
        /// </summary>
        private PDFCosStream CreateXrefStream(MethodSite writer, long offsetXref)
        {
            writer.InsertDisk[writer.InsertDisk.Length - 1] = offsetXref;

            long maxOffset = writer.InsertDisk[writer.InsertDisk.Length - 1];
            int numBufs = 0;
            for (; maxOffset > 0; maxOffset >>= 8)
            {
                numBufs++;
            }

            byte[] maxOffsetOriginBuf = new byte[numBufs];

            PDFBlockStream xrefStream = new PDFBlockStream();

            // Entry 0 is the free-list head: type 0, then 65535 in numBufs bytes, then 0.
            xrefStream.WriteByte(0x00);
            WriteXref(65535, maxOffsetOriginBuf);
            xrefStream.Write(maxOffsetOriginBuf, 0, numBufs);
            xrefStream.WriteByte(0x00);

            byte xrefFirstBlockAttr = 0x00;
            byte xrefSecondBlockAttr = 0x00;

            for (int i = 1; i < writer.InsertDisk.Length; i++)
            {
                xrefFirstBlockAttr = 0x01;
                xrefSecondBlockAttr = 0x00;

                // Positive slots become type 1 entries holding a file offset. Negative slots were
                // set by BuildObjectStreams as -((stream number << 8) + index). For example, -2563
                // becomes 2563: the low byte gives index 3 and the shift gives stream number 10,
                // written as type 2.
                long offset = writer.InsertDisk[i];
                if (offset < 0)
                {
                    offset = -offset;

                    xrefSecondBlockAttr = (byte)(offset & 255);                    
                    offset >>= 8;

                    xrefFirstBlockAttr = 0x02;
                }

                xrefStream.WriteByte(xrefFirstBlockAttr);

                WriteXref(offset, maxOffsetOriginBuf);
                xrefStream.Write(maxOffsetOriginBuf, 0, numBufs);

                xrefStream.WriteByte(xrefSecondBlockAttr);
            }

            PDFCosStream xref = new PDFCosStream();
            // The stream takes number TestPartition, and TestPartition moves to the number after
            // it.
            writer.TestPartition = xref.RebuildSolution(writer, writer.TestPartition);

            xref.InternalStream = Filter.UncheckAspect(xrefStream);
            xref[PDFNames.Filter] = PDFNames.FlateDecode;

            xref[PDFNames.Type] = PDFNames.XRef;
            xref[PDFNames.W] = new PDFCosArray(new double[] { 1, numBufs, 1 });

            PDFCosArray xrefArrayValue = new PDFCosArray();
            // Index [0, slot count] declares one subsection that covers all slots.
            xrefArrayValue.Add(new PDFCosNumber(0));
            xrefArrayValue.Add(new PDFCosNumber(writer.InsertDisk.Length));

            xref[PDFNames.Index] = xrefArrayValue;

            if (this.info != null)
            {
                xref[PDFNames.Info] = this.info;
            }

            return xref;
        }

        /// <summary>
        /// Builds a compressed xref stream with one subsection per run of nonzero slots, the same
        /// runs WriteXrefSections uses. Index lists them as pairs of first number and count, and
        /// every entry is type 1 with a file offset. The byte width comes from the second-to-last
        /// slot, because the last slot is the number reserved for this stream and has no offset
        /// yet. That slot is therefore relied on to hold the largest offset.
        /// </summary>
        private PDFCosStream CreateSectionedXrefStream(MethodSite writer)
        {
            long maxOffset = writer.InsertDisk[writer.InsertDisk.Length - 2];
            int numBufs = 0;
            for (; maxOffset > 0; maxOffset >>= 8)
            {
                numBufs++;
            }

            byte[] offsetBuf = new byte[numBufs];
            PDFCosArray xrefArrayValue = new PDFCosArray();
            PDFBlockStream xrefStream = new PDFBlockStream();

            for (int i = 1; i < writer.InsertDisk.Length; ++i)
            {
                if (writer.InsertDisk[i] != 0)
                {
                    int nXref = 0;
                    for (int j = i; j < writer.InsertDisk.Length && writer.InsertDisk[j] != 0; ++j)
                    {
                        nXref++;
                    }

                    xrefArrayValue.Add(new PDFCosNumber(i));
                    xrefArrayValue.Add(new PDFCosNumber(nXref));

                    for (int j = i; j < i + nXref; ++j)
                    {
                        xrefStream.WriteByte(0x01);
                        WriteXref(writer.InsertDisk[j], offsetBuf);
                        xrefStream.Write(offsetBuf, 0, numBufs);
                        xrefStream.WriteByte(0x00);
                    }

                    i += nXref;
                }
            }

            PDFCosStream xref = new PDFCosStream();
            writer.TestPartition = xref.RebuildSolution(writer, writer.TestPartition);

            xref.InternalStream = Filter.UncheckAspect(xrefStream);
            xref[PDFNames.Filter] = PDFNames.FlateDecode;

            xref[PDFNames.Type] = PDFNames.XRef;
            xref[PDFNames.W] = new PDFCosArray(new double[] { 1, numBufs, 1 });
            xref[PDFNames.Index] = xrefArrayValue;

            if (this.info != null)
            {
                xref[PDFNames.Info] = this.info;
            }

            return xref;
        }

        /// <summary>
        /// Packs objects into object streams of up to 256 each. For each object, its number and its
        /// offset inside objectData are appended to the offsets text, the object is written into
        /// objectData through a separate BookmarkQueue writer, and its xref slot is set negative to
        /// record stream number and index. A stream is closed when counter passes 255 or at the
        /// last object, and it takes number objStart. objStart then advances, so the caller learns
        /// the next free number through the ref parameter.
        /// </summary>
        private List<PDFCosStream> BuildObjectStreams(MethodSite writer, 
            List<ResourceManager> objects, ref long objStart)
        {
            List<PDFCosStream> objectStreams = new List<PDFCosStream>();
            int counter = 0;
            PDFBlockStream objectData = new PDFBlockStream();
            MethodSite objectWriter = new MethodSite(this.randomObj.Next(), objectData, new BookmarkQueue(), false);
            StringBuilder offsets = new StringBuilder();

            for (int i = 0; i < objects.Count; ++i)
            {
                offsets.AppendFormat(TreeNodeStack.SortEmulator(409305), objects[i].Number, objectData.Position);
                (objects[i] as PDFCosDictionaryContainer).DisconnectBitmap(objectWriter, 0);
                // Example: the third object (counter 2) of the stream numbered 10 stores -(2560 +
                // 2) = -2562.
                writer.InsertDisk[objects[i].Number] = -((objStart << 8) + counter);
                counter++;

                if (counter <= 255 && i != objects.Count - 1)
                {
                    continue;
                }

                PDFCosStream objectStream = new PDFCosStream();
                byte[] offsetsBuf = ViewManager.FormatActivity.DetachQueue(offsets.ToString());
                PDFBlockStream streamData = new PDFBlockStream();
                NodeTable table = new NodeTable(streamData);
                table.ToggleFunction(new MemoryStream(offsetsBuf));
                objectData.Position = 0;
                table.ToggleFunction(objectData);
                // NodeTable writes the offsets text bytes and then the rewound object bytes into
                // streamData, and SaveConfig completes it.
                table.SaveConfig();

                objectStream.InternalStream = streamData;
                objectStream[PDFNames.Filter] = PDFNames.FlateDecode;
                objectStream[PDFNames.Type] = PDFNames.ObjStm;
                // N is the number of objects in this stream, and First is the length of the
                // offsets text that comes before the object data.
                objectStream[PDFNames.N] = new PDFCosNumber(counter);
                objectStream[PDFNames.First] = new PDFCosNumber(offsets.Length);
                objectStream.AssignObjectNumber(objectWriter, objStart);
                objectStreams.Add(objectStream);

                // The buffers are reset for the next stream. An empty objects list never enters
                // the loop and gives no stream.
                objectData.SetLength(0);
                counter = 0;
                objStart = objStart + 1;
                offsets.Remove(0, offsets.Length);
            }

            return objectStreams;
        }
    }
}
