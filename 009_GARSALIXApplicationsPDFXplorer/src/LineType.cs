/*
 * Implements a left-button drag tool that tracks a rectangle from the press point to the current
 * point. FindDialog arms it and records the start, CheckDeployment redraws a rubber-band outline
 * on each move through UpdateSelection, and ChangeResource ends the drag. Unless the final
 * rectangle has zero width or height, ChangeResource builds a DeviceType from the rectangle and
 * from the brush and pen in settings, then hands it to ClearFile. TestCondition draws the outline
 * only while isActive is set.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Provides a pan type tool.
    /// </summary>
    internal class LineType : TextFileType
    {
        /// <summary>
        /// Set between an accepted left-button press and the following release; TestCondition draws
        /// nothing while it is false.
        /// </summary>
        private bool isActive;
        private Point startPoint;
        private Point endPoint;
        /// <summary>
        /// Area to repaint on the next UpdateSelection; after each call it holds the current
        /// normalized rectangle, and it keeps that rectangle between drags, so the first move of a
        /// new drag repaints the old area as well.
        /// </summary>
        private Rectangle invalidRect;
        private TextFileEventArgs settings;

        /// <summary>
        /// Initializes a new instance of the <see cref="LineType"/> class.
        /// </summary>
        internal LineType(FunctionEventArgs toolSettings) : base(toolSettings)
        {
            invalidRect = Rectangle.Empty;
            settings = toolSettings.AttachDirectory;
        }

        /// <summary>
        /// Clears tool.
        /// </summary>
        /// <returns>True if operation was successful.</returns>
        internal override bool JoinTextFile(Point point, MouseButtons buttons)
        {
            // True for a click with no movement (start equals end) or for any button other than
            // the left one; after FindDialog both points are equal until the first move.
            return (startPoint.X == endPoint.X && startPoint.Y == endPoint.Y) || buttons != MouseButtons.Left;
        }

        /// <summary>
        /// Handles mouse left button down event.
        /// </summary>
        /// <param name="e">Event arguments, which stores event data.</param>
        internal override void FindDialog(MenuItemEventArgs wrapper, Point point, MouseButtons buttons)
        {
#pragma warning disable CS0252 // Possible unintended reference comparison; left hand side needs cast
            // A press with another button or a null wrapper is ignored and leaves the current
            // state unchanged.
            if ((buttons == MouseButtons.Left) && (wrapper != null))
#pragma warning restore CS0252 // Possible unintended reference comparison; left hand side needs cast
            {
                // Mark tool as active
                isActive = true;

                // Save start point
                startPoint = point;
                endPoint = point;

                // Save wrapper
                wrapperInitialized = wrapper;
            }
        }

        /// <summary>
        /// Handles mouse move event.
        /// </summary>
        /// <param name="e">Event arguments, which stores event data.</param>
        internal override void CheckDeployment(MenuItemEventArgs wrapper, Point point, MouseButtons buttons)
        {
            // If tool operation is in progress
            if (isActive)
            {
                // With CloseDisk set, the point passes through CheckServer first, so the adjusted
                // point is what becomes endPoint.
                if (rootReason.CloseDisk)
                {
                    // Restrict actions location
                    point = CheckServer(point);
                }

                // Draw point
                UpdateSelection(wrapper, point, true);
            }
        }

        /// <summary>
        /// Handles mouse left button up event.
        /// </summary>
        /// <param name="e">Event arguments, which stores event data.</param>
        internal override void ChangeResource(MenuItemEventArgs wrapper, Point point, MouseButtons buttons)
        {
            if (!isActive)
            {
                return;
            }

            // Mark tool as not active
            isActive = false;

            // Because isActive is already false, the final UpdateSelection call below makes
            // TestCondition skip the outline, so that redraw erases the rubber band and leaves
            // invalidRect as the final rectangle.
            if (rootReason.CloseDisk)
            {
                // Restrict actions location
                point = CheckServer(point);
            }

            // Draw point
            UpdateSelection(wrapperInitialized, point, true);

            // Do not pan at single click
            if ((invalidRect.Width <= 0) || (invalidRect.Height <= 0))
            {
                return;
            }

            // Example: a drag from (10,10) to (50,10) has height 0 and returns above; a drag from
            // (10,10) to (50,40) reaches here with a 40 by 30 rectangle at (10,10), which
            // IncreaseDomain on the wrapper saved at press time turns into ClearDisk.
            DeviceType devicePanner = new DeviceType();

			// Set center point
			devicePanner.ClearDisk = wrapperInitialized.IncreaseDomain(invalidRect);

			// Set brush
			System.Drawing.SolidBrush brush = settings.ToggleAssistant;
            if (brush != null)
            {
                devicePanner.ShowConnection = new ConditionContext(brush.Color.R, brush.Color.G, brush.Color.B);

                // The brush alpha is stored only when it is not fully opaque; for example, alpha
                // 128 gives 128 / 255.0, about 0.502.
                if (brush.Color.A < 255)
                {
                    devicePanner.ResolvePackage = brush.Color.A / 255.0;
                }
            }

            // Set pen
            System.Drawing.Pen pen = settings.ToggleDialog;
            if (pen != null)
            {
                devicePanner.HideWindow = new ConditionContext(pen.Color.R, pen.Color.G, pen.Color.B);
                devicePanner.AttachDirectory = pen.Width;

                // This assignment is unconditional, so when a pen is present its alpha replaces
                // any value taken from the brush.
                devicePanner.ResolvePackage = pen.Color.A / 255.0;
            }

            // Show center
            ClearFile(devicePanner);
        }

        /// <summary>
        /// Draws tool.
        /// </summary>
        /// <param name="g">Graphics object to draw on.</param>
        private void UpdateSelection(MenuItemEventArgs wrapper, Point point, bool drawTool)
        {
            // Normalizes the points into a rectangle with non-negative size; dragging from (50,40)
            // back to (10,10) gives X 10, Y 10, width 40, height 30.
            endPoint = point;
            int x = startPoint.X;
            int width = endPoint.X - startPoint.X;
            if (width < 0)
            {
                x = endPoint.X;
                width = -width;
            }

            int y = startPoint.Y;
            int height = endPoint.Y - startPoint.Y;
            if (height < 0)
            {
                y = endPoint.Y;
                height = -height;
            }

            Rectangle rectangle = new Rectangle(x, y, width, height);
            // Rectangle.IsEmpty is true only when all four values are zero; otherwise a new
            // rectangle outside the old area is unioned in, so the previous outline is repainted
            // too.
            if (!invalidRect.IsEmpty)
            {
                if (!invalidRect.Contains(rectangle))
                {
                    invalidRect = Rectangle.Union(invalidRect, rectangle);
                }
            }
            else
            {
                invalidRect = rectangle;
            }

            int margin = 1;
            if (settings.ToggleDialog != null)
            {
                // Pen width plus one, truncated: a 4-unit pen gives margin 5, so the bitmap is
                // invalidRect plus 10 in each dimension.
                margin = (int)settings.ToggleDialog.Width + 1;
            }

            using (Bitmap bitmap = new Bitmap(invalidRect.Width + 2 * margin, invalidRect.Height + 2 * margin, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    // Maps the padded area's top-left to the bitmap origin; with invalidRect.X 100
                    // and margin 5, view x 95 lands at bitmap x 0.
                    graphics.TranslateTransform(-invalidRect.X + margin, -invalidRect.Y + margin);
                    rootReason.FindBitmap(graphics, new Rectangle(invalidRect.X - margin, invalidRect.Y - margin, invalidRect.Width + 2 * margin, invalidRect.Height + 2 * margin), true, null);
                    if (drawTool)
                    {
                        TestCondition(graphics);
                    }
                }

                using (Graphics graphics2 = rootReason.CreateGraphics())
                {
                    graphics2.DrawImageUnscaled(bitmap, invalidRect.X - margin, invalidRect.Y - margin);
                }
            }

            // Shrinks invalidRect back to the current rectangle so the next call unions it with
            // the new one.
            invalidRect.X = x;
            invalidRect.Y = y;
            invalidRect.Width = width;
            invalidRect.Height = height;
        }

        /// <summary>
        /// Draws tool.
        /// </summary>
        /// <param name="g">Graphics object to draw on.</param>
        internal override void TestCondition(Graphics g)
        {
            if (isActive)
            {
                // Recomputes the rectangle from the points rather than from invalidRect, which may
                // still be the widened union at this point.
                int x = startPoint.X;
                int width = endPoint.X - startPoint.X;
                if (width < 0)
                {
                    x = endPoint.X;
                    width = -width;
                }

                int y = startPoint.Y;
                int height = endPoint.Y - startPoint.Y;
                if (height < 0)
                {
                    y = endPoint.Y;
                    height = -height;
                }

                rootReason.ExitTextFile(4).AttachView(g, new Rectangle(x, y, width, height), settings);
            }
        }
    }
}
