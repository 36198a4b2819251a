using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Common base for the mouse tools below; it adds nothing to the base class.
    /// </summary>
    public class TextFileType : PcitureScope
    {
        internal TextFileType(FunctionEventArgs toolSettings) : base(toolSettings)
        {
        }
    }

    /// <summary>
    /// Provides default behavior for a selection tool.
    /// </summary>
    internal class PackageType : TextFileType
    {
        private bool isActive;
        private Point startPoint;
        private Point endPoint;
        private Rectangle invalidRect;
        private TextFileEventArgs settings;

        /// <summary>
        /// Initializes a new instance of the <see cref="PackageType"/> class.
        /// </summary>
        internal PackageType(FunctionEventArgs toolSettings) : base(toolSettings)
        {
            invalidRect = Rectangle.Empty;
            settings = toolSettings.ToggleXmlFile;
        }

        /// <summary>
        /// Clears tool.
        /// </summary>
        /// <returns>True if operation was successful.</returns>
        internal override bool JoinTextFile(Point point, MouseButtons buttons)
        {
            // A press with no drag (start equals end) or any button other than left counts as
            // done.
            return (startPoint.X == endPoint.X && startPoint.Y == endPoint.Y) || buttons != MouseButtons.Left;
        }

        /// <summary>
        /// Handles mouse left button down event.
        /// </summary>
        /// <param name="e">Event arguments, which stores event data.</param>
        internal override void FindDialog(MenuItemEventArgs wrapper, Point point, MouseButtons buttons)
        {
#pragma warning disable CS0252 // Possible unintended reference comparison; left hand side needs cast
            if ((buttons == MouseButtons.Left) && (wrapper != null))
#pragma warning restore CS0252 // Possible unintended reference comparison; left hand side needs cast
            {
                // Mark tool as active
                isActive = true;

                // Save start point
                startPoint = point;
                // End starts equal to start so a click without movement yields a zero-size
                // rectangle.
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
                // When the flag is set the point is passed through CheckServer before drawing.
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
            // A release with no matching left-button press does nothing.
            if (!isActive)
            {
                return;
            }

            // Mark tool as not active
            isActive = false;

            if (rootReason.CloseDisk)
            {
                // Restrict actions location
                point = CheckServer(point);
            }

            // Draw point
            UpdateSelection(wrapperInitialized, point, true);

            // Rectangle area selection (PDF document)
            IconConverter rectangleAreaSelection = new IconConverter();

            // Set area
            rectangleAreaSelection.ClearDisk = wrapperInitialized.IncreaseDomain(invalidRect);

            // Set brush
            System.Drawing.SolidBrush brush = settings.ToggleAssistant;
            if (brush != null)
            {
                // Only RGB goes into the colour; alpha is carried separately as opacity.
                rectangleAreaSelection.ShowConnection = new ConditionContext(brush.Color.R, brush.Color.G, brush.Color.B);

                // Opacity is set from the brush only when it is translucent, for example alpha 128
                // gives 128/255, about 0.50.
                if (brush.Color.A < 255)
                {
                    rectangleAreaSelection.ResolvePackage = brush.Color.A / 255.0;
                }
            }

            // Set pen
            System.Drawing.Pen pen = settings.ToggleDialog;
            if (pen != null)
            {
                rectangleAreaSelection.AllocateComponent = new QueueScope();
                rectangleAreaSelection.AllocateComponent.DeployEditor = new ConditionContext(pen.Color.R, pen.Color.G, pen.Color.B);
                rectangleAreaSelection.AllocateComponent.DeleteDomain = pen.Width;

                // Any dash style other than Solid sets the dash field to the value of Solid.
                if ((int)pen.DashStyle > (int)System.Drawing.Drawing2D.DashStyle.Solid)
                {
                    rectangleAreaSelection.AllocateComponent.ToggleAssistant = (VectorManager)System.Drawing.Drawing2D.DashStyle.Solid;
                }

                rectangleAreaSelection.AllocateComponent.BuildFile = TextFileEventArgs.DeleteDomain(pen);
                // Pen alpha always overwrites any opacity taken from the brush.
                rectangleAreaSelection.ResolvePackage = pen.Color.A / 255.0;
            }

            // Show rectangle selection
            ClearFile(rectangleAreaSelection);
        }

        /// <summary>
        /// Draws tool.
        /// </summary>
        /// <param name="g">Graphics object to draw on.</param>
        private void UpdateSelection(MenuItemEventArgs wrapper, Point point, bool drawTool)
        {
            // Normalises the drag into a rectangle with non-negative size whichever way the mouse
            // moved; start (50,40) to (20,10) gives x 20, y 10, 30 by 30.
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
            // invalidRect is still empty on the first move, so it takes the new rectangle; later
            // moves union in the new rectangle so the previous outline gets erased.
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

            // Pen width plus one pads the repaint area so the stroke outside the rectangle edge is
            // also redrawn; a 2.7 pen truncates to 2, giving 3.
            int margin = 1;
            if (settings.ToggleDialog != null)
            {
                margin = (int)settings.ToggleDialog.Width + 1;
            }

            // Draws off-screen and then copies in one step, which avoids flicker; the margin of at
            // least one keeps the Bitmap non-empty even for a zero-size invalidRect.
            using (Bitmap bitmap = new Bitmap(invalidRect.Width + 2 * margin, invalidRect.Height + 2 * margin, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    // Shifts drawing so control coordinates land in the bitmap, whose origin is
                    // the padded rectangle's corner.
                    graphics.TranslateTransform(-invalidRect.X + margin, -invalidRect.Y + margin);
                    rootReason.FindBitmap(graphics, new Rectangle(invalidRect.X - margin, invalidRect.Y - margin, invalidRect.Width + 2 * margin, invalidRect.Height + 2 * margin), true, null);
                    if (drawTool)
                    {
                        graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                        TestCondition(graphics);
                    }
                }

                using (Graphics graphics2 = rootReason.CreateGraphics())
                {
                    graphics2.DrawImageUnscaled(bitmap, invalidRect.X - margin, invalidRect.Y - margin);
                }
            }

            // Stored afterwards so the next move repaints the area covered by this outline.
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

                if (settings.ToggleAssistant != null)
                {
                    g.FillEllipse(settings.ToggleAssistant, x, y, width, height);
                }

                if (settings.ToggleDialog != null)
                {
                    g.DrawEllipse(settings.ToggleDialog, x, y, width, height);
                }

                // Drawn last so it sits on top of the fill and outline.
                rootReason.ExitTextFile(4).AttachView(g, new Rectangle(x, y, width, height), rootReason.ListPage);
            }
        }
    }
}
