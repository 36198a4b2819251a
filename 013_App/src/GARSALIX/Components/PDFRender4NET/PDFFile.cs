/*
 * Wraps a parsed PDF document (a CosPdfDocument) for rendering, printing and TIFF export. Pages
 * are drawn by a PageRenderer built over a page dictionary and a resource cache. It draws either
 * as vectors into a Graphics or into a 32-bit bitmap, and the raster, black-and-white and TIFF
 * paths build on that bitmap. Printing runs through a PrintDocument: BeginPrint builds the list of
 * page indices, QueryPageSettings applies paper choices, and each PrintPage call places one or
 * more pages on a sheet while advancing a shared cursor. A per-index array caches page wrappers,
 * and the insert, remove and move helpers reorder that array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

using Compression.Modes;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.PDFRender4NET.Dithering;
using GARSALIX.Components.PDFRender4NET.Printing;
using PageModel;
using PdfDocuments;
using PdfGrayColors;

namespace GARSALIX.Components.PDFRender4NET
{
	public class PDFFile : IDisposable
	{
		private const double ScaleRatio = 1.334;

		/// <summary>
		/// Set when a PasswordRequired subscriber is consulted during Load. OpenCorePdf reads it to
		/// tell a prompt that a subscriber saw (returns null) from a plain failed load (throws).
		/// </summary>
		private bool passwordRequested;

		private EventHandler<PasswordRequestEventArgs> passwordRequiredHandler;

		/// <summary>
		/// Stream the document was loaded from. Dispose closes it only when fileName is non-empty,
		/// that is, when Open created it from a path; streams supplied by the caller stay open.
		/// </summary>
		private Stream sourceStream;

		/// <summary>
		/// Selects the third flag that RenderPageContent and RenderPageToBitmap pass to
		/// GetPageDictionary.
		/// </summary>
		private bool isPrinting;

		private string fileName;

		private bool loadNames;

		private bool loadFileAttachments;

		private bool loadOutlines;

		private CosPdfDocument corePdfFile;

		/// <summary>
		/// Resource cache handed to every PageRenderer built by the content and bitmap render
		/// paths, so what one render caches is visible to later ones; Dispose clears it.
		/// DrawPageDirect uses its own throwaway cache instead.
		/// </summary>
		private Hashtable globalCache;

		/// <summary>
		/// Zero-based index of the page being rendered; OnPageRenderingError copies it into error
		/// events.
		/// </summary>
		private int currentPageNumber;

		/// <summary>
		/// One slot per zero-based page index, filled lazily; null means the page has not been
		/// wrapped yet.
		/// </summary>
		private AnnotatedPage[] pages;

		/// <summary>
		/// Cursor into printPages. OnBeginPrint resets it, and OnPrintPage advances it once per
		/// grid cell or per blank marker.
		/// </summary>
		private int printIndex;

		/// <summary>
		/// Zero-based page indices in print order, including repeats for copies. A -1 entry marks a
		/// blank sheet inserted to separate duplex copies.
		/// </summary>
		private int[] printPages;

		private PDFPrintSettings printSettings;

		private PDFPrintContent printContent;

		private EventHandler<PrintProgressEventArgs> printProgressHandler;

		private EventHandler<PrintPageEventArgs> beforePrintPageHandler;

		private EventHandler<PrintPageEventArgs> afterPrintPageHandler;

		private EventHandler<QueryPageSettingsEventArgs> queryPageSettingsHandler;

		private EventHandler<PageRenderingErrorEventArgs> pageRenderingErrorHandler;

		private PDFGraphicEngine graphicEngine;

		private bool snapRectanglesToGrid;

		/// <summary>
		/// Defaults to 600. GetBWPageImage divides it by 3 to build the default threshold filter.
		/// </summary>
		private int bwConversionThreshold;

		private Dictionary<int, int> pageIndexMap = new Dictionary<int, int>();

		private int lastRenderedPage = -1;

		/// <summary>
		/// Each event stores its delegate in a private field and updates it without locks. It reads
		/// the field, builds the combined or reduced delegate, and swaps it in with CompareExchange
		/// only if the field still holds what was read, retrying otherwise, so concurrent add and
		/// remove calls do not lose a subscriber.
		/// </summary>
		internal event EventHandler<PasswordRequestEventArgs> PasswordRequired
		{
            add
            {
                EventHandler<PasswordRequestEventArgs> eventHandler = passwordRequiredHandler;
				EventHandler<PasswordRequestEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<PasswordRequestEventArgs> value2 = (EventHandler<PasswordRequestEventArgs>)Delegate.Combine( eventHandler2, value);
					// CompareExchange returns the value it found. If that differs from
					// eventHandler2, another thread changed the field first and the loop retries
					// from that newer value.
					eventHandler = Interlocked.CompareExchange<EventHandler<PasswordRequestEventArgs>>( ref passwordRequiredHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
            remove
            {
                EventHandler<PasswordRequestEventArgs> eventHandler = passwordRequiredHandler;
				EventHandler<PasswordRequestEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<PasswordRequestEventArgs> value2 = (EventHandler<PasswordRequestEventArgs>)Delegate.Remove( eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler<PasswordRequestEventArgs>>( ref passwordRequiredHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

        /// <summary>
        /// Raised after each printed sheet with the last page number, the entries used and the
        /// total. Setting Cancel stops the job after that sheet.
        /// </summary>
        public event EventHandler<PrintProgressEventArgs> PrintProgress
		{
            add
            {
                EventHandler<PrintProgressEventArgs> eventHandler = printProgressHandler;
				EventHandler<PrintProgressEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<PrintProgressEventArgs> value2 = (EventHandler<PrintProgressEventArgs>)Delegate.Combine( eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler<PrintProgressEventArgs>>( ref printProgressHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
            remove
            {
                EventHandler<PrintProgressEventArgs> eventHandler = printProgressHandler;
				EventHandler<PrintProgressEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<PrintProgressEventArgs> value2 = (EventHandler<PrintProgressEventArgs>)Delegate.Remove( eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler<PrintProgressEventArgs>>( ref printProgressHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

        /// <summary>
        /// Raised before a non-blank sheet is drawn, after the page unit has been set to points.
        /// </summary>
        public event EventHandler<PrintPageEventArgs> BeforePrintPage
		{
            add
            {
                EventHandler<PrintPageEventArgs> eventHandler = beforePrintPageHandler;
				EventHandler<PrintPageEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<PrintPageEventArgs> value2 = (EventHandler<PrintPageEventArgs>)Delegate.Combine( eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler<PrintPageEventArgs>>( ref beforePrintPageHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
            remove
            {
                EventHandler<PrintPageEventArgs> eventHandler = beforePrintPageHandler;
				EventHandler<PrintPageEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<PrintPageEventArgs> value2 = (EventHandler<PrintPageEventArgs>)Delegate.Remove( eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler<PrintPageEventArgs>>( ref beforePrintPageHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

        /// <summary>
        /// Raised after all cells of a sheet have been drawn, before the progress event.
        /// </summary>
        public event EventHandler<PrintPageEventArgs> AfterPrintPage
		{
            add
            {
                EventHandler<PrintPageEventArgs> eventHandler = afterPrintPageHandler;
				EventHandler<PrintPageEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<PrintPageEventArgs> value2 = (EventHandler<PrintPageEventArgs>)Delegate.Combine( eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler<PrintPageEventArgs>>( ref afterPrintPageHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
            remove
            {
                EventHandler<PrintPageEventArgs> eventHandler = afterPrintPageHandler;
				EventHandler<PrintPageEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<PrintPageEventArgs> value2 = (EventHandler<PrintPageEventArgs>)Delegate.Remove( eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler<PrintPageEventArgs>>( ref afterPrintPageHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

        /// <summary>
        /// Called from the PrintDocument's QueryPageSettings after the settings' paper size and
        /// source are applied, so a handler can still override them.
        /// </summary>
        public event EventHandler<QueryPageSettingsEventArgs> QueryPageSettings
		{
            add
            {
                EventHandler<QueryPageSettingsEventArgs> eventHandler = queryPageSettingsHandler;
				EventHandler<QueryPageSettingsEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<QueryPageSettingsEventArgs> value2 = (EventHandler<QueryPageSettingsEventArgs>)Delegate.Combine( eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler<QueryPageSettingsEventArgs>>( ref queryPageSettingsHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
            remove
            {
                EventHandler<QueryPageSettingsEventArgs> eventHandler = queryPageSettingsHandler;
				EventHandler<QueryPageSettingsEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<QueryPageSettingsEventArgs> value2 = (EventHandler<QueryPageSettingsEventArgs>)Delegate.Remove( eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler<QueryPageSettingsEventArgs>>( ref queryPageSettingsHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

        /// <summary>
        /// Raised for renderer errors during RenderPageContent or RenderPageToBitmap, with
        /// PageNumber set to the zero-based index being rendered.
        /// </summary>
        public event EventHandler<PageRenderingErrorEventArgs> PageRenderingError
		{
            add
            {
                EventHandler<PageRenderingErrorEventArgs> eventHandler = pageRenderingErrorHandler;
				EventHandler<PageRenderingErrorEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<PageRenderingErrorEventArgs> value2 = (EventHandler<PageRenderingErrorEventArgs>)Delegate.Combine( eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler<PageRenderingErrorEventArgs>>( ref pageRenderingErrorHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
            remove
            {
                EventHandler<PageRenderingErrorEventArgs> eventHandler = pageRenderingErrorHandler;
				EventHandler<PageRenderingErrorEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<PageRenderingErrorEventArgs> value2 = (EventHandler<PageRenderingErrorEventArgs>)Delegate.Remove( eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler<PageRenderingErrorEventArgs>>( ref pageRenderingErrorHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

        /// <summary>
        /// Engine used by RenderPageToBitmap and DrawPageDirect; RenderPageContent always uses
        /// GdiPlus. The constructor sets Quadrifoglio.
        /// </summary>
        public PDFGraphicEngine GraphicEngine
		{
            get
            {
                return this.graphicEngine;
            }
            set
            {
                this.graphicEngine = value;
            }
		}

        /// <summary>
        /// Passed to each PageRenderer when it is built, so a change applies from the next render
        /// on.
        /// </summary>
        public bool SnapRectanglesToGrid
		{
            get
            {
                return this.snapRectanglesToGrid;
            }
            set
            {
                this.snapRectanglesToGrid = value;
            }
		}

        /// <summary>
        /// Counts the pages in the core document, which is also the range GetPageSize accepts.
        /// </summary>
        public int PageCount
		{
            get
            {
                return corePdfFile.Pages.Count;
            }
		}

		private Dictionary<string, string> substituteFonts;

        /// <summary>
        /// Font name map passed to the renderer on every content and bitmap render; it may be null.
        /// </summary>
        public Dictionary<string, string> SubstituteFonts
		{
            get
            {
                return this.substituteFonts;
            }
            set
            {
                this.substituteFonts = value;
            }
		}

        public int BWConversionThreshold
		{
            get
            {
                return this.bwConversionThreshold;
            }
            set
            {
                this.bwConversionThreshold = value;
            }
		}

        /// <summary>
        /// Bare instance used to run OpenCorePdf; none of its fields are set.
        /// </summary>
        internal PDFFile()
        {
        }

		/// <summary>
		/// Sizes the page cache to the document's page count, so page indices are zero-based slots
		/// into it.
		/// </summary>
		internal PDFFile(CosPdfDocument corePdfFile, string fileName, Stream sourceStream)
		{
            this.corePdfFile = corePdfFile;
			this.pages = new AnnotatedPage[corePdfFile.Pages.Count];
			this.globalCache = new Hashtable();
			this.fileName = fileName;
			this.sourceStream = sourceStream;
			this.bwConversionThreshold = 600;
			this.graphicEngine = PDFGraphicEngine.Quadrifoglio;
		}

		public static PDFFile Open(string fileName)
		{
			return PDFFile.Open(fileName, null);
		}

		public static PDFFile Open(string fileName, byte[] userPassword)
		{
            // Read-only with FileShare.Read so other readers can open the file meanwhile. The
            // result owns this stream because fileName is non-empty, so Dispose closes it.
            FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            return new PDFFile().OpenCorePdf(fileName, fileStream, userPassword);
		}

		public static PDFFile Open(Stream stream)
		{
			// The caller keeps ownership of the stream: the empty file name stops both
			// OpenCorePdf's failure path and Dispose from closing it.
			return new PDFFile().OpenCorePdf("", stream, null);
		}

		public static PDFFile Open(Stream stream, byte[] userPassword)
		{
			return new PDFFile().OpenCorePdf("", stream, userPassword);
		}

		/// <summary>
		/// Loads the document while this instance listens for password prompts, then either wraps
		/// it in a new PDFFile that takes the stream or reports failure. The static Open overloads
		/// call it on a fresh instance with no PasswordRequired subscribers, so for them a failed
		/// load always throws.
		/// </summary>
		internal PDFFile OpenCorePdf(string path, Stream stream, byte[] password)
		{
            CosPdfDocument corePdfFile = new CosPdfDocument();
			// The handler is attached only for the Load call, so the core document keeps no
			// reference to this temporary instance afterwards.
			corePdfFile.PasswordRequired += this.OnPasswordRequired;
			bool result = corePdfFile.Load(stream, password);
			corePdfFile.PasswordRequired -= this.OnPasswordRequired;
			if (result)
			{
				return new PDFFile(corePdfFile, path, stream);
			}
			// No subscriber saw a prompt, so the failure is treated as a bad password. A stream
			// opened from a path is closed first, because no PDFFile will own it.
			if (!this.passwordRequested)
			{
				if (path != null && path.Length > 0)
				{
					stream.Close();
				}
				throw new GARSALIX.Components.PDFRender4NET.Exceptions.InvalidPasswordException("Invalid PDF password.");
			}
			// A subscriber was consulted, so the failure is returned as null and the flag is reset
			// for the next open.
			this.passwordRequested = false;
			return null;
		}

		/// <summary>
		/// Forwards the prompt to subscribers. With none, it cancels the request so Load fails
		/// instead of waiting for a password.
		/// </summary>
		internal void OnPasswordRequired(object sender, PasswordRequestEventArgs e)
		{
			if (this.passwordRequiredHandler != null)
			{
				this.passwordRequested = true;
				this.passwordRequiredHandler(this, e);
				return;
			}
			this.passwordRequested = false;
			e.Cancel = true;
		}

		/// <summary>
		/// Uses this instance's GetHashCode, which is stable for the instance's life but not
		/// guaranteed to differ between documents.
		/// </summary>
		internal int DocumentID
		{
			get
			{
				return GetHashCode();
			}
		}

        internal bool IsPDFDocumentPrinting
        {
            get
            {
                return this.isPrinting;
            }
            set
            {
                this.isPrinting = value;
            }
        }

        internal string FileName
        {

            get
            {
                return this.fileName;
            }
            set
            {
                this.fileName = value;
            }
        }

        internal bool LoadNames
        {

            get
            {
                return this.loadNames;
            }
            set
            {
                this.loadNames = value;
            }
        }

        internal bool LoadFileAttachments
        {

            get
            {
                return this.loadFileAttachments;
            }
            set
            {
                this.loadFileAttachments = value;
            }
        }

        internal bool LoadOutlines
        {

            get
            {
                return this.loadOutlines;
            }
            set
            {
                this.loadOutlines = value;
            }
        }

        internal CosPdfDocument CorePdfFile
        {

            get
            {
                return this.corePdfFile;
            }
            set
            {
                this.corePdfFile = value;
            }
        }

        internal Hashtable GlobalCache
        {

            get
            {
                return this.globalCache;
            }
            set
            {
                this.globalCache = value;
            }
        }

		/// <summary>
		/// Disposes the cached page's metafile and clears the reference. A page that was never
		/// wrapped, or has no metafile, is left alone. pageIndex must lie within the page cache.
		/// </summary>
		internal void ReleasePageMetafile(int pageIndex)
		{
			if (this.pages[pageIndex] != null && this.pages[pageIndex].Metafile != null)
			{
				this.pages[pageIndex].Metafile.Dispose();
				this.pages[pageIndex].Metafile = null;
			}
		}

		/// <summary>
		/// Converts the page size from points (72 per inch) to pixels at the given DPI, rounding
		/// half up. Example: a 612 x 792 pt page at 150 dpi gives 1275 x 1650.
		/// </summary>
		internal PDFSize GetScaledPageSize(int pageIndex, double resolution)
		{
			PDFSize pageSize = GetPageSize(pageIndex);
			return new PDFSize((int)(pageSize.Width * resolution / 72.0 + 0.5), (int)(pageSize.Height * resolution / 72.0 + 0.5));
		}

        /// <summary>
        /// Returns the cached wrapper for the page, creating it on first use. Later calls get the
        /// same object until the slot is replaced or the array is rebuilt.
        /// </summary>
        internal AnnotatedPage GetPageInfo(int pageIndex)
        {
            if (this.pages[pageIndex] == null)
            {
                PDFDictionary dictionary = this.corePdfFile.GetPageDictionary(pageIndex, true, true);
                this.pages[pageIndex] = new AnnotatedPage(dictionary);
            }
            return this.pages[pageIndex];
        }

		/// <summary>
		/// Frees the page's metafile and also drops rendered metafiles held by the normal (/N)
		/// appearance of each annotation in /Annots. Returns true only if the page was cached with
		/// a metafile; otherwise nothing is touched, annotations included. Indices at or past the
		/// cache length return false.
		/// </summary>
		internal bool ReleasePageResources(int pageIndex)
		{
			if (pageIndex < this.pages.Length && this.pages[pageIndex] != null && this.pages[pageIndex].Metafile != null)
			{
				this.pages[pageIndex].Metafile.Dispose();
				this.pages[pageIndex].Metafile = null;
				PDFArray annotations = this.pages[pageIndex].PageDictionary["/Annots"] as PDFArray;
				if (annotations != null)
				{
					for (int i = 0; i < annotations.Length; i++)
					{
						// Entries that are not PDFCosObject instances are skipped, as are
						// annotations without /AP or without a PDFCosObject under /N.
						PDFCosObject annotation = annotations[i] as PDFCosObject;
						if (annotation != null)
						{
							PDFDictionary appearance = annotation.Dictionary.GetDictionary("/AP", null);
							if (appearance != null)
							{
								PDFCosObject normalAppearance = appearance["/N"] as PDFCosObject;
								if (normalAppearance != null && normalAppearance.RenderedMetafile != null)
								{
									normalAppearance.SetRenderedMetafile(null);
								}
							}
						}
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Grows the page cache by one and opens a slot at pageIndex; every wrapper from pageIndex
		/// on moves up one. Example: [a, b, c] with pageIndex 1 becomes [a, new, b, c], and
		/// pageIndex equal to the old length appends. The new wrapper is built from pageObject's
		/// dictionary.
		/// </summary>
		internal void InsertPage(int pageIndex, PDFCosObject pageObject)
		{
			int shift = 0;
			AnnotatedPage[] array = new AnnotatedPage[this.pages.Length + 1];
			for (int i = 0; i < this.pages.Length; i++)
			{
				if (i == pageIndex)
				{
					shift = 1;
				}
				array[i + shift] = this.pages[i];
			}
			array[pageIndex] = new AnnotatedPage(pageObject.Dictionary);
			this.pages = array;
		}

		/// <summary>
		/// Shrinks the page cache by one, closing the gap at pageIndex. Example: [a, b, c] with
		/// pageIndex 1 becomes [a, c]. pageIndex must be a valid slot; otherwise nothing is
		/// skipped, the last copy runs past the shorter array, and IndexOutOfRangeException is
		/// thrown.
		/// </summary>
		internal void RemovePage(int pageIndex)
		{
			int shift = 0;
			AnnotatedPage[] array = new AnnotatedPage[this.pages.Length - 1];
			for (int i = 0; i < this.pages.Length; i++)
			{
				if (i != pageIndex)
				{
					array[i - shift] = this.pages[i];
				}
				else
				{
					shift = 1;
				}
			}
			this.pages = array;
		}

		/// <summary>
		/// Moves the wrapper at pageIndex by offset slots and shifts the ones in between toward the
		/// gap. Example: [a, b, c, d] with MovePage(0, 2) gives [b, c, a, d], and MovePage(3, -2)
		/// gives [a, d, b, c]. A target outside the array, or an offset of 0, leaves the cache
		/// unchanged.
		/// </summary>
		internal void MovePage(int pageIndex, int offset)
		{
			if (pageIndex + offset >= this.pages.Length)
			{
				return;
			}
			if (pageIndex + offset < 0)
			{
				return;
			}
			if (offset > 0)
			{
				AnnotatedPage corePdfPage = this.pages[pageIndex];
				for (int i = pageIndex; i < pageIndex + offset; i++)
				{
					this.pages[i] = this.pages[i + 1];
				}
				this.pages[pageIndex + offset] = corePdfPage;
				return;
			}
			if (offset < 0)
			{
				AnnotatedPage corePdfPage2 = this.pages[pageIndex];
				for (int j = pageIndex; j > pageIndex + offset; j--)
				{
					this.pages[j] = this.pages[j - 1];
				}
				this.pages[pageIndex + offset] = corePdfPage2;
			}
		}

		/// <summary>
		/// Stamps the current page index and re-raises the event with this document as sender.
		/// Without subscribers the error is dropped.
		/// </summary>
		private void OnPageRenderingError(object sender, PageRenderingErrorEventArgs e)
		{
			if (this.pageRenderingErrorHandler != null)
			{
				e.PageNumber = this.currentPageNumber;
				this.pageRenderingErrorHandler.Invoke(this, e);
			}
		}

		/// <summary>
		/// The public RenderPage path ends here; it draws a rasterized image through DrawPageBitmap
		/// rather than vectors.
		/// </summary>
		internal void RenderPageToGraphics(int pageIndex, Graphics graphics, double x, double y, bool onScreen, PDFPrintContent content)
		{
			this.DrawPageBitmap(pageIndex, graphics, x, y, onScreen, content, false, false, 0.0);
		}

		/// <summary>
		/// Renders the page to a bitmap at the target's horizontal DPI and draws it unscaled with
		/// its top-left at the truncated x, y. The bitmap is disposed right after drawing. Because
		/// the bitmap carries that DPI, its drawn size matches the page's size.
		/// </summary>
		internal void DrawPageBitmap(int pageIndex, Graphics graphics, double x, double y, bool onScreen, PDFPrintContent content, bool forPrinting, bool downscaleLargeImages, double penAdjust)
		{
			Bitmap pageImage = this.GetPageImage(pageIndex, (double)graphics.DpiX, content);
			graphics.DrawImageUnscaled(pageImage, (int)x, (int)y);
			pageImage.Dispose();
		}

		/// <summary>
		/// Draws the page as vectors into graphics through a GdiPlus PageRenderer and leaves the
		/// caller's Graphics state as it found it. x and y are device pixels; the print path passes
		/// zero and places pages with transforms instead.
		/// </summary>
		internal void RenderPageContent(int pageIndex, Graphics graphics, double x, double y, bool onScreen, PDFPrintContent content, bool forPrinting, bool downscaleLargeImages, double penAdjust)
		{
			this.currentPageNumber = pageIndex;
            AnnotatedPage corePdfPage;
            // A fresh wrapper is built on each call instead of taking one from the page cache; the
            // third GetPageDictionary flag follows isPrinting.
            if (this.isPrinting)
            {
                PDFDictionary dictionary = this.corePdfFile.GetPageDictionary(pageIndex, true, true);
                corePdfPage = new AnnotatedPage(dictionary);
            }
            else
            {
                PDFDictionary dictionary2 = this.corePdfFile.GetPageDictionary(pageIndex, true, false);
                corePdfPage = new AnnotatedPage(dictionary2);
            }

            GraphicsState gstate = graphics.Save();
			// The offset is converted from pixels to points because the page unit is switched to
			// Point below and the translation is measured in page units. Example: x = 150 at 96
			// dpi becomes 112.5 pt.
			if (x != 0.0 || y != 0.0)
			{
				x = x * 72.0 / (double)graphics.DpiX;
				y = y * 72.0 / (double)graphics.DpiY;
				graphics.TranslateTransform((float)x, (float)y);
			}
			GraphicsUnit pageUnit = graphics.PageUnit;
			graphics.PageUnit = GraphicsUnit.Point;
			// The document catalog's /AcroForm dictionary, if any, goes to the renderer with the
			// page; documents without forms pass null.
			PDFDictionary acroForm = this.corePdfFile.CosFile.GetResolvedValue(this.corePdfFile.CosFile.DocumentCatalog, "/AcroForm", null) as PDFDictionary;
			if (acroForm != null)
			{
				acroForm.GetBool("/NeedAppearances", false);
			}
			PageRenderer renderer = new PageRenderer(corePdfPage, this.corePdfFile, acroForm, this.globalCache, this.snapRectanglesToGrid, 0);
			renderer.GraphicEngine = PDFGraphicEngine.GdiPlus;
			// The page's /Properties resource entry is set to null before every render, so the
			// renderer gets the resources without it. This changes the page dictionary itself.
			PDFDictionary resources = corePdfPage.PageDictionary.GetDictionary("/Resources", null);
			if (resources != null)
			{
				resources["/Properties"] = null;
			}
			renderer.SubstituteFonts = this.substituteFonts;
			// The error handler is attached only for this render, so the renderer holds no
			// reference to the document afterwards.
			renderer.PageRenderingError += this.OnPageRenderingError;
			renderer.RenderPageContent(graphics, null, content, 1.0, true);
			renderer.PageRenderingError -= this.OnPageRenderingError;
			renderer = null;
			// The page unit and the saved state are put back before the overlay, so it draws in
			// the caller's coordinate setup.
			graphics.PageUnit = pageUnit;
			graphics.Restore(gstate);
			this.DrawOverlay(graphics, x, y);
		}

		/// <summary>
		/// Renders the page into an existing bitmap. It clears the bitmap to white, then has a
		/// PageRenderer with the configured engine draw at scale, in pixels per point (150 dpi
		/// gives 150 / 72, about 2.083). The bitmap must already be sized for that scale, as
		/// CreatePageBitmap does.
		/// </summary>
		internal void RenderPageToBitmap(int pageIndex, Bitmap bitmap, PDFPrintContent content, double scale)
		{
			this.currentPageNumber = pageIndex;
            AnnotatedPage corePdfPage;
            if (this.isPrinting)
            {
                PDFDictionary dictionary = this.corePdfFile.GetPageDictionary(pageIndex, true, true);
                corePdfPage = new AnnotatedPage(dictionary);
            }
            else
            {
                PDFDictionary dictionary2 = this.corePdfFile.GetPageDictionary(pageIndex, true, false);
                corePdfPage = new AnnotatedPage(dictionary2);
            }
			PDFDictionary acroForm = this.corePdfFile.CosFile.GetResolvedValue(this.corePdfFile.CosFile.DocumentCatalog, "/AcroForm", null) as PDFDictionary;
			if (acroForm != null)
			{
				acroForm.GetBool("/NeedAppearances", false);
			}
			// This Graphics only paints the background and is disposed before rendering, since the
			// renderer receives the bitmap itself.
			Graphics graphics = Graphics.FromImage(bitmap);
			graphics.Clear(Color.White);
			graphics.Dispose();
			PageRenderer renderer = new PageRenderer(corePdfPage, this.corePdfFile, acroForm, this.globalCache, this.snapRectanglesToGrid, 0);
			renderer.GraphicEngine = this.graphicEngine;
			PDFDictionary resources = corePdfPage.PageDictionary.GetDictionary("/Resources", null);
			if (resources != null)
			{
				resources["/Properties"] = null;
			}
			renderer.SubstituteFonts = this.substituteFonts;
			renderer.PageRenderingError += this.OnPageRenderingError;
			renderer.RenderPageContent(null, bitmap, content, scale, false);
			renderer.PageRenderingError -= this.OnPageRenderingError;
			renderer = null;
			this.DrawOverlay(bitmap, 0.0, 0.0);
		}

		/// <summary>
		/// Allocates a 32-bit ARGB bitmap sized as in GetScaledPageSize, renders into it at
		/// resolution / 72, and stamps the DPI so the image reports the page's physical size. The
		/// caller owns the result and must dispose it.
		/// </summary>
		internal Bitmap CreatePageBitmap(int pageIndex, double resolution, PDFPrintContent content, bool forPrinting, double penAdjust, int rotation)
		{
			Bitmap result = null;
			PDFSize pageSize = GetPageSize(pageIndex);
			result = new Bitmap((int)(pageSize.Width * resolution / 72.0 + 0.5), (int)(pageSize.Height * resolution / 72.0 + 0.5), PixelFormat.Format32bppArgb);
			this.RenderPageToBitmap(pageIndex, result, content, resolution / 72.0);
			result.SetResolution((float)resolution, (float)resolution);
			return result;
		}

		/// <summary>
		/// Draws the page as vectors through RenderPage with the configured engine, in points, and
		/// restores the Graphics afterwards. With releaseAfterDraw, the cache slot gets a fresh
		/// wrapper whose dictionary is cleared after drawing, so the slot keeps an emptied wrapper;
		/// otherwise the cached wrapper is reused or created. No AcroForm is passed, and a private
		/// cache is discarded when the call ends.
		/// </summary>
		internal void DrawPageDirect(int pageIndex, Graphics graphics, bool releaseAfterDraw)
		{
            AnnotatedPage corePdfPage = null;
			if (releaseAfterDraw)
			{
				PDFDictionary dictionary = this.corePdfFile.GetPageDictionary(pageIndex, true, false);
				this.pages[pageIndex] = new AnnotatedPage(dictionary);
				corePdfPage = this.pages[pageIndex];
			}
			else
			{
				if (this.pages[pageIndex] == null)
				{
					PDFDictionary dictionary2 = this.corePdfFile.GetPageDictionary(pageIndex, true, true);
					this.pages[pageIndex] = new AnnotatedPage(dictionary2);
				}
				corePdfPage = this.pages[pageIndex];
			}
			GraphicsState gstate = graphics.Save();
			GraphicsUnit pageUnit = graphics.PageUnit;
			graphics.PageUnit = GraphicsUnit.Point;
			Hashtable hashtable = new Hashtable();
			PageRenderer renderer = new PageRenderer(corePdfPage, this.corePdfFile, null, hashtable, this.snapRectanglesToGrid, 0);
			renderer.GraphicEngine = this.graphicEngine;
			renderer.RenderPage(graphics);
			if (releaseAfterDraw)
			{
				corePdfPage.PageDictionary.Clear();
			}
			corePdfPage = null;
			hashtable.Clear();
			hashtable = null;
			graphics.PageUnit = pageUnit;
			graphics.Restore(gstate);
		}

		/// <summary>
		/// Rasterizes by drawing vectors into a bitmap. The DPI is set before Graphics.FromImage,
		/// so with the Point page unit each point covers resolution / 72 pixels. Example: at 300
		/// dpi a 612 x 792 pt page gives 2550 x 3300 pixels, about 4.17 pixels per point.
		/// </summary>
		internal Bitmap CreateScaledPageBitmap(int pageIndex, double resolution, bool releaseAfterDraw)
		{
			PDFSize pDFSize = GetScaledPageSize(pageIndex, resolution);
			Bitmap image = new Bitmap((int)pDFSize.Width, (int)pDFSize.Height, PixelFormat.Format32bppArgb);
			image.SetResolution((float) resolution, (float) resolution);
			Graphics graphics = Graphics.FromImage(image);
			graphics.Clear(System.Drawing.Color.White);
			graphics.SmoothingMode = SmoothingMode.AntiAlias;
			graphics.PageUnit = GraphicsUnit.Point;
			DrawPageDirect(pageIndex, graphics, releaseAfterDraw);
			graphics.Dispose();
			return image;
		}

		/// <summary>
		/// Renders the page into an EMF+ metafile, then draws that metafile turned by rotation into
		/// a white bitmap at resolution DPI. For 90 and 270, and their negatives, the bitmap's
		/// width and height are swapped. Any other angle outside 0 and ±180 also gets swapped
		/// dimensions but matches no drawing case, so the bitmap comes back plain white.
		/// </summary>
		internal Bitmap CreateRotatedPageBitmap(int pageIndex, double resolution, PDFPrintContent content, bool forPrinting, double penAdjust, int rotation)
		{
			Bitmap result = null;
			PDFSize pageSize = GetScaledPageSize(pageIndex, resolution);
			switch (rotation)
			{
			case 0:
			case 180:
			case -180:
				result = new Bitmap((int)(pageSize.Width + 0.5), (int)(pageSize.Height + 0.5), PixelFormat.Format32bppArgb);
				break;
			default:
				result = new Bitmap((int)(pageSize.Height + 0.5), (int)(pageSize.Width + 0.5), PixelFormat.Format32bppArgb);
				break;
			}
			Graphics graphics = Graphics.FromImage(result);
			// The metafile frame is sized from this Graphics' own DPI, because the bitmap's DPI is
			// set only later.
			PDFSize pageSize2 = this.GetScaledPageSize(pageIndex, (double)graphics.DpiX);
			RectangleF frameRect = new RectangleF(0f, 0f, (int)(pageSize2.Width + 0.5), (int)(pageSize2.Height + 0.5));
			// The metafile records against the device context of the bitmap Graphics. That context
			// is released only after the recording Graphics has been disposed.
			Metafile metafile = new Metafile(graphics.GetHdc(), frameRect, MetafileFrameUnit.Pixel, EmfType.EmfPlusDual);
			Graphics graphics2 = Graphics.FromImage(metafile);
			graphics2.SmoothingMode = SmoothingMode.AntiAlias;
			graphics2.PageUnit = GraphicsUnit.Point;
			DrawPageBitmap(pageIndex, graphics2, 0.0, 0.0, true, content, forPrinting, false, penAdjust);
			graphics2.Dispose();
			graphics.ReleaseHdc();
			graphics.Dispose();
			result.SetResolution((float)resolution, (float)resolution);
			Graphics graphics3 = Graphics.FromImage(result);
			graphics3.Clear(Color.White);
			graphics3.SmoothingMode = SmoothingMode.AntiAlias;
			switch (rotation)
			{
			// With both transforms prepended, the rotation applies first and the translation
			// second. Together they map a point (u, v) to (v, Height - u), so the page's top edge
			// lands on the left side.
			case 90:
			case -270:
				graphics3.TranslateTransform(0f, result.Height, MatrixOrder.Prepend);
				graphics3.RotateTransform(270f, MatrixOrder.Prepend);
				graphics3.DrawImage(metafile, 0, 0, result.Height, result.Width);
				break;
			// These transforms map (u, v) to (Width - v, u), so the page's top edge lands on the
			// right side.
			case 270:
			case -90:
				graphics3.TranslateTransform(result.Width, 0f, MatrixOrder.Prepend);
				graphics3.RotateTransform(90f, MatrixOrder.Prepend);
				graphics3.DrawImage(metafile, 0, 0, result.Height, result.Width);
				break;
			case 0:
			case 180:
			case -180:
				graphics3.DrawImage(metafile, 0, 0, result.Width, result.Height);
				break;
			}
			graphics3.Dispose();
			return result;
		}

		/// <summary>
		/// Wraps a Graphics around the bitmap for the Graphics overload and disposes it afterwards.
		/// </summary>
		private void DrawOverlay(Bitmap bitmap, double x, double y)
		{
			Graphics graphics = Graphics.FromImage(bitmap);
			this.DrawOverlay(graphics, x, y);
			graphics.Dispose();
		}

		private void DrawOverlay(Graphics graphics, double x, double y)
		{
		}

		/// <summary>
		/// BeginPrint handler: builds printPages and resets the cursor, and cancels the job when no
		/// page is selected.
		/// </summary>
		private void OnBeginPrint(object sender, PrintEventArgs e)
		{
			this.printIndex = 0;
			// A non-empty PrintRanges string wins; the printer settings' PrintRange applies only
			// when it is empty.
			string text = this.printSettings.PrintRanges;
			if (text == null || text.Length == 0)
			{
				if (this.printSettings.PrinterSettings.PrintRange == System.Drawing.Printing.PrintRange.AllPages)
				{
					this.printPages = new int[this.PageCount];
					for (int i = 0; i < this.printPages.Length; i++)
					{
						this.printPages[i] = i;
					}
				}
				// CurrentPage and Selection both print only the first page, index 0.
				if (this.printSettings.PrinterSettings.PrintRange == System.Drawing.Printing.PrintRange.CurrentPage || this.printSettings.PrinterSettings.PrintRange == System.Drawing.Printing.PrintRange.Selection)
				{
					this.printPages = new int[1];
					this.printPages[0] = 0;
				}
				if (this.printSettings.PrinterSettings.PrintRange == System.Drawing.Printing.PrintRange.SomePages)
				{
					int fromPage = this.printSettings.PrinterSettings.FromPage;
					int toPage = this.printSettings.PrinterSettings.ToPage;
					// A reversed FromPage/ToPage pair is swapped, then turned into the same
					// "from-to" text that the parser below reads.
					if (fromPage > toPage)
					{
                        int temp = fromPage;
                        fromPage = toPage;
                        toPage = temp;
					}
					text = fromPage.ToString() + "-" + toPage.ToString();
				}
			}
			// Parses comma-separated entries: a single 1-based number, or a range built from its
			// first and last '-' pieces ("2-4-6" means 2 to 6). Values are stored zero-based;
			// numbers outside 1..PageCount and unparsable entries are dropped, and duplicates are
			// kept. Example with 4 pages: "3-1,5,1" gives [0, 1, 2, 0].
			if (!string.IsNullOrEmpty(text))
			{
				string[] ranges = text.Split(new char[]
				{
					','
				}, StringSplitOptions.RemoveEmptyEntries);
				List<int> list = new List<int>();
				for (int j = 0; j < ranges.Length; j++)
				{
					string[] bounds = ranges[j].Split(new char[]
					{
						'-'
					}, StringSplitOptions.RemoveEmptyEntries);
					// Empty pieces are removed, so "-3" or "3-" counts as the single page 3.
					if (bounds.Length != 0)
					{
						if (bounds.Length == 1)
						{
							int value = -1;
							if (int.TryParse(bounds[0], out value) && value >= 1 && value <= this.PageCount)
							{
								list.Add(value - 1);
							}
						}
						else
						{
							int first = -1;
							int last = -1;
							if (int.TryParse(bounds[0], out first) && int.TryParse(bounds[bounds.Length - 1], out last))
							{
								if (first > last)
								{
									int swap = first;
									first = last;
									last = swap;
								}
								for (int k = first; k <= last; k++)
								{
									if (k >= 1 && k <= this.PageCount)
									{
										list.Add(k - 1);
									}
								}
							}
						}
					}
				}
				this.printPages = list.ToArray();
			}
			// Nothing valid to print, so the job is cancelled before any page event.
			if (this.printPages.Length == 0)
			{
				e.Cancel = true;
				return;
			}
			// When more copies are requested than the printer can make, the page list is repeated
			// instead and the printer is set to print one copy.
			if (this.printSettings.PrinterSettings.Copies > this.printSettings.PrinterSettings.MaximumCopies)
			{
				int copies = this.printSettings.PrinterSettings.Copies;
				int[] pagesWithCopies = null;
				// For duplex with an odd page count, a -1 blank is appended to each copy so the
				// next copy starts on a new sheet. Example: pages [0, 1, 2] with 2 copies gives
				// [0, 1, 2, -1, 0, 1, 2, -1]; without duplex it gives [0, 1, 2, 0, 1, 2].
				if (this.printSettings.PrinterSettings.CanDuplex && this.printSettings.PrinterSettings.Duplex != Duplex.Simplex && this.printPages.Length % 2 == 1)
				{
					pagesWithCopies = new int[(this.printPages.Length + 1) * copies];
					for (int l = 0; l < copies; l++)
					{
						Array.Copy(this.printPages, 0, pagesWithCopies, l * (this.printPages.Length + 1), this.printPages.Length);
						pagesWithCopies[(l + 1) * (this.printPages.Length + 1) - 1] = -1;
					}
				}
				else
				{
					pagesWithCopies = new int[this.printPages.Length * copies];
					for (int m = 0; m < pagesWithCopies.Length; m++)
					{
						pagesWithCopies[m] = this.printPages[m % this.printPages.Length];
					}
				}
				this.printSettings.PrinterSettings.Copies = 1;
				this.printPages = pagesWithCopies;
			}
			// Wraps every page to be printed in the cache ahead of time, skipping blank markers.
			for (int n = 0; n < this.printPages.Length; n++)
			{
				if (this.printPages[n] != -1 && this.pages[this.printPages[n]] == null)
				{
					PDFDictionary dictionary = this.corePdfFile.GetPageDictionary(this.printPages[n], true, true);
					this.pages[this.printPages[n]] = new AnnotatedPage(dictionary);
				}
			}
		}

		/// <summary>
		/// The paper size and source from the settings are applied only when set. The user's
		/// handler runs last and sees them.
		/// </summary>
		private void OnQueryPageSettings(object sender, QueryPageSettingsEventArgs e)
		{
			if (this.printSettings.PaperSize != null)
			{
				e.PageSettings.PaperSize = this.printSettings.PaperSize;
			}
			if (this.printSettings.PaperSource != null)
			{
				e.PageSettings.PaperSource = this.printSettings.PaperSource;
			}
			if (this.queryPageSettingsHandler != null)
			{
				this.queryPageSettingsHandler(sender, e);
			}
		}

		/// <summary>
		/// PrintPage handler: draws one sheet holding one page or a rows x columns grid of pages,
		/// and advances printIndex past each cell. A -1 entry at the cursor produces an empty
		/// sheet.
		/// </summary>
		private void OnPrintPage(object sender, PrintPageEventArgs e)
		{
			if (this.printPages.Length == 0)
			{
				e.HasMorePages = false;
				return;
			}
			bool cancel = false;
			if (this.printPages[this.printIndex] != -1)
			{
				e.Graphics.PageUnit = GraphicsUnit.Point;
				if (this.beforePrintPageHandler != null)
				{
					this.beforePrintPageHandler(this, e);
				}
				RectangleF gdiPlusRectanglePrintArea = e.PageSettings.PrintableArea;
				// Width and height are swapped in landscape so the area matches the turned sheet.
				if (e.PageSettings.Landscape)
				{
					float width = gdiPlusRectanglePrintArea.Width;
					gdiPlusRectanglePrintArea.Width = gdiPlusRectanglePrintArea.Height;
					gdiPlusRectanglePrintArea.Height = width;
				}
				// Page settings are in hundredths of an inch, and the drawing is in points.
				// Example: 850 hundredths (8.5 in) becomes 612 pt.
				// Mono reports no printable area (all zero); the page bounds stand in for it.
				if (gdiPlusRectanglePrintArea.IsEmpty)
				{
					gdiPlusRectanglePrintArea = e.PageBounds;
				}
				gdiPlusRectanglePrintArea.X = 72f * gdiPlusRectanglePrintArea.X / 100f;
				gdiPlusRectanglePrintArea.Y = 72f * gdiPlusRectanglePrintArea.Y / 100f;
				gdiPlusRectanglePrintArea.Width = 72f * gdiPlusRectanglePrintArea.Width / 100f;
				gdiPlusRectanglePrintArea.Height = 72f * gdiPlusRectanglePrintArea.Height / 100f;
				// gdiPlusMargins is the whole sheet (PageBounds) in points; the draw methods use
				// it as the frame for auto-rotation.
				RectangleF gdiPlusMargins = default(RectangleF);
				gdiPlusMargins.X = 72 * e.PageBounds.X / 100f;
				gdiPlusMargins.Y = 72 * e.PageBounds.Y / 100f;
				gdiPlusMargins.Width = 72 * e.PageBounds.Width / 100f;
				gdiPlusMargins.Height = 72 * e.PageBounds.Height / 100f;
				int rows = 1;
				int columns = 1;
				double cellWidth = gdiPlusMargins.Width;
				double cellHeight = gdiPlusMargins.Height;
				// pageScaling is a local copy, so the grid modes can map to a fit mode without
				// changing the settings.
				PageScaling pageScaling = this.printSettings.PageScaling;
				// For several pages per sheet, each cell is the printable area divided by the
				// grid, starts at its own origin, and is scaled by the matching fit mode. Example:
				// a 576 x 756 pt area with 2 rows and 2 columns gives 288 x 378 pt cells.
				if (this.printSettings.PageScaling == PageScaling.MultiplePagesPerSheet || this.printSettings.PageScaling == PageScaling.MultiplePagesPerSheetProportional)
				{
					rows = this.printSettings.Rows;
					columns = this.printSettings.Columns;
					cellHeight = (double)(gdiPlusRectanglePrintArea.Height / this.printSettings.Rows);
					cellWidth = (double)(gdiPlusRectanglePrintArea.Width / this.printSettings.Columns);
					gdiPlusRectanglePrintArea.Width = (float)cellWidth;
					gdiPlusRectanglePrintArea.Height = (float)cellHeight;
					gdiPlusRectanglePrintArea.X = 0f;
					gdiPlusRectanglePrintArea.Y = 0f;
					gdiPlusMargins = gdiPlusRectanglePrintArea;
					if (this.printSettings.PageScaling == PageScaling.MultiplePagesPerSheet)
					{
						pageScaling = PageScaling.FitToPrinterMargins;
					}
					else
					{
						pageScaling = PageScaling.FitToPrinterMarginsProportional;
					}
				}
				// Orientation is judged from the page at the cursor, which the outer check
				// guarantees is not -1.
				PDFSize pageSize = GetPageSize(this.printPages[this.printIndex]);
				// When that page's orientation differs from the cell's and AutoRotate is on, rows
				// are filled from the bottom row up; otherwise from the top down. Both loops go
				// left to right and stop once the list is used up, leaving any later cells empty.
				if (((pageSize.Width < pageSize.Height && cellWidth > cellHeight) || (pageSize.Width > pageSize.Height && cellWidth < cellHeight)) && this.printSettings.AutoRotate)
				{
					for (int row = rows - 1; row >= 0; row--)
					{
						for (int i = 0; i < columns; i++)
						{
							GraphicsState gstate = e.Graphics.Save();
							// Moves to the cell's origin. In single-page mode the grid is 1 x 1,
							// so this shift is zero.
							e.Graphics.TranslateTransform((float)(i * cellWidth), (float)(row * cellHeight), MatrixOrder.Prepend);
							// A blank marker inside a grid still uses up its cell.
							if (this.printPages[this.printIndex] != -1)
							{
								pageSize = this.GetPageSize(this.printPages[this.printIndex]);
								DrawPrintedPage(e.Graphics, this.printPages[this.printIndex], pageSize, gdiPlusMargins, gdiPlusRectanglePrintArea, pageScaling, this.printSettings.AutoRotate, this.printSettings.DownscaleLargeImages, this.printSettings.PenAdjust, this.printSettings.BitmapTransparentColor);
							}
							this.printIndex++;
							e.Graphics.Restore(gstate);
							if (this.printIndex >= this.printPages.Length)
							{
								break;
							}
						}
						if (this.printIndex >= this.printPages.Length)
						{
							break;
						}
					}
				}
				else
				{
					for (int j = 0; j < rows; j++)
					{
						for (int k = 0; k < columns; k++)
						{
							GraphicsState gstate2 = e.Graphics.Save();
							e.Graphics.TranslateTransform((float)(k * cellWidth), (float)(j * cellHeight), MatrixOrder.Prepend);
							if (this.printPages[this.printIndex] != -1)
							{
								pageSize = this.GetPageSize(this.printPages[this.printIndex]);
								DrawPrintedPage(e.Graphics, this.printPages[this.printIndex], pageSize, gdiPlusMargins, gdiPlusRectanglePrintArea, pageScaling, this.printSettings.AutoRotate, this.printSettings.DownscaleLargeImages, this.printSettings.PenAdjust, this.printSettings.BitmapTransparentColor);
							}
							this.printIndex++;
							e.Graphics.Restore(gstate2);
							if (this.printIndex >= this.printPages.Length)
							{
								break;
							}
						}
						if (this.printIndex >= this.printPages.Length)
						{
							break;
						}
					}
				}
				if (this.afterPrintPageHandler != null)
				{
					this.afterPrintPageHandler(this, e);
				}
				// Reports the 1-based number of the last page placed, the count of list entries
				// used and the list length.
				PrintProgressEventArgs printProgressEventArgs = new PrintProgressEventArgs(this.printPages[this.printIndex - 1] + 1, this.printIndex, this.printPages.Length);
				if (this.printProgressHandler != null)
				{
					this.printProgressHandler(this, printProgressEventArgs);
					cancel = printProgressEventArgs.Cancel;
				}
			}
			else
			{
				this.printIndex++;
			}
			// Printing stops when the list is used up or a progress handler has set Cancel.
			e.HasMorePages = (this.printIndex < this.printPages.Length && !cancel);
		}

		private void DrawPrintedPage(Graphics graphics, int pageIndex, PDFSize pageSize, RectangleF margins, RectangleF printArea, PageScaling pageScaling, bool autoRotate, bool downscaleLargeImages, double penAdjust, Color transparentColor)
		{
			// A BitmapPrintResolution of 0.5 or less selects vector printing. Above that, the page
			// is rasterized at that DPI and scaled onto the sheet.
			if (this.printSettings.BitmapPrintResolution <= 0.5)
			{
				DrawPrintedPageVector(graphics, pageIndex, pageSize, margins, printArea, pageScaling, autoRotate, downscaleLargeImages, penAdjust);
				return;
			}
			this.DrawPrintedPageBitmap(graphics, pageIndex, pageSize, margins, printArea, pageScaling, autoRotate, penAdjust, transparentColor);
		}

		/// <summary>
		/// Sets up the Graphics so the page, drawn in points from its origin, lands in printArea,
		/// then renders it as vectors. With AutoRotate, a landscape page on a portrait sheet turns
		/// 90 degrees and a portrait page on a landscape sheet turns -90 degrees, with printArea
		/// remapped into the turned coordinates.
		/// </summary>
		private void DrawPrintedPageVector(Graphics graphics, int pageIndex, PDFSize pageSize, RectangleF margins, RectangleF printArea, PageScaling pageScaling, bool autoRotate, bool downscaleLargeImages, double penAdjust)
		{
			if (autoRotate)
			{
				double pageRatio = pageSize.Width / pageSize.Height;
				double marginsRatio = (double)(margins.Width / margins.Height);
				double marginsWidth = (double)margins.Width;
				if (pageRatio > 1.0 && marginsRatio < 1.0)
				{
					// The area's top becomes its left, and its distance from the sheet's right
					// edge becomes its top, matching a 90-degree turn of the sheet.
					double left = (double)printArea.Y;
					double top = marginsWidth - (double)printArea.X - (double)printArea.Width;
					double width = (double)printArea.Height;
					double height = (double)printArea.Width;
					printArea = new RectangleF((float)left, (float)top, (float)width, (float)height);
					graphics.TranslateTransform((float)height, 0f, MatrixOrder.Prepend);
					graphics.RotateTransform(90f);
				}
				if (pageRatio < 1.0 && marginsRatio > 1.0)
				{
					double width2 = (double)printArea.Height;
					double height2 = (double)printArea.Width;
					printArea = new RectangleF(0f, 0f, (float)width2, (float)height2);
					graphics.TranslateTransform(0f, (float)width2, MatrixOrder.Prepend);
					graphics.RotateTransform(-90f);
				}
			}
			// None draws the page at natural size, shifted by the negative printable-area offset.
			if (pageScaling == PageScaling.None)
			{
				graphics.TranslateTransform(-printArea.Left, -printArea.Top, MatrixOrder.Prepend);
			}
			// Stretches independently in each direction. Example: a 612 x 792 pt page into a 576 x
			// 756 pt area scales by 0.941 and 0.955.
			if (pageScaling == PageScaling.FitToPrinterMargins)
			{
				graphics.ScaleTransform((float)(printArea.Width / pageSize.Width), (float)(printArea.Height / pageSize.Height));
			}
			// Uses the smaller factor for both directions (0.941 in that example), which keeps the
			// aspect ratio.
			if (pageScaling == PageScaling.FitToPrinterMarginsProportional)
			{
				double scaleX = (double)(printArea.Width / pageSize.Width);
				double scaleY = (double)(printArea.Height / pageSize.Height);
				double scale = (scaleX < scaleY) ? scaleX : scaleY;
				graphics.ScaleTransform((float)scale, (float)scale);
			}
			// Only shrinks: a factor stays 1 when the area is at least as large as the page in
			// that direction.
			if (pageScaling == PageScaling.ReduceToPrinterMargins)
			{
				double scaleX2 = (double)((printArea.Width >= pageSize.Width) ? 1f : (printArea.Width / pageSize.Width));
				double scaleY2 = (double)((printArea.Height >= pageSize.Height) ? 1f : (printArea.Height / pageSize.Height));
				graphics.ScaleTransform((float)scaleX2, (float)scaleY2);
			}
			if (pageScaling == PageScaling.ReduceToPrinterMarginsProportional)
			{
				double scaleX3 = (double)((printArea.Width >= pageSize.Width) ? 1f : (printArea.Width / pageSize.Width));
				double scaleY3 = (double)((printArea.Height >= pageSize.Height) ? 1f : (printArea.Height / pageSize.Height));
				double scale2 = (scaleX3 < scaleY3) ? scaleX3 : scaleY3;
				graphics.ScaleTransform((float)scale2, (float)scale2);
			}
			// Renders the entry at printIndex, which is the same pageIndex every caller passes.
			this.RenderPageContent(printPages[this.printIndex], graphics, 0.0, 0.0, false, this.printContent, true, downscaleLargeImages, penAdjust);
		}

		/// <summary>
		/// Raster version of DrawPrintedPageVector. It applies the same rotation and renders the
		/// page at BitmapPrintResolution. Then it draws the bitmap into a destination rectangle in
		/// points chosen by the scaling mode, and DrawImage does the scaling.
		/// </summary>
		private void DrawPrintedPageBitmap(Graphics graphics, int pageIndex, PDFSize pageSize, RectangleF margins, RectangleF printArea, PageScaling pageScaling, bool autoRotate, double penAdjust, Color transparentColor)
		{
			int rotation = 0;
			double pageRatio = pageSize.Width / pageSize.Height;
			double marginsWidth = (double)margins.Width;
			if (autoRotate)
			{
				double marginsRatio = (double)(margins.Width / margins.Height);
				if (pageRatio > 1.0 && marginsRatio < 1.0)
				{
					// rotation is recorded and passed to CreatePageBitmap; the transform performs
					// the turn itself.
					rotation = 90;
					double left = (double)printArea.Y;
					double top = marginsWidth - (double)printArea.X - (double)printArea.Width;
					double width = (double)printArea.Height;
					double height = (double)printArea.Width;
					printArea = new RectangleF((float)left, (float)top, (float)width, (float)height);
					graphics.TranslateTransform((float)height, 0f, MatrixOrder.Prepend);
					graphics.RotateTransform(90f);
				}
				if (pageRatio < 1.0 && marginsRatio > 1.0)
				{
					rotation = 270;
					double width2 = (double)printArea.Height;
					double height2 = (double)printArea.Width;
					printArea = new RectangleF(0f, 0f, (float)width2, (float)height2);
					graphics.TranslateTransform(0f, (float)width2, MatrixOrder.Prepend);
					graphics.RotateTransform(-90f);
				}
			}
			Bitmap print = this.CreatePageBitmap(this.printPages[this.printIndex], this.printSettings.BitmapPrintResolution, this.printContent, true, penAdjust, rotation);
			// Color.Empty means no transparency; any other color is made transparent in the page
			// bitmap before drawing.
			if (!transparentColor.Equals(Color.Empty))
			{
				print.MakeTransparent(transparentColor);
			}
			// The default destination is the page's own size in points, which None uses.
			RectangleF rectOrigin = new RectangleF(0f, 0f, (float)pageSize.Width, (float)pageSize.Height);
            if (pageScaling == PageScaling.None)
            {
                graphics.TranslateTransform(-printArea.Left, -printArea.Top, MatrixOrder.Prepend);
            }
			if (pageScaling == PageScaling.FitToPrinterMargins)
			{
				rectOrigin = new RectangleF(0f, 0f, printArea.Width, printArea.Height);
			}
			// Fits the limiting direction and derives the other from the page's ratio. Example:
			// 612 x 792 pt (ratio 0.773) into 576 x 756 pt gives scaleX 0.941 < scaleY 0.955, so
			// the rectangle is 576 x 745.4.
			if (pageScaling == PageScaling.FitToPrinterMarginsProportional)
			{
				double scaleX = (double)(printArea.Width / pageSize.Width);
				double scaleY = (double)(printArea.Height / pageSize.Height);
				if (scaleX < scaleY)
				{
					rectOrigin = new RectangleF(0f, 0f, printArea.Width, (float)((double)printArea.Width / pageRatio));
				}
				else
				{
					rectOrigin = new RectangleF(0f, 0f, (float)((double)printArea.Height * pageRatio), printArea.Height);
				}
			}
			// If the page is too big in either direction, the bitmap is stretched to fill the
			// whole area; otherwise it is drawn at page size.
			if (pageScaling == PageScaling.ReduceToPrinterMargins)
			{
				double scaleX2 = (double)((printArea.Width >= pageSize.Width) ? 1f : (printArea.Width / pageSize.Width));
				double scaleY2 = (double)((printArea.Height >= pageSize.Height) ? 1f : (printArea.Height / pageSize.Height));
				if (scaleX2 < 1.0 || scaleY2 < 1.0)
				{
					rectOrigin = new RectangleF(0f, 0f, printArea.Width, printArea.Height);
				}
				else
				{
					rectOrigin = new RectangleF(0f, 0f, (float)pageSize.Width, (float)pageSize.Height);
				}
			}
			// Draws at natural size if the page fits; otherwise uses the same fit as
			// FitToPrinterMarginsProportional.
			if (pageScaling == PageScaling.ReduceToPrinterMarginsProportional)
			{
				double scaleX3 = (double)((printArea.Width >= pageSize.Width) ? 1f : (printArea.Width / pageSize.Width));
				double scaleY3 = (double)((printArea.Height >= pageSize.Height) ? 1f : (printArea.Height / pageSize.Height));
				if (scaleX3 >= 1.0 && scaleY3 >= 1.0)
				{
					rectOrigin = new RectangleF(0f, 0f, (float)pageSize.Width, (float)pageSize.Height);
				}
				else if (scaleX3 < scaleY3)
				{
					rectOrigin = new RectangleF(0f, 0f, printArea.Width, (float)((double)printArea.Width / pageRatio));
				}
				else
				{
					rectOrigin = new RectangleF(0f, 0f, (float)((double)printArea.Height * pageRatio), printArea.Height);
				}
			}
			// The destination rectangle is in points, so the page unit is Point for the draw and
			// is restored afterwards.
			GraphicsUnit pageUnit = graphics.PageUnit;
			graphics.PageUnit = GraphicsUnit.Point;
			graphics.DrawImage(print, rectOrigin);
			graphics.PageUnit = pageUnit;
			print.Dispose();
		}

        /// <summary>
        /// Disposes every cached page wrapper and clears the shared cache. The source stream is
        /// closed only when the document was opened from a path.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true)]
		public void Dispose()
		{
			for (int i = 0; i < this.pages.Length; i++)
			{
				if (this.pages[i] != null)
				{
					((IDisposable)this.pages[i]).Dispose();
				}
			}
			this.globalCache.Clear();
			if (this.fileName != null && this.fileName.Length > 0)
			{
				this.sourceStream.Close();
				this.sourceStream = null;
			}
		}

        public void Print(PDFPrintSettings settings)
		{
			this.Print(settings, PDFPrintContent.Page | PDFPrintContent.Annotations | PDFPrintContent.FormFields);
		}

        /// <summary>
        /// Prints synchronously: PrintDocument.Print raises BeginPrint, QueryPageSettings and
        /// PrintPage on this thread before it returns. A null settings object is replaced by
        /// defaults, and the document name falls back to the file's name.
        /// </summary>
        public void Print(PDFPrintSettings settings, PDFPrintContent printContent)
		{
			this.printSettings = ((settings != null) ? settings : new PDFPrintSettings());
			this.printContent = printContent;
			System.Drawing.Printing.PrintDocument printDocument = new System.Drawing.Printing.PrintDocument();
			// StandardPrintController prints without the status dialog that the default controller
			// shows.
			printDocument.PrintController = new System.Drawing.Printing.StandardPrintController();
			if (this.printSettings.PrinterSettings != null)
			{
				printDocument.PrinterSettings = this.printSettings.PrinterSettings;
			}
			printDocument.DocumentName = (string.IsNullOrEmpty(this.printSettings.DocumentName) ? Path.GetFileName(this.fileName) : this.printSettings.DocumentName);
			printDocument.BeginPrint += this.OnBeginPrint;
			printDocument.QueryPageSettings += this.OnQueryPageSettings;
			printDocument.PrintPage += this.OnPrintPage;
			printDocument.Print();
			printDocument.BeginPrint -= this.OnBeginPrint;
			printDocument.PrintPage -= this.OnPrintPage;
			printDocument.Dispose();
		}

		/// <summary>
		/// Returns the page size in points from its CropBox, with width and height swapped when
		/// /Rotate is 90, 270 or -90. Example: CropBox [0 0 612 792] with /Rotate 90 gives 792 x
		/// 612. pageNumber is zero-based.
		/// </summary>
		public PDFSize GetPageSize(int pageNumber)
		{
			if (pageNumber < 0 || pageNumber >= this.PageCount)
			{
				throw new ArgumentOutOfRangeException("pageNumber", pageNumber, "The page number cannot be less than 0 or greater than PageCount");
			}
			AnnotatedPage page = new AnnotatedPage(this.corePdfFile.Pages[pageNumber]);
			// Inheritable entries are copied onto the page dictionary from the nearest dictionary
			// in the /Parent chain that has them, before CropBox and Rotate are read below.
			this.ResolveInheritedEntry(this.corePdfFile.Pages[pageNumber], "/MediaBox");
			this.ResolveInheritedEntry(this.corePdfFile.Pages[pageNumber], "/CropBox");
			this.ResolveInheritedEntry(this.corePdfFile.Pages[pageNumber], "/Rotate");
			double[] cropBox = page.CropBox;
			PDFSize size = new PDFSize(cropBox[2] - cropBox[0], cropBox[3] - cropBox[1]);
			if (page.Rotate == 90 || page.Rotate == 270 || page.Rotate == -90)
			{
				size.Width = cropBox[3] - cropBox[1];
				size.Height = cropBox[2] - cropBox[0];
			}
			return size;
		}

		/// <summary>
		/// Walks the /Parent chain from the page until a dictionary holds key, then copies that
		/// value onto the page dictionary. If the chain runs out, nothing is written. If the walk
		/// stops at a dictionary that is its own parent, that dictionary's null value is written.
		/// </summary>
		private void ResolveInheritedEntry(PDFDictionary pageDictionary, string key)
		{
			PDFDictionary current = pageDictionary;
			while (current != null)
			{
				if (current[key] != null)
				{
					this.corePdfFile.CosFile.GetResolvedValue(current, key, null);
					break;
				}
				PDFDictionary parent = current.GetDictionary("/Parent", null);
				if (ReferenceEquals(parent, current))
				{
					break;
				}
				current = parent;
			}
			if (current != null)
			{
				pageDictionary[key] = current[key];
			}
		}

        public void RenderPage(int pageNumber, Graphics g)
		{
			this.RenderPage(pageNumber, g, 0.0, 0.0);
		}

        public void RenderPage(int pageNumber, Graphics g, PDFPrintContent printContent)
		{
			this.RenderPage(pageNumber, g, 0.0, 0.0, printContent);
		}

        public void RenderPage(int pageNumber, Graphics g, double x, double y)
		{
			this.RenderPage(pageNumber, g, x, y, PDFPrintContent.Page | PDFPrintContent.Annotations | PDFPrintContent.FormFields);
		}

        /// <summary>
        /// Rasterizes the page at g's horizontal DPI and draws it at the pixel offset x, y;
        /// pageNumber is zero-based.
        /// </summary>
        public void RenderPage(int pageNumber, Graphics g, double x, double y, PDFPrintContent printContent)
		{
			this.RenderPageToGraphics(pageNumber, g, x, y, true, printContent);
		}

        public Bitmap GetPageImage(int pageNumber, double resolution)
		{
			return this.GetPageImage(pageNumber, resolution, PDFPrintContent.Page | PDFPrintContent.Annotations | PDFPrintContent.FormFields);
		}

        /// <summary>
        /// Returns a new 32-bit ARGB bitmap, sized from the page's crop box at resolution DPI,
        /// which the caller must dispose.
        /// </summary>
        public Bitmap GetPageImage(int pageNumber, double resolution, PDFPrintContent printContent)
		{
			return this.CreatePageBitmap(pageNumber, resolution, printContent, false, 0.0, 0);
		}

        public Bitmap GetBWPageImage(int pageNumber, double resolution)
		{
			return this.GetBWPageImage(pageNumber, resolution, PDFPrintContent.Page | PDFPrintContent.Annotations | PDFPrintContent.FormFields);
		}

        public Bitmap GetBWPageImage(int pageNumber, double resolution, PDFPrintContent printContent)
		{
			return this.GetBWPageImage(pageNumber, resolution, null, printContent);
		}

		/// <summary>
		/// Renders the page in color, copies its pixels out, and hands them to filter to pack into
		/// a new 1-bit image owned by the caller. Without a filter, a threshold filter gets
		/// bwConversionThreshold / 3 cast to byte. The default 600 gives 200; in an unchecked
		/// context the cast wraps above 767, so 768 gives 0.
		/// </summary>
		public Bitmap GetBWPageImage(int pageNumber, double resolution, PDFBinarizationFilter filter, PDFPrintContent printContent = PDFPrintContent.Page | PDFPrintContent.Annotations | PDFPrintContent.FormFields)
		{
			if (filter == null)
			{
				filter = new PDFThresholdFilter((byte)(this.bwConversionThreshold / 3));
			}
			using (Bitmap pageImage = this.GetPageImage(pageNumber, resolution, printContent))
			{
				Rectangle rect = new Rectangle(0, 0, pageImage.Width, pageImage.Height);
				BitmapData bitmapData = pageImage.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
				// Stride times height copies every row including its padding. For 32-bit pixels
				// the stride is Width * 4, which is the source stride passed to the filter.
				int length = bitmapData.Stride * bitmapData.Height;
				byte[] sourceBytes = new byte[length];
				Marshal.Copy(bitmapData.Scan0, sourceBytes, 0, length);
				pageImage.UnlockBits(bitmapData);
				Bitmap bw = new Bitmap(rect.Width, rect.Height, PixelFormat.Format1bppIndexed);
				System.Drawing.Imaging.BitmapData bitmapData2 = bw.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format1bppIndexed);
				// The 1-bit stride is padded to whole 4-byte units, so the target buffer is sized
				// from the locked data rather than from the width.
				length = bitmapData2.Stride * bitmapData2.Height;
				byte[] targetBytes = new byte[length];
				filter.Binarization(sourceBytes, rect.Width * 4, rect.Width, rect.Height, targetBytes, bitmapData2.Stride);
				Marshal.Copy(targetBytes, 0, bitmapData2.Scan0, length);
				bw.UnlockBits(bitmapData2);
				bw.SetResolution((float)resolution, (float)resolution);
				return bw;
			}
		}

        /// <summary>
        /// The file is created or truncated, and opened for reading too: TiffFrameWriter reads the
        /// last frame's directory back when it adds one. The stream overload writes all pages into
        /// it, and the using block closes it.
        /// </summary>
        public void GetPageImagesAsMultipageTiff(string file, double resolution)
		{
			using (FileStream fileStream = new FileStream(file, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
			{
				this.GetPageImagesAsMultipageTiff(fileStream, resolution);
				fileStream.Flush();
				fileStream.Close();
			}
		}

        /// <summary>
        /// Encodes every page into one TIFF on stream. When TiffFrameWriter.Needed is true, that
        /// writer takes a per-page render callback. Otherwise GDI+ multi-frame saving is used with
        /// LZW (EncoderValue 2): the first page is saved with MultiFrame (18), later pages are
        /// added with FrameDimensionPage (23), and Flush (20) finishes the file after the last one.
        /// A one-page document is saved as a plain single-frame TIFF.
        /// </summary>
        public void GetPageImagesAsMultipageTiff(Stream stream, double resolution)
		{
			EncoderParameters encoderParams;
			System.Drawing.Imaging.Encoder enc = System.Drawing.Imaging.Encoder.SaveFlag;
			ImageCodecInfo tiffCodec = null;
			ImageCodecInfo[] imageEncoders = ImageCodecInfo.GetImageEncoders();
			for (int i = 0; i < imageEncoders.Length; i++)
			{
				if (imageEncoders[i].MimeType == "image/tiff")
				{
					tiffCodec = imageEncoders[i];
					break;
				}
			}
			if (TiffFrameWriter.Needed)
			{
				TiffFrameWriter.Write(stream, this.PageCount, page => this.GetPageImage(page, resolution), false);
				return;
			}
			if (this.PageCount > 1)
			{
				encoderParams = new EncoderParameters(2);
				encoderParams.Param[0] = new EncoderParameter(enc, 18L);
				encoderParams.Param[1] = new EncoderParameter(System.Drawing.Imaging.Encoder.Compression, 2L);
				// The first page's bitmap is the frame the others are added to, so it stays alive
				// until the Flush after the last page.
				Bitmap tiff = this.GetPageImage(0, resolution);
				tiff.Save(stream, tiffCodec, encoderParams);
				for (int j = 1; j < this.PageCount; j++)
				{
					encoderParams.Param[0] = new EncoderParameter(enc, 23L);
					Bitmap pageImage = this.GetPageImage(j, resolution);
					tiff.SaveAdd(pageImage, encoderParams);
					pageImage.Dispose();
					pageImage = null;
					// Flush is issued right after adding the last page; for a two-page document
					// that happens on the loop's first pass.
					if (j == this.PageCount - 1)
					{
						encoderParams.Param[0] = new EncoderParameter(enc, 20L);
						tiff.SaveAdd(encoderParams);
						tiff.Dispose();
						tiff = null;
					}
				}
				return;
			}
			EncoderParameters encoderParams2 = new EncoderParameters(1);
			encoderParams2.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Compression, 2L);
			Bitmap pageImage2 = this.GetPageImage(0, resolution);
			pageImage2.Save(stream, tiffCodec, encoderParams2);
			pageImage2.Dispose();
		}

        /// <summary>
        /// The caller owns the returned stream, which is not rewound after encoding.
        /// </summary>
        public MemoryStream GetPageImagesAsMultipageTiff(double resolution)
		{
			MemoryStream result = new MemoryStream();
			this.GetPageImagesAsMultipageTiff(result, resolution);
			return result;
		}

        public void GetBWPageImagesAsMultipageTiff(string file, double resolution)
		{
			this.GetBWPageImagesAsMultipageTiff(file, resolution, null);
		}

        public void GetBWPageImagesAsMultipageTiff(string file, double resolution, PDFBinarizationFilter filter)
		{
			// The file is created or truncated for reading and writing, as in the color overload,
			// and the using block closes it.
			using (FileStream fileStream = new FileStream(file, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
			{
				this.GetBWPageImagesAsMultipageTiff(fileStream, resolution, filter);
				fileStream.Flush();
				fileStream.Close();
			}
		}

        public void GetBWPageImagesAsMultipageTiff(Stream stream, double resolution)
		{
			this.GetBWPageImagesAsMultipageTiff(stream, resolution, null);
		}

        /// <summary>
        /// Same flow as the color version, but with 1-bit images and CCITT Group 4 compression
        /// (EncoderValue 4).
        /// </summary>
        public void GetBWPageImagesAsMultipageTiff(Stream stream, double resolution, PDFBinarizationFilter filter)
		{
			ImageCodecInfo tiffCodec = null;
			ImageCodecInfo[] imageEncoders = ImageCodecInfo.GetImageEncoders();
			for (int i = 0; i < imageEncoders.Length; i++)
			{
				if (imageEncoders[i].MimeType == "image/tiff")
				{
					tiffCodec = imageEncoders[i];
					break;
				}
			}
			if (TiffFrameWriter.Needed)
			{
				TiffFrameWriter.Write(stream, this.PageCount, page => this.GetBWPageImage(page, resolution, filter, PDFPrintContent.Page | PDFPrintContent.Annotations | PDFPrintContent.FormFields), true);
				return;
			}
			if (this.PageCount > 1)
			{
				EncoderParameters encoderParams = new EncoderParameters(2);
				encoderParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, 18L);
				encoderParams.Param[1] = new EncoderParameter(System.Drawing.Imaging.Encoder.Compression, 4L);
				Bitmap tiff = this.GetBWPageImage(0, resolution, filter, PDFPrintContent.Page | PDFPrintContent.Annotations | PDFPrintContent.FormFields);
				tiff.Save(stream, tiffCodec, encoderParams);
				for (int j = 1; j < this.PageCount; j++)
				{
					encoderParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, 23L);
					Bitmap pageImage = this.GetBWPageImage(j, resolution, filter, PDFPrintContent.Page | PDFPrintContent.Annotations | PDFPrintContent.FormFields);
					tiff.SaveAdd(pageImage, encoderParams);
					pageImage.Dispose();
					pageImage = null;
					if (j == this.PageCount - 1)
					{
						encoderParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, 20L);
						tiff.SaveAdd(encoderParams);
						tiff.Dispose();
						tiff = null;
					}
				}
				return;
			}
			EncoderParameters encoderParams2 = new EncoderParameters(1);
			encoderParams2.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Compression, 4L);
			Bitmap pageImage2 = this.GetBWPageImage(0, resolution, filter, PDFPrintContent.Page | PDFPrintContent.Annotations | PDFPrintContent.FormFields);
			pageImage2.Save(stream, tiffCodec, encoderParams2);
			pageImage2.Dispose();
		}

        /// <summary>
        /// Passes a null filter, so the default threshold applies; the returned stream is not
        /// rewound.
        /// </summary>
        public MemoryStream GetBWPageImagesAsMultipageTiff(double resolution)
		{
			MemoryStream result = new MemoryStream();
			this.GetBWPageImagesAsMultipageTiff(result, resolution);
			return result;
		}
	}
}
