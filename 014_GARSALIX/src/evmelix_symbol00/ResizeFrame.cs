/*
 * A transparent, yellow-tinted box that the user drags to move or resize it over its parent page
 * view. Eight 5×5 handles are kept in client coordinates by OnResize and drawn by PaintFrame. The
 * same rectangles choose the hover cursor in GetCursorAt and the drag mode in GetDragModeAt. A
 * left press calls BeginDrag, which captures the mouse and records the mode. OnMouseMove then
 * applies screen-space deltas to Left, Top, Width and Height until OnMouseUp releases capture,
 * reports the final mode and resets it to Move. Pulling an edge past its opposite edge flips the
 * mode, so the drag carries on from the other side.
 */
namespace evmelix_symbol00 {
    internal class ResizeFrame : System.Windows.Forms.Control, evmelix_symbol00 {
        /// <summary>
        /// True from BeginDrag until the next OnMouseUp; while it is set, mouse moves change the
        /// bounds instead of only the cursor.
        /// </summary>
        private bool isDragging;
        /// <summary>
        /// Either Move or a mix of the four Resize flags; it can change mid-drag when an edge is
        /// pulled past its opposite edge.
        /// </summary>
        private evmelix_symbol09 dragMode;
        /// <summary>
        /// Last pointer position in screen coordinates; screen space is used because the control
        /// itself moves while dragging, which would shift any client-space reading.
        /// </summary>
        private System.Drawing.Point lastMousePosition;
        /// <summary>
        /// Handle size in pixels; the rectangles are built from these once in the constructor, so
        /// changing them afterwards would not resize the handles.
        /// </summary>
        private int handleWidth = 5;
        private int handleHeight = 5;
        /// <summary>
        /// Handle rectangles in client coordinates; OnResize updates only their X and Y. The
        /// top-left handle stays at (0, 0), and the others sit there too until the first resize.
        /// </summary>
        private System.Drawing.Rectangle topLeftHandle;
        private System.Drawing.Rectangle topCenterHandle;
        private System.Drawing.Rectangle topRightHandle;
        private System.Drawing.Rectangle middleLeftHandle;
        private System.Drawing.Rectangle middleRightHandle;
        private System.Drawing.Rectangle bottomLeftHandle;
        private System.Drawing.Rectangle bottomCenterHandle;
        private System.Drawing.Rectangle bottomRightHandle;

        internal ResizeFrame() {
            // Custom double-buffered painting that repaints on every resize, so the handles are
            // redrawn where OnResize put them; SupportsTransparentBackColor must be on before
            // BackColor is set to Transparent below, or WinForms rejects that color.
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.ResizeRedraw | System.Windows.Forms.ControlStyles.SupportsTransparentBackColor | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();
            BackColor = System.Drawing.Color.Transparent;
            topLeftHandle = new System.Drawing.Rectangle(0, 0, handleWidth, handleHeight);
            topCenterHandle = new System.Drawing.Rectangle(0, 0, handleWidth, handleHeight);
            topRightHandle = new System.Drawing.Rectangle(0, 0, handleWidth, handleHeight);
            middleLeftHandle = new System.Drawing.Rectangle(0, 0, handleWidth, handleHeight);
            middleRightHandle = new System.Drawing.Rectangle(0, 0, handleWidth, handleHeight);
            bottomLeftHandle = new System.Drawing.Rectangle(0, 0, handleWidth, handleHeight);
            bottomCenterHandle = new System.Drawing.Rectangle(0, 0, handleWidth, handleHeight);
            bottomRightHandle = new System.Drawing.Rectangle(0, 0, handleWidth, handleHeight);
            // Start in Move so that a press outside every handle moves the frame.
            dragMode = evmelix_symbol09.Move;
        }

