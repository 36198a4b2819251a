/*
 * Loads an existing PDF through a PDFFileReader and exposes its objects, pages, metadata,
 * outlines, named destinations, attachments and JavaScript. It can also write the document back
 * out, either as a complete file or as an update appended to an existing one. The constructors run
 * the reader's parsing steps and then copy the catalog, information dictionary and security
 * handler out of the reader into fields that the save methods use. Extraction methods read through
 * the reader, and wherever a destination points at a page object they replace that reference with
 * a page number. Saving first assigns object numbers, then writes the objects and records their
 * byte offsets in the QueueOptions ConnectResource array. The xref table or xref stream writers
 * turn those offsets into entries, and a trailer closes the file; members of an object stream are
 * stored there as negative values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Actions;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Core.Security;
using GARSALIX.Components.PDF4NET.Destinations;
using GARSALIX.Components.PDF4NET.NetStandard;
using GARSALIX.Components.PDF4NET.Core.Exceptions;
namespace GARSALIX.Components.PDF4NET.Core
{
    /// <summary>
    /// Most members dereference transBlock, so a reader must exist, either from a parsing
    /// constructor or through the Reader setter, before pages, objects or outlines are read. The
    /// save paths rely on the fields being filled in the order the constructors set them.
    /// </summary>
    public class PDFFile {
        /**
         * Used for creating a file ID
         */
        private Random pseudorandom = null;

        /**
         * Offset of the previous cross-reference section in the file
         */
        private long prevByteOffset = -1;

        /**
         * Holds the root dictionary of the document. The root dictionary is referenced by the trailer dictionary.
         */
        private AssemblyInfo rootDictionary = null;
        /**
         * Holds the document information dictionary. The dictionary is optional an is referenced by the trailer dictionary.
         */
        private PDFCosDictionaryContainer docInfoDictionary = null;
        /**
         * Holds the encryption dictionary. The encryption dictionary is optional and is referenced by the trailer dictionary.
         */
        private PDFCosDictionaryContainer encryptDictionary = null;
        /**
         * Handle for the document decryption/encryption
         */
        private PDFSecurityHandler securityHandler = null;

        /**
         * Reader of the parsed PDF file.
         */
        private PDFFileReader transBlock = null;

        /// <summary>
        /// When not null, WriteHeader copies these bytes to the output directly after the version
        /// header.
        /// </summary>
        private byte[] _msg_secondPart;
        /// <summary>
        /// When not null, WriteTrailer copies these bytes to the output after the trailer and its
        /// line break, just before the startxref keyword.
        /// </summary>
        private byte[] _msg_fourthPart;

        /// <summary>
        /// Passing a null password leaves the password decision to the reader's IncreaseDirectory
        /// step.
        /// </summary>
        public PDFFile(System.IO.Stream stream) : this(stream,null){ }

        /// <summary>
        /// Runs only ParseHandling, so the reader's RegisterMethod, DeployAction and
        /// DisposePartition steps from ParseFile are not called. This constructor also has no
        /// empty-stream check and does not wrap exceptions the way the internal constructor does.
        /// The fields are copied only after parsing because they are read from reader properties
        /// that parsing fills.
        /// </summary>
        public PDFFile(System.IO.Stream stream, String password) {
            ParseHandling(stream, password);
            rootDictionary = transBlock.CloneMethod;
            docInfoDictionary = transBlock.ReduceIcon;
            securityHandler = transBlock.BuildEmulator;
            pseudorandom = GenerateUniqueTid();
        }

        /// <summary>
        /// Builds a minimal new document: a page tree node with Count 0 and a catalog that declares
        /// version /1.4 and points at that node. No reader is created, so transBlock stays null
        /// until Reader is assigned.
        /// </summary>
        internal PDFFile() {
            var children = new PDFCosDictionaryContainer();
            children[PDFNames.Type] = PDFNames.Pages;
            children[PDFNames.Count] = new PDFCosNumber(0);
            rootDictionary = new AssemblyInfo();
            rootDictionary[PDFNames.Type] = PDFNames.Catalog;
            rootDictionary[PDFNames.Version] = new PDFCosName("/1.4");
            rootDictionary[PDFNames.Pages] = children;
            pseudorandom = GenerateUniqueTid();
        }

        internal PDFFile(Stream pdfFile, String password,
            PDFDocumentFeatures features) {
            // The null test comes first, so Length is never read on a null stream. A zero-length
            // stream is rejected before any reader is built.
            if (pdfFile == null || pdfFile.Length == 0) {
                throw new PDFException(
                    "Invalid PDF file, its length is 0 bytes.");
            }
            try {
                // A non-null feature set selects partial loading. Its return value becomes
                // prevByteOffset, and the sign of that value later decides whether incremental
                // saves write a classic table or an xref stream.
                if (features != null) {
                    prevByteOffset = LoadPartially(pdfFile, password,
                        features);
                } else {
                    ParseFile(pdfFile, password);
                }
            } catch (PDFInvalidPasswordException) {
                throw;
            } catch (PDFEncryptionException) {
                throw;
            } catch (PDFInvalidDataException) {
                throw;
            } catch (Exception ex) {
                throw new PDFException("Cannot load PDF file.", ex);
            }
            // These three values come from the reader after either loading path. The save methods
            // later read rootDictionary, docInfoDictionary and securityHandler directly rather
            // than asking the reader again.
            rootDictionary = transBlock.CloneMethod;
            docInfoDictionary = transBlock.ReduceIcon;
            securityHandler = transBlock.BuildEmulator;
            pseudorandom = GenerateUniqueTid();
        }

        /// <summary>
        /// Reads just enough of the stream to find the security handler and maps its type to an
        /// algorithm. keySize is set only for RC4 and AES and stays 0 otherwise. When the reader
        /// has no handler, the result is None.
        /// </summary>
        public static PDFEncryptionAlgorithm GetPDFFileEncryptionAlgorithm(
            Stream stream, out int keySize) {
            var result = PDFEncryptionAlgorithm.None;
            keySize = 0;
            // The starting position is saved and put back before the handler is inspected, so on
            // the normal path the caller's stream position is unchanged. It is also passed to
            // PublishIcon as the fallback search start.
            long currentPos = stream.Position;
            PDFFileReader docReader = new PDFFileReader(stream);
            // If UncheckAddin reports failure, PublishIcon is tried from the saved position.
            // InsertQueue runs only when one of the two succeeds.
            bool success = docReader.UncheckAddin();
            if (!success) {
                success = docReader.PublishIcon(currentPos);
            }
            if (success) {
                // Calls InsertQueue with an empty password and kind 0, unlike the user (1) and
                // owner (2) checks in IsPDFFilePassword. Its boolean result is ignored here; only
                // BuildEmulator is read afterwards.
                docReader.InsertQueue("", 0);
            }
            stream.Position = currentPos;
            if (docReader.BuildEmulator != null) {
                // A NetworkConverter handler counts as no encryption. Any handler type other than
                // the three tested types yields Unknown.
                if (docReader.BuildEmulator is NetworkConverter) {
                    result = PDFEncryptionAlgorithm.None;
                } else if (docReader.BuildEmulator is PDFRc4SecurityHandler) {
                    result = PDFEncryptionAlgorithm.RC4;
                    keySize = (docReader.BuildEmulator
                            as PDFRc4SecurityHandler).KeySize;
                } else if (docReader.BuildEmulator is PDFAesSecurityHandler) {
                    result = PDFEncryptionAlgorithm.AES;
                    keySize = (docReader.BuildEmulator
                            as PDFAesSecurityHandler).KeySize;
                } else {
                    result = PDFEncryptionAlgorithm.Unknown;
                }
            }
            return result;
        }

        /// <summary>
        /// Any result other than None counts as encrypted, including Unknown. A file whose handler
        /// is a NetworkConverter reports false.
        /// </summary>
        public static bool IsPDFFileEncrypted(Stream stream) {
            int keySize = 0;
            return GetPDFFileEncryptionAlgorithm(
                stream, out keySize) != PDFEncryptionAlgorithm.None;
        }

        /// <summary>
        /// Kind 1 is passed to IsPDFFilePassword for the user password; IsPDFFileOwnerPassword
        /// passes 2 for the owner password.
        /// </summary>
        public static bool IsPDFFileUserPassword(Stream stream,
            String password) {
            return IsPDFFilePassword(stream, password, 1);
        }

        public static bool IsPDFFileOwnerPassword(Stream stream,
            String password) {
            return IsPDFFilePassword(stream, password, 2);
        }

        /// <summary>
        /// Uses the same locate-and-restore sequence as GetPDFFileEncryptionAlgorithm, but returns
        /// InsertQueue's result for the given password and kind. It returns false when the header
        /// cannot be found.
        /// </summary>
        private static bool IsPDFFilePassword(Stream stream,
            String password, int kind) {
            bool result = false;
            long currentPos = stream.Position;
            PDFFileReader docReader = new PDFFileReader(stream);
            bool success = docReader.UncheckAddin();
            if (!success) {
                success = docReader.PublishIcon(currentPos);
            }
            if (success) {
                result = docReader.InsertQueue(password, kind);
            }
            stream.Position = currentPos;
            return result;
        }

        /// <summary>
        /// The count is the length of the reader's ToggleDrive array, so it includes empty slots
        /// and object 0.
        /// </summary>
        public int GetCosObjectCount() {
            return transBlock.ToggleDrive.Length;
        }

        public PDFCosObject GetCosObjectByNumber(uint objectNumber,
            bool loadStreamContent = true) {
            PDFCosObject result = null;
            // Numbers outside the array, and slots whose entry is null, return null rather than
            // throwing.
            if (objectNumber < transBlock.ToggleDrive.Length) {
                PDFXrefEntry entry = transBlock.ToggleDrive[objectNumber];
                if (entry != null) {
                    result = entry.ReferencedObject;
                    var stream = result as PDFCosStream;
                    // A cached stream is reloaded only when its AddPage flag is set and the caller
                    // asked for stream content. With loadStreamContent false, the cached object is
                    // returned as it is.
                    bool reload = stream != null && stream.AddPage
                        && loadStreamContent;
                    // Loads the object through an indirect reference with generation 0 and the
                    // document's security handler. The result is stored back into the entry, so
                    // the next call finds it cached.
                    if (result == null || reload) {
                        PDFCosIndirectReference reference
                            = new PDFCosIndirectReference(
                                (int)objectNumber, 0);
                        result = transBlock.RegisterWindow(reference,
                            securityHandler, loadStreamContent, "");
                        entry.ReferencedObject = result;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Extracts and returns the document information.
        /// </summary>
        /// <returns>The document information.</returns>
        public PDFDocumentInformation ExtractDocumentInformation() {
            PDFDocumentInformation result = null;
            if (docInfoDictionary != null) {
                result = new PDFDocumentInformation(docInfoDictionary);
            }
            return result;
        }

        /// <summary>
        /// Extracts and returns the document metadata.
        /// </summary>
        /// <returns>The document metadata.</returns>
        public String ExtractXmpMetadata() {
            String result = null;
            // /Metadata may hold the stream directly or an indirect reference to it. In the second
            // case the reference's object number is resolved through GetCosObjectByNumber. If
            // neither form is present, the method returns null.
            PDFCosStream metaStream = transBlock.CloneMethod[PDFNames.Metadata]
                as PDFCosStream;
            if (metaStream == null) {
                var metaRef = transBlock.CloneMethod[PDFNames.Metadata]
                    as PDFCosIndirectReference;
                if (metaRef != null) {
                    metaStream = GetCosObjectByNumber(
                        (uint)metaRef.ObjectNumber) as PDFCosStream;
                }
            }
            if (metaStream != null) {
                // The decoded bytes are read as UTF-8 text; the stream's own Length entry is not
                // consulted.
                byte[] buff = (metaStream.DecodedStream
                    as PDFBlockStream).ToArray();
                result = Encoding.UTF8.GetString(buff, 0, buff.Length);
            }
            return result;
        }

        /// <summary>
        /// Extracts the content of the specified page.
        /// </summary>
        /// <param name="pageNumber">
        /// The number of the page to be extracted.
        /// </param>
        /// <param name="includeAnnotations">Include annotations as
        /// appearance streams.</param>
        /// <param name="includeFormFields">Include form fields
        /// as appearance streams.</param>
        /// <returns>The page content.</returns>
        public PDFPageContent ExtractPageContent(int pageNumber,
            bool includeAnnotations = false,
            bool includeFormFields = false) {
            return ExtractPageContent(pageNumber, 
                null, includeAnnotations, includeFormFields);
        }

        /// <summary>
        /// Extracts the content of the specified page clipped to the
        /// specified rectangle.
        /// </summary>
        /// <param name="pageNumber">
        /// The number of the page to be extracted.
        /// </param>
        /// <param name="clipRectangle">The rectangle.</param>
        /// <param name="includeAnnotations">Include annotations as
        /// appearance streams.</param>
        /// <param name="includeFormFields">Include form fields as appearance
        /// streams.</param>
        /// <returns>The page content.</returns>
        public PDFPageContent ExtractPageContent(int pageNumber,
            PDFDisplayRectangle clipRectangle, bool includeAnnotations = false, 
            bool includeFormFields = false) {
            // ViewContext supplies the page dictionary. The changes below to CropBox, Contents and
            // Annots are made on that dictionary.
            PDFCosDictionary pageDict = transBlock.ViewContext(pageNumber);
            if (clipRectangle != null) {
                // The clip is mapped against the CropBox, or the MediaBox when no CropBox is
                // present. Its four numbers are read in llx, lly, urx, ury order.
                PDFCosArray mb = pageDict[PDFNames.CropBox]
                            as PDFCosArray;
                if (mb == null) {
                    mb = pageDict[PDFNames.MediaBox] as PDFCosArray;
                }
                double llx = mb.GetElementAsNumber(0);
                double lly = mb.GetElementAsNumber(1);
                double urx = mb.GetElementAsNumber(2);
                double ury = mb.GetElementAsNumber(3);
                // Rotate defaults to 0 when missing. The box and the rotation are passed to
                // NodeHelper.CloneServer with each corner of the clip.
                int rotation = pageDict.RegisterWindow(
                    PDFNames.Rotate, 0);
                // The first corner is (Left, Top) and the second is (Left + Width, Top + Height).
                // For example, a clip at 10,20 sized 100 by 50 maps the points (10,20) and
                // (110,70).
                var ll = NodeHelper.CloneServer(
                    new PDFPoint(clipRectangle.Left, 
                        clipRectangle.Top), 
                    llx, lly, urx, ury, rotation);
                var ur = NodeHelper.CloneServer(new PDFPoint(
                    clipRectangle.Left + clipRectangle.Width,
                        clipRectangle.Top + clipRectangle.Height), 
                    llx, lly, urx, ury, rotation);
                // The two mapped points become the new CropBox, which replaces any CropBox the
                // page had.
                var nCropBox = new PDFStandardRectangle(
                        ll.X, ll.Y, ur.X, ur.Y);
                pageDict[PDFNames.CropBox] = nCropBox.CloneServer;
            }
            if (includeAnnotations || includeFormFields) {
                // we need to add widget annots to page contents
                PDFCosStream aStream = null;
                // Contents is normalized to an array. A single value is wrapped in a new array
                // that is stored back only if more items are added later. An existing array is
                // copied into a new one and stored at once, so inserts do not touch the array
                // object that was read.
                var content = pageDict[PDFNames.Contents] 
                    as PDFCosArray;
                if (content == null) {
                    content = new PDFCosArray();
                    content.Add(pageDict[PDFNames.Contents]);
                } else {
                    var nContent = new PDFCosArray();
                    nContent.AddRange(content);
                    pageDict[PDFNames.Contents] = nContent;
                    content = nContent;
                }
                if (aStream == null) {
                    aStream = new PDFCosStream();
                    aStream[ProcessService.parentSyncObject]
                        = ProcessService.parentUri;
                    aStream.InternalStream = new PDFBlockStream();
                }
                // hasWidget is set when any annotation or form field is drawn into aStream,
                // whichever loop draws it.
                bool hasWidget = false;
                int i = 0;
                var annots = pageDict[PDFNames.Annots] as PDFCosArray;
                if (annots != null) {
                    if (annots.Length > 0) {
                        if (includeAnnotations) {
                            while (i < annots.Length) {
                                var annot = annots[i]
                                    as PDFCosDictionary;
                                if (annot != null) {
                                    // F defaults to 0. The tests against 2 and 32 skip annotations
                                    // whose Hidden or NoView flag bit is set; for example F = 34
                                    // is skipped, while F = 4 is drawn.
                                    int fl = annot.RegisterWindow(
                                        PDFNames.F, 0);
                                    // This loop handles everything except /Widget; the form-field
                                    // loop below takes only /Widget. An annotation with no Subtype
                                    // reads as an empty string and is treated as a non-widget.
                                    if (annot.GetKeyValueAsString(
                                        PDFNames.Subtype, "") !=
                                        "/Widget" && 
                                        ((fl & 2) != 2) && ((fl & 32) != 32)) {
                                        // P is pointed at this page before
                                        // MethodSerializer.ConnectResource writes the annotation's
                                        // appearance into aStream.
                                        annot[PDFNames.P] = pageDict;
                                        MethodSerializer
                                            .ConnectResource(null, annot, 
                                            aStream.InternalStream, false);
                                        hasWidget = true;
                                        // After Remove the next annotation shifts into position i,
                                        // so i is not advanced. It is advanced only when an entry
                                        // is skipped.
                                        annots.Remove(annot);
                                    } else {
                                        ++i;
                                    }
                                } else {
                                    ++i;
                                }
                            }
                        }
                        if (includeFormFields) {
                            // The index restarts at 0 because the first loop may have removed
                            // entries. Widgets that were skipped there are still in the array.
                            i = 0;
                            while (i < annots.Length) {
                                var widget = annots[i]
                                    as PDFCosDictionary;
                                if (widget != null) {
                                    int fl = 
                                        widget.RegisterWindow(
                                        PDFNames.F, 0);
                                    if (widget.GetKeyValueAsString(
                                        PDFNames.Subtype, "") ==
                                        "/Widget" && 
                                        ((fl & 2) != 2) && ((fl & 32) != 32)) {
                                        widget[PDFNames.P] = pageDict;
                                        MethodSerializer
                                            .ConnectResource(null, widget, 
                                            aStream.InternalStream, false);
                                        hasWidget = true;
                                        annots.Remove(widget);
                                    } else {
                                        ++i;
                                    }
                                } else {
                                    ++i;
                                }
                            }
                        }
                    }
                }
                // The original content is bracketed by a q stream at the front and a Q stream
                // after it, which are the PDF save and restore graphics state operators. aStream
                // is appended after the Q, so the appearances draw in the restored state and are
                // not affected by changes the page content leaves behind.
                if (hasWidget) {
                    var psave = new PDFCosStream();
                    psave.InternalStream = new PDFBlockStream();
                    AspectType.CloneServer(psave.InternalStream, "q\r\n");
                    content.Insert(0, psave);
                    var prestore = new PDFCosStream();
                    prestore.InternalStream = new PDFBlockStream();
                    AspectType.CloneServer(prestore.InternalStream, " Q\r\n");
                    content.Add(prestore);
                    content.Add(aStream);
                }
                // With a single content stream and nothing drawn, the one-element array is not
                // stored, so Contents keeps its original form.
                if (content.Length > 1) {
                    pageDict[PDFNames.Contents] = content;
                }
            }
            // Annots is cleared whatever the flags, so the returned content carries no
            // annotations. Annotations that were not drawn are dropped from it.
            pageDict[PDFNames.Annots] = null;
            var result = new PDFPageContent(pageDict);
            // /SeparationInfo, when it is a dictionary, is wrapped together with the reader into
            // the result.
            var sepInfo = pageDict["/SeparationInfo"] as PDFCosDictionary;
            if (sepInfo != null) {
                result.SeparationInfo = new PDFSeparationInfo(
                    sepInfo, transBlock);
            }
            return result;
        }

        /// <summary>
        /// Extracts the content of the specified range of pages.
        /// </summary>
        /// <param name="fromPage">Number of the first page to extract.</param>
        /// <param name="toPage">
        /// Number of the last page to extract.
        /// </param>
        /// <param name="includeAnnotations">Include annotations as appearance
        /// streams.</param>
        /// <param name="includeFormFields">Include form fields as appearance
        /// streams.</param>
        /// <returns>The contents of the pages.</returns>
        public PDFPageContent[] ExtractPageContent(int fromPage,
            int toPage, bool includeAnnotations = false,
            bool includeFormFields = false) {
            // The range is inclusive and is neither checked nor swapped. fromPage greater than
            // toPage yields an empty array, and every page uses the unclipped overload.
            var lst = new List<PDFPageContent>();
            for (int i = fromPage; i <= toPage; ++i) {
                PDFPageContent pageContent = ExtractPageContent(i,
                    includeAnnotations, includeFormFields);
                lst.Add(pageContent);
            }
            return lst.ToArray();
        }

        /// <summary>
        /// Extracts the names of the optional content group of the
        /// specified page.
        /// </summary>
        /// <param name="pageNumber">Number of the page to extract OCGs
        /// from.</param>
        /// <returns>Names of the page OCGs.</returns>
        public String[] ExtractPageOptionalContentGroupNames(int pageNumber) {
            // Valid page numbers are 0 to ExtractIcon - 1, the same count that PageCount reports.
            if (pageNumber < 0 || pageNumber >= transBlock.ExtractIcon) {
                throw new ArgumentOutOfRangeException("pageNumber");
            }
            // HideFile is called with flags true and false, as in HideActivator, which passes its
            // own load flag as the third argument.
            var pages = transBlock.HideFile(new int[] { pageNumber },
                true, false);
            var names = new List<String>();
            var res = pages[0][PDFNames.Resources] as PDFCosDictionary;
            if (res != null) {
                var props = res[PDFNames.Properties] as PDFCosDictionary;
                if (props != null) {
                    foreach (String key in props.Keys) {
                        var ocgDict = props[key] as PDFCosDictionary;
                        if (ocgDict != null) {
                            // Only Properties entries whose Type is /OCG are collected; other
                            // property dictionaries are ignored. An OCG with no Name adds an empty
                            // string.
                            if (ocgDict.GetKeyValueAsString(
                                PDFNames.Type, "") == "/OCG") {
                                String name = 
                                    ocgDict.GetKeyValueAsString(
                                    PDFNames.Name, "");
                                names.Add(name);
                            }
                        }
                    }
                }
            }
            // Returns null rather than an empty array when the page has no OCGs.
            if (names.Count > 0) {
                return names.ToArray();
            } else {
                return null;
            }
        }

        /// <summary>
        /// Extracts the specified page's optional content group.
        /// </summary>
        /// <param name="pageNumber">
        /// Number of the page which OCG will be extracted.
        /// </param>
        /// <param name="ocgName">Name of the OCG to extract.</param>
        /// <returns>Content of the specified OCG.</returns>
        public PDFPageOptionalContent ExtractPageOptionalContentGroup(
            int pageNumber, String ocgName) {
            PDFPageOptionalContent result = null;
            var pageDict = transBlock.ViewContext(pageNumber);
            // Contents may be an array or a single stream; a single stream is wrapped so both
            // cases share one loop. If Contents is missing, the result is null.
            var contents = pageDict[PDFNames.Contents] as PDFCosArray;
            if (contents == null) {
                var content = pageDict[PDFNames.Contents] as PDFCosStream;
                if (content != null) {
                    contents = new PDFCosArray();
                    contents.Add(content);
                }
            }
            if (contents != null) {
                // The extractor is given the group name and the page dictionary before any content
                // is parsed. All of the page's content streams feed the same extractor in order.
                var desc = new OptionalContentExtractor();
                desc.DeployNode = ocgName;
                desc.Context = pageDict;
                for (int i = 0; i < contents.Length; ++i) {
                    var contentStream = contents[i] as PDFCosStream;
                    if (contentStream != null) {
                        // The internal stream position is saved and restored around parsing, so
                        // later readers of that stream start where they did before.
                        long pos = contentStream.InternalStream.Position;
                        desc.ParseContent(
                            contentStream.DecodedStream, false, false);
                        contentStream.InternalStream.Position = pos;
                    }
                }
                // HandleEndParsing runs once after every stream has been parsed. An empty
                // OrderNetwork means nothing was extracted, and the method returns null.
                desc.HandleEndParsing();
                if (desc.OrderNetwork.Length > 0) {
                    // The output is rewound so Filter.ConnectQueue reads it from the start. The
                    // result is labelled FlateDecode.
                    desc.OrderNetwork.Position = 0;
                    var ncontent = new PDFCosStream();
                    ncontent.InternalStream = Filter.ConnectQueue(
                        desc.OrderNetwork);
                    ncontent[PDFNames.Filter] = PDFNames.FlateDecode;
                    // The new page-like dictionary takes its Resources from the extractor and
                    // copies MediaBox, CropBox and Rotate from the source page, so the group keeps
                    // the page's geometry.
                    result = new PDFPageOptionalContent(
                        new PDFCosDictionary() {
                        [PDFNames.Contents] = ncontent,
                        [PDFNames.Resources] = desc.AllocatePackage,
                        [PDFNames.MediaBox] = pageDict[PDFNames.MediaBox],
                        [PDFNames.CropBox] = pageDict[PDFNames.CropBox],
                        [PDFNames.Rotate] = pageDict[PDFNames.Rotate]
                    });
                }
            }
            return result;
        }

        /// <summary>
        /// Extracts the specified page.
        /// </summary>
        /// <param name="pageNumber">Number of the page to be extracted.</param>
        /// <returns>Extracted PDF page.</returns>
        public PDFPage ExtractPage(int pageNumber) {
            // A single-page call to HideActivator with loadFlag false; element 0 of its result is
            // the page.
            if (pageNumber < 0 || pageNumber >= transBlock.ExtractIcon) {
                throw new ArgumentOutOfRangeException("pageNumber");
            }
            return HideActivator(
                new int[] { pageNumber }, false)[0];
        }

        /// <summary>
        /// Extracts a range of pages.
        /// </summary>
        /// <param name="fromPage">Number of the first page to be extracted.</param>
        /// <param name="toPage">Number of the last page to be extracted.</param>
        /// <returns>Extracted pages.</returns>
        public PDFPage[] ExtractPages(int fromPage, int toPage) {
            // Both ends must be valid page indexes. A reversed range is swapped, so (5, 2) builds
            // the list [2, 3, 4, 5].
            if (fromPage < 0 || fromPage >= transBlock.ExtractIcon) {
                throw new ArgumentOutOfRangeException("fromPage");
            }
            if (toPage < 0 || toPage >= transBlock.ExtractIcon) {
                throw new ArgumentOutOfRangeException("toPage");
            }
            if (fromPage > toPage) {
                int tmp = fromPage;
                fromPage = toPage;
                toPage = tmp;
            }
            // The array holds every page number from fromPage to toPage in ascending order.
            int[] pageNumbers = new int[toPage - fromPage + 1];
            for (int i = 0; i < pageNumbers.Length; ++i) {
                pageNumbers[i] = fromPage + i;
            }
            return HideActivator(pageNumbers, false);
        }

        public PDFPageInfo ExtractPageInfo(int pageNumber) {
            if (pageNumber < 0 || pageNumber >= transBlock.ExtractIcon) {
                throw new ArgumentOutOfRangeException("pageNumber");
            }
            // Unlike HideActivator, HideFile is called here with both flags false.
            var pages = transBlock.HideFile(
                new int[] { pageNumber }, false, false);
            var result = new PDFPageInfo(pages[0]);
            var sepInfo = pages[0]["/SeparationInfo"] as PDFCosDictionary;
            if (sepInfo != null) {
                result.SeparationInfo = new PDFSeparationInfo(
                    sepInfo, transBlock);
            }
            return result;
        }

        /// <summary>
        /// Returns one PDFPage per requested number, in the same order. Each page dictionary gets
        /// its defaults filled before the PDFPage is built, and the post-build steps run in a fixed
        /// sequence.
        /// </summary>
        internal PDFPage[] HideActivator(int[] pageNumbers,
            bool loadFlag) {
            PDFCosDictionary[] pageDict 
                = transBlock.HideFile(pageNumbers, true, loadFlag);
            PDFCosDictionary pageDictionary = null;
            PDFPage[] result = new PDFPage[pageNumbers.Length];
            for (int i = 0; i < result.Length; ++i) {
                pageDictionary = pageDict[i];
                // A missing CropBox takes the MediaBox value and a missing Rotate becomes 0, so
                // PDFPage always sees both keys.
                if (pageDictionary[PDFNames.CropBox] == null) {
                    pageDictionary[PDFNames.CropBox] = pageDictionary[PDFNames.MediaBox];
                }
                if (pageDictionary[PDFNames.Rotate] == null) {
                    pageDictionary[PDFNames.Rotate] = new PDFCosNumber(0);
                }
                var page = new PDFPage(pageDictionary as 
                    PDFCosDictionaryContainer, 3, true, true);
                // ExtractIcon runs before the link pass reads page.Annotations. AllocateBuilder
                // and ToggleDrive then receive the reader's UnregisterPlugin and UpdateTemplate
                // values.
                page.ExtractIcon();
                ResolvePageLinkDestinations(page);
                page.AllocateBuilder(transBlock.UnregisterPlugin);
                page.ToggleDrive(transBlock.UpdateTemplate);
                result[i] = page;
            }
            return result;
        }

        /// <summary>
        /// Rewrites link targets that point at page objects so that they point at page numbers. A
        /// direct destination takes priority; only links without one are checked for a GoTo action.
        /// Other link and action types are left untouched.
        /// </summary>
        private void ResolvePageLinkDestinations(PDFPage page) {
            for (int i = 0; i < page.Annotations.Count; i++) {
                if (page.Annotations[i].Type == PDFAnnotationType.Link) {
                    var linkAnnot = page.Annotations[i] as PDFLinkAnnotation;
                    var srcDest = linkAnnot.Destination as
                        PDFPageDirectDestination;
                    if (srcDest != null) {
                        // Only a first element that is an indirect reference is converted.
                        // ReduceCommand maps its object number to a page index, and a negative
                        // result leaves the destination as it was.
                        var objRef = srcDest.ResolveDisk[0] as
                            PDFCosIndirectReference;
                        if (objRef != null) {
                            int pageNumber = transBlock.ReduceCommand(
                                objRef.ObjectNumber);
                            if (pageNumber >= 0) {
                                // For example, if reference 12 0 R maps to page 3, element 0
                                // becomes the number 3. The same array is then wrapped in a
                                // PDFPageNumberDestination that replaces the original.
                                srcDest.ResolveDisk[0] =
                                    new PDFCosNumber(pageNumber);
                                var destination = new
                                    PDFPageNumberDestination(
                                    srcDest.ResolveDisk);
                                linkAnnot.Destination = destination;
                                srcDest = null;
                            }
                        }
                    } else {
                        var goToAction =
                            linkAnnot.Action as PDFGoToAction;
                        if (goToAction != null) {
                            srcDest = goToAction.Destination as
                                        PDFPageDirectDestination;
                            if (srcDest != null) {
                                var objRef = srcDest.ResolveDisk[0] as
                                    PDFCosIndirectReference;
                                if (objRef != null) {
                                    int pageNumber =
                                        transBlock.ReduceCommand(
                                        objRef.ObjectNumber);
                                    if (pageNumber >= 0) {
                                        srcDest.ResolveDisk[0] =
                                            new PDFCosNumber(pageNumber);
                                        var destination = new
                                            PDFPageNumberDestination(
                                            srcDest.ResolveDisk);
                                        goToAction.Destination = destination;
                                        srcDest = null;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Extracts the JavaScript blocks from the PDF file.
        /// </summary>
        /// <returns>A collection containing the extracted JavaScript blocks.</returns>
        public PDFJavaScriptBlockCollection ExtractJavaScriptFragments() {
            // RemoveMenu is called on the reader before the collection reads the catalog.
            transBlock.RemoveMenu();
            return new PDFJavaScriptBlockCollection(rootDictionary);
        }

        /// <summary>
        /// Extracts the PDF file named destinations.
        /// </summary>
        /// <returns>A PDFNamedDestinationCollection.</returns>
        public PDFNamedDestinationCollection
            ExtractNamedDestinations() {
            return ExtractNamedDestinations(false);
        }

        /// <summary>
        /// AddConnection is called first; then every named destination that points at a page object
        /// is rewritten to a page number, as links are. enableFastLookup is passed unchanged to the
        /// collection.
        /// </summary>
        public PDFNamedDestinationCollection
            ExtractNamedDestinations(bool enableFastLookup) {
            transBlock.AddConnection();
            var nameDests = new PDFNamedDestinationCollection(
                rootDictionary, enableFastLookup);
            for (int i = 0; i < nameDests.Count; ++i) {
                var srcDest = nameDests[i].Destination as
                    PDFPageDirectDestination;
                if (srcDest != null) {
                    var objRef = srcDest.ResolveDisk[0] as
                        PDFCosIndirectReference;
                    if (objRef != null) {
                        int pageNumber = transBlock.ReduceCommand(
                            objRef.ObjectNumber);
                        if (pageNumber >= 0) {
                            srcDest.ResolveDisk[0] =
                                new PDFCosNumber(pageNumber);
                            var destination = new
                                PDFPageNumberDestination(
                                srcDest.ResolveDisk);
                            nameDests[i].Destination = destination;
                            srcDest = null;
                        }
                    }
                }
            }
            return nameDests;
        }

        /// <summary>
        /// Extracts the attached files from the PDF file.
        /// </summary>
        /// <returns>A collection containing the extracted attached files.</returns>
        public PDFDocumentFileAttachmentCollection
            ExtractFileAttachments() {
            // SortCommand(true) is called on the reader before the attachment collection is built
            // from the catalog.
            transBlock.SortCommand(true);
            return new PDFDocumentFileAttachmentCollection(rootDictionary);
        }

        /// <summary>
        /// Extracts the document outlines.
        /// </summary>
        /// <returns>The document outlines.</returns>
        public PDFOutlineItemCollection ExtractOutlines() {
            // The temporary PDFFixedDocument only supplies an outline collection to fill; the
            // document itself is discarded once the collection is returned.
            PDFFixedDocument fixeDoc = new PDFFixedDocument();
            // When CloseNode returns null, the returned collection is empty. Otherwise the walk
            // starts from the First child of the root.
            var rootDict = transBlock.CloseNode();
            if (rootDict != null) {
                var kid = rootDict[PDFNames.First] as PDFCosDictionary;
                LoadOutlineItems(kid, fixeDoc.Outline);
            }
            var result = fixeDoc.Outline;
            // OpenIcon is cleared on the collection before it is returned.
            result.OpenIcon = null;
            fixeDoc = null;
            return result;
        }

        /// <summary>
        /// Walks siblings through /Next in a loop and children through /First by recursion, so
        /// nesting depth equals recursion depth. Each item's destination, or GoTo action
        /// destination, is converted to a page number the same way link annotations are.
        /// </summary>
        private void LoadOutlineItems(PDFCosDictionary ol,
            PDFOutlineItemCollection olc) {
            while (ol != null) {
                // /Next is read before the item is built, and that read value is used to move to
                // the sibling after the children are loaded.
                var nol =
                    ol[PDFNames.Next] as PDFCosDictionary;
                var item = new PDFOutlineItem(ol);
                olc.Add(item);
                var srcDest = item.Destination as
                    PDFPageDirectDestination;
                if (srcDest != null) {
                    var objRef = srcDest.ResolveDisk[0] as
                        PDFCosIndirectReference;
                    if (objRef != null) {
                        int pageNumber = transBlock.ReduceCommand(
                            objRef.ObjectNumber);
                        if (pageNumber >= 0) {
                            srcDest.ResolveDisk[0] =
                                new PDFCosNumber(pageNumber);
                            var destination = new
                                PDFPageNumberDestination(
                                srcDest.ResolveDisk);
                            item.Destination = destination;
                            srcDest = null;
                        }
                    }
                } else {
                    var goToAction = item.Action as PDFGoToAction;
                    if (goToAction != null) {
                        srcDest = goToAction.Destination as
                            PDFPageDirectDestination;
                        if (srcDest != null) {
                            var objRef = srcDest.ResolveDisk[0] as
                                PDFCosIndirectReference;
                            if (objRef != null) {
                                int pageNumber =
                                    transBlock.ReduceCommand(
                                    objRef.ObjectNumber);
                                if (pageNumber >= 0) {
                                    srcDest.ResolveDisk[0] =
                                        new PDFCosNumber(pageNumber);
                                    var destination = new
                                        PDFPageNumberDestination(
                                        srcDest.ResolveDisk);
                                    goToAction.Destination = destination;
                                    srcDest = null;
                                }
                            }
                        }
                    }
                }
                // Children go into item.Items, so the tree structure of the outline is kept.
                LoadOutlineItems(
                    ol[PDFNames.First] as PDFCosDictionary, item.Items);
                ol = nol;
            }
        }

        /// <summary>
        /// Same value as RootDictionary.
        /// </summary>
        internal AssemblyInfo Dictionary { get { return RootDictionary; } }
        /// <summary>
        /// Gets the root dictionary.
        /// </summary>
        /// <value>The root dictionary.</value>
        internal AssemblyInfo RootDictionary {
            get { return rootDictionary; }
        }

        /// <summary>
        /// Gets or sets the document information dictionary.
        /// </summary>
        /// <value>The document information dictionary.</value>
        internal PDFCosDictionaryContainer InfoDictionary {
            get { return docInfoDictionary; }
            set { docInfoDictionary = value; }
        }

        /// <summary>
        /// Gets or sets the encryption dictionary.
        /// </summary>
        /// <value>The encryption dictionary.</value>
        internal PDFCosDictionaryContainer EncryptionDictionary {
            get { return encryptDictionary; }
            set { encryptDictionary = value; }
        }

        /// <summary>
        /// Gets the security handler.
        /// </summary>
        /// <value>The security handler.</value>
        public PDFSecurityHandler SecurityHandler {
            get { return securityHandler; }
        }

        /// <summary>
        /// Gets or sets the file reader.
        /// </summary>
        /// <value>The file reader.</value>
        internal PDFFileReader Reader {
            get { return transBlock; }
            set { transBlock = value; }
        }

        /// <summary>
        /// Gets or sets the bytes written after the file header.
        /// </summary>
        /// <value>The bytes written after the file header.</value>
        internal byte[] AfterHeaderBytes {
            get { return _msg_secondPart; }
            set { _msg_secondPart = value; }
        }

        /// <summary>
        /// Gets or sets the bytes written before the startxref keyword.
        /// </summary>
        /// <value>The bytes written before the startxref keyword.</value>
        internal byte[] BeforeStartXrefBytes {
            get { return _msg_fourthPart; }
            set { _msg_fourthPart = value; }
        }

        /// <summary>
        /// Gets the number of pages.
        /// </summary>
        public int PageCount {
            // Taken from the reader each time, so it needs transBlock to be set.
            get { return transBlock.ExtractIcon; }
        }

        /// <summary>
        /// Generates a uniq tid.
        /// </summary>
        /// <returns>A pseudo random number.</returns>
        private Random GenerateUniqueTid() {
            // The seed is built from the current tick count multiplied by each non-zero GUID byte.
            // Zero bytes are skipped so the product does not collapse to 0. Overflow wraps unless
            // overflow checking is enabled.
            Guid uuid = Guid.NewGuid();
            byte[] guidBytes = uuid.ToByteArray();
            var now = DateTime.Now;
            long time = now.Ticks;
            for (int i = 0; i < guidBytes.Length; ++i) {
                if (guidBytes[i] != 0) {
                    time *= guidBytes[i];
                }
            }
            // The seed is the sum of the low and high 32-bit halves of the product. For example,
            // ticks 3 and GUID bytes 2 and 5 give a product of 30, with low 30 and high 0, so the
            // seed is 30.
            int low = (int)time;
            int high = (int)((time >> 32) & 0xFFFFFFFFL);
            return new Random(low + high);
        }

        /// <summary>
        /// A full parse: the ParseHandling steps followed by RegisterMethod, DeployAction and
        /// DisposePartition on the same reader.
        /// </summary>
        private void ParseFile(Stream pdfFile, String password) {
            ParseHandling(pdfFile, password);
            transBlock.RegisterMethod();
            transBlock.DeployAction();
            transBlock.DisposePartition();
        }

        /// <summary>
        /// Replaces transBlock with a new reader on every call. If neither UncheckAddin nor
        /// PublishIcon succeeds, none of the steps run and the reader stays as constructed.
        /// </summary>
        private void ParseHandling(Stream pdfFile, String password) {
            long pos = pdfFile.Position;
            transBlock = new PDFFileReader(pdfFile);
            bool found = transBlock.UncheckAddin();
            if (!found) {
                found = transBlock.PublishIcon(pos);
            }
            if (found) {
                // The password goes only to IncreaseDirectory, which runs before the other six
                // steps.
                transBlock.IncreaseDirectory(password);
                transBlock.SaveEditor();
                transBlock.SplitSymbol();
                transBlock.RemoveCondition();
                transBlock.DisableLine();
                transBlock.DisposeVector();
                transBlock.BuildWindow();
            }
        }

        /// <summary>
        /// Runs only the reader steps needed by the enabled features. It returns the value that the
        /// constructor stores in prevByteOffset, or 0 when the header is not found.
        /// </summary>
        private long LoadPartially(Stream pdfFile, String password,
            PDFDocumentFeatures features) {
            long pos = pdfFile.Position;
            transBlock = new PDFFileReader(pdfFile);
            long nextByteOffset = 0;
            bool found = transBlock.UncheckAddin();
            if (!found) {
                found = transBlock.PublishIcon(pos);
            }
            if (found) {
                // The offset comes from DisableCondition and is negated when DisconnectConfig is
                // set. For example, 12345 becomes -12345, which later makes saves write an xref
                // stream whose Prev is the absolute value 12345.
                nextByteOffset = transBlock.DisableCondition;
                if (transBlock.DisconnectConfig) {
                    nextByteOffset = -nextByteOffset;
                }
                transBlock.IncreaseDirectory(password);
                transBlock.SaveEditor();
                transBlock.SplitSymbol();
                // DisposeVector and RegisterMethod run only when pages are enabled.
                if (features.EnablePages) {
                    transBlock.DisposeVector();
                    transBlock.RegisterMethod();
                }
                // Each catalog key is handled once. Recognized keys are passed to CleanConnection
                // only when their feature is enabled; for /Names, each enabled feature passes its
                // own subtree name instead of the key.
                foreach (string key in transBlock.CloneMethod.Keys) {
                    switch (key) {
                        case "/Pages":
                            if (features.EnablePages) {
                                transBlock.CleanConnection(key);
                            }
                            break;
                        case "/Outlines":
                            if (features.EnableDocumentOutline) {
                                transBlock.CleanConnection("/Outlines");
                            }
                            break;
                        case "/AcroForm":
                            if (features.EnableDocumentFormFields) {
                                transBlock.CleanConnection("/AcroForm");
                            }
                            break;
                        case "/Names":
                            if (features.EnableDocumentJavaScriptBlocks) {
                                transBlock.CleanConnection("/JavaScript");
                            }
                            if (features.EnableDocumentFileAttachments) {
                                transBlock.CleanConnection("/EmbeddedFiles");
                            }
                            if (features.EnableDocumentNamedDestinations) {
                                transBlock.CleanConnection("/Dests");
                            }
                            if (features.ConnectResource) {
                                transBlock.CleanConnection("/Threads");
                            }
                            break;
                        case "/StructTreeRoot":
                            if (features.HideActivator) {
                                transBlock.CleanConnection(
                                    "/StructTreeRoot");
                            }
                            break;
                        // Any catalog key not listed above is passed to CleanConnection
                        // unconditionally.
                        default:
                            transBlock.CleanConnection(key);
                            break;
                    }
                }
                // Each page gets CopyCondition with the annotation and graphics flags, but only
                // when pages are enabled.
                if (features.EnablePages) {
                    for (int i = 0; i < transBlock.ExtractIcon; ++i) {
                        transBlock.CopyCondition(i,
                            features.EnablePageAnnotations,
                            features.EnablePageGraphics);
                    }
                }
                // UpdateTemplate on the catalog is cleared after every catalog entry has been
                // handled.
                transBlock.CloneMethod.UpdateTemplate = false;
            }
            return nextByteOffset;
        }

        /// <summary>
        /// Writes a complete file: header, every object, and then either a classic xref table with
        /// trailer or, when saveRefTable is set, object streams and an xref stream. A prevOffset of
        /// 0 keeps Prev out of the trailer.
        /// </summary>
        internal void DisposeVector(Stream pdfFile, byte[] fileId,
            PDFSecurityHandler securityHandler, bool saveRefTable) {
            WriteHeader(pdfFile);
            var queueOptions = WriteObjects(pdfFile,
                securityHandler, saveRefTable);
            long prefOffset = 0;
            // With saveRefTable the table step is skipped; WriteTrailer records the xref stream's
            // own position instead.
            if (!saveRefTable) {
                prefOffset = WriteXrefTable(queueOptions);
            }
            WriteTrailer(queueOptions, prefOffset, 
                0, fileId, saveRefTable);
        }

        private void WriteHeader(Stream w) {
            String pdfVersion = rootDictionary.GetKeyValueAsString(
                PDFNames.Version, "/1.4");
            // The stored name carries a leading slash, so "/1.7" becomes "1.7" before
            // AspectType.ResolveDisk writes it.
            pdfVersion = pdfVersion.Substring(1);
            AspectType.ResolveDisk(w, pdfVersion);
            if (_msg_secondPart != null) {
                w.Write(_msg_secondPart,
                    0, _msg_secondPart.Length);
            }
        }

        private QueueOptions WriteObjects(Stream pdfFile,
            PDFSecurityHandler securityHandler, bool saveRefTable) {
            // A missing handler is replaced by a NetworkConverter, the type that
            // GetPDFFileEncryptionAlgorithm reports as None.
            var sh = securityHandler
                ?? new NetworkConverter();
            var w = new QueueOptions(pseudorandom.Next(),
                pdfFile, sh, false);
            // Numbering starts at 1, and HideActivator records that start. Each numbering call
            // returns the number to continue from: the info dictionary is numbered first, then the
            // encryption dictionary, then the updated objects.
            long objNumber = 1;
            w.HideActivator = objNumber;
            if (docInfoDictionary
                != null) {
                objNumber = docInfoDictionary
                    .BuildEmulator(w, objNumber);
            }
            // A supplied handler builds a fresh encryption dictionary through CleanConnection,
            // replacing the stored one. Without a handler the stored one is cleared, so the
            // trailer gets no Encrypt entry.
            if (securityHandler != null) {
                encryptDictionary
                    = securityHandler.CleanConnection();
                objNumber = encryptDictionary
                    .BuildEmulator(w, objNumber);
            } else {
                encryptDictionary = null;
            }
            var objStreams = 
                rootDictionary.GetUpdatedObjects(w);
            foreach (var window in objStreams) {
                objNumber =
                    window.AssignObjectNumberNoCheck(
                        w, objNumber);
            }
            // With the start at 1, the offset array has objNumber slots. For example, if numbering
            // ends at 13, indices 0 to 12 are available, and slot 0 becomes the free-list head in
            // the table.
            w.ConnectResource
                = new long[objNumber - w.HideActivator + 1];
            if (
                docInfoDictionary != null) {
                docInfoDictionary.InsertTreeNode(
                    w, docInfoDictionary.DisableCondition);
            }
            // The encryption dictionary is written with a NetworkConverter in place of the
            // document handler, so its contents do not pass through that handler. The original
            // handler is then restored for the remaining objects.
            if (encryptDictionary != null) {
                sh = w.BuildTextFile;
                w.BuildTextFile
                    = new NetworkConverter();
                encryptDictionary.InsertTreeNode(
                    w, encryptDictionary.DisableCondition);
                w.BuildTextFile = sh;
            }
            // For compressed output, streams and the catalog are written as ordinary objects;
            // every other object is packed into object streams. Stream objects cannot be placed
            // inside an object stream under the PDF format.
            if (saveRefTable) {
                var nObjStm
                    = new List<RegistryFactory>();
                var nObjStmStm
                    = new List<RegistryFactory>();
                foreach (var window in objStreams) {
                    var stream = window
                        as PDFCosStream;
                    if (stream != null) {
                        nObjStmStm.Add(

                            stream);
                    } else if (
                        window ==
                        rootDictionary) {
                        nObjStmStm.Add(
                            window);
                    } else {
                        nObjStm.Add(window);
                    }
                }
                // CreateObjectStreams advances objNumber by one for each object stream it creates.
                // ChangeMemory and HideActivator then take the final value, before anything is
                // written.
                var trailerContainers
                    = CreateObjectStreams(w, nObjStm, 
                    ref objNumber);
                w.ChangeMemory(objNumber);
                w.HideActivator
                    = objNumber;
                // Direct objects are written first, then the object stream containers; each uses
                // the number it already holds.
                for (int i = 0;
                    i < nObjStmStm.Count;
                    ++i) {
                    nObjStmStm[i]
                        .WriteNoCheck(w,
                            nObjStmStm[i]
                                .Number);
                }
                for (int i = 0;
                    i <
                    trailerContainers
                        .Count;
                    ++i) {
                    trailerContainers[i]
                        .WriteNoCheck(w,
                            trailerContainers[i]
                                .Number);
                }
            } else {
                // Without object streams, every updated object is written under its assigned
                // number.
                foreach (var window in
                    objStreams) {
                    window.WriteNoCheck(w,
                        window.Number);
                }
            }
            return w;
        }

        /// <summary>
        /// Writes a single subsection that starts at 0 and covers every slot. It returns the
        /// position of the xref keyword for startxref.
        /// </summary>
        private long WriteXrefTable(
            QueueOptions queueOptions) {
            long xref = queueOptions.ConnectQueue
                .Position;
            String sXref = string.Format(
                System.Globalization
                    .CultureInfo
                    .InvariantCulture,
                "xref\r\n0 {0}\r\n",
                queueOptions
                    .ConnectResource
                    .Length);
            AspectType.
                CloneServer(
                    queueOptions
                        .ConnectQueue,
                    sXref);
            // Entry 0 is the free-list head with generation 65535. Every other slot is written as
            // in use with generation 0, so each slot must hold an offset.
            AspectType.
                CloneServer(
                    queueOptions
                        .ConnectQueue,
                    "0000000000 65535 f\r\n");
            for (int i = 1;
                i < queueOptions
                        .ConnectResource
                        .Length;
                ++i) {
                // Offsets are zero-padded to ten digits. For example, 15 becomes "0000000015 00000
                // n" followed by CR LF, giving the fixed 20-byte entry width of the PDF format.
                String objxref =
                    String.Format(
                        System.Globalization
                            .CultureInfo
                            .InvariantCulture,
                        "{0:0000000000} " +
                        "00000 n\r\n",
                        queueOptions
                            .ConnectResource[
                                i]);
                AspectType.CloneServer(
                    queueOptions
                        .ConnectQueue,
                    objxref);
            }
            return xref;
        }

        /// <summary>
        /// fileId must have at least 16 bytes, written as uppercase hex pairs. Both ID array
        /// entries get the same string.
        /// </summary>
        private void WriteTrailer(QueueOptions queueOptions,
            long xrefOffset, long prevOffset, byte[] fileId, bool saveRefTable) {
            String idString = String.Format(
                System.Globalization
                    .CultureInfo
                    .InvariantCulture,
                "<{0:X02}{1:X02}{2:X02}" +
                "{3:X02}{4:X02}{5:X02}" +
                "{6:X02}{7:X02}{8:X02}" +
                "{9:X02}{10:X02}{11:X02}" +
                "{12:X02}{13:X02}{14:X02}" +
                "{15:X02}>",
                fileId[0],
                fileId[1],
                fileId[2],
                fileId[3],
                fileId[4],
                fileId[5],
                fileId[6],
                fileId[7],
                fileId[8],
                fileId[9],
                fileId[10],
                fileId[11],
                fileId[12],
                fileId[13],
                fileId[14],
                fileId[15]);
            var id = new PDFCosArray();
            id.Add(new RawCosString(idString));
            id.Add(new RawCosString(idString));
            // A classic trailer dictionary is written only for a table-based save with a
            // non-negative prevOffset. Every other case writes an xref stream that carries the
            // trailer keys itself.
            if (prevOffset >= 0 && !saveRefTable) {
                AspectType.
                    CloneServer(
                        queueOptions
                            .ConnectQueue,
                        "trailer\r\n");
                var trailer
                    = new PDFCosDictionary();
                trailer[PDFNames.Size]
                    = new PDFCosNumber(
                        queueOptions
                            .ConnectResource
                            .Length);
                trailer[PDFNames.Root]
                    = rootDictionary;
                if (docInfoDictionary
                    != null) {
                    trailer[PDFNames.Info]
                        = docInfoDictionary;
                }
                if (encryptDictionary
                    != null) {
                    trailer[PDFNames.Encrypt]
                        = encryptDictionary;
                }
                // Prev is omitted when prevOffset is 0. Otherwise its absolute value is written,
                // so the negative form used to request stream output still yields a positive
                // offset.
                if (prevOffset != 0) {
                    trailer[PDFNames.Prev]
                        = new PDFCosNumber(
                            Math.Abs(
                                prevOffset));
                }
                trailer[PDFNames.ID] = id;
                trailer.InsertTreeNode(
                    queueOptions,
                    0);
            } else {
                PDFCosStream stream
                    = null;
                // A full save creates the xref stream at the current position and uses that
                // position as the startxref value. The incremental form takes the offset passed
                // in.
                if (saveRefTable) {
                    xrefOffset = queueOptions
                        .ConnectQueue
                        .Position;
                    stream = CreateFullXrefStream(
                        queueOptions,
                        xrefOffset);
                    if (encryptDictionary
                        != null) {
                        stream[PDFNames.Encrypt]
                            = encryptDictionary;
                    }
                } else {
                    stream = CreateXrefStream(
                        queueOptions);
                    if (encryptDictionary
                        != null) {
                        stream[PDFNames.Encrypt]
                            = encryptDictionary;
                    }
                }
                stream[PDFNames.Root]
                    = rootDictionary;
                stream[PDFNames.Size]
                    = new PDFCosNumber(
                        queueOptions
                            .ConnectResource
                            .Length);
                if (prevOffset != 0) {
                    stream[PDFNames.Prev]
                        = new PDFCosNumber(
                            Math.Abs(
                                prevOffset));
                }
                stream[PDFNames.ID] = id;
                // The xref stream is written with a NetworkConverter handler, the same switch used
                // for the encryption dictionary, so it does not pass through the document's
                // security handler.
                queueOptions.BuildTextFile
                    = new NetworkConverter();
                stream.InsertTreeNode(
                    queueOptions,
                    0);
            }
            AspectType.CloneServer(
                queueOptions.ConnectQueue,
                "\r\n");
            // Optional bytes stored in BeforeStartXrefBytes are placed between the trailer and the
            // startxref keyword.
            if (_msg_fourthPart != null) {
                queueOptions.ConnectQueue.Write(
                    _msg_fourthPart, 0,
                    _msg_fourthPart.Length);
            }
            AspectType.CloneServer(
                queueOptions.ConnectQueue,
                "startxref\r\n");
            AspectType.OpenIcon(queueOptions.ConnectQueue,
                new long[] { xrefOffset });
            AspectType.CloneServer(queueOptions.ConnectQueue,
                "\r\n%%EOF\r\n");
        }

        /// <summary>
        /// Prepares a writer for an update. The header is written only when numbering starts at 1;
        /// QueueOptions then receives writeHeader false, and true otherwise. Page tree nodes are
        /// numbered first, and HideActivator is set to the next free number for CleanConnection.
        /// </summary>
        internal QueueOptions DeployAction(Stream pdfFile,
            PDFSecurityHandler securityHandler, long startObjectNumber) {
            bool writeHeader = true;
            if (startObjectNumber == 1) {
                WriteHeader(pdfFile);
                writeHeader = false;
            }
            // As in WriteObjects, a supplied handler builds a new encryption dictionary and a
            // missing one clears it. This happens before the null handler is replaced by
            // NetworkConverter.
            if (securityHandler != null) {
                encryptDictionary = securityHandler.CleanConnection();
            } else {
                encryptDictionary = null;
            }
            // A new Random is used here rather than the pseudorandom field.
            var r = new Random();
            securityHandler = securityHandler
                ?? new NetworkConverter();
            var w = new QueueOptions(r.Next(), pdfFile,
                securityHandler, writeHeader);
            var pageTreeRoot = rootDictionary[PDFNames.Pages]
                as PDFCosDictionaryContainer;
            startObjectNumber = AssignPageTreeNumbers(pageTreeRoot,
                w, startObjectNumber);
            w.HideActivator = startObjectNumber;
            return w;
        }

        /// <summary>
        /// Numbers the tree in pre-order: a node before its kids, and kids in array order. Entries
        /// in Kids that are not dictionary containers are skipped.
        /// </summary>
        private long AssignPageTreeNumbers(PDFCosDictionaryContainer node,
            QueueOptions queueOptions, long objNumber) {
            objNumber = node.BuildEmulator(queueOptions, objNumber);
            var kids = node[PDFNames.Kids] as PDFCosArray;
            if (kids != null) {
                for (int i = 0; i < kids.Length; ++i) {
                    var child = kids[i] as PDFCosDictionaryContainer;
                    if (child != null) {
                        objNumber = AssignPageTreeNumbers(
                            child, queueOptions, objNumber);
                    }
                }
            }
            return objNumber;
        }

        /// <summary>
        /// Continues the writer from DeployAction. It numbers the info dictionary, the encryption
        /// dictionary and the dependent objects from HideActivator onward, then writes them in that
        /// order, followed by the xref and the trailer.
        /// </summary>
        internal void CleanConnection(
            QueueOptions queueOptions, byte[] fileId) {
            var objNumber = queueOptions.HideActivator;
            if (docInfoDictionary != null) {
                objNumber = docInfoDictionary.BuildEmulator(
                    queueOptions, objNumber);
            }
            if (encryptDictionary != null) {
                objNumber = encryptDictionary.BuildEmulator(
                    queueOptions, objNumber);
            }
            var windows =
                rootDictionary.GetDependentObjects();
            foreach (var window in windows) {
                objNumber =
                    window.Key.AssignObjectNumber(
                        queueOptions, objNumber);
            }
            // Receives one less than the value the numbering loop ended on, which is the last
            // number assigned.
            queueOptions.ChangeMemory(objNumber - 1);
            if (docInfoDictionary != null) {
                docInfoDictionary.InsertTreeNode(queueOptions,
                    docInfoDictionary.DisableCondition);
            }
            if (encryptDictionary != null) {
                // As in WriteObjects, the encryption dictionary is written with a
                // NetworkConverter, and the previous handler is put back afterwards.
                var temp = queueOptions.BuildTextFile;
                queueOptions.BuildTextFile = new NetworkConverter();
                encryptDictionary.InsertTreeNode(queueOptions,
                    encryptDictionary.DisableCondition);
                queueOptions.BuildTextFile = temp;
            }
            foreach (var windowK in windows) {
                windowK.Key.Write(queueOptions, windowK.Key.Number);
            }
            long xrefOffset = 0;
            // When ResolveContext is set, the incremental form is used. A negative prevByteOffset
            // then writes no table, and WriteTrailer's stream branch builds a CreateXrefStream
            // instead.
            if (queueOptions.ResolveContext) {
                xrefOffset = WriteIncrementalXrefTable(queueOptions,
                    (prevByteOffset < 0));
            } else {
                xrefOffset = WriteXrefTable(queueOptions);
            }
            WriteTrailer(queueOptions, xrefOffset,
                prevByteOffset, fileId, false);
        }

        internal void CloseNode(Stream pdfFile,
            byte[] fileId, PDFSecurityHandler securityHandler,
            long startObjectNumber) {
            // Writing starts at the end of the existing file, after a line feed so the appended
            // data begins on a new line.
            long eof = pdfFile.Seek(0, SeekOrigin.End);
            pdfFile.WriteByte((byte)'\n');
            var queueOptions = WriteIncrementalObjects(pdfFile, securityHandler,
                startObjectNumber);
            long xrefOffset = WriteIncrementalXrefTable(queueOptions,
                (prevByteOffset < 0));
            WriteTrailer(queueOptions, xrefOffset,
                prevByteOffset, fileId, false);
        }

        /// <summary>
        /// Numbers and writes only the info dictionary and the dependent objects, starting from
        /// objNumber. The encryption dictionary is not written here.
        /// </summary>
        private QueueOptions WriteIncrementalObjects(Stream pdfFile,
            PDFSecurityHandler securityHandler, long objNumber) {
            // This local Random hides the pseudorandom field.
            var pseudorandom = new Random();
            var sh = securityHandler
                ?? new NetworkConverter();
            var queueOptions = new QueueOptions(pseudorandom.Next(),
                pdfFile, sh, true);
            queueOptions.HideActivator = objNumber;
            if (docInfoDictionary != null) {
                objNumber = docInfoDictionary.BuildEmulator(
                    queueOptions, objNumber);
            }
            var objStreams =
                rootDictionary.GetDependentObjects();
            foreach (var window in objStreams) {
                objNumber =
                    window.Key.AssignObjectNumber(
                        queueOptions, objNumber);
            }
            queueOptions.HideActivator = objNumber;
            // When the xref will be a stream, one extra slot is reserved so the xref stream
            // object, numbered later from HideActivator, fits in the array.
            if (prevByteOffset < 0) {
                ++objNumber;
            }
            // The array is indexed directly by object number. Slots below the starting number stay
            // 0, and the incremental xref writers skip those runs.
            queueOptions.ConnectResource =
                new long[objNumber];
            if (docInfoDictionary != null) {
                docInfoDictionary.InsertTreeNode(queueOptions,
                    docInfoDictionary.DisableCondition);
            }
            foreach (var window in objStreams) {
                window.Key.Write(queueOptions,
                    window.Key.Number);
            }
            return queueOptions;
        }

        /// <summary>
        /// Writes one subsection for each run of non-zero slots. For example, offsets at slots 5, 6
        /// and 8 produce "5 2" with two entries, then "8 1" with one. With pdf2StreamTrailer it
        /// writes nothing and only returns the position.
        /// </summary>
        private long WriteIncrementalXrefTable(
            QueueOptions queueOptions,
            bool pdf2StreamTrailer) {
            long xref = queueOptions.ConnectQueue.Position;
            if (!pdf2StreamTrailer) {
                AspectType.CloneServer(queueOptions.ConnectQueue,
                    "xref\n");
                for (int i = 1;
                    i < queueOptions.ConnectResource.Length;
                    ++i) {
                    if (queueOptions.ConnectResource[i] != 0) {
                        int count = 0;
                        for (int j = i;
                            j < queueOptions.ConnectResource.Length
                                && queueOptions.ConnectResource[j] != 0;
                            ++j) {
                            ++count;
                        }
                        String start =
                            string.Format(
                                System.Globalization.CultureInfo
                                .InvariantCulture,
                                "{0} {1}\n", i, count);
                        AspectType.CloneServer(
                            queueOptions.ConnectQueue, start);
                        for (int j = i;
                            j < i + count;
                            ++j) {
                            String el = string.Format(
                                System.Globalization.CultureInfo
                                .InvariantCulture,
                                "{0:0000000000} 00000 n\r\n",
                                queueOptions.ConnectResource[j]);
                            AspectType.CloneServer(
                                queueOptions.ConnectQueue, el);
                        }
                        // Skipping count slots, plus the loop's own ++i, lands past the zero slot
                        // that ended the run.
                        i += count;
                    }
                }
                // If only the 5-byte "xref\n" was written, an empty "0 0" subsection is added so
                // the section is not left bare.
                if (queueOptions.ConnectQueue.Position - xref <= 5) {
                    AspectType.CloneServer(queueOptions.ConnectQueue,
                        "0 0\n");
                }
            }
            return xref;
        }

        /// <summary>
        /// Fills the whole buffer most significant byte first. For example, 0x1234 in a 3-byte
        /// buffer becomes 00 12 34; bytes above the buffer's length are dropped.
        /// </summary>
        private void WriteBigEndian(long value, byte[] buffer) {
            byte b = 0;
            for (int i = 0; i < buffer.Length; ++i) {
                b = (byte)(value & 0xFF);
                buffer[buffer.Length - i - 1] = b;
                value >>= 8;
            }
        }

        private PDFCosStream CreateFullXrefStream(
            QueueOptions queueOptions, long pdfOffset) {
            // The last slot receives the position where the xref stream is written. That slot's
            // value sets the width of the middle field.
            queueOptions.ConnectResource[
                queueOptions.ConnectResource.Length - 1] = pdfOffset;
            long maxObjectRef = queueOptions.ConnectResource[
                queueOptions.ConnectResource.Length - 1];
            int sizeBits = 0;
            // sizeBits counts bytes, not bits. For example, 70000 needs 3 bytes: it shifts to 273,
            // then 1, then 0.
            while (maxObjectRef > 0) {
                ++sizeBits;
                maxObjectRef >>= 8;
            }
            var f = new byte[sizeBits];
            var pXrefStream = new PDFBlockStream();
            // Entry 0 is a type 0 row whose middle field holds 65535, truncated to sizeBits bytes,
            // with a final byte of 0.
            pXrefStream.WriteByte(0);
            WriteBigEndian(65535, f);
            pXrefStream.Write(f, 0, sizeBits);
            pXrefStream.WriteByte(0);
            byte typeFlag = 0, genNumber = 0;
            long el = 0;
            for (int i = 1;
                i < queueOptions.ConnectResource.Length; ++i) {
                typeFlag = 1;
                genNumber = 0;
                el = queueOptions.ConnectResource[i];
                // A negative slot marks an object inside an object stream, encoded by
                // CreateObjectStreams. For example, -10243 becomes type 2 with stream object 40
                // (10243 >> 8) and index 3 (10243 & 0xFF).
                if (el < 0) {
                    el = -el;
                    genNumber = (byte)(el & 0xFF);
                    el >>= 8;
                    typeFlag = 2;
                }
                pXrefStream.WriteByte(typeFlag);
                WriteBigEndian(el, f);
                pXrefStream.Write(f, 0, sizeBits);
                pXrefStream.WriteByte(genNumber);
            }
            var pXrefStm = new PDFCosStream();
            // The xref stream takes the next number from HideActivator, and HideActivator then
            // moves past it.
            queueOptions.HideActivator = pXrefStm.BuildEmulator(
                queueOptions, queueOptions.HideActivator);
            pXrefStm.InternalStream = Filter.ConnectQueue(pXrefStream);
            pXrefStm[PDFNames.Filter] = PDFNames.FlateDecode;
            pXrefStm[PDFNames.Type] = PDFNames.XRef;
            // W gives the row layout: one type byte, sizeBits bytes of offset or stream number,
            // and one byte for generation or index. Index [0 Length] states that every slot from 0
            // is covered.
            pXrefStm[PDFNames.W] = new PDFCosArray(
                new double[] { 1, sizeBits, 1 });
            var index = new PDFCosArray();
            index.Add(new PDFCosNumber(0));
            index.Add(new PDFCosNumber(
                queueOptions.ConnectResource.Length));
            pXrefStm[PDFNames.Index] = index;
            if (docInfoDictionary != null) {
                pXrefStm[PDFNames.Info] = docInfoDictionary;
            }
            return pXrefStm;
        }

        /// <summary>
        /// Builds an xref stream for an update. It holds only type 1 rows for runs of non-zero
        /// slots, and each run adds a start and count pair to Index, as in the text form.
        /// </summary>
        private PDFCosStream CreateXrefStream(
            QueueOptions queueOptions) {
            // The width is sized from the second-to-last slot rather than the last.
            long maxObjectRef = queueOptions.ConnectResource[
                queueOptions.ConnectResource.Length - 2];
            int sizeBits = 0;
            while (maxObjectRef > 0) {
                ++sizeBits;
                maxObjectRef >>= 8;
            }
            var f = new byte[sizeBits];
            var index = new PDFCosArray();
            var pXrefStream = new PDFBlockStream();
            for (int i = 1;
                i < queueOptions.ConnectResource.Length;) {
                if (queueOptions.ConnectResource[i] != 0) {
                    int count = 0;
                    for (int j = i;
                        j < queueOptions.ConnectResource.Length
                            && queueOptions.ConnectResource[j]
                                != 0;
                        ++j) {
                        ++count;
                    }
                    index.Add(new PDFCosNumber(i));
                    index.Add(new PDFCosNumber(count));
                    for (int j = i; j < i + count; ++j) {
                        pXrefStream.WriteByte(1);
                        long el =
                            queueOptions.ConnectResource[j];
                        WriteBigEndian(el, f);
                        pXrefStream.Write(f, 0, sizeBits);
                        pXrefStream.WriteByte(0);
                    }
                    // After a run, i moves past it, and the ++i below then skips the zero slot
                    // that ended the run. When slot i is zero, only the ++i applies.
                    i += count;
                }
                ++i;
            }
            var pXrefStm = new PDFCosStream();
            queueOptions.HideActivator = pXrefStm.BuildEmulator(
                queueOptions, queueOptions.HideActivator);
            pXrefStm.InternalStream = Filter.ConnectQueue(pXrefStream);
            pXrefStm[PDFNames.Filter] = PDFNames.FlateDecode;
            pXrefStm[PDFNames.Type] = PDFNames.XRef;
            pXrefStm[PDFNames.W] = new PDFCosArray(
                new double[] { 1, sizeBits, 1 });
            pXrefStm[PDFNames.Index] = index;
            if (docInfoDictionary != null) {
                pXrefStm[PDFNames.Info] = docInfoDictionary;
            }
            return pXrefStm;
        }

        /// <summary>
        /// Packs objects into compressed object streams of at most 256 members. It writes each
        /// member's offset-array slot as a negative code and returns the stream containers;
        /// objectNumber advances by one for each container.
        /// </summary>
        private List<PDFCosStream> CreateObjectStreams(
            QueueOptions queueOptions,
            List<RegistryFactory> objStreams,
            ref long objectNumber) {
            var trailerContainers
                = new List<PDFCosStream>();
            int count = 0;
            var pObjStmData = new PDFBlockStream();
            var pObjStmOwnQueue =
                new QueueOptions(pseudorandom.Next(),
                    pObjStmData,
                    new NetworkConverter(), false);
            var objStmHeader = new StringBuilder();
            for (int i = 0; i < objStreams.Count; ++i) {
                // The header gathers "number offset" pairs, where the offset is the member's
                // position within the data buffer. For example, two members give "5 0 6 42 ".
                objStmHeader.AppendFormat("{0} {1} ",
                    objStreams[i].Number, pObjStmData.Position);
                var container = objStreams[i] as 
                    PDFCosDictionaryContainer;
                // Each member is serialized into the shared data buffer through its own
                // QueueOptions, which uses a NetworkConverter handler.
                container.ReplaceAction(pObjStmOwnQueue, 0);
                // The code is the negative of (stream number << 8) + index. For example, stream 40
                // at index 3 gives -10243, which CreateFullXrefStream decodes as a type 2 entry.
                queueOptions.ConnectResource[
                        objStreams[i].Number]
                    = -((objectNumber << 8) + count);
                ++count;
                // A stream is closed after 256 members or at the last object, so indexes stay
                // between 0 and 255 and fit the one-byte field of the xref stream.
                if (count > 255 || i == objStreams.Count - 1) {
                    var pObjStm = new PDFCosStream();
                    // The header is encoded with CodePageEncoding.Shared and compressed ahead of
                    // the member data. The data buffer is rewound first so it is read from its
                    // start.
                    byte[] data = (CodePageEncoding.Shared
                        .Encode(objStmHeader.ToString()));
                    var pObjStmWriter = new PDFBlockStream();
                    var pObjStmDataWriter
                        = new ZlibCompressor(pObjStmWriter);
                    pObjStmDataWriter.Compress(
                        new MemoryStream(data));
                    pObjStmData.Position = 0;
                    pObjStmDataWriter.Compress(pObjStmData);
                    pObjStmDataWriter.Finish();
                    pObjStm.InternalStream = pObjStmWriter;
                    pObjStm[PDFNames.Filter] = PDFNames.FlateDecode;
                    pObjStm[PDFNames.Type] = PDFNames.ObjStm;
                    // N is the member count. First is the header's character length, which marks
                    // where the first member begins in the decoded stream.
                    pObjStm[PDFNames.N] = new PDFCosNumber(count);
                    pObjStm[PDFNames.First] = new PDFCosNumber(
                        objStmHeader.Length);
                    // The container takes the same objectNumber that its members' codes encode.
                    // After that, the buffers are cleared and objectNumber moves on for the next
                    // batch.
                    pObjStm.AssignObjectNumber(
                        pObjStmOwnQueue, objectNumber);
                    trailerContainers.Add(pObjStm);
                    pObjStmData.SetLength(0);
                    count = 0;
                    ++objectNumber;
                    objStmHeader.Remove(0, 
                        objStmHeader.Length);
                }
            }
            return trailerContainers;
        }
    }
}
