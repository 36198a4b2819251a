using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Imaging;


namespace GARSALIX.Components.PDFRender4NET
{
    /// <summary>
    /// Sub-Class for clever dispose of page
    /// </summary>
    internal class PdfPageHolder : IDisposable
    {
        /// <summary>
        /// page Graphic Stream at Dictionary
        /// </summary>
        private global::pdfrender4net_symbol041.pdfrender4net_symbol07 contentStream;

        /// <summary>
        /// Dispose flag for Page
        /// </summary>
        private bool disposed = false;

        private global::pdfrender4net_symbol041.ag pageDictionary;

        private Metafile image;


        /// <summary>
        /// 
        /// </summary>
        /// <param name="pageDictionary">page dictionary</param>
        internal PdfPageHolder(global::pdfrender4net_symbol041.ag pageDictionary)
        {
            this.pageDictionary = pageDictionary;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pageDictionary">Page Dictionary</param>
        /// <param name="graphicContentStream">graphic content Stream</param>
        internal PdfPageHolder(global::pdfrender4net_symbol041.ag pageDictionary, global::pdfrender4net_symbol041.pdfrender4net_symbol07 graphicContentStream)
        {
            this.pageDictionary = pageDictionary;
            this.contentStream = graphicContentStream;
        }

        /// <summary>
        /// get Graphics Content
        /// </summary>
        /// <returns></returns>
        internal global::pdfrender4net_symbol041.pdfrender4net_symbol07 GetContentStream()
        {
            return this.contentStream;
        
        }

        /// <summary>
        /// setGraphics content
        /// </summary>
        /// <param name="stream"></param>
        internal void SetContentStream(global::pdfrender4net_symbol041.pdfrender4net_symbol07 stream) 
        {
            this.contentStream = stream;
        }


        /// <summary>
        /// get page
        /// </summary>
        /// <returns></returns>
        internal global::pdfrender4net_symbol041.ag GetPageDictionary()
        {
            return this.pageDictionary;
        
        }

        /// <summary>
        /// get MediaBox
        /// </summary>
        /// <returns></returns>
        public double[] GetMediaBox()
        {
            // Callers index elements 0 to 3 of the result, so a missing media box must never come
            // back as null.
            double[] mediaBox = pdfrender4net_symbol003.pdfrender4net_symbol00(this.pageDictionary);

            if (mediaBox == null)
            {
                // No media box was found, so fall back to 612 by 792 points, which is 8.5 by 11
                // inches at 72 points per inch.
                mediaBox = new double[] { 0, 0, 612, 792 };
            }
            return mediaBox;
        
        }

        /// <summary>
        /// get Rotate Degree
        /// </summary>
        /// <returns></returns>
        public int GetRotate()
        {
            int rotate = 0;
            // The default of 0 is always overwritten here, so the result is whatever the helper
            // reports for the page dictionary.
            rotate = pdfrender4net_symbol003.civ(this.pageDictionary);
            return rotate;
        }

        /// <summary>
        /// set Rotate Degree
        /// </summary>
        /// <param name="rotate"></param>
        public void SetRotate(int rotate)
        {
            // This writes /Rotate into the shared page dictionary itself, so every later reader of
            // the page sees the new rotation.
            this.pageDictionary.cat("/Rotate", rotate);
        }

        /// <summary>
        /// Get Image
        /// </summary>
        /// <returns></returns>
        public Metafile GetImage()
        {
            return this.image;
        }


        /// <summary>
        /// set Image
        /// </summary>
        /// <param name="metafile"></param>
        public void SetImage(Metafile metafile)
        {
            this.image = metafile;
        }

        /// <summary>
        /// Parse Word Block From Page
        /// </summary>
        /// <param name="resourceCache">unused</param>
        /// <returns>empty if no texts</returns>
        internal List<global::pdfrender4net_symbol07.pdfrender4net_symbol06> GetTextBlocks(Hashtable resourceCache)
        {
            byte[] content = pdfrender4net_symbol003.ciw(this.GetContentStream());
            // A fresh Hashtable is passed rather than the resourceCache argument, so nothing
            // decoded here lands in the shared cache.
            global::pdfrender4net_symbol01.pdfrender4net_symbol01 parser = new global::pdfrender4net_symbol01.pdfrender4net_symbol01(content, pdfrender4net_symbol003.cix(this.pageDictionary), new Hashtable());
            List<global::pdfrender4net_symbol07.pdfrender4net_symbol06> textBlocks = parser.cja();
            // The parser is disposed only after the list is taken from it, and the returned list
            // stays usable afterwards.
            parser.Dispose();
            return textBlocks;
        }

        /// <summary>
        /// create AP Steam if not yet exists.
        /// </summary>
        /// <param name="resourceCache">global resource cache</param>
        internal void CreateAppearanceStreams(Hashtable resourceCache)
        {
            // for each annot dictionary
            // Build AP
            global::pdfrender4net_symbol031.pdfrender4net_symbol021 annots = this.pageDictionary.pdfrender4net_symbol01("/Annots") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;

            if (annots != null)
            {
                // Annotation entries may be indirect references or inline dictionaries; both are
                // resolved to a dictionary before use.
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

                    // An entry that is neither a reference nor a dictionary is null here and is skipped.
                    if (annotation != null)
                    {
                        this.CreateAppearance(annotation, resourceCache);
                    }
                }
            }
        }

        /// <summary>
        /// create an appearance
        /// </summary>
        /// <param name="annotation">Annot dictionary</param>
        /// <param name="resourceCache">global resource cache</param>
        internal void CreateAppearance(global::pdfrender4net_symbol041.ag annotation, Hashtable resourceCache)
        {
            // An existing /AP is never replaced; only annotations without one get a generated
            // appearance.
            global::pdfrender4net_symbol041.ag appearance = annotation.pdfrender4net_symbol01("/AP", (global::pdfrender4net_symbol041.ag)null);
            if (appearance == null)
            {
                // create form
                pdfrender4net_symbol02.pdfrender4net_symbol021 form = pdfrender4net_symbol022.pdfrender4net_symbol00(annotation, (global::pdfrender4net_symbol041.ag)null, resourceCache);
                // The builder may return null, and then the annotation is left without an /AP.
                if (form != null)
                {
                    Hashtable entries = new Hashtable();
                    // Only the normal appearance /N is generated; no rollover or down appearances
                    // are added.
                    entries["/N"] = form;

                    appearance = new global::pdfrender4net_symbol041.ag(entries);
                    // The new /AP is stored into the annotation dictionary, so later draws use it
                    // instead of building it again.
                    annotation.pdfrender4net_symbol01("/AP", (pdfrender4net_symbol00.pdfrender4net_symbol051)appearance);
                }
            }
        }

        #region IDisposable Members
        public void Dispose()
        {
            // The flag makes a second Dispose a no-op, so the dictionary and image are released
            // only once.
            if (disposed == false)
            {
                // The page dictionary is released before the cached image, and both are owned by
                // this holder.
                this.pageDictionary.pdfrender4net_symbol02();

                // free			
                if (image != null)
                {
                    image.Dispose();
                    // Cleared after disposal so GetImage never hands out a disposed metafile.
                    image = null;
                }


                // disposed
                disposed = true;
            }
        }
        #endregion
    }




}
