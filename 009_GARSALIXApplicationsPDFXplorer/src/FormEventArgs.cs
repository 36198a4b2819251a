/*
 * Handles a line segment whose endpoints are the ClearFile and InsertActivity of a wrapped
 * DriveInfo, with a tolerance drawn from DeleteIcon.DeleteDomain. RegisterConfig tests the segment
 * against a rectangle, first by trivial rejection and then by edge crossings. JoinEmulator refines
 * the base hit test with a bounding-box check and a point-to-line distance. NavigateStub hands
 * both endpoints, in screen coordinates, to an EditorService, and NavigateTextFile marks the
 * endpoints while editing. Points are converted through rootReason and shifted by its
 * BuildEmulator and SelectFile offsets; results and tolerances come from QueueHelper lookups.
 */
using System;
using System.Drawing;
using DevExpress.XtraTreeList;

namespace GARSALIX.Applications.PDFXplorer {
    /// <summary>
    /// Subclass: [ ... --> SelectionType --> FormEventArgs ]
    /// </summary>
    class FormEventArgs : SelectionType {
        internal FormEventArgs(
            DriveInfo                 keywordsID,
            MenuItemEventArgs                  windowAvailable)
            : base(keywordsID, windowAvailable) {
        }
        /// <summary>
        /// The wrapped object's UnregisterSymbol flag selects between the values for keys 57061 and
        /// 57057.
        /// </summary>
        protected override int ExitTemplate() {
            return (wrapperInitialized.ExitTemplate.UnregisterSymbol ? QueueHelper.SearchFile(57061) : QueueHelper.SearchFile(57057));
        }
        /// <summary>
        /// The rectangle is first converted through rootReason.IncreaseDomain. Its corners are l1
        /// (origin) and l2 (origin plus the BuildFile and DeleteDomain extents).
        /// </summary>
        internal override bool RegisterConfig(Rectangle                   keywordsID) {
            IconCollection   markers      = rootReason.IncreaseDomain(keywordsID);
            double           l1_x         = markers.ToggleDialog;
            double           l1_y         = markers.ToggleAssistant;
            double           l2_x         = markers.ToggleDialog         + markers.BuildFile;
            double           l2_y         = markers.ToggleAssistant + markers.DeleteDomain;

            // Both casts need wrapperInitialized to be a DriveInfo; otherwise pa and pb are null
            // and the tests below throw.
            PartitionCollection pa = (wrapperInitialized as DriveInfo).ClearFile;
            PartitionCollection pb = (wrapperInitialized as DriveInfo).InsertActivity;

            // If both endpoints lie past the same edge, the segment cannot cross the rectangle, so
            // no slope is computed.
            if ((pa.SearchFile <= l1_x && pb.SearchFile <= l1_x)                     // A & B on the left of the rectangle
            || (pa.RebuildToolbar <= l1_y && pb.RebuildToolbar <= l1_y)                     // A & B below the rectangle's lower edge
            || (pa.SearchFile >= l2_x && pb.SearchFile >= l2_x)                     // A & B on the right of the rectangle
            || (pa.RebuildToolbar >= l2_y && pb.RebuildToolbar >= l2_y)) {                      // A & B beyond the rectangle's upper edge
                return (QueueHelper.SearchFile(57077) != 0);
            }

            // A near-vertical segment (x difference at or under the looked-up threshold) skips the
            // slope math, so m never divides by a tiny dx.
            if (Math.Abs(pb.SearchFile - pa.SearchFile) > QueueHelper.ToggleAssistant(57081)) {
                double m = (pb.RebuildToolbar - pa.RebuildToolbar) / (pb.SearchFile - pa.SearchFile);
                // k widens each edge range, so a line that just misses the rectangle still counts
                // within this tolerance.
                double k = (wrapperInitialized as DriveInfo).DeleteIcon.DeleteDomain / QueueHelper.ToggleAssistant(57089) * QueueHelper.ToggleAssistant(57097);
                double d;

                // calc l1_x
                d = m * (l1_x - pa.SearchFile) + pa.RebuildToolbar;
                // Example with pa=(0,0), pb=(10,10), l1=(2,3), l2=(6,8) and k=0: m=1, and at x=2
                // d=2, which falls outside (3,8). At x=6 d=6, which is inside, so the next test
                // returns.
                if (d > l1_y - k && d < l2_y + k) {
                    return (QueueHelper.SearchFile(57109) != 0);
                }

                // calc l2_x
                d = m * (l2_x - pa.SearchFile) + pa.RebuildToolbar;
                if (d > l1_y - k && d < l2_y + k) {
                    return (QueueHelper.SearchFile(57117) != 0);
                }

                // calc l1_y
                d = (l1_y - pa.RebuildToolbar) / m + pa.SearchFile;
                // When m is 0, the division gives an infinity or NaN, and both fail each
                // comparison. Neither y-edge test can then return.
                if (d > l1_x - k && d < l2_x + k) {
                    return (QueueHelper.SearchFile(57125) != 0);
                }

                // calc l2_y
                d = (l2_y - pa.RebuildToolbar) / m + pa.SearchFile;
                if (d > l1_x - k && d < l2_x + k) {
                    return (QueueHelper.SearchFile(57133) != 0);
                }
                // Reached when the extended line crosses no edge within the widened ranges.
                return (QueueHelper.SearchFile(57137) != 0);
            }
            // line perpendicular to the x-axis
            else {
                // Near-vertical segments that pass the rejection test get this result without any
                // crossing check.
                return (QueueHelper.SearchFile(57141) != 0);
            }
        }
        /// <summary>
        /// Whether point (x,y) falls on the line
        /// </summary>
        /// <param name="keywordsID">point x-coordinate</param>
        /// <param name="windowAvailable">point y-coordinate</param>
        internal override bool JoinEmulator(int                         keywordsID,
                                           int                         windowAvailable) {
            // The finer test runs only when the base hit test succeeds; otherwise its result is
            // returned unchanged.
            bool Flag = base.JoinEmulator(keywordsID, windowAvailable);
            if (Flag) {
                // normalization to make a on the left of b
                PartitionCollection c = rootReason.TestNetwork(keywordsID, windowAvailable);
                PartitionCollection a = (wrapperInitialized as DriveInfo).ClearFile;
                PartitionCollection b = (wrapperInitialized as DriveInfo).InsertActivity;
                double k = (wrapperInitialized as DriveInfo).DeleteIcon.DeleteDomain;

                // The swap orders the endpoints by x, so the range checks below can use a and b as
                // left and right bounds. For example, a=(5,1), b=(2,7) becomes a=(2,7), b=(5,1).
                if (a.SearchFile > b.SearchFile) {
                    // exchange
                    double t = a.SearchFile;
                    a.SearchFile = b.SearchFile;
                    b.SearchFile = t;

                    t = a.RebuildToolbar;
                    a.RebuildToolbar = b.RebuildToolbar;
                    b.RebuildToolbar = t;
                }

                // gapY and gapZ flag lines so close to horizontal or vertical that a bounding-box
                // test in the flat direction would be too narrow.
                bool gapY = (Math.Abs(a.RebuildToolbar - b.RebuildToolbar) < QueueHelper.ToggleAssistant(57145));  // line parallel with X
                bool gapZ = (Math.Abs(a.SearchFile - b.SearchFile) < QueueHelper.ToggleAssistant(57153));  // line parallel with Y

                bool intersect;
                // cover
                if ((gapY && c.SearchFile >= a.SearchFile && c.SearchFile <= b.SearchFile)
                || (gapZ && c.RebuildToolbar >= Math.Min(a.RebuildToolbar, b.RebuildToolbar)
                     && c.RebuildToolbar <= Math.Max(a.RebuildToolbar, b.RebuildToolbar))) {
                    // A nearly flat or nearly upright line within the spanned range goes straight
                    // to the distance test.
                    intersect = (QueueHelper.SearchFile(57169) != 0);
                }
                // bounding box
                else if (c.SearchFile >= a.SearchFile && c.SearchFile <= b.SearchFile
                     && c.RebuildToolbar >= Math.Min(a.RebuildToolbar, b.RebuildToolbar)) {
                    // c's x lies between the endpoints and its y is at least the lower endpoint y.
                    // The outcome then depends on whether c's y also stays at or below the upper
                    // one.
                    intersect = ((!(c.RebuildToolbar <= Math.Max(a.RebuildToolbar, b.RebuildToolbar)) ? 1 : 0) == QueueHelper.SearchFile(57161));
                }
                else {
                    intersect = (QueueHelper.SearchFile(57165) != 0);
                }

                // intersection
                if (intersect) {
                    // The same near-vertical threshold guards the slope division as in
                    // RegisterConfig.
                    if (Math.Abs(b.SearchFile - a.SearchFile) > QueueHelper.ToggleAssistant(57173)) {
                        // Example: a=(0,1), b=(4,3) gives m=0.5 and offset=1. For c=(2,4), the
                        // numerator |m·x − y + offset| is |1 − 4 + 1| = 2.
                        double m = (a.RebuildToolbar - b.RebuildToolbar) / (a.SearchFile - b.SearchFile);
                        double offset = (a.RebuildToolbar) - m * a.SearchFile;

                        // distance from point c to line (m,offset) 
                        double dis = (Math.Abs(m * c.SearchFile - c.RebuildToolbar + offset) / Math.Sqrt(m * m + QueueHelper.ToggleAssistant(57181)));
                        // The distance is compared with the DeleteDomain tolerance plus a
                        // looked-up margin.
                        Flag = ((!(dis <= k + QueueHelper.ToggleAssistant(57189)) ? 1 : 0) == QueueHelper.SearchFile(57197));
                    }
                    // line perpendicular to the x-axis
                    else {
                        // For an upright line, the distance is simply the horizontal gap between c
                        // and the line's x.
                        Flag = ((!(Math.Abs(c.SearchFile - a.SearchFile) <= k + QueueHelper.ToggleAssistant(57201)) ? 1 : 0) == QueueHelper.SearchFile(57209));
                    }
                }
                else {
                    // Points outside the bounding region skip the distance math.
                    Flag = (QueueHelper.SearchFile(57213) != 0);
                }
            }
            return Flag;
        }
        /// <summary>
        /// Whether point(x,y) falls on an endpoint
        /// </summary>
        /// <param name="keywordsID">point x-coordinate</param>
        /// <param name="windowAvailable">point y-coordinate</param>
        /// <param name="firstCategory">endpoint</param>
        /// <returns>true if the point is in the vertex.</returns>
        private bool DeleteProject(int                         keywordsID,
                                       int                         windowAvailable,
                                       PartitionCollection                  firstCategory) {
            // The endpoint is converted to panel coordinates and then shifted by BuildEmulator and
            // SelectFile to match the click position.
            Point vtest = rootReason.AttachToolbox(firstCategory.SearchFile, firstCategory.RebuildToolbar);
            // The test box is placed at a looked-up offset from the endpoint with a looked-up
            // size. Rectangle.Contains includes its left and top edges but not its right and
            // bottom edges.
            Rectangle vr = new Rectangle(rootReason.BuildEmulator + vtest.X - QueueHelper.SearchFile(57217), rootReason.SelectFile + vtest.Y - QueueHelper.SearchFile(57221), QueueHelper.SearchFile(57225), QueueHelper.SearchFile(57229));
            return vr.Contains(keywordsID, windowAvailable);
        }

