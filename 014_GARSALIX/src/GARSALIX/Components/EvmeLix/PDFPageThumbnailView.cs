/*
 * Shows a PDF document's pages as a vertical, scrollable strip of small thumbnails and lets the
 * user select pages, open them in a page view, reorder them and insert pages or image files with
 * the mouse. Each page occupies a slot made of a 5-pixel gap, an 80-pixel-high thumbnail and an
 * optional 15-pixel number strip, and painting, page hit testing and scrolling compute positions
 * from that slot height. StartRendering sizes the scroll area and starts a background pass that
 * fills the shared thumbnail array, posting repaints to the UI thread, while ClearThumbnails stops
 * that pass and releases the bitmaps. Page collection events from the document keep the thumbnail
 * array in step with the pages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Security;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.IO;
using System.Drawing.Imaging;

namespace GARSALIX.Components.EvmeLix
{
    using Pens = System.Drawing.Pens; // the renderer declares a global namespace Pens
    using Point = System.Drawing.Point; // the renderer declares a global Point
    [ToolboxBitmap(typeof(PDFPageThumbnailView), "PDFPageThumbnailView.bmp")]
    public class PDFPageThumbnailView : UserControl
    {
        /// <summary>
        /// Registered clipboard format under which dragged pages travel; the drag source in
        /// OnMouseMove and the drop handlers both refer to it by its Name.
        /// </summary>
        private DataFormats.Format pageDataFormat;
        /// <summary>
        /// Area of SystemInformation.DragSize centred on the last press on a page; Rectangle.Empty
        /// means no drag can start, and OnMouseMove starts a drag only once the pointer leaves this
        /// box with the left button held.
        /// </summary>
        private Rectangle dragBoxFromMouseDown;
        /// <summary>
        /// Set just before DoDragDrop so that OnDragDrop on this same control treats the drop as a
        /// reorder of the selected pages rather than an insert of copies; OnDragDrop clears it.
        /// </summary>
        private bool isInternalDrag;
        /// <summary>
        /// Insertion point under the drag cursor: -1 for none, otherwise 0..PageCount, where i
        /// means before page i and PageCount means after the last page; DrawThumbnails draws a
        /// black line there.
        /// </summary>
        private int dropIndex;
        /// <summary>
        /// True from a press on empty space until the next mouse-up; while set, mouse moves draw an
        /// inverted dashed frame from selectionStartPoint to selectionEndPoint.
        /// </summary>
        private bool isRubberBandSelecting;
        private Point selectionStartPoint;
        private Point selectionEndPoint;
        /// <summary>
        /// Zero-based page indices of the selection, re-sorted ascending by each selection helper
        /// because ExtendSelection and the drag code read the first and last entries as the bounds.
        /// </summary>
        private System.Collections.Generic.List<int> selectedPages;
        /// <summary>
        /// Height of the number strip under each thumbnail, 15 when ShowPageNumbers is on and 0
        /// otherwise; added to the 80-pixel thumbnail and the 5-pixel gap it gives the slot height.
        /// </summary>
        private int pageNumberHeight;
        /// <summary>
        /// One entry per page in document order, null until that page is rendered; the whole array
        /// is null before StartRendering and after ClearThumbnails, and painting and hit testing
        /// then treat the control as empty.
        /// </summary>
        private Bitmap[] thumbnails;
        /// <summary>
        /// Read by the worker thread before each page; volatile so the value set on the UI thread
        /// by ClearThumbnails is seen without caching.
        /// </summary>
        private volatile bool cancelRendering;
        /// <summary>
        /// Handle of the running RenderThumbnails call, kept so ClearThumbnails can wait for it to
        /// finish.
        /// </summary>
        private System.IAsyncResult renderingResult;
        private PDFDocument document;
        private PDFPageView pageView;
        private Color thumbnailHighlightColor;
        private bool showPageNumbers;
        private IContainer components;
        private BackgroundWorker backgroundWorker;

        private static short GetKeyState(int virtualKey) => GARSALIX.Components.WinForms.User32.GetKeyState(virtualKey);

        public PDFPageThumbnailView()
        {
            InitializeComponent();

            // Opaque with AllPaintingInWmPaint and double buffering makes OnPaint the only drawing
            // pass; DrawThumbnails clears the surface with BackColor itself, which is why
            // OnPaintBackground is empty.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
            this.AutoScroll = true;

            // Light blue at alpha 64, so the selection overlay drawn over a thumbnail leaves the
            // page image visible.
            thumbnailHighlightColor = Color.FromArgb(64, 173, 216, 230);
            selectedPages = new System.Collections.Generic.List<int>();
            isRubberBandSelecting = false;
            dropIndex = -1;

            // GetFormat returns the same registered format for the same name, so every instance of
            // this control uses one format for page drags.
            pageDataFormat = DataFormats.GetFormat("EvmeLix_PDFPage");
            isInternalDrag = false;

            showPageNumbers = false;
        }

        public int[] SelectedPages
        {
            get
            {
                // Returns a copy, so changing the returned array does not alter the selection.
                return selectedPages.ToArray();
            }
            set
            {
                System.Collections.Generic.List<int> items = new System.Collections.Generic.List<int>();
                if (value != null)
                {
                    for (int i = 0; i < value.Length; i++)
                    {
                        // Indices are zero-based; values below 0 or above document.PageCount
                        // throw, a null array clears the selection, and any entry needs Document
                        // to be set because it is read here.
                        if ((value[i] < 0) || (value[i] > document.PageCount))
                        {
                            throw new ArgumentOutOfRangeException("SelectedPages", value[i], "Page number is out of range.");
                        }
                        items.Add(value[i]);
                    }
                }
                // Sorting keeps the ascending order the selection and drag code depend on;
                // duplicates are kept as given.
                items.Sort();

                selectedPages = items;

                if (selectedPages.Count > 0)
                {
                    // Scrolls so the first selected page's slot is at the top: page 3 without page
                    // numbers gives 3 * 85 = 255 pixels.
                    int scrollY = selectedPages[0] * (80 + pageNumberHeight + 5);
                    this.AutoScrollPosition = new Point(0, scrollY);
                }

                this.Refresh();
            }
        }
        [Description("The document displayed in the control"), Category("PDF"), DefaultValue(null)]
        public PDFDocument Document
        {
            get
            {
                return document;
            }
            set
            {
                // Switching documents unhooks the old document's page-change event and removes
                // this view from its list before hooking the new one, so edits to a detached
                // document no longer reach this control.
                if(document != value)
                {
                    if (document != null)
                    {
                        document.Pages.CollectionChanged -= new EventHandler<PDFCollectionChangedEventArgs<PDFPage>>(this.OnPagesCollectionChanged);
                        document.PDFPageThumbnailViews.Remove(this);
                    }
                    document = value;
                    if (document != null)
                    {
                        document.Pages.CollectionChanged += new EventHandler<PDFCollectionChangedEventArgs<PDFPage>>(this.OnPagesCollectionChanged);
                        document.PDFPageThumbnailViews.Add(this);
                    }
                    
                    this.Refresh();
                }
            }
        }
        [DefaultValue(null), Category("PDF"), Description("The viewer control where the full sized pages are displayed")]
        public PDFPageView PageView
        {
            get
            {
                return pageView;
            }
            set
            {
                pageView = value;
            }
        }
        [Category("PDF"), Description("Highlight color for thumbnails"), DefaultValue(typeof(Color), "64, 173, 216, 230")]
        public Color ThumbnailHighlightColor
        {
            get
            {
                return thumbnailHighlightColor;
            }
            set
            {
                // No repaint here; the new colour shows on the next paint.
                thumbnailHighlightColor = value;
            }
        }
        public bool ShowPageNumbers
        {
            get
            {
                return showPageNumbers;
            }
            set
            {
                if(showPageNumbers != value)
                {
                    showPageNumbers = value;
                    // Changes the slot height used by painting, hit testing and SelectedPages, so
                    // every thumbnail moves on the refresh that follows.
                    pageNumberHeight = showPageNumbers ? 15 : 0;

                    this.Refresh();
                }
            }
        }
        public event EventHandler<PageClickEventArgs> PageClick;
        public event EventHandler<PageContextMenuEventArgs> PageContextMenu;
        /// <summary>
        /// Raised before an internal drag moves pages; setting Cancel leaves the page order
        /// unchanged.
        /// </summary>
        public event EventHandler<BeforePageReorderEventArgs> BeforePageReorder;
        /// <summary>
        /// Raised after the move with the new indices of the moved pages.
        /// </summary>
        public event EventHandler<AfterPageReorderEventArgs> AfterPageReorder;

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                // Any exception while drawing is swallowed so that base.OnPaint still runs and the
                // paint cycle completes.
                this.DrawThumbnails(e.Graphics);
            }
            catch
            {
            }

            base.OnPaint(e);            
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (document == null)
                return;

            // -1 when the press is on a gap, beside a thumbnail, below the last page or before
            // rendering has started.
            int pageIndex = this.GetPageAtPoint(e.X, e.Y);
            dragBoxFromMouseDown = System.Drawing.Rectangle.Empty;
            if (e.Button == MouseButtons.Left)
            {
                if (pageIndex != -1)
                {
                    // 17 and 16 are the Ctrl and Shift virtual keys; GetKeyState is read at the
                    // time of the message; its high bit (0x8000) is the pressed flag.
                    int keyState = GetKeyState(17);

                    if ((keyState & 0x8000) == 0x8000)
                    {
                        this.TogglePageSelection(pageIndex);
                    }
                    else
                    {
                        keyState = GetKeyState(16);
                        if ((keyState & 0x8000) == 0x8000)
                        {
                            this.ExtendSelection(pageIndex);
                        }
                        else
                        {
                            this.SelectSinglePage(pageIndex);
                        }
                    }

                    // The page view follows the click only when the result is a single selected
                    // page; Ctrl or Shift clicks that leave several pages selected leave it where
                    // it was.
                    if (pageView != null && selectedPages.Count == 1)
                    {
                        pageView.PageNumber = pageIndex;
                    }
 
                    Size dragSize = SystemInformation.DragSize;

                    // OnMouseMove starts dragging the selection only after the pointer leaves this
                    // box, so slight movement during a click does not start a drag.
                    this.dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
                }
                else
                {
                    // Pressing on empty space drops the current selection and starts a rubber band
                    // whose start and end both sit at the press point.
                    selectedPages.Clear();

                    isRubberBandSelecting = true;

                    this.selectionStartPoint = e.Location;
                    this.selectionEndPoint = this.selectionStartPoint;
                }
            }
            this.Refresh();

            base.OnMouseDown(e);
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (isRubberBandSelecting)
            {
                // Erases the previous frame: DrawReversibleFrame inverts screen pixels, so drawing
                // the same rectangle again restores them. The rectangle is normalized so dragging
                // up or left still gives positive width and height.
                Rectangle rectangle = new Rectangle(selectionStartPoint.X, 
                    selectionStartPoint.Y, 
                    selectionEndPoint.X - selectionStartPoint.X, 
                    selectionEndPoint.Y - selectionStartPoint.Y);
                if(rectangle.Width < 0)
                {
                    rectangle.X = selectionEndPoint.X;
                    rectangle.Width = -rectangle.Width;
                }
                if(rectangle.Height < 0)
                {
                    rectangle.Y = selectionEndPoint.Y;
                    rectangle.Height = -rectangle.Height;                
                }

                // DrawReversibleFrame works in screen coordinates, hence the conversion from
                // client coordinates.
                rectangle = RectangleToScreen(rectangle);
                ControlPaint.DrawReversibleFrame(rectangle, BackColor, FrameStyle.Dashed);

                // Draws the new frame from the start point to the current pointer, normalized the
                // same way, and stores its end so the next move or the mouse-up can erase it.
                Rectangle rectangle2 = new Rectangle(this.selectionStartPoint.X,
                    this.selectionStartPoint.Y,
                    e.Location.X - this.selectionStartPoint.X,
                    e.Location.Y - this.selectionStartPoint.Y);
                if(rectangle2.Width < 0)
                {
                    Point location = e.Location;
                    rectangle2.X = location.X;
                    rectangle2.Width = -rectangle2.Width;
                }
                if(rectangle2.Height < 0)
                {
                    rectangle2.Y = e.Location.Y;
                    rectangle2.Height = -rectangle2.Height;                
                }

                rectangle2 = RectangleToScreen(rectangle2);
                ControlPaint.DrawReversibleFrame(rectangle2, BackColor, FrameStyle.Dashed);

                selectionEndPoint = e.Location;
            }

            if ((e.Button & MouseButtons.Left) == MouseButtons.Left && 
                dragBoxFromMouseDown != System.Drawing.Rectangle.Empty && !dragBoxFromMouseDown.Contains(e.X, e.Y))
            {
                // Payload is a flat list of pairs in selection order: the PDFPage object, then its
                // thumbnail as PNG bytes or null if not yet rendered; OnDragDrop reads it back two
                // entries at a time.
                System.Collections.ArrayList arraylist = new System.Collections.ArrayList();
                
                for(int i=0; i<selectedPages.Count; i++)
                {
                    arraylist.Add(document.Pages[selectedPages[i]]);
                    if(thumbnails[selectedPages[i]] != null)
                    {
                        System.IO.MemoryStream ms = new System.IO.MemoryStream();
                        thumbnails[selectedPages[i]].Save(ms, ImageFormat.Png);
                        arraylist.Add(ms.ToArray());
                    }
                    else
                    {
                        arraylist.Add(null);
                    }
                }

                // Set before DoDragDrop, which blocks until the drop completes, so a drop back
                // onto this control sees the flag and reorders instead of inserting.
                isInternalDrag = true;

                System.Windows.Forms.DataObject dataobject = new System.Windows.Forms.DataObject(pageDataFormat.Name, arraylist);                

                DoDragDrop(dataobject, DragDropEffects.Copy | DragDropEffects.Move);                
            }

            base.OnMouseMove(e);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if(isRubberBandSelecting)
            {
                // Stays true when the band was dragged downward; an upward drag sets it false, and
                // the page view then shows the last selected page instead of the first.
                bool bTop = true;
                Rectangle rectangle = new Rectangle(selectionStartPoint.X, 
                    selectionStartPoint.Y, 
                    selectionEndPoint.X - selectionStartPoint.X, 
                    selectionEndPoint.Y - selectionStartPoint.Y);

                if(rectangle.Width < 0)
                {
                    rectangle.X = selectionEndPoint.X;
                    rectangle.Width = -rectangle.Width;
                }
                
                if(rectangle.Height < 0)
                {
                    rectangle.Y = selectionEndPoint.Y;
                    rectangle.Height = -rectangle.Height;
                    bTop = false;
                }

                Rectangle rectangle2 = RectangleToScreen(rectangle);
                // Drawing the last frame from OnMouseMove once more inverts it back, removing the
                // band from the screen.
                ControlPaint.DrawReversibleFrame(rectangle2, this.BackColor, FrameStyle.Dashed);

                isRubberBandSelecting = false;

                if (thumbnails != null)
                {
                    System.Collections.Generic.List<int> pages = new System.Collections.Generic.List<int>();

                    // Hit-tests each thumbnail rectangle laid out as in DrawThumbnails, stepping y
                    // by 80 + 5 per page. With no scrolling, page 0 spans y 5..85 and page 1 spans
                    // 90..170, so a band from y 60 to 100 that also overlaps them horizontally
                    // selects pages 0 and 1.
                    int y = this.AutoScrollPosition.Y + 5;
                    
                    for(int i=0; i<document.PageCount; i++)
                    {
                        double ratio = document.Pages[i].VisibleWidth / document.Pages[i].VisibleHeight;
                        // Width follows the page's visible width-to-height ratio at a fixed height
                        // of 80, rounded, then centred and clamped to the left edge when wider
                        // than the client area.
                        int width = (int)(( 80) * ratio + 0.5f);
                        int x = (this.ClientSize.Width - width) / 2;
                        if (x < 0)
                        {
                            x = 0;
                        }

                        Rectangle pageRectangle = new Rectangle(x, y, width, 80);
                        
                        if(rectangle.IntersectsWith(pageRectangle))
                        {
                            pages.Add(i);
                        }

                        y = (y + 80) + 5;
                    }

                    // Assigning through the property sorts the pages, scrolls the first one to the
                    // top and repaints.
                    this.SelectedPages = pages.ToArray();

                    if (pageView != null && this.SelectedPages.Length > 0)
                    {
                        if (bTop)
                        {
                            pageView.PageNumber = this.SelectedPages[0];
                        }
                        else
                        {
                            pageView.PageNumber = this.SelectedPages[this.SelectedPages.Length - 1];
                        }
                    }
                }                
            }

            // Ends any pending drag start, so a later move without a new press cannot begin a
            // drag.
            dragBoxFromMouseDown = System.Drawing.Rectangle.Empty;
            
            base.OnMouseUp(e);
        }
        protected override void OnDragOver(DragEventArgs drgevent)
        {
            Point pt = new Point(drgevent.X, drgevent.Y);
            pt = PointToClient(pt);
            if(this.AllowDrop)
            {
                // The insertion marker is set only while dropping is allowed, the data carries
                // pages or files and the pointer is inside the client area; otherwise it is hidden
                // with -1. Repainting on each event moves the marker with the pointer.
                if(drgevent.Data.GetDataPresent(pageDataFormat.Name) || drgevent.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    if(this.ClientRectangle.Contains(pt))
                    {
                        dropIndex = GetDropIndexAtPoint(pt.X, pt.Y);
                        
                    }
                    else
                    {
                        dropIndex = -1;
                    }
                }
                else
                {
                    dropIndex = -1;
                }
            }
            else
            {
                dropIndex = -1;
            }

            this.Refresh();

            base.OnDragOver(drgevent);
        }
        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            if (drgevent.Data.GetDataPresent(pageDataFormat.Name) || drgevent.Data.GetDataPresent(DataFormats.FileDrop))
            {
                if (drgevent.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    string[] filenames = (string[])drgevent.Data.GetData(DataFormats.FileDrop);
                    // Files are accepted as a copy only when the first name ends with one of the
                    // four image extensions; EndsWith compares case-sensitively, so an upper-case
                    // extension is refused, and further files are not checked.
                    if (filenames[0].EndsWith(".jpg") || filenames[0].EndsWith(".gif") || filenames[0].EndsWith(".png") || filenames[0].EndsWith(".tif"))
                    {
                        drgevent.Effect = DragDropEffects.Copy;
                    }
                    else
                    {
                        drgevent.Effect = DragDropEffects.None;
                    }
                }
                else
                {
                    // Pages in the custom format are offered as a copy, including pages dragged
                    // within this control.
                    drgevent.Effect = DragDropEffects.Copy;
                }
            }
            else
            {
                drgevent.Effect = DragDropEffects.None;
            }

            base.OnDragEnter(drgevent);
        }
        protected override void OnDragLeave(EventArgs e)
        {
            dropIndex = -1;
            this.Refresh();

            base.OnDragLeave(e);
        }
        protected override void OnQueryContinueDrag(QueryContinueDragEventArgs qcdevent)
        {
            if (qcdevent.EscapePressed)
            {
                // Escape cancels the drag, so DoDragDrop returns without a drop.
                qcdevent.Action = DragAction.Cancel;
                return;
            }

            base.OnQueryContinueDrag(qcdevent);
        }
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            if(document != null)
            {
                // dropIndex is -1 when the pointer left the control or the data was not accepted;
                // then no pages change and only the drag state is reset at the end.
                if(dropIndex != -1)
                {
                    Point pt = new Point(drgevent.X, drgevent.Y);
                    pt = this.PointToClient(pt);

                    if(isInternalDrag) // Reordering pages inside this control
                    {
                        bool bCancel = false;
                        if (this.BeforePageReorder != null)
                        {
                            // Handlers see the selection and the insertion index before anything
                            // moves and can set Cancel to keep the order.
                            BeforePageReorderEventArgs e = new BeforePageReorderEventArgs(selectedPages.ToArray(), dropIndex);
                            this.BeforePageReorder(this, e);
                            bCancel = e.Cancel;
                        }
                        if (!bCancel)
                        {
                            // MovePages walks ascending indices; the first selected page is held
                            // by reference so its position can be found again after the move.
                            selectedPages.Sort();
                            PDFPage page = document.Pages[selectedPages[0]];

                            this.MovePages(dropIndex);

                            if (this.AfterPageReorder != null)
                            {
                                // Reports the moved pages as a consecutive run starting where the
                                // first selected page now sits: three pages whose first ends at
                                // index 5 are reported as 5, 6 and 7.
                                int newPosition = document.Pages.IndexOf(page);
                                int[] newIndices = new int[selectedPages.Count];
                                for (int i = 0; i < newIndices.Length; i++)
                                {
                                    newIndices[i] = newPosition + i;
                                }
                                AfterPageReorderEventArgs e = new AfterPageReorderEventArgs(newIndices);
                                this.AfterPageReorder(this, e);
                            }
                        }

                        // The selection is cleared whether or not the move happened, and the
                        // internal-drag flag is reset for the next drag.
                        selectedPages.Clear();
                        isInternalDrag = false;
                    }
                    else // Copying from outside
                    {
                        if (drgevent.Data.GetDataPresent(pageDataFormat.Name))
                        {
                            System.Collections.ArrayList pageInfos = (System.Collections.ArrayList)drgevent.Data.GetData(pageDataFormat.Name);
                            // Walks the pairs built in OnMouseMove: each page goes to dropIndex +
                            // i / 2, keeping the dragged order, and its PNG bytes, when present,
                            // are decoded into the thumbnail slot at that index.
                            for (int i = 0; i < pageInfos.Count; i += 2)
                            {
                                document.Pages.Insert(dropIndex + i / 2, (PDFPage)pageInfos[i]);

                                if (pageInfos[i + 1] != null)
                                {
                                    System.IO.MemoryStream ms = new System.IO.MemoryStream((byte[])pageInfos[i + 1]);
                                    thumbnails[dropIndex + i / 2] = new Bitmap(ms);
                                }
                            }
                        }

                        if (drgevent.Data.GetDataPresent(DataFormats.FileDrop))
                        {
                            // Only the first file is used: it is loaded as a bitmap, wrapped in a
                            // new page and inserted at the drop point; any exception while doing
                            // so is ignored.
                            string[] filenames = (string[])drgevent.Data.GetData(DataFormats.FileDrop);

                            try
                            {
                                using (Bitmap image = new Bitmap(filenames[0]))
                                {
                                    PDFPage page = new PDFPage(image);
                                    document.Pages.Insert(dropIndex, page);
                                }
                            }
                            catch { }
                        }
                    }


                    // Hides the marker, then StartRendering renders any thumbnail slots still null
                    // and sets the scroll height for the new page count.
                    dropIndex = -1;
                    this.Refresh();
                    this.StartRendering();
                    base.OnDragDrop(drgevent);
                    return;
                }
            }
            // Reached when there is no document or no insertion point: drag state and selection
            // are reset, and base.OnDragDrop is not called on this path.
            isInternalDrag = false;
            selectedPages.Clear();
        }
        protected override void OnMouseClick(MouseEventArgs e)
        {
            int pageIndex = this.GetPageAtPoint(e.X, e.Y);
            
            if (pageIndex != -1)
            {
                if (this.PageClick != null)
                {
                    // PageClick gets the zero-based page index, the button, a default PDFPoint and
                    // the click location in client coordinates.
                    this.PageClick(this, new PageClickEventArgs(pageIndex, e.Button, new PDFPoint(), e.Location));
                }

                // A right click on a page also raises PageContextMenu, after PageClick.
                if (e.Button == MouseButtons.Right && this.PageContextMenu != null)
                {
                    this.PageContextMenu(this, new PageContextMenuEventArgs(pageIndex, e.Location));
                }                
            }

            base.OnMouseClick(e);
        }

        #region Thread Destination
        /// <summary>
        /// Runs off the UI thread, started by StartRendering. Pages are visited in order and only
        /// null slots are rendered, so calling StartRendering again keeps existing bitmaps.
        /// </summary>
        private void RenderThumbnails()
        {
            for (int i = 0; i < document.PageCount; i++)
            {
                // Checked before each page, so once ClearThumbnails sets the flag, at most the
                // page being rendered at that moment completes.
                if (cancelRendering)
                {
                    break;
                }

                if (thumbnails[i] == null)
                {
                    thumbnails[i] = document.GetEngineDocument().RenderPageImage(i, 7.0, true);
                }

                // Control.BeginInvoke queues the repaint on the UI thread without waiting, so the
                // worker never blocks on the UI thread; this is what lets ClearThumbnails wait for
                // the worker from there.
                this.BeginInvoke(new PDFPageThumbnailView.RefreshCallback(this.RefreshView));
            }            
        }
        private void RefreshView()
        {
            this.Refresh();
        }        
        #endregion

        #region Private methods
        private void DrawThumbnails(System.Drawing.Graphics graphics)
        {
            graphics.Clear(this.BackColor);

            if (thumbnails == null)
                return;

            if (document == null)
                return;

            if (document.Pages.Count < 1)
                return;

            Font font = null;
            if(showPageNumbers)
            {
                font = new Font("Arial", 10, FontStyle.Regular);
            }

            // Starts at the first slot reaching into view instead of page 0: AutoScrollPosition.Y
            // is zero or negative, so scrolled 200 pixels with 85-pixel slots, firstPage is 2 and
            // y begins at 170 - 200 = -30.
            int firstPage = -this.AutoScrollPosition.Y / (80 + pageNumberHeight + 5);
            int x = 0;
            int width = 0;
            int y = (firstPage * (80 + pageNumberHeight + 5)) + this.AutoScrollPosition.Y;
            
            for(int i = firstPage; i<thumbnails.Length; i++)
            {
                // Each slot begins with a 5-pixel gap; drawing stops at the first thumbnail whose
                // top lies below the client area.
                y = y + 5;
                if (y > this.ClientSize.Height)
                {
                    break;
                }

                double ratio = document.Pages[i].VisibleWidth / document.Pages[i].VisibleHeight;
                width = (int)(( 80) * ratio + 0.5f);
                x = (this.ClientSize.Width - width) / 2;
                if (x < 0)
                {
                    x = 0;
                }
                
                if(dropIndex == i)
                {
                    graphics.DrawLine(Pens.Black, x - 2, y - 2, x + width + 2, y - 2);
                }

                Rectangle rect = new Rectangle(x, y, width, 80);

                // Pages not yet rendered show as white boxes; rendered ones are stretched from
                // their full bitmap into the 80-pixel-high rectangle.
                if (thumbnails[i] == null)
                {
                    graphics.FillRectangle(Brushes.White, rect);
                }
                else
                {
                    Rectangle rectangle2 = new Rectangle(0, 0, thumbnails[i].Width, thumbnails[i].Height);
                    graphics.DrawImage(thumbnails[i], rect, rectangle2, GraphicsUnit.Pixel);
                }

                graphics.DrawRectangle(Pens.Black, x, y, width, 80);

                if(showPageNumbers)
                {
                    // The one-based page number is centred 2 pixels below the thumbnail, inside
                    // the 15-pixel strip.
                    PointF pointf = new PointF(x + width / 2, y + 82);
                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Near;
                    graphics.DrawString((i + 1).ToString(), font, Brushes.Black, pointf, format);
                }

                // Selected pages get a translucent overlay 2 pixels larger on each side, drawn
                // over the thumbnail so the image shows through when the colour's alpha is below
                // 255.
                if(selectedPages.IndexOf(i) != -1)
                {
                    rect.Inflate(2, 2);
                    rect.Width += 1;
                    rect.Height += 1;
                    SolidBrush cachedSolidBrush = new SolidBrush(thumbnailHighlightColor);
                    graphics.FillRectangle(cachedSolidBrush, rect);
                    cachedSolidBrush.Dispose();
                }

                // Moves past the thumbnail and number strip; the next iteration adds the 5-pixel
                // gap.
                y = (y + 80) + pageNumberHeight;
            }

            // An insertion point after the last page is drawn below the last thumbnail painted,
            // reusing that thumbnail's x and width from the loop.
            if(dropIndex == document.PageCount)
            {
                graphics.DrawLine(Pens.Black, x - 2, y + 2, x + width + 4, y + 2);
            }

            if (font != null)
            {
                font.Dispose();
            }
        }
        internal void StartRendering()
        {
            // Needs Document to be set, since PageCount is read here. The array is created only
            // once and its entries are kept, so a later call renders only the missing pages.
            if (thumbnails == null)
            {
                thumbnails = new Bitmap[document.PageCount];
            }

            // Scroll height covers every thumbnail and number strip plus n + 1 gaps: 10 pages
            // without numbers give 10 * 80 + 11 * 5 = 855 pixels.
            this.AutoScrollMinSize = new Size(0, (document.PageCount * (80 + pageNumberHeight)) + (document.PageCount + 1) * 5);

            PDFPageThumbnailView.RenderThumbnailsCallback callback = new PDFPageThumbnailView.RenderThumbnailsCallback(this.RenderThumbnails);
            // Delegate BeginInvoke starts RenderThumbnails asynchronously and returns at once; the
            // handle is kept for ClearThumbnails.
            renderingResult = callback.BeginInvoke(null, null);

            this.Refresh();
        }
        internal void ClearThumbnails()
        {
            if (renderingResult != null)
            {
                // If a render pass is still running, it is told to stop and this call blocks until
                // it returns, so no bitmap is disposed while the worker can still write the array;
                // the flag is then reset for the next pass.
                if (!renderingResult.IsCompleted)
                {
                    cancelRendering = true;
                    if (renderingResult.AsyncWaitHandle.WaitOne())
                    {
                        cancelRendering = false;
                    }
                }
            }

            if (thumbnails != null)
            {
                for (int i = 0; i < thumbnails.Length; i++)
                {
                    if (thumbnails[i] != null)
                    {
                        thumbnails[i].Dispose();
                        thumbnails[i] = null;
                    }
                }
            }

            // With the array gone, painting shows only the background and hit testing returns -1
            // until StartRendering runs again.
            this.AutoScrollMinSize = new Size(0, 0);
            thumbnails = null;

            this.Refresh();
        }
        private int GetPageAtPoint(int x, int y)
        {
            int result = -1;

            if (thumbnails != null)
            {
                // Integer division picks the slot under the point, counted from the document top;
                // the check below excludes only the 5-pixel gap at the top of the slot, so the
                // number strip under a thumbnail also counts as that page. Example: scrolled 200
                // pixels with 85-pixel slots, y = 10 gives (10 + 200) / 85 = 2, and 10 is below
                // slot 2's gap, which ends at 175 - 200 = -25.
                int pageIndex = (y - this.AutoScrollPosition.Y) / (80 + pageNumberHeight + 5);
                if (pageIndex < document.PageCount)
                {
                    if (y > ((pageIndex * (80 + pageNumberHeight + 5)) + 5) + this.AutoScrollPosition.Y)
                    {
                        double ratio = document.Pages[pageIndex].VisibleWidth / document.Pages[pageIndex].VisibleHeight;
                        int width = (int)(( 80) * ratio + 0.5f);
                        int left = (this.ClientSize.Width - width) / 2;
                        if (left < 0)
                        {
                            left = 0;
                        }
                        // The point must also fall within the centred thumbnail's width, so clicks
                        // in the margins beside narrow pages return -1.
                        if (x >= left && x < (left + width))
                        {
                            result = pageIndex;
                        }
                    }
                }
            }

            return result;
        }
        private int GetDropIndexAtPoint(int x, int y)
        {
            int index = -1;
            
            if (thumbnails != null)
            {               
                // Slots are counted at 80 + 5 pixels, and any point past the last page maps to
                // PageCount. Example with no scrolling: y = 100 gives 1, an insertion before page
                // 1.
                index = (y - this.AutoScrollPosition.Y) / (80 + 5);
                if (index >= document.PageCount)
                {
                    index = document.PageCount;
                }
            }

            return index;
        }
        private void SelectSinglePage(int pageIndex)
        {
            selectedPages.Clear();
            selectedPages.Add(pageIndex);
        }
        private void TogglePageSelection(int pageIndex)
        {
            // Ctrl-click adds or removes one page, then the list is re-sorted.
            if (selectedPages.IndexOf(pageIndex) == -1)
            {
                selectedPages.Add(pageIndex);
            }
            else
            {
                selectedPages.Remove(pageIndex);
            }
            
            selectedPages.Sort();
        }
        private void ExtendSelection(int pageIndex)
        {
            if (selectedPages.Count == 0)
            {
                selectedPages.Add(pageIndex);
            }
            else
            {
                int first = selectedPages[0];
                int last = selectedPages[selectedPages.Count - 1];
                
                // Extends from the matching end of the current span: with {3, 4}, Shift-clicking 1
                // gives {1, 2, 3, 4} and 7 gives {3, 4, 5, 6, 7}. A click inside the span resets
                // it to first..clicked, so {2, 3, 4, 5, 6} with 4 becomes {2, 3, 4}. Gaps inside
                // the selection are kept when extending outward.
                if (pageIndex < first)
                {
                    for (int i = pageIndex; i < first; i++)
                    {
                        selectedPages.Add(i);
                    }
                }
                else if (pageIndex > last)
                {
                    for (int j = last + 1; j <= pageIndex; j++)
                    {
                        selectedPages.Add(j);
                    }
                }
                else
                {
                    selectedPages.Clear();
                    for (int k = first; k <= pageIndex; k++)
                    {
                        selectedPages.Add(k);
                    }
                }
            }

            selectedPages.Sort();
        }
        private void MovePages(int targetIndex)
        {   
            // Walks the ascending selection and moves each page by a relative offset toward
            // targetIndex. A page before the target gets offset target - index - 1, and every
            // entry from this one on that is still before the target is decreased by one, because
            // removing the moved page shifts them up. Example: selection {1, 2} and target 4 give
            // page 1 offset 2; the second entry then becomes 1 and also gets offset 2.
            for (int i = 0; i < selectedPages.Count; i++)
            {
                PDFPage page = document.Pages[selectedPages[i]];

                if (selectedPages[i] < targetIndex)
                {
                    int offset = targetIndex - selectedPages[i] - 1;
                    document.Pages.MoveItem(page, offset);
                    
                    for (int j = i; j < selectedPages.Count; j++)
                    {
                        if (selectedPages[j] < targetIndex)
                        {
                            selectedPages[j] = selectedPages[j] - 1;
                        }
                    }
                }
                else
                {
                    // A page after the target gets a negative offset that brings it to
                    // targetIndex; no entries are adjusted, since later selected pages lie after
                    // it and keep their positions.
                    int offset = targetIndex - selectedPages[i];
                    document.Pages.MoveItem(page, offset);
                }
            }
        }
        private void MoveThumbnail(int position, int offset)
        {
            // Moves one bitmap by a relative offset and slides the bitmaps in between one place
            // toward the gap: position 1 with offset 2 turns [a, b, c, d] into [a, c, d, b]. Zero
            // offsets and targets outside the array are ignored.
            if (offset == 0)
                return;

            if ((offset < 0) && (((position + offset)) < 0))
                return;

            if ((offset > 0) && (((position + offset)) >= thumbnails.Length))
                return;

            Bitmap bitmap = thumbnails[position];
            if (offset > 0)
            {
                for (int i = position; i < (position + offset); i++)
                {
                    thumbnails[i] = thumbnails[i + 1];
                }
            }
            else
            {
                for (int j = position; j > (position + offset); j--)
                {
                    thumbnails[j] = thumbnails[j - 1];
                }
            }

            int target = position + offset;
            thumbnails[target] = bitmap;
        }
        private void OnPagesCollectionChanged(object sender, PDFCollectionChangedEventArgs<PDFPage> e)
        {
            if (e.ChangeType == ChangeType.Add || e.ChangeType == ChangeType.Insert)
            {
                // Insert grows the array by one, copying entries before e.Position unchanged and
                // those from it onward one place later, then renders the new page synchronously
                // into the freed slot. Example: three bitmaps and position 1 give [b0, new, b1,
                // b2]; an append at the end never sets shift. The array must already exist, as
                // after StartRendering.
                int shift = 0;
                Bitmap[] bitmapArray1 = new Bitmap[thumbnails.Length + 1];
                for (int i = 0; i < thumbnails.Length; i++)
                {
                    if (i == e.Position)
                    {
                        shift = 1;
                    }
                    bitmapArray1[i + shift] = thumbnails[i];
                }
                bitmapArray1[e.Position] = document.GetEngineDocument().RenderPageImage(e.Position, 7.0, false);
                thumbnails = bitmapArray1;
                this.Refresh();
            }
            if (e.ChangeType == ChangeType.Remove)
            {
                int shift = 0;
                // Remove builds an array one shorter, skipping the bitmap at e.Position and
                // disposing it.
                Bitmap[] bitmapArray2 = new Bitmap[thumbnails.Length - 1];
                for (int j = 0; j < thumbnails.Length; j++)
                {
                    if (j != e.Position)
                    {
                        bitmapArray2[j - shift] = thumbnails[j];
                    }
                    else
                    {
                        shift = 1;
                        if (thumbnails[j] != null)
                        {
                            thumbnails[j].Dispose();
                        }
                    }
                }
                thumbnails = bitmapArray2;
                this.Refresh();
            }
            if (e.ChangeType == ChangeType.Move)
            {
                // Move shifts the bitmap at e.Position by the difference between e.OldItem's
                // current index and e.Position, using MoveThumbnail's relative offset.
                int newPosition = e.Position;
                int oldPosition = document.Pages.IndexOf(e.OldItem);
                this.MoveThumbnail(newPosition, oldPosition - newPosition);
                this.Refresh();
            }
            if ((e.ChangeType == ChangeType.ItemUpdate) && e.ChangedProperty.StartsWith("Rotation") && (thumbnails[e.Position] != null))
            {
                // The angle follows the eight letters of "Rotation" and one more character; a
                // negative angle has 360 added, so -90 becomes 270. The bitmap is turned in place
                // by the matching step, and other angles leave it unchanged.
                int degree = int.Parse(e.ChangedProperty.Substring(9));
                if (degree < 0)
                {
                    degree = 360 + degree;
                }

                switch (degree)
                {
                    case 270:
                        thumbnails[e.Position].RotateFlip(RotateFlipType.Rotate270FlipNone);
                        break;
                    case 180:
                        thumbnails[e.Position].RotateFlip(RotateFlipType.Rotate180FlipNone);
                        break;
                    case 90:
                        thumbnails[e.Position].RotateFlip(RotateFlipType.Rotate90FlipNone);
                        break;
                }

                this.Refresh();
            }
        }
        #endregion

        #region Dispose and Initialization
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container only when called from Dispose().
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            // 
            // PDFPageThumbnailView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PDFPageThumbnailView";
            this.ResumeLayout(false);
        }
        
        /// <summary>
        /// Used with delegate BeginInvoke to run RenderThumbnails off the UI thread.
        /// </summary>
        private delegate void RenderThumbnailsCallback();
        /// <summary>
        /// Passed to Control.BeginInvoke so that RefreshView repaints on the UI thread.
        /// </summary>
        private delegate void RefreshCallback();
        #endregion
    }
}
