/*
 * Implements a left-button drag tool that turns the dragged rectangle into a new annotation object
 * when the button is released. FindDialog records the start, CheckDeployment redraws a rubber-band
 * outline through UpdateSelection, and TestCondition draws that outline while isActive is set.
 * ChangeResource picks the annotation class from annotationType, names it, and sets position and
 * colors on its first UncheckDevice entry. SaveConfig then wraps the annotation with
 * ComponentStack.IncreaseForm and adds it to wrapperInitialized.FindDialog.ToggleBitmap unless an
 * editor check on rootReason rejects it.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Provides a zoom type tool.
    /// </summary>
    internal class SymbolSite : TextFileType
    {
        /// <summary>
        /// Chooses which annotation class ChangeResource creates; it is read once from the tool
        /// settings in the constructor.
        /// </summary>
        private XmlFileType annotationType;
        private bool isActive;
        private Point startPoint;
        private Point endPoint;
        private Rectangle invalidRect;
        private TextFileEventArgs settings;

        /// <summary>
        /// Initializes a new instance of the <see cref="SymbolSite"/> class.
        /// </summary>
        internal SymbolSite(FunctionEventArgs toolSettings) : base(toolSettings)
        {
            invalidRect = Rectangle.Empty;
            // Brush and pen come from the CopyNetwork entry of the shared tool settings.
            settings = toolSettings.CopyNetwork;
            annotationType = toolSettings.PublishResource;
        }

        /// <summary>
        /// Clears tool.
        /// </summary>
        /// <returns>True if operation was successful.</returns>
        internal override bool JoinTextFile(Point point, MouseButtons buttons)
        {
            // True for a click without movement or for any non-left button; after FindDialog both
            // points match until the first move.
            return (startPoint.X == endPoint.X && startPoint.Y == endPoint.Y) || buttons != MouseButtons.Left;
        }

        /// <summary>
        /// Handles mouse left button down event.
        /// </summary>
        /// <param name="e">Event arguments, which stores event data.</param>
        internal override void FindDialog(MenuItemEventArgs wrapper, Point point, MouseButtons buttons)
        {
#pragma warning disable CS0252 // Possible unintended reference comparison; left hand side needs cast
            // Other buttons or a null wrapper leave the state unchanged, including the wrapper
            // saved earlier.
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
                // With CloseDisk set, the point passes through CheckServer before it becomes
                // endPoint.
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

            // Since isActive is already false, the final UpdateSelection call repaints without the
            // outline and leaves invalidRect holding the normalized rectangle used for the
            // position below.
            if (rootReason.CloseDisk)
            {
                // Restrict actions location
                point = CheckServer(point);
            }

            // Draw point
            UpdateSelection(wrapperInitialized, point, true);

            // No size check follows, so a plain click without movement also creates an annotation,
            // with a zero-size rectangle.
            AssemblyInvoker component = null;

            // Create name for new annotation
            string text = LineManager.ExtractControl(345133);

            // The current time, formatted with a pattern also fetched from LineManager, is
            // appended, so the name carries the creation time in that pattern.
            text = text + DateTime.Now.ToString(LineManager.ExtractControl(345136));

            // Values not listed here leave component null, and the position assignment after the
            // switch then throws NullReferenceException.
            switch (annotationType)
            {
                case XmlFileType.Rectangle:
                    component = new ProcessDesigner(text);
                    break;
                case XmlFileType.Elipse:
                    // This case expects entry 0 to be an AspectStack and entry 1 a
                    // TextFileProvider; if either is another type, the as casts give null and the
                    // assignments throw.
                    component = new DomainStack(text);
                    ((component.UncheckDevice[0]) as AspectStack).FormatControl = LineManager.ExtractControl(28717);
                    ((component.UncheckDevice[1]) as TextFileProvider).FindDatabase = PartitionSet.Filled;
                    break;
                case XmlFileType.Line:
                    component = new Selection(text);
                    // A ConditionHelper is appended to UncheckDevice before entries 0 and 1 are
                    // configured as in the Elipse case.
                    component.UncheckDevice.Add(new ConditionHelper());
                    ((component.UncheckDevice[0]) as AspectStack).FormatControl = LineManager.ExtractControl(28717);
                    ((component.UncheckDevice[1]) as TextFileProvider).FindDatabase = PartitionSet.Filled;
                    break;
                case XmlFileType.Highlight:
                    component = new NetworkFactory(text);
                    break;
                case XmlFileType.Ink:
                    component = new PluginConverter(text);
                    break;
                case XmlFileType.Stamp:
                    component = new ViewTable(text);
                    break;
                case XmlFileType.Text:
                    component = new ContextProvider(text);
                    break;
            }

            // Set position
            component.UncheckDevice[0].ClearDisk = wrapperInitialized.IncreaseDomain(invalidRect);

            // Only entry 0 gets the position and colors; the brush sets JoinAction, and no alpha
            // value is copied here.
            System.Drawing.SolidBrush brush = settings.ToggleAssistant;
            if (brush != null)
            {
                component.UncheckDevice[0].JoinAction = new ConditionContext(brush.Color.R, brush.Color.G, brush.Color.B);
            }

            System.Drawing.Pen pen = settings.ToggleDialog;
            if (pen != null)
            {
                component.UncheckDevice[0].HideWindow = new ConditionContext(pen.Color.R, pen.Color.G, pen.Color.B);
                component.UncheckDevice[0].AttachDirectory = pen.Width;
            }

            // Add annotation
            SaveConfig(component);
        }

        // Adds annotation
        protected void SaveConfig(AssemblyInvoker annotation)
        {
            ComponentStack data = ComponentStack.IncreaseForm(annotation);
            // Set annotation properties
            data.ToggleBitmap[0].AllocateView = false;
            data.LoadOutline = true;
            // flag stays true when ExitPackage is off; otherwise the EditorSerializer passed to
            // UnregisterEditor decides through SearchFile, and a false result drops the annotation
            // with AllocateView still false.
            bool flag = true;
            if (rootReason.ExitPackage)
            {
                // EditMenu gets wrapperInitialized.FindDialog before UnregisterEditor runs, so the
                // serializer built next already carries it inside data.
                data.ToggleBitmap[0].EditMenu = wrapperInitialized.FindDialog;
                EditorSerializer edit = new EditorSerializer(data);
                rootReason.UnregisterEditor(edit);
                flag = edit.SearchFile;
            }
            if (flag)
            {
                // Add annotation to collection
                wrapperInitialized.FindDialog.ToggleBitmap.Add(data);
                // CopyCommand triggers RemovePage with a separate EditorSerializer, and only after
                // the annotation is already in the collection.
                if (rootReason.CopyCommand)
                {
                    EditorSerializer editSerializer = new EditorSerializer(data);
                    rootReason.RemovePage(editSerializer);
                }
                // Set editable attribute (can't be set early)
                data.ToggleBitmap[0].AllocateView = true;

                // Add annotation to page
                data.ToggleBitmap[0].NavigateAssembly();
            }
        }

        /// <summary>
        /// Draws tool.
        /// </summary>
        /// <param name="g">Graphics object to draw on.</param>
        private void UpdateSelection(MenuItemEventArgs wrapper, Point point, bool drawTool)
        {
            // Normalizes the two points so width and height are non-negative; a drag from (80,60)
            // back to (20,20) gives X 20, Y 20, width 60, height 40.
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
            // Rectangle.IsEmpty is true only when X, Y, width and height are all zero; any other
            // earlier area is unioned with the new rectangle unless it already contains it, so the
            // old outline is repainted too.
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
                // Pen width plus one, truncated: a 1.5 pen gives margin 2, which pads the bitmap
                // by 4 in each dimension.
                margin = (int)settings.ToggleDialog.Width + 1;
            }

            using (Bitmap bitmap = new Bitmap(invalidRect.Width + 2 * margin, invalidRect.Height + 2 * margin, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    // Maps the padded area's corner to the bitmap origin; with invalidRect at
                    // (20,20) and margin 2, view point (18,18) becomes bitmap (0,0).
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

            // invalidRect drops back to just the current rectangle, ready to be unioned with the
            // next one.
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
                // Recomputes the rectangle from the points rather than from invalidRect, which is
                // still the widened union while UpdateSelection calls this.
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

                // The outline is drawn by the object that rootReason.ExitTextFile(4) returns,
                // using this tool's settings.
                rootReason.ExitTextFile(4).AttachView(g, new Rectangle(x, y, width, height), settings);
            }
        }
    }
}
