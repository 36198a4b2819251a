/*
 * Provides a movable, resizable overlay control with eight square grab handles, and a subclass
 * that shows a markup annotation's popup note with its reply thread as editable text boxes. A
 * left-button press picks which edges to drag from the handle under the mouse, or picks a
 * whole-control move when no handle is hit. Each mouse move then changes the control's bounds from
 * the screen-coordinate delta. The popup window turns every change of its location or size into
 * pixel deltas, scales them by the zoom, and applies them as edit operations to the page
 * annotation named by the note's /Popup entry. Text typed into the reply view's boxes is written
 * straight back to the Contents of the annotation stored in each box's Tag, and any change to the
 * reply collection rebuilds every box.
 */
namespace InPlaceEditing
{
    using Point = System.Drawing.Point; // the renderer declares a global Point
    using AnnotationAppearance;
    using Annotations.Handles;
    using GARSALIX.Components.PDFEngine;
    using GARSALIX.Components.PDFEngine.PDFObjects;
    using GARSALIX.Components.EvmeLix;
    using GARSALIX.Components.EvmeLix.Annotations;
    using GARSALIX.Components.EvmeLix.Forms;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal class ResizableControl : Control, IFieldWidgetHolder
    {
        /// <summary>
        /// True from BeginResize until the next mouse-up. While it is set, mouse moves change the
        /// bounds instead of the cursor.
        /// </summary>
        private bool isResizing;
        private int handleWidth;
        private int handleHeight;
        /// <summary>
        /// None during an active drag means the whole control is moved. Otherwise it holds the
        /// flagged edges being dragged, and a drag past the opposite edge can change them.
        /// </summary>
        private ResizeEdges resizeEdges;
        /// <summary>
        /// Kept in screen coordinates, so the control moving under the mouse does not distort the
        /// next delta.
        /// </summary>
        private Point lastMousePosition;
        private Rectangle topLeftHandle;
        private Rectangle topHandle;
        private Rectangle topRightHandle;
        private Rectangle leftHandle;
        private Rectangle rightHandle;
        private Rectangle bottomLeftHandle;
        private Rectangle bottomHandle;
        private Rectangle bottomRightHandle;

        internal ResizableControl()
        {
            // Each grab handle is a 5 by 5 pixel square.
            this.handleWidth = 5;
            this.handleHeight = 5;
            // SupportsTransparentBackColor must be set before BackColor is set to Transparent.
            // Windows Forms rejects a transparent back colour on controls without that style.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
            this.BackColor = Color.Transparent;
            // Every handle starts at the origin. OnResize moves all of them except the top-left
            // one, which stays at (0,0).
            this.topLeftHandle = new Rectangle(0, 0, this.handleWidth, this.handleHeight);
            this.topHandle = new Rectangle(0, 0, this.handleWidth, this.handleHeight);
            this.topRightHandle = new Rectangle(0, 0, this.handleWidth, this.handleHeight);
            this.leftHandle = new Rectangle(0, 0, this.handleWidth, this.handleHeight);
            this.rightHandle = new Rectangle(0, 0, this.handleWidth, this.handleHeight);
            this.bottomLeftHandle = new Rectangle(0, 0, this.handleWidth, this.handleHeight);
            this.bottomHandle = new Rectangle(0, 0, this.handleWidth, this.handleHeight);
            this.bottomRightHandle = new Rectangle(0, 0, this.handleWidth, this.handleHeight);
            this.resizeEdges = ResizeEdges.None;
        }

        protected override void OnResize(EventArgs e)
        {
            // Handles are laid out inside the bounds. Centred handles sit at (size - 5) / 2, so a
            // width of 100 puts the top handle at X 47, and the right-side handles sit at Width -
            // 5, which is 95 here.
            this.topHandle.X = (base.Width - this.handleWidth) / 2;
            this.topRightHandle.X = base.Width - this.handleWidth;
            this.leftHandle.Y = (base.Height - this.handleHeight) / 2;
            this.rightHandle.X = base.Width - this.handleWidth;
            this.rightHandle.Y = (base.Height - this.handleHeight) / 2;
            this.bottomLeftHandle.Y = base.Height - this.handleHeight;
            this.bottomHandle.X = (base.Width - this.handleWidth) / 2;
            this.bottomHandle.Y = base.Height - this.handleHeight;
            this.bottomRightHandle.X = base.Width - this.handleWidth;
            this.bottomRightHandle.Y = base.Height - this.handleHeight;
            base.OnResize(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            this.PaintHighlight(e.Graphics);
            this.PaintHandles(e.Graphics);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.BeginResize(e.Location);
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (this.isResizing)
            {
                Point point = base.PointToScreen(e.Location);
                int dx = point.X - this.lastMousePosition.X;
                int dy = point.Y - this.lastMousePosition.Y;
                ResizeEdges startEdges = this.resizeEdges;
                if (this.resizeEdges == ResizeEdges.None)
                {
                    PDFPageView parent = base.Parent as PDFPageView;
                    // Positive deltas are applied only while the new right or bottom edge stays
                    // less than the parent's client size. Negative deltas are always applied. For
                    // example, with a parent width of 500, Left 400, Width 90 and dx 15, the right
                    // edge would reach 505, so the horizontal move is dropped while the vertical
                    // one is still checked on its own.
                    if ((base.Left + base.Width) + dx < parent.ClientRectangle.Width || dx < 0)
                    {
                        base.Left += dx;
                    }
                    if ((base.Top + base.Height) + dy < parent.ClientRectangle.Height || dy < 0)
                    {
                        base.Top += dy;
                    }
                }
                // Dragging the left edge moves Left by the mouse delta and shrinks Width by the
                // same amount, so the right edge stays put.
                if ((this.resizeEdges & ResizeEdges.Left) == ResizeEdges.Left)
                {
                    base.Left += dx;
                    int width = base.Width - dx;
                    // Dragging the left edge past the right one leaves a positive width and turns
                    // the drag into a right-edge drag. For example, with Width 10 and dx 14, Left
                    // moves by 14, the width of -4 becomes 4, and the edges switch from Left to
                    // Right. A result of exactly 0 becomes 1.
                    if ((width < 1) && (dx > 0))
                    {
                        if (width == 0)
                        {
                            width = 1;
                        }
                        else if (width < 0)
                        {
                            width = -width;
                        }
                        this.resizeEdges &= ~ResizeEdges.Left;
                        this.resizeEdges |= ResizeEdges.Right;
                    }
                    base.Width = width;
                }
                if ((this.resizeEdges & ResizeEdges.Top) == ResizeEdges.Top)
                {
                    base.Top += dy;
                    int height = base.Height - dy;
                    // Same flip for the top edge. With Height 8 and dy 8 the height would be 0, so
                    // it is set to 1 and the drag switches to the bottom edge.
                    if ((height < 1) && (dy > 0))
                    {
                        if (height == 0)
                        {
                            height = 1;
                        }
                        else if (height < 0)
                        {
                            height = -height;
                        }
                        this.resizeEdges &= ~ResizeEdges.Top;
                        this.resizeEdges |= ResizeEdges.Bottom;
                    }
                    base.Height = height;
                }
                // The right edge only changes Width, and Left stays fixed. A delta that takes the
                // width below 1 flips the drag over to the left edge. The edges held at the start
                // of the move are checked, so a flip made above takes effect from the next move.
                if ((startEdges & ResizeEdges.Right) == ResizeEdges.Right)
                {
                    int newWidth = base.Width + dx;
                    // For example, with Width 3 and dx -5 the width of -2 becomes 2, and later
                    // moves drag the left edge.
                    if ((newWidth < 1) && (dx < 0))
                    {
                        if (newWidth == 0)
                        {
                            newWidth = 1;
                        }
                        else if (newWidth < 0)
                        {
                            newWidth = -newWidth;
                        }
                        this.resizeEdges &= ~ResizeEdges.Right;
                        this.resizeEdges |= ResizeEdges.Left;
                    }
                    base.Width = newWidth;
                }
                if ((startEdges & ResizeEdges.Bottom) == ResizeEdges.Bottom)
                {
                    int newHeight = base.Height + dy;
                    if ((newHeight < 1) && (dy < 0))
                    {
                        if (newHeight == 0)
                        {
                            newHeight = 1;
                        }
                        else if (newHeight < 0)
                        {
                            newHeight = -newHeight;
                        }
                        this.resizeEdges &= ~ResizeEdges.Bottom;
                        this.resizeEdges |= ResizeEdges.Top;
                    }
                    base.Height = newHeight;
                }
                this.lastMousePosition = point;
            }
            else
            {
                // When no drag is under way, the cursor previews what a press at this point would
                // do.
                base.Cursor = this.GetCursorAt(e.Location);
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (this.isResizing)
            {
                this.isResizing = false;
                base.Capture = false;
                // The edges passed here can differ from those at the start if the drag flipped
                // across the opposite edge.
                this.OnResizeEnded(this.resizeEdges);
                this.resizeEdges = ResizeEdges.None;
            }
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Empty hooks called by BeginResize and OnMouseUp. Subclasses override them to react to a
        /// drag.
        /// </summary>
        protected virtual void OnResizeStarted(ResizeEdges edges)
        {
        }

        protected virtual void OnResizeEnded(ResizeEdges edges)
        {
        }

        /// <summary>
        /// Fills the whole client area with yellow at alpha 0x40 so the content underneath stays
        /// visible.
        /// </summary>
        protected virtual void PaintHighlight(Graphics graphics)
        {
            Color color = Color.FromArgb(0x40, Color.Yellow);
            SolidBrush brush = new SolidBrush(color);
            graphics.FillRectangle(brush, base.ClientRectangle);
            brush.Dispose();
        }

        protected virtual void PaintHandles(Graphics graphics)
        {
            graphics.DrawRectangle(Pens.Black, 0, 0, base.Width - 1, base.Height - 1);
            graphics.FillRectangle(Brushes.Black, this.topLeftHandle);
            graphics.FillRectangle(Brushes.Black, this.topHandle);
            graphics.FillRectangle(Brushes.Black, this.topRightHandle);
            graphics.FillRectangle(Brushes.Black, this.leftHandle);
            graphics.FillRectangle(Brushes.Black, this.rightHandle);
            graphics.FillRectangle(Brushes.Black, this.bottomLeftHandle);
            graphics.FillRectangle(Brushes.Black, this.bottomHandle);
            graphics.FillRectangle(Brushes.Black, this.bottomRightHandle);
        }

        /// <summary>
        /// Later tests override earlier ones, so where handles overlap on a very small control, the
        /// edge handles win over the corners. Outside every handle the move cursor is returned.
        /// </summary>
        private Cursor GetCursorAt(Point location)
        {
            Cursor sizeAll = Cursors.SizeAll;
            if (this.topLeftHandle.Contains(location) || this.bottomRightHandle.Contains(location))
            {
                sizeAll = Cursors.SizeNWSE;
            }
            if (this.topRightHandle.Contains(location) || this.bottomLeftHandle.Contains(location))
            {
                sizeAll = Cursors.SizeNESW;
            }
            if (this.topHandle.Contains(location) || this.bottomHandle.Contains(location))
            {
                sizeAll = Cursors.SizeNS;
            }
            if (this.leftHandle.Contains(location) || this.rightHandle.Contains(location))
            {
                sizeAll = Cursors.SizeWE;
            }
            return sizeAll;
        }

        /// <summary>
        /// Uses the same handle-to-edge mapping as GetCursorAt. When handles overlap, the last
        /// match wins, and a point outside every handle returns None, which OnMouseMove treats as a
        /// move.
        /// </summary>
        private ResizeEdges GetEdgesAt(Point location)
        {
            ResizeEdges edges = ResizeEdges.None;
            if (this.topLeftHandle.Contains(location))
            {
                edges = ResizeEdges.Top | ResizeEdges.Left;
            }
            if (this.topHandle.Contains(location))
            {
                edges = ResizeEdges.Top;
            }
            if (this.topRightHandle.Contains(location))
            {
                edges = ResizeEdges.Top | ResizeEdges.Right;
            }
            if (this.leftHandle.Contains(location))
            {
                edges = ResizeEdges.Left;
            }
            if (this.rightHandle.Contains(location))
            {
                edges = ResizeEdges.Right;
            }
            if (this.bottomLeftHandle.Contains(location))
            {
                edges = ResizeEdges.Bottom | ResizeEdges.Left;
            }
            if (this.bottomHandle.Contains(location))
            {
                edges = ResizeEdges.Bottom;
            }
            if (this.bottomRightHandle.Contains(location))
            {
                edges = ResizeEdges.Bottom | ResizeEdges.Right;
            }
            return edges;
        }

        internal void BeginResize(Point location)
        {
            this.isResizing = true;
            base.Cursor = this.GetCursorAt(location);
            // Capturing the mouse keeps move and up messages coming to this control even when the
            // pointer leaves its bounds during a fast drag.
            base.Capture = true;
            // Screen coordinates are needed because the control itself moves. A client-coordinate
            // delta would shrink by the same amount the control had just moved.
            this.lastMousePosition = base.PointToScreen(location);
            this.resizeEdges = this.GetEdgesAt(location);
            this.OnResizeStarted(this.resizeEdges);
        }

        /// <summary>
        /// Members of IFieldWidgetHolder. This control reports no widget and an empty value.
        /// </summary>
        public PDFFieldWidget FieldWidget
        {
            get
            {
                return null;
            }
        }

        public string GetFieldValue()
        {
            return "";
        }
    }

    /// <summary>
    /// Popup window for one markup annotation. It draws a header and footer itself, holds a close
    /// button and a scrolling panel with the replies view, and mirrors its own moves and resizes
    /// onto the popup annotation.
    /// </summary>
    internal class AnnotationPopupWindow : ResizableControl
    {
        private Button btnClose;
        private EventHandler<EventArgs> closed;
        private EventHandler<EventArgs> resizeStarted;
        private EventHandler<EventArgs> resizeEnded;
        private IContainer components;
        /// <summary>
        /// The value -99999 marks a baseline that has not been recorded yet. The first location or
        /// size event that sees an annotation copies the current value instead, so it produces a
        /// delta of 0.
        /// </summary>
        private int lastLeft;
        private int lastTop;
        private int lastWidth;
        private int lastHeight;
        /// <summary>
        /// The page annotation whose COS object matches the note's /Popup entry. Geometry edits and
        /// the /Open flag go to this object, not to the markup annotation.
        /// </summary>
        private PDFAnnotation popupAnnotation;
        private bool resizeFinished;
        /// <summary>
        /// When false, moves still update the baselines but are not applied to the annotation.
        /// </summary>
        private bool updateBoundsOnMove;
        private Panel pnlEditors;
        private PDFMarkupAnnotation annotation;
        /// <summary>
        /// Zoom as a percentage, divided by 100 before scaling, so 150 gives a factor of 1.5.
        /// </summary>
        private double zoom;

        public AnnotationPopupWindow()
        {
            this.lastLeft = -99999;
            this.lastTop = -99999;
            this.lastWidth = -99999;
            this.lastHeight = -99999;
            base.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            base.UpdateStyles();
            this.BackColor = SystemColors.Control;
            this.InitializeComponent();
            // The replies view is the only child of pnlEditors. Annotation, FocusEditor and
            // ClearAnnotation reach it as Controls[0].
            AnnotationRepliesView control = new AnnotationRepliesView();
            control.Dock = DockStyle.Fill;
            this.pnlEditors.Controls.Add(control);
            this.updateBoundsOnMove = true;
            this.resizeFinished = true;
        }

        internal event EventHandler<EventArgs> Closed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.closed = (EventHandler<EventArgs>) Delegate.Combine(this.closed, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.closed = (EventHandler<EventArgs>) Delegate.Remove(this.closed, value);
            }
        }

        internal event EventHandler<EventArgs> ResizeStarted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.resizeStarted = (EventHandler<EventArgs>) Delegate.Combine(this.resizeStarted, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.resizeStarted = (EventHandler<EventArgs>) Delegate.Remove(this.resizeStarted, value);
            }
        }

        internal event EventHandler<EventArgs> ResizeEnded
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.resizeEnded = (EventHandler<EventArgs>) Delegate.Combine(this.resizeEnded, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.resizeEnded = (EventHandler<EventArgs>) Delegate.Remove(this.resizeEnded, value);
            }
        }

        public PDFMarkupAnnotation Annotation
        {
            get
            {
                return this.annotation;
            }
            set
            {
                this.annotation = value;
                if (this.annotation != null)
                {
                    (this.pnlEditors.Controls[0] as AnnotationRepliesView).Note = this.annotation;
                    // The /Popup entry is compared with == against each page annotation's COS
                    // object, and the first match becomes popupAnnotation.
                    PDFCosObject obj2 = this.annotation.InternalDictionary["/Popup"] as PDFCosObject;
                    int index = 0;
                    while (index < this.annotation.Page.Annotations.Count)
                    {
                        if (this.annotation.Page.Annotations[index].GetAnnotationCosObject() == obj2)
                        {
                            this.popupAnnotation = this.annotation.Page.Annotations[index];
                            return;
                        }
                        index++;
                    }
                }
                else
                {
                    this.popupAnnotation = null;
                }
            }
        }

        internal PDFAnnotation ParentAnnotation
        {
            get
            {
                return this.popupAnnotation;
            }
        }

        /// <summary>
        /// Write-only. Set it before the window is moved or resized, because OnLocationChanged and
        /// OnResize read it to scale each delta.
        /// </summary>
        internal double Zoom
        {
            set
            {
                this.zoom = value;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The popup is marked closed in its dictionary before ClearAnnotation sets
            // popupAnnotation to null.
            this.popupAnnotation.InternalDictionary.SetBool("/Open", false);
            this.ClearAnnotation();
            if (this.closed != null)
            {
                // Subscribers receive a null EventArgs.
                this.closed(this, null);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Any change of Left or Top becomes a Translate of the popup annotation. A left-edge or
        /// top-edge drag changes both location and size, so it reaches the annotation as a
        /// Translate followed by a resize.
        /// </summary>
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            if (this.annotation != null)
            {
                if (this.lastLeft == -99999)
                {
                    this.lastLeft = base.Left;
                }
                if (this.lastTop == -99999)
                {
                    this.lastTop = base.Top;
                }
                int dx = base.Left - this.lastLeft;
                // The sign is flipped because screen Y grows downward while PDF page Y grows
                // upward. Moving the window 10 pixels down gives dy = -10.
                int dy = -(base.Top - this.lastTop);
                if ((dx != 0) || (dy != 0))
                {
                    if (this.updateBoundsOnMove)
                    {
                        // The pixel delta is scaled by PageGeometry.ScaleToPoints using 96 and the
                        // zoom factor.
                        double xDistance = PageGeometry.ScaleToPoints(dx, 96.0, this.zoom / 100.0);
                        double yDistance = PageGeometry.ScaleToPoints(dy, 96.0, this.zoom / 100.0);
                        this.popupAnnotation.ApplyEditOperation(AnnotationEditOperation.Translate, xDistance, yDistance);
                    }
                }
                // The baselines are updated even when no edit is applied, so the next delta is
                // measured from here.
                this.lastLeft = base.Left;
                this.lastTop = base.Top;
            }
        }

        /// <summary>
        /// base.OnResize runs first so the handle rectangles are repositioned. Width changes are
        /// applied as ResizeRight, and height changes as ResizeBottom.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (this.annotation != null)
            {
                if (this.lastWidth == -99999)
                {
                    this.lastWidth = base.Width;
                }
                if (this.lastHeight == -99999)
                {
                    this.lastHeight = base.Height;
                }
                int widthChange = base.Width - this.lastWidth;
                // Negated for the same Y-axis reason as in OnLocationChanged. Growing the window
                // 10 pixels taller gives heightChange = -10.
                int heightChange = -(base.Height - this.lastHeight);
                if ((widthChange != 0) || (heightChange != 0))
                {
                    double width = PageGeometry.ScaleToPoints(widthChange, 96.0, this.zoom / 100.0);
                    double height = PageGeometry.ScaleToPoints(heightChange, 96.0, this.zoom / 100.0);
                    if (widthChange != 0)
                    {
                        this.popupAnnotation.ApplyEditOperation(AnnotationEditOperation.ResizeRight, width, 0.0);
                    }
                    if (heightChange != 0)
                    {
                        this.popupAnnotation.ApplyEditOperation(AnnotationEditOperation.ResizeBottom, 0.0, height);
                    }
                }
                this.lastWidth = base.Width;
                this.lastHeight = base.Height;
            }
        }

        /// <summary>
        /// resizeFinished is false between the start and the end of a drag, and the matching event
        /// is raised to subscribers.
        /// </summary>
        protected override void OnResizeStarted(ResizeEdges edges)
        {
            this.resizeFinished = false;
            if (this.resizeStarted != null)
            {
                this.resizeStarted(this, new EventArgs());
            }
        }

        protected override void OnResizeEnded(ResizeEdges edges)
        {
            this.resizeFinished = true;
            if (this.resizeEnded != null)
            {
                this.resizeEnded(this, new EventArgs());
            }
        }

        /// <summary>
        /// Replaces the yellow overlay with the annotation's colour, or white when it has none. It
        /// then draws a one-pixel border, the subject in bold and the author in two 16-pixel rows
        /// at the top, and the modified date in the bottom 16 pixels.
        /// </summary>
        protected override void PaintHighlight(Graphics graphics)
        {
            if (this.annotation.Color != null)
            {
                graphics.Clear(this.annotation.Color.ToGdiColor());
            }
            else
            {
                graphics.Clear(Color.White);
            }
            graphics.DrawRectangle(Pens.Black, 0, 0, base.ClientSize.Width - 1, base.ClientSize.Height - 1);
            Font prototype = new Font("Verdana", 8f, FontStyle.Bold, GraphicsUnit.Point);
            Font font2 = new Font("Verdana", 8f, FontStyle.Regular, GraphicsUnit.Point);
            // The rows stop 25 pixels short of the right side so text stays clear of the close
            // button. At the default width of 280 the text ends at 255, and the button starts at
            // 258.
            Rectangle bounds = new Rectangle(0, 0, this.Width - 0x19, 0x10);
            TextRenderer.DrawText(graphics, this.annotation.Subject, prototype, bounds, Color.Black, TextFormatFlags.EndEllipsis);
            Rectangle rectangle2 = new Rectangle(0, 0x10, this.Width - 0x19, 0x10);
            TextRenderer.DrawText(graphics, this.annotation.Author, font2, rectangle2, Color.Black, TextFormatFlags.EndEllipsis);
            TextRenderer.DrawText(graphics, this.annotation.ModifiedDate.ToString(), font2, new Point(0, base.Height - 0x10), Color.Black);
            prototype.Dispose();
            font2.Dispose();
        }

        /// <summary>
        /// No grab handles are drawn. The border is drawn in PaintHighlight instead.
        /// </summary>
        protected override void PaintHandles(Graphics graphics)
        {
        }

        /// <summary>
        /// Focuses the last text box the replies view created, which is the last reply in
        /// depth-first order, or the note itself when there are no replies.
        /// </summary>
        internal void FocusEditor()
        {
            (this.pnlEditors.Controls[0] as AnnotationRepliesView).FocusLastTextBox();
        }

        /// <summary>
        /// Setting Note to null on the view unsubscribes it from the replies collection and removes
        /// its editors.
        /// </summary>
        internal void ClearAnnotation()
        {
            this.annotation = null;
            this.popupAnnotation = null;
            (this.pnlEditors.Controls[0] as AnnotationRepliesView).Note = null;
            // Removes the close button and the editor panel from the window. The replies view
            // stays inside pnlEditors.
            base.Controls.Clear();
        }

        /// <summary>
        /// Lays out a 280 by 245 window. The 20 by 20 close button sits at X 258 and is anchored
        /// top-right. The editor panel starts at (1, 37), is 278 by 183 and is anchored on all
        /// sides. That leaves 37 pixels for the two header rows and 25 pixels at the bottom for the
        /// date, and the panel stretches when the window is resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnClose = new Button();
            this.pnlEditors = new Panel();
            base.SuspendLayout();
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Location = new Point(0x102, 2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(20, 20);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "X";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.pnlEditors.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
            this.pnlEditors.AutoScroll = true;
            this.pnlEditors.Location = new Point(1, 0x25);
            this.pnlEditors.Name = "pnlEditors";
            this.pnlEditors.Size = new Size(0x116, 0xb7);
            this.pnlEditors.TabIndex = 4;
            base.Controls.Add(this.pnlEditors);
            base.Controls.Add(this.btnClose);
            this.Name = "AnnotationPopupWindow";
            base.Size = new Size(280, 0xf5);
            base.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Scrollable list of text boxes: one for the note, then, depth-first, a two-line header and a
    /// text box for each reply. Nested replies are indented by indentStep per level.
    /// </summary>
    internal class AnnotationRepliesView : System.Windows.Forms.UserControl
    {
        private int indentStep;
        private GARSALIX.Components.EvmeLix.Annotations.PDFAnnotation note;

        public AnnotationRepliesView()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
            this.BackColor = SystemColors.Window;
            this.indentStep = 10;
            this.AutoScroll = true;
        }

        /// <summary>
        /// Assigning the same object again does nothing. A new note unhooks the old note's reply
        /// collection, rebuilds all editors and subscribes to the new collection, so reply changes
        /// trigger a full rebuild.
        /// </summary>
        internal PDFAnnotation Note
        {
            set
            {
                if (value != this.note)
                {
                    if (this.note != null)
                    {
                        this.note.Replies.CollectionChanged -= new System.EventHandler<GARSALIX.Components.EvmeLix.PDFCollectionChangedEventArgs<GARSALIX.Components.EvmeLix.Annotations.PDFMarkupAnnotation>>(this.OnRepliesCollectionChanged);
                        this.ClearEditors();
                    }
                    this.note = value;
                    if (this.note != null)
                    {
                        this.note.Replies.CollectionChanged += new System.EventHandler<GARSALIX.Components.EvmeLix.PDFCollectionChangedEventArgs<GARSALIX.Components.EvmeLix.Annotations.PDFMarkupAnnotation>>(this.OnRepliesCollectionChanged);
                        this.BuildEditors();
                    }
                }
            }
        }

        /// <summary>
        /// Controls are added in display order, so scanning backward finds the bottom-most text
        /// box. Labels are skipped.
        /// </summary>
        internal void FocusLastTextBox()
        {
            for (int i = this.Controls.Count - 1; i >= 0; i--)
            {
                TextBox ctrl = this.Controls[i] as TextBox;
                if (ctrl != null)
                {
                    ctrl.Focus();
                    return;
                }
            }
        }

        private void OnRepliesCollectionChanged(object sender, PDFCollectionChangedEventArgs<PDFMarkupAnnotation> e)
        {
            this.ClearEditors();
            this.BuildEditors();
        }

        /// <summary>
        /// The note's box sits at (0,0), is 50 pixels tall and is tagged with the note. Replies are
        /// stacked below it starting at top 50, and focus ends on the note's box with its text
        /// selected.
        /// </summary>
        private void BuildEditors()
        {
            TextBox ctrl;
            (ctrl = new TextBox()).Multiline = true;
            ctrl.BorderStyle = BorderStyle.FixedSingle;
            ctrl.ScrollBars = ScrollBars.Vertical;
            // The text is set before the TextChanged handler is attached, so loading it does not
            // write it back to the annotation.
            ctrl.Text = this.note.Contents;
            ctrl.Location = new Point(0, 0);
            ctrl.Width = this.ClientSize.Width;
            ctrl.Height = 50;
            ctrl.Tag = this.note;
            ctrl.TextChanged += new EventHandler(this.OnEditorTextChanged);
            ctrl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // With no replies, the note's box is docked to fill the whole view.
            if (this.note.Replies.Count == 0)
            {
                ctrl.Dock = DockStyle.Fill;
            }
            this.Controls.Add(ctrl);
            string str = "";
            // The note's subject, when it is a markup annotation, becomes the fallback title for
            // replies with an empty subject.
            PDFMarkupAnnotation markupNote = this.note as PDFMarkupAnnotation;
            if (markupNote != null)
            {
                str = markupNote.Subject;
            }
            int top = ctrl.Height;
            // Top-level replies start with an indent of 10, numbers "1.", "2.", and so on, and the
            // prefix "RE: ".
            this.AddReplies(this.note.Replies, this.indentStep, ref top, "", "RE: ", str);
            ctrl.Focus();
            ctrl.SelectAll();
        }

        /// <summary>
        /// Adds a title label and a creation-date label and advances top by 32. For example, with
        /// top 50 the title goes at Y 54, the date at Y 68, and top ends at 82, where the reply's
        /// box is placed.
        /// </summary>
        private void AddReplyHeader(PDFMarkupAnnotation reply, int indent, ref int top, string number, string prefix, string defaultSubject)
        {
            Label label;
            (label = new Label()).AutoSize = false;
            label.AutoEllipsis = true;
            label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label.Location = new Point(indent, top + 4);
            label.Width = this.ClientSize.Width - indent;
            label.Height = 14;
            top += label.Height + 4;
            // The label reads the number, a space, the prefix, then the subject. For example,
            // "2.1. RE: RE: " followed by the subject for the first reply to the second reply.
            label.Text = number + " " + prefix;

            if (reply.Subject.Length > 0)
            {
                label.Text = label.Text + reply.Subject;
            }
            else
            {
                label.Text = label.Text + defaultSubject;
            }
            this.Controls.Add(label);
            Label label2;
            (label2 = new Label()).AutoSize = false;
            label2.AutoEllipsis = true;
            label2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label2.Text = (reply.CreationDate.ToString());
            this.Controls.Add(label2);
            label2.Location = (new Point(indent, top));
            label2.Width = (this.ClientSize.Width - indent);
            label2.Height = (14);
            label2.BackColor = Color.Transparent;
            top += label2.Height;
        }

        /// <summary>
        /// Recurses depth-first with top passed by reference, so each header and box is stacked
        /// below everything added before it. Each level adds 10 to the indent, appends its own
        /// index to the number and adds another "RE: " to the prefix.
        /// </summary>
        private void AddReplies(PDFAnnotationReplyCollection replies, int indent, ref int top, string number, string prefix, string defaultSubject)
        {
            for (int i = 0; i < replies.Count; i++)
            {
                this.AddReplyHeader(replies[i], indent, ref top, number + (i + 1).ToString() + ".", prefix, defaultSubject);
                TextBox ctrl;
                (ctrl = new TextBox()).Multiline = true;
                ctrl.BorderStyle = BorderStyle.FixedSingle;
                ctrl.ScrollBars = ScrollBars.Vertical;
                ctrl.Text = replies[i].Contents;
                ctrl.Location = new Point(indent, top);
                ctrl.Width = this.ClientSize.Width - indent;
                ctrl.Height = 50;
                // The Tag is the link OnEditorTextChanged uses to find the annotation to update.
                ctrl.Tag = replies[i];
                ctrl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                ctrl.TextChanged += new EventHandler(this.OnEditorTextChanged);
                this.Controls.Add(ctrl);
                top += ctrl.Height;
                this.AddReplies(replies[i].Replies, indent + this.indentStep, ref top, number + (i + 1).ToString() + ".", "RE: " + prefix, defaultSubject);
            }
        }

        /// <summary>
        /// Unhooks and untags every text box before removing all controls, including the labels.
        /// </summary>
        private void ClearEditors()
        {
            for (int i = 0; i < this.Controls.Count; i++)
            {
                TextBox ctrl = this.Controls[i] as TextBox;
                if (ctrl != null)
                {
                    ctrl.Tag = null;
                    ctrl.TextChanged -= new EventHandler(this.OnEditorTextChanged);
                }
            }
            this.Controls.Clear();
        }

        /// <summary>
        /// Every edit is written straight to the Contents of the annotation stored in the box's
        /// Tag.
        /// </summary>
        private void OnEditorTextChanged(object sender, EventArgs e)
        {
            TextBox box = sender as TextBox;
            if (box != null)
            {
                PDFAnnotation tag = box.Tag as PDFAnnotation;
                tag.Contents = box.Text;
            }
        }
    }
}
