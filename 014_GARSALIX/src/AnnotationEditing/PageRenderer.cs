/*
 * Renders one PDF page into a back-buffer bitmap for display and manages the editors for that
 * page's annotations. UpdateView drives the work: the host calls it when the page bounds, visible
 * bounds, DPI or zoom change, and it decides whether to rebuild, shift or keep the buffer. When a
 * new empty buffer is made, three stages start in order: a content renderer parses the page into
 * operator tokens, an image renderer draws those tokens into a bitmap, and a worker thread renders
 * each annotation's appearance. Image completion and annotation loading both raise Rendered,
 * marshalled to UI targets through ISynchronizeInvoke. DrawPage then paints the buffer,
 * annotations, text selection and search highlights, and the point converters map between display
 * pixels and PDF points using the same view rectangle and zoom.
 */
using AnnotationAppearance;
using GARSALIX.Components.EvmeLix.Graphics;
using PdfRendering;
using GARSALIX.Components.EvmeLix;
using GARSALIX.Components.EvmeLix.Annotations;
using GARSALIX.Components.EvmeLix.Forms;
using GARSALIX.Components.EvmeLix.Text;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace AnnotationEditing
{
	using Version = System.Version; // the renderer declares a global Version
	using Point = System.Drawing.Point; // the renderer declares a global Point
	/// <summary>
	/// Holds the back buffer, operator list, resource cache and annotation editors for one page;
	/// Dispose stops background rendering and frees them.
	/// </summary>
	internal class PageRenderer : IDisposable
	{
		/// <summary>
		/// Rebuild recomputes the buffer and may reallocate it, and Shift keeps the buffer for
		/// scrolling. Hold has no case in UpdateView's switch, so with it only annotation bounds
		/// and the render-start checks run.
		/// </summary>
		internal enum UpdateKind
		{
			Rebuild,
			Shift,
			Hold
		}

		/// <summary>
		/// Supplies the DownscaleLargeImages, RenderPageOnZoomOut and CacheRenderedPages settings
		/// that rendering and cleanup read.
		/// </summary>
		private PDFPageView pageView;

		/// <summary>
		/// Horizontal DPI from the last UpdateView, reused by the annotation worker and
		/// RefreshAnnotation when building bitmaps.
		/// </summary>
		private float dpiX;

		private float dpiY;

		/// <summary>
		/// Zoom in percent, where 100 is actual size. UpdateView compares the new value with this
		/// one to detect zooming in.
		/// </summary>
		private double zoom;

		/// <summary>
		/// Background parser that fills operators. StartContentRender checks its isRunning flag so
		/// that a second parse does not start while one is in progress.
		/// </summary>
		private ContentRenderer contentRenderer;

		/// <summary>
		/// Created lazily in RenderImage and reused afterwards. It reads the same operator list
		/// that the content renderer fills.
		/// </summary>
		private PdfPageRenderer imageRenderer;

		/// <summary>
		/// Resources created while rendering. Reset removes each of its keys from the document
		/// object table before clearing it.
		/// </summary>
		private Hashtable resourceCache;

		/// <summary>
		/// Tokens shared between the content renderer, which produces them, and the image renderer,
		/// which consumes them. Each token is disposed before the list is cleared.
		/// </summary>
		private List<OperatorToken> operators;

		private PDFPage page;

		/// <summary>
		/// Volatile because the annotation worker reads it between steps while another thread sets
		/// it.
		/// </summary>
		private volatile bool cancelAnnotationLoad;

		/// <summary>
		/// True whenever no annotation worker is running. WaitForAnnotations spins until it is
		/// true.
		/// </summary>
		private volatile bool annotationsLoaded;

		/// <summary>
		/// When true, UpdateView does not start a new render, because the buffer already holds an
		/// image or one is being produced. It is cleared whenever a fresh empty buffer is
		/// allocated.
		/// </summary>
		internal volatile bool needsRedraw;

		/// <summary>
		/// PDF-space area that RenderImage draws: the whole media box when the page is cached
		/// whole, otherwise only the visible part.
		/// </summary>
		private PDFRectangle renderArea;

		/// <summary>
		/// True when the back buffer holds the whole page, so scrolling needs no re-render.
		/// </summary>
		private bool usingCachedBitmap;

		/// <summary>
		/// Page origin in client pixels. Annotations and coordinate conversions are positioned
		/// relative to it.
		/// </summary>
		private Point viewLocation;

		private Size viewSize;

		/// <summary>
		/// Where the buffer image is drawn on screen; equals the page bounds when the whole page is
		/// cached.
		/// </summary>
		private Point visibleLocation;

		private Size visibleSize;

		/// <summary>
		/// Pixel offset of the rendered area from the page origin; zero when the whole page is
		/// cached.
		/// </summary>
		private Point imageOffset;

		/// <summary>
		/// Bitmap holding the rendered page; null while the page is off screen.
		/// </summary>
		private PixelBuffer backBuffer;

		/// <summary>
		/// One editor per annotation, in the same order as page.Annotations. RefreshAnnotation
		/// relies on that order to find an editor by index.
		/// </summary>
		private List<AnnotationEditor> annotationViews;

		private EventHandler<EventArgs> changed;

		private EventHandler<EventArgs> renderStarting;

		private EventHandler<EventArgs> rendered;

		private EventHandler<EventArgs> imageRendered;

		internal PDFPage Page
		{
			get
			{
				return this.page;
			}
		}

		/// <summary>
		/// Creates an editor for each annotation present on the page. No rendering starts until
		/// UpdateView is called.
		/// </summary>
		internal PageRenderer(PDFPage page, PDFPageView pageView)
		{
			this.page = page;
			this.pageView = pageView;
			this.operators = new List<OperatorToken>();
			this.resourceCache = new Hashtable();
			this.annotationViews = new List<AnnotationEditor>();
			for (int i = 0; i < page.Annotations.Count; i++)
			{
				this.annotationViews.Add(new AnnotationEditor(page.Annotations[i], this));
			}
			this.cancelAnnotationLoad = false;
			// Marked as loaded so that the first WaitForAnnotations returns immediately instead of
			// spinning.
			this.annotationsLoaded = true;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetUsingCachedBitmap(bool value)
		{
			this.usingCachedBitmap = value;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal Point GetViewLocation()
		{
			return this.viewLocation;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal Size GetViewSize()
		{
			return this.viewSize;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal PixelBuffer GetBackBuffer()
		{
			return this.backBuffer;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal List<AnnotationEditor> GetAnnotationViews()
		{
			return this.annotationViews;
		}

		/// <summary>
		/// The synchronized accessors lock the instance while combining or removing delegates, so
		/// concurrent subscriptions do not lose handlers.
		/// </summary>
		internal event EventHandler<EventArgs> Changed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { this.changed = (EventHandler<EventArgs>)Delegate.Combine(this.changed, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { this.changed = (EventHandler<EventArgs>)Delegate.Remove(this.changed, value); }
		}

		internal event EventHandler<EventArgs> RenderStarting
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { this.renderStarting = (EventHandler<EventArgs>)Delegate.Combine(this.renderStarting, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { this.renderStarting = (EventHandler<EventArgs>)Delegate.Remove(this.renderStarting, value); }
		}

		internal event EventHandler<EventArgs> Rendered
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { this.rendered = (EventHandler<EventArgs>)Delegate.Combine(this.rendered, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { this.rendered = (EventHandler<EventArgs>)Delegate.Remove(this.rendered, value); }
		}

		internal event EventHandler<EventArgs> ImageRendered
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { this.imageRendered = (EventHandler<EventArgs>)Delegate.Combine(this.imageRendered, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { this.imageRendered = (EventHandler<EventArgs>)Delegate.Remove(this.imageRendered, value); }
		}

		/// <summary>
		/// Parses only when there are no tokens and no parse is running. Later UpdateView calls
		/// reuse the tokens until Reset or the off-screen cleanup clears them. The renderer runs
		/// asynchronously and writes into the operators list, which RenderImage's renderer reads.
		/// </summary>
		internal void StartContentRender(Hashtable documentResources)
		{
			bool flag = this.contentRenderer != null;
			if (flag)
			{
				flag = this.contentRenderer.isRunning;
			}
			bool flag2 = this.operators.Count == 0 && !flag;
			if (flag2)
			{
				this.page.Document.GetEngineDocument().GetPageContents(this.page.Document.Pages.IndexOf(this.page));
				byte[] contentBytes = PageGeometry.GetPageContentBytes(this.page.GetPageDictionary());
				GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary resources = PageGeometry.GetInheritedResources(this.page.GetPageDictionary());
				this.operators = new List<OperatorToken>();
				// The shared resource cache is passed in, so resources created here can later be
				// removed from the document object table by Reset.
				this.contentRenderer = new ContentRenderer(contentBytes, true, resources, documentResources, this.resourceCache, new PdfGraphicsState(), this.operators);
				this.contentRenderer.StartAsync();
			}
		}

		/// <summary>
		/// Sets the abort flag and blocks until the parser stops. The renderer object and any
		/// tokens already produced are kept.
		/// </summary>
		internal void CancelContentRender()
		{
			bool flag = this.contentRenderer != null;
			if (flag)
			{
				this.contentRenderer.abortRequested = true;
				while (this.contentRenderer.isRunning)
				{
				}
			}
		}

		/// <summary>
		/// Handlers are attached only when the renderer is first created: progress raises
		/// ImageRendered and completion raises OnRendered. The background bitmap's resolution is
		/// the buffer's resolution scaled by zoom. For example, 96 dpi at 150% gives 144, so
		/// renderArea is drawn at that density with the page rotation applied.
		/// </summary>
		internal void RenderImage()
		{
			bool flag = this.imageRenderer == null;
			if (flag)
			{
				this.imageRenderer = new PdfPageRenderer(this.operators, 1.0, 0.0, false, false);
				this.imageRenderer.AddCompletedHandler(new EventHandler<EventArgs>(this.OnRendered));
				this.imageRenderer.AddProgressHandler(new EventHandler<EventArgs>(this.OnImageRendered));
			}
			this.imageRenderer.DownscaleLargeImages = this.pageView.DownscaleLargeImages;
			System.Drawing.Bitmap bgImage = this.backBuffer.CreateResolutionBitmap((double)this.backBuffer.GetBitmap().HorizontalResolution * this.zoom / 100.0, (double)this.backBuffer.GetBitmap().VerticalResolution * this.zoom / 100.0);
			this.imageRenderer.RenderToBitmapAsync(this.renderArea.LLX, this.renderArea.LLY, this.renderArea.URX, this.renderArea.URY, (int)this.page.Rotation, bgImage);
		}

		/// <summary>
		/// Calls each handler separately. A handler whose target is an ISynchronizeInvoke needing
		/// invoke is queued to that target's thread with BeginInvoke; the others run on the calling
		/// thread.
		/// </summary>
		private void OnImageRendered(object sender, EventArgs e)
		{
			bool flag = this.imageRendered == null;
			if (!flag)
			{
				Delegate[] invocationList = this.imageRendered.GetInvocationList();
				for (int i = 0; i < invocationList.Length; i++)
				{
					EventHandler<EventArgs> eventHandler = (EventHandler<EventArgs>)invocationList[i];
					ISynchronizeInvoke synchronizeInvoke = eventHandler.Target as ISynchronizeInvoke;
					bool flag2 = synchronizeInvoke != null && synchronizeInvoke.InvokeRequired;
					if (flag2)
					{
						synchronizeInvoke.BeginInvoke(eventHandler, new object[]
						{
							sender,
							e
						});
					}
					else
					{
						eventHandler(sender, e);
					}
				}
			}
		}

		/// <summary>
		/// Sets needsRedraw before notifying, so an UpdateView started by a handler does not begin
		/// another render. RefreshAnnotation and the annotation worker also call this, passing a
		/// string as sender.
		/// </summary>
		private void OnRendered(object sender, EventArgs e)
		{
			this.needsRedraw = true;
			bool flag = this.rendered == null;
			if (!flag)
			{
				Delegate[] invocationList = this.rendered.GetInvocationList();
				for (int i = 0; i < invocationList.Length; i++)
				{
					EventHandler<EventArgs> eventHandler = (EventHandler<EventArgs>)invocationList[i];
					ISynchronizeInvoke synchronizeInvoke = eventHandler.Target as ISynchronizeInvoke;
					bool flag2 = synchronizeInvoke != null && synchronizeInvoke.InvokeRequired;
					if (flag2)
					{
						synchronizeInvoke.BeginInvoke(eventHandler, new object[]
						{
							sender,
							e
						});
					}
					else
					{
						eventHandler(sender, e);
					}
				}
			}
		}

		/// <summary>
		/// Requests cancellation and blocks until the image renderer reports that it has stopped.
		/// </summary>
		internal void CancelImageRender()
		{
			bool flag = this.imageRenderer != null;
			if (flag)
			{
				this.imageRenderer.cancelRequested = true;
				while (this.imageRenderer.isRendering)
				{
				}
			}
		}

		/// <summary>
		/// Finds the editor by the annotation's index on the page. An annotation that is not on the
		/// page (index -1) or lies beyond the editor list is ignored. Otherwise the appearance is
		/// rebuilt with the document object table and forced redraws, then Rendered is raised with
		/// sender "annotation".
		/// </summary>
		internal void RefreshAnnotation(PDFAnnotation annotation)
		{
			int num = this.page.Annotations.IndexOf(annotation);
			bool flag = num >= 0 && num < this.annotationViews.Count;
			if (flag)
			{
				AnnotationEditor view = this.annotationViews[num];
				view.RenderAppearance(this.page.Document.GetObjectTable(), this.resourceCache, true);
				view.UpdateBitmap(this.zoom, this.dpiX, this.dpiY, true);
				view.UpdateBounds(this.zoom, (double)this.dpiX, (double)this.dpiY);
				this.OnRendered("annotation", new EventArgs());
			}
		}

		/// <summary>
		/// Waits for any earlier worker before clearing the flags, so a WaitForAnnotations called
		/// right after this blocks until the new worker finishes. The array order (document
		/// resources, page resources, zoom, redraw) must match the indexes read in
		/// LoadAnnotationsWorker.
		/// </summary>
		internal void StartAnnotationLoad(Hashtable documentResources, Hashtable pageResources, double zoom, bool redraw)
		{
			this.WaitForAnnotations();
			this.cancelAnnotationLoad = false;
			this.annotationsLoaded = false;
			object[] parameter = new object[]
			{
				documentResources,
				pageResources,
				zoom,
				redraw
			};
			Thread thread = new Thread(new ParameterizedThreadStart(this.LoadAnnotationsWorker));
			thread.Start(parameter);
		}

		/// <summary>
		/// Checks for cancellation before each annotation and again between its appearance and
		/// bitmap steps. Whether cancelled or not, it ends by setting annotationsLoaded and raising
		/// Rendered.
		/// </summary>
		private void LoadAnnotationsWorker(object state)
		{
			object[] array = (object[])state;
			double zoom = (double)array[2];
			bool redraw = (bool)array[3];
			this.annotationsLoaded = false;
			for (int i = 0; i < this.annotationViews.Count; i++)
			{
				bool flag = this.cancelAnnotationLoad;
				if (flag)
				{
					break;
				}
				this.annotationViews[i].RenderAppearance((Hashtable)array[0], (Hashtable)array[1], false);
				bool flag2 = this.cancelAnnotationLoad;
				if (flag2)
				{
					break;
				}
				this.annotationViews[i].UpdateBitmap(zoom, this.dpiX, this.dpiY, redraw);
			}
			this.annotationsLoaded = true;
			this.OnRendered("annotations", new EventArgs());
		}

		/// <summary>
		/// Requests cancellation, then blocks until the worker marks annotations as loaded. The
		/// cancel flag stays set afterwards; StartAnnotationLoad clears it before starting a new
		/// worker.
		/// </summary>
		internal void WaitForAnnotations()
		{
			this.cancelAnnotationLoad = true;
			while (!this.annotationsLoaded)
			{
			}
			this.cancelAnnotationLoad = true;
		}

		internal void UpdateView(Rectangle pageBounds, Rectangle visibleBounds, double dpiX, double dpiY, double zoom, PageRenderer.UpdateKind kind)
		{
			this.dpiX = (float)dpiX;
			this.dpiY = (float)dpiY;
			// Records whether this call zooms in. Rebuilding a buffer also forces it to true, and
			// the value becomes the redraw argument for the annotation load.
			bool flag = this.zoom < zoom;
			this.zoom = zoom;
			// Converts visible pixels to PDF points as pixels × 72 ÷ (dpi × zoom ÷ 100). For
			// example, 200 px at 96 dpi and 150% gives 200 × 72 ÷ 144 = 100 points.
			// GetRotatedBounds then places the area in the media box for the page rotation.
			double left = (double)((visibleBounds.Left - pageBounds.Left) * 72) / (dpiX * zoom / 100.0);
			double top = (double)((visibleBounds.Top - pageBounds.Top) * 72) / (dpiY * zoom / 100.0);
			double width = (double)visibleBounds.Width * 72.0 / (dpiX * zoom / 100.0);
			double height = (double)visibleBounds.Height * 72.0 / (dpiY * zoom / 100.0);
			double[] bounds = PageGeometry.GetRotatedBounds(left, top, width, height, this.page.GetMediaBox(), (int)this.page.Rotation);
			PDFRectangle pdfrectangle = new PDFRectangle(bounds);
			this.visibleLocation = visibleBounds.Location;
			this.visibleSize = visibleBounds.Size;
			this.viewLocation = pageBounds.Location;
			this.viewSize = pageBounds.Size;
			switch (kind)
			{
			case PageRenderer.UpdateKind.Rebuild:
			{
				this.imageOffset = new Point(visibleBounds.X - pageBounds.X, visibleBounds.Y - pageBounds.Y);
				// A zero visible width or height means the page is off screen, which is handled by
				// the else branch.
				bool flag2 = visibleBounds.Width != 0 && visibleBounds.Height != 0;
				if (flag2)
				{
					bool flag3 = true;
					// Keeps the cached whole-page bitmap when re-rendering on zoom-out is off and
					// the page still fits in the buffer. DrawPageImage stretches the old image to
					// the new page size, and needsRedraw blocks a new render.
					bool flag4 = this.usingCachedBitmap && !this.pageView.RenderPageOnZoomOut && pageBounds.Width <= this.backBuffer.Width && pageBounds.Height <= this.backBuffer.Height;
					if (flag4)
					{
						flag3 = false;
						this.needsRedraw = true;
						this.visibleLocation = pageBounds.Location;
						this.visibleSize = pageBounds.Size;
						this.imageOffset = new Point(0, 0);
					}
					bool flag5 = flag3;
					if (flag5)
					{
						this.usingCachedBitmap = false;
						flag = true;
						this.renderArea = pdfrectangle;
						int num = visibleBounds.Width;
						int num2 = visibleBounds.Height;
						// Pages under 3400 px on both sides are rendered whole, so later scrolling
						// needs only Shift. For example, a 1200×1600 page gets a 1200×1600 buffer
						// covering the full media box, while larger pages get only the visible
						// area.
						bool flag6 = pageBounds.Width < 3400 && pageBounds.Height < 3400;
						if (flag6)
						{
							num = pageBounds.Width;
							num2 = pageBounds.Height;
							this.usingCachedBitmap = true;
							this.renderArea = new PDFRectangle(this.page.GetMediaBox());
							this.visibleLocation = pageBounds.Location;
							this.visibleSize = pageBounds.Size;
							this.imageOffset = new Point(0, 0);
						}
						bool flag7 = this.backBuffer != null;
						if (flag7)
						{
							// The image renderer draws from this buffer, so it is stopped before
							// the buffer is disposed.
							bool flag8 = this.imageRenderer != null && this.imageRenderer.isRendering;
							if (flag8)
							{
								this.imageRenderer.cancelRequested = true;
								while (this.imageRenderer.isRendering)
								{
								}
							}
							this.backBuffer.Dispose();
						}
						this.backBuffer = new PixelBuffer(num, num2);
						// A fresh buffer with needsRedraw cleared makes the block after the switch
						// start the render pipeline.
						this.backBuffer.Fill(-1);
						this.needsRedraw = false;
					}
				}
				else
				{
					// Off screen: the buffer is released after any render is stopped, and
					// renderArea is emptied.
					bool flag9 = this.backBuffer != null;
					if (flag9)
					{
						bool flag10 = this.imageRenderer != null && this.imageRenderer.isRendering;
						if (flag10)
						{
							this.imageRenderer.cancelRequested = true;
							while (this.imageRenderer.isRendering)
							{
							}
						}
						this.backBuffer.Dispose();
						this.backBuffer = null;
					}
					this.renderArea = new PDFRectangle(0.0, 0.0, 0.0, 0.0);
					this.usingCachedBitmap = false;
				}
				break;
			}
			// Scrolling keeps the current buffer. With a whole-page cache the image stays anchored
			// to the page bounds, and needsRedraw prevents a new render.
			case PageRenderer.UpdateKind.Shift:
			{
				bool flag11 = visibleBounds.Width != 0 && visibleBounds.Height != 0;
				if (flag11)
				{
					bool flag12 = this.usingCachedBitmap;
					if (flag12)
					{
						this.visibleLocation = pageBounds.Location;
						this.visibleSize = pageBounds.Size;
						this.imageOffset = new Point(0, 0);
					}
					this.needsRedraw = true;
				}
				else
				{
					bool flag13 = this.backBuffer != null;
					if (flag13)
					{
						bool flag14 = this.imageRenderer != null && this.imageRenderer.isRendering;
						if (flag14)
						{
							this.imageRenderer.cancelRequested = true;
							while (this.imageRenderer.isRendering)
							{
							}
						}
						this.backBuffer.Dispose();
						this.backBuffer = null;
					}
					this.renderArea = new PDFRectangle(0.0, 0.0, 0.0, 0.0);
					this.usingCachedBitmap = false;
				}
				break;
			}
			}
			// Annotation bounds follow the new view for every kind, including Hold.
			this.UpdateAnnotationBounds(zoom, dpiX, dpiY);
			// The pipeline starts only when a buffer exists and no render is pending.
			// RenderStarting is raised synchronously first, then content parsing, image rendering
			// and annotation loading start in that order.
			bool flag15 = !this.needsRedraw && this.backBuffer != null;
			if (flag15)
			{
				bool flag16 = this.renderStarting != null;
				if (flag16)
				{
					this.renderStarting(this, new EventArgs());
				}
				this.StartContentRender(this.page.Document.GetObjectTable());
				this.RenderImage();
				this.StartAnnotationLoad(this.page.Document.GetObjectTable(), this.resourceCache, zoom, flag);
			}
			// When the page is off screen and the view does not cache rendered pages, both
			// renderers are stopped and the tokens are dropped, so the next visible Rebuild parses
			// again. The resource cache is kept.
			bool flag17 = this.backBuffer == null && !this.pageView.CacheRenderedPages;
			if (flag17)
			{
				bool flag18 = this.contentRenderer != null && this.contentRenderer.isRunning;
				if (flag18)
				{
					this.contentRenderer.abortRequested = true;
					while (this.contentRenderer.isRunning)
					{
					}
				}
				this.contentRenderer = null;
				bool flag19 = this.imageRenderer != null && this.imageRenderer.isRendering;
				if (flag19)
				{
					this.imageRenderer.cancelRequested = true;
					while (this.imageRenderer.isRendering)
					{
					}
				}
				this.imageRenderer = null;
				for (int i = 0; i < this.operators.Count; i++)
				{
					this.operators[i].Dispose();
				}
				this.operators.Clear();
				this.needsRedraw = false;
			}
		}

		/// <summary>
		/// Repositions every annotation editor for the given zoom and DPI.
		/// </summary>
		private void UpdateAnnotationBounds(double zoom, double dpiX, double dpiY)
		{
			for (int i = 0; i < this.annotationViews.Count; i++)
			{
				this.annotationViews[i].UpdateBounds(zoom, dpiX, dpiY);
			}
		}

		/// <summary>
		/// For example, a 612-point wide page at 96 dpi and 100% gives 612 × 96 ÷ 72 = 816 px.
		/// Adding 0.5 before truncating rounds non-negative values to the nearest pixel.
		/// </summary>
		internal Size GetPixelSize(double dpiX, double dpiY, double zoom)
		{
			int width = (int)(zoom / 100.0 * (double)this.Page.VisibleWidth * dpiX / 72.0 + 0.5);
			int height = (int)(zoom / 100.0 * (double)this.Page.VisibleHeight * dpiY / 72.0 + 0.5);
			return new Size(width, height);
		}

		/// <summary>
		/// Draws nothing when the visible size is zero. Layers are painted bottom to top: page
		/// image with border and shadow, annotations, text selection, search highlights, and
		/// finally a version notice when the engine document reports that it is not licensed.
		/// </summary>
		internal void DrawPage(Graphics graphics, Size clientSize, int shadowOffsetX, int shadowOffsetY, System.Drawing.Color borderColor, bool drawAnnotations, AnnotationEditor selectedAnnotation, System.Drawing.Color fieldHighlightColor, Dictionary<string, System.Drawing.Color> fieldColors, System.Drawing.Color requiredFieldColor, PDFTextSelection textSelection, System.Drawing.Color selectionColor, System.Drawing.Color searchHighlightColor, PDFSearchTextResultCollection searchResults, Dictionary<PDFSearchTextResult, System.Drawing.Color> highlightedResults, int searchPageIndex, int searchResultIndex, UserInteractiveWorkMode workMode)
		{
			bool flag = this.visibleSize.Width == 0 || this.visibleSize.Height == 0;
			if (!flag)
			{
				this.DrawPageImage(graphics, clientSize, shadowOffsetX, shadowOffsetY, borderColor);
				bool flag2 = drawAnnotations;
				if (flag2)
				{
					this.DrawAnnotations(graphics, selectedAnnotation, fieldHighlightColor, fieldColors, requiredFieldColor, workMode);
				}
				this.DrawTextSelection(graphics, textSelection, selectionColor);
				this.DrawSearchResults(graphics, searchHighlightColor, searchResults, highlightedResults, searchPageIndex, searchResultIndex);
				bool flag3 = !this.page.Document.GetEngineDocument().IsLicensed();
				if (flag3)
				{
					this.DrawEvaluationNotice(graphics, (double)(this.viewLocation.X + 15), (double)(this.viewLocation.Y + 15));
				}
			}
		}

		/// <summary>
		/// x and y start at int.MinValue to mean that the image has no position on that axis. An
		/// axis gets a position if its origin lies inside the client area, or if the image starts
		/// above or left of it but still reaches in. For example, a page origin at Y -300 with
		/// visible height 1000 gives y = -300. If either axis fails, the visible area is filled
		/// white.
		/// </summary>
		private void DrawPageImage(Graphics graphics, Size clientSize, int shadowOffsetX, int shadowOffsetY, System.Drawing.Color borderColor)
		{
			bool flag = this.backBuffer != null && this.backBuffer.GetBitmap() != null;
			if (flag)
			{
				int x = -2147483648;
				int y = -2147483648;
				bool flag2 = this.viewLocation.Y + this.imageOffset.Y < 0 && this.viewLocation.Y + this.imageOffset.Y + this.visibleSize.Height > 0;
				if (flag2)
				{
					y = this.viewLocation.Y + this.imageOffset.Y;
				}
				else
				{
					bool flag3 = this.viewLocation.Y + this.imageOffset.Y >= 0 && this.viewLocation.Y + this.imageOffset.Y < clientSize.Height;
					if (flag3)
					{
						y = this.viewLocation.Y + this.imageOffset.Y;
					}
				}
				bool flag4 = this.viewLocation.X + this.imageOffset.X < 0 && this.viewLocation.X + this.imageOffset.X + this.visibleSize.Width > 0;
				if (flag4)
				{
					x = this.viewLocation.X + this.imageOffset.X;
				}
				else
				{
					bool flag5 = this.viewLocation.X + this.imageOffset.X >= 0 && this.viewLocation.X + this.imageOffset.X < clientSize.Width;
					if (flag5)
					{
						x = this.viewLocation.X + this.imageOffset.X;
					}
				}
				bool flag6 = x != -2147483648 && y != -2147483648;
				if (flag6)
				{
					// A partial buffer may not cover the whole visible area, so the uncovered
					// strips on each side are filled white first.
					bool flag7 = !this.usingCachedBitmap;
					if (flag7)
					{
						bool flag8 = y > 0;
						if (flag8)
						{
							graphics.FillRectangle(Brushes.White, this.visibleLocation.X, this.visibleLocation.Y, this.visibleSize.Width, y - this.visibleLocation.Y);
						}
						bool flag9 = x > 0;
						if (flag9)
						{
							graphics.FillRectangle(Brushes.White, this.visibleLocation.X, this.visibleLocation.Y, x - this.visibleLocation.X, this.visibleSize.Height);
						}
						bool flag10 = y + this.backBuffer.Height < this.visibleSize.Height;
						if (flag10)
						{
							graphics.FillRectangle(Brushes.White, this.visibleLocation.X, y + this.backBuffer.Height, this.visibleSize.Width, this.visibleSize.Height - (y + this.backBuffer.Height));
						}
						bool flag11 = x + this.backBuffer.Width < this.visibleSize.Width;
						if (flag11)
						{
							graphics.FillRectangle(Brushes.White, x + this.backBuffer.Width, this.visibleLocation.Y, this.visibleSize.Width - (x + this.backBuffer.Width), this.visibleSize.Height);
						}
					}
					graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
					// The buffer is stretched to visibleSize, which lets a kept whole-page bitmap
					// scale to a new zoom without re-rendering.
					graphics.DrawImage(this.GetBackBuffer().GetBitmap(), x, y, this.visibleSize.Width, this.visibleSize.Height);
				}
				else
				{
					graphics.FillRectangle(Brushes.White, this.visibleLocation.X, this.visibleLocation.Y, this.visibleSize.Width, this.visibleSize.Height);
				}
			}
			else
			{
				graphics.FillRectangle(Brushes.White, this.visibleLocation.X, this.visibleLocation.Y, this.visibleSize.Width, this.visibleSize.Height);
			}
			using (System.Drawing.Pen pen = new System.Drawing.Pen(borderColor))
			{
				graphics.DrawRectangle(pen, this.viewLocation.X, this.viewLocation.Y, this.viewSize.Width, this.viewSize.Height - 1);
			}
			// A positive offset draws the shadow strip to the right of or below the page, and a
			// negative one draws it to the left or above. Each strip is as wide as the offset's
			// magnitude.
			bool flag12 = shadowOffsetX != 0;
			if (flag12)
			{
				bool flag13 = shadowOffsetX > 0;
				if (flag13)
				{
					graphics.FillRectangle(Brushes.Black, this.visibleLocation.X + this.visibleSize.Width, this.visibleLocation.Y + shadowOffsetY, shadowOffsetX, this.visibleSize.Height);
				}
				else
				{
					bool flag14 = shadowOffsetX < 0;
					if (flag14)
					{
						graphics.FillRectangle(Brushes.Black, this.visibleLocation.X + shadowOffsetX, this.visibleLocation.Y + shadowOffsetY, -shadowOffsetX, this.visibleSize.Height);
					}
				}
			}
			bool flag15 = shadowOffsetY != 0;
			if (flag15)
			{
				bool flag16 = shadowOffsetY > 0;
				if (flag16)
				{
					graphics.FillRectangle(Brushes.Black, this.visibleLocation.X + shadowOffsetX, this.visibleLocation.Y + this.visibleSize.Height, this.visibleSize.Width, shadowOffsetY);
				}
				else
				{
					bool flag17 = shadowOffsetY < 0;
					if (flag17)
					{
						graphics.FillRectangle(Brushes.Black, this.visibleLocation.X + shadowOffsetX, this.visibleLocation.Y + shadowOffsetY, this.visibleSize.Width, -shadowOffsetY);
					}
				}
			}
		}

		/// <summary>
		/// Only visible annotations are drawn. For a widget, a color found under its field name
		/// takes precedence over the general highlight, which is skipped when it is Transparent.
		/// Required fields get an outline unless the required color is Empty. The selected editor
		/// gets a dashed frame, plus its measurement in EditAnnotations mode.
		/// </summary>
		private void DrawAnnotations(Graphics graphics, AnnotationEditor selectedAnnotation, System.Drawing.Color fieldHighlightColor, Dictionary<string, System.Drawing.Color> fieldColors, System.Drawing.Color requiredFieldColor, UserInteractiveWorkMode workMode)
		{
			graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
			for (int i = 0; i < this.annotationViews.Count; i++)
			{
				bool flag = this.annotationViews[i].Annotation.IsVisible();
				if (flag)
				{
					this.annotationViews[i].DrawContent(graphics, this.viewLocation.X, this.viewLocation.Y);
					bool flag2 = this.annotationViews[i].Annotation.Type == PDFAnnotationType.Widget;
					if (flag2)
					{
						PDFFieldWidget pdffieldWidget = this.annotationViews[i].Annotation as PDFFieldWidget;
						bool flag3 = fieldColors.ContainsKey(pdffieldWidget.Field.Name);
						if (flag3)
						{
							this.annotationViews[i].FillBody(graphics, this.viewLocation.X, this.viewLocation.Y, fieldColors[pdffieldWidget.Field.Name]);
						}
						else
						{
							bool flag4 = !fieldHighlightColor.Equals(System.Drawing.Color.Transparent);
							if (flag4)
							{
								this.annotationViews[i].FillBody(graphics, this.viewLocation.X, this.viewLocation.Y, fieldHighlightColor);
							}
						}
						bool flag5 = pdffieldWidget.Field.Required && !requiredFieldColor.Equals(System.Drawing.Color.Empty);
						if (flag5)
						{
							this.annotationViews[i].DrawOutline(graphics, this.viewLocation.X, this.viewLocation.Y, requiredFieldColor);
						}
					}
					bool flag6 = this.annotationViews[i] == selectedAnnotation;
					if (flag6)
					{
						this.annotationViews[i].DrawDashedFrame(graphics, this.viewLocation.X, this.viewLocation.Y);
						bool flag7 = workMode == UserInteractiveWorkMode.EditAnnotations;
						if (flag7)
						{
							this.annotationViews[i].DrawMeasurement(graphics, this.viewLocation.X, this.viewLocation.Y);
						}
					}
				}
			}
		}

		/// <summary>
		/// Each run's two corners are mapped to display space. Min and Abs then normalize the
		/// rectangle, since rotation can swap which corner is upper-left.
		/// </summary>
		private void DrawTextSelection(Graphics graphics, PDFTextSelection textSelection, System.Drawing.Color selectionColor)
		{
			bool flag = textSelection != null;
			if (flag)
			{
				using (SolidBrush solidBrush = new SolidBrush(selectionColor))
				{
					for (int i = 0; i < textSelection.SelectedTextRuns.Count; i++)
					{
						PDFRectangle bounds = textSelection.SelectedTextRuns[i].Bounds;
						Point point = this.ToDisplayPoint(new PDFPoint(bounds.LLX, bounds.LLY));
						Point point2 = this.ToDisplayPoint(new PDFPoint(bounds.URX, bounds.URY));
						Rectangle rect = new Rectangle(Math.Min(point.X, point2.X), Math.Min(point.Y, point2.Y), Math.Abs(point2.X - point.X), Math.Abs(point2.Y - point.Y));
						graphics.FillRectangle(solidBrush, rect);
					}
				}
			}
		}

		/// <summary>
		/// A searchPageIndex of -1 highlights every result in the collection. Otherwise only the
		/// result at searchResultIndex is highlighted, and only when this page is searchPageIndex.
		/// Entries in highlightedResults are filtered by page and drawn with their own colors.
		/// </summary>
		private void DrawSearchResults(Graphics graphics, System.Drawing.Color highlightColor, PDFSearchTextResultCollection searchResults, Dictionary<PDFSearchTextResult, System.Drawing.Color> highlightedResults, int searchPageIndex, int searchResultIndex)
		{
			System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(highlightColor);
			int num = this.Page.Document.Pages.IndexOf(this.Page);
			bool flag = searchResults != null;
			if (flag)
			{
				for (int i = 0; i < searchResults.Count; i++)
				{
					bool flag2 = searchPageIndex == -1 || (searchPageIndex == num && searchResultIndex == i);
					if (flag2)
					{
						PDFTextRunCollection textRuns = searchResults[i].TextRuns;
						for (int j = 0; j < textRuns.Count; j++)
						{
							PDFRectangle bounds = textRuns[j].Bounds;
							Point point = this.ToDisplayPoint(new PDFPoint(bounds.LLX, bounds.LLY));
							Point point2 = this.ToDisplayPoint(new PDFPoint(bounds.URX, bounds.URY));
							Rectangle rect = new Rectangle(Math.Min(point.X, point2.X), Math.Min(point.Y, point2.Y), Math.Abs(point2.X - point.X), Math.Abs(point2.Y - point.Y));
							graphics.FillRectangle(brush, rect);
						}
					}
				}
			}
			bool flag3 = highlightedResults != null;
			if (flag3)
			{
				foreach (KeyValuePair<PDFSearchTextResult, System.Drawing.Color> keyValuePair in highlightedResults)
				{
					bool flag4 = keyValuePair.Key.Page != this.page;
					if (!flag4)
					{
						PDFTextRunCollection textRuns2 = keyValuePair.Key.TextRuns;
						for (int k = 0; k < textRuns2.Count; k++)
						{
							PDFRectangle bounds2 = textRuns2[k].Bounds;
							Point point3 = this.ToDisplayPoint(new PDFPoint(bounds2.LLX, bounds2.LLY));
							Point point4 = this.ToDisplayPoint(new PDFPoint(bounds2.URX, bounds2.URY));
							Rectangle rect2 = new Rectangle(Math.Min(point3.X, point4.X), Math.Min(point3.Y, point4.Y), Math.Abs(point4.X - point3.X), Math.Abs(point4.Y - point3.Y));
							using (System.Drawing.SolidBrush solidBrush = new System.Drawing.SolidBrush(keyValuePair.Value))
							{
								graphics.FillRectangle(solidBrush, rect2);
							}
						}
					}
				}
			}
			brush.Dispose();
		}

		/// <summary>
		/// Draws a red bold text line containing the executing assembly's four-part version at the
		/// given client position.
		/// </summary>
		private void DrawEvaluationNotice(Graphics graphics, double x, double y)
		{
			System.Drawing.Font font = new System.Drawing.Font("Verdana", 16f, FontStyle.Bold, GraphicsUnit.Point);
			Version version = Assembly.GetExecutingAssembly().GetName().Version;
			string str = string.Format("{0}.{1}.{2}.{3}", new object[]
			{
				version.Major,
				version.Minor,
				version.Build,
				version.Revision
			});
			graphics.DrawString("EvmeLix " + str + " evaluation version ", font, Brushes.Red, (float)x, (float)y);
			font.Dispose();
		}

		/// <summary>
		/// Falls back to 96 dpi when there is no buffer bitmap. Adding 0.5 before truncating rounds
		/// non-negative coordinates to the nearest pixel.
		/// </summary>
		internal Point ToDisplayPoint(PDFPoint point)
		{
			float resolution = (this.backBuffer == null || this.backBuffer.GetBitmap() == null) ? 96f : this.backBuffer.GetBitmap().HorizontalResolution;
			DisplayRectangle displayRectangle = new DisplayRectangle((double)this.viewLocation.X, (double)this.viewLocation.Y, (double)this.viewSize.Width, (double)this.viewSize.Height);
			PDFPoint pDFPoint = PageGeometry.PdfToDisplayPoint(point, displayRectangle, (double)resolution, this.zoom / 100.0, (int)this.page.Rotation, this.page.GetMediaBox());
			return new Point((int)(pDFPoint.X + 0.5), (int)(pDFPoint.Y + 0.5));
		}

		/// <summary>
		/// Inverse of ToDisplayPoint; it depends on the view rectangle and zoom set by the last
		/// UpdateView.
		/// </summary>
		internal PDFPoint ToPdfPoint(Point point)
		{
			float resolution = (this.backBuffer != null) ? this.backBuffer.GetBitmap().HorizontalResolution : 96f;
			DisplayRectangle displayRectangle = new DisplayRectangle((double)this.viewLocation.X, (double)this.viewLocation.Y, (double)this.viewSize.Width, (double)this.viewSize.Height);
			return PageGeometry.DisplayToPdfPoint(new PDFPoint(point), displayRectangle, (double)resolution, this.zoom / 100.0, (int)this.page.Rotation, this.page.GetMediaBox());
		}

		/// <summary>
		/// Maps both the origin and the size corner, then subtracts. This cancels the view offset
		/// and leaves only the extent converted to PDF units.
		/// </summary>
		internal PDFSize ToPdfSize(Size size)
		{
			float resolution = (this.backBuffer != null) ? this.backBuffer.GetBitmap().HorizontalResolution : 96f;
			DisplayRectangle displayRectangle = new DisplayRectangle((double)this.viewLocation.X, (double)this.viewLocation.Y, (double)this.viewSize.Width, (double)this.viewSize.Height);
			Point point = new Point(0, 0);
			Point point2 = new Point(size.Width, size.Height);
			PDFPoint pDFPoint = PageGeometry.DisplayToPdfPoint(new PDFPoint(point), displayRectangle, (double)resolution, this.zoom / 100.0, (int)this.page.Rotation, this.page.GetMediaBox());
			PDFPoint pDFPoint2 = PageGeometry.DisplayToPdfPoint(new PDFPoint(point2), displayRectangle, (double)resolution, this.zoom / 100.0, (int)this.page.Rotation, this.page.GetMediaBox());
			return new PDFSize(pDFPoint2.X - pDFPoint.X, pDFPoint2.Y - pDFPoint.Y);
		}

		/// <summary>
		/// Stops both renderers, drops the tokens and the buffer, and removes cached resources from
		/// the document object table so that the next render rebuilds them. The annotation editors
		/// are left in place.
		/// </summary>
		internal void Reset()
		{
			bool flag = this.contentRenderer != null && this.contentRenderer.isRunning;
			if (flag)
			{
				this.contentRenderer.abortRequested = true;
				while (this.contentRenderer.isRunning)
				{
				}
			}
			this.contentRenderer = null;
			bool flag2 = this.imageRenderer != null && this.imageRenderer.isRendering;
			if (flag2)
			{
				this.imageRenderer.cancelRequested = true;
				while (this.imageRenderer.isRendering)
				{
				}
			}
			this.imageRenderer = null;
			for (int i = 0; i < this.operators.Count; i++)
			{
				this.operators[i].Dispose();
			}
			this.operators.Clear();
			this.needsRedraw = false;
			bool flag3 = this.backBuffer != null;
			if (flag3)
			{
				this.backBuffer.Dispose();
				this.backBuffer = null;
			}
			this.usingCachedBitmap = false;
			foreach (object obj in this.resourceCache.Keys)
			{
				this.page.Document.GetObjectTable().Remove(obj);
			}
			this.resourceCache.Clear();
		}

		/// <summary>
		/// The annotation worker is stopped first because it uses the editors that are disposed
		/// next. The renderer handlers are removed with newly built delegates, which compare equal
		/// to the originals by target and method.
		/// </summary>
		public void Dispose()
		{
			this.WaitForAnnotations();
			for (int i = 0; i < this.annotationViews.Count; i++)
			{
				this.annotationViews[i].Dispose();
			}
			this.annotationViews.Clear();
			bool flag = this.contentRenderer != null && this.contentRenderer.isRunning;
			if (flag)
			{
				this.contentRenderer.abortRequested = true;
				while (this.contentRenderer.isRunning)
				{
				}
			}
			bool flag2 = this.imageRenderer != null;
			if (flag2)
			{
				this.imageRenderer.RemoveCompletedHandler(new EventHandler<EventArgs>(this.OnRendered));
				this.imageRenderer.RemoveProgressHandler(new EventHandler<EventArgs>(this.OnImageRendered));
				bool flag3 = this.imageRenderer.isRendering;
				if (flag3)
				{
					this.imageRenderer.cancelRequested = true;
					while (this.imageRenderer.isRendering)
					{
					}
				}
			}
			bool flag4 = this.backBuffer != null;
			if (flag4)
			{
				this.backBuffer.Dispose();
			}
			for (int j = 0; j < this.operators.Count; j++)
			{
				this.operators[j].Dispose();
			}
		}
	}
}
