/*
 * Implements a scrolling WinForms control that places one PageRenderer per document page, either
 * page under page or one page at a time, and turns mouse input into navigation, zooming,
 * annotation editing and new annotations. Page geometry flows from zoomValue and the screen DPI
 * through CalculateDocumentSize and GetPageBounds into UpdatePageViews, which hands each renderer
 * its bounds and its visible part; OnPaint then asks every renderer to draw. The Document setter
 * drives LoadPageViews and UnloadPageViews, and OnPagesChanged keeps pageAnnotationLists aligned
 * with the document's page list, index for index. scrollOffset holds the current page and is
 * shared by ShowPage, the Page property, the annotation-adding methods and the mouse handlers.
 * Renderer events can arrive from worker threads and are marshalled to the UI thread before the
 * view repaints.
 */
namespace GARSALIX.Components.EvmeLix
{
    using Point = System.Drawing.Point; // the renderer declares a global Point
    /// <summary>
    /// Displays a single page of PDF document.
    /// </summary>
    public partial class PDFPageView : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// -1 stands for no page; UnloadPageViews resets it to that value.
        /// </summary>
        private int lastHoveredPageIndex = -1;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFPageView"/> class.
        /// </summary>
        public PDFPageView()
        {
            // horizontalPageSpacing and verticalPageSpacing come from the system metrics at
            // indices 3 and 20. verticalPageSpacing is the gap above, below and beside every page
            // in CalculateDocumentSize and GetPageBounds; horizontalPageSpacing is only taken off
            // the usable width in ApplyZoomMode.
            this.horizontalPageSpacing = GetSystemMetrics(3);
            this.verticalPageSpacing = GetSystemMetrics(20);
            // The control paints everything itself. Opaque and AllPaintingInWmPaint skip the
            // background erase, which is why OnPaint starts by clearing to BackColor, and
            // OptimizedDoubleBuffer draws into an off-screen buffer first. UpdateStyles applies
            // the new styles to the existing window.
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.Opaque | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
            // A temporary Graphics reads the screen resolution. minimumZoom receives the
            // horizontal DPI and maximumZoom the vertical DPI; both are then passed as a DPI pair
            // to GetPixelSize and used to turn points into pixels in ZoomToPDFRectangle, where 72
            // points at 96 DPI make 96 pixels.
            System.Drawing.Graphics graphics = this.CreateGraphics();
            this.minimumZoom = graphics.DpiX;
            this.maximumZoom = graphics.DpiY;
            graphics.Dispose();
            // 100 percent is the starting zoom; SetZoom and the rotation case of OnPagesChanged
            // replace it later.
            this.zoomValue = 100.0;
            this.pageAnnotationLists = new System.Collections.Generic.List<AnnotationEditing.PageRenderer>();
            this.showAnnotationsValue = true;
            this.previousCursor = System.Windows.Forms.Cursors.Arrow;
            // popupDelayTimer waits 220 ms and then shows the tool tip of the annotation stored in
            // popupToolTip.Tag; popupHideTimer hides the tool tip 55 ms after it is started. Each
            // Tick handler stops its own timer first, so each timer acts once per Start.
            this.popupDelayTimer = new System.Windows.Forms.Timer();
            this.popupDelayTimer.Tick += new System.EventHandler(this.popupDelayTimer_Tick);
            this.popupDelayTimer.Interval = 220;
            this.popupHideTimer = new System.Windows.Forms.Timer();
            this.popupHideTimer.Interval = 55;
            this.popupHideTimer.Tick += new System.EventHandler(this.popupHideTimer_Tick);
            this.lineColor = System.Drawing.Color.Red;
            this.interiorColor = System.Drawing.Color.Transparent;
            this.lineBorderWidth = 1.0;
            this.ellipseBorderColor = System.Drawing.Color.Red;
            this.ellipseInteriorColor = System.Drawing.Color.Transparent;
            this.ellipseBorderWidth = 1.0;
            this.rectangleBorderColor = System.Drawing.Color.Red;
            this.rectangleBorderWidth = 1.0;
            this.rectangleInteriorColor = System.Drawing.Color.Yellow;
            // lastStatusText is copied into ScaleAndUnit of every new measure and poly-measure
            // annotation.
            this.lastStatusText = "1 pt = 1 pt";
            this.popupToolTip = new System.Windows.Forms.ToolTip();
            this.popupToolTip.UseAnimation = false;
            this.popupToolTip.UseFading = false;
            this.popupToolTip.SetToolTip(this, "");
            this.popupToolTip.Popup += new System.Windows.Forms.PopupEventHandler(this.popupToolTip_Popup);
            this.popupToolTip.Draw += new System.Windows.Forms.DrawToolTipEventHandler(this.popupToolTip_Draw);
            this.popupWindows = new System.Collections.Generic.List<InPlaceEditing.AnnotationPopupWindow>();
            // pageOffsets holds the zoom steps that OnMouseDown walks in the ZoomIn, ZoomOut and
            // ZoomClick modes. The step search relies on ascending order: zooming in takes the
            // first step above the current zoom and zooming out takes the last step below it, so
            // reordering the array changes which step is picked.
            this.pageOffsets = new double[] { 8.329999923706055, 12.5, 25.0, 50.0, 100.0, 125.0, 150.0, 200.0, 400.0, 800.0, 1600.0, 2400.0, 3200.0, 6400.0 };
            // An alpha of 96 out of 255 makes the hover and selection overlays about 38 percent
            // opaque so the page shows through; the field highlight uses 64, about 25 percent.
            this.hoverColor = System.Drawing.Color.FromArgb(96, 255, 255, 0);
            this.selectionColor = System.Drawing.Color.FromArgb(96, 0, 0, 0);
            this.fieldHighlightColor = System.Drawing.Color.FromArgb(64, 173, 216, 230);
            this.fieldBorderColor = System.Drawing.Color.Black;
            this.fieldBackgroundColor = System.Drawing.Color.Black;
            this.isFieldResizing = true;
            this.isResizing = true;
            this.isPanning = false;
            this.highlightSelectedAnnotationValue = true;
            this.isMouseDown = true;
            this.namedColors = new System.Collections.Generic.Dictionary<string, System.Drawing.Color>();
            this.searchResultColors = new System.Collections.Generic.Dictionary<GARSALIX.Components.EvmeLix.Text.PDFSearchTextResult, System.Drawing.Color>();
            this.progressDisplayMode = PDFRenderingProgressDisplayMode.RectangularProgressBar;
            this.progressColor = System.Drawing.Color.Empty;
        }

        /// <summary>
        /// Occurs when the page number changes.
        /// </summary>
        public event System.EventHandler<System.EventArgs> PageNumberChanged
        {
            // The accessors forward to pageLoadedHandler, which ShowPage and OnViewScrolled raise
            // only when scrollOffset moves to a different page.
            add { this.pageLoadedHandler += value; }
            remove { this.pageLoadedHandler -= value; }
        }

        /// <summary>
        /// Occurs when the work mode changes.
        /// </summary>
        public event System.EventHandler<System.EventArgs> WorkModeChanged
        {
            // Forwards to documentLoadedHandler; the WorkMode setter raises it only when the mode
            // actually changes.
            add { this.documentLoadedHandler += value; }
            remove { this.documentLoadedHandler -= value; }
        }

        /// <summary>
        /// Occurs when the zoom mode changes.
        /// </summary>
        public event System.EventHandler<System.EventArgs> ZoomModeChanged
        {
            // Forwards to layoutChangedHandler, which the ZoomMode setter raises after
            // ApplyZoomMode has run, so handlers already see the new zoom.
            add { this.layoutChangedHandler += value; }
            remove { this.layoutChangedHandler -= value; }
        }

        /// <summary>
        /// Occurs when the zoom changes.
        /// </summary>
        public event System.EventHandler<System.EventArgs> ZoomChanged
        {
            // Forwards to zoomChangedHandler, raised at the end of SetZoom once the layout is
            // rebuilt and the page shown again. A non-positive zoom, or no document, raises
            // nothing.
            add { this.zoomChangedHandler += value; }
            remove { this.zoomChangedHandler -= value; }
        }

        /// <summary>
        /// Occurs when a page is clicked.
        /// </summary>
        public event System.EventHandler<PageClickEventArgs> PageClick
        {
            // Forwards to pageClickHandler. OnMouseClick raises it only when the click is not on a
            // link annotation, and passes the page index, the button, the PDF point and the client
            // location.
            add { this.pageClickHandler += value; }
            remove { this.pageClickHandler -= value; }
        }

        /// <summary>
        /// Occurs when a page is double clicked.
        /// </summary>
        public event System.EventHandler<PageClickEventArgs> PageDoubleClick
        {
            add { this.pageDoubleClickHandler += value; }
            remove { this.pageDoubleClickHandler -= value; }
        }

        /// <summary>
        /// Returns the page at scrollOffset, or null when there is no document, no engine document,
        /// or the offset is past the last page. Every annotation-adding method attaches to this
        /// page, which is why OnMouseUp points scrollOffset at the page the drag ran on while those
        /// methods run.
        /// </summary>
        internal PDFPage Page
        {
            get
            {
                if (this.document != null && this.document.GetEngineDocument() != null && this.scrollOffset < this.document.PageCount)
                {
                    return this.document.Pages[this.scrollOffset];
                }
                return null;
            }
        }

