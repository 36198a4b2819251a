using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using GARSALIX.Components.PDFRender4NET.Printing;


namespace GARSALIX.Components.PDFRender4NET
{
    /// <summary>
    /// portraying a Page. 
    /// </summary>
    internal class PdfPageRenderer
    {
        #region fields
        /// <summary>
        /// The renderer only borrows the holder; the holder's owner is responsible for disposing
        /// it.
        /// </summary>
        private PdfPageHolder page;				// the backing Page, page not disposble by this class
        /// <summary>
        /// This stays null when the single-argument constructor is used, so DrawWithForms would
        /// then fail at globalCache.Clear().
        /// </summary>
        private Hashtable globalCache = null;		    // global resource cache for decompressed stream to avoid frequently decompression
        
        private global::pdfrender4net_symbol041.ag acroForm = null;   // acroForm Dictionary for NeedAppearances, etc
        private EventHandler<PageRenderingErrorEventArgs> pageRenderingError = null;

        private Dictionary<string, string> fontResources = null;     // cache of font resources
        #endregion


        #region Constructor
        /// <summary>
        ///constructor of PdfPage for save as png use
        /// </summary>
        /// <param name="page"></param>		
        internal PdfPageRenderer(PdfPageHolder page)
        {
            this.page = page;
        }



        /// <summary>
        /// constructor of PdfPage for Rendering use
        /// </summary>
        /// <param name="page"></param>
        /// <param name="acroFormDictionary">/AcroForm Dictionary for NeedAppearances, etc</param>
        /// <param name="globalCache"> global cache of decompressed Stream</param>
        internal PdfPageRenderer(PdfPageHolder page, global::pdfrender4net_symbol041.ag acroFormDictionary, Hashtable globalCache)
        {
            this.page = page;
            this.globalCache = globalCache;
            this.acroForm = acroFormDictionary;
        }

       
	    #endregion

        #region Events
        internal event EventHandler<PageRenderingErrorEventArgs> PageRenderingError
        {
            // Synchronized accessors keep concurrent subscribe and unsubscribe from losing
            // handlers on the backing delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { pageRenderingError += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { pageRenderingError -= value; }
        }


        internal Dictionary<string, string> FontResources
        {
            get 
            {
                return fontResources;
            }

            set
            {
                fontResources = value;
            }
             
        }
        #endregion

        #region private methods

        
        /// <summary>
        /// thrown PageRenderingError event with arguments
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnPageRenderingError(object sender, PageRenderingErrorEventArgs args)
        {
            // Errors are re-raised with this renderer as the sender, not the stream processor that
            // reported them.
            if (pageRenderingError != null)
                pageRenderingError(this, args);

        }





        #endregion private methods




        /// <summary>
        /// Draw Page
        /// </summary>
        /// <param name="outGraphic"></param>
        internal void Draw(Graphics outGraphic)
        {
            // Only the call's side effect is wanted here, since the return value is ignored.
            this.page.GetMediaBox();    // must be called

            // set background color
            pdfrender4net_symbol003.pdfrender4net_symbol00(page.GetPageDictionary(), outGraphic);

            // render with WYSIWYG image
            GraphicsState currentState = outGraphic.Save();


            // The arguments 1 and 0 passed here stand where the other Draw overload passes 1 and
            // renderingScale.
            pdfrender4net_symbol042 ps = new pdfrender4net_symbol042(pdfrender4net_symbol003.ciw(page.GetContentStream()), pdfrender4net_symbol003.cix(page.GetPageDictionary()), globalCache, outGraphic, 1, 0, false);
            ps.pdfrender4net_symbol00(fontResources);
            ps.cik();


            //
            ps.Dispose();

            // restore Graphic State
            outGraphic.Restore(currentState);



        }

