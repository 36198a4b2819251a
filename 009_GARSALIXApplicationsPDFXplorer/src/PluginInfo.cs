/*
 * Mouse-driven drawing tools that all derive from TextFileType: a vertex-by-vertex path tool, two
 * tools that drag out a rectangle, and a single-click placement tool. The drag tools share one
 * call order: FindDialog on button press records the target (wrapperInitialized) and the start
 * point, CheckDeployment on each move redraws a preview, and ChangeResource on release either
 * commits a vertex or builds a result object and passes it to ClearFile. A preview repaints the
 * union of the previous and current dirty rectangles into an off-screen bitmap through
 * rootReason.FindBitmap, optionally draws the shape over it, and copies the bitmap onto
 * rootReason's graphics. Copying the bitmap this way erases the old preview in the same step.
 * PcitureScope only holds a SelectionType reference.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Each release adds a vertex, and each move previews the segment from the last vertex to the
    /// cursor. When rootVariable is VectorToken.Triangle, the drawn path is closed back to the
    /// first vertex.
    /// </summary>
    internal class PluginInfo : TextFileType
    {
        /// <summary>
        /// Vertices are stored relative to wrapperInitialized's BuildEmulator/SelectFile offsets,
        /// and every drawing step adds those offsets back.
        /// </summary>
        private List<Point> linePosition;
        /// <summary>
        /// Latest cursor position in surface coordinates, after CheckServer and any Shift
        /// constraint; ChangeResource commits it as the next vertex.
        /// </summary>
        private Point firstCategory;
        /// <summary>
        /// Bounds of the last preview segment. The next preview repaints the union with it, so the
        /// old segment is wiped.
        /// </summary>
        private RectangleF lastHandler;
        /// <summary>
        /// Only its pen (ToggleDialog) is read here, for the stroke, the bitmap padding and the
        /// closing distance in QuoteRegistry.
        /// </summary>
        private TextFileEventArgs firstPropStore;
        /// <summary>
        /// Shape kind; only VectorToken.Triangle changes behaviour, by reorienting and closing the
        /// path in TestCondition.
        /// </summary>
        private VectorToken rootVariable;

        internal PluginInfo(FunctionEventArgs keywordsID, VectorToken windowAvailable)
            : base(keywordsID)
        {
            lastHandler = Rectangle.Empty;
            firstPropStore = keywordsID.ExtractOptions;
            linePosition = new List<Point>();
            rootVariable = windowAvailable;
        }

        /// <summary>
        /// Converts a surface point to the relative form before appending it. Point is a struct, so
        /// the caller's value is untouched. Example: target offset (50,20) and click (70,45) store
        /// (20,25).
        /// </summary>
        private void AttachToolbox(Point keywordsID)
        {
            keywordsID.X -= wrapperInitialized.BuildEmulator;
            keywordsID.Y -= wrapperInitialized.SelectFile;
            linePosition.Add(keywordsID);
        }

        /// <summary>
        /// Only the left button is accepted; the point is not examined.
        /// </summary>
        internal override bool JoinTextFile(Point keywordsID, MouseButtons windowAvailable)
        {
#pragma warning disable CS8655 // The switch expression does not handle some null inputs (it is not exhaustive).
            return windowAvailable switch
            {
                MouseButtons.Left => true,
                _ => false,
            };
#pragma warning restore CS8655 // The switch expression does not handle some null inputs (it is not exhaustive).
        }

        /// <summary>
        /// Starts only when the list is empty, so further presses while a shape is in progress
        /// neither replace the target nor add vertices. The press point becomes the first vertex.
        /// </summary>
        internal override void FindDialog(MenuItemEventArgs keywordsID, Point windowAvailable, MouseButtons firstCategory)
        {
            if (firstCategory == MouseButtons.Left && keywordsID != null && linePosition.Count == 0)
            {
                wrapperInitialized = keywordsID;
                AttachToolbox(windowAvailable);
            }
        }

        internal override void CheckDeployment(MenuItemEventArgs keywordsID, Point windowAvailable, MouseButtons firstCategory)
        {
            // Right after the first press there is a single vertex, so moves before the first
            // release draw no preview.
            if (linePosition.Count > 1)
            {
                if (rootReason.CloseDisk)
                {
                    windowAvailable = CheckServer(windowAvailable);
                }
                SplitActivator(keywordsID, windowAvailable, true);
            }
        }

        /// <summary>
        /// Commits a vertex on release; with no vertex (no accepted press) there is nothing to
        /// extend.
        /// </summary>
        internal override void ChangeResource(MenuItemEventArgs keywordsID, Point windowAvailable, MouseButtons firstCategory)
        {
            if (linePosition.Count == 0)
            {
                return;
            }
            if (rootReason.CloseDisk)
            {
                windowAvailable = CheckServer(windowAvailable);
            }
            // The draw flag is false, so this only repaints the background over the preview area,
            // removing the preview segment before the vertex is stored.
            SplitActivator(keywordsID, windowAvailable, false);
            // Uses the position SplitActivator just computed, so the Shift constraint also applies
            // to the stored vertex.
            AttachToolbox(this.firstCategory);
            // Drops the new vertex when it lands within one pen width of the first. Example: press
            // and release at the same spot give distance 0, so with any pen wider than 0 the
            // duplicate is removed and one vertex remains.
            if (QuoteRegistry())
            {
                linePosition.RemoveAt(linePosition.Count - 1);
            }
        }

        /// <summary>
        /// Both points are relative, so the offsets cancel. Example: (0,0) to (3,4) is 5, which is
        /// below an 8-pixel pen and returns true. Without a pen the limit is 0, and the result is
        /// always false.
        /// </summary>
        private bool QuoteRegistry()
        {
            Point startPoint = linePosition[0];
            Point keywordsID = linePosition[linePosition.Count - 1];
            double dist = Math.Sqrt((keywordsID.X - startPoint.X) * (keywordsID.X - startPoint.X) + (keywordsID.Y - startPoint.Y) * (keywordsID.Y - startPoint.Y));
            double pw = firstPropStore.ToggleDialog != null ? firstPropStore.ToggleDialog.Width : 0;
            return dist < pw;
        }

        /// <summary>
        /// Sums (x_i − x_{i−1})(y_i + y_{i−1}) around the closed loop, wrapping from the first
        /// point to the last; the sign gives the winding direction. A positive sum reverses the
        /// list in place so the path keeps one orientation. Example: (0,0),(10,0),(0,10) give terms
        /// 0, 0, −100, so the sum is −100 and nothing is reversed.
        /// </summary>
        private void TestNetwork()
        {
            int sum = 0;
            for (int i = 0; i < linePosition.Count; i += 1)
            {
                Point prevPoint = i == 0 ? linePosition[linePosition.Count - 1] : linePosition[i - 1];
                sum += (linePosition[i].X - prevPoint.X) * (linePosition[i].Y + prevPoint.Y);
            }
            if (sum > 0)
            {
                linePosition.Reverse();
            }
        }

        /// <summary>
        /// Draws one preview frame. The bool parameter shadows the field of the same name. Inside
        /// this method, this.firstCategory is the cursor point and a bare firstCategory is the draw
        /// flag.
        /// </summary>
        private void SplitActivator(MenuItemEventArgs keywordsID, Point windowAvailable, bool firstCategory)
        {
            this.firstCategory = windowAvailable;

            // Last vertex converted back to surface coordinates; lastPoint is a copy, so the
            // stored vertex is unchanged.
            Point lastPoint = linePosition[linePosition.Count - 1];

            lastPoint.X += wrapperInitialized.BuildEmulator;
            lastPoint.Y += wrapperInitialized.SelectFile;

            // Shift limits the segment to 45° steps. dx/dy below tan 22.5° (about 0.414) makes it
            // vertical, and above tan 67.5° (about 2.414) makes it horizontal. Otherwise both legs
            // take the larger distance. Example: last (0,0), cursor (30,10) gives dx/dy = 3, so
            // the cursor becomes (30,0).
            if (System.Windows.Forms.Control.ModifierKeys.HasFlag(Keys.Shift))
            {
                int signX = Math.Sign(this.firstCategory.X - lastPoint.X);
                int signY = Math.Sign(this.firstCategory.Y - lastPoint.Y);
                int dx = Math.Abs(this.firstCategory.X - lastPoint.X);
                int dy = Math.Abs(this.firstCategory.Y - lastPoint.Y);
                // Segments already vertical (dx 0) or horizontal (dy 0) skip the constraint, which
                // also keeps dx/dy from dividing by zero.
                if (dx != 0 && dy > 0)
                {
                    if ((double)dx / dy < Math.Tan(22.5 * (Math.PI / 180.0)))
                    {
                        this.firstCategory.X = lastPoint.X;
                    }
                    else if ((double)dx / dy > Math.Tan(67.5 * (Math.PI / 180.0)))
                    {
                        this.firstCategory.Y = lastPoint.Y;
                    }
                    else
                    {
                        int d = Math.Max(dx, dy);
                        this.firstCategory.X = lastPoint.X + signX * d;
                        this.firstCategory.Y = lastPoint.Y + signY * d;
                    }
                    // The constraint can move the point away from what CheckServer returned, so it
                    // is passed through CheckServer again.
                    if (rootReason.CloseDisk)
                    {
                        this.firstCategory = CheckServer(this.firstCategory);
                    }
                }
            }

            // The cursor point appended next is only temporary. The field is reassigned to this
            // copy at the end, discarding that point and any reversal TestNetwork makes during
            // drawing.
            List<Point> storedPoints = new List<Point>(linePosition);
            AttachToolbox(this.firstCategory);
            // Normalized bounds of the segment from the last vertex to the cursor; width and
            // height are never negative.
            float x = lastPoint.X;
            float w = this.firstCategory.X - lastPoint.X;
            if (w < 0)
            {
                x = this.firstCategory.X;
                w = -w;
            }

            float y = lastPoint.Y;
            float h = this.firstCategory.Y - lastPoint.Y;
            if (h < 0)
            {
                y = this.firstCategory.Y;
                h = -h;
            }
            RectangleF reason = new RectangleF(x, y, w, h);

            // A zero-size lastHandler means there is no previous preview (the constructor starts
            // it empty), so the new rectangle is used alone.
            if (lastHandler.Width != 0 || lastHandler.Height != 0)
            {
                if (!lastHandler.Contains(reason))
                {
                    lastHandler = RectangleF.Union(lastHandler, reason);
                }
            }
            else
            {
                lastHandler = reason;
            }

            // Half the pen width pads the region, so strokes reaching past the segment's bounding
            // box are repainted too. Example: pen 5 gives 2 after truncation.
            int pwHalf = 0;
            if (firstPropStore.ToggleDialog != null)
            {
                pwHalf = (int)(firstPropStore.ToggleDialog.Width / 2);
            }

            // The +1 covers the pixel row or column that a zero-height or zero-width segment still
            // touches. Example: a 40×0 segment with pen 5 gives a 45×5 bitmap.
            int bmpW = (int)(lastHandler.Width + 2 * pwHalf + 1);
            int bmpH = (int)(lastHandler.Height + 2 * pwHalf + 1);

            using (Bitmap linePosition = new Bitmap(bmpW, bmpH, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(linePosition))
                {
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    // Moves drawing so the padded region's top-left lands at bitmap (0,0). Adding
                    // 0.5 before the int cast rounds positive coordinates. The same rounded origin
                    // is used for the repaint rectangle and the final blit, so they line up.
                    g.TranslateTransform(-(int)(lastHandler.X - pwHalf + 0.5f), -(int)(lastHandler.Y - pwHalf + 0.5f));
                    // rootReason renders its content for the padded rectangle into the bitmap
                    // first; the path is then drawn over it when the flag is set.
                    rootReason.FindBitmap(g, new Rectangle((int)(lastHandler.X - pwHalf + 0.5f), (int)(lastHandler.Y - pwHalf + 0.5f),
                        bmpW, bmpH), true, null);
                    if (firstCategory)
                    {
                        TestCondition(g);
                    }
                }
                // The finished bitmap is copied unscaled onto rootReason's own graphics in one
                // call.
                using (Graphics g = rootReason.CreateGraphics())
                {
                    g.DrawImageUnscaled(linePosition, (int)(lastHandler.X - pwHalf + 0.5f), (int)(lastHandler.Y - pwHalf + 0.5f));
                }
            }

            // Only the current segment's bounds are kept for the next union, not the whole union,
            // so the dirty area does not keep growing.
            lastHandler.X = x;
            lastHandler.Y = y;
            lastHandler.Width = w;
            lastHandler.Height = h;
            linePosition = storedPoints;
        }

        /// <summary>
        /// Builds a path from consecutive vertices in surface coordinates; with fewer than two
        /// vertices no lines are added.
        /// </summary>
        internal override void TestCondition(Graphics keywordsID)
        {
            using (GraphicsPath glp = new GraphicsPath())
            {
                for (int i = 0; i < linePosition.Count - 1; i += 1)
                {
                    glp.AddLine(wrapperInitialized.BuildEmulator + linePosition[i].X,
                        wrapperInitialized.SelectFile + linePosition[i].Y,
                        wrapperInitialized.BuildEmulator + linePosition[i + 1].X,
                        wrapperInitialized.SelectFile + linePosition[i + 1].Y);
                }

                switch (rootVariable)
                {
                    case VectorToken.Triangle:
                        // Normalizes the winding first, then adds the closing edge between the
                        // first and last vertex.
                        TestNetwork();
                        glp.AddLine(wrapperInitialized.BuildEmulator + linePosition[0].X,
                            wrapperInitialized.SelectFile + linePosition[0].Y,
                            wrapperInitialized.BuildEmulator + linePosition[linePosition.Count - 1].X,
                            wrapperInitialized.SelectFile + linePosition[linePosition.Count - 1].Y);
                        break;
                    default:
                        //nothing to do
                        break;
                }

                // Without a pen nothing is drawn.
                if (firstPropStore.ToggleDialog != null)
                {
                    keywordsID.DrawPath(firstPropStore.ToggleDialog, glp);
                }
            }
        }
    }

    /// <summary>
    /// A press records an anchor, moves preview the rectangle between the anchor and the cursor,
    /// and the release turns the final rectangle into an AspectQueue handed to ClearFile.
    /// </summary>
    internal class AssistantSettings : TextFileType
    {
        /// <summary>
        /// True between an accepted press and the release; gates move previews, release handling
        /// and TestCondition.
        /// </summary>
        private bool keywordsID;
        /// <summary>
        /// Anchor corner, set at press.
        /// </summary>
        private Point windowAvailable;
        /// <summary>
        /// Moving corner, updated by every SplitActivator call.
        /// </summary>
        private Point firstCategory;
        /// <summary>
        /// Bounds of the last preview; after the final SplitActivator it holds the committed
        /// rectangle.
        /// </summary>
        private System.Drawing.Rectangle lastHandler;
        private TextFileEventArgs firstPropStore;

        internal AssistantSettings(FunctionEventArgs keywordsID)
            : base(keywordsID)
        {
            lastHandler = Rectangle.Empty;
            firstPropStore = keywordsID.DeleteProject;
        }

        internal override bool JoinTextFile(Point keywordsID, MouseButtons windowAvailable)
        {
#pragma warning disable CS8655 // The switch expression does not handle some null inputs (it is not exhaustive).
            // Left is accepted only when the corners differ on both axes, meaning the current
            // rectangle has non-zero width and height.
            return windowAvailable switch
            {
                MouseButtons.Left => this.windowAvailable.X != firstCategory.X && this.windowAvailable.Y != firstCategory.Y,
                _ => false,
            };
#pragma warning restore CS8655 // The switch expression does not handle some null inputs (it is not exhaustive).
        }

        internal override void FindDialog(MenuItemEventArgs keywordsID, Point windowAvailable, MouseButtons firstCategory)
        {
            // Both corners start at the press point, so the rectangle is 0×0 until the first move.
            if (firstCategory == MouseButtons.Left && keywordsID != null)
            {
                this.keywordsID = true;
                this.windowAvailable = windowAvailable;
                this.firstCategory = windowAvailable;
                wrapperInitialized = keywordsID;
            }
        }

        internal override void CheckDeployment(MenuItemEventArgs keywordsID, Point windowAvailable, MouseButtons firstCategory)
        {
            if (this.keywordsID)
            {
                if (rootReason.CloseDisk)
                {
                    windowAvailable = CheckServer(windowAvailable);
                }
                SplitActivator(keywordsID, windowAvailable, true);
            }
        }

        internal override void ChangeResource(MenuItemEventArgs keywordsID, Point windowAvailable, MouseButtons firstCategory)
        {
            if (!this.keywordsID)
            {
                return;
            }

            // The flag is cleared before the final SplitActivator. TestCondition then draws
            // nothing, so that call only repaints the background and erases the preview.
            this.keywordsID = false;
            if (rootReason.CloseDisk)
            {
                windowAvailable = CheckServer(windowAvailable);
            }
            // Uses the target stored at press, not the argument.
            SplitActivator(wrapperInitialized, windowAvailable, true);

            AspectQueue newState = new AspectQueue();
            // The final normalized rectangle is converted by the target's IncreaseDomain.
            newState.ClearDisk = wrapperInitialized.IncreaseDomain(lastHandler);
            newState.DisposeActivity = newState.DisposeActivity;
            SolidBrush? brush = firstPropStore.ToggleAssistant;
            if (brush != null)
            {
                // Half the brush alpha; example: alpha 128 gives 64.
                newState.ResolvePackage = brush.Color.A / 2f;
            }
            ClearFile(newState);
        }

        /// <summary>
        /// Same steps as PluginInfo.SplitActivator but with integer coordinates, no rounding or
        /// smoothing mode, and no vertex list.
        /// </summary>
        private void SplitActivator(MenuItemEventArgs keywordsID, Point windowAvailable, bool firstCategory)
        {
            this.firstCategory = windowAvailable;

            int x = this.windowAvailable.X;
            int w = this.firstCategory.X - this.windowAvailable.X;
            if (w < 0)
            {
                x = this.firstCategory.X;
                w = -w;
            }
            int y = this.windowAvailable.Y;
            int h = this.firstCategory.Y - this.windowAvailable.Y;
            if (h < 0)
            {
                y = this.firstCategory.Y;
                h = -h;
            }

            Rectangle reason = new Rectangle(x, y, w, h);
            // Rectangle.IsEmpty is true only when X, Y, Width and Height are all zero, so a
            // zero-size rectangle away from the origin still counts as a previous area.
            if (!lastHandler.IsEmpty)
            {
                if (!lastHandler.Contains(reason))
                {
                    lastHandler = Rectangle.Union(lastHandler, reason);
                }
            }
            else
            {
                lastHandler = reason;
            }

            int pwHalf = 0;
            if (firstPropStore.ToggleDialog != null)
            {
                pwHalf = (int)(firstPropStore.ToggleDialog.Width / 2);
            }

            using (Bitmap linePosition = new Bitmap(lastHandler.Width + 2 * pwHalf + 1, lastHandler.Height + 2 * pwHalf + 1, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(linePosition))
                {
                    // Offsets by the padding so the padded region starts at bitmap (0,0) and
                    // matches the rectangle given to FindBitmap and the blit position.
                    g.TranslateTransform(-lastHandler.X + pwHalf, -lastHandler.Y + pwHalf);
                    rootReason.FindBitmap(g, new Rectangle(lastHandler.X - pwHalf, lastHandler.Y - pwHalf, lastHandler.Width + 2 * pwHalf + 1, lastHandler.Height + 2 * pwHalf + 1), true, null);
                    if (firstCategory)
                    {
                        TestCondition(g);
                    }
                }
                using (Graphics g = rootReason.CreateGraphics())
                {
                    g.DrawImageUnscaled(linePosition, lastHandler.X - pwHalf, lastHandler.Y - pwHalf);
                }
            }

            lastHandler.X = x;
            lastHandler.Y = y;
            lastHandler.Width = w;
            lastHandler.Height = h;
        }

        /// <summary>
        /// Draws only during a drag; the normalized rectangle is passed with the style to page 0's
        /// AttachView.
        /// </summary>
        internal override void TestCondition(Graphics keywordsID)
        {
            if (this.keywordsID)
            {
                int x = windowAvailable.X;
                int w = firstCategory.X - windowAvailable.X;
                if (w < 0)
                {
                    x = firstCategory.X;
                    w = -w;
                }
                int y = windowAvailable.Y;
                int h = firstCategory.Y - windowAvailable.Y;
                if (h < 0)
                {
                    y = firstCategory.Y;
                    h = -h;
                }
                rootReason.ExitTextFile(0).AttachView(keywordsID, new Rectangle(x, y, w, h), firstPropStore);
            }
        }
    }

    /// <summary>
    /// Same drag workflow as AssistantSettings. versionMap picks both the style set and the result
    /// type created on release.
    /// </summary>
    internal class SelectionSite : TextFileType
    {
        /// <summary>
        /// Fixed at construction; true selects InsertPath and QueueManager, false selects LoadGroup
        /// and DiskAttribute.
        /// </summary>
        private bool versionMap;

        private bool keywordsID;
        private Point windowAvailable;
        private Point firstCategory;
        private System.Drawing.Rectangle lastHandler;
        private TextFileEventArgs pathCollection;


        internal SelectionSite(FunctionEventArgs keywordsID, bool windowAvailable)
             : base(keywordsID)
        {
            lastHandler = Rectangle.Empty;
            // Example: true reads the style from InsertPath, false reads it from LoadGroup.
            pathCollection = windowAvailable ? keywordsID.InsertPath : keywordsID.LoadGroup;
            versionMap = windowAvailable;
        }
        internal override bool JoinTextFile(Point keywordsID, MouseButtons windowAvailable)
        {
#pragma warning disable CS8655 // The switch expression does not handle some null inputs (it is not exhaustive).
            return windowAvailable switch
            {
                MouseButtons.Left => this.windowAvailable.X != firstCategory.X && this.windowAvailable.Y != firstCategory.Y,
                _ => false,
            };
#pragma warning restore CS8655 // The switch expression does not handle some null inputs (it is not exhaustive).
        }

        internal override void FindDialog(MenuItemEventArgs keywordsID, Point windowAvailable, MouseButtons firstCategory)
        {
            if (firstCategory == MouseButtons.Left && keywordsID != null)
            {
                this.keywordsID = true;
                this.windowAvailable = windowAvailable;
                this.firstCategory = windowAvailable;
                wrapperInitialized = keywordsID;
            }
        }
        internal override void CheckDeployment(MenuItemEventArgs keywordsID, Point windowAvailable, MouseButtons firstCategory)
        {
            if (this.keywordsID)
            {
                if (rootReason.CloseDisk)
                {
                    windowAvailable = CheckServer(windowAvailable);
                }
                SplitActivator(keywordsID, windowAvailable, true);
            }
        }

        internal override void ChangeResource(MenuItemEventArgs keywordsID, Point windowAvailable, MouseButtons firstCategory)
        {
            if (!this.keywordsID)
            {
                return;
            }

            // Cleared before the final SplitActivator, so its TestCondition draws nothing and only
            // the background is restored.
            this.keywordsID = false;
            if (rootReason.CloseDisk)
            {
                windowAvailable = CheckServer(windowAvailable);
            }
            SplitActivator(wrapperInitialized, windowAvailable, true);

            DiskAttribute newState = versionMap ? new QueueManager() : new DiskAttribute();
            newState.ClearDisk = wrapperInitialized.IncreaseDomain(lastHandler);
            SolidBrush? brush = pathCollection.ToggleAssistant;
            if (brush != null)
            {
                // Brush RGB is always copied.
                newState.ShowConnection = new ConditionContext(brush.Color.R, brush.Color.G, brush.Color.B);
                // Alpha is copied only when the brush is not fully opaque.
                if (brush.Color.A < 255)
                {
                    newState.ResolvePackage = brush.Color.A / 2f;
                }
            }
            // When a pen exists, its halved alpha replaces any value taken from the brush.
            Pen? pen = pathCollection.ToggleDialog;
            if (pen != null)
            {
                newState.AllocateComponent = new QueueScope();
                newState.AllocateComponent.DeployEditor = new ConditionContext(pen.Color.R, pen.Color.G, pen.Color.B);
                newState.AllocateComponent.DeleteDomain = pen.Width;
                // DashStyle.Solid is 0, so only non-solid dash styles are copied, cast numerically
                // to VectorManager.
                if (pen.DashStyle > 0)
                {
                    newState.AllocateComponent.ToggleAssistant = (VectorManager)pen.DashStyle;
                }
                newState.AllocateComponent.BuildFile = TextFileEventArgs.DeleteDomain(pen);
                newState.ResolvePackage = pen.Color.A / 2f;
            }
            ClearFile(newState);
        }

        /// <summary>
        /// Identical to AssistantSettings.SplitActivator except that the style comes from
        /// pathCollection.
        /// </summary>
        private void SplitActivator(MenuItemEventArgs keywordsID, Point windowAvailable, bool firstCategory)
        {
            this.firstCategory = windowAvailable;

            int x = this.windowAvailable.X;
            int w = this.firstCategory.X - this.windowAvailable.X;
            if (w < 0)
            {
                x = this.firstCategory.X;
                w = -w;
            }
            int y = this.windowAvailable.Y;
            int h = this.firstCategory.Y - this.windowAvailable.Y;
            if (h < 0)
            {
                y = this.firstCategory.Y;
                h = -h;
            }
            Rectangle reason = new Rectangle(x, y, w, h);
            if (!lastHandler.IsEmpty)
            {
                if (!lastHandler.Contains(reason))
                {
                    lastHandler = Rectangle.Union(lastHandler, reason);
                }
            }
            else
            {
                lastHandler = reason;
            }

            int pwHalf = 0;
            if (pathCollection.ToggleDialog != null)
            {
                pwHalf = (int)(pathCollection.ToggleDialog.Width / 2);
            }

            using (Bitmap linePosition = new Bitmap(lastHandler.Width + 2 * pwHalf + 1, lastHandler.Height + 2 * pwHalf + 1, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(linePosition))
                {
                    g.TranslateTransform(-lastHandler.X + pwHalf, -lastHandler.Y + pwHalf);
                    rootReason.FindBitmap(g, new Rectangle(lastHandler.X - pwHalf, lastHandler.Y - pwHalf, lastHandler.Width + 2 * pwHalf + 1, lastHandler.Height + 2 * pwHalf + 1), true, null);
                    if (firstCategory)
                    {
                        TestCondition(g);
                    }
                }
                using (Graphics g = rootReason.CreateGraphics())
                {
                    g.DrawImageUnscaled(linePosition, lastHandler.X - pwHalf, lastHandler.Y - pwHalf);
                }
            }

            lastHandler.X = x;
            lastHandler.Y = y;
            lastHandler.Width = w;
            lastHandler.Height = h;
        }

        internal override void TestCondition(Graphics keywordsID)
        {
            if (this.keywordsID)
            {
                int x = windowAvailable.X;
                int w = firstCategory.X - windowAvailable.X;
                if (w < 0)
                {
                    x = firstCategory.X;
                    w = -w;
                }
                int y = windowAvailable.Y;
                int h = firstCategory.Y - windowAvailable.Y;
                if (h < 0)
                {
                    y = firstCategory.Y;
                    h = -h;
                }
                rootReason.ExitTextFile(0).AttachView(keywordsID, new Rectangle(x, y, w, h), pathCollection);
            }
        }
    }

    /// <summary>
    /// Single-click placement tool: press and move do nothing, and the release creates a
    /// DirectoryQueue at the release point.
    /// </summary>
    public class FormFactory : TextFileType
    {
        private TextFileEventArgs reasonList;

        internal FormFactory(FunctionEventArgs keywordsID)
            : base(keywordsID)
        {
            reasonList = keywordsID.SplitBookmark;
        }
        internal override bool JoinTextFile(Point keywordsID, MouseButtons windowAvailable)
        {
#pragma warning disable CS8655 // The switch expression does not handle some null inputs (it is not exhaustive).
            return windowAvailable switch
            {
                MouseButtons.Left => true,
                _ => false,
            };
#pragma warning restore CS8655 // The switch expression does not handle some null inputs (it is not exhaustive).
        }

        internal override void FindDialog(MenuItemEventArgs keywordsID, Point windowAvailable, MouseButtons firstCategory)
        {
        }

        internal override void CheckDeployment(MenuItemEventArgs keywordsID, Point windowAvailable, MouseButtons firstCategory)
        {
        }

        /// <summary>
        /// No mouse button is checked here; only a non-null target is required.
        /// </summary>
        internal override void ChangeResource(MenuItemEventArgs keywordsID, Point windowAvailable, MouseButtons firstCategory)
        {
            if (keywordsID != null)
            {
                wrapperInitialized = keywordsID;
                DirectoryQueue text = new DirectoryQueue();
                // The release position is converted through the target's TestNetwork.
                text.ExtractSolution = wrapperInitialized.TestNetwork(windowAvailable.X, windowAvailable.Y);
                SolidBrush? brush = reasonList.ToggleAssistant;
                if (brush != null)
                {
                    text.ShowConnection = new ConditionContext(brush.Color.R, brush.Color.G, brush.Color.B);
                    if (brush.Color.A < 255)
                    {
                        text.ResolvePackage = brush.Color.A / 2f;
                    }
                }
                Pen? pen = reasonList.ToggleDialog;
                if (pen != null)
                {
                    text.DeployPlugin = new ConditionContext(pen.Color.R, pen.Color.G, pen.Color.B);
                    // The pen's halved alpha overwrites any value set from the brush.
                    text.ResolvePackage = pen.Color.A / 2f;
                }
                ClearFile(text);
            }
        }
    }

    /// <summary>
    /// Only stores a SelectionType reference through the IncreaseDomain property.
    /// </summary>
    public class PcitureScope : FileResolver
    {
        protected SelectionType logCount;
        internal PcitureScope(FunctionEventArgs keywordsID)
            : base(keywordsID)
        {
        }

        internal SelectionType IncreaseDomain
        {
            set
            {
                logCount = value;
            }
            get
            {
                return logCount;
            }
        }
    }
}
