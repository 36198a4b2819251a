/*
 * Draws a PDF page and its annotations onto GDI+ surfaces in three ways. RenderPage and PrintPage
 * run the page content stream straight through ContentStreamRenderer, and PrintPage then draws
 * each chosen annotation appearance with the graphics moved to that annotation. RenderPageContent
 * joins the page contents and the annotation appearances into one content stream, parses it into
 * operators and passes them to a renderer chosen by GraphicEngine. DrawAllAnnotationsToMetafile
 * records each annotation's normal appearance as an EMF+ metafile and stores it on the appearance
 * stream object. All these paths share the resource cache and the page dictionary, and the
 * annotation code writes back into the document: it stores resolved or generated /AP entries, adds
 * /XObject resources and sets /Subtype on appearance streams.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Text;
using GARSALIX.Components.PDFEngine;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.PDFRender4NET;
using GARSALIX.Components.PDFRender4NET.Printing;
using System.IO;
using System.Threading;
using System.Globalization;

namespace PdfGrayColors
{
    /// <summary>
    /// Holds one page together with the document state needed to resolve its objects. Every drawing
    /// method reads this.document.CosFile or this.resourceCache, so it needs the six-argument
    /// constructor; the one-argument constructor leaves those fields null.
    /// </summary>
    internal class PageRenderer
    {
        #region Settings and events

        /// <summary>
        /// Chooses the operator renderer in RenderPageContent: GdiPlus selects GdiPageRenderer, and
        /// any other value selects VisualPageRenderer.
        /// </summary>
        private PDFGraphicEngine graphicEngine;

        public PDFGraphicEngine GraphicEngine
        {
            get { return this.graphicEngine; }
            set { this.graphicEngine = value; }
        }

        private int pageIndex;
        /// <summary>
        /// Passed only to VisualPageRenderer, as its last constructor argument.
        /// </summary>
        private bool renderOption;

        private PageModel.AnnotatedPage page;

        private bool appearanceFlag;

        private PdfDocuments.CosPdfDocument document;
        /// <summary>
        /// Shared with every ContentStreamRenderer, the content processor and the appearance
        /// builder. RenderPageContent clears it after parsing, so whoever else holds the same
        /// Hashtable also sees it emptied.
        /// </summary>
        private Hashtable resourceCache;
        /// <summary>
        /// May be null. When set, it supplies /NeedAppearances and is passed to the appearance
        /// builder when an annotation needs a generated appearance.
        /// </summary>
        private PDFDictionary formDictionary;

        /// <summary>
        /// Backing delegate for PageRenderingError. The accessors below change it only through
        /// compare-and-swap.
        /// </summary>
        private EventHandler<PageRenderingErrorEventArgs> pageRenderingError;

        /// <summary>
        /// The add and remove accessors avoid a lock. Each one reads the current delegate, builds
        /// the combined or reduced delegate, and writes it back only if the field still holds the
        /// value it read. Otherwise it tries again, so two threads subscribing at once cannot lose
        /// each other's handler.
        /// </summary>
        internal event EventHandler<PageRenderingErrorEventArgs> PageRenderingError
        {
            add
            {
                EventHandler<PageRenderingErrorEventArgs> PageRenderingError = this.pageRenderingError;
                EventHandler<PageRenderingErrorEventArgs> comparand;
                do
                {
                    comparand = PageRenderingError;
                    EventHandler<PageRenderingErrorEventArgs> value2 = (EventHandler<PageRenderingErrorEventArgs>)Delegate.Combine(comparand, value);
                    // CompareExchange returns whatever the field held. If that differs from
                    // comparand, another thread changed the field and nothing was written, so the
                    // loop repeats using the newer value.
                    PageRenderingError = Interlocked.CompareExchange<EventHandler<PageRenderingErrorEventArgs>>(ref this.pageRenderingError, value2, comparand);
                }
                while (PageRenderingError != comparand);
            }
            remove
            {
                EventHandler<PageRenderingErrorEventArgs> PageRenderingError = this.pageRenderingError;
                EventHandler<PageRenderingErrorEventArgs> comparand;
                do
                {
                    comparand = PageRenderingError;
                    // Delegate.Remove drops the last matching entry. If the handler is not
                    // subscribed it returns the same delegate, and the exchange then writes back
                    // the unchanged value.
                    EventHandler<PageRenderingErrorEventArgs> value2 = (EventHandler<PageRenderingErrorEventArgs>)Delegate.Remove(comparand, value);
                    PageRenderingError = Interlocked.CompareExchange<EventHandler<PageRenderingErrorEventArgs>>(ref this.pageRenderingError, value2, comparand);
                }
                while (PageRenderingError != comparand);
            }
        }

        /// <summary>
        /// Passes on errors raised by the content renderer or processor that this class hooked up,
        /// with this PageRenderer as the sender in place of the original one.
        /// </summary>
        private void OnRenderingError(object sender, PageRenderingErrorEventArgs e)
        {
            // Copying the delegate into a local first means a handler removed between the null
            // check and the call cannot leave a null to be invoked.
            EventHandler<PageRenderingErrorEventArgs> handler = pageRenderingError;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Font name map handed to the ContentStreamRenderer in RenderPage and PrintPage.
        /// RenderPageContent and DrawAppearanceStream do not pass it on.
        /// </summary>
        private Dictionary<string, string> substituteFonts;

        internal Dictionary<string, string> SubstituteFonts
        {
            get { return this.substituteFonts; }
            set { this.substituteFonts = value; }
        }

        #endregion

        internal PageRenderer(PageModel.AnnotatedPage page)
        {
            this.page = page;
        }

        /// <summary>
        /// pageIndex is stored as given. renderOption reaches only VisualPageRenderer, and
        /// formDictionary may be null when the document has no form.
        /// </summary>
        internal PageRenderer(PageModel.AnnotatedPage page, PdfDocuments.CosPdfDocument document, PDFDictionary formDictionary, Hashtable resourceCache, bool renderOption, int pageIndex)
        {
            this.page = page;
            this.document = document;
            this.resourceCache = resourceCache;
            this.formDictionary = formDictionary;
            this.renderOption = renderOption;
            this.pageIndex = pageIndex;
        }

        /// <summary>
        /// Draws only the page content stream, with scale 1.0 and adjustment 0. No annotations are
        /// drawn and no error handler is attached, so content errors are not raised through
        /// PageRenderingError here.
        /// </summary>
        internal void RenderPage(System.Drawing.Graphics graphics)
        {
            double[] cropBox = this.page.CropBox;
            // The page rotation is applied before graphics.Save, so it is not undone by the
            // Restore below and stays on the caller's Graphics after this method returns.
            App.Pdf.PageMerging.PageTransforms.ApplyPageRotation(this.page.PageDictionary, graphics);
            GraphicsState gstate = graphics.Save();
            // The arguments differ from those in PrintPage in three ways: the adjustment is 0.0
            // instead of the caller's value, the next flag is false instead of true, and the last
            // flag is fixed at true instead of the printing flag.
            Compression.Trees.ContentStreamRenderer renderer = new Compression.Trees.ContentStreamRenderer(App.Pdf.PageMerging.PageTransforms.GetPageContents(this.document.CosFile, this.page.PageDictionary), App.Pdf.PageMerging.PageTransforms.GetInheritedResources(this.document.CosFile, this.page.PageDictionary), this.resourceCache, graphics, 1.0, 0.0, false, true);
            renderer.SubstituteFonts = this.substituteFonts;
            renderer.Render();
            // The renderer is released before the graphics state is restored, so any clip or
            // transform the content stream set is discarded after drawing ends.
            renderer.Release();
            graphics.Restore(gstate);
        }

        /// <summary>
        /// printContent is a bit set. The page content is drawn only when the Page bit is set,
        /// while the annotations and form fields are drawn after it, outside its Save/Restore but
        /// still under the page rotation applied first.
        /// </summary>
        internal void PrintPage(System.Drawing.Graphics graphics, PDFPrintContent printContent, bool printing, double adjustment)
        {
            double[] cropBox = this.page.CropBox;
            App.Pdf.PageMerging.PageTransforms.ApplyPageRotation(this.page.PageDictionary, graphics);
            if ((printContent & PDFPrintContent.Page) == PDFPrintContent.Page)
            {
                GraphicsState gstate = graphics.Save();
                Compression.Trees.ContentStreamRenderer renderer = new Compression.Trees.ContentStreamRenderer(App.Pdf.PageMerging.PageTransforms.GetPageContents(this.document.CosFile, this.page.PageDictionary), App.Pdf.PageMerging.PageTransforms.GetInheritedResources(this.document.CosFile, this.page.PageDictionary), this.resourceCache, graphics, 1.0, adjustment, true, printing);
                // Subscribes before Render so content errors reach PageRenderingError, and
                // unsubscribes afterwards. The removal works with a new delegate instance because
                // delegates compare equal when their target and method match.
                renderer.ContentStreamRenderingError += new EventHandler<PageRenderingErrorEventArgs>(this.OnRenderingError);
                renderer.SubstituteFonts = this.substituteFonts;
                renderer.Render();
                renderer.Release();
                renderer.ContentStreamRenderingError -= new EventHandler<PageRenderingErrorEventArgs>(this.OnRenderingError);
                graphics.Restore(gstate);
            }
            // Annotations and form fields are drawn in two separate passes. The first pass, with
            // only includeAnnotations true, skips widgets; the second pass, with only
            // includeFormFields true, draws only widgets. Widgets therefore paint on top of the
            // other annotations.
            bool includeAnnotations = (printContent & PDFPrintContent.Annotations) == PDFPrintContent.Annotations;
            bool includeFormFields = (printContent & PDFPrintContent.FormFields) == PDFPrintContent.FormFields;
            if (includeAnnotations || includeFormFields)
            {
                if (includeAnnotations)
                {
                    this.DrawAnnotations(graphics, includeAnnotations, false, printing);
                }
                if (includeFormFields)
                {
                    this.DrawAnnotations(graphics, false, includeFormFields, printing);
                }
            }
        }

        /// <summary>
        /// Instead of drawing step by step, this method builds a single content stream: the page
        /// contents wrapped in q/Q, then a q/clip/cm/Do/Q block for each chosen annotation. It
        /// parses that stream into operators, then draws them through the selected renderer inside
        /// the crop box.
        /// </summary>
        internal void RenderPageContent(System.Drawing.Graphics graphics, Bitmap bitmap, PDFPrintContent printContent, double resolution, bool printing)
        {
            double[] cropBox = this.page.CropBox;
            List<App.Primitives.ContentOperator> operators = new List<App.Primitives.ContentOperator>();
            MemoryStream contentStream = new MemoryStream();
            // The q ... Q pair keeps any transform, clip or colour state left by the page contents
            // from carrying over into the annotation blocks appended after it. The spaces separate
            // these operators from page bytes that may not end in whitespace.
            this.WriteAscii(contentStream, "q ");
            if ((printContent & PDFPrintContent.Page) == PDFPrintContent.Page)
            {
                byte[] pageContents = App.Pdf.PageMerging.PageTransforms.GetPageContents(this.document.CosFile, this.page.PageDictionary);
                // When the page has no contents, the stream at this point is just "q  Q ", and
                // only annotations can add drawing.
                if (pageContents != null)
                {
                    contentStream.Write(pageContents, 0, pageContents.Length);
                }
            }
            this.WriteAscii(contentStream, " Q ");
            bool includeAnnotations = (printContent & PDFPrintContent.Annotations) == PDFPrintContent.Annotations;
            bool includeFormFields = (printContent & PDFPrintContent.FormFields) == PDFPrintContent.FormFields;
            if (includeAnnotations || includeFormFields)
            {
                if (includeAnnotations)
                {
                    // This call adds Do operators to contentStream and registers the matching form
                    // XObjects in the page's /Resources, so it must run before the resources are
                    // fetched for parsing.
                    this.AppendAnnotationAppearances(contentStream, includeAnnotations, false, printing);
                }
                if (includeFormFields)
                {
                    this.AppendAnnotationAppearances(contentStream, false, includeFormFields, printing);
                }
            }
            // Fetched after the annotation pass so that the lookup can include the XObject entries
            // that pass may have added under the page's /Resources.
            PDFDictionary resources = App.Pdf.PageMerging.PageTransforms.GetInheritedResources(this.document.CosFile, this.page.PageDictionary);
            // Turns the combined bytes into ContentOperator objects in the operators list. A new
            // PdfGraphicsState starts the parse from the default state.
            Pens.ContentStreamProcessor processor = new Pens.ContentStreamProcessor(contentStream.ToArray(), true, resources, this.resourceCache, null, new App.Graphics.PdfGraphicsState(), operators, true);
            processor.ContentStreamProcessingError += new EventHandler<PageRenderingErrorEventArgs>(this.OnRenderingError);
            processor.ReadContent();
            processor.Release();
            processor.ContentStreamProcessingError -= new EventHandler<PageRenderingErrorEventArgs>(this.OnRenderingError);
            // Cleared once the operators exist, because the drawing below works only from the
            // operator list and does not read the cached resources.
            this.resourceCache.Clear();

            ColorModels.PageRendererBase renderer = null;

            if (this.graphicEngine == PDFGraphicEngine.GdiPlus)
            {
                renderer = new App.Forms.GdiPageRenderer(graphics, operators, this.page.VisualBox, printing);
            }
            else
            {
                renderer = new PdfEncryption.VisualPageRenderer(operators, this.page.VisualBox, false, -1, this.renderOption);
            }

            if (bitmap != null)
            {
                renderer.IsReady = false;
            }

            // C# remainder keeps the sign of the left operand: a /Rotate of 450 gives 90, 360
            // gives 0, and -90 stays -90.
            int rotation = this.page.Rotate % 360;
            // CropBox must hold at least four numbers, which are passed in array order. The page's
            // UserUnit is passed along with the resolution for the renderer to scale by.
            renderer.DrawTileOverlay(cropBox[0], cropBox[1], cropBox[2], cropBox[3], rotation, bitmap, resolution, this.page.UserUnit);

            // The operators are released and the list is emptied after drawing, since the list is
            // local and nothing else keeps them.
            for (int i = 0; i < operators.Count; i++)
            {
                operators[i].Release();
            }
            operators.Clear();
        }

        /// <summary>
        /// For each annotation that passes the visibility and subtype filters, this finds or builds
        /// a normal appearance stream and appends drawing operators for it to contentStream. It
        /// also registers the stream as a form XObject under a new unique name in the page's
        /// /Resources, so it changes both the annotation and the page dictionaries.
        /// </summary>
        private void AppendAnnotationAppearances(MemoryStream contentStream, bool includeAnnotations, bool includeFormFields, bool printing)
        {
            bool needAppearances = false;
            if (this.formDictionary != null)
            {
                // Defaults to false when the form dictionary has no /NeedAppearances entry or
                // there is no form dictionary.
                needAppearances = this.formDictionary.GetBool("/NeedAppearances", false);
            }

            PDFArray annotations = this.page.PageDictionary["/Annots"] as PDFArray;
            if (annotations != null)
            {
                for (int i = 0; i < annotations.Length; i++)
                {
                    // An /Annots entry may be a direct dictionary or a PDFCosObject wrapping one.
                    // Entries of any other type end with annotation null and are skipped.
                    PDFDictionary annotation = annotations[i] as PDFDictionary;
                    if (annotation == null)
                    {
                        PDFCosObject annotationObject = annotations[i] as PDFCosObject;
                        if (annotationObject != null)
                        {
                            annotation = annotationObject.Dictionary;
                        }
                    }
                    if (annotation != null)
                    {
                        string subtype = annotation.GetText("/Subtype", "");
                        int flags = annotation.GetInt("/F", 0);
                        // On screen an annotation is hidden if bit 2 or bit 32 of /F is set. When
                        // printing, bit 4 is required, and it overrides bit 32 but not bit 2.
                        // Worked values: F=0 is shown on screen but not printed, F=4 prints, F=36
                        // prints, and F=6 stays hidden.
                        bool visible = (flags & 2) != 2 && (flags & 32) != 32;
                        if (printing)
                        {
                            if ((flags & 32) == 32 && (flags & 4) == 4)
                            {
                                visible = true;
                            }
                            if ((flags & 4) != 4)
                            {
                                visible = false;
                            }
                        }
                        // Together these two tests pick widgets only when includeFormFields is
                        // true, and non-widgets only when includeAnnotations is true.
                        if (subtype != "/Widget" || includeFormFields)
                        {
                            if (subtype == "/Widget" || includeAnnotations)
                            {
                                if (visible)
                                {
                                    PDFDictionary appearance = annotation.GetDictionary("/AP", null);
                                    if (appearance != null)
                                    {
                                        // Resolves an indirect /N entry and writes the resolved
                                        // object back, so the later check appearance["/N"] as
                                        // PDFCosObject finds the stream itself.
                                        PDFCosObject normalAppearance = this.document.CosFile.GetResolvedValue(appearance, "/N", null) as PDFCosObject;
                                        if (normalAppearance != null)
                                        {
                                            appearance["/N"] = normalAppearance;
                                            // When the form's NeedAppearances is true, a widget's
                                            // existing single-stream appearance (one with /BBox)
                                            // is thrown away so that one is regenerated below.
                                            if (normalAppearance.Dictionary["/BBox"] != null && subtype == "/Widget" && needAppearances)
                                            {
                                                appearance = null;
                                            }
                                        }
                                    }

                                    if (appearance == null)
                                    {
                                        // Builds an appearance when the annotation has no /AP, or
                                        // when its /AP was discarded above. The result is stored
                                        // in the annotation's /AP, so later passes find it there.
                                        PDFCosObject generatedAppearance = PdfAppearance.AnnotationAppearance.BuildAnnotationAppearance(annotation, this.formDictionary, this.resourceCache);
                                        if (generatedAppearance != null)
                                        {
                                            appearance = new PDFDictionary();
                                            appearance["/N"] = generatedAppearance;
                                            annotation["/AP"] = appearance;
                                        }
                                    }
                                    if (appearance != null)
                                    {
                                        PDFDictionary stateDictionary = null;
                                        // /N is either one stream, or a dictionary of streams
                                        // keyed by state name. A /BBox on the dictionary marks the
                                        // single-stream case.
                                        PDFCosObject appearanceStream = appearance["/N"] as PDFCosObject;
                                        if (appearanceStream == null)
                                        {
                                            stateDictionary = (appearance["/N"] as PDFDictionary);
                                        }
                                        else
                                        {
                                            stateDictionary = appearanceStream.Dictionary;
                                        }
                                        if (stateDictionary != null)
                                        {
                                            if (stateDictionary["/BBox"] == null)
                                            {
                                                // Without /BBox, the state named by /AS is used,
                                                // defaulting to "/Off". It is unescaped as a PDF
                                                // name and then resolved, and an unknown state
                                                // leaves appearanceStream null, so the annotation is
                                                // skipped.
                                                string state = annotation.GetText("/AS", "/Off");
                                                state = App.Pdf.PageMerging.FilterHelpers.UnescapeName(state);
                                                appearanceStream = (this.document.CosFile.GetResolvedValue(stateDictionary, state, null) as PDFCosObject);
                                            }
                                            if (appearanceStream != null)
                                            {
                                                PDFArray rectArray = this.document.CosFile.GetResolvedValue(annotation, "/Rect", null) as PDFArray;
                                                if (rectArray != null)
                                                {
                                                    double x1 = rectArray.GetDouble(0);
                                                    double y1 = rectArray.GetDouble(1);
                                                    double x2 = rectArray.GetDouble(2);
                                                    double y2 = rectArray.GetDouble(3);
                                                    // Normalises /Rect so corner order does not matter.
                                                    // For example, [100 200 50 150] gives left 50,
                                                    // bottom 150, right 100, top 200 and a size of 50 by
                                                    // 50.
                                                    double left = Math.Min(x1, x2);
                                                    double bottom = Math.Min(y1, y2);
                                                    double right = Math.Max(x1, x2);
                                                    double top = Math.Max(y1, y2);
                                                    double width = Math.Abs(right - left);
                                                    double height = Math.Abs(top - bottom);
                                                    // Text annotations smaller than 20 units in either
                                                    // direction are drawn as 20 by 20, keeping the left
                                                    // and top edges. For example, [10 10 25 30] becomes
                                                    // left 10, bottom 10, width 20 and height 20.
                                                    if (subtype == "/Text" && (width < 20.0 || height < 20.0))
                                                    {
                                                        double minSize = 20.0;
                                                        width = 20f;
                                                        height = minSize;
                                                        bottom = top - 20.0;
                                                    }
                                                    // A zero-width or zero-height rectangle produces no
                                                    // operators and no XObject.
                                                    if (width > 0.0 && height > 0.0)
                                                    {
                                                        double[] matrixValues = null;
                                                        App.Primitives.AffineMatrix matrix = new App.Primitives.AffineMatrix();
                                                        // A /Matrix must have six numbers, which map to the
                                                        // a, b, c, d, e and f values of an AffineMatrix.
                                                        // When it is absent, the default-constructed matrix
                                                        // is kept.
                                                        PDFArray matrixArray = appearanceStream["/Matrix"] as PDFArray;
                                                        if (matrixArray != null)
                                                        {
                                                            matrixValues = matrixArray.ToDoubleArray();
                                                            matrix = new App.Primitives.AffineMatrix(matrixValues[0], matrixValues[1], matrixValues[2], matrixValues[3], matrixValues[4], matrixValues[5]);
                                                        }
                                                        PDFArray bboxArray = appearanceStream["/BBox"] as PDFArray;
                                                        // A missing /BBox is replaced by the unit square,
                                                        // and that square is also written into the stream's
                                                        // dictionary.
                                                        if (bboxArray == null)
                                                        {
                                                            bboxArray = new PDFArray(new double[]
															{
																0.0,
																0.0,
																1.0,
																1.0
															});
                                                            appearanceStream["/BBox"] = bboxArray;
                                                        }
                                                        double[] bbox = bboxArray.ToDoubleArray();
                                                        // The bbox is pushed through /Matrix and replaced by
                                                        // the bounding box of the result, which is the
                                                        // form's extent in its parent's space.
                                                        bbox = matrix.GetBoundingBox(bbox[0], bbox[1], bbox[2], bbox[3]);
                                                        // These map the transformed bbox onto the annotation
                                                        // rectangle, and a zero span gives scale 0. Example:
                                                        // bbox [0 0 100 50] with rect left 200, bottom 300,
                                                        // width 50, height 25 gives scaleX 0.5, scaleY 0.5,
                                                        // offsetX 200 and offsetY 300.
                                                        double scaleX = (bbox[2] == bbox[0]) ? 0.0 : (width / (bbox[2] - bbox[0]));
                                                        double scaleY = (bbox[3] == bbox[1]) ? 0.0 : (height / (bbox[3] - bbox[1]));
                                                        double offsetX = left - bbox[0] * scaleX;
                                                        double offsetY = bottom - bbox[1] * scaleY;
                                                        // Emits q, a clip to the rectangle (re W n), the cm
                                                        // that scales and moves the form, the Do that paints
                                                        // it, and Q. The invariant format always uses a
                                                        // period and at most six decimals, whatever the
                                                        // thread culture.
                                                        WriteAscii(contentStream, " q\n");
                                                        WriteAscii(contentStream, string.Format(CultureInfo.InvariantCulture, "{0:0.######} {1:0.######} {2:0.######} {3:0.######} re W n\n", new object[]
														{
															left,
															bottom,
															width,
															height
														}));
                                                        WriteAscii(contentStream, string.Format(CultureInfo.InvariantCulture, "{0:0.######} {1:0.######} {2:0.######} {3:0.######} {4:0.######} {5:0.######} cm\n", new object[]
														{
															scaleX,
															0,
															0,
															scaleY,
															offsetX,
															offsetY
														}));
                                                        // A fresh GUID gives a name that cannot collide with
                                                        // existing XObject keys. The leading slash matches
                                                        // how this code spells every other name key.
                                                        string xobjectName = "/" + Guid.NewGuid().ToString().ToUpper();
                                                        WriteAscii(contentStream, xobjectName + " Do\n");
                                                        WriteAscii(contentStream, " Q\n");
                                                        PDFDictionary pageDictionary = this.page.PageDictionary;
                                                        // Ensures the page has its own /Resources and
                                                        // /XObject dictionaries, creating empty ones where
                                                        // none exist, so that the name used by Do can be
                                                        // resolved.
                                                        PDFDictionary resources = this.document.CosFile.GetResolvedValue(pageDictionary, "/Resources", null) as PDFDictionary;
                                                        if (resources == null)
                                                        {
                                                            resources = new PDFDictionary();
                                                            pageDictionary["/Resources"] = resources;
                                                        }
                                                        PDFDictionary xobjects = resources["/XObject"] as PDFDictionary;
                                                        if (xobjects == null)
                                                        {
                                                            xobjects = new PDFDictionary();
                                                            resources["/XObject"] = xobjects;
                                                        }
                                                        // Marking the stream as /Form makes the Do operator
                                                        // treat it as a form XObject. This changes the
                                                        // appearance stream object in the document.
                                                        appearanceStream["/Subtype"] = new PDFName("/Form");
                                                        xobjects[xobjectName] = appearanceStream;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ASCII encoding turns any non-ASCII character into '?'. Every string written here
        /// consists of operators, numbers and GUID names.
        /// </summary>
        private void WriteAscii(Stream stream, string text)
        {
            byte[] bytes = System.Text.ASCIIEncoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Applies the same visibility, subtype and appearance rules as
        /// AppendAnnotationAppearances. It then draws each chosen appearance stream directly on
        /// graphics instead of emitting operators.
        /// </summary>
        private void DrawAnnotations(System.Drawing.Graphics graphics, bool includeAnnotations, bool includeFormFields, bool printing)
        {
            bool needAppearances = false;
            if (this.formDictionary != null)
            {
                needAppearances = this.formDictionary.GetBool("/NeedAppearances", false);
            }
            PDFArray annotations = this.page.PageDictionary["/Annots"] as PDFArray;
            if (annotations != null)
            {
                for (int i = 0; i < annotations.Length; i++)
                {
                    PDFDictionary annotation = annotations[i] as PDFDictionary;
                    if (annotation == null)
                    {
                        PDFCosObject annotationObject = annotations[i] as PDFCosObject;
                        if (annotationObject != null)
                        {
                            annotation = annotationObject.Dictionary;
                        }
                    }
                    if (annotation != null)
                    {
                        string subtype = annotation.GetText("/Subtype", "");
                        int flags = annotation.GetInt("/F", 0);
                        bool visible = (flags & 2) != 2 && (flags & 32) != 32;
                        if (printing)
                        {
                            if ((flags & 32) == 32 && (flags & 4) == 4)
                            {
                                visible = true;
                            }
                            if ((flags & 4) != 4)
                            {
                                visible = false;
                            }
                        }
                        if (subtype != "/Widget" || includeFormFields)
                        {
                            if (subtype == "/Widget" || includeAnnotations)
                            {
                                if (visible)
                                {
                                    {
                                        PDFDictionary appearance = annotation.GetDictionary("/AP", null);
                                        if (appearance != null)
                                        {
                                            PDFCosObject normalAppearance = this.document.CosFile.GetResolvedValue(appearance, "/N", null) as PDFCosObject;
                                            if (normalAppearance != null)
                                            {
                                                appearance["/N"] = normalAppearance;
                                                if (normalAppearance.Dictionary["/BBox"] != null && subtype == "/Widget" && needAppearances)
                                                {
                                                    appearance = null;
                                                }
                                            }
                                        }
                                        if (appearance == null)
                                        {
                                            PDFCosObject generatedAppearance = PdfAppearance.AnnotationAppearance.BuildAnnotationAppearance(annotation, this.formDictionary, this.resourceCache);
                                            if (generatedAppearance != null)
                                            {
                                                appearance = new PDFDictionary();
                                                appearance["/N"] = generatedAppearance;
                                                annotation["/AP"] = appearance;
                                            }
                                        }
                                        if (appearance != null)
                                        {
                                            PDFDictionary stateDictionary = null;
                                            PDFCosObject appearanceStream = appearance["/N"] as PDFCosObject;
                                            if (appearanceStream == null)
                                            {
                                                stateDictionary = (appearance["/N"] as PDFDictionary);
                                            }
                                            else
                                            {
                                                stateDictionary = appearanceStream.Dictionary;
                                            }
                                            if (stateDictionary != null)
                                            {
                                                if (stateDictionary["/BBox"] == null)
                                                {
                                                    string state = annotation.GetText("/AS", "/Off");
                                                    state = App.Pdf.PageMerging.FilterHelpers.UnescapeName(state);
                                                    appearanceStream = (this.document.CosFile.GetResolvedValue(stateDictionary, state, null) as PDFCosObject);
                                                }
                                                if (appearanceStream != null)
                                                {

                                                    // Each annotation draws from its own saved state, so
                                                    // the transform and clip set below do not carry over
                                                    // to the next annotation.
                                                    GraphicsState gstate = graphics.Save();
                                                    PDFArray rectArray = this.document.CosFile.GetResolvedValue(annotation, "/Rect", null) as PDFArray;
                                                    if (rectArray != null)
                                                    {
                                                        App.Resources.PdfRectangle rect = rectArray.GetRectangle();
                                                        // Moves the origin to the location the appearance
                                                        // builder reports for this annotation. It then clips
                                                        // to a rectangle of the annotation's size starting
                                                        // at that origin.
                                                        CMapCodespace.PdfPoint point = PdfAppearance.AnnotationAppearance.GetIconLocation(annotation);
                                                        graphics.TranslateTransform((float)point.X, (float)point.Y, MatrixOrder.Prepend);
                                                        graphics.SetClip(new RectangleF(0, 0, (float)rect.Width, (float)rect.Height));
                                                        // Passes false so that no extra rotation step is
                                                        // applied on this path; the page rotation is already
                                                        // on graphics.
                                                        DrawAppearanceStream(annotation, appearanceStream, graphics, false);

                                                        graphics.Restore(gstate);

                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Entries that are neither dictionaries nor objects are skipped.
        /// </summary>
        internal void DrawAllAnnotationsToMetafile(nint referenceHdc, double dpi)
        {
            // Unlike the drawing passes, this method applies no visibility flags and no subtype
            // filter. Every annotation with an /AP gets a metafile, and the PDFCosObject form is
            // checked before the plain dictionary.
            PDFArray annotations = this.page.PageDictionary["/Annots"] as PDFArray;
            if (annotations != null)
            {
                for (int i = 0; i < annotations.Length; i++)
                {
                    PDFDictionary annotation = null;
                    PDFCosObject annotationObject = annotations[i] as PDFCosObject;
                    if (annotationObject != null)
                    {
                        annotation = annotationObject.Dictionary;
                    }
                    else
                    {
                        annotation = (annotations[i] as PDFDictionary);
                    }
                    if (annotation != null)
                    {
                        DrawAnnotationToMetafile(referenceHdc, dpi, annotation);
                    }
                }
            }
        }

        /// <summary>
        /// Renders one annotation's normal appearance into a metafile and stores it on the
        /// appearance stream object. A stream that already has RenderedMetafile is skipped, so each
        /// stream is recorded at most once.
        /// </summary>
        internal void DrawAnnotationToMetafile(nint referenceHdc, double dpi, PDFDictionary annotation)
        {
            PDFDictionary appearance = annotation.GetDictionary("/AP", null);
            if (appearance != null)
            {
                PDFDictionary stateDictionary = null;
                PDFCosObject appearanceStream = appearance["/N"] as PDFCosObject;
                if (appearanceStream == null)
                {
                    stateDictionary = (appearance["/N"] as PDFDictionary);
                }
                else
                {
                    stateDictionary = appearanceStream.Dictionary;
                }
                if (stateDictionary != null)
                {
                    if (stateDictionary["/BBox"] == null)
                    {
                        string state = annotation.GetText("/AS", "/Off");
                        // Unlike the drawing passes, the /AS state here is looked up directly,
                        // with no name unescaping and no resolution of indirect references.
                        appearanceStream = (stateDictionary[state] as PDFCosObject);
                    }
                    if (appearanceStream != null && appearanceStream.RenderedMetafile == null)
                    {
                        int rotation = 0;
                        PDFDictionary appearanceCharacteristics = annotation.GetDictionary("/MK", null);
                        if (appearanceCharacteristics != null)
                        {
                            rotation = appearanceCharacteristics.GetInt("/R", 0);
                            if (rotation == -90)
                            {
                                rotation = 270;
                            }
                            if (rotation > 0)
                            {
                                rotation = 360 - rotation;
                            }
                        }
                        App.Resources.PdfRectangle rect = ((annotation["/Rect"] as PDFArray)).GetRectangle();
                        // Rectangles smaller than one unit in either direction get no metafile.
                        if (rect.Width >= 1.0 && rect.Height >= 1.0)
                        {
                            // Converts the size from points to pixels at dpi. For example, a 144
                            // by 36 point rectangle at 96 dpi gives a 192 by 48 pixel frame.
                            var frame = new RectangleF(0, 0, (float)(rect.Width * dpi / 72.0), (float)(rect.Height * dpi / 72.0));
                            // EmfPlusDual records both EMF+ and plain EMF records. The reference
                            // HDC sets the device the metafile's units are related to.
                            Metafile metafile = new Metafile(referenceHdc, frame, MetafileFrameUnit.Pixel, EmfType.EmfPlusDual);
                            Graphics graphics = Graphics.FromImage(metafile);
                            graphics.SmoothingMode = SmoothingMode.AntiAlias;
                            // Setting PageUnit to Point lets the appearance be drawn in PDF
                            // points, which the frame then holds at dpi.
                            graphics.PageUnit = GraphicsUnit.Point;
                            this.DrawAppearanceStream(annotation, appearanceStream, graphics, true);
                            // Recording into a GDI+ metafile is completed when its Graphics is
                            // disposed, so the stored metafile is finished by the Dispose call
                            // just after.
                            appearanceStream.SetRenderedMetafile(metafile);
                            graphics.Dispose();
                            graphics = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets up the graphics transform so that the appearance's /BBox, after /Matrix, fills the
        /// annotation rectangle. It then decodes the appearance stream and renders it with the page
        /// resources merged into its own.
        /// </summary>
        private void DrawAppearanceStream(PDFDictionary annotation, PDFCosObject appearanceStream, Graphics graphics, bool applyRotation)
        {
            bool isHighlight = annotation.GetText("/Subtype", "") == "/Highlight";
            App.Resources.PdfRectangle rect = ((annotation["/Rect"] as PDFArray)).GetRectangle();
            int rotation = 0;
            PDFDictionary appearanceCharacteristics = annotation.GetDictionary("/MK", null);
            if (appearanceCharacteristics != null)
            {
                rotation = appearanceCharacteristics.GetInt("/R", 0);
            }
            if (applyRotation)
            {
                // Only the metafile path requests this step. It hands the rectangle size and an
                // angle of 0 to the shared rotation helper.
                App.Pdf.PageMerging.PageTransforms.ApplyRotation(0, 0, rect.Width, rect.Height, 0, graphics);
            }

            App.Primitives.AffineMatrix matrix = new App.Primitives.AffineMatrix();
            PDFArray matrixArray = appearanceStream.Dictionary["/Matrix"] as PDFArray;
            if (matrixArray != null)
            {
                double[] matrixValues = matrixArray.ToFloatArray();
                // With no /MK rotation, a /Matrix translation equal to the rectangle's lower-left
                // corner is zeroed, so the appearance is not moved by its page position a second
                // time. Example: [1 0 0 1 72 144] on a rectangle at (72,144) becomes [1 0 0 1 0
                // 0].
                if (rotation == 0 && matrixValues[4] == rect.LowerLeftX)
                {
                    matrixValues[4] = 0;
                }
                if (rotation == 0 && matrixValues[5] == rect.LowerLeftY)
                {
                    matrixValues[5] = 0;
                }
                matrix = new App.Primitives.AffineMatrix(matrixValues);
            }
            // This angle and IsIdentity decide below whether the bbox origin is moved to zero.
            double matrixValue = matrix.GetRotationAngle();

            App.Resources.PdfRectangle bbox = ((appearanceStream.Dictionary["/BBox"] as PDFArray)).GetRectangle();
            // A zero-width or zero-height /BBox draws nothing. Without this check, the scale below
            // would be computed from a zero-size box.
            if (bbox.Width == 0 || bbox.Height == 0)
            {
                return;
            }

            CMapCodespace.PdfPoint[] corners = bbox.ToPoints();
            matrix.TransformPoints(corners);
            // The scale is the ratio of the annotation size to the span between the first two
            // transformed bbox corners. It is applied only when both factors are positive.
            double scaleX = rect.Width / Math.Abs((corners[1].X - corners[0].X));
            double scaleY = rect.Height / Math.Abs((corners[1].Y - corners[0].Y));
            if (scaleX > 0 && scaleY > 0)
            {
                graphics.ScaleTransform((float)scaleX, (float)scaleY, MatrixOrder.Prepend);
            }

            // Applied after the scale, with Prepend, so the form's own matrix acts first on its
            // coordinates. The GDI+ Matrix is disposed once it has been multiplied in.
            System.Drawing.Drawing2D.Matrix transform = matrix.ToGdiMatrix();
            graphics.MultiplyTransform(transform, MatrixOrder.Prepend);
            transform.Dispose();

            // Only for an identity matrix is the graphics shifted by the first bbox corner, so a
            // bbox that does not start at the origin still lines up with the clip.
            if (matrixValue == 0 && matrix.IsIdentity)
            {
                graphics.TranslateTransform(-(float)corners[0].X, -(float)corners[0].Y);
            }
            // Highlight annotations pass 0.5 to the renderer in place of 1. The value is the same
            // argument that RenderPage fills with 1.0.
            double shapeOutSmoothValue = isHighlight ? 0.5f : 1f;
            string stringFilters = appearanceStream.Dictionary.GetText("/Filter", "");
            // Decodes the raw stream bytes using the filter names in /Filter, with an empty name
            // when there is none.
            byte[] contentData = App.Pdf.PageMerging.FilterHelpers.ApplyFilters(appearanceStream.Stream, stringFilters);
            PDFDictionary resources = appearanceStream.Dictionary.GetDictionary("/Resources", null);
            PDFDictionary pageResources = this.page.PageDictionary.GetDictionary("/Resources", null);
            if (pageResources != null)
            {
                // Merges the page resources with the appearance's own resources, so names the
                // stream uses can be found in either. A null appearance dictionary is passed as
                // is.
                resources = App.Pdf.PageMerging.ResourceMerger.MergeResources(resources, pageResources);
            }

            // This renderer gets no substitute fonts and no error handler, so errors in appearance
            // streams do not reach PageRenderingError.
            Compression.Trees.ContentStreamRenderer renderer = new Compression.Trees.ContentStreamRenderer(contentData, resources, this.resourceCache, graphics, shapeOutSmoothValue, 0, true, false);
            renderer.Render();

            renderer.Release();
        }

    }
}