        /// <summary>
        /// Only the tool tip's Popup and Draw handlers are unhooked here before the base class
        /// disposes the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.popupToolTip.Popup -= new System.Windows.Forms.PopupEventHandler(this.popupToolTip_Popup);
            this.popupToolTip.Draw -= new System.Windows.Forms.DrawToolTipEventHandler(this.popupToolTip_Draw);
            base.Dispose(disposing);
        }

        #region Private
        /// <summary>
        /// When start and end coincide exactly, nothing is added; any other pair becomes a line
        /// annotation on Page.
        /// </summary>
        private void AddLineAnnotation(PDFPoint startPoint, PDFPoint endPoint)
        {
            if (startPoint.X != endPoint.X || startPoint.Y != endPoint.Y)
            {
                GARSALIX.Components.EvmeLix.Annotations.PDFLineAnnotation pdflineAnnotation = new GARSALIX.Components.EvmeLix.Annotations.PDFLineAnnotation();
                pdflineAnnotation.AttachToPage(this.Page);
                pdflineAnnotation.SetLinePoints(startPoint, endPoint);
                this.AddAnnotation(pdflineAnnotation);
            }
        }

        /// <summary>
        /// Like AddLineAnnotation, a click without movement adds nothing. The rectangle spans the
        /// two points, the rotation follows the page, and the current lastStatusText is stored as
        /// the annotation's scale and unit.
        /// </summary>
        private void AddMeasureAnnotation(PDFPoint startPoint, PDFPoint endPoint)
        {
            if (startPoint.X != endPoint.X || startPoint.Y != endPoint.Y)
            {
                GARSALIX.Components.EvmeLix.Annotations.PDFMeasureAnnotation pdfmeasureAnnotation = new GARSALIX.Components.EvmeLix.Annotations.PDFMeasureAnnotation();
                pdfmeasureAnnotation.AttachToPage(this.Page);
                pdfmeasureAnnotation.Rotation = (PDFRotationMode)this.Page.Rotation;
                pdfmeasureAnnotation.PDFRectangle = new Graphics.PDFRectangle(startPoint, endPoint);
                pdfmeasureAnnotation.ScaleAndUnit = this.lastStatusText;
                pdfmeasureAnnotation.SetLinePoints(startPoint, endPoint);
                this.AddAnnotation(pdfmeasureAnnotation);
            }
        }

        /// <summary>
        /// Builds a markup annotation over the dragged box. Only Highlight is given a colour here,
        /// DefaultHighlightAnnotationColor without its alpha; the other three kinds get no colour
        /// set in this method.
        /// </summary>
        private void AddTextMarkupAnnotation(PDFPoint startPoint, PDFPoint endPoint, GARSALIX.Components.EvmeLix.Annotations.PDFTextMarkupType markupType)
        {
            GARSALIX.Components.EvmeLix.Annotations.PDFTextMarkupAnnotation pdftextMarkupAnnotation = null;
            switch (markupType)
            {
                case GARSALIX.Components.EvmeLix.Annotations.PDFTextMarkupType.Highlight:
                    pdftextMarkupAnnotation = new GARSALIX.Components.EvmeLix.Annotations.PDFHighlightAnnotation();
                    pdftextMarkupAnnotation.Color = new GARSALIX.Components.EvmeLix.Graphics.PDFRgbColor(this.rectangleInteriorColor.R, this.rectangleInteriorColor.G, this.rectangleInteriorColor.B);
                    break;
                case GARSALIX.Components.EvmeLix.Annotations.PDFTextMarkupType.Underline:
                    pdftextMarkupAnnotation = new GARSALIX.Components.EvmeLix.Annotations.PDFUnderlineAnnotation();
                    break;
                case GARSALIX.Components.EvmeLix.Annotations.PDFTextMarkupType.Squiggly:
                    pdftextMarkupAnnotation = new GARSALIX.Components.EvmeLix.Annotations.PDFSquigglyAnnotation();
                    break;
                case GARSALIX.Components.EvmeLix.Annotations.PDFTextMarkupType.StrikeOut:
                    pdftextMarkupAnnotation = new GARSALIX.Components.EvmeLix.Annotations.PDFStrikeOutAnnotation();
                    break;
            }
            // The two drag corners are normalised so the drag direction does not matter. Example:
            // start (100, 300) and end (40, 200) give left 40, bottom 200, right 100, top 300.
            double left = startPoint.X<endPoint.X ? startPoint.X : endPoint.X;
            double bottom = startPoint.Y<endPoint.Y ? startPoint.Y : endPoint.Y;
            double right = startPoint.X<endPoint.X ? endPoint.X : startPoint.X;
            double top = startPoint.Y<endPoint.Y ? endPoint.Y : startPoint.Y;
            double[] array = null;
            // The quad points are four x,y corners of the box, always in counterclockwise order.
            // At 0 degrees they start at the lower left; at 90 at the lower right, at 180 at the
            // upper right and at 270 at the upper left, so the first corner follows the page's
            // turn. With the example above, 90 degrees gives 100,200, 100,300, 40,300, 40,200.
            switch (this.Page.Rotation)
            {
                case PDFPageRotation.Rotate0Degrees:
                    array = new double[]
					{
						left,
						bottom,
						right,
						bottom,
						right,
						top,
						left,
						top
					};
                    break;
                case PDFPageRotation.Rotate90Degrees:
                    array = new double[]
					{
						right,
						bottom,
						right,
						top,
						left,
						top,
						left,
						bottom
					};
                    break;
                case PDFPageRotation.Rotate180Degrees:
                    array = new double[]
					{
						right,
						top,
						left,
						top,
						left,
						bottom,
						right,
						bottom
					};
                    break;
                case PDFPageRotation.Rotate270Degrees:
                    array = new double[]
					{
						left,
						top,
						left,
						bottom,
						right,
						bottom,
						right,
						top
					};
                    break;
            }
            pdftextMarkupAnnotation.AttachToPage(this.Page);
            pdftextMarkupAnnotation.Rotation = (PDFRotationMode)this.Page.Rotation;
            pdftextMarkupAnnotation.QuadPoints = array;
            this.AddAnnotation(pdftextMarkupAnnotation);
        }

        /// <summary>
        /// Colour, opacity and width come from rectangleBorderColor and rectangleBorderWidth.
        /// Opacity turns the colour's alpha into a percentage: 255 gives 100 and 128 gives about
        /// 50.2.
        /// </summary>
        private void AddInkAnnotation(System.Collections.Generic.List<PDFPoint> points)
        {
            GARSALIX.Components.EvmeLix.Annotations.PDFInkAnnotation pdfinkAnnotation = new GARSALIX.Components.EvmeLix.Annotations.PDFInkAnnotation();
            pdfinkAnnotation.Color = new GARSALIX.Components.EvmeLix.Graphics.PDFRgbColor(this.rectangleBorderColor.R, this.rectangleBorderColor.G, this.rectangleBorderColor.B);
            pdfinkAnnotation.Opacity = this.rectangleBorderColor.A / 255.0 * 100.0;
            pdfinkAnnotation.InkWidth = this.rectangleBorderWidth;
            pdfinkAnnotation.AttachToPage(this.Page);
            // The whole drag becomes one stroke: the points are flattened into x0, y0, x1, y1 and
            // so on, so three points give a six-element array.
            double[] array = new double[points.Count * 2];
            for (int i = 0; i < points.Count; i++)
            {
                array[2 * i] = points[i].X;
                array[2 * i + 1] = points[i].Y;
            }
            pdfinkAnnotation.Points.Add(array);
            this.AddAnnotation(pdfinkAnnotation);
        }

        /// <summary>
        /// Returns false and adds nothing unless there are at least four points and the last point
        /// lies within 4 units of the first in X or in Y. On success lastPoint is removed from the
        /// caller's own list, which OnMouseUp passes as tool.Points. Example: (0,0), (50,0),
        /// (50,50), (2,60) differ by 2 in X, so a red polygon with the first three vertices is
        /// added.
        /// </summary>
        private bool TryAddPolygonAnnotation(System.Collections.Generic.List<PDFPoint> points)
        {
            bool result = false;
            if (points.Count > 3)
            {
                PDFPoint firstPoint = points[0];
                PDFPoint lastPoint = points[points.Count - 1];
                if (System.Math.Abs(firstPoint.X - lastPoint.X) <= 4.0 || System.Math.Abs(firstPoint.Y - lastPoint.Y) <= 4.0)
                {
                    result = true;
                    points.Remove(lastPoint);
                    GARSALIX.Components.EvmeLix.Annotations.PDFPolygonAnnotation pdfpolygonAnnotation = new GARSALIX.Components.EvmeLix.Annotations.PDFPolygonAnnotation();
                    pdfpolygonAnnotation.Color = new GARSALIX.Components.EvmeLix.Graphics.PDFRgbColor(byte.MaxValue, 0, 0);
                    pdfpolygonAnnotation.Border.Width = 1.0;
                    pdfpolygonAnnotation.AttachToPage(this.Page);
                    double[] array = new double[points.Count * 2];
                    for (int i = 0; i < points.Count; i++)
                    {
                        array[2 * i] = points[i].X;
                        array[2 * i + 1] = points[i].Y;
                    }
                    pdfpolygonAnnotation.Points = array;
                    this.AddAnnotation(pdfpolygonAnnotation);
                }
            }
            return result;
        }

        /// <summary>
        /// Three or more points become a red polyline of width 1 through all of them in order;
        /// fewer points return false and add nothing. OnMouseUp ignores the returned value.
        /// </summary>
        private bool TryAddPolyLineAnnotation(System.Collections.Generic.List<PDFPoint> points)
        {
            bool result = false;
            if (points.Count > 2)
            {
                result = true;
                GARSALIX.Components.EvmeLix.Annotations.PDFPolyLineAnnotation pdfpolyLineAnnotation = new GARSALIX.Components.EvmeLix.Annotations.PDFPolyLineAnnotation();
                pdfpolyLineAnnotation.Color = new GARSALIX.Components.EvmeLix.Graphics.PDFRgbColor(byte.MaxValue, 0, 0);
                pdfpolyLineAnnotation.Border.Width = 1.0;
                pdfpolyLineAnnotation.AttachToPage(this.Page);
                double[] array = new double[points.Count * 2];
                for (int i = 0; i < points.Count; i++)
                {
                    array[2 * i] = points[i].X;
                    array[2 * i + 1] = points[i].Y;
                }
                pdfpolyLineAnnotation.Points = array;
                this.AddAnnotation(pdfpolyLineAnnotation);
            }
            return result;
        }

        /// <summary>
        /// Same rule as TryAddPolyLineAnnotation, three or more points, with lastStatusText added
        /// as the annotation's scale and unit.
        /// </summary>
        private bool TryAddPolyMeasureAnnotation(System.Collections.Generic.List<PDFPoint> points)
        {
            bool result = false;
            if (points.Count > 2)
            {
                result = true;
                GARSALIX.Components.EvmeLix.Annotations.PDFPolyMeasureAnnotation pdfpolyMeasureAnnotation = new GARSALIX.Components.EvmeLix.Annotations.PDFPolyMeasureAnnotation();
                pdfpolyMeasureAnnotation.Color = new GARSALIX.Components.EvmeLix.Graphics.PDFRgbColor(byte.MaxValue, 0, 0);
                pdfpolyMeasureAnnotation.Border.Width = 1.0;
                pdfpolyMeasureAnnotation.ScaleAndUnit = this.lastStatusText;
                pdfpolyMeasureAnnotation.AttachToPage(this.Page);
                double[] array = new double[points.Count * 2];
                for (int i = 0; i < points.Count; i++)
                {
                    array[2 * i] = points[i].X;
                    array[2 * i + 1] = points[i].Y;
                }
                pdfpolyMeasureAnnotation.Points = array;
                this.AddAnnotation(pdfpolyMeasureAnnotation);
            }
            return result;
        }

        /// <summary>
        /// The box is kept when it is at least 1 unit wide or at least 1 unit high, so a flat drag
        /// still passes but a plain click does not. After the annotation is added, and only if it
        /// then has a page, an in-place multiline editor is laid over it so typing can start at
        /// once.
        /// </summary>
        private void AddFreeTextAnnotation(PDFPoint startPoint, PDFPoint endPoint)
        {
            Graphics.PDFRectangle annotationRectangle = new Graphics.PDFRectangle(startPoint, endPoint);
            if (annotationRectangle.Width >= 1.0 || annotationRectangle.Height >= 1.0)
            {
                GARSALIX.Components.EvmeLix.Annotations.PDFFreeTextAnnotation pdffreeTextAnnotation = new GARSALIX.Components.EvmeLix.Annotations.PDFFreeTextAnnotation();
                pdffreeTextAnnotation.AttachToPage(this.Page);
                pdffreeTextAnnotation.PDFRectangle = annotationRectangle;
                pdffreeTextAnnotation.Rotation = (PDFRotationMode)this.Page.Rotation;
                this.AddAnnotation(pdffreeTextAnnotation);
                if (pdffreeTextAnnotation.Page != null)
                {
                    FormFieldBindings.FreeTextFieldBinding field = new FormFieldBindings.FreeTextFieldBinding("FreeTextAnnotation", pdffreeTextAnnotation);
                    field.AttachCosObject(pdffreeTextAnnotation.GetAnnotationCosObject());
                    field.Multiline = true;
                    GARSALIX.Components.EvmeLix.Forms.PDFFieldWidget pdffieldWidget = new GARSALIX.Components.EvmeLix.Forms.PDFFieldWidget(pdffreeTextAnnotation.GetAnnotationCosObject());
                    pdffieldWidget.Rotation = (PDFRotationMode)this.Page.Rotation;
                    field.Widgets.Add(pdffieldWidget);
                    field.Widgets[1].AttachToPage(this.Page);
                    // The editor is sized for the current zoom: SetScaleFactor gets zoomValue as a
                    // fraction, so 150 percent gives 1.5, and its bounds are the annotation
                    // rectangle converted through the page at scrollOffset, the page the
                    // annotation was attached to.
                    InPlaceEditing.TextBoxFieldControl control = new InPlaceEditing.TextBoxFieldControl();
                    control.PageView = this;
                    control.SetFieldWidget(field.Widgets[1]);
                    control.Text = pdffreeTextAnnotation.Contents;
                    control.SetScaleFactor(this.zoomValue / 100.0);
                    control.Visible = true;
                    control.SetPageZoom(this.minimumZoom);
                    System.Drawing.Rectangle rectangle = this.ConvertPDFRectangleToScreenRectangle(pdffreeTextAnnotation.PDFRectangle);
                    control.Location = rectangle.Location;
                    control.Size = rectangle.Size;
                    // OnEditorFocusChanged removes and disposes this editor when it reports a
                    // focus change; activeFieldEditor is where IsWidgetSelected and
                    // UnloadPageViews find it.
                    control.AddFocusChanged(new System.EventHandler<InPlaceEditing.AnnotationEditorEventArgs>(this.OnEditorFocusChanged));
                    base.Controls.Add(control);
                    control.Focus();
                    this.activeFieldEditor = control;
                }
            }
        }

        /// <summary>
        /// Links run only in the PanAndScan, EditAnnotations and TextSelect modes; in any other
        /// mode a click on a link does nothing here.
        /// </summary>
        private void ExecuteLinkAnnotation(GARSALIX.Components.EvmeLix.Annotations.PDFLinkAnnotation linkAnnotation)
        {
            if (this.interactionMode == UserInteractiveWorkMode.PanAndScan || this.interactionMode == UserInteractiveWorkMode.EditAnnotations || this.interactionMode == UserInteractiveWorkMode.TextSelect)
            {
                // A GoTo action that carries only a destination name has it looked up in the
                // document's name tree on first use, and the result is stored on the action so
                // later clicks skip the lookup. A lookup that finds no page destination leaves
                // Destination null.
                if (linkAnnotation.Action != null && linkAnnotation.Action.Type == GARSALIX.Components.EvmeLix.Actions.PDFActionType.GoTo)
                {
                    if (linkAnnotation.Action.Type == GARSALIX.Components.EvmeLix.Actions.PDFActionType.GoTo)
                    {
                        GARSALIX.Components.EvmeLix.Actions.PDFGoToAction pdfgoToAction = linkAnnotation.Action as GARSALIX.Components.EvmeLix.Actions.PDFGoToAction;
                        if (pdfgoToAction.Destination == null)
                        {
                            pdfgoToAction.Destination = (App.Pdf.PdfNameTreeReader.FindDestination(this.document, pdfgoToAction.DestinationName) as PDFPageDestination);
                        }
                    }
                    if (linkAnnotation.Action.Type == GARSALIX.Components.EvmeLix.Actions.PDFActionType.RemoteGoTo)
                    {
                        GARSALIX.Components.EvmeLix.Actions.PDFRemoteGoToAction pdfremoteGoToAction = linkAnnotation.Action as GARSALIX.Components.EvmeLix.Actions.PDFRemoteGoToAction;
                        if (pdfremoteGoToAction.Destination == null)
                        {
                            pdfremoteGoToAction.Destination = (App.Pdf.PdfNameTreeReader.FindDestination(this.document, pdfremoteGoToAction.DestinationName) as PDFRemotePageDestination);
                        }
                    }
                }
                // Handlers of BeforeLinkExecute can set Cancel to stop the action;
                // AfterLinkExecute is then not raised either. A link without an action still
                // raises AfterLinkExecute when not cancelled.
                bool renderingCanceled = false;
                if (this.beforeLinkExecuteHandler != null)
                {
                    BeforeLinkExecuteEventArgs beforeLinkExecuteEventArgs = new BeforeLinkExecuteEventArgs(linkAnnotation);
                    this.beforeLinkExecuteHandler(this, beforeLinkExecuteEventArgs);
                    renderingCanceled = beforeLinkExecuteEventArgs.Cancel;
                }
                if (!renderingCanceled)
                {
                    if (linkAnnotation.Action != null)
                    {
                        linkAnnotation.Action.Execute(this.document, this);
                    }
                    if (this.afterLinkExecuteHandler != null)
                    {
                        AfterLinkExecuteEventArgs e = new AfterLinkExecuteEventArgs(linkAnnotation);
                        this.afterLinkExecuteHandler(this, e);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the same multiline in-place editor as AddFreeTextAnnotation, for an existing
        /// free-text annotation, but only in PanAndScan or EditAnnotations and only when neither
        /// LockedContents nor ReadOnly is set.
        /// </summary>
        private void BeginFreeTextEdit(GARSALIX.Components.EvmeLix.Annotations.PDFFreeTextAnnotation freeTextAnnotation)
        {
            if (this.interactionMode == UserInteractiveWorkMode.PanAndScan || this.interactionMode == UserInteractiveWorkMode.EditAnnotations)
            {
                if ((freeTextAnnotation.Flags & GARSALIX.Components.EvmeLix.Annotations.PDFAnnotationFlags.LockedContents) != GARSALIX.Components.EvmeLix.Annotations.PDFAnnotationFlags.LockedContents)
                {
                    if ((freeTextAnnotation.Flags & GARSALIX.Components.EvmeLix.Annotations.PDFAnnotationFlags.ReadOnly) != GARSALIX.Components.EvmeLix.Annotations.PDFAnnotationFlags.ReadOnly)
                    {
                        FormFieldBindings.FreeTextFieldBinding field = new FormFieldBindings.FreeTextFieldBinding("FreeTextAnnotation", freeTextAnnotation);
                        field.AttachCosObject(freeTextAnnotation.GetAnnotationCosObject());
                        field.Multiline = true;
                        // Unlike AddFreeTextAnnotation, the widget here is a RotatableFieldWidget
                        // and is attached to the annotation's own page.
                        FieldWidgets.RotatableFieldWidget widget = new FieldWidgets.RotatableFieldWidget(freeTextAnnotation.GetAnnotationCosObject());
                        field.Widgets.Add(widget);
                        widget.AttachToPage(freeTextAnnotation.Page);
                        InPlaceEditing.TextBoxFieldControl control = new InPlaceEditing.TextBoxFieldControl();
                        control.PageView = this;
                        control.SetFieldWidget(field.Widgets[1]);
                        control.Text = freeTextAnnotation.Contents;
                        control.SetScaleFactor(this.zoomValue / 100.0);
                        control.Visible = true;
                        control.SetPageZoom(this.minimumZoom);
                        // The page index is taken from the annotation's page rather than
                        // scrollOffset, so the editor lands over the annotation even when it sits
                        // on a page other than the current one.
                        int pageIndex = this.document.Pages.IndexOf(freeTextAnnotation.Page);
                        System.Drawing.Rectangle rectangle = this.ConvertPDFRectangleToScreenRectangle(pageIndex, freeTextAnnotation.PDFRectangle);
                        control.Location = rectangle.Location;
                        control.Size = rectangle.Size;
                        control.AddFocusChanged(new System.EventHandler<InPlaceEditing.AnnotationEditorEventArgs>(this.OnEditorFocusChanged));
                        base.Controls.Add(control);
                        control.Focus();
                        this.activeFieldEditor = control;
                    }
                }
            }
        }

        /// <summary>
        /// Builds one renderer per page and hooks its four events. It only appends, so it relies on
        /// pageAnnotationLists being empty, as UnloadPageViews leaves it. A document with no pages
        /// or no engine document loads nothing.
        /// </summary>
        internal void LoadPageViews()
        {
            if (this.document != null && this.document.GetEngineDocument() != null && this.document.PageCount > 0)
            {
                for (int i = 0; i < this.document.Pages.Count; i++)
                {
                    AnnotationEditing.PageRenderer renderer = new AnnotationEditing.PageRenderer(this.document.Pages[i], this);
                    renderer.Changed += new System.EventHandler<System.EventArgs>(this.OnPageViewChanged);
                    renderer.RenderStarting += new System.EventHandler<System.EventArgs>(this.OnPageRenderStarting);
                    renderer.Rendered += new System.EventHandler<System.EventArgs>(this.OnPageRendered);
                    renderer.ImageRendered += new System.EventHandler<System.EventArgs>(this.OnPageImageRendered);
                    this.pageAnnotationLists.Add(renderer);
                }
                // One search result slot per page, indexed like pageAnnotationLists; OnPaint reads
                // it by page index.
                this.searchResultCollections = new GARSALIX.Components.EvmeLix.Text.PDFSearchTextResultCollection[this.document.PageCount];
                // The view starts at the first page, scrolled to the top, and the scroll area is
                // sized before the renderers are placed, because GetPageBounds reads the cached
                // document size and the scroll position.
                this.scrollOffset = 0;
                this.AutoScrollPosition = new System.Drawing.Point(0, 0);
                this.SetScrollSize(this.CalculateDocumentSize());
                this.UpdatePageViews(AnnotationEditing.PageRenderer.UpdateKind.Rebuild);
                this.Refresh();
            }
        }

        /// <summary>
        /// Releases every renderer: for each, waits for its annotation work and cancels both
        /// renders before unhooking its events and disposing it. Any open field editor is then
        /// removed and disposed, and the sizes are zeroed so the empty view has no scroll area.
        /// </summary>
        internal void UnloadPageViews()
        {
            // pageState is the running tool; clearing it ends any drag in progress.
            this.pageState = null;
            this.lastHoveredPageIndex = -1;
            this.popupHideTimer.Stop();
            for (int i = 0; i < this.pageAnnotationLists.Count; i++)
            {
                AnnotationEditing.PageRenderer renderer = this.pageAnnotationLists[i];
                renderer.WaitForAnnotations();
                renderer.CancelImageRender();
                renderer.CancelContentRender();
                renderer.Changed -= new System.EventHandler<System.EventArgs>(this.OnPageViewChanged);
                renderer.RenderStarting -= new System.EventHandler<System.EventArgs>(this.OnPageRenderStarting);
                renderer.Rendered -= new System.EventHandler<System.EventArgs>(this.OnPageRendered);
                renderer.ImageRendered -= new System.EventHandler<System.EventArgs>(this.OnPageImageRendered);
                renderer.Dispose();
            }
            if (this.activeFieldEditor != null)
            {
                System.Windows.Forms.Control editorControl = this.activeFieldEditor as System.Windows.Forms.Control;
                base.Controls.Remove(editorControl);
                editorControl.Dispose();
                this.activeFieldEditor = null;
            }
            this.pageAnnotationLists.Clear();
            // Zeroing pageSize makes the next CalculateDocumentSize recompute from scratch.
            this.pageSize = new System.Drawing.Size(0, 0);
            this.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.Refresh();
        }

        /// <summary>
        /// Returns the index of the page under a client point, or -1; points on an edge count as
        /// inside. In single-page layout only the current page is tested. Otherwise pages are
        /// tested in order, pages whose renderer has no back buffer are skipped, and with
        /// includeAnnotations an annotation view that reaches outside its page rectangle still
        /// claims the point for that page.
        /// </summary>
        private int GetPageAtPoint(System.Drawing.Point point, bool includeAnnotations)
        {
            int result = -1;
            if (this.GetPageDisplayLayout() == PDFPageDisplayLayout.SinglePage)
            {
                if (this.scrollOffset < this.pageAnnotationLists.Count)
                {
                    AnnotationEditing.PageRenderer renderer = this.pageAnnotationLists[this.scrollOffset];
                    System.Drawing.Point location = renderer.GetViewLocation();
                    System.Drawing.Size size = renderer.GetViewSize();
                    if (location.X <= point.X && location.Y <= point.Y && point.X <= location.X + size.Width && point.Y <= location.Y + size.Height)
                    {
                        result = this.scrollOffset;
                    }
                }
            }
            else
            {
                for (int i = 0; i < this.pageAnnotationLists.Count; i++)
                {
                    AnnotationEditing.PageRenderer renderer = this.pageAnnotationLists[i];
                    if (renderer.GetBackBuffer() == null)
                    {
                        continue;
                    }
                    System.Drawing.Point location = renderer.GetViewLocation();
                    System.Drawing.Size size = renderer.GetViewSize();
                    if (location.X <= point.X && location.Y <= point.Y && point.X <= location.X + size.Width && point.Y <= location.Y + size.Height)
                    {
                        result = i;
                        break;
                    }
                    if (includeAnnotations)
                    {
                        bool found = false;
                        System.Collections.Generic.List<AnnotationEditing.AnnotationEditor> views = renderer.GetAnnotationViews();
                        for (int j = 0; j < views.Count; j++)
                        {
                            // Annotation view locations are relative to their page, so the page's
                            // client location is added first. Example: a page at (20, 30) and a
                            // view at (5, 40) give (25, 70).
                            System.Drawing.Point viewLocation = new System.Drawing.Point(location.X + views[j].GetLocation().X, location.Y + views[j].GetLocation().Y);
                            System.Drawing.Size viewSize = views[j].GetSize();
                            if (viewLocation.X <= point.X && viewLocation.Y <= point.Y && point.X <= viewLocation.X + viewSize.Width && point.Y <= viewLocation.Y + viewSize.Height)
                            {
                                found = true;
                                break;
                            }
                        }
                        if (found)
                        {
                            result = i;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Never lets locked links through; HitTestAnnotations does the work.
        /// </summary>
        private AnnotationEditing.AnnotationEditor GetAnnotationAtPoint(int pageIndex, System.Drawing.Point point, bool onlyInteractive)
        {
            return this.HitTestAnnotations(pageIndex, point, onlyInteractive, false);
        }

        /// <summary>
        /// Returns null when annotations are hidden. Otherwise it makes two passes over the views
        /// whose boxes contain the point. A hit free-text annotation wins first, taken from the end
        /// of the list; with onlyInteractive it must not be Hidden, NoView, ReadOnly or Locked.
        /// Failing that, the last-listed annotation whose own HitTest accepts the PDF point is
        /// returned, filtered by the same flags and excluding popups when onlyInteractive, with
        /// locked links let through by includeLockedLinks.
        /// </summary>
        private AnnotationEditing.AnnotationEditor HitTestAnnotations(int pageIndex, System.Drawing.Point point, bool onlyInteractive, bool includeLockedLinks)
        {
            if (!this.ShowAnnotations)
            {
                return null;
            }
            System.Collections.Generic.List<AnnotationEditing.AnnotationEditor> hits = new System.Collections.Generic.List<AnnotationEditing.AnnotationEditor>();
            AnnotationEditing.PageRenderer renderer = this.pageAnnotationLists[pageIndex];
            System.Collections.Generic.List<AnnotationEditing.AnnotationEditor> views = renderer.GetAnnotationViews();
            // Walking backwards while inserting at the front keeps hits in the views' own order,
            // so the later loops, which run from the end, meet the last-listed view first.
            for (int i = views.Count - 1; i >= 0; i--)
            {
                System.Drawing.Point pageLocation = renderer.GetViewLocation();
                System.Drawing.Point viewLocation = new System.Drawing.Point(pageLocation.X + views[i].GetLocation().X, pageLocation.Y + views[i].GetLocation().Y);
                if (viewLocation.X <= point.X && viewLocation.Y <= point.Y && point.X <= viewLocation.X + views[i].GetSize().Width && point.Y <= viewLocation.Y + views[i].GetSize().Height)
                {
                    hits.Insert(0, views[i]);
                }
            }
            for (int i = hits.Count - 1; i >= 0; i--)
            {
                GARSALIX.Components.EvmeLix.Annotations.PDFFreeTextAnnotation freeTextAnnotation = hits[i].Annotation as GARSALIX.Components.EvmeLix.Annotations.PDFFreeTextAnnotation;
                if (freeTextAnnotation != null && onlyInteractive)
                {
                    GARSALIX.Components.EvmeLix.Annotations.PDFAnnotationFlags flags = freeTextAnnotation.Flags;
                    if ((flags & GARSALIX.Components.EvmeLix.Annotations.PDFAnnotationFlags.Hidden) == GARSALIX.Components.EvmeLix.Annotations.PDFAnnotationFlags.Hidden ||
                        (flags & GARSALIX.Components.EvmeLix.Annotations.PDFAnnotationFlags.NoView) == GARSALIX.Components.EvmeLix.Annotations.PDFAnnotationFlags.NoView ||
                        (flags & GARSALIX.Components.EvmeLix.Annotations.PDFAnnotationFlags.ReadOnly) == GARSALIX.Components.EvmeLix.Annotations.PDFAnnotationFlags.ReadOnly ||
                        (flags & GARSALIX.Components.EvmeLix.Annotations.PDFAnnotationFlags.Locked) == GARSALIX.Components.EvmeLix.Annotations.PDFAnnotationFlags.Locked)
                    {
                        freeTextAnnotation = null;
                    }
                }
                if (freeTextAnnotation != null)
                {
                    return hits[i];
                }
            }
            // The box test above is coarse; converting to a PDF point lets each annotation test
            // its own shape.
            PDFPoint pdfPoint = renderer.ToPdfPoint(point);
            for (int i = hits.Count - 1; i >= 0; i--)
            {
                GARSALIX.Components.EvmeLix.Annotations.PDFAnnotation annotation = hits[i].Annotation;
                GARSALIX.Components.EvmeLix.Annotations.PDFAnnotationFlags flags = annotation.Flags;
                bool interactive =
                    (flags & GARSALIX.Components.EvmeLix.Annotations.PDFAnnotationFlags.Hidden) != GARSALIX.Components.EvmeLix.Annotations.PDFAnnotationFlags.Hidden &&
                    (flags & GARSALIX.Components.EvmeLix.Annotations.PDFAnnotationFlags.NoView) != GARSALIX.Components.EvmeLix.Annotations.PDFAnnotationFlags.NoView &&
                    (flags & GARSALIX.Components.EvmeLix.Annotations.PDFAnnotationFlags.ReadOnly) != GARSALIX.Components.EvmeLix.Annotations.PDFAnnotationFlags.ReadOnly &&
                    (flags & GARSALIX.Components.EvmeLix.Annotations.PDFAnnotationFlags.Locked) != GARSALIX.Components.EvmeLix.Annotations.PDFAnnotationFlags.Locked &&
                    annotation.Type != GARSALIX.Components.EvmeLix.Annotations.PDFAnnotationType.Popup;
                bool lockedLink = includeLockedLinks &&
                    (flags & GARSALIX.Components.EvmeLix.Annotations.PDFAnnotationFlags.Locked) == GARSALIX.Components.EvmeLix.Annotations.PDFAnnotationFlags.Locked &&
                    annotation.Type == GARSALIX.Components.EvmeLix.Annotations.PDFAnnotationType.Link;
                if ((!onlyInteractive || interactive || lockedLink) && annotation.HitTest(pdfPoint.X, pdfPoint.Y))
                {
                    return hits[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Keeps pageAnnotationLists aligned with the document's pages, index for index, for each
        /// kind of change the collection reports.
        /// </summary>
        internal void OnPagesChanged(object sender, PDFCollectionChangedEventArgs<PDFPage> e)
        {
            if (e.ChangeType == ChangeType.Add || e.ChangeType == ChangeType.Insert)
            {
                // A new or inserted page gets its renderer at the same position. Search results
                // are dropped because their per-page slots would no longer line up, and the cached
                // size is cleared so the scroll area includes the new page.
                AnnotationEditing.PageRenderer renderer = new AnnotationEditing.PageRenderer(e.NewItem, this);
                renderer.Changed += new System.EventHandler<System.EventArgs>(this.OnPageViewChanged);
                renderer.RenderStarting += new System.EventHandler<System.EventArgs>(this.OnPageRenderStarting);
                renderer.Rendered += new System.EventHandler<System.EventArgs>(this.OnPageRendered);
                renderer.ImageRendered += new System.EventHandler<System.EventArgs>(this.OnPageImageRendered);
                this.pageAnnotationLists.Insert(e.Position, renderer);
                if (this.searchResultCollections != null)
                {
                    this.searchResultCollections = null;
                }
                this.pageSize = default(System.Drawing.Size);
                this.SetScrollSize(this.CalculateDocumentSize());
                this.pageAnnotationLists[e.Position].SetUsingCachedBitmap(false);
            }
            // A rotation can swap a page's width and height, so in a fit mode the zoom is
            // recomputed from the page size converted from points to pixels at 96 per 72 and
            // rounded to whole pixels: 612 by 792 points becomes 816 by 1056. zoomValue is written
            // directly, so ZoomChanged is not raised here.
            if (e.ChangeType == ChangeType.ItemUpdate && e.ChangedProperty.StartsWith("Rotation"))
            {
                int.Parse(e.ChangedProperty.Substring(9));
                if (this.zoomMode != PDFZoomMode.Custom)
                {
                    PDFSize size = this.document.GetEngineDocument().GetPageSize(this.document.Pages.IndexOf(e.OldItem));
                    double width = (int)(size.Width * 96.0 / 72.0 + 0.5);
                    double height = (int)(size.Height * 96.0 / 72.0 + 0.5);
                    double horizontalScale = (this.ClientRectangle.Width - 2 * this.firstVisiblePage) / width;
                    double verticalScale = (this.ClientRectangle.Height - 2 * this.cachedPageCount) / height;
                    if (this.zoomMode == PDFZoomMode.FitWidth)
                    {
                        this.zoomValue = horizontalScale * 100.0;
                    }
                    if (this.zoomMode == PDFZoomMode.FitHeight)
                    {
                        this.zoomValue = verticalScale * 100.0;
                    }
                    if (this.zoomMode == PDFZoomMode.FitVisible)
                    {
                        this.zoomValue = System.Math.Min(horizontalScale, verticalScale) * 100.0;
                    }
                }
                // Fit mode or not, the size cache, the scroll area and the rotated page's cached
                // bitmap use are reset and every renderer is rebuilt.
                this.pageSize = default(System.Drawing.Size);
                this.SetScrollSize(this.CalculateDocumentSize());
                this.pageAnnotationLists[e.Position].SetUsingCachedBitmap(false);
                this.UpdatePageViews(AnnotationEditing.PageRenderer.UpdateKind.Rebuild);
            }
            // The page's new index is read from the document list and its old index from
            // e.Position; the renderer is moved to match.
            if (e.ChangeType == ChangeType.Move)
            {
                int newIndex = this.document.Pages.IndexOf(e.OldItem);
                int oldIndex = e.Position;
                AnnotationEditing.PageRenderer renderer = this.pageAnnotationLists[oldIndex];
                this.pageAnnotationLists.RemoveAt(oldIndex);
                this.pageAnnotationLists.Insert(newIndex, renderer);
                this.UpdatePageViews(AnnotationEditing.PageRenderer.UpdateKind.Rebuild);
            }
            // After a removal the renderer is disposed and the current page kept, clamped to the
            // new last page. Example: with five pages, removing current page 4 leaves PageCount 4,
            // so page 3 is shown.
            if (e.ChangeType == ChangeType.Remove)
            {
                AnnotationEditing.PageRenderer renderer = this.pageAnnotationLists[e.Position];
                renderer.Dispose();
                this.pageAnnotationLists.RemoveAt(e.Position);
                int pageNumber = this.PageNumber;
                if (this.PageNumber == e.Position)
                {
                    if (this.PageNumber == this.Document.PageCount)
                    {
                        pageNumber = this.Document.PageCount - 1;
                    }
                }
                else if (this.PageNumber >= this.Document.PageCount)
                {
                    pageNumber = this.Document.PageCount - 1;
                }
                this.scrollOffset = pageNumber;
                this.pageSize = default(System.Drawing.Size);
                this.SetScrollSize(this.CalculateDocumentSize());
                this.UpdatePageViews(AnnotationEditing.PageRenderer.UpdateKind.Rebuild);
                // Zeroing scrollOffset before ShowPage makes ShowPage see a change for any page
                // but 0, so PageNumberChanged is raised unless the page kept is 0.
                this.scrollOffset = 0;
                this.ShowPage(pageNumber);
            }
        }
        #region Members both halves use
        /// <summary>
        /// The document shown. Setting it unloads the previous document's pages, keeps this view
        /// in the new document's PDFPageViews and loads its pages.
        /// </summary>
        public PDFDocument Document
        {
            get { return this.document; }
            set
            {
                // Setting the same document again does nothing, so its pages are not reloaded.
                if (this.document == value)
                {
                    return;
                }
                PDFDocument previous = this.document;
                if (previous != null && previous.PDFPageViews.Contains(this))
                {
                    // Removing the view from the old collection sets Document back to null.
                    previous.PDFPageViews.Remove(this);
                }
                else
                {
                    // When the view is not in the old document's collection, it unloads its own
                    // pages here instead.
                    this.UnloadPageViews();
                    this.document = null;
                }
                this.document = value;
                if (value != null)
                {
                    // Adding only when missing keeps this view once in the new document's
                    // PDFPageViews.
                    if (!value.PDFPageViews.Contains(this))
                    {
                        value.PDFPageViews.Add(this);
                    }
                    this.LoadPageViews();
                }
            }
        }

        /// <summary>
        /// The index of the page shown (0 is the first page); setting it shows that page.
        /// </summary>
        public int PageNumber
        {
            // scrollOffset is the page index; in continuous layout OnViewScrolled moves it to the
            // page at the middle of the view as the user scrolls.
            get { return this.scrollOffset; }
            set { this.ShowPage(value); }
        }

        /// <summary>
        /// These default colours and widths are plain fields read when annotations are created;
        /// nothing is redrawn when they change.
        /// </summary>
        public System.Drawing.Color DefaultRectangleAnnotationBorderColor
        {
            get { return this.lineColor; }
            set { this.lineColor = value; }
        }

        public System.Drawing.Color DefaultRectangleAnnotationInteriorColor
        {
            get { return this.interiorColor; }
            set { this.interiorColor = value; }
        }

        public double DefaultRectangleAnnotationBorderWidth
        {
            get { return this.lineBorderWidth; }
            set { this.lineBorderWidth = value; }
        }

        public System.Drawing.Color DefaultEllipseAnnotationBorderColor
        {
            get { return this.ellipseBorderColor; }
            set { this.ellipseBorderColor = value; }
        }

        public System.Drawing.Color DefaultEllipseAnnotationInteriorColor
        {
            get { return this.ellipseInteriorColor; }
            set { this.ellipseInteriorColor = value; }
        }

        public double DefaultEllipseAnnotationBorderWidth
        {
            get { return this.ellipseBorderWidth; }
            set { this.ellipseBorderWidth = value; }
        }

        /// <summary>
        /// The colour new highlight annotations get (yellow unless set).
        /// </summary>
        public System.Drawing.Color DefaultHighlightAnnotationColor
        {
            get { return this.rectangleInteriorColor; }
            set { this.rectangleInteriorColor = value; }
        }

        /// <summary>
        /// The zoom in percent (100 shows a page at its printed size). Setting it keeps the
        /// current page in view and sets the zoom mode to Custom.
        /// </summary>
        public double Zoom
        {
            get { return this.zoomValue; }
            set
            {
                // The field is set directly rather than through ZoomMode, so leaving a fit mode
                // this way does not raise ZoomModeChanged.
                this.zoomMode = PDFZoomMode.Custom;
                this.SetZoom(value);
            }
        }

        /// <summary>
        /// Fit modes recompute the zoom from the client size whenever it changes.
        /// </summary>
        public PDFZoomMode ZoomMode
        {
            get { return this.zoomMode; }
            set
            {
                // Switching to Custom keeps the current zoom, because ApplyZoomMode returns at
                // once for Custom.
                if (this.zoomMode == value)
                {
                    return;
                }
                this.zoomMode = value;
                this.ApplyZoomMode();
                if (this.layoutChangedHandler != null)
                {
                    this.layoutChangedHandler(this, System.EventArgs.Empty);
                }
            }
        }

        public UserInteractiveWorkMode WorkMode
        {
            get { return this.interactionMode; }
            set
            {
                if (this.interactionMode == value)
                {
                    return;
                }
                this.interactionMode = value;
                if (this.documentLoadedHandler != null)
                {
                    this.documentLoadedHandler(this, System.EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Large images are drawn at screen resolution instead of their own.
        /// </summary>
        public bool DownscaleLargeImages { get; set; }

        /// <summary>
        /// When false, zooming out stretches the page image already rendered instead of rendering it again.
        /// </summary>
        public bool RenderPageOnZoomOut { get; set; }

        /// <summary>
        /// When true, the parsed content of pages scrolled out of view is kept.
        /// </summary>
        public bool CacheRenderedPages { get; set; }

        /// <summary>
        /// When false, a held key types its character only once in a form field.
        /// </summary>
        public bool EnableRepeatedKeys { get; set; }

        // The field editor placed over a widget or free-text annotation (one at a time).
        private InPlaceEditing.IFieldWidgetHolder activeFieldEditor;

        /// <summary>
        /// A zoom of zero or less is ignored. Without a document a positive zoom is only stored and
        /// is used when pages load. Otherwise the size cache is cleared, the scroll area and every
        /// renderer are rebuilt at the new zoom, and the page that was current is shown again so it
        /// stays in view.
        /// </summary>
        private void SetZoom(double zoom)
        {
            if (zoom <= 0.0 || this.document == null)
            {
                this.zoomValue = zoom > 0.0 ? zoom : this.zoomValue;
                return;
            }
            int page = this.scrollOffset;
            this.zoomValue = zoom;
            this.pageSize = default(System.Drawing.Size);
            this.SetScrollSize(this.CalculateDocumentSize());
            this.UpdatePageViews(AnnotationEditing.PageRenderer.UpdateKind.Rebuild);
            this.ShowPage(page);
            if (this.zoomChangedHandler != null)
            {
                this.zoomChangedHandler(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Turns the fit mode into a zoom percentage from the current page's pixel size at 100
        /// percent. Example: a page 816 pixels wide and a client width that leaves 816 pixels after
        /// the spacings give 1.0, so FitWidth sets 100 percent; FitVisible takes the smaller of the
        /// two scales so the whole page fits.
        /// </summary>
        private void ApplyZoomMode()
        {
            if (this.zoomMode == PDFZoomMode.Custom || this.document == null || this.pageAnnotationLists.Count == 0)
            {
                return;
            }
            // scrollOffset is clamped because it can point past the list after pages change.
            int page = System.Math.Max(0, System.Math.Min(this.scrollOffset, this.pageAnnotationLists.Count - 1));
            // The page size in pixels at 100%; the scroll bar the fit leaves room for is taken off.
            System.Drawing.Size size = this.pageAnnotationLists[page].GetPixelSize(this.minimumZoom, this.maximumZoom, 100.0);
            double horizontalScale = (this.ClientSize.Width - this.horizontalPageSpacing - 2 * this.verticalPageSpacing) / (double)size.Width;
            double verticalScale = (this.ClientSize.Height - 2 * this.verticalPageSpacing) / (double)size.Height;
            double zoom = this.zoomMode == PDFZoomMode.FitWidth ? horizontalScale : (this.zoomMode == PDFZoomMode.FitHeight ? verticalScale : System.Math.Min(horizontalScale, verticalScale));
            // A client too small for the spacings gives a non-positive scale, which is skipped so
            // the zoom never drops to zero or below.
            if (zoom > 0.0)
            {
                this.SetZoom(zoom * 100.0);
            }
        }

        /// <summary>
        /// The size of the scrolled area: the widest page and, page under page, all of them (only the
        /// current one in single-page layout), with verticalPageSpacing around each.
        /// </summary>
        private System.Drawing.Size CalculateDocumentSize()
        {
            // pageSize caches the result; every caller that changes zoom, pages or the current
            // page in single-page layout resets it to default first. Example with spacing 10 and
            // pages of 700 by 1000 and 600 by 800: width 700 + 20 = 720, height 10 + 1010 + 810 =
            // 1830.
            if (this.pageSize.IsEmpty)
            {
                int width = 0;
                int height = this.verticalPageSpacing;
                for (int i = 0; i < this.pageAnnotationLists.Count; i++)
                {
                    if (this.GetPageDisplayLayout() == PDFPageDisplayLayout.SinglePage && i != this.scrollOffset)
                    {
                        continue;
                    }
                    System.Drawing.Size size = this.pageAnnotationLists[i].GetPixelSize(this.minimumZoom, this.maximumZoom, this.zoomValue);
                    width = System.Math.Max(width, size.Width);
                    height += size.Height + this.verticalPageSpacing;
                }
                this.pageSize = new System.Drawing.Size(width + 2 * this.verticalPageSpacing, height);
            }
            return this.pageSize;
        }

        private void SetScrollSize(System.Drawing.Size size)
        {
            this.AutoScrollMinSize = size;
        }

        /// <summary>
        /// Where page pageIndex stands in client coordinates (centred in the scrolled width).
        /// </summary>
        private System.Drawing.Rectangle GetPageBounds(int pageIndex)
        {
            // y is the page's top within the whole scrolled area: the first spacing plus, in
            // continuous layout, each earlier page's height and spacing. Single-page layout puts
            // its only page at the first spacing.
            System.Drawing.Size documentSize = this.CalculateDocumentSize();
            int y = this.verticalPageSpacing;
            if (this.GetPageDisplayLayout() != PDFPageDisplayLayout.SinglePage)
            {
                for (int i = 0; i < pageIndex; i++)
                {
                    y += this.pageAnnotationLists[i].GetPixelSize(this.minimumZoom, this.maximumZoom, this.zoomValue).Height + this.verticalPageSpacing;
                }
            }
            System.Drawing.Size size = this.pageAnnotationLists[pageIndex].GetPixelSize(this.minimumZoom, this.maximumZoom, this.zoomValue);
            // When the client is wider than the document, pages are centred in the client width
            // instead. AutoScrollPosition is zero or negative, so adding it moves the page up and
            // left as the view scrolls. Example: width 720, a page 600 wide and no scroll give x
            // 60.
            int width = System.Math.Max(documentSize.Width, this.ClientSize.Width);
            return new System.Drawing.Rectangle(this.AutoScrollPosition.X + (width - size.Width) / 2, this.AutoScrollPosition.Y + y, size.Width, size.Height);
        }

        /// <summary>
        /// Places every page renderer and gives it its visible part; a page that comes into view
        /// without an image is rebuilt even on a shift.
        /// </summary>
        private void UpdatePageViews(AnnotationEditing.PageRenderer.UpdateKind kind)
        {
            // Every renderer is updated, visible or not; an empty visible rectangle tells it it is
            // out of view. The single Invalidate at the end repaints once for all pages.
            for (int i = 0; i < this.pageAnnotationLists.Count; i++)
            {
                AnnotationEditing.PageRenderer renderer = this.pageAnnotationLists[i];
                System.Drawing.Rectangle bounds = this.GetPageBounds(i);
                System.Drawing.Rectangle visible = System.Drawing.Rectangle.Intersect(bounds, this.ClientRectangle);
                if (this.GetPageDisplayLayout() == PDFPageDisplayLayout.SinglePage && i != this.scrollOffset)
                {
                    visible = System.Drawing.Rectangle.Empty;
                }
                AnnotationEditing.PageRenderer.UpdateKind pageKind = kind;
                // A shift only moves what is already rendered, so a page that comes into view
                // without a back buffer is rebuilt instead.
                if (kind == AnnotationEditing.PageRenderer.UpdateKind.Shift && renderer.GetBackBuffer() == null && !visible.IsEmpty)
                {
                    pageKind = AnnotationEditing.PageRenderer.UpdateKind.Rebuild;
                }
                renderer.UpdateView(bounds, visible, this.minimumZoom, this.maximumZoom, this.zoomValue, pageKind);
            }
            this.Invalidate();
        }

        /// <summary>
        /// Shows page pageIndex (0-based; out-of-range values are clamped) at the top of the view.
        /// </summary>
        private void ShowPage(int pageIndex)
        {
            if (this.document == null || this.pageAnnotationLists.Count == 0)
            {
                return;
            }
            // Example: with 10 pages, -3 becomes 0 and 12 becomes 9.
            pageIndex = System.Math.Max(0, System.Math.Min(pageIndex, this.pageAnnotationLists.Count - 1));
            bool changed = pageIndex != this.scrollOffset;
            // Single-page layout swaps the page: the scroll area is resized to that page alone and
            // scrolled to its top, keeping the horizontal position. The AutoScrollPosition setter
            // takes positive offsets while the getter returns negative ones, hence the negation.
            if (this.GetPageDisplayLayout() == PDFPageDisplayLayout.SinglePage)
            {
                this.scrollOffset = pageIndex;
                this.pageSize = default(System.Drawing.Size);
                this.SetScrollSize(this.CalculateDocumentSize());
                this.AutoScrollPosition = new System.Drawing.Point(-this.AutoScrollPosition.X, 0);
                this.UpdatePageViews(AnnotationEditing.PageRenderer.UpdateKind.Rebuild);
            }
            else
            {
                // Continuous layout scrolls so the gap above the page sits at the top of the view.
                // bounds.Y already includes the current scroll, so subtracting
                // AutoScrollPosition.Y gives the page's absolute offset.
                System.Drawing.Rectangle bounds = this.GetPageBounds(pageIndex);
                this.AutoScrollPosition = new System.Drawing.Point(-this.AutoScrollPosition.X, bounds.Y - this.AutoScrollPosition.Y - this.verticalPageSpacing);
                this.scrollOffset = pageIndex;
                this.UpdatePageViews(AnnotationEditing.PageRenderer.UpdateKind.Shift);
            }
            if (changed && this.pageLoadedHandler != null)
            {
                this.pageLoadedHandler(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Shows page pageIndex scrolled so that the given point of it (PDF coordinates) is at the
        /// top left of the view.
        /// </summary>
        internal void EnsurePageVisible(int pageIndex, PDFPoint point)
        {
            // ShowPage runs first so the renderers are placed for the new scroll before
            // ToDisplayPoint is asked for the point's client position; the point's absolute
            // position, client position plus scroll, then becomes the new scroll position.
            this.ShowPage(pageIndex);
            // ShowPage clamps an out-of-range index, but no point is converted for one.
            if (pageIndex < 0 || pageIndex >= this.pageAnnotationLists.Count)
            {
                return;
            }
            System.Drawing.Point screenPoint = this.ConvertPDFPointToScreenPoint(pageIndex, point);
            this.AutoScrollPosition = new System.Drawing.Point(screenPoint.X - this.AutoScrollPosition.X, screenPoint.Y - this.AutoScrollPosition.Y);
            this.UpdatePageViews(AnnotationEditing.PageRenderer.UpdateKind.Shift);
        }

        /// <summary>
        /// Zooms to zoom percent, keeping the given point of page pageIndex (PDF coordinates) at the
        /// client location.
        /// </summary>
        private void ZoomAt(int pageIndex, PDFPoint point, System.Drawing.Point location, double zoom)
        {
            // The Zoom setter rebuilds the layout and switches to Custom. The point's new client
            // position minus the wanted location is how much further the view must scroll, so the
            // point ends up back under the mouse.
            this.Zoom = zoom;
            System.Drawing.Point screenPoint = this.ConvertPDFPointToScreenPoint(pageIndex, point);
            this.AutoScrollPosition = new System.Drawing.Point(screenPoint.X - location.X - this.AutoScrollPosition.X, screenPoint.Y - location.Y - this.AutoScrollPosition.Y);
            this.UpdatePageViews(AnnotationEditing.PageRenderer.UpdateKind.Shift);
        }

        /// <summary>
        /// Zooms so that the rectangle (PDF coordinates) of page pageIndex fills the view, and shows it.
        /// </summary>
        internal void ZoomToPDFRectangle(int pageIndex, Graphics.PDFRectangle rectangle)
        {
            // A rectangle with no width or height would divide by zero below, so it is ignored.
            if (rectangle.Width <= 0.0 || rectangle.Height <= 0.0)
            {
                return;
            }
            // 72 points per inch and the DPI pair turn the rectangle into pixels at 100 percent,
            // and the client size over that is the scale. Example: a client 960 pixels wide, a
            // rectangle 144 points wide and 96 DPI give 5, so 500 percent if the height allows.
            double horizontalScale = this.ClientSize.Width * 72.0 / (rectangle.Width * this.minimumZoom);
            double verticalScale = this.ClientSize.Height * 72.0 / (rectangle.Height * this.maximumZoom);
            // scrollOffset is set before Zoom so the page SetZoom shows again is the target page.
            this.scrollOffset = pageIndex;
            this.Zoom = System.Math.Min(horizontalScale, verticalScale) * 100.0;
            // The rectangle's upper-left corner, LLX and URY, is scrolled to the top left of the
            // view.
            this.EnsurePageVisible(pageIndex, new PDFPoint(rectangle.LLX, rectangle.URY));
        }

        /// <summary>
        /// Uses the renderer's placement from the last UpdatePageViews, so a point converted before
        /// the layout is rebuilt maps through the old placement.
        /// </summary>
        internal System.Drawing.Point ConvertPDFPointToScreenPoint(int pageIndex, PDFPoint point)
        {
            return this.pageAnnotationLists[pageIndex].ToDisplayPoint(point);
        }

        internal System.Drawing.Rectangle ConvertPDFRectangleToScreenRectangle(Graphics.PDFRectangle rectangle)
        {
            return this.ConvertPDFRectangleToScreenRectangle(this.scrollOffset, rectangle);
        }

        internal System.Drawing.Rectangle ConvertPDFRectangleToScreenRectangle(int pageIndex, Graphics.PDFRectangle rectangle)
        {
            // The two converted corners can come out swapped, top and bottom because screen y
            // grows downwards and left and right on rotated pages; Min and Max rebuild a proper
            // rectangle. Example: (10, 500) and (143, 367) give left 10, top 367, right 143,
            // bottom 500.
            System.Drawing.Point first = this.ConvertPDFPointToScreenPoint(pageIndex, new PDFPoint(rectangle.LLX, rectangle.LLY));
            System.Drawing.Point second = this.ConvertPDFPointToScreenPoint(pageIndex, new PDFPoint(rectangle.URX, rectangle.URY));
            return System.Drawing.Rectangle.FromLTRB(System.Math.Min(first.X, second.X), System.Math.Min(first.Y, second.Y), System.Math.Max(first.X, second.X), System.Math.Max(first.Y, second.Y));
        }

        /// <summary>
        /// Whether the widget is the one being edited (field editors act on keys only then).
        /// </summary>
        internal bool IsWidgetSelected(GARSALIX.Components.EvmeLix.Forms.PDFFieldWidget widget)
        {
            // Compares by reference; false whenever no editor is open.
            return widget != null && this.activeFieldEditor != null && this.activeFieldEditor.FieldWidget == widget;
        }

        // The editor lost focus or finished (it has written its text to the field on each key): it is removed.
        private void OnEditorFocusChanged(object sender, InPlaceEditing.AnnotationEditorEventArgs e)
        {
            // Events from an editor that is no longer the active one are ignored. The field is
            // cleared at once, but removal and disposal are queued with BeginInvoke so the
            // editor's own event handling returns before it is disposed; all pages are then
            // rebuilt.
            System.Windows.Forms.Control editor = sender as System.Windows.Forms.Control;
            if (editor == null || !object.ReferenceEquals(editor, this.activeFieldEditor))
            {
                return;
            }
            this.activeFieldEditor = null;
            this.BeginInvoke(new System.Windows.Forms.MethodInvoker(delegate
            {
                base.Controls.Remove(editor);
                editor.Dispose();
                this.UpdatePageViews(AnnotationEditing.PageRenderer.UpdateKind.Rebuild);
            }));
        }

        private void popupDelayTimer_Tick(object sender, System.EventArgs e)
        {
            this.popupDelayTimer.Stop();
            // The tool tip is shown at the mouse position read when the timer fires, not where the
            // hover started.
            GARSALIX.Components.EvmeLix.Annotations.PDFAnnotation annotation = this.popupToolTip.Tag as GARSALIX.Components.EvmeLix.Annotations.PDFAnnotation;
            if (annotation != null)
            {
                this.ShowAnnotationToolTip(annotation, this.PointToClient(System.Windows.Forms.Control.MousePosition));
            }
        }

        private void popupHideTimer_Tick(object sender, System.EventArgs e)
        {
            this.popupHideTimer.Stop();
            this.HideAnnotationToolTip();
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // Opaque skips the background paint, so the whole client area is cleared here first.
            e.Graphics.Clear(this.BackColor);
            for (int i = 0; i < this.pageAnnotationLists.Count; i++)
            {
                // searchResultCollections can be null, as after a page insert, or shorter than the
                // page list; the page then gets no results. The text selection goes only to the
                // renderer of the page it belongs to.
                GARSALIX.Components.EvmeLix.Text.PDFSearchTextResultCollection results = this.searchResultCollections != null && i < this.searchResultCollections.Length ? this.searchResultCollections[i] : null;
                this.pageAnnotationLists[i].DrawPage(e.Graphics, this.ClientSize, 2, 2, System.Drawing.Color.Black, this.showAnnotationsValue, this.selectedAnnotationWrapper, this.fieldHighlightColor, this.namedColors, this.fieldFocusColor, this.textSelection != null && this.textSelection.Page == this.pageAnnotationLists[i].Page ? this.textSelection : null, this.selectionColor, this.hoverColor, results, this.searchResultColors, -1, -1, this.interactionMode);
            }
            // The running tool draws last, over all pages.
            if (this.pageState != null)
            {
                this.pageState.Draw(e.Graphics);
            }
            base.OnPaint(e);
        }

        protected override void OnScroll(System.Windows.Forms.ScrollEventArgs se)
        {
            // The base class scrolls first; then the renderers are moved and the current page
            // recomputed.
            base.OnScroll(se);
            this.OnViewScrolled();
        }

        protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            this.OnViewScrolled();
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            // In a fit mode a resize changes the zoom, which rebuilds everything; with a custom
            // zoom the pages only shift to the new client size.
            if (this.zoomMode != PDFZoomMode.Custom)
            {
                this.ApplyZoomMode();
            }
            else
            {
                this.UpdatePageViews(AnnotationEditing.PageRenderer.UpdateKind.Shift);
            }
        }

        // After scrolling in a continuous layout, the current page is the one at the middle of the view.
        private void OnViewScrolled()
        {
            this.UpdatePageViews(AnnotationEditing.PageRenderer.UpdateKind.Shift);
            if (this.GetPageDisplayLayout() == PDFPageDisplayLayout.SinglePage)
            {
                return;
            }
            // The current page becomes the first whose bottom, plus the gap under it, reaches the
            // middle of the client area. Example: height 600 gives middle 300; a page ending at
            // 295 with spacing 10 reaches 305 and becomes current.
            int middle = this.ClientSize.Height / 2;
            for (int i = 0; i < this.pageAnnotationLists.Count; i++)
            {
                System.Drawing.Rectangle bounds = this.GetPageBounds(i);
                if (bounds.Bottom + this.verticalPageSpacing >= middle)
                {
                    if (i != this.scrollOffset)
                    {
                        this.scrollOffset = i;
                        if (this.pageLoadedHandler != null)
                        {
                            this.pageLoadedHandler(this, System.EventArgs.Empty);
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Occurs when text has been selected with the mouse (TextSelect work mode).
        /// </summary>
        public event System.EventHandler<AfterTextSelectEventArgs> AfterTextSelect
        {
            add { this.afterTextSelectHandler += value; }
            remove { this.afterTextSelectHandler -= value; }
        }

        /// <summary>
        /// The text selected last with the mouse, or null.
        /// </summary>
        public GARSALIX.Components.EvmeLix.Text.PDFTextSelection TextSelection
        {
            get { return this.textSelection; }
        }

        // The page the current drag (pageState, the work mode's tool) runs on.
        private int toolPageIndex = -1;

        /// <summary>
        /// In the adding, marquee zoom and text selection work modes a left button drag draws with
        /// the mode's tool; in the editing modes a click selects the annotation under the mouse, in
        /// EditAnnotations a drag moves or resizes it and in PanAndScan a drag scrolls the view.
        /// ZoomIn, ZoomOut and ZoomClick (out with Ctrl held) step the zoom around the clicked point.
        /// </summary>
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            // Only the left button starts anything; any other button, or a press outside every
            // page, returns after the base handler.
            base.OnMouseDown(e);
            int pageIndex = e.Button == System.Windows.Forms.MouseButtons.Left ? this.GetPageAtPoint(e.Location, true) : -1;
            if (pageIndex < 0)
            {
                return;
            }
            AnnotationEditing.PageRenderer renderer = this.pageAnnotationLists[pageIndex];
            this.mouseDownLocation = this.lastMouseLocation = e.Location;
            if (this.interactionMode == UserInteractiveWorkMode.ZoomIn || this.interactionMode == UserInteractiveWorkMode.ZoomOut || this.interactionMode == UserInteractiveWorkMode.ZoomClick)
            {
                // pageOffsets holds the zoom steps in percent, smallest first.
                bool zoomOut = this.interactionMode == UserInteractiveWorkMode.ZoomOut || (this.interactionMode == UserInteractiveWorkMode.ZoomClick && GetKeyState(17) < 0);
                double zoom = this.zoomValue;
                // zoom keeps the step found; the zoom == zoomValue test ends the zoom-in search at
                // the first step above. Example at 100 percent: ZoomIn gives 125 and ZoomOut 50;
                // at 6400 ZoomIn finds nothing and the zoom stays.
                foreach (double step in this.pageOffsets)
                {
                    if (zoomOut ? step < this.zoomValue : step > this.zoomValue && zoom == this.zoomValue)
                    {
                        zoom = step;
                    }
                }
                this.ZoomAt(pageIndex, renderer.ToPdfPoint(e.Location), e.Location, zoom);
                return;
            }
            if (this.interactionMode == UserInteractiveWorkMode.PanAndScan || this.interactionMode == UserInteractiveWorkMode.EditAnnotations)
            {
                // isPanning holds until OnMouseUp; in EditAnnotations a press never pans.
                this.isPanning = this.interactionMode == UserInteractiveWorkMode.PanAndScan;
                AnnotationEditing.AnnotationEditor hit = this.GetAnnotationAtPoint(pageIndex, e.Location, true);
                // The hit has passed the interactive flag filter; a miss leaves the selection as
                // it is.
                if (hit != null && this.interactionMode == UserInteractiveWorkMode.EditAnnotations)
                {
                    this.SelectAnnotation(hit.Annotation);
                    GARSALIX.Components.EvmeLix.Annotations.PDFFreeTextAnnotation freeText = hit.Annotation as GARSALIX.Components.EvmeLix.Annotations.PDFFreeTextAnnotation;
                    // e.Clicks above 1 is a double click, so the free text opens for editing after
                    // being selected.
                    if (freeText != null && e.Clicks > 1)
                    {
                        this.BeginFreeTextEdit(freeText);
                    }
                    // A drag from here moves the annotation, or resizes it from one of its handles.
                    this.editOperation = global::Annotations.Handles.HandleHelper.HitTestHandle(renderer.ToPdfPoint(e.Location), hit.Annotation, hit.Annotation.Page.Rotation);
                }
                return;
            }
            // Every other mode asks CreateTool for the mode's tool; a mode with no tool gets null
            // and the drag does nothing. The tool's points are PDF coordinates on the page
            // pressed.
            this.pageState = AnnotationTools.AnnotationTool.CreateTool(this, this.interactionMode, renderer);
            if (this.pageState != null)
            {
                // toolPageIndex fixes the page for the whole drag, so moves outside that page
                // still convert through it.
                this.toolPageIndex = pageIndex;
                this.pageState.SetStartPoint(renderer.ToPdfPoint(e.Location));
            }
        }

        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Branches are tried in order and the first that applies returns: moving or resizing
            // the selected annotation, panning, then dynamic zoom. Each step applies only the
            // movement since lastMouseLocation, with false so it is not the final commit.
            if (this.editOperation != global::Annotations.Handles.AnnotationEditOperation.None && this.selectedAnnotationWrapper != null)
            {
                this.selectedAnnotationWrapper.ResizeBy(this.editOperation, e.X - this.lastMouseLocation.X, e.Y - this.lastMouseLocation.Y, false);
                this.lastMouseLocation = e.Location;
                this.Invalidate();
                return;
            }
            if (this.isPanning)
            {
                // The page follows the mouse: a drag to the right or down scrolls left or up.
                this.AutoScrollPosition = new System.Drawing.Point(-this.AutoScrollPosition.X - (e.X - this.lastMouseLocation.X), -this.AutoScrollPosition.Y - (e.Y - this.lastMouseLocation.Y));
                this.lastMouseLocation = e.Location;
                this.OnViewScrolled();
                return;
            }
            if (this.interactionMode == UserInteractiveWorkMode.ZoomDynamic && e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // Each 100 pixels of drag up doubles the zoom, down halves it, around the point pressed.
                int pageIndex = this.GetPageAtPoint(this.mouseDownLocation, false);
                if (pageIndex >= 0 && e.Y != this.lastMouseLocation.Y)
                {
                    // Example: 50 pixels up multiplies the zoom by 2 to the power 0.5, about 1.41.
                    // The factors compound across moves, so 100 pixels up in total doubles the
                    // zoom whatever the step sizes.
                    this.ZoomAt(pageIndex, this.pageAnnotationLists[pageIndex].ToPdfPoint(this.mouseDownLocation), this.mouseDownLocation, this.zoomValue * System.Math.Pow(2.0, (this.lastMouseLocation.Y - e.Y) / 100.0));
                }
                this.lastMouseLocation = e.Location;
                return;
            }
            if (this.interactionMode == UserInteractiveWorkMode.EditAnnotations && this.selectedAnnotationWrapper != null && this.document != null)
            {
                // The cursor shows what a drag from here would do to the selected annotation.
                GARSALIX.Components.EvmeLix.Annotations.PDFAnnotation selected = this.selectedAnnotationWrapper.Annotation;
                // The handle is tested on the selected annotation's own page, so the cursor
                // updates even over another page; an annotation without a page gives None.
                int pageIndex = selected.Page != null ? this.document.Pages.IndexOf(selected.Page) : -1;
                global::Annotations.Handles.AnnotationEditOperation operation = pageIndex >= 0 && pageIndex < this.pageAnnotationLists.Count ? global::Annotations.Handles.HandleHelper.HitTestHandle(this.pageAnnotationLists[pageIndex].ToPdfPoint(e.Location), selected, selected.Page.Rotation) : global::Annotations.Handles.AnnotationEditOperation.None;
                this.Cursor = global::Annotations.Handles.HandleHelper.GetHandleCursor(operation, this.previousCursor);
            }
            // The tool collects a point on every move until OnMouseUp clears pageState; the index
            // check guards against pages removed during the drag.
            if (this.pageState != null && this.toolPageIndex < this.pageAnnotationLists.Count)
            {
                this.pageState.AddPoint(this.pageAnnotationLists[this.toolPageIndex].ToPdfPoint(e.Location));
                this.Invalidate();
            }
        }

        /// <summary>
        /// Ends the drag: the mode's annotation or field is added from the tool's points, the view
        /// zooms to the marquee, or the text the tool covered becomes the selection.
        /// </summary>
        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseUp(e);
            this.isPanning = false;
            // editOperation is cleared first so later moves stop resizing; the commit runs only
            // when the mouse ended somewhere other than where it went down.
            global::Annotations.Handles.AnnotationEditOperation editing = this.editOperation;
            this.editOperation = global::Annotations.Handles.AnnotationEditOperation.None;
            if (editing != global::Annotations.Handles.AnnotationEditOperation.None && this.selectedAnnotationWrapper != null && e.Location != this.mouseDownLocation)
            {
                // A measure annotation changes only on this commit, so it takes the whole drag; the others take the last step.
                GARSALIX.Components.EvmeLix.Annotations.PDFAnnotation annotation = this.selectedAnnotationWrapper.Annotation;
                System.Drawing.Point from = annotation.Type == GARSALIX.Components.EvmeLix.Annotations.PDFAnnotationType.Measure ? this.mouseDownLocation : this.lastMouseLocation;
                this.selectedAnnotationWrapper.ResizeBy(editing, e.X - from.X, e.Y - from.Y, true);
                if (editing == global::Annotations.Handles.AnnotationEditOperation.Translate)
                {
                    if (this.afterAnnotationMoveHandler != null)
                    {
                        this.afterAnnotationMoveHandler(this, new AfterAnnotationMoveEventArgs(annotation));
                    }
                }
                else if (this.afterAnnotationResizeHandler != null)
                {
                    this.afterAnnotationResizeHandler(this, new AfterAnnotationResizeEventArgs(annotation));
                }
                this.Invalidate();
            }
            // pageState is taken and cleared first, so even the early return below ends the drag.
            AnnotationTools.AnnotationTool tool = this.pageState;
            this.pageState = null;
            if (tool == null || tool.Points.Count == 0 || this.toolPageIndex >= this.pageAnnotationLists.Count)
            {
                return;
            }
            // The release point is added last, so end below is where the button went up.
            tool.AddPoint(this.pageAnnotationLists[this.toolPageIndex].ToPdfPoint(e.Location));
            if (this.interactionMode == UserInteractiveWorkMode.ZoomMarquee)
            {
                // The marquee is the rectangle between the tool's first two points.
                this.ZoomToPDFRectangle(this.toolPageIndex, new Graphics.PDFRectangle(tool.Points[0], tool.Points[1]));
                return;
            }
            int previousPage = this.scrollOffset;
            // The annotation is made on the page the drag ran on (Page is the current page).
            this.scrollOffset = this.toolPageIndex;
            // Single-point kinds use only start, two-point kinds use start and end, and ink,
            // polygon, polyline and poly-measure get every point.
            PDFPoint start = tool.Points[0], end = tool.Points[tool.Points.Count - 1];
            switch (this.interactionMode)
            {
                case UserInteractiveWorkMode.AddTextAnnotation: this.AddTextAnnotationAt(start); break;
                case UserInteractiveWorkMode.AddStampAnnotation: this.AddStampAnnotationAt(start); break;
                case UserInteractiveWorkMode.AddFileAttachmentAnnotation: this.AddFileAttachmentAnnotationAt(start); break;
                case UserInteractiveWorkMode.AddBarcodeAnnotation: this.AddBarcodeAnnotationAt(start); break;
                case UserInteractiveWorkMode.AddRectangleAnnotation: this.AddRectangleAnnotation(start, end); break;
                case UserInteractiveWorkMode.AddEllipseAnnotation: this.AddEllipseAnnotation(start, end); break;
                case UserInteractiveWorkMode.AddLineAnnotation: this.AddLineAnnotation(start, end); break;
                case UserInteractiveWorkMode.AddLinkAnnotation: this.AddLinkAnnotation(start, end); break;
                case UserInteractiveWorkMode.AddFreeTextAnnotation: this.AddFreeTextAnnotation(start, end); break;
                case UserInteractiveWorkMode.AddMeasureAnnotation: this.AddMeasureAnnotation(start, end); break;
                case UserInteractiveWorkMode.AddHighlightAnnotation: this.AddTextMarkupAnnotation(start, end, GARSALIX.Components.EvmeLix.Annotations.PDFTextMarkupType.Highlight); break;
                case UserInteractiveWorkMode.AddUnderlineAnnotation: this.AddTextMarkupAnnotation(start, end, GARSALIX.Components.EvmeLix.Annotations.PDFTextMarkupType.Underline); break;
                case UserInteractiveWorkMode.AddStrikeOutAnnotation: this.AddTextMarkupAnnotation(start, end, GARSALIX.Components.EvmeLix.Annotations.PDFTextMarkupType.StrikeOut); break;
                case UserInteractiveWorkMode.AddSquigglyAnnotation: this.AddTextMarkupAnnotation(start, end, GARSALIX.Components.EvmeLix.Annotations.PDFTextMarkupType.Squiggly); break;
                case UserInteractiveWorkMode.AddInkAnnotation: this.AddInkAnnotation(tool.Points); break;
                case UserInteractiveWorkMode.AddPolygonAnnotation: this.TryAddPolygonAnnotation(tool.Points); break;
                case UserInteractiveWorkMode.AddPolylineAnnotation: this.TryAddPolyLineAnnotation(tool.Points); break;
                case UserInteractiveWorkMode.AddPolyMeasureAnnotation: this.TryAddPolyMeasureAnnotation(tool.Points); break;
                case UserInteractiveWorkMode.AddTextBoxField:
                case UserInteractiveWorkMode.AddCheckBoxField:
                case UserInteractiveWorkMode.AddRadioButtonField:
                case UserInteractiveWorkMode.AddListBoxField:
                case UserInteractiveWorkMode.AddDropDownListField:
                case UserInteractiveWorkMode.AddPushButtonField:
                case UserInteractiveWorkMode.AddSignatureField: this.AddField(start, end); break;
                case UserInteractiveWorkMode.TextSelect:
                    // The cast expects the TextSelect tool to be a TextSelectShape; any other tool
                    // type throws InvalidCastException.
                    this.textSelection = ((AnnotationTools.TextSelectShape)tool).TextSelection;
                    if (this.afterTextSelectHandler != null)
                    {
                        this.afterTextSelectHandler(this, new AfterTextSelectEventArgs(this.textSelection));
                    }
                    break;
            }
            // scrollOffset goes back to the page that was current, written directly, so adding an
            // annotation leaves PageNumber unchanged and raises no event.
            this.scrollOffset = previousPage;
            this.Invalidate();
        }

        protected override void OnMouseClick(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Runs after OnMouseUp for the same click. A link under the mouse that passes the
            // interactive flag filter is followed instead of raising PageClick.
            int pageIndex = this.GetPageAtPoint(e.Location, true);
            if (pageIndex < 0)
            {
                return;
            }
            AnnotationEditing.AnnotationEditor hit = this.GetAnnotationAtPoint(pageIndex, e.Location, true);
            GARSALIX.Components.EvmeLix.Annotations.PDFLinkAnnotation link = hit != null ? hit.Annotation as GARSALIX.Components.EvmeLix.Annotations.PDFLinkAnnotation : null;
            if (link != null)
            {
                this.ExecuteLinkAnnotation(link);
            }
            else if (this.pageClickHandler != null)
            {
                PDFPoint point = this.pageAnnotationLists[pageIndex].ToPdfPoint(e.Location);
                this.pageClickHandler(this, new PageClickEventArgs(pageIndex, e.Button, point, e.Location));
            }
        }

        internal PDFPageDisplayLayout GetPageDisplayLayout()
        {
            return this.pageLayout;
        }

        // The page renderers report from their worker threads; the view repaints on its own thread.
        private void OnPageViewChanged(object sender, System.EventArgs e)
        {
            this.RepaintFromRenderer();
        }

        private void OnPageRenderStarting(object sender, System.EventArgs e)
        {
            this.RepaintFromRenderer();
        }

        private void OnPageImageRendered(object sender, System.EventArgs e)
        {
            this.RepaintFromRenderer();
        }

        private void OnPageRendered(object sender, System.EventArgs e)
        {
            // The repaint is queued first; PageRendered handlers then run on the UI thread, queued
            // with BeginInvoke when the render finished on another thread.
            this.RepaintFromRenderer();
            if (this.pageRenderedHandler != null)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(this.pageRenderedHandler, this, System.EventArgs.Empty);
                }
                else
                {
                    this.pageRenderedHandler(this, System.EventArgs.Empty);
                }
            }
        }

        private void RepaintFromRenderer()
        {
            // Repaints are dropped once the control is disposed or while suppressRefresh is set.
            // From another thread Invalidate is queued with BeginInvoke, which needs a window
            // handle, so without a handle the repaint is skipped.
            if (this.IsDisposed || this.suppressRefresh)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(new System.Windows.Forms.MethodInvoker(this.Invalidate));
                }
            }
            else
            {
                this.Invalidate();
            }
        }
        #endregion
        #endregion
    }
}
