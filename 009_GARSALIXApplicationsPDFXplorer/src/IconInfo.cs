/*
 * Tracks a drawing path built from points and shapes. Most calls pass their coordinates to a
 * ClientHelper method together with bitmapEventArgs, then widen a running bounding box through
 * GetMax. Three PartitionCollection fields carry state between calls: areaLocation is the current
 * point, areaWidth is the start point that SelectResource returns to, and areaHeight is a
 * reflected control point left by curve calls. The relative variants add areaLocation to their
 * offsets and delegate to the absolute forms, so they depend on the current point set by earlier
 * calls.
 */
using System;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Applications.PDFXplorer
{
    public class IconInfo
    {
        /// <summary>
        /// windowMin and windowMax hold the smallest x and the smallest y seen so far, while width
        /// and height hold the largest x and the largest y, not sizes. All four start from
        /// constructor values, so the box always contains that starting point.
        /// </summary>
        private double windowMin = 0;
        private double windowMax = 0;
        private double height = 0;
        private double width = 0;
        /// <summary>
        /// Passed to each ClientHelper call in this class; OpenNetwork hands it to another
        /// IconInfo.
        /// </summary>
        private BitmapEventArgs bitmapEventArgs = new BitmapEventArgs();

        private PartitionCollection areaLocation = new PartitionCollection();
        private PartitionCollection areaWidth = new PartitionCollection();
        /// <summary>
        /// PublishReference, BuildDevice and SaveComponent set this to the mirror of the last
        /// control point through the end point. Calls that place single points or point arrays set
        /// it to null. BuildDevice and UncheckTextFile use it when it is set and fall back to
        /// areaLocation otherwise.
        /// </summary>
        private PartitionCollection areaHeight = null;

        public IconInfo()
        {
            windowMax = windowMin = QueueHelper.ToggleAssistant(1430062);
            width = height = QueueHelper.ToggleAssistant(1430070);
        }

        internal BitmapEventArgs DeployEditor
        {
            get { return bitmapEventArgs; }
        }

        internal PartitionCollection LoadOutline
        {
            get { return areaLocation; }
        }

        internal IconCollection ToggleBitmap
        {
            // Builds the box from the running extremes. With minimum x 0, minimum y 0, maximum x
            // 10 and maximum y 10, a later GetMax(-2, 12) makes this return (-2, 0, 12, 12).
            get { return new IconCollection(windowMin, windowMax, width - windowMin, height - windowMax); }
        }

        /// <summary>
        /// Each bound is checked on its own, so one point can lower a minimum and raise a maximum
        /// at the same time. The box only grows, and nothing in this class resets it.
        /// </summary>
        private void GetMax(double x, double y)
        {
            if (x < this.windowMin) this.windowMin = x;
            if (y < this.windowMax) this.windowMax = y;
            if (x > width) width = x;
            if (y > height) height = y;
        }

        /// <summary>
        /// Hands bitmapEventArgs to WriteTo with other's DeployEditor as the target; other's bounds
        /// and current point are not touched.
        /// </summary>
        public void OpenNetwork(IconInfo other)
        {
            bitmapEventArgs.WriteTo(other.DeployEditor);
        }

        /// <summary>
        /// Sets both the current point and the start point. It clears areaHeight so that a
        /// following BuildDevice or UncheckTextFile starts from this point rather than from an
        /// older reflection.
        /// </summary>
        public void ListActivity(double x, double y)
        {
            areaLocation.SearchFile = x;
            areaLocation.RebuildToolbar = y;
            areaWidth.SearchFile = x;
            areaWidth.RebuildToolbar = y;
            ClientHelper.UncheckDevice(bitmapEventArgs, x, y);
            areaHeight = null;

            GetMax(x, y);
        }

        /// <summary>
        /// Offsets the current point and makes the result the new start point too. From (3, 4),
        /// AttachView(1, -2) moves both points to (4, 2).
        /// </summary>
        internal void AttachView(double dx, double dy)
        {
            areaLocation.SearchFile += dx;
            areaLocation.RebuildToolbar += dy;
            areaWidth.SearchFile = areaLocation.SearchFile;
            areaWidth.RebuildToolbar = areaLocation.RebuildToolbar;
            ClientHelper.UncheckDevice(bitmapEventArgs, areaLocation.SearchFile, areaLocation.RebuildToolbar);
            areaHeight = null;
            GetMax(areaLocation.SearchFile, areaLocation.RebuildToolbar);
        }

        /// <summary>
        /// Unlike ListActivity, this leaves the start point unchanged, so SelectResource still
        /// returns to the point last set by ListActivity, AttachView or OpenOutline.
        /// </summary>
        public void ExitProject(double x, double y)
        {
            areaLocation.SearchFile = x;
            areaLocation.RebuildToolbar = y;
            ClientHelper.ToggleMenu(bitmapEventArgs, x, y);
            areaHeight = null;
            GetMax(x, y);
        }

        internal void CheckBookmark(double dx, double dy)
        {
            areaLocation.SearchFile += dx;
            areaLocation.RebuildToolbar += dy;
            ClientHelper.ToggleMenu(bitmapEventArgs, areaLocation.SearchFile, areaLocation.RebuildToolbar);
            areaHeight = null;
            GetMax(areaLocation.SearchFile, areaLocation.RebuildToolbar);
        }

        /// <summary>
        /// The rectangle-style calls (JoinStub, FormatTextFile, DisableOutline, SortEmulator and
        /// SearchLine) widen the box by the corners (x, y) and (x + w, y + h). They leave the
        /// current point and areaHeight as they were.
        /// </summary>
        public void JoinStub(double x, double y, double w, double h, double a, double b)
        {
            ClientHelper.ExitTemplate(bitmapEventArgs, x, y, w, h, a, b, QueueHelper.ToggleAssistant(1429922), QueueHelper.SearchFile(1429930), QueueHelper.SearchFile(1429934) != 0);
            GetMax(x, y);
            GetMax(x + w, y + h);
        }

        public void FormatTextFile(double x, double y, double w, double h, double a, double b, bool flag)
        {
            ClientHelper.EditMenu(bitmapEventArgs, x, y, w, h, a, b, QueueHelper.ToggleAssistant(1429938), flag);
            GetMax(x, y);
            GetMax(x + w, y + h);
        }

        public void DisableOutline(double x, double y, double w, double h)
        {
            ClientHelper.ReplaceFunction(bitmapEventArgs, x, y, w, h, QueueHelper.ToggleAssistant(1429946));
            GetMax(x, y);
            GetMax(x + w, y + h);

        }

        public void SortEmulator(double x, double y, double w, double h, double a, double b)
        {
            ClientHelper.AttachProcess(bitmapEventArgs, x, y, w, h, a, b, QueueHelper.ToggleAssistant(1429954));
            GetMax(x, y);
            GetMax(x + w, y + h);
        }

        /// <summary>
        /// All three points widen the box, control points included. The stored reflection mirrors
        /// (x2, y2) through (x3, y3); for example, x2 = 4 and x3 = 6 give 8.
        /// </summary>
        public void PublishReference(double x1, double y1, double x2, double y2, double x3, double y3)
        {
            ClientHelper.LoadConnection(bitmapEventArgs, x1, y1, x2, y2, x3, y3);
            areaLocation.SearchFile = x3;
            areaLocation.RebuildToolbar = y3;
            areaHeight = new PartitionCollection(x3 + (x3 - x2), y3 + (y3 - y2));
            GetMax(x1, y1);
            GetMax(x2, y2);
            GetMax(x3, y3);
        }

        internal void BatchBuildToolbar(double x1, double y1, double x2, double y2, double x3, double y3)
        {
            PublishReference(areaLocation.SearchFile + x1, areaLocation.RebuildToolbar + y1, areaLocation.SearchFile + x2, areaLocation.RebuildToolbar + y2, areaLocation.SearchFile + x3, areaLocation.RebuildToolbar + y3);
        }

        internal void BuildDevice(double x2, double y2, double x3, double y3)
        {
            // The first control point is areaHeight when an earlier curve call left one, otherwise
            // the current point itself.
            PartitionCollection control = areaHeight != null ? areaHeight : areaLocation;
            ClientHelper.LoadConnection(bitmapEventArgs, control.SearchFile, control.RebuildToolbar, x2, y2, x3, y3);
            GetMax(control.SearchFile, control.RebuildToolbar);
            GetMax(x2, y2);
            GetMax(x3, y3);
            areaLocation.SearchFile = x3;
            areaLocation.RebuildToolbar = y3;
            areaHeight = new PartitionCollection(x3 + (x3 - x2), y3 + (y3 - y2));
        }

        internal void IncreaseForm(double x2, double y2, double x3, double y3)
        {
            BuildDevice(areaLocation.SearchFile + x2, areaLocation.RebuildToolbar + y2, areaLocation.SearchFile + x3, areaLocation.RebuildToolbar + y3);
        }

        internal void SaveComponent(double cx, double cy, double x, double y)
        {
            // firstX and firstY combine the control point with the current point, and secondX and
            // secondY combine it with the end point, each using factors from
            // QueueHelper.ToggleAssistant. The three resulting points then go to LoadConnection in
            // the same shape PublishReference uses.
            double firstX = (cx * QueueHelper.ToggleAssistant(1429962) + areaLocation.SearchFile) / QueueHelper.ToggleAssistant(1429970);
            double firstY = (cy * QueueHelper.ToggleAssistant(1429978) + areaLocation.RebuildToolbar) / QueueHelper.ToggleAssistant(1429986);
            double secondX = (cx * QueueHelper.ToggleAssistant(1429994) + x) / QueueHelper.ToggleAssistant(1430002);
            double secondY = (cy * QueueHelper.ToggleAssistant(1430010) + y) / QueueHelper.ToggleAssistant(1430018);
            ClientHelper.LoadConnection(bitmapEventArgs, firstX, firstY, secondX, secondY, x, y);
            areaLocation.SearchFile = x;
            areaLocation.RebuildToolbar = y;
            GetMax(firstX, firstY);
            GetMax(secondX, secondY);
            GetMax(x, y);
            // The reflection mirrors the given control point (cx, cy), not the derived
            // intermediate points.
            areaHeight = new PartitionCollection(x + (x - cx), y + (y - cy));
        }

        internal void NavigateAssembly(double cx, double cy, double x, double y)
        {
            SaveComponent(areaLocation.SearchFile + cx, areaLocation.RebuildToolbar + cy, areaLocation.SearchFile + x, areaLocation.RebuildToolbar + y);
        }

        internal void UncheckTextFile(double x, double y)
        {
            if (areaHeight != null)
            {
                SaveComponent(areaHeight.SearchFile, areaHeight.RebuildToolbar, x, y);
            }
            else
            {
                SaveComponent(areaLocation.SearchFile, areaLocation.RebuildToolbar, x, y);
            }
        }

        internal void AllocateNode(double dx, double dy)
        {
            UncheckTextFile(areaLocation.SearchFile + dx, areaLocation.RebuildToolbar + dy);
        }

        public void ResolvePane(PartitionCollection[] points)
        {
            // A null array throws ArgumentNullException. The loop's start and step, and the index
            // from the end used for the new current point, all come from QueueHelper.SearchFile.
            if (points == null) throw new ArgumentNullException(LineManager.ExtractControl(412010), LineManager.ExtractControl(412023));
            for (int k = QueueHelper.SearchFile(1429874); k < points.Length; k += QueueHelper.SearchFile(1429878))
            {
                ClientHelper.ToggleMenu(bitmapEventArgs, points[k].SearchFile, points[k].RebuildToolbar);
                GetMax(points[k].SearchFile, points[k].RebuildToolbar);
            }

            areaLocation.SearchFile = points[points.Length - QueueHelper.SearchFile(1429882)].SearchFile;
            areaLocation.RebuildToolbar = points[points.Length - QueueHelper.SearchFile(1429886)].RebuildToolbar;
            areaHeight = null;
        }

        public void OpenOutline(PartitionCollection[] points)
        {
            // Null is rejected, and so is an array whose length equals the QueueHelper value
            // tested here; both throw ArgumentNullException.
            if (points == null || points.Length == QueueHelper.SearchFile(1429890)) throw new ArgumentNullException(LineManager.ExtractControl(412010), LineManager.ExtractControl(412068));
            areaWidth.SearchFile = points[QueueHelper.SearchFile(1429898)].SearchFile;
            areaWidth.RebuildToolbar = points[QueueHelper.SearchFile(1429902)].RebuildToolbar;
            // The first point is recorded as the subpath start and is also passed to GetMax, so
            // it always widens the box.
            ClientHelper.UncheckDevice(bitmapEventArgs, points[QueueHelper.SearchFile(1429898)].SearchFile, points[QueueHelper.SearchFile(1429902)].RebuildToolbar);
            GetMax(points[QueueHelper.SearchFile(1429898)].SearchFile, points[QueueHelper.SearchFile(1429902)].RebuildToolbar);
            for (int k = QueueHelper.SearchFile(1429906); k < points.Length; k += QueueHelper.SearchFile(1429910))
            {
                ClientHelper.ToggleMenu(bitmapEventArgs, points[k].SearchFile, points[k].RebuildToolbar);
                GetMax(points[k].SearchFile, points[k].RebuildToolbar);
            }

            // DisableAddin runs only after every point has been recorded. The current point is
            // then taken from the end of the array and areaHeight is cleared.
            ClientHelper.DisableAddin(bitmapEventArgs);
            areaLocation.SearchFile = points[points.Length - QueueHelper.SearchFile(1429914)].SearchFile;
            areaLocation.RebuildToolbar = points[points.Length - QueueHelper.SearchFile(1429918)].RebuildToolbar;
            areaHeight = null;
        }

        public void EnableWindow(PartitionCollection[] points)
        {
            if (points == null) throw new ArgumentNullException(LineManager.ExtractControl(412010), LineManager.ExtractControl(412023));
            // An array shorter than the QueueHelper minimum throws ArgumentException. Each loop
            // step hands a group of points to PublishReference, so areaLocation and areaHeight end
            // up reflecting the last group. An offset index past the end of the array throws
            // IndexOutOfRangeException.
            if (points.Length < QueueHelper.SearchFile(1430026)) throw new ArgumentException(LineManager.ExtractControl(412010), LineManager.ExtractControl(412131));
            for (var i = QueueHelper.SearchFile(1430030); i < points.Length; i += QueueHelper.SearchFile(1430050))
            {
                PublishReference(points[i].SearchFile, points[i].RebuildToolbar, points[i + QueueHelper.SearchFile(1430034)].SearchFile, points[i + QueueHelper.SearchFile(1430038)].RebuildToolbar, points[i + QueueHelper.SearchFile(1430042)].SearchFile, points[i + QueueHelper.SearchFile(1430046)].RebuildToolbar);
            }
        }

        public void SearchLine(double x, double y, double w, double h)
        {
            ClientHelper.RegisterConfig(bitmapEventArgs, x, y, w, h, QueueHelper.ToggleAssistant(1430054));
            GetMax(x, y);
            GetMax(x + w, y + h);
        }

        public void SelectResource()
        {
            // Moves the current point back to the start point before DisableAddin; areaWidth
            // itself is left unchanged.
            areaLocation.SearchFile = areaWidth.SearchFile;
            areaLocation.RebuildToolbar = areaWidth.RebuildToolbar;
            ClientHelper.DisableAddin(bitmapEventArgs);
        }
    }
}
