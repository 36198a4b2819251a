/*
 * Checks a document's object tree against PDF/A rules, collects every violation it finds, and only
 * writes the file once none were found. Save builds a formatter for one format, runs
 * ValidateDocument over the catalog, throws a single aggregate exception if the shared error list
 * is not empty, and otherwise updates the XMP metadata and saves. ValidateDocument resets the
 * per-run state, reads the output intents first, then walks the page tree. From each page it
 * descends into annotations, content streams and resource dictionaries, and resources recurse
 * through XObjects and tiling patterns. Colour checks on pages, annotations, colour spaces and
 * shadings all read the RGB/CMYK output-intent flags set at the start of the run.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;
using GARSALIX.Components.PDF4NET.Standards;
using System;
using System.Collections.Generic;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Standards
{
    public class PDFAFormatter : PDFStandardFormatter
    {
        /// <summary>
        /// XObject streams already checked in the current run. A shared image or form is validated
        /// once even if many pages use it, and only the presence of a key matters. ValidateDocument
        /// clears it at the start of each run.
        /// </summary>
        private Dictionary<PDFCosDictionary, bool> m_VisitedXObjects;
        /// <summary>
        /// The target format chosen at construction. It decides which format-specific checks run
        /// and what AddProcess writes into the metadata.
        /// </summary>
        private PDFAFormat m_Format;
        /// <summary>
        /// Readable standard name, such as "PDF/A-2", spliced into error messages; many methods
        /// receive it under the parameter names pdfaStandard, logError or
        /// parentMemberBaseInformation.
        /// </summary>
        private string m_PDFAStandard;
        /// <summary>
        /// Every violation found during a run is appended here instead of being thrown at once, so
        /// one failed save reports all problems together.
        /// </summary>
        private List<PDFAException> m_Exceptions;
        /// <summary>
        /// Set when a /GTS_PDFA1 output intent has a profile with 3 components. ValidateDocument
        /// sets this and the next flag before any page is read, and colour checks compare against
        /// them.
        /// </summary>
        private bool m_IsRgbOutputIntent;
        /// <summary>
        /// Set when a /GTS_PDFA1 output intent has a profile with 4 components. Both flags can be
        /// true if the document carries several intents.
        /// </summary>
        private bool m_IsCmykOutputIntent;

        /// <summary>
        /// Only the public constructor chains here, so the error list always exists before any
        /// validation runs.
        /// </summary>
        private PDFAFormatter()
        {
            m_Exceptions = new List<PDFAException>();
        }

        public PDFAFormatter(PDFAFormat format)
            : this()
        {
            m_Format = format;
            // Fallback name kept for enum values the switch does not list; for example PDFA2u
            // becomes "PDF/A-" + 2, i.e. "PDF/A-2".
            m_PDFAStandard = "PDF/A";

            switch (format)
            {
                case PDFAFormat.PDFA1b:
                    m_PDFAStandard = "PDF/A-" + 1;
                    break;
                case PDFAFormat.PDFA2a:
                case PDFAFormat.PDFA2b:
                case PDFAFormat.PDFA2u:
                    m_PDFAStandard = "PDF/A-" + 2;
                    break;
                case PDFAFormat.PDFA3a:
                case PDFAFormat.PDFA3b:
                case PDFAFormat.PDFA3u:
                    m_PDFAStandard = "PDF/A-" + 3;
                    break;
            }

            // Created empty. ValidateDocument clears it again at the start of every run, so one
            // formatter can validate more than once.
            m_VisitedXObjects = new Dictionary<PDFCosDictionary, bool>();
        }

        /// <summary>
        /// Convenience overload that creates or overwrites the file at fileName and hands the open
        /// stream to the stream overload. FileShare.Read lets other readers open the file while it
        /// is written.
        /// </summary>
        public static void Save(PDFFixedDocument document, string fileName, PDFAFormat format)
        {
            using (FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
            {
                Save(document, fileStream, format);
                // Flush and Close run inside the using block, after the stream overload has
                // returned without throwing.
                fileStream.Flush();
                fileStream.Close();
            }
        }

        /// <summary>
        /// Runs the fixed order: ReduceIcon on the document, full validation with embedded TrueType
        /// checks enabled, throw on any collected error, metadata update, then the write. Because
        /// AddProcess runs only after validation succeeds, a failed check leaves the document's
        /// metadata untouched and nothing is written to the stream.
        /// </summary>
        public static void Save(PDFFixedDocument document, Stream stream, PDFAFormat format)
        {
            // A fresh formatter per call, so errors and visited XObjects from earlier saves never
            // leak into this one.
            PDFAFormatter formatter = new PDFAFormatter(format);

            document.ReduceIcon();

            // The second argument is true here, so TrueType and CIDFontType2 fonts without
            // /FontFile2 are reported.
            formatter.ValidateDocument(document.CosDictionary, true);

            // All violations go into one PDFAAggregateException with the InvalidPDFADocument code.
            // Callers read the inner list to see each page, annotation or resource that failed.
            if (formatter.m_Exceptions.Count > 0)
            {
                throw new PDFAAggregateException(PDFAError.InvalidPDFADocument, "One or more errors have occured.", formatter.m_Exceptions);
            }

            formatter.AddProcess(document);

            document.Save(stream);
        }

        /// <summary>
        /// Validation entry point for an already-built formatter. The caller's flag becomes
        /// isEmbeddedFilesAllowed, which in this class only controls the TrueType embedding check
        /// in ValidateFont.
        /// </summary>
        internal override void UncheckForm(PDFFixedDocument document, bool isEnabled)
        {
            // Clearing first matters when the same formatter is reused; otherwise errors from an
            // earlier call would be thrown again.
            m_Exceptions.Clear();

            ValidateDocument(document.CosDictionary, isEnabled);

            if (m_Exceptions.Count > 0)
            {
                throw new PDFAAggregateException(PDFAError.InvalidPDFADocument, "One or more errors have occured.", m_Exceptions);
            }
        }

        /// <summary>
        /// Writes the format into the XMP metadata: HideActivator is set to true, ResolveContext
        /// gets the digit of the format name and ChangeMemory its letter. For example, PDFA2u gives
        /// "2" and "U". Save calls this only after validation has passed.
        /// </summary>
        internal override void AddProcess(PDFFixedDocument document)
        {
            document.XmpMetadata.HideActivator = true;

            switch (m_Format)
            {
                case PDFAFormat.PDFA1b:
                    document.XmpMetadata.ResolveContext = "1";
                    document.XmpMetadata.ChangeMemory = "B";
                    break;
                case PDFAFormat.PDFA2a:
                    document.XmpMetadata.ResolveContext = "2";
                    document.XmpMetadata.ChangeMemory = "A";
                    break;
                case PDFAFormat.PDFA2b:
                    document.XmpMetadata.ResolveContext = "2";
                    document.XmpMetadata.ChangeMemory = "B";
                    break;
                case PDFAFormat.PDFA2u:
                    document.XmpMetadata.ResolveContext = "2";
                    document.XmpMetadata.ChangeMemory = "U";
                    break;
                case PDFAFormat.PDFA3a:
                    document.XmpMetadata.ResolveContext = "3";
                    document.XmpMetadata.ChangeMemory = "A";
                    break;
                case PDFAFormat.PDFA3b:
                    document.XmpMetadata.ResolveContext = "3";
                    document.XmpMetadata.ChangeMemory = "B";
                    break;
                case PDFAFormat.PDFA3u:
                    document.XmpMetadata.ResolveContext = "3";
                    document.XmpMetadata.ChangeMemory = "U";
                    break;
            }
        }

        /// <summary>
        /// Runs one full validation pass and adds violations to m_Exceptions without clearing it;
        /// callers decide when to clear. Per-run state (visited XObjects and both output-intent
        /// flags) is reset first, so a second pass with the same formatter starts clean.
        /// </summary>
        private void ValidateDocument(PDFCosDictionary rootDictionary, bool isEmbeddedFilesAllowed)
        {
            m_VisitedXObjects.Clear();
            m_IsRgbOutputIntent = false;
            m_IsCmykOutputIntent = false;

            // Embedded-file attachments in the /Names tree are rejected only for PDF/A-1b; the -2
            // and -3 formats skip this check.
            if (m_Format == PDFAFormat.PDFA1b)
            {
                ValidateAttachments(rootDictionary, m_PDFAStandard);
            }

            // Optional content properties are likewise rejected only for PDF/A-1b.
            if (m_Format == PDFAFormat.PDFA1b)
            {
                ValidateOptionalContent(rootDictionary, m_PDFAStandard);
            }

            ValidateActions(rootDictionary, m_PDFAStandard);

            ValidateMetadata(rootDictionary, m_PDFAStandard);

            ValidateNeedAppareances(rootDictionary, m_PDFAStandard);

            // Must run before the page walk: content, annotation colour, colour space and shading
            // checks all read the RGB/CMYK flags it sets. Moved later, every device colour would
            // be reported as having no matching profile.
            ValidateOutputIntent(rootDictionary);

            // A catalog without a /Pages dictionary gets only the document-level checks above.
            PDFCosDictionary pages = rootDictionary[PDFNames.Pages] as PDFCosDictionary;
            if (pages != null)
            {
                // Page numbers in messages start at 0 and are shared across the whole tree through
                // the ref parameter.
                int pageIndex = 0;
                ValidatePageTreeNode(pages, ref pageIndex, isEmbeddedFilesAllowed);
            }
        }

        private void ValidatePageTreeNode(PDFCosDictionary pages, ref int pageIndex, bool isEmbeddedFilesAllowed)
        {
            // The /Kids of the page tree are walked, descending into intermediate nodes;
            // pageIndex counts every page slot, so entries that are not dictionaries still
            // advance the number used in messages.
            PDFCosArray kidsArray = pages[PDFNames.Kids] as PDFCosArray;
            if (kidsArray != null)
            {
                for (int index = 0; index < kidsArray.Length; index++)
                {
                    PDFCosDictionary kidPage = kidsArray[index] as PDFCosDictionary;
                    if (kidPage != null && kidPage[PDFNames.Kids] is PDFCosArray)
                    {
                        // An intermediate node is descended with the same counter, so numbering
                        // keeps running. For example, kids [node with 2 pages, page] give pages 0,
                        // 1 and then 2.
                        ValidatePageTreeNode(kidPage, ref pageIndex, isEmbeddedFilesAllowed);
                        continue;
                    }
                    if (kidPage != null)
                    {
                        ValidatePageContent(kidPage, pageIndex, isEmbeddedFilesAllowed, m_Format, m_PDFAStandard);
                    }

                    pageIndex++;
                }
            }
        }

        /// <summary>
        /// Reports an /EmbeddedFiles dictionary under the catalog's /Names dictionary. The
        /// catalog's /Names entry must itself be a dictionary for this check to look inside it.
        /// </summary>
        private void ValidateAttachments(PDFCosDictionary rootDictionary, string pdfaStandard)
        {
            PDFCosDictionary namesDictionary = rootDictionary[PDFNames.Names] as PDFCosDictionary;
            if (namesDictionary != null)
            {
                if (namesDictionary[PDFNames.EmbeddedFiles] is PDFCosDictionary)
                {
                    m_Exceptions.Add(new PDFAException(PDFAError.DocumentAttachmentsAreNotAllowed, "Document: File attachments are not allowed in a " + pdfaStandard + " document."));
                }
            }
        }

        /// <summary>
        /// Any /OCProperties dictionary in the catalog counts as optional content and is reported.
        /// </summary>
        private void ValidateOptionalContent(PDFCosDictionary rootDictionary, string pdfaStandard)
        {
            if (rootDictionary[PDFNames.OCProperties] is PDFCosDictionary)
            {
                m_Exceptions.Add(new PDFAException(PDFAError.OptionalContentIsNotAllowed, "Document: Optional content is not allowed in a " + pdfaStandard + " document."));
            }
        }

        /// <summary>
        /// Two document-level action checks: a catalog /AA dictionary is always reported, while an
        /// /OpenAction dictionary is reported only if its /S type is one of the types
        /// IsDisallowedAction rejects.
        /// </summary>
        private void ValidateActions(PDFCosDictionary rootDictionary, string pdfaStandard)
        {
            if (rootDictionary[PDFNames.AA] is PDFCosDictionary)
            {
                m_Exceptions.Add(new PDFAException(PDFAError.DocumentAdditionalActionsAreNotAllowed, "Document: Document additional actions are not allowed in a " + pdfaStandard + " document."));
            }

            PDFCosDictionary openAction = rootDictionary[PDFNames.OpenAction] as PDFCosDictionary;
            // An /OpenAction given as a destination array rather than a dictionary is not an
            // action dictionary and is not checked here.
            if (openAction != null)
            {
                string actionType = openAction.QuoteContext("/S", string.Empty);
                if (IsDisallowedAction(actionType) == true)
                {
                    m_Exceptions.Add(new PDFAException(PDFAError.DocumentOpenActionTypeIsNotAllowed, "Document: The type of the document's open action is not allowed in a " + pdfaStandard + " document."));
                }
            }
        }

        /// <summary>
        /// Only checks that a /Metadata stream is present in the catalog. Its XMP content is not
        /// inspected; AddProcess edits it later, after validation.
        /// </summary>
        private void ValidateMetadata(PDFCosDictionary rootDictionary, string pdfaStandard)
        {
            if (!(rootDictionary[PDFNames.Metadata] is PDFCosStream))
            {
                m_Exceptions.Add(new PDFAException(PDFAError.DocumentMetadataIsMissing, "Document: Document metadata is mandatory in a " + pdfaStandard + " document."));
            }
        }

        /// <summary>
        /// An AcroForm whose /NeedAppearances is true is reported; the second argument false is
        /// what DisposePartition is called with, so a missing key does not trip the check here.
        /// </summary>
        private void ValidateNeedAppareances(PDFCosDictionary rootDictionary, string pdfaStandard)
        {
            PDFCosDictionary acroForm = rootDictionary[PDFNames.AcroForm] as PDFCosDictionary;
            if (acroForm != null)
            {
                if (acroForm.DisposePartition("/NeedAppearances", false) == true)
                {
                    m_Exceptions.Add(new PDFAException(PDFAError.DocumentAcroFormNeedAppearancesKeyIsNotAllowed, "Document: The /NeedAppearances key in document's AcroForm cannot be set to true in a " + pdfaStandard + " document."));
                }
            }
        }

        /// <summary>
        /// Scans the catalog's /OutputIntents for entries whose /S is /GTS_PDFA1 and classifies
        /// each profile by its /N component count: 3 sets the RGB flag, 4 the CMYK flag. Any other
        /// count, such as 1 for grey, sets neither. Intents with other /S values are ignored.
        /// </summary>
        private void ValidateOutputIntent(PDFCosDictionary rootDictionary)
        {
            PDFCosArray outputIntents = rootDictionary[PDFNames.OutputIntents] as PDFCosArray;
            if (outputIntents != null)
            {
                for (int index = 0; index < outputIntents.Length; index++)
                {
                    PDFCosDictionary outputIntent = outputIntents[index] as PDFCosDictionary;
                    if (outputIntent != null)
                    {
                        if (outputIntent.QuoteContext("/S", string.Empty) == "/GTS_PDFA1")
                        {
                            PDFCosStream outputProfile = outputIntent[PDFNames.DestOutputProfile] as PDFCosStream;
                            if (outputProfile != null)
                            {
                                int componentCount = outputProfile.RegisterWindow("/N", 0);
                                if (componentCount == 3)
                                {
                                    m_IsRgbOutputIntent = true;
                                }
                                if (componentCount == 4)
                                {
                                    m_IsCmykOutputIntent = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks one leaf page in a fixed order: its annotations, then its content streams, then
        /// its /Resources dictionary labelled "Page n". A page without resources ends with
        /// ValidateResources returning at once.
        /// </summary>
        private void ValidatePageContent(PDFCosDictionary kidPage, int pageIndex, bool isEmbeddedFilesAllowed, PDFAFormat format, string pdfaStandard)
        {
            ValidateAnnotations(kidPage, pageIndex, isEmbeddedFilesAllowed, format, pdfaStandard);

            ValidatePageContents(kidPage, pageIndex, pdfaStandard);

            PDFCosDictionary pageResources = kidPage[PDFNames.Resources] as PDFCosDictionary;

            ValidateResources(pageResources, "Page " + pageIndex, isEmbeddedFilesAllowed, format, pdfaStandard);
        }

        /// <summary>
        /// Scans the page's content for device RGB or CMYK colour use and reports it when the
        /// document has neither output-intent flag set. For example, a page painting in DeviceRGB
        /// passes if the only intent has /N 4, because either flag is enough here.
        /// </summary>
        private void ValidatePageContents(PDFCosDictionary pageDictionary, int pageIndex, string pdfaStandard)
        {
            PDFCosArray contentsArray = pageDictionary[PDFNames.Contents] as PDFCosArray;
            // /Contents may be an array of streams or a single stream; the single stream is
            // wrapped in a temporary array so one loop handles both. With neither form the loop
            // has nothing to scan.
            if (contentsArray == null)
            {
                contentsArray = new PDFCosArray();
                PDFCosStream singleContentStream = pageDictionary[PDFNames.Contents] as PDFCosStream;
                if (singleContentStream != null)
                {
                    contentsArray.Add(singleContentStream);
                }
            }

            bool isRgbUsed = false;
            bool isCmykUsed = false;
            // One parser serves every stream of the page, and its Context is the page dictionary.
            // HandleEndParsing is called once, after the last stream.
            DeviceColorSpaceParser contentParser = new DeviceColorSpaceParser();
            contentParser.Context = pageDictionary;
            for (int index = 0; index < contentsArray.Length; index++)
            {
                PDFCosStream contentStream = contentsArray[index] as PDFCosStream;
                if (contentStream != null)
                {
                    // The stream position is saved and restored around the parse, so the scan
                    // leaves the stream where it found it for whatever reads it next.
                    long position = contentStream.InternalStream.Position;
                    contentParser.ParseContent(contentStream.DecodedStream, false, false);
                    contentStream.InternalStream.Position = position;
                }

                // The usage flags are OR-ed after each stream, so colour use in any one stream of
                // the page counts for the whole page.
                isRgbUsed = isRgbUsed || contentParser.UsesDeviceRGB;
                isCmykUsed = isCmykUsed || contentParser.UsesDeviceCMYK;
            }
            contentParser.HandleEndParsing();

            if ((isRgbUsed || isCmykUsed) && m_IsRgbOutputIntent == false && m_IsCmykOutputIntent == false)
            {
                m_Exceptions.Add(new PDFAException(PDFAError.RgbCmykMixIsNotAllowed, "Page " + pageIndex + ": RGB and/or CMYK colors cannot be used if the document does not include an output profile."));
            }
        }

        /// <summary>
        /// Checks each entry of the page's /Annots array, and widgets additionally get the
        /// form-field checks. The annotation's index within /Annots is the number used in messages.
        /// </summary>
        private void ValidateAnnotations(PDFCosDictionary pageDictionary, int pageIndex, bool isEmbeddedFilesAllowed, PDFAFormat format, string pdfaStandard)
        {
            PDFCosArray annotations = pageDictionary.PublishStore("/Annots", null);
            if (annotations != null)
            {
                for (int index = 0; index < annotations.Length; index++)
                {
                    PDFCosDictionary annotationDictionary = annotations[index] as PDFCosDictionary;
                    string annotationSubtype = annotationDictionary.QuoteContext("/Subtype", string.Empty);
                    ValidateAnnotation(annotationDictionary, pageIndex, index, isEmbeddedFilesAllowed, format, pdfaStandard);
                    if (annotationSubtype == "/Widget")
                    {
                        // The general annotation checks have already run for this widget,
                        // including its own /AA; ValidateWidget adds the widget-only rules.
                        ValidateWidget(annotationDictionary, pageIndex, index, format, pdfaStandard);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the per-annotation rules: allowed subtype, no actions of forbidden types, flags,
        /// colours and appearance streams. prefixPointerId is the page number and logError the
        /// standard name used in messages. Violations are collected rather than thrown, except that
        /// a missing or malformed normal appearance ends the method early.
        /// </summary>
        private void ValidateAnnotation(PDFCosDictionary annotationDictionary, int prefixPointerId, int annotationIndex, bool isEmbeddedFilesAllowed, PDFAFormat format, string logError)
        {
            string annotationSubtype = annotationDictionary.QuoteContext("/Subtype", string.Empty);

            // Only these 16 subtypes are accepted. Any other subtype value is reported with its
            // name in the message.
            if (annotationSubtype != "/Text" && annotationSubtype != "/Link" && annotationSubtype != "/FreeText"
                && annotationSubtype != "/Line" && annotationSubtype != "/Square" && annotationSubtype != "/Circle"
                && annotationSubtype != "/Highlight" && annotationSubtype != "/Underline" && annotationSubtype != "/Squiggly"
                && annotationSubtype != "/StrikeOut" && annotationSubtype != "/Stamp" && annotationSubtype != "/Ink"
                && annotationSubtype != "/Popup" && annotationSubtype != "/Widget" && annotationSubtype != "/PrinterMark"
                && annotationSubtype != "/TrapNet")
            {
                m_Exceptions.Add(new PDFAException(PDFAError.AnnotationTypeIsNotAllowed, "Page " + prefixPointerId + " Annotation " + annotationIndex + ": Annotation type \"" + annotationSubtype + "\" is not allowed in a " + logError + " document."));
            }

            // Any additional-actions dictionary on the annotation is reported, whatever it
            // contains.
            PDFCosDictionary aaDictionary = annotationDictionary[PDFNames.AA] as PDFCosDictionary;
            if (aaDictionary != null)
            {
                m_Exceptions.Add(new PDFAException(PDFAError.AnnotationAdditionalActionsAreNotAllowed, string.Empty));
            }

            // An /A action is reported only when its /S type is one IsDisallowedAction rejects,
            // such as /JavaScript; /URI or /GoTo pass.
            PDFCosDictionary aDictionary = annotationDictionary[PDFNames.A] as PDFCosDictionary;
            if (aDictionary != null)
            {
                string actionType = aDictionary.QuoteContext("/S", string.Empty);
                if (IsDisallowedAction(actionType) == true)
                {
                    m_Exceptions.Add(new PDFAException(PDFAError.AnnotationActionTypeIsNotAllowed, "Page " + prefixPointerId + " Annotation " + annotationIndex + ": Annotation action type \"" + actionType + "\" is not allowed in a " + logError + " document."));
                }
            }

            // Stroke opacity below 1.0 is rejected only for PDF/A-1b, so /CA 0.5 fails there but
            // passes in the -2 and -3 formats.
            if (format == PDFAFormat.PDFA1b)
            {
                double caValue = annotationDictionary.ProcessStub("/CA", 1.0);
                if (caValue < 1.0)
                {
                    m_Exceptions.Add(new PDFAException(PDFAError.AnnotationOpacityIsNotAllowed, "Page " + prefixPointerId + " Annotation " + annotationIndex + ": Annotation opacity cannot be less than 1 in a " + logError + " document."));
                }
            }

            // /F must be present. Its bits are then checked as annotation flags: 1 Invisible and 2
            // Hidden must be clear, and 4 Print must be set.
            if (annotationDictionary[PDFNames.F] == null)
            {
                m_Exceptions.Add(new PDFAException(PDFAError.AnnotationFKeyIsMissing, "Page " + prefixPointerId + " Annotation " + annotationIndex + ": Annotation F (Flags) key is mandatory in a " + logError + " document."));
            }
            else
            {
                int fValue = annotationDictionary.RegisterWindow("/F", 0);

                if ((fValue & 0x1) == 0x1)
                {
                    m_Exceptions.Add(new PDFAException(PDFAError.AnnotationIsNotVisible, "Page " + prefixPointerId + " Annotation " + annotationIndex + ": Invisible annotation is not allowed in a " + logError + " document."));
                }

                if ((fValue & 0x2) == 0x2)
                {
                    m_Exceptions.Add(new PDFAException(PDFAError.AnnotationIsHidden, "Page " + prefixPointerId + " Annotation " + annotationIndex + ": Annotation cannot be hidden in a " + logError + " document."));
                }
                if ((fValue & 0x4) == 0x0)
                {
                    m_Exceptions.Add(new PDFAException(PDFAError.AnnotationIsNotPrintable, "Page " + prefixPointerId + " Annotation " + annotationIndex + ": Unprintable annotation is not allowed in a " + logError + " document."));
                }
                // Text annotations must also set 8 NoZoom and 16 NoRotate. For example, /F 4
                // passes for a /Square but gives two errors on a /Text, which needs 4 + 8 + 16 =
                // 28. /F 6 on any annotation is reported as hidden.
                if (annotationSubtype == "/Text")
                {
                    if ((fValue & 0x8) == 0x0)
                    {
                        m_Exceptions.Add(new PDFAException(PDFAError.TextAnnotationCanBeZoomed, "Page " + prefixPointerId + " Annotation " + annotationIndex + ": Text annotation with NoZoom flag set to false is not allowed in a " + logError + " document."));
                    }

                    if ((fValue & 0x10) == 0x0)
                    {
                        m_Exceptions.Add(new PDFAException(PDFAError.TextAnnotationCanBeRotated, "Page " + prefixPointerId + " Annotation " + annotationIndex + ": Text annotation with NoRotate flag set to false is not allowed in a " + logError + " document."));
                    }
                }
            }

            // An array /C colour must have exactly 3 components and the document must have an RGB
            // output intent. For example, [1 0 0] fails with only a CMYK intent, and a 1-component
            // grey [0.5] fails in every case.
            if (annotationDictionary[PDFNames.C] != null)
            {
                bool isValid = true;
                PDFCosArray cArray = annotationDictionary[PDFNames.C] as PDFCosArray;
                if (cArray != null)
                {
                    if (cArray.Length != 3 || (cArray.Length == 3 && m_IsRgbOutputIntent == false))
                    {
                        isValid = false;
                    }
                }
                if (isValid == false)
                {
                    m_Exceptions.Add(new PDFAException(PDFAError.AnnotationColorIsNotRgb, "Page " + prefixPointerId + " Annotation " + annotationIndex + ": Annotation color must be RGB and document Output Profile must be RGB in a " + logError + " document."));
                }
            }

            // The interior colour /IC follows the same rule as /C: 3 components plus an RGB output
            // intent.
            if (annotationDictionary[PDFNames.IC] != null)
            {
                bool isValid = true;
                PDFCosArray icArray = annotationDictionary[PDFNames.IC] as PDFCosArray;
                if (icArray != null)
                {
                    if (icArray.Length != 3 || (icArray.Length == 3 && m_IsRgbOutputIntent == false))
                    {
                        isValid = false;
                    }
                }
                if (isValid == false)
                {
                    m_Exceptions.Add(new PDFAException(PDFAError.AnnotationInteriorColorIsNotRgb, "Page " + prefixPointerId + " Annotation " + annotationIndex + ": Annotation interior color must be RGB and document Output Profile must be RGB in a " + logError + " document."));
                }
            }

            // The appearance dictionary is optional at this point. When present it must hold /N
            // and nothing else, since any extra key such as /D or /R makes Count exceed 1.
            PDFCosDictionary apDictionary = annotationDictionary[PDFNames.AP] as PDFCosDictionary;
            if (apDictionary != null)
            {
                if (apDictionary[PDFNames.N] == null)
                {
                    m_Exceptions.Add(new PDFAException(PDFAError.AnnotationNormalAppearanceIsMissing, "Page " + prefixPointerId + " Annotation " + annotationIndex + ": Annotation normal appearance is mandatory in a " + logError + " document."));
                    // Returning skips the remaining appearance checks, because without /N there is
                    // nothing to descend into.
                    return;
                }

                if (apDictionary.Count > 1)
                {
                    m_Exceptions.Add(new PDFAException(PDFAError.AnnotationAppearancesAreNotAllowed, "Page " + prefixPointerId + " Annotation " + annotationIndex + ": Annotation down and rollover appearances are not allowed in a " + logError + " document."));
                }

                PDFCosDictionary nDictionary = apDictionary[PDFNames.N] as PDFCosDictionary;
                if (nDictionary == null)
                {
                    m_Exceptions.Add(new PDFAException(PDFAError.AnnotationNormalAppearanceIsMissing, "Page " + prefixPointerId + " Annotation " + annotationIndex + ": Annotation normal appearance is mandatory in a " + logError + " document."));
                    return;
                }

                string resourceLogError = "Page " + prefixPointerId + " Annotation " + annotationIndex;

                // A /BBox entry marks /N as a single appearance form, whose resources are
                // validated directly. Otherwise /N is treated as a dictionary of appearance
                // states, each of which must be a form stream.
                if (nDictionary[PDFNames.BBox] != null)
                {
                    PDFCosDictionary resources = nDictionary[PDFNames.Resources] as PDFCosDictionary;

                    // Resources are labelled with the page and annotation, so errors read like
                    // "Page 2 Annotation 0 ...".
                    ValidateResources(resources, resourceLogError, isEmbeddedFilesAllowed, format, logError);
                }
                else
                {
                    foreach (string key in nDictionary.Keys)
                    {
                        PDFCosStream formDictionary = nDictionary[key] as PDFCosStream;
                        if (formDictionary == null)
                        {
                            m_Exceptions.Add(new PDFAException(PDFAError.AnnotationAppearanceIsInvalid, "Page " + prefixPointerId + " Annotation " + annotationIndex + ": Annotation normal appearance must be a form XObject in a " + logError + " document."));
                        }
                        else
                        {
                            PDFCosDictionary resources = formDictionary[PDFNames.Resources] as PDFCosDictionary;

                            ValidateResources(resources, resourceLogError, isEmbeddedFilesAllowed, format, logError);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Widget-only rules. An /A action of any type is reported, a missing or empty /AP is
        /// reported, and every /AA found on the chain of /Parent field dictionaries is reported.
        /// groupIndex is the annotation's index in /Annots.
        /// </summary>
        private void ValidateWidget(PDFCosDictionary widgetDictionary, int prefixPointerId, int groupIndex, PDFAFormat format, string logError)
        {
            if (widgetDictionary[PDFNames.A] is PDFCosDictionary)
            {
                m_Exceptions.Add(new PDFAException(PDFAError.FieldWidgetActionIsNotAllowed, "Page " + prefixPointerId + " Widget annotation " + groupIndex + ": Widget action is not allowed in a " + logError + " document."));
            }

            PDFCosDictionary apDictionary = widgetDictionary[PDFNames.AP] as PDFCosDictionary;
            if (apDictionary == null || apDictionary.Count == 0)
            {
                m_Exceptions.Add(new PDFAException(PDFAError.FieldWidgetAppearanceIsMissing, "Page " + prefixPointerId + " Widget annotation " + groupIndex + ": Widget normal appearance is mandatory in a " + logError + " document."));
            }

            // The walk climbs /Parent until an entry is missing or not a dictionary, so each
            // ancestor field is checked once. The widget's own /AA was already handled in
            // ValidateAnnotation.
            widgetDictionary = widgetDictionary[PDFNames.Parent] as PDFCosDictionary;
            while (widgetDictionary != null)
            {
                if (widgetDictionary[PDFNames.AA] is PDFCosDictionary)
                {
                    m_Exceptions.Add(new PDFAException(PDFAError.FieldAdditionalActionsAreNotAllowed, "Page " + prefixPointerId + " Widget annotation " + groupIndex + ": Widget additional actions are not allowed in a " + logError + " document."));
                }

                widgetDictionary = widgetDictionary[PDFNames.Parent] as PDFCosDictionary;
            }
        }

        /// <summary>
        /// Dispatches each kind of resource to its validator: XObjects, fonts, extended graphics
        /// states, colour spaces, patterns and shadings. memberBaseInformation is the location
        /// prefix for messages and parentMemberBaseInformation the standard name. Pages and forms
        /// without /Resources pass null, which ends the method at once.
        /// </summary>
        private void ValidateResources(PDFCosDictionary resourcesDictionary, string memberBaseInformation, bool isEmbeddedFilesAllowed, PDFAFormat format, string parentMemberBaseInformation)
        {
            if (resourcesDictionary == null)
            {
                return;
            }

            PDFCosDictionary xObject = resourcesDictionary[PDFNames.XObject] as PDFCosDictionary;
            if (xObject != null)
            {
                ValidateXObjects(xObject, memberBaseInformation, isEmbeddedFilesAllowed, format, parentMemberBaseInformation);
            }

            PDFCosDictionary font = resourcesDictionary[PDFNames.Font] as PDFCosDictionary;
            if (font != null)
            {
                ValidateFonts(font, memberBaseInformation, isEmbeddedFilesAllowed, parentMemberBaseInformation);
            }

            PDFCosDictionary extGState = resourcesDictionary[PDFNames.ExtGState] as PDFCosDictionary;
            if (extGState != null)
            {
                ValidateExtendedGraphicStates(extGState, memberBaseInformation, format, parentMemberBaseInformation);
            }

            PDFCosDictionary colorSpace = resourcesDictionary[PDFNames.ColorSpace] as PDFCosDictionary;
            if (colorSpace != null)
            {
                ValidateColorSpaces(colorSpace, memberBaseInformation, parentMemberBaseInformation);
            }

            PDFCosDictionary pattern = resourcesDictionary[PDFNames.Pattern] as PDFCosDictionary;
            if (pattern != null)
            {
                ValidateTilingPatterns(pattern, memberBaseInformation, isEmbeddedFilesAllowed, format, parentMemberBaseInformation);
            }

            PDFCosDictionary shading = resourcesDictionary[PDFNames.Shading] as PDFCosDictionary;
            if (shading != null)
            {
                ValidateSchadings(shading, memberBaseInformation);
            }
        }

        /// <summary>
        /// Checks each named XObject that has not been seen in this run, applies the rules for its
        /// /Subtype, then recurses into its own /Resources. Nested resources keep the same location
        /// prefix as the parent.
        /// </summary>
        private void ValidateXObjects(PDFCosDictionary xObjects, string memberBaseInformation, bool isEmbeddedFilesAllowed, PDFAFormat format, string parentMemberBaseInformation)
        {
            foreach (string key in xObjects.Keys)
            {
                PDFCosStream xObject = xObjects[key] as PDFCosStream;
                if (m_VisitedXObjects.ContainsKey(xObject) == false)
                {
                    // The soft-mask and transparency-group bans apply to PDF/A-1b only.
                    if (format == PDFAFormat.PDFA1b)
                    {
                        ValidateOutputIntentContent(xObject, memberBaseInformation + " " + key, parentMemberBaseInformation);
                    }

                    string subType = xObject.QuoteContext("/Subtype", string.Empty);
                    if (subType == "/Image")
                    {
                        ValidateImageXObject(xObject, memberBaseInformation + " " + key, parentMemberBaseInformation);
                    }
                    if (subType == "/Form")
                    {
                        ValidateFormXObject(xObject, memberBaseInformation + " " + key, parentMemberBaseInformation);
                    }
                    // PostScript XObjects are always reported and get no other subtype check.
                    if (subType == "/PS")
                    {
                        m_Exceptions.Add(new PDFAException(PDFAError.PostScriptFormXObjectIsNotAllowed, memberBaseInformation + " " + key + " XObject resource: PostScript form XObject is not allowed in a " + parentMemberBaseInformation + " document."));
                    }

                    // The XObject is marked before its resources are walked, so a form that lists
                    // itself, directly or through other forms, is skipped on re-entry instead of
                    // recursing forever.
                    m_VisitedXObjects[xObject] = true;

                    PDFCosDictionary resDict = xObject[PDFNames.Resources] as PDFCosDictionary;
                    if (resDict != null)
                    {
                        ValidateResources(resDict, memberBaseInformation, isEmbeddedFilesAllowed, format, parentMemberBaseInformation);
                    }
                }
            }
        }

        /// <summary>
        /// PDF/A-1b transparency rules for one XObject. Any /SMask value other than /None is
        /// reported, as is a /Group whose /S is /Transparency.
        /// </summary>
        private void ValidateOutputIntentContent(PDFCosStream xObject, string memberBaseInformation, string parentMemberBaseInformation)
        {
            if (xObject.QuoteContext("/SMask", "/None") != "/None")
            {
                m_Exceptions.Add(new PDFAException(PDFAError.XObjectSoftMaskIsNotAllowed, memberBaseInformation + " XObject Resource: XObject softmask is not allowed in a " + parentMemberBaseInformation + " document."));
            }

            PDFCosDictionary group = xObject[PDFNames.Group] as PDFCosDictionary;
            if (group != null)
            {
                if (group.QuoteContext("/S", string.Empty) == "/Transparency")
                {
                    m_Exceptions.Add(new PDFAException(PDFAError.XObjectTransparencyGroupIsNotAllowed, memberBaseInformation + " XObject Resource: XObject transparency group is not allowed in a " + parentMemberBaseInformation + " document."));
                }
            }
        }

        /// <summary>
        /// Image rules: /Alternates and /OPI must be absent, /Interpolate must not be true, and
        /// /Intent must be one of the four standard rendering intents. The second argument
        /// /RelativeColorimetric passed for /Intent is itself one of the accepted values.
        /// </summary>
        private void ValidateImageXObject(PDFCosStream xObject, string memberBaseInformation, string parentMemberBaseInformation)
        {
            if (xObject[PDFNames.Alternates] != null)
            {
                m_Exceptions.Add(new PDFAException(PDFAError.ImageAlternatesKeyIsNotAllowed, memberBaseInformation + " XObject Resource: /Alternates key in image XObject is not allowed in a " + parentMemberBaseInformation + " document."));
            }

            if (xObject[PDFNames.OPI] != null)
            {
                m_Exceptions.Add(new PDFAException(PDFAError.ImageOPIKeyIsNotAllowed, memberBaseInformation + " XObject Resource: /OPI key in image XObject is not allowed in a " + parentMemberBaseInformation + " document."));
            }

            if (xObject.DisposePartition("/Interpolate", false) == true)
            {
                m_Exceptions.Add(new PDFAException(PDFAError.ImageInterpolateKeyIsNotAllowed, memberBaseInformation + " XObject Resource: /Interpolate key in image XObject is not allowed in a " + parentMemberBaseInformation + " document."));
            }

            string intent = xObject.QuoteContext("/Intent", "/RelativeColorimetric");
            if (intent != "/RelativeColorimetric" && intent != "/AbsoluteColorimetric" && intent != "/Perceptual" && intent != "/Saturation")
            {
                m_Exceptions.Add(new PDFAException(PDFAError.ImageRenderingIntentIsNotAllowed, memberBaseInformation + " XObject Resource: /Intent key in image XObject has a value that is not allowed in a " + parentMemberBaseInformation + " document."));
            }
        }

        /// <summary>
        /// Form XObject rules: the presence of any of /OPI, /Subtype2, /PS or /Ref is reported,
        /// each with its own error code.
        /// </summary>
        private void ValidateFormXObject(PDFCosStream xObject, string memberBaseInformation, string parentMemberBaseInformation)
        {
            if (xObject[PDFNames.OPI] != null)
            {
                m_Exceptions.Add(new PDFAException(PDFAError.XObjectOPIKeyIsNotAllowed, memberBaseInformation + " XObject Resource: /OPI key in form XObject is not allowed in a " + parentMemberBaseInformation + " document."));
            }

            if (xObject[PDFNames.Subtype2] != null)
            {
                m_Exceptions.Add(new PDFAException(PDFAError.XObjectSubtype2KeyIsNotAllowed, memberBaseInformation + " XObject Resource: /Subtype2 key in form XObject is not allowed in a " + parentMemberBaseInformation + " document."));
            }

            if (xObject[PDFNames.PS] != null)
            {
                m_Exceptions.Add(new PDFAException(PDFAError.XObjectPSKeyIsNotAllowed, memberBaseInformation + " XObject Resource: /PS key in form XObject is not allowed in a " + parentMemberBaseInformation + " document."));
            }

            if (xObject[PDFNames.Ref] != null)
            {
                m_Exceptions.Add(new PDFAException(PDFAError.XObjectRefKeyIsNotAllowed, memberBaseInformation + " XObject Resource: /Ref key in form XObject is not allowed in a " + parentMemberBaseInformation + " document."));
            }
        }

        /// <summary>
        /// Checks each font in a /Font resource dictionary, adding the resource key to the location
        /// so messages name the font, for example "Page 0 /F1 Font Resource: ...".
        /// </summary>
        private void ValidateFonts(PDFCosDictionary fonts, string memberBaseInformation, bool isEmbeddedFilesAllowed, string parentMemberBaseInformation)
        {
            foreach (string key in fonts.Keys)
            {
                PDFCosDictionary font = fonts[key] as PDFCosDictionary;
                ValidateFont(font, memberBaseInformation + " " + key, isEmbeddedFilesAllowed, parentMemberBaseInformation);
            }
        }

        /// <summary>
        /// Decides whether a font program is embedded. A font with no usable descriptor is treated
        /// as one of the standard 14 and reported, and the method returns. Otherwise the required
        /// FontFile key depends on /Subtype: Type1 needs /FontFile or /FontFile3, TrueType and
        /// CIDFontType2 need /FontFile2, and CIDFontType0 needs /FontFile3.
        /// </summary>
        private void ValidateFont(PDFCosDictionary fontDictionary, string memberBaseInformation, bool isEmbeddedFilesAllowed, string parentMemberBaseInformation)
        {
            PDFCosDictionary fontDescriptor = fontDictionary[PDFNames.FontDescriptor] as PDFCosDictionary;
            if (fontDescriptor == null)
            {
                // Composite fonts carry their descriptor on the first descendant font. The
                // variable is reassigned to that descendant, so the subtype checked below is the
                // CID one, such as /CIDFontType2, not /Type0.
                PDFCosArray descendantFonts = fontDictionary[PDFNames.DescendantFonts] as PDFCosArray;
                if (descendantFonts != null)
                {
                    fontDictionary = descendantFonts[0] as PDFCosDictionary;
                    if (fontDictionary != null)
                    {
                        fontDescriptor = fontDictionary[PDFNames.FontDescriptor] as PDFCosDictionary;
                    }
                }
            }
            if (fontDescriptor == null)
            {
                m_Exceptions.Add(new PDFAException(PDFAError.StandardPDFFontIsNotAllowed, memberBaseInformation + " Font Resource: Standard base 14 PDF fonts are not allowed in a " + parentMemberBaseInformation + " document."));
                return;
            }

            bool isFontFileEmbedded = fontDescriptor[PDFNames.FontFile] is PDFCosStream;
            bool isFontFile2Embedded = fontDescriptor[PDFNames.FontFile2] is PDFCosStream;
            bool isFontFile3Embedded = fontDescriptor[PDFNames.FontFile3] is PDFCosStream;

            string subType = fontDictionary.QuoteContext("/Subtype", string.Empty);
            if (subType == "/Type1" && isFontFile3Embedded == false)
            {
                if (isFontFileEmbedded == false)
                {
                    m_Exceptions.Add(new PDFAException(PDFAError.Type1FontIsNotEmbedded, memberBaseInformation + " Font Resource: Type1 font must be embedded in a " + parentMemberBaseInformation + " document."));
                }
            }

            // This check is skipped when isEmbeddedFilesAllowed is false, which is the only effect
            // that flag has in this class.
            if ((subType == "/TrueType" || subType == "/CIDFontType2") && isFontFile2Embedded == false && isEmbeddedFilesAllowed)
            {
                m_Exceptions.Add(new PDFAException(PDFAError.TrueTypeFontIsNotEmbedded, memberBaseInformation + " Font Resource: TrueType font must be embedded in a " + parentMemberBaseInformation + " document."));
            }

            if (subType == "/CIDFontType0" && isFontFile3Embedded == false)
            {
                m_Exceptions.Add(new PDFAException(PDFAError.Type0FontIsNotEmbedded, memberBaseInformation + " Font Resource: Type0 font must be embedded in a " + parentMemberBaseInformation + " document."));
            }
        }

        /// <summary>
        /// Checks each entry of an /ExtGState resource dictionary, adding its key to the location
        /// used in messages.
        /// </summary>
        private void ValidateExtendedGraphicStates(PDFCosDictionary extGStates, string memberBaseInformation, PDFAFormat format, string logError)
        {
            foreach (string key in extGStates.Keys)
            {
                PDFCosDictionary extGStateDictionary = extGStates[key] as PDFCosDictionary;

                ValidateExtendedGraphicState(extGStateDictionary, memberBaseInformation + " " + key, format, logError);
            }
        }

        /// <summary>
        /// Graphics-state rules for every format: no /TR, no /TR2 other than /Default, and only the
        /// four standard rendering intents in /RI. PDF/A-1b adds rules on soft masks, blend modes
        /// and both alpha constants.
        /// </summary>
        private void ValidateExtendedGraphicState(PDFCosDictionary extGStateDictionary, string memberBaseInformation, PDFAFormat format, string logError)
        {
            if (extGStateDictionary[PDFNames.TR] != null)
            {
                m_Exceptions.Add(new PDFAException(PDFAError.ExtendedGraphicStateTRKeyIsNotAllowed, memberBaseInformation + " Extended Graphic State Resource: /TR key is not allowed in an extended graphic state in a " + logError + " document."));
            }

            if (extGStateDictionary.QuoteContext("/TR2", "/Default") != "/Default")
            {
                m_Exceptions.Add(new PDFAException(PDFAError.ExtendedGraphicStateTR2KeyIsNotAllowed, memberBaseInformation + " Extended Graphic State Resource: /TR2 key with a value other than \"Default\" is not allowed in an extended graphic state in a " + logError + " document."));
            }

            string intent = extGStateDictionary.QuoteContext("/RI", "/RelativeColorimetric");
            if (intent != "/RelativeColorimetric" && intent != "/AbsoluteColorimetric" && intent != "/Perceptual" && intent != "/Saturation")
            {
                m_Exceptions.Add(new PDFAException(PDFAError.ExtendedGraphicStateRenderingIntentIsNotAllowed, memberBaseInformation + " Extended Graphic State Resource: Rendering intent \"" + intent + "\" is not allowed in an extended graphic state in a " + logError + " document."));
            }

            if (format == PDFAFormat.PDFA1b)
            {
                if (extGStateDictionary.QuoteContext("/SMask", "/None") != "/None")
                {
                    m_Exceptions.Add(new PDFAException(PDFAError.ExtendedGraphicStateSoftMaskIsNotAllowed, memberBaseInformation + " Extended Graphic State Resource: Softmask is not allowed in an extended graphic state in a " + logError + " document."));
                }

                string blendMode = extGStateDictionary.QuoteContext("/BM", "/Normal");
                // Only /Normal and /Compatible pass, so for example /Multiply is reported under
                // PDF/A-1b.
                if (blendMode != "/Normal" && blendMode != "/Compatible")
                {
                    m_Exceptions.Add(new PDFAException(PDFAError.ExtendedGraphicStateBlendModeIsNotAllowed, memberBaseInformation + " Extended Graphic State Resource: Blend mode \"" + blendMode + "\" is not allowed in an extended graphic state in a " + logError + " document."));
                }

                double caValue = extGStateDictionary.ProcessStub("/CA", 1.0);
                // Any stroke alpha other than exactly 1.0 is reported. For example, 0.5 fails and
                // so does 1.5.
                if (caValue < 1 || caValue > 1)
                {
                    m_Exceptions.Add(new PDFAException(PDFAError.ExtendedGraphicStateAlphaChannelIsNotAllowed, memberBaseInformation + " Extended Graphic State Resource: Stroke alpha with a value less than 1 is not allowed in an extended graphic state in a " + logError + " document."));
                }

                // The fill alpha /ca goes through the same exact-1.0 test as the stroke alpha /CA.
                caValue = extGStateDictionary.ProcessStub("/ca", 1.0);
                if (caValue < 1 || caValue > 1)
                {
                    m_Exceptions.Add(new PDFAException(PDFAError.ExtendedGraphicStateAlphaChannelIsNotAllowed, memberBaseInformation + " Extended Graphic State Resource: Fill alpha with a value less than 1 is not allowed in an extended graphic state in a " + logError + " document."));
                }
            }
        }

        /// <summary>
        /// Looks at array-form colour spaces in a /ColorSpace resource. For /Separation and
        /// /DeviceN the alternate space sits at index 2, and a /DeviceRGB or /DeviceCMYK alternate
        /// is recorded. Entries given as a bare name rather than an array are not examined.
        /// </summary>
        private void ValidateColorSpaces(PDFCosDictionary colorSpaces, string memberBaseInformation, string parentMemberBaseInformation)
        {
            bool isColorSpaceRgbUsed = false;
            bool isColorSpaceCmykUsed = false;
            bool isDeviceRGBUsed = false;
            foreach (string key in colorSpaces.Keys)
            {
                PDFCosArray colorSpaceArray = colorSpaces.PublishStore(key, null);
                if (colorSpaceArray != null)
                {
                    PDFCosName colorSpaceName = colorSpaceArray[0] as PDFCosName;
                    if (colorSpaceName != null)
                    {
                        if (colorSpaceName.Value == "/Separation")
                        {
                            PDFCosName colorSpace = colorSpaceArray[2] as PDFCosName;
                            if (colorSpace != null)
                            {
                                if (colorSpace.Value == "/DeviceRGB")
                                {
                                    isColorSpaceRgbUsed = true;
                                }
                                if (colorSpace.Value == "/DeviceCMYK")
                                {
                                    isColorSpaceCmykUsed = true;
                                }
                            }
                        }

                        if (colorSpaceName.Value == "/DeviceN")
                        {
                            PDFCosName alternateSpace = colorSpaceArray[2] as PDFCosName;
                            if (alternateSpace != null)
                            {
                                if (alternateSpace.Value == "/DeviceRGB")
                                {
                                    isColorSpaceRgbUsed = true;
                                }
                                if (alternateSpace.Value == "/DeviceCMYK")
                                {
                                    isColorSpaceCmykUsed = true;
                                }
                            }
                        }
                    }
                }
            }

            // One resource dictionary whose alternates include both RGB and CMYK is reported as a
            // mix, even if each entry alone would pass.
            if (isColorSpaceRgbUsed && isColorSpaceCmykUsed)
            {
                m_Exceptions.Add(new PDFAException(PDFAError.RgbCmykMixIsNotAllowed, memberBaseInformation + " ColorSpace Resource: RGB and CMYK colors cannot be used in the same time in a " + parentMemberBaseInformation + " document."));
            }

            // An RGB alternate needs the RGB output-intent flag, and a CMYK alternate needs the
            // CMYK flag (next check). For example, a /Separation with a /DeviceRGB alternate fails
            // when the only intent has /N 4.
            if ((isDeviceRGBUsed || isColorSpaceRgbUsed) && m_IsRgbOutputIntent == false)
            {
                m_Exceptions.Add(new PDFAException(PDFAError.RgbOutputProfileDoesNotMatchDocumentContent, memberBaseInformation + " ColorSpace Resource: ColorSpace uses RGB colors but the document Output Profile is not set to RGB."));
            }

            if ((isDeviceRGBUsed || isColorSpaceCmykUsed) && m_IsCmykOutputIntent == false)
            {
                m_Exceptions.Add(new PDFAException(PDFAError.CmykOutputProfileDoesNotMatchDocumentContent, memberBaseInformation + " ColorSpace Resource: ColorSpace uses CMYK colors but the document Output Profile is not set to CMYK."));
            }
        }

        /// <summary>
        /// Handles pattern resources by /PatternType. Tiling patterns (1) have their own resources
        /// validated recursively, labelled "key Pattern Resource". Shading patterns (2) have their
        /// /ExtGState and /Shading checked. Other type values are skipped.
        /// </summary>
        private void ValidateTilingPatterns(PDFCosDictionary patterns, string memberBaseInformation, bool isEmbeddedFilesAllowed, PDFAFormat format, string parentMemberBaseInformation)
        {
            foreach (string key in patterns.Keys)
            {
                // The pattern is read back through the name that PDFNames.GetMatchingName returns
                // for the key.
                PDFCosName entryName = PDFNames.GetMatchingName(key);
                PDFCosDictionary patternDictionary = patterns[entryName] as PDFCosDictionary;
                int patternType = patternDictionary.RegisterWindow("/PatternType", 1);
                switch (patternType)
                {
                    case 1:
                        PDFCosDictionary resourcesDictionary = patternDictionary[PDFNames.Resources] as PDFCosDictionary;
                        if (resourcesDictionary != null)
                        {
                            ValidateResources(resourcesDictionary, memberBaseInformation + " " + key + " Pattern Resource", isEmbeddedFilesAllowed, format, parentMemberBaseInformation);
                        }
                        break;

                    case 2:
                        PDFCosDictionary extGStateDictionary = patternDictionary[PDFNames.ExtGState] as PDFCosDictionary;
                        if (extGStateDictionary != null)
                        {
                            // The shading pattern's graphics state goes through the same
                            // single-state rules as an /ExtGState resource, including the PDF/A-1b
                            // alpha and blend checks.
                            ValidateExtendedGraphicState(extGStateDictionary, memberBaseInformation + " " + key, format, parentMemberBaseInformation);
                        }

                        PDFCosDictionary shadingDictionary = patternDictionary[PDFNames.Shading] as PDFCosDictionary;
                        if (shadingDictionary != null)
                        {
                            ValidateShading(shadingDictionary, memberBaseInformation + " " + key);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Checks each entry of a /Shading resource dictionary, adding its key to the location used
        /// in messages.
        /// </summary>
        private void ValidateSchadings(PDFCosDictionary shadings, string memberBaseInformation)
        {
            foreach (string key in shadings.Keys)
            {
                PDFCosDictionary shadingDictionary = shadings[key] as PDFCosDictionary;

                ValidateShading(shadingDictionary, memberBaseInformation + " " + key);
            }
        }

        /// <summary>
        /// Compares the shading's /ColorSpace name with the output-intent flags. /DeviceRGB needs
        /// the RGB flag, /DeviceCMYK needs the CMYK flag, and /DeviceGray is tested against both,
        /// so a grey shading with only an RGB intent gets the CMYK error. Other colour-space values
        /// pass this check.
        /// </summary>
        private void ValidateShading(PDFCosDictionary shadingDictionary, string memberBaseInformation)
        {
            string colorSpace = shadingDictionary.GetKeyValueAsString(PDFNames.ColorSpace, string.Empty);
            if (colorSpace == "/DeviceGray" || colorSpace == "/DeviceRGB")
            {
                if (m_IsRgbOutputIntent == false)
                {
                    m_Exceptions.Add(new PDFAException(PDFAError.RgbOutputProfileDoesNotMatchDocumentContent, memberBaseInformation + " Shading Resource: Shading content uses RGB colors but the document Output Profile is not set to RGB."));
                }
            }
            if (colorSpace == "/DeviceGray" || colorSpace == "/DeviceCMYK")
            {
                if (m_IsCmykOutputIntent == false)
                {
                    m_Exceptions.Add(new PDFAException(PDFAError.CmykOutputProfileDoesNotMatchDocumentContent, memberBaseInformation + " Shading Resource: Shading content uses CMYK colors but the document Output Profile is not set to CMYK."));
                }
            }
        }

        /// <summary>
        /// Returns true for six action types: /Launch, /Sound, /Movie, /ResetForm, /ImportData and
        /// /JavaScript. Any other value returns false, including types such as /URI or /GoTo. Used
        /// for the document open action and annotation /A actions.
        /// </summary>
        private bool IsDisallowedAction(string action)
        {
            if (action == "/Launch" || action == "/Sound" || action == "/Movie"
                    || action == "/ResetForm" || action == "/ImportData" || action == "/JavaScript")
            {
                return true;
            }

            return false;
        }
    }
}
