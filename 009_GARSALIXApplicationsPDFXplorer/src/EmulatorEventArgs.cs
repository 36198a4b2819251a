/*
 * Draws operations onto a current surface. FormatTextFile must run first: it creates the DiskQueue
 * drawing context (firstPropStore), records the surface (linePosition) and builds the base
 * transform nextUrl. After that, most handlers take a DeploymentDesigner and pass its operands,
 * converted colors and transforms on to that context. DisconnectBitmap, DeleteEditor and
 * UncheckDevice each open a nested surface: they push the current context and surface onto
 * managerCache and activeWrapper, size a new surface to the device-space bounding box of the
 * content, and switch to a new context. CheckDialog, CopyProcess and ToggleMenu pop both stacks
 * and restore nextUrl from the popped context. The shared buffer rootVariable holds the most
 * recently converted color between the conversion call and the drawing call, and firstCategory is
 * handed to every new context and used as an index into template tables.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class EmulatorEventArgs : LineResolver
    {
        /// <summary>
        /// Set from the constructor's AssistantResolver argument. Its ReplaceFunction is passed on
        /// to every image-drawing call in SelectResource and GenerateRegistry, and PublishReference
        /// hands it to the copy it creates.
        /// </summary>
        private AssistantResolver keywordsID;
        /// <summary>
        /// Allocated once in the constructor. The same array instance is passed to every DiskQueue
        /// this object creates, so all nested contexts share it.
        /// </summary>
        private int[] windowAvailable;
        /// <summary>
        /// Written only by BatchBuildToolbar. It is read when each DiskQueue is built, when colors
        /// are converted, and as the slot index into Template.ListActivity and Template.AttachView,
        /// so it must be set before a region is opened.
        /// </summary>
        private int firstCategory;
        /// <summary>
        /// Holds the constructor's int argument. It is passed to every new DiskQueue and carried
        /// into the copy made by PublishReference.
        /// </summary>
        private int lastHandler;
        private int previousLock;
        /// <summary>
        /// This field and urlCollection keep the two doubles that FormatTextFile also folds into
        /// nextUrl through AffineTransform.SearchLine.
        /// </summary>
        private double uriSet;
        private double urlCollection;
        /// <summary>
        /// Stored by FormatTextFile. DisconnectBitmap compares the group's transformed bounds
        /// against this object's ToggleAssistant and BuildFile values, and passes it to
        /// group.OpenOutline.
        /// </summary>
        private DomainDesigner urlLength;
        /// <summary>
        /// The active drawing context. It is replaced whenever a nested surface opens and restored
        /// from managerCache when that surface closes.
        /// </summary>
        private DiskQueue firstPropStore;
        /// <summary>
        /// The surface that firstPropStore draws into. It is swapped in step with firstPropStore
        /// and restored from activeWrapper.
        /// </summary>
        private ActivatorFactory linePosition;
        /// <summary>
        /// Saved drawing contexts, pushed by DisconnectBitmap, DeleteEditor and UncheckDevice and
        /// popped by CheckDialog, CopyProcess and ToggleMenu. Stack.Pop throws
        /// InvalidOperationException when a closer runs without a matching opener.
        /// </summary>
        private System.Collections.Generic.Stack<DiskQueue> managerCache;
        /// <summary>
        /// Saved surfaces, pushed and popped in the same calls as managerCache. Both stacks
        /// therefore keep the same depth.
        /// </summary>
        private System.Collections.Generic.Stack<ActivatorFactory> activeWrapper;
        /// <summary>
        /// The current transform. Nested surfaces replace it (DisconnectBitmap assigns its computed
        /// mapping), and closers reload it from the restored context's FormatTextFile.
        /// </summary>
        private AffineTransform nextUrl;
        /// <summary>
        /// A copy of nextUrl taken in FormatTextFile. DisconnectBitmap and UncheckDevice pass it to
        /// BuildDevice on their new contexts, so they receive the setup-time transform rather than
        /// the current one.
        /// </summary>
        private AffineTransform activePropStore;
        /// <summary>
        /// Scratch buffer for converted color components. NavigateAssembly, AllocateNode and
        /// GenerateRegistry each refill it through SortEmulator before reading it.
        /// </summary>
        private byte[] rootVariable;
        /// <summary>
        /// Set from the last FormatTextFile argument. AllocateNode only computes its bounding-box
        /// alignment test when this is true.
        /// </summary>
        private bool versionMap;
        private System.Collections.Generic.Dictionary<string, string> pathCollection;

        /// <summary>
        /// The int argument goes to the lastHandler field and the AssistantResolver to the
        /// keywordsID field, so the parameter names do not match the fields they set. Only the
        /// dictionary, the two stacks and the int array are created here; every other field stays
        /// null or zero until FormatTextFile runs.
        /// </summary>
        internal EmulatorEventArgs(int keywordsID, AssistantResolver windowAvailable)
        {
            pathCollection = new System.Collections.Generic.Dictionary<string, string>();
            // Seeds the dictionary exposed by ResolvePane with a single entry whose key and value
            // both come from LineManager.ExtractControl.
            pathCollection[LineManager.ExtractControl(349393)] = LineManager.ExtractControl(26511);
            managerCache = new System.Collections.Generic.Stack<DiskQueue>();
            activeWrapper = new System.Collections.Generic.Stack<ActivatorFactory>();
            this.windowAvailable = new int[QueueHelper.SearchFile(92766)];
            lastHandler = keywordsID;
            this.keywordsID = windowAvailable;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public System.Collections.Generic.Dictionary<string, string> ResolvePane
        {
            get
            {
                return pathCollection;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public AffineTransform OpenOutline(double keywordsID, double windowAvailable, double firstCategory, double lastHandler, int previousLock)
        {
            double horizontal = QueueHelper.ToggleAssistant(91250);
            double vertical = QueueHelper.ToggleAssistant(91258);
            AffineTransform result = new AffineTransform();
            int rotation = previousLock;
            // -1 is the result when no comparison below matches. In that case none of the quadrant
            // branches runs, and the freshly constructed AffineTransform is returned unchanged.
            int quadrant = -1;

            // A two-level comparison cascade. The first test splits the rotation range; within
            // each range, equality tests pick the quadrant. All thresholds except the literal 0
            // come from QueueHelper.SearchFile.
            if (rotation <= QueueHelper.SearchFile(91266))
            {
                if (rotation == QueueHelper.SearchFile(91270))
                {
                    quadrant = 1;
                }
                else if (rotation == QueueHelper.SearchFile(91274))
                {
                    quadrant = 2;
                }
                else if (rotation == QueueHelper.SearchFile(91278))
                {
                    quadrant = 3;
                }
            }
            else if (rotation <= QueueHelper.SearchFile(91282))
            {
                // A rotation of exactly 0 falls into quadrant 0, whose transform uses the
                // -keywordsID and -lastHandler offsets.
                if (rotation == 0)
                {
                    quadrant = 0;
                }
                else if (rotation == QueueHelper.SearchFile(91286))
                {
                    quadrant = 1;
                }
            }
            else if (rotation == QueueHelper.SearchFile(91290))
            {
                quadrant = 2;
            }
            else if (rotation == QueueHelper.SearchFile(91294))
            {
                quadrant = 3;
            }

            if (quadrant == 0)
            {
                result.Translate(-keywordsID, -lastHandler);
                // Unlike the other quadrants, quadrant 0 composes through Multiply with a
                // SearchLine transform built from the two scale values. The boolean passed to
                // Multiply comes from a fixed lookup.
                result.Multiply(AffineTransform.SearchLine(horizontal, -vertical), QueueHelper.SearchFile(91298) != 0);
            }
            else if (quadrant == 1)
            {
                result.Rotate(QueueHelper.ToggleAssistant(91302));
                result.Scale(horizontal, -vertical);
                result.Translate(-keywordsID, -windowAvailable);
            }
            else if (quadrant == 2)
            {
                result.Scale(-horizontal, vertical);
                result.Translate(-firstCategory, -windowAvailable);
            }
            else if (quadrant == 3)
            {
                result.Rotate(QueueHelper.ToggleAssistant(91310));
                result.Scale(horizontal, -vertical);
                result.Translate(-firstCategory, -lastHandler);
            }

            return result;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public ActivatorFactory JoinStub(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
        {
            int[] buffer = new int[firstCategory * lastHandler];
            return JoinStub(buffer, keywordsID, windowAvailable, firstCategory, lastHandler);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public ActivatorFactory JoinStub(int[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock)
        {
            return new ConditionLoader(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FormatTextFile(ActivatorFactory keywordsID, AffineTransform windowAvailable, ReferenceInfo firstCategory, ReferenceInfo lastHandler, DomainDesigner previousLock, int uriSet, double urlCollection, double urlLength, bool firstPropStore)
        {
            linePosition = keywordsID;
            this.firstPropStore = new DiskQueue(keywordsID, this.firstCategory, this.lastHandler, this.windowAvailable);

            // The context's clip comes from the explicit ReferenceInfo when one is given.
            // Otherwise it comes from the rectangle held in the surface's managerCache.
            if (lastHandler != null)
            {
                this.firstPropStore.DisconnectBitmap(lastHandler.keywordsID, lastHandler.windowAvailable, lastHandler.ToggleDialog, lastHandler.ToggleAssistant);
            }
            else
            {
                this.firstPropStore.DisconnectBitmap(keywordsID.managerCache.keywordsID, keywordsID.managerCache.windowAvailable, keywordsID.managerCache.ToggleDialog, keywordsID.managerCache.ToggleAssistant);
            }

            // The base transform is a copy of the supplied transform combined with a SearchLine
            // transform built from the two scale arguments. The copy keeps the caller's
            // AffineTransform from being changed by Multiply.
            nextUrl = new AffineTransform(windowAvailable);
            nextUrl.Multiply(AffineTransform.SearchLine(urlCollection, urlLength), QueueHelper.SearchFile(91318) != 0);
            // activePropStore is taken only after the scale has been folded in, so later
            // BuildDevice calls that use it see the scaled transform.
            activePropStore = new AffineTransform(nextUrl);
            this.firstPropStore.BatchBuildToolbar(nextUrl);
            this.firstPropStore.BuildDevice(activePropStore);
            versionMap = firstPropStore;
            this.previousLock = uriSet;
            this.urlLength = previousLock;
            this.uriSet = urlCollection;
            this.urlCollection = urlLength;
            // Sized once here and reused for every color conversion. Each converter writes into it
            // starting at a fixed offset.
            rootVariable = new byte[QueueHelper.SearchFile(91322)];
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void DisableOutline()
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void SortEmulator()
        {
            linePosition.SearchLine();
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public LineResolver PublishReference()
        {
            return new EmulatorEventArgs(lastHandler, keywordsID);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void BatchBuildToolbar(int keywordsID)
        {
            firstCategory = keywordsID;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void BuildDevice(DeploymentDesigner keywordsID)
        {
            // The operand is passed through "as string", so a non-string operand reaches
            // NavigateAssembly as null.
            firstPropStore.NavigateAssembly(keywordsID.lastHandler as string);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void IncreaseForm(DeploymentDesigner keywordsID)
        {
            // The same pass-through as BuildDevice, using "as string" on the operand before
            // handing it to EnableWindow.
            firstPropStore.EnableWindow(keywordsID.lastHandler as string);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void SaveComponent(DeploymentDesigner keywordsID)
        {
            firstPropStore.UncheckTextFile(keywordsID.managerCache);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void NavigateAssembly(DeploymentDesigner keywordsID)
        {
            keywordsID.uriSet.SortEmulator(keywordsID.urlCollection, QueueHelper.SearchFile(91326), rootVariable, QueueHelper.SearchFile(91330), firstCategory);
            // The double product is cast to byte, which drops the fractional part. For example, a
            // product of 127.9 is stored as 127.
            rootVariable[QueueHelper.SearchFile(91334)] = (byte)(keywordsID.urlLength * QueueHelper.ToggleAssistant(91338));
            firstPropStore.PublishReference(keywordsID.previousLock);
            // The boolean argument comes from masking the operand's nextUrl value (cast to int)
            // and comparing the result with a fixed value, so only the masked bits affect the
            // choice.
            firstPropStore.SearchLine(keywordsID.lastHandler as ToolbarStream, keywordsID.linePosition, ((int)keywordsID.nextUrl & QueueHelper.SearchFile(91346)) == QueueHelper.SearchFile(91350), rootVariable);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void UncheckTextFile(DeploymentDesigner keywordsID)
        {
            firstPropStore.PublishReference(keywordsID.previousLock);
            firstPropStore.GenerateRegistry(keywordsID.lastHandler as ToolbarStream, keywordsID.linePosition, (TextFileInfo)QueueHelper.SearchFile(91354), QueueHelper.SearchFile(91358) != 0);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void AllocateNode(DeploymentDesigner keywordsID)
        {
            keywordsID.uriSet.SortEmulator(keywordsID.urlCollection, QueueHelper.SearchFile(91362), rootVariable, QueueHelper.SearchFile(91366), firstCategory);
            rootVariable[QueueHelper.SearchFile(91370)] = (byte)(keywordsID.urlLength * QueueHelper.ToggleAssistant(91374));
            bool axisAligned = QueueHelper.SearchFile(91382) != 0;

            // The corner test only runs when FormatTextFile enabled it and the stream's
            // AllocateTemplate returns bounds; otherwise axisAligned keeps its fixed default.
            if (versionMap)
            {
                double left = QueueHelper.ToggleAssistant(91386);
                double bottom = QueueHelper.ToggleAssistant(91394);
                double right = QueueHelper.ToggleAssistant(91402);
                double top = QueueHelper.ToggleAssistant(91410);
                double[] bounds = (keywordsID.lastHandler as ToolbarStream).AllocateTemplate();

                if (bounds != null)
                {
                    axisAligned = QueueHelper.SearchFile(91418) != 0;
                    left = bounds[QueueHelper.SearchFile(91422)];
                    bottom = bounds[QueueHelper.SearchFile(91426)];
                    right = bounds[QueueHelper.SearchFile(91430)];
                    top = bounds[QueueHelper.SearchFile(91434)];
                    // The corners are mapped through a copy of nextUrl multiplied by the operand
                    // transform, so nextUrl itself is not changed.
                    AffineTransform transform = new AffineTransform(nextUrl);
                    transform.Multiply(keywordsID.previousLock);
                    double x1;
                    double y1;
                    transform.TransformPoint(left, bottom, out x1, out y1);
                    double x2;
                    double y2;
                    transform.TransformPoint(left, top, out x2, out y2);
                    double x3;
                    double y3;
                    transform.TransformPoint(right, top, out x3, out y3);
                    double x4;
                    double y4;
                    transform.TransformPoint(right, bottom, out x4, out y4);
                    // Corners are taken in the order left-bottom, left-top, right-top,
                    // right-bottom. Under an identity transform, y1 differs from y2, so the first
                    // test fails, and x1 equals x2, so the second fails too. The result is then y2
                    // == y3, which is true because both corners sit on top. When y1 == y2 and x2
                    // == x3, the edges have swapped axes and a fixed value decides.
                    axisAligned = (y1 == y2 && x2 == x3)
                                ? QueueHelper.SearchFile(91442) != 0
                                : (x1 != x2)
                                    ? QueueHelper.SearchFile(91438) != 0
                                    : y2 == y3;
                }
            }

            firstPropStore.PublishReference(keywordsID.previousLock);
            DiskQueue queue = firstPropStore;
            ToolbarStream toolbarStream = keywordsID.lastHandler as ToolbarStream;
            int mode;

            // Chooses between two fixed modes depending on whether the masked bits of the
            // operand's nextUrl value match a fixed pattern.
            if (((int)keywordsID.nextUrl & QueueHelper.SearchFile(91446)) != QueueHelper.SearchFile(91450))
            {
                mode = QueueHelper.SearchFile(91454);
            }
            else
            {
                mode = QueueHelper.SearchFile(91458);
            }

            queue.SelectResource(toolbarStream, (TextFileInfo)mode, axisAligned, rootVariable);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void EnableWindow(DeploymentDesigner keywordsID)
        {
            // The flags byte is reused further down: it decides whether bounds are fetched, and it
            // sets the last GenerateRegistry argument.
            byte flags = (byte)((int)keywordsID.nextUrl & QueueHelper.SearchFile(91462));
            double left = QueueHelper.ToggleAssistant(91466);
            double bottom = QueueHelper.ToggleAssistant(91474);
            double right = QueueHelper.ToggleAssistant(91482);
            double top = QueueHelper.ToggleAssistant(91490);
            bool useBounds = QueueHelper.SearchFile(91498) != 0;

            // Bounds are fetched only when the masked flags equal a fixed value and the stream
            // supplies them. Otherwise the fixed defaults remain and useBounds keeps its fixed
            // initial value.
            if (flags == QueueHelper.SearchFile(91502))
            {
                double[] bounds = (keywordsID.lastHandler as ToolbarStream).AllocateTemplate();

                if (bounds != null)
                {
                    useBounds = QueueHelper.SearchFile(91506) != 0;
                    left = bounds[QueueHelper.SearchFile(91510)];
                    bottom = bounds[QueueHelper.SearchFile(91514)];
                    right = bounds[QueueHelper.SearchFile(91518)];
                    top = bounds[QueueHelper.SearchFile(91522)];
                }
            }

            if (useBounds)
            {
                AffineTransform transform = new AffineTransform(nextUrl);
                transform.Multiply(keywordsID.previousLock);
                double x1;
                double y1;
                transform.TransformPoint(left, bottom, out x1, out y1);
                double x2;
                double y2;
                transform.TransformPoint(left, top, out x2, out y2);
                double x3;
                double y3;
                transform.TransformPoint(right, top, out x3, out y3);
                double x4;
                double y4;
                transform.TransformPoint(right, bottom, out x4, out y4);
                // A tolerance is used instead of exact equality. The left edge counts as vertical
                // when |x1 - x2| is below the first limit, in which case a fixed value decides;
                // otherwise the top edge is tested for being horizontal against the second limit.
                useBounds = System.Math.Abs(x1 - x2) < QueueHelper.ToggleAssistant(91526)
                            ? QueueHelper.SearchFile(91542) != 0
                            : System.Math.Abs(y2 - y3) < QueueHelper.ToggleAssistant(91534);

                if (useBounds)
                {
                    // Replaces the untransformed bounds with the device-space bounding box of the
                    // four mapped corners, taking the minimum and maximum on each axis.
                    left = System.Math.Min(System.Math.Min(x1, x2), System.Math.Min(x3, x4));
                    bottom = System.Math.Min(System.Math.Min(y1, y2), System.Math.Min(y3, y4));
                    right = System.Math.Max(System.Math.Max(x1, x2), System.Math.Max(x3, x4));
                    top = System.Math.Max(System.Math.Max(y1, y2), System.Math.Max(y3, y4));
                }
            }

            if (useBounds)
            {
                // Width and height add a fixed offset before the int cast. For example, a span of
                // 99.6 with an offset of 0.5 would give 100. A result equal to a fixed value is
                // replaced by another fixed size.
                int width = (int)(right - left + QueueHelper.ToggleAssistant(91546));

                if (width == QueueHelper.SearchFile(91554))
                {
                    width = QueueHelper.SearchFile(91558);
                }

                int height = (int)(top - bottom + QueueHelper.ToggleAssistant(91562));

                if (height == QueueHelper.SearchFile(91570))
                {
                    height = QueueHelper.SearchFile(91574);
                }

                // The origin also gets a fixed offset before truncation, so the clip rectangle
                // uses the same rounding rule as its size.
                firstPropStore.DisconnectBitmap((int)(left + QueueHelper.ToggleAssistant(91578)), (int)(bottom + QueueHelper.ToggleAssistant(91586)), width, height);
            }
            else
            {
                // When the box is not usable, the operand transform is set first and the stream is
                // clipped as a path. The last argument is true when flags exceeds a fixed value.
                firstPropStore.PublishReference(keywordsID.previousLock);
                DiskQueue queue = firstPropStore;
                ToolbarStream toolbarStream = keywordsID.lastHandler as ToolbarStream;
                int mode;

                if (((int)keywordsID.nextUrl & QueueHelper.SearchFile(91594)) != QueueHelper.SearchFile(91598))
                {
                    mode = QueueHelper.SearchFile(91602);
                }
                else
                {
                    mode = QueueHelper.SearchFile(91606);
                }

                queue.GenerateRegistry(toolbarStream, null, (TextFileInfo)mode, flags > (uint)QueueHelper.SearchFile(91610));
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void SearchLine(DeploymentDesigner keywordsID)
        {
            ServerType server = keywordsID.lastHandler as ServerType;

            if (server.ResolvePane == null)
            {
                return;
            }

            // The shading's own transform is applied on top of a copy of nextUrl, so nextUrl is
            // left unchanged.
            AffineTransform transform = new AffineTransform(nextUrl);
            transform.Multiply(server.JoinStub);
            int clipX = QueueHelper.SearchFile(91614);
            int clipY = QueueHelper.SearchFile(91618);
            int clipWidth = QueueHelper.SearchFile(91622);
            int clipHeight = QueueHelper.SearchFile(91626);
            // IncreaseForm fills x, y, width and height by reference. The rectangle below turns
            // these into corner form; for example, (10, 20, 100, 50) becomes (10, 20, 110, 70).
            firstPropStore.IncreaseForm(ref clipX, ref clipY, ref clipWidth, ref clipHeight);

            // When clipWidth is zero, a fixed value decides whether to return; otherwise the
            // method returns when clipHeight equals a fixed value.
            if (clipWidth == 0
                ? QueueHelper.SearchFile(91634) != 0
                : clipHeight == QueueHelper.SearchFile(91630))
            {
                return;
            }

            ReferenceInfo area = new ReferenceInfo(clipX, clipY, clipX + clipWidth, clipY + clipHeight);
            byte[] colorValues = null;

            // When the server's FormatTextFile flag is set, the server's DisableOutline value is
            // converted to color components. These are used below to fill the target surface
            // before painting.
            if (server.FormatTextFile)
            {
                colorValues = new byte[QueueHelper.SearchFile(91638)];
                server.ResolvePane.SortEmulator(server.DisableOutline, QueueHelper.SearchFile(91642), colorValues, QueueHelper.SearchFile(91646), firstCategory);
            }

            // The box from CheckBookmark is used only when the comparison chain allows it: if its
            // first pair of entries is not ordered, a fixed value decides; otherwise its second
            // pair must be ordered.
            if (!(server.CheckBookmark[QueueHelper.SearchFile(91650)] < server.CheckBookmark[QueueHelper.SearchFile(91654)])
                ? QueueHelper.SearchFile(91666) != 0
                : server.CheckBookmark[QueueHelper.SearchFile(91658)] < server.CheckBookmark[QueueHelper.SearchFile(91662)])
            {
                double[] corners = transform.TransformBox(server.CheckBookmark[QueueHelper.SearchFile(91670)], server.CheckBookmark[QueueHelper.SearchFile(91674)], server.CheckBookmark[QueueHelper.SearchFile(91678)], server.CheckBookmark[QueueHelper.SearchFile(91682)]);
                ReferenceInfo boxArea = new ReferenceInfo(corners[QueueHelper.SearchFile(91686)], corners[QueueHelper.SearchFile(91690)], corners[QueueHelper.SearchFile(91694)], corners[QueueHelper.SearchFile(91698)]);
                // Restricts the painted area to the intersection of the clip and the transformed
                // box. The method returns early when the intersection has no width or no height.
                area = ReferenceInfo.ListActivity(area, boxArea);

                if (area.ToggleDialog == 0
                    ? QueueHelper.SearchFile(91706) != 0
                    : area.ToggleAssistant == QueueHelper.SearchFile(91702))
                {
                    return;
                }
            }

            // pageTransform is built from the negated origin of the area, and deviceArea is the
            // area passed through it. Its ToggleDialog and ToggleAssistant values size the
            // temporary surface.
            AffineTransform pageTransform = AffineTransform.AllocateNode(-area.keywordsID, -area.windowAvailable);
            double[] points = pageTransform.TransformBox(area.keywordsID, area.windowAvailable, area.firstCategory, area.lastHandler);
            ReferenceInfo deviceArea = new ReferenceInfo(points[QueueHelper.SearchFile(91710)], points[QueueHelper.SearchFile(91714)], points[QueueHelper.SearchFile(91718)], points[QueueHelper.SearchFile(91722)]);
            ActivatorFactory target = null;
            bool convert = QueueHelper.SearchFile(91726) != 0;

            // Picks the kind of temporary surface from the type of the current surface. Two groups
            // of types get a StoreQueue<byte> or an AddinLayout and set convert, so the result is
            // turned back into the surface's own type afterwards. Any other surface creates a
            // matching one through DeleteEditor.
            if (linePosition is XmlFileOptions
                ? QueueHelper.SearchFile(91730) != 0
                : linePosition is DeploymentEventArgs)
            {
                convert = QueueHelper.SearchFile(91734) != 0;
                target = new StoreQueue<byte>(QueueHelper.SearchFile(91738), QueueHelper.SearchFile(91742), deviceArea.ToggleDialog, deviceArea.ToggleAssistant);
            }
            else
            {
                if (linePosition is ReferenceQueue
                    ? QueueHelper.SearchFile(91746) != 0
                    : linePosition is TextFileTable)
                {
                    convert = QueueHelper.SearchFile(91750) != 0;
                    target = new AddinLayout(QueueHelper.SearchFile(91754), QueueHelper.SearchFile(91758), deviceArea.ToggleDialog, deviceArea.ToggleAssistant);
                }
                else
                {
                    target = linePosition.DeleteEditor(QueueHelper.SearchFile(91762), QueueHelper.SearchFile(91766), deviceArea.ToggleDialog, deviceArea.ToggleAssistant);
                }
            }

            // The shading transform is combined in only after the target has been sized, so
            // deviceArea reflects the area origin and not the shading's coordinates.
            pageTransform.Multiply(transform);

            if (colorValues != null)
            {
                // Fills the target with the converted color, using a fixed fourth byte.
                target.CopyProcess(colorValues[QueueHelper.SearchFile(91770)], colorValues[QueueHelper.SearchFile(91774)], colorValues[QueueHelper.SearchFile(91778)], (byte)QueueHelper.SearchFile(91782));
            }

            // The offset of renderMode from a fixed base selects one of five ShadingPainter
            // routines. Offsets outside 0 to 4 match no case and leave the target unpainted.
            int renderMode = (int)server.AttachView.LoadDeployment(AspectSettings.parentSyncObject, QueueHelper.ToggleAssistant(91786));

            // Targets typed as ProjectDictionary<int> or ProjectDictionary<byte> are cast to their
            // typed overloads. Every call passes an integer derived from urlLength through a
            // scale-and-offset-then-truncate step, together with firstCategory.
            if (target is ProjectDictionary<int>
                ? QueueHelper.SearchFile(91794) != 0
                : target is ProjectDictionary<byte>)
            {
                switch (renderMode - QueueHelper.SearchFile(91798))
                {
                    case 0:
                        if (target is ProjectDictionary<int>)
                        {
                            ShadingPainter.RebuildToolbar(server, (object)target as ProjectDictionary<int>, pageTransform, (int)(keywordsID.urlLength * QueueHelper.ToggleAssistant(91802) + QueueHelper.ToggleAssistant(91810)), firstCategory);
                        }
                        else
                        {
                            ShadingPainter.RebuildToolbar(server, (object)target as ProjectDictionary<byte>, pageTransform, (int)(keywordsID.urlLength * QueueHelper.ToggleAssistant(91818) + QueueHelper.ToggleAssistant(91826)), firstCategory);
                        }

                        break;

                    case 1:
                        if (target is ProjectDictionary<int>)
                        {
                            ShadingPainter.ToggleDialog(server, (object)target as ProjectDictionary<int>, pageTransform, (int)(keywordsID.urlLength * QueueHelper.ToggleAssistant(91834) + QueueHelper.ToggleAssistant(91842)), firstCategory);
                        }
                        else
                        {
                            ShadingPainter.ToggleDialog(server, (object)target as ProjectDictionary<byte>, pageTransform, (int)(keywordsID.urlLength * QueueHelper.ToggleAssistant(91850) + QueueHelper.ToggleAssistant(91858)), firstCategory);
                        }

                        break;

                    case 2:
                        if (target is ProjectDictionary<int>)
                        {
                            ShadingPainter.ToggleAssistant(server, (object)target as ProjectDictionary<int>, pageTransform, (int)(keywordsID.urlLength * QueueHelper.ToggleAssistant(91866) + QueueHelper.ToggleAssistant(91874)), firstCategory);
                        }
                        else
                        {
                            ShadingPainter.ToggleAssistant(server, (object)target as ProjectDictionary<byte>, pageTransform, (int)(keywordsID.urlLength * QueueHelper.ToggleAssistant(91882) + QueueHelper.ToggleAssistant(91890)), firstCategory);
                        }

                        break;

                    case 3:
                        if (target is ProjectDictionary<int>)
                        {
                            ShadingPainter.BuildFile(server, (object)target as ProjectDictionary<int>, pageTransform, (int)(keywordsID.urlLength * QueueHelper.ToggleAssistant(91898) + QueueHelper.ToggleAssistant(91906)), firstCategory);
                        }
                        else
                        {
                            ShadingPainter.BuildFile(server, (object)target as ProjectDictionary<byte>, pageTransform, (int)(keywordsID.urlLength * QueueHelper.ToggleAssistant(91914) + QueueHelper.ToggleAssistant(91922)), firstCategory);
                        }

                        break;

                    case 4:
                        if (target is ProjectDictionary<int>)
                        {
                            ShadingPainter.DeleteDomain(server, (object)target as ProjectDictionary<int>, pageTransform, (int)(keywordsID.urlLength * QueueHelper.ToggleAssistant(91930) + QueueHelper.ToggleAssistant(91938)), firstCategory);
                        }
                        else
                        {
                            ShadingPainter.DeleteDomain(server, (object)target as ProjectDictionary<byte>, pageTransform, (int)(keywordsID.urlLength * QueueHelper.ToggleAssistant(91946) + QueueHelper.ToggleAssistant(91954)), firstCategory);
                        }

                        break;
                }
            }
            else
            {
                switch (renderMode - QueueHelper.SearchFile(91962))
                {
                    case 0:
                        ShadingPainter.RebuildToolbar(server, target, pageTransform, (int)(keywordsID.urlLength * QueueHelper.ToggleAssistant(91966) + QueueHelper.ToggleAssistant(91974)), firstCategory);
                        break;

                    case 1:
                        ShadingPainter.ToggleDialog(server, target, pageTransform, (int)(keywordsID.urlLength * QueueHelper.ToggleAssistant(91982) + QueueHelper.ToggleAssistant(91990)), firstCategory);
                        break;

                    case 2:
                        ShadingPainter.ToggleAssistant(server, target, pageTransform, (int)(keywordsID.urlLength * QueueHelper.ToggleAssistant(91998) + QueueHelper.ToggleAssistant(92006)), firstCategory);
                        break;

                    case 3:
                        ShadingPainter.BuildFile(server, target, pageTransform, (int)(keywordsID.urlLength * QueueHelper.ToggleAssistant(92014) + QueueHelper.ToggleAssistant(92022)), firstCategory);
                        break;

                    case 4:
                        ShadingPainter.DeleteDomain(server, target, pageTransform, (int)(keywordsID.urlLength * QueueHelper.ToggleAssistant(92030) + QueueHelper.ToggleAssistant(92038)), firstCategory);
                        break;
                }
            }

            // Surfaces created as StoreQueue<byte> or AddinLayout are converted back through
            // DisposeDockingPane before compositing. Any other target is passed on unchanged.
            if (convert)
            {
                if (target is StoreQueue<byte>)
                {
                    target = (target as StoreQueue<byte>).DisposeDockingPane();
                }
                else
                {
                    target = (target as AddinLayout).DisposeDockingPane();
                }
            }

            // Composites the painted target onto the current context at the area's lower-left
            // corner, together with the context's current site.
            TextFileSite site = firstPropStore.SortEmulator();
            firstPropStore.OpenStream(target, QueueHelper.SearchFile(92046), QueueHelper.SearchFile(92050), target.urlLength, target.firstPropStore, area.keywordsID, area.windowAvailable, site, QueueHelper.SearchFile(92054));
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void SelectResource(DeploymentDesigner keywordsID)
        {
            bool flag = QueueHelper.SearchFile(92058) != 0;
            MemoryDesigner memory = (object)(keywordsID.lastHandler as XmlFileInfo).ToggleDialog as MemoryDesigner;
            ToolboxDesigner toolbox = (object)memory.CheckDeployment.GenerateRegistry as ToolboxDesigner;
            firstPropStore.PublishReference(keywordsID.previousLock);

            // The length test compares against a product. With a SaveConfig of 4 and an
            // AttachToolbox of 3, for example, the buffer must hold 12 times the fixed factor.
            if (toolbox.GenerateView[QueueHelper.SearchFile(92062)].Length == memory.SaveConfig * memory.AttachToolbox * QueueHelper.SearchFile(92066))
            {
                firstPropStore.DisableAddin(memory.CheckDeployment, keywordsID.urlLength, flag, this.keywordsID.ReplaceFunction);
            }
            else if (memory.CheckDeployment.CopyProcess == null)
            {
                firstPropStore.CopyProcess(memory.CheckDeployment, keywordsID.urlLength, flag, this.keywordsID.ReplaceFunction);
            }
            else
            {
                if (memory.CheckDeployment.ExitDevice == QueueHelper.SearchFile(92070))
                {
                    firstPropStore.UncheckDevice(memory.CheckDeployment, keywordsID.urlLength, flag, this.keywordsID.ReplaceFunction);
                }
                else
                {
                    byte[] data = memory.CheckDeployment.CopyProcess;
                    int kind = memory.CheckDeployment.ExitDevice;

                    // Only offsets 0, 1 and 3 from the fixed base are handled. Offset 2 and any
                    // other value fall out of the switch without drawing.
                    switch (kind - QueueHelper.SearchFile(92074))
                    {
                        case 0:
                            // For offset 0, a chain of comparisons on individual bytes of the data
                            // decides whether LoadConnection or ToggleMenu receives the data.
                            if (!(data[QueueHelper.SearchFile(92078)] == 0
                                    && data[QueueHelper.SearchFile(92082)] == 0
                                    && data[QueueHelper.SearchFile(92086)] == 0
                                    && data[QueueHelper.SearchFile(92090)] == QueueHelper.SearchFile(92094)
                                    && data[QueueHelper.SearchFile(92098)] == QueueHelper.SearchFile(92102)
                                    && data[QueueHelper.SearchFile(92106)] == QueueHelper.SearchFile(92110)
                                    && data[QueueHelper.SearchFile(92114)] == QueueHelper.SearchFile(92118))
                                ? QueueHelper.SearchFile(92130) != 0
                                : data[QueueHelper.SearchFile(92122)] == QueueHelper.SearchFile(92126))
                            {
                                firstPropStore.LoadConnection(memory.CheckDeployment, memory.CheckDeployment.CopyProcess, keywordsID.urlLength, QueueHelper.SearchFile(92134) != 0, this.keywordsID.ReplaceFunction);
                            }
                            else
                            {
                                firstPropStore.ToggleMenu(memory.CheckDeployment, memory.CheckDeployment.CopyProcess, keywordsID.urlLength, QueueHelper.SearchFile(92138) != 0, this.keywordsID.ReplaceFunction);
                            }

                            break;

                        case 1:
                        case 3:
                            firstPropStore.ToggleMenu(memory.CheckDeployment, memory.CheckDeployment.CopyProcess, keywordsID.urlLength, QueueHelper.SearchFile(92142) != 0, this.keywordsID.ReplaceFunction);
                            break;
                    }
                }
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void GenerateRegistry(DeploymentDesigner keywordsID)
        {
            keywordsID.uriSet.SortEmulator(keywordsID.urlCollection, QueueHelper.SearchFile(92146), rootVariable, QueueHelper.SearchFile(92150), firstCategory);
            byte[] color = new byte[QueueHelper.SearchFile(92154)];
            color[QueueHelper.SearchFile(92158)] = (byte)QueueHelper.SearchFile(92162);
            color[QueueHelper.SearchFile(92166)] = (byte)QueueHelper.SearchFile(92170);
            color[QueueHelper.SearchFile(92174)] = (byte)QueueHelper.SearchFile(92178);
            color[QueueHelper.SearchFile(92182)] = (byte)QueueHelper.SearchFile(92186);
            // These copies read rootVariable after the SortEmulator call above has refilled it.
            // Reordering the two steps would copy the previous color instead.
            color[QueueHelper.SearchFile(92190)] = rootVariable[QueueHelper.SearchFile(92194)];
            color[QueueHelper.SearchFile(92198)] = rootVariable[QueueHelper.SearchFile(92202)];
            color[QueueHelper.SearchFile(92206)] = rootVariable[QueueHelper.SearchFile(92210)];
            color[QueueHelper.SearchFile(92214)] = (byte)QueueHelper.SearchFile(92218);
            firstPropStore.PublishReference(keywordsID.previousLock);
            MemoryDesigner memory = (object)(keywordsID.lastHandler as XmlFileInfo).ToggleDialog as MemoryDesigner;
            firstPropStore.ToggleMenu(memory.CheckDeployment, color, keywordsID.urlLength, QueueHelper.SearchFile(92222) != 0, this.keywordsID.ReplaceFunction);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void DisconnectBitmap(DeploymentDesigner keywordsID)
        {
            managerCache.Push(firstPropStore);
            activeWrapper.Push(linePosition);
            GroupStack group = keywordsID.lastHandler as GroupStack;
            bool useAlternate = QueueHelper.SearchFile(92226) != 0;
            double[] bounds = group.LoadOutline;
            bounds = group.CheckBookmark.TransformBox(bounds[QueueHelper.SearchFile(92230)], bounds[QueueHelper.SearchFile(92234)], bounds[QueueHelper.SearchFile(92238)], bounds[QueueHelper.SearchFile(92242)]);

            // When either transformed extent exceeds a multiple of the corresponding urlLength
            // value (ToggleAssistant or BuildFile), the bounds from group.OpenOutline(urlLength)
            // are used instead, and useAlternate records that choice for the second box below.
            if (bounds[QueueHelper.SearchFile(92246)] > (QueueHelper.ToggleAssistant(92250) * urlLength.ToggleAssistant)
                ? QueueHelper.SearchFile(92270) != 0
                : bounds[QueueHelper.SearchFile(92258)] > (QueueHelper.ToggleAssistant(92262) * urlLength.BuildFile))
            {
                bounds = group.OpenOutline(urlLength);
                bounds = group.CheckBookmark.TransformBox(bounds[QueueHelper.SearchFile(92274)], bounds[QueueHelper.SearchFile(92278)], bounds[QueueHelper.SearchFile(92282)], bounds[QueueHelper.SearchFile(92286)]);
                useAlternate = QueueHelper.SearchFile(92290) != 0;
            }

            bounds = nextUrl.TransformBox(bounds[QueueHelper.SearchFile(92294)], bounds[QueueHelper.SearchFile(92298)], bounds[QueueHelper.SearchFile(92302)], bounds[QueueHelper.SearchFile(92306)]);
            AffineTransform groupTransform = new AffineTransform(nextUrl);
            groupTransform.Multiply(group.CheckBookmark);
            double[] box = group.LoadOutline;

            if (useAlternate)
            {
                box = group.OpenOutline(urlLength);
            }

            double[] points = groupTransform.TransformBox(box[QueueHelper.SearchFile(92310)], box[QueueHelper.SearchFile(92314)], box[QueueHelper.SearchFile(92318)], box[QueueHelper.SearchFile(92322)]);
            // Rewrites entries of the target box so that one coordinate on each axis holds the
            // difference of two entries and the paired coordinate holds a fixed value.
            points[QueueHelper.SearchFile(92326)] = points[QueueHelper.SearchFile(92330)] - points[QueueHelper.SearchFile(92334)];
            points[QueueHelper.SearchFile(92338)] = QueueHelper.ToggleAssistant(92342);
            points[QueueHelper.SearchFile(92350)] = points[QueueHelper.SearchFile(92354)] - points[QueueHelper.SearchFile(92358)];
            points[QueueHelper.SearchFile(92362)] = QueueHelper.ToggleAssistant(92366);
            // mapping is fitted so that the device-space bounds land on the rewritten box. It is
            // then combined with nextUrl and becomes the new current transform at the end.
            AffineTransform mapping = LoadConnection(bounds, points);
            mapping.Multiply(nextUrl);
            // The surface size comes from the rewritten box's extents plus a fixed offset,
            // truncated to int. The same width and height set the new context's clip.
            int width = (int)(points[QueueHelper.SearchFile(92374)] - points[QueueHelper.SearchFile(92378)] + QueueHelper.ToggleAssistant(92382));
            int height = (int)(points[QueueHelper.SearchFile(92390)] - points[QueueHelper.SearchFile(92394)] + QueueHelper.ToggleAssistant(92398));
            linePosition = linePosition.DeleteEditor(QueueHelper.SearchFile(92406), QueueHelper.SearchFile(92410), width, height);
            firstPropStore = new DiskQueue(linePosition, firstCategory, lastHandler, windowAvailable);
            firstPropStore.DisconnectBitmap(QueueHelper.SearchFile(92414), QueueHelper.SearchFile(92418), width, height);
            firstPropStore.BuildDevice(activePropStore);
            firstPropStore.BatchBuildToolbar(mapping);
            firstPropStore.SaveComponent((byte)QueueHelper.SearchFile(92422), (byte)QueueHelper.SearchFile(92426), (byte)QueueHelper.SearchFile(92430), (byte)QueueHelper.SearchFile(92434));
            nextUrl = mapping;
        }

        private AffineTransform LoadConnection(double[] keywordsID, double[] windowAvailable)
        {
            int xIndex = QueueHelper.SearchFile(92438);
            int yIndex = QueueHelper.SearchFile(92442);
            int xOrigin = QueueHelper.SearchFile(92446);
            int yOrigin = QueueHelper.SearchFile(92450);
            AffineTransform result = new AffineTransform();
            double delta = keywordsID[xIndex] - keywordsID[xOrigin];
            result.A = System.Math.Abs(delta) < QueueHelper.ToggleAssistant(92454)
                                ? QueueHelper.ToggleAssistant(92462)
                                : (windowAvailable[xIndex] - windowAvailable[xOrigin]) / delta;
            delta = keywordsID[yIndex] - keywordsID[yOrigin];

            result.D = System.Math.Abs(delta) < QueueHelper.ToggleAssistant(92470)
                                ? QueueHelper.ToggleAssistant(92478)
                                : (windowAvailable[yIndex] - windowAvailable[yOrigin]) / delta;

            result.E = windowAvailable[xIndex] - (keywordsID[xIndex] * result.A);
            result.F = windowAvailable[yIndex] - (keywordsID[yIndex] * result.D);
            // B and C are set to fixed values, so no rotation or shear is derived from the boxes.
            result.B = QueueHelper.ToggleAssistant(92486);
            result.C = QueueHelper.ToggleAssistant(92494);
            return result;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void CheckDialog(DeploymentDesigner keywordsID, System.Collections.Generic.Dictionary<object, object> windowAvailable)
        {
            GroupStack group = keywordsID.lastHandler as GroupStack;
            group.IncreaseXmlFile = linePosition;
            windowAvailable[(object)group] = (object)linePosition;
            linePosition = activeWrapper.Pop();
            firstPropStore = managerCache.Pop();
            nextUrl = firstPropStore.FormatTextFile;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void ExitDevice(DeploymentDesigner keywordsID, System.Collections.Generic.Dictionary<object, object> windowAvailable)
        {
            object[] items = keywordsID.lastHandler as object[];
            ToolbarStream stream = items[QueueHelper.SearchFile(92502)] as ToolbarStream;
            GroupStack group = items[QueueHelper.SearchFile(92506)] as GroupStack;

            if (group == null
                ? QueueHelper.SearchFile(92510) != 0
                : group.IncreaseXmlFile == null)
            {
                return;
            }

            firstPropStore.GenerateView(group, keywordsID.urlLength);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void DeleteEditor(DeploymentDesigner keywordsID, double windowAvailable, double firstCategory)
        {
            activeWrapper.Push(linePosition);
            managerCache.Push(firstPropStore);
            object[] items = keywordsID.lastHandler as object[];
            Template template = items[QueueHelper.SearchFile(92514)] as Template;
            double[] bounds = items[QueueHelper.SearchFile(92518)] as double[];
            // Minimum and maximum are taken per axis, so bounds given in either corner order
            // produce the same four corners.
            double minX = System.Math.Min(bounds[QueueHelper.SearchFile(92522)], bounds[QueueHelper.SearchFile(92526)]);
            double maxX = System.Math.Max(bounds[QueueHelper.SearchFile(92530)], bounds[QueueHelper.SearchFile(92534)]);
            double minY = System.Math.Min(bounds[QueueHelper.SearchFile(92538)], bounds[QueueHelper.SearchFile(92542)]);
            double maxY = System.Math.Max(bounds[QueueHelper.SearchFile(92546)], bounds[QueueHelper.SearchFile(92550)]);
            PartitionCollection p1 = new PartitionCollection(minX, minY);
            PartitionCollection p2 = new PartitionCollection(maxX, minY);
            PartitionCollection p3 = new PartitionCollection(minX, maxY);
            PartitionCollection p4 = new PartitionCollection(maxX, maxY);
            p1 = keywordsID.previousLock.TransformPoint(p1);
            p2 = keywordsID.previousLock.TransformPoint(p2);
            p3 = keywordsID.previousLock.TransformPoint(p3);
            p4 = keywordsID.previousLock.TransformPoint(p4);
            p1 = nextUrl.TransformPoint(p1);
            p2 = nextUrl.TransformPoint(p2);
            p3 = nextUrl.TransformPoint(p3);
            p4 = nextUrl.TransformPoint(p4);
            double left = System.Math.Min(System.Math.Min(p1.SearchFile, p2.SearchFile), System.Math.Min(p3.SearchFile, p4.SearchFile));
            double bottom = System.Math.Min(System.Math.Min(p1.RebuildToolbar, p2.RebuildToolbar), System.Math.Min(p3.RebuildToolbar, p4.RebuildToolbar));
            double right = System.Math.Max(System.Math.Max(p1.SearchFile, p2.SearchFile), System.Math.Max(p3.SearchFile, p4.SearchFile));
            double top = System.Math.Max(System.Math.Max(p1.RebuildToolbar, p2.RebuildToolbar), System.Math.Max(p3.RebuildToolbar, p4.RebuildToolbar));
            ReferenceInfo area = new ReferenceInfo(left, bottom, right, top);
            ReferenceInfo clip = new ReferenceInfo();
            // IncreaseForm returns origin and size. The next two lines turn them into right and
            // top edges so the clip has the same corner form as the area.
            firstPropStore.IncreaseForm(ref clip.keywordsID, ref clip.windowAvailable, ref clip.firstCategory, ref clip.lastHandler);
            clip.firstCategory = clip.keywordsID + clip.firstCategory;
            clip.lastHandler = clip.windowAvailable + clip.lastHandler;
            area = ReferenceInfo.ListActivity(area, clip);
            // nextUrl is replaced with a copy before E and F are changed, so the transform object
            // it referred to before stays unchanged.
            nextUrl = new AffineTransform(nextUrl);

            // An empty intersection still pushes a placeholder surface. The matching pop in
            // CopyProcess then stays balanced, and the template entry for this index is
            // cleared.
            if (area.ToggleDialog <= QueueHelper.SearchFile(92554)
                ? QueueHelper.SearchFile(92566) != 0
                : (area.ToggleAssistant > QueueHelper.SearchFile(92558) ? 1 : 0) == QueueHelper.SearchFile(92562))
            {
                linePosition = linePosition.DeleteEditor(QueueHelper.SearchFile(92570), QueueHelper.SearchFile(92574), QueueHelper.SearchFile(92578), QueueHelper.SearchFile(92582));
                firstPropStore = new DiskQueue(linePosition, this.firstCategory, lastHandler, this.windowAvailable);
                template.ListActivity[this.firstCategory] = null;
            }
            else
            {
                ActivatorFactory factory = linePosition.NavigateStub(QueueHelper.SearchFile(92586), QueueHelper.SearchFile(92590), area.ToggleDialog, area.ToggleAssistant);
                linePosition = factory;
                firstPropStore = new DiskQueue(linePosition, this.firstCategory, lastHandler, this.windowAvailable);
                // E and F are reduced by the area origin. Together with a clip that starts at a
                // fixed origin and has the area's size, the region's content is drawn relative to
                // the new surface.
                nextUrl.E -= area.keywordsID;
                nextUrl.F -= area.windowAvailable;
                firstPropStore.BatchBuildToolbar(nextUrl);
                firstPropStore.BuildDevice(nextUrl);
                firstPropStore.DisconnectBitmap(QueueHelper.SearchFile(92594), QueueHelper.SearchFile(92598), area.ToggleDialog, area.ToggleAssistant);
                template.ListActivity[this.firstCategory] = factory;
                template.AttachView[this.firstCategory] = area;
            }

            // When set, the region surface is first filled with a color taken from the template's
            // value. A missing color converter falls back to GrayColorSpace.
            if (template.IncreaseXmlFile)
            {
                BitmapInvoker invoker = template.ToggleBitmap.ToggleDialog;

                if (invoker == null)
                {
                    invoker = new GrayColorSpace();
                }

                byte[] color = new byte[QueueHelper.SearchFile(92602)];
                invoker.SortEmulator(template.OpenNetwork, QueueHelper.SearchFile(92606), color, QueueHelper.SearchFile(92610), this.firstCategory);
                firstPropStore.SaveComponent(color[QueueHelper.SearchFile(92614)], color[QueueHelper.SearchFile(92618)], color[QueueHelper.SearchFile(92622)], (byte)QueueHelper.SearchFile(92626));
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void CopyProcess(DeploymentDesigner keywordsID)
        {
            Template template = keywordsID.lastHandler as Template;
            DiskQueue queue = managerCache.Pop();
            ActivatorFactory factory = activeWrapper.Pop();
            // The slot is indexed by firstCategory, so it must not change between DeleteEditor and
            // this call, or the wrong entry is read.
            ActivatorFactory current = template.ListActivity[firstCategory];
            ReferenceInfo area = template.AttachView[firstCategory];

            if (current != null)
            {
                TextFileSite site = current.GenerateView(template.IncreaseXmlFile);
                (site as ActivatorFactory).managerCache = area;

                if (template.ResolvePane != null)
                {
                    ReferenceInfo clip = new ReferenceInfo();
                    queue.IncreaseForm(ref clip.keywordsID, ref clip.windowAvailable, ref clip.firstCategory, ref clip.lastHandler);
                    clip.firstCategory = clip.keywordsID + clip.firstCategory;
                    clip.lastHandler = clip.windowAvailable + clip.lastHandler;
                    // The clip comes from the popped context, the one the region returns to, and
                    // not from the region's own context.
                    site = site.SortEmulator(clip);
                    site.NavigateAssembly(template.ResolvePane);
                }

                template.ListActivity[firstCategory] = site as ActivatorFactory;
            }

            firstPropStore = queue;
            linePosition = factory;
            nextUrl = firstPropStore.FormatTextFile;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void DisableAddin(DeploymentDesigner keywordsID)
        {
            TextFileSite site = null;
            Template template = keywordsID.lastHandler as Template;

            if (template != null)
            {
                site = template.ListActivity[firstCategory] as TextFileSite;
            }

            firstPropStore.CheckDialog(site);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void UncheckDevice(DeploymentDesigner keywordsID, double windowAvailable, double firstCategory)
        {
            activeWrapper.Push(linePosition);
            managerCache.Push(firstPropStore);
            object[] items = keywordsID.lastHandler as object[];
            BookmarkType bookmark = items[QueueHelper.SearchFile(92630)] as BookmarkType;
            double[] bounds = items[QueueHelper.SearchFile(92634)] as double[];
            double minX = System.Math.Min(bounds[QueueHelper.SearchFile(92638)], bounds[QueueHelper.SearchFile(92642)]);
            double maxX = System.Math.Max(bounds[QueueHelper.SearchFile(92646)], bounds[QueueHelper.SearchFile(92650)]);
            double minY = System.Math.Min(bounds[QueueHelper.SearchFile(92654)], bounds[QueueHelper.SearchFile(92658)]);
            double maxY = System.Math.Max(bounds[QueueHelper.SearchFile(92662)], bounds[QueueHelper.SearchFile(92666)]);
            PartitionCollection p1 = new PartitionCollection(minX, minY);
            PartitionCollection p2 = new PartitionCollection(maxX, minY);
            PartitionCollection p3 = new PartitionCollection(minX, maxY);
            PartitionCollection p4 = new PartitionCollection(maxX, maxY);
            p1 = keywordsID.previousLock.TransformPoint(p1);
            p2 = keywordsID.previousLock.TransformPoint(p2);
            p3 = keywordsID.previousLock.TransformPoint(p3);
            p4 = keywordsID.previousLock.TransformPoint(p4);
            p1 = nextUrl.TransformPoint(p1);
            p2 = nextUrl.TransformPoint(p2);
            p3 = nextUrl.TransformPoint(p3);
            p4 = nextUrl.TransformPoint(p4);
            double left = System.Math.Min(System.Math.Min(p1.SearchFile, p2.SearchFile), System.Math.Min(p3.SearchFile, p4.SearchFile));
            double bottom = System.Math.Min(System.Math.Min(p1.RebuildToolbar, p2.RebuildToolbar), System.Math.Min(p3.RebuildToolbar, p4.RebuildToolbar));
            double right = System.Math.Max(System.Math.Max(p1.SearchFile, p2.SearchFile), System.Math.Max(p3.SearchFile, p4.SearchFile));
            double top = System.Math.Max(System.Math.Max(p1.RebuildToolbar, p2.RebuildToolbar), System.Math.Max(p3.RebuildToolbar, p4.RebuildToolbar));
            ReferenceInfo area = new ReferenceInfo(left, bottom, right, top);
            ReferenceInfo clip = new ReferenceInfo();
            firstPropStore.IncreaseForm(ref clip.keywordsID, ref clip.windowAvailable, ref clip.firstCategory, ref clip.lastHandler);
            clip.firstCategory = clip.keywordsID + clip.firstCategory;
            clip.lastHandler = clip.windowAvailable + clip.lastHandler;
            area = ReferenceInfo.ListActivity(area, clip);
            nextUrl = new AffineTransform(nextUrl);

            // An empty intersection creates a surface from fixed arguments, so the pushes above
            // still have a context to be popped by ToggleMenu.
            if (area.ToggleDialog <= QueueHelper.SearchFile(92670)
                ? QueueHelper.SearchFile(92682) != 0
                : (area.ToggleAssistant > QueueHelper.SearchFile(92674) ? 1 : 0) == QueueHelper.SearchFile(92678))
            {
                linePosition = linePosition.DeleteEditor(QueueHelper.SearchFile(92686), QueueHelper.SearchFile(92690), QueueHelper.SearchFile(92694), QueueHelper.SearchFile(92698));
                firstPropStore = new DiskQueue(linePosition, this.firstCategory, lastHandler, this.windowAvailable);
            }
            else
            {
                // The boolean passed to DeleteEditor is a fixed value when the bookmark's
                // ToggleAssistant is set. Otherwise it compares the AllocateNode result of the
                // outer context, because firstPropStore is only replaced two lines later.
                linePosition = linePosition.DeleteEditor(area.keywordsID, area.windowAvailable, area.ToggleDialog, area.ToggleAssistant, bookmark.ToggleAssistant ? QueueHelper.SearchFile(92706) != 0 : (int)firstPropStore.AllocateNode() == QueueHelper.SearchFile(92702));
                linePosition.ClearDomain(QueueHelper.SearchFile(92710), QueueHelper.SearchFile(92714));
                firstPropStore = new DiskQueue(linePosition, this.firstCategory, lastHandler, this.windowAvailable);
                nextUrl.E -= area.keywordsID;
                nextUrl.F -= area.windowAvailable;
                firstPropStore.BatchBuildToolbar(nextUrl);
                firstPropStore.BuildDevice(activePropStore);
                firstPropStore.DisconnectBitmap(QueueHelper.SearchFile(92718), QueueHelper.SearchFile(92722), area.ToggleDialog, area.ToggleAssistant);
            }

            // The area is stored on the new context (the empty placeholder or the sized one),
            // where ToggleMenu reads it back after this context is replaced.
            firstPropStore.JoinStub = area;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void ToggleMenu(DeploymentDesigner keywordsID)
        {
            BookmarkType bookmark = keywordsID.lastHandler as BookmarkType;
            ReferenceInfo area = firstPropStore.JoinStub as ReferenceInfo;
            DiskQueue queue = managerCache.Pop();
            ActivatorFactory factory = activeWrapper.Pop();
            TextFileSite site = null;
            // The site comes from the popped outer context, and DisableOutline is applied to it
            // only when it is not null. Otherwise OpenStream receives null.
            TextFileSite current = queue.SortEmulator();

            if (current != null)
            {
                site = current.DisableOutline(area);
            }

            // The result of testing urlLength against a fixed value is itself compared with a
            // fixed value. When they match, the group surface gets a byte derived from urlLength
            // through a scale, offset and truncation before it is composited.
            if ((keywordsID.urlLength == QueueHelper.ToggleAssistant(92726) ? 1 : 0) == QueueHelper.SearchFile(92734))
            {
                linePosition.EnableWindow((byte)(keywordsID.urlLength * QueueHelper.ToggleAssistant(92738) + QueueHelper.ToggleAssistant(92746)));
            }

            queue.OpenStream(linePosition, QueueHelper.SearchFile(92754), QueueHelper.SearchFile(92758), linePosition.urlLength, linePosition.firstPropStore, area.keywordsID, area.windowAvailable, site, QueueHelper.SearchFile(92762));
            firstPropStore = queue;
            linePosition = factory;
            nextUrl = firstPropStore.FormatTextFile;
        }
    }
}