        /// <summary>
        /// Draw Page with content type
        /// </summary>
        /// <param name="outGraphic"></param>
        /// <param name="printContent"></param>
        /// <param name="forPrinting"></param>
        /// <param name="renderingScale"></param>
        internal void Draw(Graphics outGraphic, PDFPrintContent printContent, bool forPrinting, double renderingScale)
        {
            this.page.GetMediaBox();    // must be called

            // set background color
            pdfrender4net_symbol003.pdfrender4net_symbol00(page.GetPageDictionary(), outGraphic);


            //render page
            if ((printContent & PDFPrintContent.Page) == PDFPrintContent.Page)
            {
                // save Graphic State
                GraphicsState currentState = outGraphic.Save();


                pdfrender4net_symbol032 ps = new pdfrender4net_symbol032(pdfrender4net_symbol003.ciw(page.GetContentStream()), pdfrender4net_symbol003.cix(page.GetPageDictionary()), globalCache, outGraphic, 1, renderingScale, true, forPrinting);
                // The subscription is made before processing so that errors raised during cij
                // reach this renderer's listeners.
                ps.PageRenderingError += new EventHandler<PageRenderingErrorEventArgs>(this.OnPageRenderingError);


                ps.pdfrender4net_symbol00(fontResources);
                ps.cij();


                //
                ps.Dispose();

                // A new delegate over the same method and target compares equal, so this removes
                // the handler added above.
                ps.PageRenderingError -= new EventHandler<PageRenderingErrorEventArgs>(this.OnPageRenderingError);


                // restore Graphic State
                outGraphic.Restore(currentState);
            }

            
            //render annotations
            bool renderAnnotations = (printContent & PDFPrintContent.Annotations) == PDFPrintContent.Annotations;

            //render forms
            bool renderFormFields = (printContent & PDFPrintContent.FormFields) == PDFPrintContent.FormFields;

            // Annotations and form fields are drawn in two separate passes, so non-widget
            // annotations always come before widgets.
            if (renderAnnotations || renderFormFields)
            {
                //draw annotations
                if (renderAnnotations)
                    DrawAnnotations(outGraphic, renderAnnotations, false, forPrinting);

                //draw forms
                if (renderFormFields)
                    DrawAnnotations(outGraphic, false, renderFormFields, forPrinting);
            }

            
        }


        /// <summary>
        /// Draw Page With Forms
        /// </summary>
        /// <param name="outGraphic"></param>
        /// <param name="printContent"></param>
        /// <param name="forPrinting"></param>
        /// <param name="renderingScale"></param>
        internal void DrawWithForms(Graphics outGraphic, PDFPrintContent printContent, bool forPrinting, double renderingScale)
        {
            double[] mediaBox = page.GetMediaBox();

            // set background color
            pdfrender4net_symbol003.pdfrender4net_symbol00(this.page.GetPageDictionary(), outGraphic);

            //render page
            if ((printContent & PDFPrintContent.Page) == PDFPrintContent.Page)
            {
                // save Graphic State
                GraphicsState currentState = outGraphic.Save();


                // graphic render   
                List<global::pdfrender4net_symbol011.pdfrender4net_symbol04> outPaths = new List<global::pdfrender4net_symbol011.pdfrender4net_symbol04>();
                pdfrender4net_symbol02.pdfrender4net_symbol06 p = new pdfrender4net_symbol02.pdfrender4net_symbol06(pdfrender4net_symbol003.ciw(page.GetContentStream()), true, pdfrender4net_symbol003.cix(page.GetPageDictionary()), globalCache, new global::pdfrender4net_symbol061.pdfrender4net_symbol06(), outPaths);
                p.pdfrender4net_symbol01();
                //                    
                p.Dispose();

                // The whole shared cache is emptied after every page pass, so the next page
                // decodes its streams again.
                globalCache.Clear();  // free locked memory

                // get bounding box.
                //
                global::pdfrender4net_symbol01.pdfrender4net_symbol03 relativeBBox = new global::pdfrender4net_symbol01.pdfrender4net_symbol03(outPaths, 1, 0, false, false);
                // The media box order is the one GetMediaBox returns: element 0 to 3 with
                // 0,0,612,792 as the default.
                relativeBBox.pdfrender4net_symbol00(outGraphic, mediaBox[0], mediaBox[1], mediaBox[2], mediaBox[3]);

                //recycle resource
                relativeBBox.Dispose();


                // restore Graphic State
                outGraphic.Restore(currentState);

                // free
                for (int index = 0; index < outPaths.Count; index++)
                {
                    // The paths are disposed only after drawing and restoring state, because the
                    // bounding-box pass still reads them.
                    outPaths[index].Dispose();
                }

                outPaths.Clear();
            }


            //render annotations
            bool renderAnnotations = (printContent & PDFPrintContent.Annotations) == PDFPrintContent.Annotations;

            //render Forms
            bool renderFormFields = (printContent & PDFPrintContent.FormFields) == PDFPrintContent.FormFields;

            if (renderAnnotations || renderFormFields)
            {
                //draw annotations
                if (renderAnnotations)
                    DrawAnnotations(outGraphic, renderAnnotations, false, forPrinting);

                //draw forms
                if (renderFormFields)
                    DrawAnnotations(outGraphic, false, renderFormFields, forPrinting);
            }
        }


