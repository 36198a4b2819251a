/*
 * Turns a path of drawing operations into a flat list of vertex records, each holding x, y and an
 * int flag word. PublishReference and BatchBuildToolbar walk the path's operation codes and
 * coordinate array. They add single points directly, and they hand curve segments to a
 * CurveFlattener whose output DisableOutline appends. Every vertex comes from a ControlEditor pool
 * that recycles a linked chain of GroupSet nodes, so the stored list holds nodes the pool can
 * later overwrite. Reading goes through a cursor (readIndex) that IncreaseXmlFile advances and
 * ToggleBitmap repositions. PluginQueue and DeploymentLayout form a second pool of the same shape,
 * which is passed on to each CurveFlattener.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    #region Bezier
    internal class ImageAttribute : VertexSource
    {
        /// <summary>
        /// Node pool supplying every GroupSet stored in firstPropStore; rewinding it while this
        /// list still holds its nodes lets later additions overwrite them.
        /// </summary>
        private ControlEditor pointPool;
        /// <summary>
        /// Flattening tolerance passed to each CurveFlattener; ExitProject can replace it between
        /// paths.
        /// </summary>
        private double tolerance;

        /// <summary>
        /// Vertices in the order they were appended; readIndex indexes into this list.
        /// </summary>
        internal List<GroupSet> firstPropStore;
        /// <summary>
        /// Read cursor for the VertexSource override of IncreaseXmlFile.
        /// </summary>
        private int readIndex;

        #region Public Methods

        internal ImageAttribute(double tolerance, ControlEditor pointPool)
        {
            this.firstPropStore = new System.Collections.Generic.List<GroupSet>();
            this.tolerance = tolerance;
            this.pointPool = pointPool;
        }

        /// <summary>
        /// Copies the stored x and y of the vertex at index into the ref arguments and returns its
        /// flag word; an index outside the list throws from the List indexer.
        /// </summary>
        private int IncreaseXmlFile(int index, ref double x, ref double y)
        {
            x = this.firstPropStore[index].windowAvailable;
            y = this.firstPropStore[index].firstCategory;
            return this.firstPropStore[index].keywordsID;
        }

        private int ListActivity(int index)
        {
            return this.firstPropStore[index].keywordsID;
        }

        /// <summary>
        /// Returns the vertex's flag word masked by a QueueHelper constant, so only the bits in
        /// that mask remain.
        /// </summary>
        private int AttachView(int index)
        {
            return this.firstPropStore[index].keywordsID & QueueHelper.SearchFile(89485);
        }

        /// <summary>
        /// Empties the vertex list and sets a new tolerance; readIndex keeps its value, and the
        /// pooled nodes are not rewound here.
        /// </summary>
        internal void ExitProject(double tolerance)
        {
            this.firstPropStore.Clear();
            this.tolerance = tolerance;
        }

        #endregion

        #region VertexSource Members

        /// <summary>
        /// Sequential reader: while the cursor is within the list, it returns that vertex and
        /// advances the cursor by a QueueHelper step; otherwise it returns a fixed QueueHelper code
        /// and leaves x and y untouched.
        /// </summary>
        internal override int IncreaseXmlFile(ref double x, ref double y)
        {
            // The bool "cursor in range" is turned into 1 or 0 and compared with a QueueHelper
            // value to choose the end-of-data branch.
            if ((readIndex < firstPropStore.Count ? 1 : 0) == QueueHelper.SearchFile(89489))
            {
                return QueueHelper.SearchFile(89493);
            }
            else
            {
                int index = readIndex;
                readIndex = index + QueueHelper.SearchFile(89497);
                return this.IncreaseXmlFile(index, ref x, ref y);
            }
        }

        /// <summary>
        /// Reads a vertex counted back from the end of the list (Count minus a QueueHelper offset)
        /// once the count passes a QueueHelper threshold; below it, a fixed code is returned and x
        /// and y stay unchanged.
        /// </summary>
        internal int CheckBookmark(ref double x, ref double y)
        {
            if (this.firstPropStore.Count > QueueHelper.SearchFile(89501))
            {
                return this.IncreaseXmlFile(this.firstPropStore.Count - QueueHelper.SearchFile(89505), ref x, ref y);
            }
            else
                return QueueHelper.SearchFile(89509);
        }

        /// <summary>
        /// Same logic as CheckBookmark, with its own threshold, offset and fallback constants.
        /// </summary>
        internal int ResolvePane(ref double x, ref double y)
        {
            if (this.firstPropStore.Count > QueueHelper.SearchFile(89513))
            {
                return this.IncreaseXmlFile(this.firstPropStore.Count - QueueHelper.SearchFile(89517), ref x, ref y);
            }
            else
                return QueueHelper.SearchFile(89521);
        }

        /// <summary>
        /// Central append: takes the next pooled node, fills it with x, y and flags, and stores it;
        /// every other add path ends here.
        /// </summary>
        internal void OpenOutline(double x, double y, int flags)
        {
            this.firstPropStore.Add(this.pointPool.SearchFile(x, y, flags));
        }

        /// <summary>
        /// Appends a point with the flag constant used for operation code 0 in the path walkers.
        /// </summary>
        internal void JoinStub(double x, double y)
        {
            this.OpenOutline(x, y, QueueHelper.SearchFile(89525));
        }

        /// <summary>
        /// Appends a point with the flag constant used for operation code 1 in the path walkers.
        /// </summary>
        internal void FormatTextFile(double x, double y)
        {
            this.OpenOutline(x, y, QueueHelper.SearchFile(89529));
        }

        /// <summary>
        /// Moves the read cursor with no range check; IncreaseXmlFile's bounds test handles a
        /// position past the end.
        /// </summary>
        internal override void ToggleBitmap(int position)
        {
            this.readIndex = position;
        }

        /// <summary>
        /// Flattens a curve into points and appends them to the point list.
        /// </summary>
        private void DisableOutline(CurveFlattener curve, int reserved = 0, bool joinStart = true)
        {
            // Start values for the ref arguments; CurveFlattener.ToggleBitmap fills them on each
            // step.
            double x = QueueHelper.ToggleAssistant(89533);
            double y = QueueHelper.ToggleAssistant(89541);
            int flags;
            int pointFlags = QueueHelper.SearchFile(89549);

            // Readies the flattener before the first ToggleBitmap call.
            curve.DeployEditor();
            // Loops while PathCommands.ExitProject on the returned flag word, as a 1 or 0, equals
            // a QueueHelper value; each pass yields one point in x, y and extra bits in
            // pointFlags.
            while ((PathCommands.ExitProject(flags = curve.ToggleBitmap(ref x, ref y, ref pointFlags)) ? 1 : 0) == QueueHelper.SearchFile(89565))
            {
                // When PathCommands.CheckBookmark accepts the flag word and joinStart is set, the
                // test depends on whether the list count passes a QueueHelper threshold; otherwise
                // a fixed QueueHelper value decides. Passing replaces the step's flag word with a
                // QueueHelper constant combined with pointFlags.
                if ((byte)(!(PathCommands.CheckBookmark(flags) & joinStart) ? QueueHelper.SearchFile(89557) : (this.firstPropStore.Count > QueueHelper.SearchFile(89553) ? 1 : 0)) != 0)
                {
                    flags = QueueHelper.SearchFile(89561) | pointFlags;
                }
                // pointFlags is OR-ed in again, so its bits reach every stored vertex, replaced or
                // not.
                this.OpenOutline(x, y, flags | pointFlags);
            }
        }

        /// <summary>
        /// Ends the current figure: if the list is long enough and PathCommands.ListActivity
        /// accepts the last vertex's flags, it appends a marker vertex with fixed QueueHelper
        /// coordinates and flags. On an empty list it does nothing.
        /// </summary>
        internal void SortEmulator()
        {
            if (this.firstPropStore.Count > QueueHelper.SearchFile(89569))
            {
                if (PathCommands.ListActivity(ListActivity(this.firstPropStore.Count - QueueHelper.SearchFile(89573))))
                {
                    this.OpenOutline(QueueHelper.ToggleAssistant(89577), QueueHelper.ToggleAssistant(89585), QueueHelper.SearchFile(89593));
                }
            }
        }

        #endregion

        #region Path Flattening
        /// <summary>
        /// Flattens a path through an affine transform. Operation codes are read from DeleteEditor,
        /// DisableAddin entries starting at CopyProcess. Coordinates are used in order from
        /// UncheckDevice starting at ToggleMenu, and each case takes only the coordinates its
        /// operation needs. Codes other than 0 to 5 are skipped without using any coordinates.
        /// </summary>
        internal void PublishReference(ToolbarStream path, AffineTransform transform, bool closePath, PluginQueue curvePool)
        {
            // Current point used as the start of each curve; it is held in transformed space
            // because every case stores transformed values into it.
            double currentX = QueueHelper.ToggleAssistant(89597);
            double currentY = QueueHelper.ToggleAssistant(89605);
            double ctrl1X, ctrl1Y, ctrl2X, ctrl2Y, endX, endY;

            // One coordinate cursor shared by all operations; each read is followed by an advance
            // of a QueueHelper step, so the two must stay paired.
            int coordIndex = path.ToggleMenu;
            for (int opIndex = path.CopyProcess; opIndex < path.CopyProcess + path.DisableAddin; opIndex += QueueHelper.SearchFile(89709))
            {
                switch (path.DeleteEditor[opIndex])
                {
                    case 0:
                        {
                            currentX = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89613);
                            currentY = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89617);
                            // The transform is applied before the point is stored, so the list
                            // holds device-space points.
                            transform.TransformPoint(ref currentX, ref currentY);
                            this.JoinStub(currentX, currentY);
                        }
                        break;

                    case 1:
                        {
                            currentX = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89621);
                            currentY = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89625);
                            transform.TransformPoint(ref currentX, ref currentY);
                            this.FormatTextFile(currentX, currentY);
                        }
                        break;

                    case 2:
                        {
                            ctrl1X = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89629);
                            ctrl1Y = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89633);
                            ctrl2X = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89637);
                            ctrl2Y = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89641);
                            endX = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89645);
                            endY = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89649);
                            transform.TransformPoint(ref ctrl1X, ref ctrl1Y);
                            transform.TransformPoint(ref ctrl2X, ref ctrl2Y);
                            transform.TransformPoint(ref endX, ref endY);
                            // Full cubic: start at the current point, two read control points,
                            // then the read end point.
                            CurveFlattener curve = new CurveFlattener(currentX, currentY, ctrl1X, ctrl1Y, ctrl2X, ctrl2Y, endX, endY, tolerance, curvePool);
                            this.DisableOutline(curve, QueueHelper.SearchFile(89653), QueueHelper.SearchFile(89657) != 0);

                            // The end point becomes the current point, so the next curve starts
                            // where this one ended.
                            currentX = endX;
                            currentY = endY;
                        }
                        break;

                    case 3:
                        {
                            ctrl2X = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89661);
                            ctrl2Y = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89665);
                            endX = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89669);
                            endY = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89673);
                            transform.TransformPoint(ref ctrl2X, ref ctrl2Y);
                            transform.TransformPoint(ref endX, ref endY);
                            // Cubic whose first control point is the current point itself; only
                            // the second control and the end are read, four coordinates in total.
                            CurveFlattener curve = new CurveFlattener(currentX, currentY, currentX, currentY, ctrl2X, ctrl2Y, endX, endY, tolerance, curvePool);
                            this.DisableOutline(curve, QueueHelper.SearchFile(89677), QueueHelper.SearchFile(89681) != 0);

                            currentX = endX;
                            currentY = endY;
                        }
                        break;

                    case 4:
                        {
                            ctrl1X = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89685);
                            ctrl1Y = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89689);
                            endX = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89693);
                            endY = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89697);
                            transform.TransformPoint(ref ctrl1X, ref ctrl1Y);
                            transform.TransformPoint(ref endX, ref endY);
                            // Cubic whose second control point equals its end point; only the
                            // first control and the end are read.
                            CurveFlattener curve = new CurveFlattener(currentX, currentY, ctrl1X, ctrl1Y, endX, endY, endX, endY, tolerance, curvePool);
                            this.DisableOutline(curve, QueueHelper.SearchFile(89701), QueueHelper.SearchFile(89705) != 0);

                            currentX = endX;
                            currentY = endY;
                        }
                        break;

                    case 5:
                        {
                            // Figure close: no coordinates are read and the current point is
                            // unchanged.
                            this.SortEmulator();
                        }
                        break;
                }
            }

            // closePath adds one more figure end after the walk; SortEmulator checks the last
            // vertex's flags, so its own test decides whether the figure ends again.
            if (closePath)
            {
                this.SortEmulator();
            }
        }

        /// <summary>
        /// Same walk as PublishReference without any transform, so stored points keep the path's
        /// own coordinates. Changes to the operation layout must be made in both methods.
        /// </summary>
        internal void BatchBuildToolbar(ToolbarStream path, bool closePath, PluginQueue curvePool)
        {
            // Current point in path coordinates; curves start from it.
            double currentX = QueueHelper.ToggleAssistant(89713);
            double currentY = QueueHelper.ToggleAssistant(89721);
            double ctrl1X, ctrl1Y, ctrl2X, ctrl2Y, endX, endY;

            int coordIndex = path.ToggleMenu;
            for (int opIndex = path.CopyProcess; opIndex < path.CopyProcess + path.DisableAddin; opIndex += QueueHelper.SearchFile(89825))
            {
                switch (path.DeleteEditor[opIndex])
                {
                    case 0:
                        {
                            currentX = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89729);
                            currentY = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89733);
                            this.JoinStub(currentX, currentY);
                        }
                        break;

                    case 1:
                        {
                            currentX = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89737);
                            currentY = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89741);
                            this.FormatTextFile(currentX, currentY);
                        }
                        break;

                    case 2:
                        {
                            ctrl1X = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89745);
                            ctrl1Y = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89749);
                            ctrl2X = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89753);
                            ctrl2Y = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89757);
                            endX = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89761);
                            endY = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89765);
                            // Coordinates go to CurveFlattener untransformed.
                            CurveFlattener curve = new CurveFlattener(currentX, currentY, ctrl1X, ctrl1Y, ctrl2X, ctrl2Y, endX, endY, tolerance, curvePool);
                            this.DisableOutline(curve, QueueHelper.SearchFile(89769), QueueHelper.SearchFile(89773) != 0);

                            currentX = endX;
                            currentY = endY;
                        }
                        break;

                    case 3:
                        {
                            ctrl2X = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89777);
                            ctrl2Y = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89781);
                            endX = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89785);
                            endY = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89789);
                            CurveFlattener curve = new CurveFlattener(currentX, currentY, currentX, currentY, ctrl2X, ctrl2Y, endX, endY, tolerance, curvePool);
                            this.DisableOutline(curve, QueueHelper.SearchFile(89793), QueueHelper.SearchFile(89797) != 0);

                            currentX = endX;
                            currentY = endY;
                        }
                        break;

                    case 4:
                        {
                            ctrl1X = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89801);
                            ctrl1Y = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89805);
                            endX = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89809);
                            endY = path.UncheckDevice[coordIndex];
                            coordIndex += QueueHelper.SearchFile(89813);
                            CurveFlattener curve = new CurveFlattener(currentX, currentY, ctrl1X, ctrl1Y, endX, endY, endX, endY, tolerance, curvePool);
                            this.DisableOutline(curve, QueueHelper.SearchFile(89817), QueueHelper.SearchFile(89821) != 0);

                            currentX = endX;
                            currentY = endY;
                        }
                        break;

                    case 5:
                        {
                            this.SortEmulator();
                        }
                        break;
                }
            }

            if (closePath)
            {
                this.SortEmulator();
            }
        }
        #endregion
    }//Bezier

    /// <summary>
    /// Bump pool of GroupSet nodes kept as a singly linked chain from a sentinel head. SearchFile
    /// hands out the node after current and creates one only when the chain ends there. After a
    /// rewind, earlier nodes are reused in order and keep no old values.
    /// </summary>
    internal class ControlEditor
    {
        /// <summary>
        /// Sentinel node created in ToggleDialog; it is never returned by SearchFile.
        /// </summary>
        private GroupSet head;
        /// <summary>
        /// Last node handed out; the next request returns its successor.
        /// </summary>
        private GroupSet current;

        #region Public Methods

        internal ControlEditor()
        {
            this.ToggleDialog();
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Returns the next node, filled with x, y and flags. Example: after three calls the chain
        /// is head, A, B, C; RebuildToolbar then a call returns A with new values, and B and C are
        /// reused on the next two calls.
        /// </summary>
        internal GroupSet SearchFile(double x, double y, int flags)
        {
            GroupSet node = this.current.lastHandler;
            if (node == null)
            {
                node = new GroupSet(x, y, flags);
                this.current.lastHandler = node;
            }
            else
            {
                node.windowAvailable = x;
                node.firstCategory = y;
                node.keywordsID = flags;
            }
            // Moves the cursor to the node just filled, whether it was created or reused.
            this.current = this.current.lastHandler;
            return node;
        }

        /// <summary>
        /// Rewinds for reuse; nodes still referenced elsewhere, such as in a vertex list, will be
        /// overwritten by later requests.
        /// </summary>
        internal void RebuildToolbar()
        {
            this.current = this.head;
        }

        /// <summary>
        /// Starts a new chain with a fresh sentinel, so the old nodes are no longer reachable from
        /// the pool.
        /// </summary>
        internal void ToggleDialog()
        {
            this.head = this.current = new GroupSet(
                QueueHelper.ToggleAssistant(89829),
                QueueHelper.ToggleAssistant(89837),
                QueueHelper.SearchFile(89845));
        }

        #endregion
    }

    /// <summary>
    /// Pooled vertex: keywordsID holds the flag word, windowAvailable x, firstCategory y, and
    /// lastHandler links to the next node in the pool chain.
    /// </summary>
    internal class GroupSet
    {
        internal int keywordsID;
        internal double windowAvailable, firstCategory;
        internal GroupSet lastHandler;

        #region Internal Methods

        internal GroupSet(double x, double y, int flags)
        {
            this.keywordsID = flags;
            this.windowAvailable = x;
            this.firstCategory = y;
        }

        #endregion
    }
    #endregion

    #region Bezier2
    /// <summary>
    /// Same bump-pool logic as ControlEditor, for DeploymentLayout nodes; it is the pool handed to
    /// each CurveFlattener.
    /// </summary>
    internal class PluginQueue
    {
        private DeploymentLayout head;
        private DeploymentLayout current;

        #region Public Methods

        internal PluginQueue()
        {
            this.ToggleDialog();
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Same allocate-or-reuse and advance steps as ControlEditor.SearchFile; here x goes into
        /// keywordsID, y into windowAvailable and flags into firstCategory.
        /// </summary>
        internal DeploymentLayout SearchFile(double x, double y, int flags)
        {
            DeploymentLayout node = this.current.lastHandler;
            if (node == null)
            {
                node = new DeploymentLayout(x, y, flags);
                this.current.lastHandler = node;
            }
            else
            {
                node.keywordsID = x;
                node.windowAvailable = y;
                node.firstCategory = flags;
            }
            this.current = this.current.lastHandler;
            return node;
        }

        /// <summary>
        /// Rewinds the cursor to the sentinel so later requests overwrite nodes from the start.
        /// </summary>
        internal void RebuildToolbar()
        {
            this.current = this.head;
        }

        /// <summary>
        /// Replaces the chain with a new sentinel built from QueueHelper values.
        /// </summary>
        internal void ToggleDialog()
        {
            this.head = this.current = new DeploymentLayout(
                QueueHelper.ToggleAssistant(89849),
                QueueHelper.ToggleAssistant(89857),
                QueueHelper.SearchFile(89865));
        }

        #endregion
    }

    /// <summary>
    /// Curve-pool node whose field mapping differs from GroupSet: keywordsID is x (a double),
    /// windowAvailable is y, and firstCategory holds the int flags.
    /// </summary>
    internal class DeploymentLayout
    {
        internal double keywordsID;
        internal double windowAvailable;
        internal int firstCategory;
        internal DeploymentLayout lastHandler;

        #region Internal Methods

        internal DeploymentLayout(double x, double y, int flags)
        {
            this.keywordsID = x;
            this.windowAvailable = y;
            this.firstCategory = flags;
        }

        #endregion
    }
    #endregion
}