        /// <summary>
        /// Called if user clicks on the line: check whether the user clicked on
        /// the first endpoint, then create and initialize the line editor for the user to
        /// edit properties
        /// </summary>
        /// <param name="keywordsID">cursor position at the time of the click</param>
        /// <returns>the line editor</returns>
        internal override FileResolver NavigateStub(Object                        keywordsID) {
            // keywordsID must be a boxed Point; null or any other type makes the unboxing throw.
            Point p = (Point)keywordsID;
            // Only the first endpoint is tested; the result selects one of two looked-up values
            // passed to the editor.
            int stubPoint = (DeleteProject(p.X, p.Y, (wrapperInitialized as DriveInfo).ClearFile) ? QueueHelper.SearchFile(57249) : QueueHelper.SearchFile(57245));

            // The editor gets the shared activePropStore and this shape, so edits act on this
            // line.
            EditorService dys =
                new EditorService(activePropStore, this);
            PartitionCollection pa = (wrapperInitialized as DriveInfo).ClearFile;
            PartitionCollection pb = (wrapperInitialized as DriveInfo).InsertActivity;
            // QuoteRegistry returns floating-point positions, unlike the integer AttachToolbox
            // used for hit boxes.
            PointF t0 = rootReason.QuoteRegistry(pa.SearchFile, pa.RebuildToolbar);
            // to screen coordinate
            t0.X += rootReason.BuildEmulator;
            t0.Y += rootReason.SelectFile;
            PointF t1 = rootReason.QuoteRegistry(pb.SearchFile, pb.RebuildToolbar);
            // to screen coordinate
            t1.X += rootReason.BuildEmulator;
            t1.Y += rootReason.SelectFile;
            // SearchNode receives an object array holding the endpoint choice and the two screen
            // points, at looked-up slot indexes.
            Object[] args = new Object[QueueHelper.SearchFile(57253)];
            args[QueueHelper.SearchFile(57257)] = stubPoint;
            int pointsIndex = QueueHelper.SearchFile(57261);
            PointF[] points = new PointF[QueueHelper.SearchFile(57265)];
            points[QueueHelper.SearchFile(57269)] = t0;
            points[QueueHelper.SearchFile(57273)] = t1;
            args[pointsIndex] = points;
            dys.SearchNode(args);
            return dys;
        }
        /// <summary>
        /// Draw the line: endpoint mark
        /// </summary>
        /// <param name="keywordsID">The Graphic object associated with a certain panel</param>
        /// <param name="windowAvailable">line state [is editing]</param>
        protected override void NavigateTextFile(Graphics                    keywordsID,
                                            bool                        windowAvailable) {
            // The PageList is fetched even when nothing will be drawn.
            PageList lp = activePropStore.ExitTextFile(QueueHelper.SearchFile(57277));
            // Endpoint marks appear only while the line is being edited. Both use
            // activePropStore.CloseAssistant at the shifted screen positions.
            if (windowAvailable) {
                // A point
                PartitionCollection fa = (wrapperInitialized as DriveInfo).ClearFile;
                Point ta = rootReason.AttachToolbox(fa.SearchFile, fa.RebuildToolbar);
                lp.ExitProject(keywordsID, rootReason.BuildEmulator + ta.X,
                    rootReason.SelectFile + ta.Y, activePropStore.CloseAssistant);

                // B point
                PartitionCollection fb = (wrapperInitialized as DriveInfo).InsertActivity;
                Point tb = rootReason.AttachToolbox(fb.SearchFile, fb.RebuildToolbar);
                lp.ExitProject(keywordsID, rootReason.BuildEmulator + tb.X,
                    rootReason.SelectFile + tb.Y, activePropStore.CloseAssistant);
            }
        }
    }
}