        /// <summary>
        /// render annotations
        /// </summary>
        /// <param name="outGraphic"></param>
        /// <param name="renderAnnotations"></param>
        /// <param name="renderFormFields"></param>
        /// <param name="forPrinting"></param>
        private void DrawAnnotations(Graphics outGraphic, bool renderAnnotations, bool renderFormFields, bool forPrinting)
        {
            bool needAppearances = false;

            if (acroForm != null)
            {
                // When /NeedAppearances is set, existing widget appearances are rebuilt from field
                // values instead of being trusted.
                needAppearances = acroForm.pdfrender4net_symbol01("/NeedAppearances", false);   // regenerate all appearance for NeedAppearance flag set
            }


            global::pdfrender4net_symbol031.pdfrender4net_symbol021 annots = page.GetPageDictionary().pdfrender4net_symbol01("/Annots") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;

            if (annots != null)
            {
                for (int index = 0; index < annots.pdfrender4net_symbol01(); index++)     // same index cached in dictionary
                {
                    global::pdfrender4net_symbol041.ag annotation = annots.pdfrender4net_symbol01(index) as global::pdfrender4net_symbol041.ag;
                    if (annotation == null)    // in case of using ref, element is a reference so the dictionary is resolved from it
                    {
                        pdfrender4net_symbol02.pdfrender4net_symbol021 reference = annots.pdfrender4net_symbol01(index) as pdfrender4net_symbol02.pdfrender4net_symbol021;
                        if (reference != null)
                        {
                            annotation = reference.pdfrender4net_symbol06();
                        }
                    }

                    //error handling
                    if (annotation != null)
                    {
                        string subtype = annotation.pdfrender4net_symbol01("/Subtype", "");
                        // The /F bits tested below are bit 1 (value 2, Hidden), bit 2 (value 4,
                        // Print) and bit 5 (value 32, NoView). For example, 4|32 = 36 is invisible
                        // on screen but printed.
                        int flags = annotation.pdfrender4net_symbol01("/F", 0);   // Print bit , “Don’t Display” bit

                        // see http://partners.adobe.com/public/developer/en/acrobat/sdk/AcroForm2001.pdf page 42
                        bool visible = (flags & (1 << 1)) != (1 << 1) && !((flags & (1 << 5)) == (1 << 5));
                        // When printing, the Print bit alone decides: it is set for visible, clear
                        // for hidden. Flag 2|4 = 6 therefore still prints.
                        if (forPrinting)
                        {
                            // see http://partners.adobe.com/public/developer/en/pdf/PDFReference16.pdf page 522
                            // print bit is on and hidden is off
                            if ((flags & (1 << 5)) == (1 << 5) && (flags & (1 << 2)) == (1 << 2))
                                visible = true;

                            //if print bit is off
                            if ((flags & (1 << 2)) != (1 << 2))
                                visible = false;
                        }


                        // Widget
                        if (subtype != "/Widget" || renderFormFields)
                        {
                            // Other
                            if (subtype == "/Widget" || renderAnnotations)    // Widget
                            {
                                // When renderAnnotations is true, this gate passes only
                                // non-widgets; when renderFormFields is true, only widgets.
                                if (visible)      // Don’t Display bit , Hidden bit for forms only.
                                {
                                    global::pdfrender4net_symbol041.ag appearance = annotation.pdfrender4net_symbol01("/AP", (global::pdfrender4net_symbol041.ag)null);

                                    if (appearance != null)
                                    {
                                        pdfrender4net_symbol02.pdfrender4net_symbol021 form = appearance.pdfrender4net_symbol01("/N") as pdfrender4net_symbol02.pdfrender4net_symbol021;
                                        // Only widgets whose existing /N form has a /BBox are
                                        // dropped for regeneration; other appearances are kept.
                                        if (form != null && form.pdfrender4net_symbol06().pdfrender4net_symbol01("/BBox") != null)
                                        {
                                            if (subtype == "/Widget")
                                            {
                                                if (needAppearances == true)
                                                    appearance = null;  // regenerate all appearance for NeedAppearance flag set
                                            }
                                        }
                                    }

                                    if (appearance == null)
                                    {
                                        // This builder gets the acroForm dictionary, whereas
                                        // CreateAppearance passes null here.
                                        pdfrender4net_symbol02.pdfrender4net_symbol021 form = pdfrender4net_symbol022.pdfrender4net_symbol00(annotation, acroForm, globalCache);
                                        if (form != null)
                                        {
                                            appearance = new global::pdfrender4net_symbol041.ag();
                                            appearance.pdfrender4net_symbol01("/N", (pdfrender4net_symbol00.pdfrender4net_symbol051)form);
                                            // The generated /AP is written back into the document,
                                            // so it persists for later renders of this annotation.
                                            annotation.pdfrender4net_symbol01("/AP", (pdfrender4net_symbol00.pdfrender4net_symbol051)appearance);
                                        }
                                    }

                                    if (appearance != null)
                                    {
                                        global::pdfrender4net_symbol041.ag normalAppearance = null;
                                        pdfrender4net_symbol02.pdfrender4net_symbol021 form = appearance.pdfrender4net_symbol01("/N") as pdfrender4net_symbol02.pdfrender4net_symbol021;

                                        if (form == null)
                                        {
                                            normalAppearance = appearance.pdfrender4net_symbol01("/N") as global::pdfrender4net_symbol041.ag;
                                        }
                                        else
                                        {
                                            normalAppearance = form.pdfrender4net_symbol06();
                                        }

                                        if (normalAppearance != null)
                                        {
                                            // An /N without /BBox is treated as a state
                                            // dictionary, and the stream is chosen by /AS, which
                                            // defaults to /Off.
                                            if (normalAppearance.pdfrender4net_symbol01("/BBox") == null) // 2 layer document
                                            {
                                                string appearanceState = annotation.pdfrender4net_symbol01("/AS", "/Off");

                                                form = normalAppearance.pdfrender4net_symbol01(appearanceState) as pdfrender4net_symbol02.pdfrender4net_symbol021;
                                            }

                                            if (form != null)
                                            {
                                                // save Graphic State
                                                GraphicsState currentState = outGraphic.Save();

                                                // get /Rect which represents the position of the annotation
                                                global::pdfrender4net_symbol041.pdfrender4net_symbol08 boundingBoxR = (annotation.pdfrender4net_symbol01("/Rect") as global::pdfrender4net_symbol031.pdfrender4net_symbol021).caf();
                                                //calc relative sizes						
                                                global::pdfrender4net_symbol011.pdfrender4net_symbol01 offset = pdfrender4net_symbol022.pdfrender4net_symbol00(annotation);

                                                // Prepend makes the offset apply in the annotation's
                                                // own space, before the page transform already on
                                                // the surface.
                                                outGraphic.TranslateTransform((float)offset.pdfrender4net_symbol00(), (float)offset.bqg(), MatrixOrder.Prepend);

                                                // clipping rectangle
                                                outGraphic.SetClip(new RectangleF((float)0, (float)0, (float)boundingBoxR.pdfrender4net_symbol04(), (float)boundingBoxR.pdfrender4net_symbol05()));

                                                // render
                                                RenderAppearance(annotation, form, outGraphic, false);

                                                // restore Graphic State
                                                outGraphic.Restore(currentState);

                                            }
                                        }
                                    }
                                }
                            } //Widget
                        }//Widget
                    }
                }
            }

        }


