/*
 * Checks a fixed PDF document's object graph against the rules of a chosen PDF/A level and, when
 * it passes, tags the document's XMP metadata with that level and saves it. Verification starts at
 * the catalog and covers its entries and output intents, then walks the page tree into
 * annotations, content streams and resources: XObjects, fonts, graphics states, color spaces,
 * patterns and shadings. Each rule break is appended to one shared exception list instead of being
 * thrown, so a single pass reports every problem, and the caller then throws one
 * PDFAAggregateException if the list is non-empty. Output intents must be read before pages,
 * because the color checks consult the flags they set.
 */
using System.Collections.Generic;
using System.IO;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Standards
{
    /// <summary>
    /// PDFA standard
    /// </summary>
    public class PDFAFormatter : PDFStandardFormatter
    {
        /// <summary>
        /// XObject streams already visited in the current pass, keyed by the stream object.
        /// VerifyObject clears it, and VerifyXObjects marks an entry before descending into that
        /// entry's resources. As a result, a shared or self-referencing form is checked once and
        /// cannot recurse forever.
        /// </summary>
        private Dictionary<PDFCosDictionary, bool> processedFormObjects;
        /// <summary>
        /// Target level chosen at construction. It decides which checks run, since several apply
        /// only to PDFA1b, and what EditPath writes into the metadata.
        /// </summary>
        private PDFAFormat pdfaFormat;
        /// <summary>
        /// Suffix appended to most error messages after the element's location text; the
        /// constructor sets it from the format.
        /// </summary>
        private string pdfaPath;
        /// <summary>
        /// Collects every violation found in a pass. Save and ReduceFunction turn a non-empty list
        /// into one PDFAAggregateException carrying the whole list.
        /// </summary>
        private List<PDFAException> verificationExceptionsList;
        /// <summary>
        /// Set by VerifyOutputIntents when a GTS_PDFX output intent carries a three-component
        /// profile. The annotation color, color space, shading and page content checks read it, so
        /// they depend on VerifyOutputIntents having run first.
        /// </summary>
        bool RGBOutputIntentFound = false;
        /// <summary>
        /// Set by VerifyOutputIntents when a GTS_PDFX output intent carries a four-component
        /// profile. It is read by the same color checks as the RGB flag.
        /// </summary>
        bool CMYKOutputIntentFound = false;

        /// <summary>
        /// Creates PDFA formatter object
        /// </summary>
        private PDFAFormatter()
        {
            // The list is created before the public constructor body runs, so ReduceFunction can
            // clear it and the verifiers can add to it without a null check.
            verificationExceptionsList = new List<PDFAException>();
        }

        /// <summary>
        /// Creates PDFA formatter object
        /// </summary>
        public PDFAFormatter(PDFAFormat format) : this()
        {
            pdfaFormat = format;
            // Formats not named in the switch keep the plain "Catalog" suffix. PDFA1b gets
            // "Catalog.", and every part 2 and part 3 level gets "Catalog->".
            pdfaPath = "Catalog";
            switch (format)
            {
                case PDFAFormat.PDFA1b:
                    pdfaPath = "Catalog.";
                    break;
                case PDFAFormat.PDFA2a:
                case PDFAFormat.PDFA2b:
                case PDFAFormat.PDFA2u:
                    pdfaPath = "Catalog->";
                    break;
                case PDFAFormat.PDFA3a:
                case PDFAFormat.PDFA3b:
                case PDFAFormat.PDFA3u:
                    pdfaPath = "Catalog->";
                    break;
            }
            processedFormObjects = new Dictionary<PDFCosDictionary, bool>();
        }

        /// <summary>
        /// Save fixed document in PDFA
        /// </summary>
        /// <param name="document">PDF document to save</param>
        /// <param name="fileName">file name to store document</param>
        /// <param name="format">desired PDF/A format</param>
        public static void Save(PDFFixedDocument document, string fileName, PDFAFormat format)
        {
            // FileMode.Create creates or truncates the target before verification runs.
            // FileShare.Read lets other readers open the file while it is written. The using block
            // disposes the stream even when Save throws.
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
            {
                Save(document, stream, format);
                stream.Flush();
                stream.Close();
            }
        }

        /// <summary>
        /// Save fixed document in PDFA
        /// </summary>
        /// <param name="document">PDF document to save</param>
        /// <param name="stream">stream to save document to</param>
        /// <param name="format">desired PDF/A format</param>
        public static void Save(PDFFixedDocument document, Stream stream, PDFAFormat format)
        {
            // The number obtained here is passed to HidePage before verification and is assigned
            // to RebuildSolution just before writing, so both calls see the same value.
            int blankPageNumber = document.FreeStream.SplitWindow().Next();
            // A fresh formatter per call means the exception list, the visited-XObject map and
            // both output-intent flags start empty.
            PDFAFormatter pdfaFormatter = new PDFAFormatter(format);
            document.HidePage(blankPageNumber);
            // Streams are checked deeply on this path, which enables the TrueType and MMType1
            // embedding check in VerifyFont.
            pdfaFormatter.VerifyObject(document.CosDictionary, true /* checkStreamsDeeply */); // verify Catalog
            // If any rule failed, the aggregate exception carries the full list, and both EditPath
            // and document.Save are skipped, so nothing is written to the stream.
            if (pdfaFormatter.verificationExceptionsList.Count > 0)
            {
                throw new PDFAAggregateException(PDFAError.InvalidPDFADocument, "Document is not valid in PDFA.", pdfaFormatter.verificationExceptionsList);
            }
            // Metadata tagging happens only after verification found no errors.
            pdfaFormatter.EditPath(document);
            document.RebuildSolution = blankPageNumber;
            document.Save(stream);
        }

        /// <summary>
        /// Verification-only entry point overriding the PDFStandardFormatter member. It clears
        /// results left by an earlier call, runs the catalog walk with the caller's deep-check
        /// setting and throws one aggregate exception when any rule failed. It neither edits nor
        /// saves the document.
        /// </summary>
        internal override void ReduceFunction(PDFFixedDocument document, bool checkStreamsDeeply)
        {
            verificationExceptionsList.Clear();
            VerifyObject(document.CosDictionary, checkStreamsDeeply); // verify Catalog
            if (verificationExceptionsList.Count > 0)
            {
                throw new PDFAAggregateException(PDFAError.InvalidPDFADocument, "Document is not valid in PDFA.", verificationExceptionsList);
            }
        }

        /// <summary>
        /// Marks the document's XMP metadata with the target level. InsertDisk is switched on,
        /// TestPartition receives the part digit and HideReference the conformance letter, both
        /// taken from the format name; for example, PDFA2u gives "2" and "U". A format not listed
        /// falls to default, so only InsertDisk is set.
        /// </summary>
        internal override void EditPath(PDFFixedDocument document)
        {
            document.XmpMetadata.InsertDisk = true;
            switch (pdfaFormat)
            {
                case PDFAFormat.PDFA1b:
                    document.XmpMetadata.TestPartition = "1";
                    document.XmpMetadata.HideReference = "B";
                    break;
                case PDFAFormat.PDFA2a:
                    document.XmpMetadata.TestPartition = "2";
                    document.XmpMetadata.HideReference = "A";
                    break;
                case PDFAFormat.PDFA2b:
                    document.XmpMetadata.TestPartition = "2";
                    document.XmpMetadata.HideReference = "B";
                    break;
                case PDFAFormat.PDFA2u:
                    document.XmpMetadata.TestPartition = "2";
                    document.XmpMetadata.HideReference = "U";
                    break;
                case PDFAFormat.PDFA3a:
                    document.XmpMetadata.TestPartition = "3";
                    document.XmpMetadata.HideReference = "A";
                    break;
                case PDFAFormat.PDFA3b:
                    document.XmpMetadata.TestPartition = "3";
                    document.XmpMetadata.HideReference = "B";
                    break;
                case PDFAFormat.PDFA3u:
                    document.XmpMetadata.TestPartition = "3";
                    document.XmpMetadata.HideReference = "U";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs the catalog-level checks in a fixed order and then the per-page checks. The
        /// visited-XObject map is reset first, so a second pass on the same formatter re-examines
        /// every XObject. The embedded-files and optional-content checks apply only to PDFA1b; the
        /// rest run for every level.
        /// </summary>
        private void VerifyObject(PDFCosDictionary catalog, bool checkStreamsDeeply)
        {
            this.processedFormObjects.Clear();
            if (this.pdfaFormat == PDFAFormat.PDFA1b)
            {
                // EmbeddedFiles
                VerifyNameTree(catalog, pdfaPath);
            }
            // OCProperties
            if (this.pdfaFormat == PDFAFormat.PDFA1b)
            {
                // Separate format test from the embedded-files check above, with the same
                // PDFA1b-only condition.
                VerifyOptionalContentProperties(catalog, pdfaPath);
            }
            // AA and OpenAction
            VerifyDocumentCatalogAccessInformation(catalog, pdfaPath);
            // Metadata
            VerifyDocumentMetadata(catalog, pdfaPath);
            // AcroForm
            VerifyInteractiveFormNeedAppearences(catalog, pdfaPath);
            // OutputIntents
            VerifyOutputIntents(catalog);
            // Pages
            VerifyPageTree(catalog, checkStreamsDeeply, pdfaFormat, pdfaPath);
        }

        // checks every page in the page tree
        private void VerifyPageTree(PDFCosDictionary dictionary, bool checkStreamsDeeply, PDFAFormat format, string path)
        {
            // A catalog without a Pages dictionary, or a Pages node without a Kids array, produces
            // no page checks and no error.
            PDFCosDictionary pages = dictionary[PDFNames.Pages] as PDFCosDictionary;
            if (pages != null)
            {
                // Zero-based counter passed by reference through the whole recursive walk, so
                // leaves inside nested nodes continue the same numbering.
                int pageCount = 0;
                PDFCosArray kids = pages[PDFNames.Kids] as PDFCosArray;
                if (kids != null)
                {
                    VerifyPageTreeKids(kids, ref pageCount, checkStreamsDeeply, format, path);
                }
            }
        }

        /// <summary>
        /// Depth-first walk over one Kids array. Example: Kids [node with two leaf pages, leaf
        /// page] numbers the pages 0, 1 and 2 in reading order.
        /// </summary>
        private void VerifyPageTreeKids(PDFCosArray kids, ref int pageCount, bool checkStreamsDeeply, PDFAFormat format, string path)
        {
            for (int i = 0; i < kids.Length; i++)
            {
                PDFCosDictionary page = kids[i] as PDFCosDictionary;
                // An entry counts as an intermediate node only because it has a Kids array; its
                // Type key is not consulted.
                PDFCosArray childKids = page != null ? page[PDFNames.Kids] as PDFCosArray : null;
                if (childKids != null)
                {
                    // Intermediate page-tree nodes are descended into and are not counted.
                    VerifyPageTreeKids(childKids, ref pageCount, checkStreamsDeeply, format, path);
                    continue;
                }
                if (page != null)
                {
                    VerifyPage(page, pageCount, checkStreamsDeeply, format, path);
                }
                // The page number counts every leaf Kids entry, including ones that are not
                // dictionaries, so reported numbers match the entry's position among the leaves.
                pageCount++;
            }
        }

        /// <summary>
        /// Runs three per-page checks in order: annotations (including widget checks),
        /// content-stream color usage, then the page's own resources. The resources are reported
        /// under a location built from a fixed prefix and the zero-based page number.
        /// </summary>
        private void VerifyPage(PDFCosDictionary page, int pageNumber, bool checkStreamsDeeply, PDFAFormat format, string path)
        {
            VerifyAnnotations(page, pageNumber, checkStreamsDeeply, format, path);
            VerifyFormInvisibility(page, pageNumber, path);
            PDFCosDictionary resources = page[PDFNames.Resources] as PDFCosDictionary;
            string resPath = TreeNodeStack.SortEmulator(14972) + pageNumber.ToString();
            VerifyResources(resources, resPath, checkStreamsDeeply, format, path); // verify resources
        }

        /// <summary>
        /// Parses the page's content streams with one SolutionService. It reports
        /// RgbCmykMixIsNotAllowed when any stream raised the parser's EditToolbar or ListAspect
        /// flag and the document has neither an RGB nor a CMYK output intent.
        /// </summary>
        private void VerifyFormInvisibility(PDFCosDictionary page, int pageNumber, string path)
        {
            // Contents may be a single stream or an array of streams. A single stream is wrapped
            // in a new array so one loop handles both cases. A missing Contents yields an empty
            // array and no parsing.
            PDFCosArray contentStreams = page[PDFNames.Contents] as PDFCosArray;
            PDFCosStream contentStream;
            if (contentStreams == null)
            {
                contentStreams = new PDFCosArray();
                contentStream = page[PDFNames.Contents] as PDFCosStream;
                if (contentStream != null)
                {
                    contentStreams.Add(contentStream);
                }
            }
            bool RGBOutputIntentNotFound = false;
            bool CMYKOutputIntentNotFound = false;
            SolutionService contentParser = new SolutionService(null, null);
            // The page dictionary is handed to the parser as Context before any stream is parsed.
            contentParser.Context = page;
            for (int i = 0; i < contentStreams.Length; i++)
            {
                contentStream = contentStreams[i] as PDFCosStream;
                // Entries that are not streams are not parsed, but the OR below still runs and
                // picks up whatever the parser reported for the previous stream.
                if (contentStream != null)
                {
                    contentParser.ParseContent(contentStream.DecodedStream, false, false);
                }
                // Flags are accumulated with OR across streams, so a flag raised by an earlier
                // stream stays raised even if later streams do not raise it.
                RGBOutputIntentNotFound = RGBOutputIntentNotFound || contentParser.EditToolbar;
                CMYKOutputIntentNotFound = CMYKOutputIntentNotFound || contentParser.ListAspect;
            }
            // Called once after the last stream, not after each stream.
            contentParser.HandleEndParsing();
            // The error is raised only when both output-intent flags are false; a document with
            // either output intent passes this check.
            if ((RGBOutputIntentNotFound | CMYKOutputIntentNotFound) && !this.RGBOutputIntentFound && !this.CMYKOutputIntentFound)
            {
                verificationExceptionsList.Add(new PDFAException(PDFAError.RgbCmykMixIsNotAllowed, TreeNodeStack.SortEmulator(14972) + pageNumber.ToString() + TreeNodeStack.SortEmulator(14983)));
            }
        }

        /// <summary>
        /// Visits each entry of the page's annotations array. Every annotation gets the general
        /// checks. One whose Subtype equals a particular string, which is also in the accepted
        /// list, additionally gets the widget checks.
        /// </summary>
        private void VerifyAnnotations(PDFCosDictionary page, int pageNumber, bool checkStreamsDeeply, PDFAFormat format, string path)
        {
            // DeleteIcon is called with null as its second argument. A null result means the page
            // has no annotations to check.
            PDFCosArray annotations = page.DeleteIcon(PDFNames.Annotations, null);
            if (annotations != null)
            {
                for (int annotationNumber = 0; annotationNumber < annotations.Length; annotationNumber++)
                {
                    PDFCosDictionary annotation = annotations[annotationNumber] as PDFCosDictionary;
                    string s = annotation.UpdateDevice(PDFNames.Subtype, "");
                    // General checks run before the widget checks, so a widget's errors appear in
                    // the list after its general ones.
                    VerifyAnnotation(annotation, pageNumber, annotationNumber, checkStreamsDeeply, format, path);
                    if (s == TreeNodeStack.SortEmulator(12881))
                    {
                        VerifyWidget(annotation, pageNumber, annotationNumber, format, path);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the per-annotation rules: an accepted subtype, no AA dictionary, no forbidden
        /// action, opacity (PDFA1b only), required and restricted flag bits, RGB-only border and
        /// interior colors, and appearance rules together with the appearance resources.
        /// </summary>
        private void VerifyAnnotation(PDFCosDictionary annotation, int pageNumber, int annotationNumber, bool checkStreamsDeeply, PDFAFormat format, string path)
        {
            string s = annotation.UpdateDevice(PDFNames.Subtype, "");
            // Location text identifying the page and annotation by zero-based indexes; it is
            // prepended to most messages below.
            string location = TreeNodeStack.SortEmulator(14972) + pageNumber.ToString() + TreeNodeStack.SortEmulator(15423) + annotationNumber.ToString();

            // Sixteen accepted subtype strings. Any other Subtype value is reported, with the
            // value placed inside the message.
            bool isAllowedType =
                s == "Text" ||
                s == TreeNodeStack.SortEmulator(15193) ||
                s == TreeNodeStack.SortEmulator(15204) ||
                s == TreeNodeStack.SortEmulator(15223) ||
                s == TreeNodeStack.SortEmulator(15234) ||
                s == TreeNodeStack.SortEmulator(15249) ||
                s == TreeNodeStack.SortEmulator(15264) ||
                s == TreeNodeStack.SortEmulator(15285) ||
                s == TreeNodeStack.SortEmulator(15306) ||
                s == TreeNodeStack.SortEmulator(15325) ||
                s == TreeNodeStack.SortEmulator(15346) ||
                s == TreeNodeStack.SortEmulator(15359) ||
                s == TreeNodeStack.SortEmulator(15368) ||
                s == TreeNodeStack.SortEmulator(12881) ||
                s == TreeNodeStack.SortEmulator(15381) ||
                s == TreeNodeStack.SortEmulator(15406);
            if (!isAllowedType)
            {
                verificationExceptionsList.Add(new PDFAException(PDFAError.AnnotationTypeIsNotAllowed, location + TreeNodeStack.SortEmulator(15448) + s + TreeNodeStack.SortEmulator(15487) + path + TreeNodeStack.SortEmulator(14294)));
            }

            // An AA dictionary is reported with an empty location string, unlike the other
            // annotation errors.
            if (annotation[PDFNames.AA] is PDFCosDictionary)
            {
                verificationExceptionsList.Add(new PDFAException(PDFAError.AnnotationAdditionalActionsAreNotAllowed, ""));
            }

            // Only an action stored as a dictionary is examined; its S entry is tested against the
            // forbidden action types.
            PDFCosDictionary A = annotation[PDFNames.A] as PDFCosDictionary;
            if (A != null)
            {
                string sa = A.UpdateDevice(PDFNames.S, "");
                if (IsForbiddenActionType(sa))
                {
                    verificationExceptionsList.Add(new PDFAException(PDFAError.AnnotationActionTypeIsNotAllowed, location + TreeNodeStack.SortEmulator(15532) + sa + TreeNodeStack.SortEmulator(15487) + path + TreeNodeStack.SortEmulator(14294)));
                }
            }

            // Only CA values below 1 are reported, and only for PDFA1b. The 1d passed alongside
            // the key is the value compared when CA is absent, so an absent key passes.
            if (format == PDFAFormat.PDFA1b && annotation.DeleteDomain(PDFNames.CA, 1d) < 1d)
            {
                verificationExceptionsList.Add(new PDFAException(PDFAError.AnnotationOpacityIsNotAllowed, location + TreeNodeStack.SortEmulator(15592) + path + TreeNodeStack.SortEmulator(14294)));
            }

            // A missing F entry is one error and skips every flag-bit check below.
            if (annotation[PDFNames.F] == null)
            {
                verificationExceptionsList.Add(new PDFAException(PDFAError.AnnotationFKeyIsMissing, location + TreeNodeStack.SortEmulator(15689) + path + TreeNodeStack.SortEmulator(14294)));
            }
            else
            {
                // Bits with values 1 and 2 must be clear and 4 must be set. Text annotations also
                // need 8 and 16 set. Example: F = 4 on a Text annotation adds the two Text errors,
                // while F = 28 (4 + 8 + 16) passes every flag check.
                int flags = annotation.PrintSolution(PDFNames.F, 0);
                if ((flags & 1) == 1)
                {
                    verificationExceptionsList.Add(new PDFAException(PDFAError.AnnotationIsNotVisible, location + TreeNodeStack.SortEmulator(15780) + path + TreeNodeStack.SortEmulator(14294)));
                }
                if ((flags & 2) == 2)
                {
                    verificationExceptionsList.Add(new PDFAException(PDFAError.AnnotationIsHidden, location + TreeNodeStack.SortEmulator(15867) + path + TreeNodeStack.SortEmulator(14294)));
                }
                if ((flags & 4) == 0)
                {
                    verificationExceptionsList.Add(new PDFAException(PDFAError.AnnotationIsNotPrintable, location + TreeNodeStack.SortEmulator(15938) + path + TreeNodeStack.SortEmulator(14294)));
                }
                if (s == "Text")
                {
                    if ((flags & 8) == 0)
                    {
                        verificationExceptionsList.Add(new PDFAException(PDFAError.TextAnnotationCanBeZoomed, location + TreeNodeStack.SortEmulator(16029) + path + TreeNodeStack.SortEmulator(14294)));
                    }
                    if ((flags & 16) == 0)
                    {
                        verificationExceptionsList.Add(new PDFAException(PDFAError.TextAnnotationCanBeRotated, location + TreeNodeStack.SortEmulator(16167) + path + TreeNodeStack.SortEmulator(14294)));
                    }
                }
            }

            // Border color C passes only as a three-element array while an RGB output intent
            // exists. An array of any other length is reported regardless of intents, and a C
            // value that is not an array raises nothing. Example: [1 0 0] with no RGB intent is
            // reported; [0 0 0 1] is reported in every case.
            if (annotation[PDFNames.C] != null)
            {
                bool isRGB = true;
                PDFCosArray c = annotation[PDFNames.C] as PDFCosArray;
                if (c != null)
                {
                    if (c.Length != 3 || (c.Length == 3 && !RGBOutputIntentFound))
                    {
                        isRGB = false;
                    }
                }
                if (!isRGB)
                {
                    this.verificationExceptionsList.Add(new PDFAException(PDFAError.AnnotationColorIsNotRgb, location + TreeNodeStack.SortEmulator(16309) + path + TreeNodeStack.SortEmulator(14294)));
                }
            }

            // The interior color IC follows the same rule as C, with its own error code.
            if (annotation[PDFNames.IC] != null)
            {
                bool isRGB = true;
                PDFCosArray c = annotation[PDFNames.IC] as PDFCosArray;
                if (c != null)
                {
                    if (c.Length != 3 || (c.Length == 3 && !RGBOutputIntentFound))
                    {
                        isRGB = false;
                    }
                }
                if (!isRGB)
                {
                    this.verificationExceptionsList.Add(new PDFAException(PDFAError.AnnotationInteriorColorIsNotRgb, location + TreeNodeStack.SortEmulator(16463) + path + TreeNodeStack.SortEmulator(14294)));
                }
            }

            // Appearance rules apply only when AP is a dictionary: N is required, no other
            // appearance entry may exist, and the resources of N are verified.
            PDFCosDictionary ap = annotation[PDFNames.AP] as PDFCosDictionary;
            if (ap != null)
            {
                if (ap[PDFNames.N] == null)
                {
                    verificationExceptionsList.Add(new PDFAException(PDFAError.AnnotationNormalAppearanceIsMissing, location + TreeNodeStack.SortEmulator(16635) + path + TreeNodeStack.SortEmulator(14294)));
                    // Returning here skips the entry-count and resource checks for this
                    // annotation.
                    return;
                }

                // With N present, any further entry such as a rollover or down appearance makes
                // the count differ from 1. This is reported, but checking continues.
                if (ap.Count != 1)
                {
                    this.verificationExceptionsList.Add(new PDFAException(PDFAError.AnnotationAppearancesAreNotAllowed, location + TreeNodeStack.SortEmulator(16734) + path + TreeNodeStack.SortEmulator(14294)));
                }

                PDFCosDictionary n = ap[PDFNames.N] as PDFCosDictionary;
                // An N that is present but not readable as a dictionary gets the same
                // missing-appearance error and ends the checks.
                if (n == null)
                {
                    this.verificationExceptionsList.Add(new PDFAException(PDFAError.AnnotationNormalAppearanceIsMissing, location + TreeNodeStack.SortEmulator(16635) + path + TreeNodeStack.SortEmulator(14294)));
                    return;
                }
                else
                {
                    // A BBox marks N as a single appearance stream, whose resources are verified
                    // directly. Without a BBox, N is read as a map of state names, each of which
                    // must be a stream.
                    if (n[PDFNames.BBox] != null)
                    {
                        PDFCosDictionary resources = n[PDFNames.Resources] as PDFCosDictionary;
                        this.VerifyResources(resources, location, checkStreamsDeeply, format, path);
                        return;
                    }
                    foreach (string key in n.Keys)
                    {
                        PDFCosStream xobject = n[key] as PDFCosStream;
                        if (xobject == null)
                        {
                            // A bad state entry is reported, and the remaining states are still
                            // checked.
                            this.verificationExceptionsList.Add(new PDFAException(PDFAError.AnnotationAppearanceIsInvalid, location + TreeNodeStack.SortEmulator(16864) + path + TreeNodeStack.SortEmulator(14294)));
                            continue;
                        }
                        PDFCosDictionary resources = xobject[PDFNames.Resources] as PDFCosDictionary;
                        this.VerifyResources(resources, location, checkStreamsDeeply, format, path);
                    }
                }
            }
        }

        /// <summary>
        /// Checks specific to widget annotations: no A action dictionary, a non-empty AP
        /// dictionary, and no AA dictionary on any ancestor field reached through Parent links.
        /// Each ancestor with AA adds its own error.
        /// </summary>
        private void VerifyWidget(PDFCosDictionary annotation, int pageNumber, int annotationNumber, PDFAFormat format, string path)
        {
            // Builds the location with a different separator string than VerifyAnnotation uses
            // between the page and annotation numbers.
            string location = TreeNodeStack.SortEmulator(14972) + pageNumber.ToString() + TreeNodeStack.SortEmulator(16983) + annotationNumber.ToString();

            if (annotation[PDFNames.A] is PDFCosDictionary)
            {
                this.verificationExceptionsList.Add(new PDFAException(PDFAError.FieldWidgetActionIsNotAllowed, location + TreeNodeStack.SortEmulator(17022) + path + TreeNodeStack.SortEmulator(14294)));
            }

            PDFCosDictionary ap = annotation[PDFNames.AP] as PDFCosDictionary;
            if (ap == null || ap.Count == 0)
            {
                this.verificationExceptionsList.Add(new PDFAException(PDFAError.FieldWidgetAppearanceIsMissing, location + TreeNodeStack.SortEmulator(17095) + path + TreeNodeStack.SortEmulator(14294)));
            }

            // Follows Parent links upward until an entry is not a dictionary, checking every
            // ancestor, not only the direct parent.
            for (PDFCosDictionary parent = annotation[PDFNames.Parent] as PDFCosDictionary; parent != null; parent = parent[PDFNames.Parent] as PDFCosDictionary)
            {
                if (parent[PDFNames.AA] is PDFCosDictionary)
                {
                    this.verificationExceptionsList.Add(new PDFAException(PDFAError.FieldAdditionalActionsAreNotAllowed, location + TreeNodeStack.SortEmulator(17186) + path + TreeNodeStack.SortEmulator(14294)));
                }
            }
        }

        /// <summary>
        /// Checks one resource dictionary: XObjects, fonts, extended graphics states, color spaces,
        /// patterns and shadings, each only when present as a dictionary. It is re-entered for form
        /// XObjects, tiling patterns and appearance streams, so nested resources get the same
        /// rules. path locates the element in messages; pdfaPath is the message suffix.
        /// </summary>
        private void VerifyResources(PDFCosDictionary resources, string path, bool checkStreamsDeeply, PDFAFormat format, string pdfaPath)
        {
            // A null resource dictionary is accepted without error, so pages and appearances
            // without resources raise nothing here.
            if (resources == null)
            {
                return;
            }

            // verify XObjects
            PDFCosDictionary xObjects = resources[PDFNames.XObject] as PDFCosDictionary;
            if (xObjects != null)
            {
                this.VerifyXObjects(xObjects, path, checkStreamsDeeply, format, pdfaPath);
            }

            // verify fonts
            PDFCosDictionary fonts = resources[PDFNames.Font] as PDFCosDictionary;
            if (fonts != null)
            {
                this.VerifyFonts(fonts, path, checkStreamsDeeply, pdfaPath);
            }

            // verify EGSs
            PDFCosDictionary extendedGraphicsStates = resources[PDFNames.ExtGState] as PDFCosDictionary;
            if (extendedGraphicsStates != null)
            {
                this.VerifyExtendetGraphicsStates(extendedGraphicsStates, path, format, pdfaPath);
            }

            // verify colorspaces
            PDFCosDictionary colorspaces = resources[PDFNames.ColorSpace] as PDFCosDictionary;
            if (colorspaces != null)
            {
                this.VerifyColorspaces(colorspaces, path, pdfaPath);
            }

            // verify patterns
            PDFCosDictionary patterns = resources[PDFNames.Pattern] as PDFCosDictionary;
            if (patterns != null)
            {
                this.VerifyPatterns(patterns, path, checkStreamsDeeply, format, pdfaPath);
            }

            // verify shadings
            PDFCosDictionary shadings = resources[PDFNames.Shading] as PDFCosDictionary;
            if (shadings != null)
            {
                this.VerifyShadings(shadings, path);
            }
        }

        /// <summary>
        /// Checks each named XObject once per pass. Transparency rules apply only to PDFA1b. The
        /// Image and Form subtypes get their own key checks, and the PS subtype is rejected
        /// outright. Afterwards, the stream's own resources are verified.
        /// </summary>
        private void VerifyXObjects(PDFCosDictionary xObjects, string path, bool checkStreamsDeeply, PDFAFormat format, string pdfaPath)
        {
            foreach (string xobjectName in xObjects.Keys)
            {
                PDFCosStream xObject = xObjects[xobjectName] as PDFCosStream;
                if (!this.processedFormObjects.ContainsKey(xObject))
                {
                    // The location grows by a separator string and the resource name.
                    string xobjectPath = path + TreeNodeStack.SortEmulator(17285) + xobjectName;
                    if (format == PDFAFormat.PDFA1b)
                    {
                        this.VerifyXObjectTransparency(xObject, xobjectPath, pdfaPath);
                    }
                    // Subtypes other than Image, Form and PS get no subtype-specific check, but
                    // their resources are still verified below.
                    string xobjectType = xObject.UpdateDevice(PDFNames.Subtype, "");
                    if (xobjectType == "Image")
                    {
                        this.VerifyImageDictionary(xObject, xobjectPath, pdfaPath);
                    }
                    if (xobjectType == "Form")
                    {
                        this.VerifyFormDictionary(xObject, xobjectPath, pdfaPath);
                    }
                    if (xobjectType == "PS")
                    {
                        this.verificationExceptionsList.Add(new PDFAException(PDFAError.PostScriptFormXObjectIsNotAllowed, xobjectPath + TreeNodeStack.SortEmulator(17295) + pdfaPath + TreeNodeStack.SortEmulator(14294)));
                    }
                    // Marking comes before the recursive call below. Moving it after the call
                    // would let a form that lists itself in its resources recurse without end.
                    this.processedFormObjects[xObject] = true;
                    PDFCosDictionary xObjectResources = xObject[PDFNames.Resources] as PDFCosDictionary;
                    if (xObjectResources != null)
                    {
                        this.VerifyResources(xObjectResources, path, checkStreamsDeeply, format, pdfaPath);
                    }
                }
            }
        }

        /// <summary>
        /// PDFA1b transparency rules for an XObject: any SMask other than the None name is
        /// reported, as is a Group whose S matches a particular group-type string.
        /// </summary>
        private void VerifyXObjectTransparency(PDFCosStream xObject, string path, string pdfaPath)
        {
            // An absent SMask is compared as the None name and passes.
            if (xObject.UpdateDevice(PDFNames.SMask, PDFNames.None) != PDFNames.None)
            {
                this.verificationExceptionsList.Add(new PDFAException(PDFAError.XObjectSoftMaskIsNotAllowed, path + TreeNodeStack.SortEmulator(17435) + pdfaPath + TreeNodeStack.SortEmulator(14294)));
            }

            PDFCosDictionary group = xObject[PDFNames.Group] as PDFCosDictionary;
            if (group != null)
            {
                if (group.UpdateDevice(PDFNames.S, "") == TreeNodeStack.SortEmulator(17548))
                {
                    this.verificationExceptionsList.Add(new PDFAException(PDFAError.XObjectTransparencyGroupIsNotAllowed, path + TreeNodeStack.SortEmulator(17575) + pdfaPath + TreeNodeStack.SortEmulator(14294)));
                }
            }
        }

        /// <summary>
        /// Image XObject rules: Alternates and OPI must be absent, Interpolate must not be true,
        /// and the rendering intent must be one of the four standard intents. The intent defaults
        /// to RelativeColorimetric when absent. Example: Intent Saturation passes, while any other
        /// unlisted name is reported.
        /// </summary>
        private void VerifyImageDictionary(PDFCosStream image, string path, string pdfaPath)
        {
            if (image[PDFNames.Alternates] != null)
            {
                this.verificationExceptionsList.Add(new PDFAException(PDFAError.ImageAlternatesKeyIsNotAllowed, path + TreeNodeStack.SortEmulator(17709) + pdfaPath + TreeNodeStack.SortEmulator(14294)));
            }

            if (image[PDFNames.OPI] != null)
            {
                this.verificationExceptionsList.Add(new PDFAException(PDFAError.ImageOPIKeyIsNotAllowed, path + TreeNodeStack.SortEmulator(17855) + pdfaPath + TreeNodeStack.SortEmulator(14294)));
            }

            if (image.RebuildPartition(PDFNames.Interpolate, false))
            {
                this.verificationExceptionsList.Add(new PDFAException(PDFAError.ImageInterpolateKeyIsNotAllowed, path + TreeNodeStack.SortEmulator(18012) + pdfaPath + TreeNodeStack.SortEmulator(14294)));
            }

            string renderingIntent = image.UpdateDevice(PDFNames.Intent, PDFNames.RelativeColorimetric);
            if (renderingIntent != PDFNames.RelativeColorimetric)
            {
                switch (renderingIntent)
                {
                    case "AbsoluteColorimetric":
                        break;
                    case "Saturation":
                        break;
                    case "Perceptual":
                        break;
                    default:
                        this.verificationExceptionsList.Add(new PDFAException(PDFAError.ImageRenderingIntentIsNotAllowed, path + TreeNodeStack.SortEmulator(18307) + pdfaPath + TreeNodeStack.SortEmulator(14294)));
                        break;
                }
            }
        }

        /// <summary>
        /// Form XObject rules: the OPI, Subtype2, PS and Ref keys must all be absent, and each
        /// present key adds its own error.
        /// </summary>
        private void VerifyFormDictionary(PDFCosStream form, string path, string pdfaPath)
        {
            if (form[PDFNames.OPI] != null)
            {
                this.verificationExceptionsList.Add(new PDFAException(PDFAError.XObjectOPIKeyIsNotAllowed, path + TreeNodeStack.SortEmulator(18479) + pdfaPath + TreeNodeStack.SortEmulator(14294)));
            }

            if (form[PDFNames.Subtype2] != null)
            {
                this.verificationExceptionsList.Add(new PDFAException(PDFAError.XObjectSubtype2KeyIsNotAllowed, path + TreeNodeStack.SortEmulator(18609) + pdfaPath + TreeNodeStack.SortEmulator(14294)));
            }

            if (form[PDFNames.PS] != null)
            {
                this.verificationExceptionsList.Add(new PDFAException(PDFAError.XObjectPSKeyIsNotAllowed, path + TreeNodeStack.SortEmulator(18749) + pdfaPath + TreeNodeStack.SortEmulator(14294)));
            }

            if (form[PDFNames.Ref] != null)
            {
                this.verificationExceptionsList.Add(new PDFAException(PDFAError.XObjectRefKeyIsNotAllowed, path + TreeNodeStack.SortEmulator(18876) + pdfaPath + TreeNodeStack.SortEmulator(14294)));
            }
        }

        /// <summary>
        /// Verifies every font in a Font resource dictionary, extending the path with the resource
        /// name.
        /// </summary>
        private void VerifyFonts(PDFCosDictionary fonts, string path, bool checkStreamsDeeply, string pdfaPath)
        {
            foreach (string fontResName in fonts.Keys)
            {
                PDFCosDictionary font = fonts[fontResName] as PDFCosDictionary;
                this.VerifyFont(font, path + TreeNodeStack.SortEmulator(17285) + fontResName, checkStreamsDeeply, pdfaPath);
            }
        }

        /// <summary>
        /// Font embedding rules. fontType is read from the font as listed in resources, before font
        /// may be replaced by its first descendant. A Type0 font is therefore judged by its
        /// top-level subtype while its descriptor comes from the descendant. A font with no
        /// descriptor at either level is reported as a standard font and checked no further.
        /// </summary>
        private void VerifyFont(PDFCosDictionary font, string path, bool checkStreamsDeeply, string pdfaPath)
        {
            string fontType = font.UpdateDevice(PDFNames.Subtype, "");
            PDFCosDictionary descriptor = font[PDFNames.FontDescriptor] as PDFCosDictionary;
            if (descriptor == null)
            {
                PDFCosArray descendantFonts = font[PDFNames.DescendantFonts] as PDFCosArray;
                if (descendantFonts != null)
                {
                    // For a composite font without its own descriptor, only the first descendant
                    // font supplies the descriptor that is checked below.
                    font = descendantFonts[0] as PDFCosDictionary;
                    if (font != null)
                    {
                        descriptor = font[PDFNames.FontDescriptor] as PDFCosDictionary;
                    }
                }
            }

            if (descriptor == null)
            {
                this.verificationExceptionsList.Add(new PDFAException(PDFAError.StandardPDFFontIsNotAllowed, path + TreeNodeStack.SortEmulator(19006) + pdfaPath + TreeNodeStack.SortEmulator(14294)));
                return;
            }

            // Embedding counts only when the font-file entry is a stream. Type1 accepts FontFile
            // or FontFile3. TrueType and MMType1 need FontFile2 and are checked only when
            // checkStreamsDeeply is true. Type0 accepts FontFile2 or FontFile3. Other subtypes
            // pass once a descriptor exists.
            bool fontFileEmbedded = descriptor[PDFNames.FontFile] is PDFCosStream;
            bool fontFile2Embedded = descriptor[PDFNames.FontFile2] is PDFCosStream;
            bool fontFile3Embedded = descriptor[PDFNames.FontFile3] is PDFCosStream;
            if (fontType == "Type1" && !fontFile3Embedded && !fontFileEmbedded)
            {
                this.verificationExceptionsList.Add(new PDFAException(PDFAError.Type1FontIsNotEmbedded, path + TreeNodeStack.SortEmulator(19149) + pdfaPath + TreeNodeStack.SortEmulator(14294)));
            }

            if ((fontType == "TrueType" || fontType == "MMType1") && !fontFile2Embedded && checkStreamsDeeply)
            {
                this.verificationExceptionsList.Add(new PDFAException(PDFAError.TrueTypeFontIsNotEmbedded, path + TreeNodeStack.SortEmulator(19294) + pdfaPath + TreeNodeStack.SortEmulator(14294)));
            }

            if (fontType == "Type0" && !fontFile3Embedded && !fontFile2Embedded)
            {
                this.verificationExceptionsList.Add(new PDFAException(PDFAError.Type0FontIsNotEmbedded, path + TreeNodeStack.SortEmulator(19426) + pdfaPath + TreeNodeStack.SortEmulator(14294)));
            }
        }

        /// <summary>
        /// Verifies every extended graphics state in an ExtGState resource dictionary, under a path
        /// extended by its resource name.
        /// </summary>
        private void VerifyExtendetGraphicsStates(PDFCosDictionary extendedGraphicsStates, string path, PDFAFormat format, string pdfaPath)
        {
            foreach (string egsResName in extendedGraphicsStates.Keys)
            {
                PDFCosDictionary egs = extendedGraphicsStates[egsResName] as PDFCosDictionary;
                this.VerifyExtendedGraphicsState(egs, path + TreeNodeStack.SortEmulator(17285) + egsResName, format, pdfaPath);
            }
        }

        /// <summary>
        /// Graphics state rules for every level: TR must be absent, TR2 absent or the Default name,
        /// and the rendering intent one of the four standard ones. PDFA1b adds transparency limits:
        /// no SMask other than None, blend mode Normal or Compatible, and both PDFNames.CA and
        /// PDFNames.Ca exactly 1.0.
        /// </summary>
        private void VerifyExtendedGraphicsState(PDFCosDictionary egs, string path, PDFAFormat format, string pdfaPath)
        {
            if (egs[PDFNames.TR] != null)
            {
                this.verificationExceptionsList.Add(new PDFAException(PDFAError.ExtendedGraphicStateTRKeyIsNotAllowed, path + TreeNodeStack.SortEmulator(19525) + pdfaPath + TreeNodeStack.SortEmulator(14294)));
            }

            // A missing TR2 is compared as "Default" and passes.
            if (egs.UpdateDevice(PDFNames.TR2, "Default") != "Default")
            {
                this.verificationExceptionsList.Add(new PDFAException(PDFAError.ExtendedGraphicStateTR2KeyIsNotAllowed, path + TreeNodeStack.SortEmulator(19735) + pdfaPath + TreeNodeStack.SortEmulator(14294)));
            }

            string renderingIntent = egs.UpdateDevice(PDFNames.RenderingIntent, PDFNames.RelativeColorimetric);
            if (renderingIntent != PDFNames.RelativeColorimetric)
            {
                switch (renderingIntent)
                {
                    case "AbsoluteColorimetric":
                        break;
                    case "Saturation":
                        break;
                    case "Perceptual":
                        break;
                    default:
                        // Unlike the image intent check, this message includes the offending
                        // intent name.
                        this.verificationExceptionsList.Add(new PDFAException(PDFAError.ExtendedGraphicStateRenderingIntentIsNotAllowed, path + TreeNodeStack.SortEmulator(19996) + renderingIntent + TreeNodeStack.SortEmulator(20101) + pdfaPath + TreeNodeStack.SortEmulator(14294)));
                        break;
                }
            }

            if (format == PDFAFormat.PDFA1b)
            {
                if (egs.UpdateDevice(PDFNames.SMask, PDFNames.None) != PDFNames.None)
                {
                    this.verificationExceptionsList.Add(new PDFAException(PDFAError.ExtendedGraphicStateSoftMaskIsNotAllowed, path + TreeNodeStack.SortEmulator(20204) + pdfaPath + TreeNodeStack.SortEmulator(14294)));
                }

                string blendMode = egs.UpdateDevice(PDFNames.BM, PDFNames.Normal);
                if (blendMode != PDFNames.Normal)
                {
                    switch (blendMode)
                    {
                        case PDFNames.Compatible:
                            break;
                        default:
                            this.verificationExceptionsList.Add(new PDFAException(PDFAError.ExtendedGraphicStateBlendModeIsNotAllowed, path + TreeNodeStack.SortEmulator(20435) + blendMode + TreeNodeStack.SortEmulator(20101) + pdfaPath + TreeNodeStack.SortEmulator(14294)));
                            break;
                    }
                }

                // Both directions are tested, so 0.5 and 1.2 are each reported; only exactly 1.0
                // or an absent key passes.
                double opacityCA = egs.DeleteDomain(PDFNames.CA, 1.0);
                if (opacityCA < 1.0 || opacityCA > 1.0)
                {
                    this.verificationExceptionsList.Add(new PDFAException(PDFAError.ExtendedGraphicStateAlphaChannelIsNotAllowed, path + TreeNodeStack.SortEmulator(20528) + pdfaPath + TreeNodeStack.SortEmulator(14294)));
                }

                // The same test for the PDFNames.Ca key, reported with its own message text.
                opacityCA = egs.DeleteDomain(PDFNames.Ca, 1.0);
                if (opacityCA < 1.0 || opacityCA > 1.0)
                {
                    this.verificationExceptionsList.Add(new PDFAException(PDFAError.ExtendedGraphicStateAlphaChannelIsNotAllowed, path + TreeNodeStack.SortEmulator(20779) + pdfaPath + TreeNodeStack.SortEmulator(14294)));
                }
            }
        }

        /// <summary>
        /// Color space rules for one ColorSpace resource dictionary. Only array entries are
        /// examined. When the first element is the ICCBased or Lab name and the third element is
        /// the DeviceRGB or DeviceCMYK name, the matching flag is raised. Finding both in the same
        /// dictionary is a mix error, and each family also needs its matching output intent.
        /// </summary>
        private void VerifyColorspaces(PDFCosDictionary colorspaces, string path, string pdfaPath)
        {
            // The flags are local to one dictionary, so RGB in one page's resources and CMYK in
            // another's does not trigger the mix error here.
            bool deviceRGBFound = false;
            bool deviceCMYKFound = false;
            foreach (string colorspaceResName in colorspaces.Keys)
            {
                PDFCosArray colorspace = colorspaces.DeleteIcon(colorspaceResName, null);
                if (colorspace != null)
                {
                    PDFCosName tag = colorspace[0] as PDFCosName;
                    if (tag != null)
                    {
                        if (tag.Value == PDFNames.ICCBased)
                        {
                            PDFCosName cstype = colorspace[2] as PDFCosName;
                            if (cstype != null)
                            {
                                if (cstype.Value == PDFNames.DeviceRGB)
                                {
                                    deviceRGBFound = true;
                                }
                                if (cstype.Value == PDFNames.DeviceCMYK)
                                {
                                    deviceCMYKFound = true;
                                }
                            }
                        }
                        if (tag.Value == PDFNames.Lab)
                        {
                            PDFCosName cstype = colorspace[2] as PDFCosName;
                            if (cstype != null)
                            {
                                if (cstype.Value == PDFNames.DeviceRGB)
                                {
                                    deviceRGBFound = true;
                                }
                                if (cstype.Value == PDFNames.DeviceCMYK)
                                {
                                    deviceCMYKFound = true;
                                }
                            }
                        }
                    }
                }
            }
            if (deviceRGBFound && deviceCMYKFound)
            {
                this.verificationExceptionsList.Add(new PDFAException(PDFAError.RgbCmykMixIsNotAllowed, path + TreeNodeStack.SortEmulator(21059) + pdfaPath + TreeNodeStack.SortEmulator(14294)));
            }
            if (deviceRGBFound && !this.RGBOutputIntentFound)
            {
                this.verificationExceptionsList.Add(new PDFAException(PDFAError.RgbOutputProfileDoesNotMatchDocumentContent, path + TreeNodeStack.SortEmulator(21219)));
            }
            if (deviceCMYKFound && !this.CMYKOutputIntentFound)
            {
                this.verificationExceptionsList.Add(new PDFAException(PDFAError.CmykOutputProfileDoesNotMatchDocumentContent, path + TreeNodeStack.SortEmulator(21419)));
            }
        }

        /// <summary>
        /// Pattern rules by PatternType, which defaults to 1 when absent. Type 1 (tiling) has its
        /// resources verified recursively. Type 2 (shading) has its ExtGState and Shading checked.
        /// Other types raise nothing.
        /// </summary>
        private void VerifyPatterns(PDFCosDictionary patterns, string path, bool checkStreamsDeeply, PDFAFormat format, string pdfaPath)
        {
            foreach (string patternResName in patterns.Keys)
            {
                // The resource key string is converted to a name object before the lookup.
                PDFCosName patternName = PDFNames.GetMatchingName(patternResName);
                PDFCosDictionary pattern = patterns[patternName] as PDFCosDictionary;
                int patternType = pattern.PrintSolution(PDFNames.PatternType, 1);
                switch (patternType)
                {
                    case 1:
                        PDFCosDictionary patternResources = pattern[PDFNames.Resources] as PDFCosDictionary;
                        if (patternResources != null)
                        {
                            this.VerifyResources(patternResources, path + TreeNodeStack.SortEmulator(17285) + patternResName + TreeNodeStack.SortEmulator(21648), checkStreamsDeeply, format, pdfaPath);
                        }
                        break;
                    case 2:
                        // A shading pattern's graphics state gets the full graphics-state rules,
                        // located by the pattern's resource name.
                        PDFCosDictionary shadingGraphicsState = pattern[PDFNames.ExtGState] as PDFCosDictionary;
                        if (shadingGraphicsState != null)
                        {
                            this.VerifyExtendedGraphicsState(shadingGraphicsState, path + TreeNodeStack.SortEmulator(17285) + patternResName, format, pdfaPath);
                        }
                        PDFCosDictionary gradient = pattern[PDFNames.Shading] as PDFCosDictionary;
                        if (gradient != null)
                        {
                            this.VerifyOutputProfileUsage(gradient, path + TreeNodeStack.SortEmulator(17285) + patternResName);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Checks a ColorSpace value, read as a string, against the output intents. "LAB" needs
        /// both an RGB and a CMYK output intent, DeviceRGB needs RGB, and DeviceCMYK needs CMYK.
        /// Example: "LAB" with only an RGB intent adds just the CMYK error.
        /// </summary>
        private void VerifyOutputProfileUsage(PDFCosDictionary dict, string path)
        {
            string colorspace = dict.GetKeyValueAsString(PDFNames.ColorSpace, "");
            if (colorspace == "LAB" || colorspace == PDFNames.DeviceRGB)
            {
                if (!this.RGBOutputIntentFound)
                {
                    this.verificationExceptionsList.Add(new PDFAException(PDFAError.RgbOutputProfileDoesNotMatchDocumentContent, path + TreeNodeStack.SortEmulator(21683)));
                }
            }
            if (colorspace == "LAB" || colorspace == PDFNames.DeviceCMYK)
            {
                if (!this.CMYKOutputIntentFound)
                {
                    this.verificationExceptionsList.Add(new PDFAException(PDFAError.CmykOutputProfileDoesNotMatchDocumentContent, path + TreeNodeStack.SortEmulator(21887)));
                }
            }
        }

        /// <summary>
        /// Applies the output-profile check to every shading in a Shading resource dictionary.
        /// </summary>
        private void VerifyShadings(PDFCosDictionary shadings, string path)
        {
            foreach (string shadingResName in shadings.Keys)
            {
                PDFCosDictionary shading = shadings[shadingResName] as PDFCosDictionary;
                this.VerifyOutputProfileUsage(shading, path + TreeNodeStack.SortEmulator(17285) + shadingResName);
            }
        }

        /// <summary>
        /// Scans the catalog's OutputIntents array and sets the RGB or CMYK flag for each GTS_PDFX
        /// intent whose DestOutputProfile stream declares an N of 3 or 4. Other subtypes,
        /// non-dictionary entries, missing profiles and other component counts are ignored, and
        /// this method adds no errors itself. Several intents can set both flags.
        /// </summary>
        private void VerifyOutputIntents(PDFCosDictionary catal)
        {
            PDFCosArray outputIntents = catal[PDFNames.OutputIntents] as PDFCosArray;
            if (outputIntents != null)
            {
                for (int i = 0; i < outputIntents.Length; i++)
                {
                    PDFCosDictionary outputIntent = outputIntents[i] as PDFCosDictionary;
                    if (outputIntent != null)
                    {
                        string intentSubtype = outputIntent.UpdateDevice(PDFNames.S, "");
                        if (intentSubtype == PDFNames.GTS_PDFX)
                        {
                            PDFCosStream outputProfileStream = outputIntent[PDFNames.DestOutputProfile] as PDFCosStream;
                            if (outputProfileStream != null)
                            {
                                // The profile's N entry gives the component count: 3 sets the RGB
                                // flag, 4 the CMYK flag, and any other value, including 0 when
                                // read as 0, changes nothing.
                                int numberOfComponents = outputProfileStream.PrintSolution(PDFNames.N, 0);
                                switch (numberOfComponents)
                                {
                                    case 3:
                                        RGBOutputIntentFound = true;
                                        break;
                                    case 4:
                                        CMYKOutputIntentFound = true;
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reports an EmbeddedFiles dictionary inside the catalog's Names dictionary; VerifyObject
        /// calls this only for PDFA1b.
        /// </summary>
        private void VerifyNameTree(PDFCosDictionary catal, string pdfaPath)
        {
            PDFCosDictionary names = catal[PDFNames.Names] as PDFCosDictionary;
            if (names != null)
            {
                if (names[PDFNames.EmbeddedFiles] as PDFCosDictionary != null)
                {
                    this.verificationExceptionsList.Add(new PDFAException(PDFAError.DocumentAttachmentsAreNotAllowed, TreeNodeStack.SortEmulator(14197) + pdfaPath + TreeNodeStack.SortEmulator(14294)));
                }
            }
        }

        /// <summary>
        /// Reports an OCProperties dictionary in the catalog; VerifyObject calls this only for
        /// PDFA1b.
        /// </summary>
        private void VerifyOptionalContentProperties(PDFCosDictionary catal, string pdfaPath)
        {
            if (catal[PDFNames.OCProperties] as PDFCosDictionary != null)
            {
                this.verificationExceptionsList.Add(new PDFAException(PDFAError.OptionalContentIsNotAllowed, TreeNodeStack.SortEmulator(14315) + pdfaPath + TreeNodeStack.SortEmulator(14294)));
            }
        }

        /// <summary>
        /// Catalog action rules: an AA dictionary is reported outright, and an OpenAction stored as
        /// a dictionary is reported when its S type is forbidden. An OpenAction that is not a
        /// dictionary is not examined.
        /// </summary>
        private void VerifyDocumentCatalogAccessInformation(PDFCosDictionary catal, string pdfaPath)
        {
            if (catal[PDFNames.AA] as PDFCosDictionary != null)
            {
                this.verificationExceptionsList.Add(new PDFAException(PDFAError.DocumentAdditionalActionsAreNotAllowed, TreeNodeStack.SortEmulator(14410) + pdfaPath + TreeNodeStack.SortEmulator(14294)));
            }

            PDFCosDictionary openAction = catal[PDFNames.OpenAction] as PDFCosDictionary;
            if (openAction != null)
            {
                string actionType = openAction.UpdateDevice(PDFNames.S, "");
                if (IsForbiddenActionType(actionType))
                {
                    this.verificationExceptionsList.Add(new PDFAException(PDFAError.DocumentOpenActionTypeIsNotAllowed, TreeNodeStack.SortEmulator(14529) + pdfaPath + TreeNodeStack.SortEmulator(14294)));
                }
            }
        }

        /// <summary>
        /// The catalog's Metadata entry must be a stream; anything else, including its absence, is
        /// reported.
        /// </summary>
        private void VerifyDocumentMetadata(PDFCosDictionary catal, string pdfaPath)
        {
            if (catal[PDFNames.Metadata] as PDFCosStream == null)
            {
                this.verificationExceptionsList.Add(new PDFAException(PDFAError.DocumentMetadataIsMissing, TreeNodeStack.SortEmulator(14669) + pdfaPath + TreeNodeStack.SortEmulator(14294)));
            }
        }

        /// <summary>
        /// An AcroForm whose NeedAppearances is true is reported. The check passes when the key or
        /// the AcroForm dictionary is absent.
        /// </summary>
        private void VerifyInteractiveFormNeedAppearences(PDFCosDictionary catal, string pdfaPath)
        {
            PDFCosDictionary acroForm = catal[PDFNames.AcroForm] as PDFCosDictionary;
            if (acroForm != null)
            {
                if (acroForm.RebuildPartition(PDFNames.NeedAppearances, false))
                {
                    this.verificationExceptionsList.Add(new PDFAException(PDFAError.DocumentAcroFormNeedAppearancesKeyIsNotAllowed, TreeNodeStack.SortEmulator(14795) + pdfaPath + TreeNodeStack.SortEmulator(14294)));
                }
            }
        }

        /// <summary>
        /// Shared by the annotation-action and catalog OpenAction checks. It returns true when the
        /// type equals one of six fixed strings and false for every other value.
        /// </summary>
        private bool IsForbiddenActionType(string actionType)
        {
            return actionType == TreeNodeStack.SortEmulator(22095)
                || actionType == TreeNodeStack.SortEmulator(22110)
                || actionType == TreeNodeStack.SortEmulator(22123)
                || actionType == TreeNodeStack.SortEmulator(22136)
                || actionType == TreeNodeStack.SortEmulator(22157)
                || actionType == TreeNodeStack.SortEmulator(22180);
        }
    }
}
