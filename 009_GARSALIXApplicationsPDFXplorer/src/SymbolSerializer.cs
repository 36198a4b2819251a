namespace GARSALIX.Applications.PDFXplorer
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Windows.Forms;

    ///<summary>
    /// The <see cref="FileResolver"/> shape for performing measurements of one lengths
    /// of sides of shapes.
    ///</summary>
    internal class SymbolSerializer : FileResolver
    {
        #region Fields

        /// <summary>
        /// Containing shape contructs.
        /// </summary>
        private PageList constructs;

        /// <summary>
        /// Shape is temporarily active.
        /// </summary>
        private bool isActive;

        /// <summary>
        /// First point.
        /// </summary>
        private System.Drawing.Point startPoint = new System.Drawing.Point();

        /// <summary>
        /// Second point.
        /// </summary>
        private System.Drawing.Point endPoint = new System.Drawing.Point();

        /// <summary>
        /// Shape region.
        /// </summary>
        private System.Drawing.Rectangle shapeRegion = new Rectangle();

        /// <summary>
        /// User interface information.
        /// </summary>
        private TextFileEventArgs userInterface;

        /// <summary>
        /// Shows text flag.
        /// </summary>
        private bool showsText;

        #endregion

        #region Construction

        /// <summary>
        /// Creates a new instance of the <see cref="SymbolSerializer"/> shape class.
        /// </summary>
        /// <param name="parent">
        /// Wrapped shape object.
        /// </param>
        /// <param name="ui">
        /// User interface information.
        /// </param>
        /// <param name="shouldShowText">
        /// Shows text flag.
        /// </param>
        internal SymbolSerializer(FunctionEventArgs parent, TextFileEventArgs ui, bool shouldShowText) : base(parent)
        {
            // Builds the containing constructs from the parent's JoinAction and from the device of
            // one of its text files.
            this.constructs = PageList.IncreaseForm(
                parent.JoinAction,
                QueueHelper.SearchFile(55881),
                parent.ExitTextFile(QueueHelper.SearchFile(55885)).BuildDevice);

            this.userInterface = ui;
            this.showsText = shouldShowText;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Gets value indicating that shape is active.
        /// </summary>
        /// <param name="hostPoint">
        /// Point at the host's client area.
        /// </param>
        /// <param name="button">
        /// Pushed mouse button indicator.
        /// </param>
        /// <returns>
        /// Returns true if shape is active; else false.
        /// </returns>
        internal override bool JoinTextFile(System.Drawing.Point hostPoint, System.Windows.Forms.MouseButtons button)
        {
            // Starts from a default. The branches below always overwrite it.
            bool active = QueueHelper.SearchFile(55669) != 0;

            // The button test and a hit test on the last drawn region decide the first branch.
            // Otherwise activity depends on whether the start and end points are equal.
            if (((int)button == QueueHelper.SearchFile(55673)
                ? QueueHelper.SearchFile(55681)
                : ((this.shapeRegion.Contains(hostPoint) ? 1 : 0) == QueueHelper.SearchFile(55677) ? 1 : 0)) != 0)
            {
                active = QueueHelper.SearchFile(55685) != 0;
            }
            else
            {
                // Compares the two corners of the drag. A drag that never moved leaves them equal.
                active = (this.startPoint.X != this.endPoint.X
                    ? QueueHelper.SearchFile(55689)
                    : (this.startPoint.Y == this.endPoint.Y ? 1 : 0)) != 0;
            }

            return active;
        }

        internal override void ConnectAction(MenuItemEventArgs e, System.Drawing.Point location, System.Windows.Forms.MouseButtons button)
        {
            // Acts only on a non-degenerate region that contains the point and only for the
            // matching button. It then passes the unscaled measurement to the root through
            // DisconnectPciture.
            if (((this.shapeRegion.Width > QueueHelper.SearchFile(55693) &&
                (this.shapeRegion.Height > QueueHelper.SearchFile(55697) &&
                this.shapeRegion.Contains(location)))
                ? ((int)button == QueueHelper.SearchFile(55701) ? 1 : 0)
                : QueueHelper.SearchFile(55705)) != 0)
            {
                // The region is held in zoomed host coordinates. IncreaseDomain gives the matching
                // unscaled points for the measurement.
                IconCollection unscalePoints = this.wrapperInitialized.IncreaseDomain(this.shapeRegion);
                XmlFileSettings measurmentInfo = new XmlFileSettings(this.wrapperInitialized.FindDialog, this.shapeRegion, unscalePoints);
                this.rootReason.DisconnectPciture(measurmentInfo);
            }
        }

        /// <summary>
        /// Initiate a new shape and itend it by defining origin at current point.
        /// </summary>
        /// <param name="e">
        /// Event data.
        /// </param>
        /// <param name="location">
        /// Current location.
        /// </param>
        /// <param name="button">
        /// Pushed mouse button indicator.
        /// </param>
        internal override void FindDialog(MenuItemEventArgs e, System.Drawing.Point location, System.Windows.Forms.MouseButtons button)
        {
            // Same guard as the area tool: the button test and event data must both pass before a
            // drag starts.
            if (((int)button != QueueHelper.SearchFile(55709)
                ? QueueHelper.SearchFile(55713)
                : (e != null ? 1 : 0)) != 0)
            {
                this.isActive = QueueHelper.SearchFile(55717) != 0;

                this.wrapperInitialized = e;
                // Points are stored relative to the event's offsets, so a later shift of those
                // offsets does not move the shape. RedrawShape adds the offsets back.
                this.startPoint = new System.Drawing.Point(location.X - this.wrapperInitialized.BuildEmulator, location.Y - this.wrapperInitialized.SelectFile);
                this.endPoint = new System.Drawing.Point(location.X - this.wrapperInitialized.BuildEmulator, location.Y - this.wrapperInitialized.SelectFile);
            }
        }

        /// <summary>
        /// Invalidate the shape's drawing area.
        /// </summary>
        /// <param name="e">
        /// Mouse event data.
        /// </param>
        /// <param name="location">
        /// Mouse location.
        /// </param>
        /// <param name="button">
        /// Mouse button index.
        /// </param>
        internal override void CheckDeployment(MenuItemEventArgs e, System.Drawing.Point location, System.Windows.Forms.MouseButtons button)
        {
            if (this.isActive)
            {
                // The point passes through CheckServer before use, on both move and release, so
                // both ends get the same treatment.
                location = this.CheckServer(location);
                this.endPoint.X = location.X - this.wrapperInitialized.BuildEmulator;
                this.endPoint.Y = location.Y - this.wrapperInitialized.SelectFile;

                this.RedrawShape(e, location, QueueHelper.SearchFile(55721) != 0);
            }
        }

        /// <summary>
        /// Finish off drawing and include shaoe constructs into page's collection.
        /// </summary>
        /// <param name="e">
        /// Mouse event data.
        /// </param>
        /// <param name="location">
        /// Mouse location.
        /// </param>
        /// <param name="button">
        /// Mouse button index.
        /// </param>
        internal override void ChangeResource(MenuItemEventArgs e, System.Drawing.Point location, System.Windows.Forms.MouseButtons button)
        {
            // A release with no active drag is ignored, so a stray release changes nothing.
            if ((this.isActive ? 1 : 0) == QueueHelper.SearchFile(55725))
            {
                return;
            }

            // Clears the active flag before redrawing, so later moves stop stretching the shape.
            this.isActive = QueueHelper.SearchFile(55729) != 0;

            location = this.CheckServer(location);
            this.endPoint.X = location.X - this.wrapperInitialized.BuildEmulator;
            this.endPoint.Y = location.Y - this.wrapperInitialized.SelectFile;
            // The final redraw draws the shape only when showsText is set. During moves the flag
            // comes from a constant.
            this.RedrawShape(this.wrapperInitialized, location, this.showsText);

            // The size test decides if the finished region counts as a measurement. If it fails,
            // the page gets nothing.
            if ((this.shapeRegion.Width <= QueueHelper.SearchFile(55733)
                ? QueueHelper.SearchFile(55741)
                : (this.shapeRegion.Height > QueueHelper.SearchFile(55737) ? 1 : 0)) != 0)
            {
                IconCollection unscalePoints = this.wrapperInitialized.IncreaseDomain(this.shapeRegion);
                XmlFileSettings measurmentInfo = new XmlFileSettings(this.wrapperInitialized.FindDialog, this.shapeRegion, unscalePoints);
                this.rootReason.SortBitmap(measurmentInfo);
            }
        }

        /// <summary>
        /// Invalidate shape area and redraw shape.
        /// </summary>
        /// <param name="e">
        /// Mouse event data.
        /// </param>
        /// <param name="location">
        /// Location.
        /// </param>
        /// <param name="drawShape">
        /// Whether the shape is drawn over the restored area.
        /// </param>
        private void RedrawShape(MenuItemEventArgs e, System.Drawing.Point location, bool drawShape)
        {
            // Normalizes the drag into a rectangle with positive size. For a start X of 50 and an
            // end X of 20 the raw width is -30. When that falls below the threshold, the rectangle
            // starts at 20 with width 30.
            int x = this.startPoint.X + this.wrapperInitialized.BuildEmulator;
            int width = this.endPoint.X - this.startPoint.X;

            if (width < QueueHelper.SearchFile(55745))
            {
                x = this.endPoint.X + this.wrapperInitialized.BuildEmulator;
                width = -width;
            }

            int y = this.startPoint.Y + this.wrapperInitialized.SelectFile;
            int height = this.endPoint.Y - this.startPoint.Y;

            if (height < QueueHelper.SearchFile(55749))
            {
                y = this.endPoint.Y + this.wrapperInitialized.SelectFile;
                height = -height;
            }

            System.Drawing.Rectangle r = new System.Drawing.Rectangle(x, y, width, height);
            if (this.shapeRegion.IsEmpty)
            {
                this.shapeRegion = r;
            }
            // The old region is merged with the new one, so the area the shape left is redrawn and
            // cleared too.
            if ((this.shapeRegion.IsEmpty ? 1 : 0) == QueueHelper.SearchFile(55753) &&
                (this.shapeRegion.Contains(r) ? 1 : 0) == QueueHelper.SearchFile(55757))
            {
                this.shapeRegion = System.Drawing.Rectangle.Union(this.shapeRegion, r);
            }

            // A margin around the region leaves room for the UI element's width plus a constant,
            // so text drawn beside the shape is cleared as well.
            int requiredSpace = QueueHelper.SearchFile(55761);
            if (this.userInterface.ToggleDialog != null)
            {
                requiredSpace = (int)(this.userInterface.ToggleDialog.Width + QueueHelper.ToggleAssistant(55765));
            }

            // Drawing goes to an off-screen bitmap first and is copied in one step, so the page
            // does not flicker while the user drags.
            using (Bitmap bitmap = new System.Drawing.Bitmap(
                this.shapeRegion.Width + QueueHelper.SearchFile(55773) * requiredSpace,
                this.shapeRegion.Height + QueueHelper.SearchFile(55777) * requiredSpace,
                (PixelFormat)QueueHelper.SearchFile(55781)))
            {
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
                {
                    // Shifts the origin so that host coordinates map into the bitmap, with the
                    // margin at its top-left.
                    g.TranslateTransform(
                        -this.shapeRegion.X + requiredSpace,
                        (float)(-this.shapeRegion.Y + requiredSpace));

                    // Repaints the page content under the padded area into the bitmap. This clears
                    // the previous outline before any new drawing.
                    this.wrapperInitialized.DisposeDockingPane(
                        g,
                        new System.Drawing.Rectangle(
                            this.shapeRegion.X - requiredSpace,
                            this.shapeRegion.Y - requiredSpace,
                            this.shapeRegion.Width + QueueHelper.SearchFile(55785) * requiredSpace,
                            this.shapeRegion.Height + QueueHelper.SearchFile(55789) * requiredSpace),
                            QueueHelper.SearchFile(55793) != 0,
                            null);

                    if (drawShape)
                    {
                        this.TestCondition(g);
                    }
                }

                // The bitmap is copied to the root control at the padded region's corner, which
                // matches the translation above.
                using (System.Drawing.Graphics g = this.rootReason.CreateGraphics())
                {
                    g.DrawImageUnscaled(bitmap, this.shapeRegion.X - requiredSpace, this.shapeRegion.Y - requiredSpace);
                }
            }

            // The region is set to the new rectangle only after drawing, so the union above always
            // used the previous one.
            this.shapeRegion.X = x;
            this.shapeRegion.Y = y;
            this.shapeRegion.Width = width;
            this.shapeRegion.Height = height;
        }

        /// <summary>
        /// Rescale the shape's points and region.
        /// </summary>
        /// <param name="zoom">
        /// New scale.
        /// </param>
        internal override void OrderTreeNode(int zoom)
        {
            // The old scale is read before the base call, so the ratio uses the scale in effect
            // before this zoom.
            int factor_old = this.lineID;
            base.OrderTreeNode(zoom);
            // Ratio of new to old zoom, adjusted by a constant. Every point and size below is
            // multiplied by it.
            double factor = zoom * QueueHelper.ToggleAssistant(55809) / factor_old;

            // Each value is scaled and a constant is added before truncation to an integer.
            this.startPoint.X = (int)(factor * this.startPoint.X + QueueHelper.ToggleAssistant(55817));
            this.startPoint.Y = (int)(factor * this.startPoint.Y + QueueHelper.ToggleAssistant(55825));

            this.endPoint.X = (int)(factor * this.endPoint.X + QueueHelper.ToggleAssistant(55833));
            this.endPoint.Y = (int)(factor * this.endPoint.Y + QueueHelper.ToggleAssistant(55841));
            this.shapeRegion.X = (int)(factor * this.shapeRegion.X + QueueHelper.ToggleAssistant(55849));
            this.shapeRegion.Y = (int)(factor * this.shapeRegion.Y + QueueHelper.ToggleAssistant(55857));
            this.shapeRegion.Width = (int)(factor * this.shapeRegion.Width + QueueHelper.ToggleAssistant(55865));
            this.shapeRegion.Height = (int)(factor * this.shapeRegion.Height + QueueHelper.ToggleAssistant(55873));
        }

        /// <summary>
        /// Gives the region in zoomed host coordinates as of the last redraw or rescale.
        /// </summary>
        internal System.Drawing.Rectangle ExitMenuItem()
        {
            return this.shapeRegion;
        }

        #endregion
    }
}