        /// <summary>
        /// render the /Rect based on the appearance stream /AP of an annotation
        /// </summary>
        /// <param name="hWnd">the handle to the device context</param>
        /// <param name="dpi"> resolution</param>
        internal void RenderAnnotations(IntPtr hWnd, double dpi)
        {
            global::pdfrender4net_symbol031.pdfrender4net_symbol021 annots = page.GetPageDictionary().pdfrender4net_symbol01("/Annots") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;

            if (annots != null)
            {
                for (int index = 0; index < annots.pdfrender4net_symbol01(); index++)     // same index cached in dictionary
                {
                    global::pdfrender4net_symbol041.ag annotation = null;
                    pdfrender4net_symbol02.pdfrender4net_symbol021 reference = annots.pdfrender4net_symbol01(index) as pdfrender4net_symbol02.pdfrender4net_symbol021;

                    if (reference != null)
                    {
                        annotation = reference.pdfrender4net_symbol06();
                    }
                    else
                    {
                        annotation = annots.pdfrender4net_symbol01(index) as global::pdfrender4net_symbol041.ag;
                    }

                    this.RenderAnnotation(hWnd, dpi, annotation);     // draw annotation               
                }
            }
        }


        /// <summary>
        /// render an annotation
        /// </summary>
        /// <param name="hWnd">the handle to the device context</param>
        /// <param name="dpi">resolution</param>
        /// <param name="annotation">annotation dictionary</param>
        internal void RenderAnnotation(IntPtr hWnd, double dpi, global::pdfrender4net_symbol041.ag annotation)
        {
            global::pdfrender4net_symbol041.ag appearance = annotation.pdfrender4net_symbol01("/AP", (global::pdfrender4net_symbol041.ag)null);
            if (appearance != null)
            {
                global::pdfrender4net_symbol041.ag normalAppearance = null;
                pdfrender4net_symbol02.pdfrender4net_symbol021 form = appearance.pdfrender4net_symbol01("/N") as pdfrender4net_symbol02.pdfrender4net_symbol021;
                if (form == null)    // in case of using ref, the dictionary is resolved from it
                {
                    normalAppearance = appearance.pdfrender4net_symbol01("/N") as global::pdfrender4net_symbol041.ag;
                }
                else
                {
                    normalAppearance = form.pdfrender4net_symbol06();
                }

                if (normalAppearance != null)
                {
                    if (normalAppearance.pdfrender4net_symbol01("/BBox") == null) // 2 layer document
                    {
                        string appearanceState = annotation.pdfrender4net_symbol01("/AS", "/Off");

                        form = normalAppearance.pdfrender4net_symbol01(appearanceState) as pdfrender4net_symbol02.pdfrender4net_symbol021;
                    }

                    // affirm
                    bool needsImage = form != null && form.pdfrender4net_symbol06() == null;
                    if (needsImage)
                    {
                        // depend on /MK /R to rotate
                        int rotate = 0;
                        global::pdfrender4net_symbol041.ag appearanceCharacteristics = annotation.pdfrender4net_symbol01("/MK", (global::pdfrender4net_symbol041.ag)null);      // /MK

                        if (appearanceCharacteristics != null)
                        {
                            rotate = appearanceCharacteristics.pdfrender4net_symbol01("/R", 0);     // rotate degree
                            // After this mapping, only -90 is normalized; other negative values
                            // stay negative and are not flipped below.
                            if (rotate == -90)
                                rotate = 270;  // automatically MoD 360

                            // PDF Rotate is conter-clockwise
                            if (rotate > 0)
                                rotate = 360 - rotate;

                        }

                        // based on /Rect size  for draw annotation
                        global::pdfrender4net_symbol041.pdfrender4net_symbol08 boundingBoxR = (annotation.pdfrender4net_symbol01("/Rect") as global::pdfrender4net_symbol031.pdfrender4net_symbol021).caf();

                        // constrain the bound to a size of at least one point
                        if (boundingBoxR.pdfrender4net_symbol04() >= 1 && boundingBoxR.pdfrender4net_symbol05() >= 1)
                        {
                            // /Rect is in points (1/72 inch), so with dpi 96 a width of 72 gives
                            // 96 pixels.
                            RectangleF drawBound = new RectangleF(0, 0, (float)(boundingBoxR.pdfrender4net_symbol04() * dpi / 72), (float)(boundingBoxR.pdfrender4net_symbol05() * dpi / 72));

                            // construct an emf
                            Metafile mf = new Metafile(hWnd, drawBound, MetafileFrameUnit.Pixel, EmfType.EmfPlusDual);
                            Graphics ap = Graphics.FromImage(mf);

                            // smooth as WYSIWYG as possible                          
                            ap.SmoothingMode = SmoothingMode.AntiAlias;

                            // Point units make appearance coordinates match PDF points inside the
                            // metafile.
                            ap.PageUnit = GraphicsUnit.Point;

                            // draw page
                            this.RenderAppearance(annotation, form, ap, true);  // print Image

                            // release resources
                            form.pdfrender4net_symbol06(mf);
                            ap.Dispose();
                            ap = null;
                        }
                    }
                }
            }
        }