        /// <summary>
        /// Places each handle on an edge or corner for the new size: with Width 100 and handleWidth
        /// 5, topCenter X is (100 - 5) / 2 = 47 and topRight X is 95.
        /// </summary>
        protected override void OnResize(System.EventArgs e) {
            topCenterHandle.X = (Width - handleWidth) / 2;
            topRightHandle.X = Width - handleWidth;
            middleLeftHandle.Y = (Height - handleHeight) / 2;
            middleRightHandle.X = Width - handleWidth;
            middleRightHandle.Y = (Height - handleHeight) / 2;
            bottomLeftHandle.Y = Height - handleHeight;
            bottomCenterHandle.X = (Width - handleWidth) / 2;
            bottomCenterHandle.Y = Height - handleHeight;
            bottomRightHandle.X = Width - handleWidth;
            bottomRightHandle.Y = Height - handleHeight;
            base.OnResize(e);
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
            // Background first, so the outline and handles are drawn over the tint.
            this.PaintBackground(e.Graphics);
            this.PaintFrame(e.Graphics);
        }

        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e) {
            // Only the left button starts a drag; other buttons go straight to the base handler.
            if (e.Button == System.Windows.Forms.MouseButtons.Left) {
                BeginDrag(e.Location);
            }

            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e) {
            if (isDragging) {
                // Delta since the previous event; lastMousePosition is advanced at the end of this
                // branch, so each move applies only its own step.
                System.Drawing.Point screenPosition = PointToScreen(e.Location);
                int dx = screenPosition.X - lastMousePosition.X;
                int dy = screenPosition.Y - lastMousePosition.Y;
                evmelix_symbol09 startMode = dragMode;
                // Plain move: the frame goes right or down only while its far edge plus the delta
                // stays inside the parent's client area, while moves left or up are always
                // applied.
                if (dragMode == evmelix_symbol09.Move) {
                    GARSALIX.Components.EvmeLix.PDFPageView pageView = Parent as GARSALIX.Components.EvmeLix.PDFPageView;
                    if (Left + Width + dx < pageView.ClientRectangle.Width || dx < 0) {
                        Left = Left + dx;
                    }

                    if (Top + Height + dy < pageView.ClientRectangle.Height || dy < 0) {
                        Top = Top + dy;
                    }
                }

                // Left edge: Left shifts and Width shrinks by the same delta, so the right edge
                // stays put. Dragging past the right edge flips to ResizeRight; for example, Width
                // 10 with dx 14 gives -4, which is used as 4, while Left has already moved by 14.
                if ((dragMode & evmelix_symbol09.ResizeLeft) == evmelix_symbol09.ResizeLeft) {
                    Left = Left + dx;
                    int newWidth = Width - dx;
                    if (newWidth < 1 && dx > 0) {
                        // A width of exactly 0 becomes 1 rather than an empty control.
                        if (newWidth == 0) {
                            newWidth = 1;
                        }
                        else if (newWidth < 0) {
                            newWidth = -newWidth;
                        }

                        dragMode = dragMode & (~evmelix_symbol09.ResizeLeft);
                        dragMode = dragMode | evmelix_symbol09.ResizeRight;
                    }

                    Width = newWidth;
                }

                // The top edge works like the left edge on the vertical axis and flips to
                // ResizeBottom when dragged below the bottom edge.
                if ((dragMode & evmelix_symbol09.ResizeTop) == evmelix_symbol09.ResizeTop) {
                    Top = Top + dy;
                    int newHeight = Height - dy;
                    if (newHeight < 1 && dy > 0) {
                        if (newHeight == 0) {
                            newHeight = 1;
                        }
                        else if (newHeight < 0) {
                            newHeight = -newHeight;
                        }

                        dragMode = dragMode & (~evmelix_symbol09.ResizeTop);
                        dragMode = dragMode | evmelix_symbol09.ResizeBottom;
                    }

                    Height = newHeight;
                }

                // This checks the mode held at the start of the move, so a flip made above takes
                // effect from the next mouse move.
                if ((startMode & evmelix_symbol09.ResizeRight) == evmelix_symbol09.ResizeRight) {
                    // Right edge: only Width changes. Dragging left past the left edge, for
                    // example Width 10 with dx -13, gives -3, which is used as 3, and switches the
                    // mode to ResizeLeft.
                    int newWidth = Width + dx;
                    if (newWidth < 1 && dx < 0) {
                        if (newWidth == 0) {
                            newWidth = 1;
                        }
                        else if (newWidth < 0) {
                            newWidth = -newWidth;
                        }

                        dragMode = dragMode & (~evmelix_symbol09.ResizeRight);
                        dragMode = dragMode | evmelix_symbol09.ResizeLeft;
                    }

                    Width = newWidth;
                }

                if ((startMode & evmelix_symbol09.ResizeBottom) == evmelix_symbol09.ResizeBottom) {
                    // The bottom edge mirrors the right edge vertically and flips to ResizeTop.
                    int newHeight = Height + dy;
                    if (newHeight < 1 && dy < 0) {
                        if (newHeight == 0) {
                            newHeight = 1;
                        }
                        else if (newHeight < 0) {
                            newHeight = -newHeight;
                        }

                        dragMode = dragMode & (~evmelix_symbol09.ResizeBottom);
                        dragMode = dragMode | evmelix_symbol09.ResizeTop;
                    }

                    Height = newHeight;
                }

                lastMousePosition = screenPosition;
            }
            else {
                // When not dragging, only show which handle, if any, is under the pointer.
                Cursor = this.GetCursorAt(e.Location);
            }

            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e) {
            if (isDragging) {
                isDragging = false;
                // Releases the capture taken in BeginDrag.
                Capture = false;
                // Reports the mode in effect at release, which after a flip can differ from the
                // one given to OnDragStarted; the reset to Move comes only after this call.
                this.OnDragCompleted(dragMode);
                dragMode = evmelix_symbol09.Move;
            }

            base.OnMouseUp(e);
        }

        /// <summary>
        /// Empty hooks for subclasses, called once when a drag starts and once when it ends.
        /// </summary>
        protected virtual void OnDragStarted(evmelix_symbol09 mode) {
        }

        protected virtual void OnDragCompleted(evmelix_symbol09 mode) {
        }

        protected virtual void PaintBackground(System.Drawing.Graphics graphics) {
            // Yellow at alpha 64 of 255, so whatever is behind the frame stays visible.
            System.Drawing.Color fillColor = System.Drawing.Color.FromArgb(64, System.Drawing.Color.Yellow);
            System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(fillColor);
            graphics.FillRectangle(brush, ClientRectangle);
            brush.Dispose();
        }

        protected virtual void PaintFrame(System.Drawing.Graphics graphics) {
            // Width - 1 and Height - 1 are used because DrawRectangle covers one pixel beyond the
            // given size, which would push the right and bottom lines outside the client area.
            graphics.DrawRectangle(System.Drawing.Pens.Black, 0, 0, Width - 1, Height - 1);
            graphics.FillRectangle(System.Drawing.Brushes.Black, topLeftHandle);
            graphics.FillRectangle(System.Drawing.Brushes.Black, topCenterHandle);
            graphics.FillRectangle(System.Drawing.Brushes.Black, topRightHandle);
            graphics.FillRectangle(System.Drawing.Brushes.Black, middleLeftHandle);
            graphics.FillRectangle(System.Drawing.Brushes.Black, middleRightHandle);
            graphics.FillRectangle(System.Drawing.Brushes.Black, bottomLeftHandle);
            graphics.FillRectangle(System.Drawing.Brushes.Black, bottomCenterHandle);
            graphics.FillRectangle(System.Drawing.Brushes.Black, bottomRightHandle);
        }

        private System.Windows.Forms.Cursor GetCursorAt(System.Drawing.Point location) {
            // Starts at SizeAll for moving, and each later matching handle overwrites it; where a
            // small size makes handles overlap, the last matching check wins.
            System.Windows.Forms.Cursor cursor = System.Windows.Forms.Cursors.SizeAll;
            if (topLeftHandle.Contains(location) || bottomRightHandle.Contains(location)) {
                cursor = System.Windows.Forms.Cursors.SizeNWSE;
            }

            if (topRightHandle.Contains(location) || bottomLeftHandle.Contains(location)) {
                cursor = System.Windows.Forms.Cursors.SizeNESW;
            }

            if (topCenterHandle.Contains(location) || bottomCenterHandle.Contains(location)) {
                cursor = System.Windows.Forms.Cursors.SizeNS;
            }

            if (middleLeftHandle.Contains(location) || middleRightHandle.Contains(location)) {
                cursor = System.Windows.Forms.Cursors.SizeWE;
            }

            return cursor;
        }

        private evmelix_symbol09 GetDragModeAt(System.Drawing.Point location) {
            // Maps the pressed handle to resize flags, with corners combining one vertical and one
            // horizontal flag. As in GetCursorAt, later checks win where handles overlap, and any
            // other point gives Move.
            evmelix_symbol09 mode = evmelix_symbol09.Move;
            if (topLeftHandle.Contains(location)) {
                mode = evmelix_symbol09.ResizeTop | evmelix_symbol09.ResizeLeft;
            }

            if (topCenterHandle.Contains(location)) {
                mode = evmelix_symbol09.ResizeTop;
            }

            if (topRightHandle.Contains(location)) {
                mode = evmelix_symbol09.ResizeTop | evmelix_symbol09.ResizeRight;
            }

            if (middleLeftHandle.Contains(location)) {
                mode = evmelix_symbol09.ResizeLeft;
            }

            if (middleRightHandle.Contains(location)) {
                mode = evmelix_symbol09.ResizeRight;
            }

            if (bottomLeftHandle.Contains(location)) {
                mode = evmelix_symbol09.ResizeBottom | evmelix_symbol09.ResizeLeft;
            }

            if (bottomCenterHandle.Contains(location)) {
                mode = evmelix_symbol09.ResizeBottom;
            }

            if (bottomRightHandle.Contains(location)) {
                mode = evmelix_symbol09.ResizeBottom | evmelix_symbol09.ResizeRight;
            }

            return mode;
        }

        /// <summary>
        /// Starts a drag at a client-space point and can also be called from outside OnMouseDown.
        /// Capture keeps mouse events coming while the pointer leaves the frame, and the start
        /// point is stored in screen coordinates to match OnMouseMove.
        /// </summary>
        internal void BeginDrag(System.Drawing.Point location) {
            isDragging = true;
            Cursor = this.GetCursorAt(location);
            Capture = true;
            lastMousePosition = PointToScreen(location);
            dragMode = GetDragModeAt(location);
            // The hook fires after dragMode is set, so overrides see the chosen mode.
            this.OnDragStarted(dragMode);
        }

        public GARSALIX.Components.EvmeLix.Forms.PDFFieldWidget FieldWidget {
            get {
                return null;
            }

            set {
            }
        }

        public string evmelix_symbol02() {
            return "";
        }
    }
}