        /// <summary>
        /// render the /Rect based on the appearance stream /AP of an annotation
        /// </summary>
        /// <param name="annotation">annotation dictionary</param>
        /// <param name="form">appearance stream</param>
        /// <param name="graphics"></param>
        /// <param name="renderingForImaging">whether rendering for imaging use</param>
        private void RenderAppearance(global::pdfrender4net_symbol041.ag annotation, pdfrender4net_symbol02.pdfrender4net_symbol021 form, Graphics graphics, bool renderingForImaging)
        {
            // Highlight WYSIWYG is special
            string subtype = annotation.pdfrender4net_symbol01("/Subtype", "");
            // Highlight appearances are drawn at half alpha so that the page content stays visible
            // underneath.
            bool isHighlight = subtype == "/Highlight";

            // get the Rect of annotation for drawing
            global::pdfrender4net_symbol041.pdfrender4net_symbol08 rect = (annotation.pdfrender4net_symbol01("/Rect") as global::pdfrender4net_symbol031.pdfrender4net_symbol021).caf();
            //

            // reset the rotation of annotations
            int rotate = 0;
            global::pdfrender4net_symbol041.ag appearanceCharacteristics = annotation.pdfrender4net_symbol01("/MK", (global::pdfrender4net_symbol041.ag)null); // for /R, optional
            if (appearanceCharacteristics != null)
            {
                rotate = appearanceCharacteristics.pdfrender4net_symbol01("/R", 0);
            }



            //
            if (renderingForImaging)
            {
                //
                pdfrender4net_symbol003.pdfrender4net_symbol00(0, 0, rect.pdfrender4net_symbol04(), rect.pdfrender4net_symbol05(), 0, graphics);
            }


            // Matrix
            // get a matrix from the method to prepare drawing the graphics
            pdfrender4net_symbol02.pdfrender4net_symbol03 matrix = new pdfrender4net_symbol02.pdfrender4net_symbol03();

            global::pdfrender4net_symbol031.pdfrender4net_symbol021 matrixArray = form.pdfrender4net_symbol06().pdfrender4net_symbol01("/Matrix") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
            if (matrixArray != null)
            {
                double[] values = matrixArray.cae();

                // no rotation: drop the horizontal offset
                if (rotate == 0 && values[4] == rect.pdfrender4net_symbol00())
                {
                    // This edits the array returned by cae, not a copy made here.
                    values[4] = 0;
                }

                // no rotation: drop the vertical offset
                if (rotate == 0 && values[5] == rect.pdfrender4net_symbol01())
                {
                    values[5] = 0;
                }


                matrix = new pdfrender4net_symbol02.pdfrender4net_symbol03(values);
            }

            //
            global::pdfrender4net_symbol031.pdfrender4net_symbol021 BBox = form.pdfrender4net_symbol06().pdfrender4net_symbol01("/BBox") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;   // default has it
            // This assumes /BBox is present; a form without /BBox throws here.
            global::pdfrender4net_symbol041.pdfrender4net_symbol08 boundingBox = BBox.caf();

            // Matrix and BBox both are zero.
            if (boundingBox.pdfrender4net_symbol04() == 0 || boundingBox.pdfrender4net_symbol05() == 0)
                return;

            // zoom calculation
            // then scale the appearance stream to the suitable image
            //
            global::pdfrender4net_symbol011.pdfrender4net_symbol01[] arbb = boundingBox.cch();
            // The BBox corners go through /Matrix first, so the scale fits the transformed box to
            // /Rect.
            matrix.pdfrender4net_symbol00(arbb);

            // For example, a /Rect 100 wide over a transformed BBox 50 wide gives scaleX 2.
            double scaleX = rect.pdfrender4net_symbol04() / System.Math.Abs(arbb[1].pdfrender4net_symbol00() - arbb[0].pdfrender4net_symbol00());
            double scaleY = rect.pdfrender4net_symbol05() / System.Math.Abs(arbb[1].bqg() - arbb[0].bqg());
            // A negative or non-finite scale is skipped, so drawing falls back to unscaled units.
            if (scaleX > 0 && scaleY > 0)
                graphics.ScaleTransform((float)scaleX, (float)scaleY, MatrixOrder.Prepend);  // default is append


            // matrix , proper place!!: 
            //
            Matrix m = matrix.cjg();
            // The matrix is prepended after the scale, so points go through /Matrix first and are
            // then scaled to /Rect.
            graphics.MultiplyTransform(m, MatrixOrder.Prepend);                        // prepend to align the BBox
            m.Dispose();


            // alpha WYSIWYG need to specialy treat
            double alpha = isHighlight == true ? 0.5f : 1;
           
          


            // get Content
            string filter = form.pdfrender4net_symbol06().pdfrender4net_symbol01("/Filter", ""); // There can be all sorts of filters on binary data
            byte[] content = global::pdfrender4net_symbol00.pdfrender4net_symbol031.pdfrender4net_symbol00(form.pdfrender4net_symbol06(), filter); // decompressed Data


            // for appearance, resource may be null for many document.
            global::pdfrender4net_symbol041.ag resources = form.pdfrender4net_symbol06().pdfrender4net_symbol01("/Resources", (global::pdfrender4net_symbol041.ag)null);   // optional							
            global::pdfrender4net_symbol041.ag pageResources = page.GetPageDictionary().pdfrender4net_symbol01("/Resources", (global::pdfrender4net_symbol041.ag)null);      // For compatibility

            if (pageResources != null)
            {
                // Form resources are merged with the page's resources, because many appearance
                // streams reference page-level fonts without declaring them.
                resources = pdfrender4net_symbol013.pdfrender4net_symbol00(resources, pageResources);
            }

            // render Appearance stream
            pdfrender4net_symbol032 ps = new pdfrender4net_symbol032(content, resources, globalCache, graphics, alpha, 0, true, false);
            // The processor gets 0 as its scale and false for printing, independent of the
            // caller's forPrinting flag.
            ps.cij();
            ps.Dispose();
        }











    }
}
