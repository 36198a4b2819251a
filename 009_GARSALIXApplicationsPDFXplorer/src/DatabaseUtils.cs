/*
 * Runs table-driven matching strategies over a DiskSite's element stream and, on a match, reports
 * or rewrites the matched span through the stream's GlyphBuffer (FormatTextFile).
 * DatabaseCollection.ExitProject picks one of three subclasses from an OrderControl value. Each
 * subclass's ToggleDialog locates the current element in a lookup table, picks a list of rules,
 * and hands each rule to the shared ResolvePane until one ends the loop. ResolvePane runs
 * ConditionStream.JoinStub over the main sequence, lets OpenOutline and LoadOutline step a
 * SkippingCursor over the two side arrays, and may finish with JoinStub, which rebases recorded
 * positions and applies nested records. PluginTree, QueueEventArgs and DiskEditor follow the same
 * lookup-then-try pattern on their own tables, and the instance array firstCategory is scratch
 * state written by one match and read by the next step, so one instance must not serve two matches
 * at once.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    public class DatabaseCollection : StoreManager
    {
        #region MemberDecls

        private enum ConfigInvoker
        {
            keywordsID = 0,
            windowAvailable = 1,
            firstCategory = 2
        }

        #endregion
        #region Handlers

        /// <summary>
        /// Scratch positions array: ResolvePane passes it to ConditionStream.JoinStub as its output
        /// and then to DatabaseCollection.JoinStub, which rebases and edits its entries in place,
        /// so its contents only mean something between those two calls. Its fixed length is set
        /// once, from QueueHelper.SearchFile, when the instance is built.
        /// </summary>
        protected int[] firstCategory = new int[QueueHelper.SearchFile(1506334)];

        #endregion

        #region Constructor

        public DatabaseCollection()
        {
        }

        #endregion

        #region ClassInitialization

        /// <summary>
        /// Factory: the difference between OrderControl and a QueueHelper.SearchFile value selects
        /// the subclass, 0 for AspectList, 1 for BitmapOptions and 2 for FunctionConverter. The
        /// argument is cast to that subclass's table type, which throws InvalidCastException if the
        /// runtime type does not fit. Any other difference leaves ComponentSink null, so callers
        /// get null back.
        /// </summary>
        internal static DatabaseCollection ExitProject(ViewDictionary keywordsID)
        {
            DatabaseCollection ComponentSink = null;
            switch (keywordsID.OrderControl - QueueHelper.SearchFile(1506114))
            {
                case 0:
                    ComponentSink = new AspectList((StoreContext)keywordsID);
                    break;

                case 1:
                    ComponentSink = new BitmapOptions((AssemblyContext)keywordsID);
                    break;

                case 2:
                    ComponentSink = new FunctionConverter((ReferenceConverter)keywordsID);
                    break;
            }

            return ComponentSink;
        }

        #endregion
        #region MethodImplementations

        /// <summary>
        /// Tries one rule at the DiskSite's current position. windowAvailable, firstCategory and
        /// lastHandler describe the main sequence matched by ConditionStream.JoinStub.
        /// urlCollection and urlLength are stepped from the match end by OpenOutline, and
        /// previousLock and uriSet are stepped from AllocateTemplate by LoadOutline. The outcome is
        /// reported through QuoteCondition, PublishImage or ClearDomain, and only the ClearDomain
        /// path goes on to apply firstPropStore through JoinStub.
        /// </summary>
        protected bool ResolvePane(DiskSite keywordsID, int windowAvailable, int[] firstCategory, int lastHandler, int[] previousLock, int uriSet, int[] urlCollection, int urlLength, int[] firstPropStore, DialogConverter linePosition)
        {
            int num = keywordsID.FormatTextFile.SelectResource;
            int EntryCommand = QueueHelper.SearchFile(1506134);
            bool matched;
            // The assignment inside the condition runs only after JoinStub succeeds, because &&
            // short-circuits; a zero end value then sends control to the else branch as if nothing
            // matched, and num keeps the starting SelectResource.
            if (ConditionStream.JoinStub(keywordsID, windowAvailable, firstCategory, lastHandler, linePosition.DeployEditor, linePosition.LoadOutline, ref EntryCommand, this.firstCategory, null) && (num = EntryCommand) != 0)
            {
                // OpenOutline gets the match end as its starting point and may move num to
                // wherever its own scan stopped.
                matched = (OpenOutline(keywordsID, linePosition, urlCollection, urlLength, EntryCommand, ref num) ? 1 : 0) == QueueHelper.SearchFile(1506138);
            }
            else
            {
                matched = QueueHelper.SearchFile(1506142) != 0;
            }

            // When matched holds, the span from SelectResource to num goes to QuoteCondition and
            // LoadOutline is never tried.
            if (matched)
            {
                keywordsID.FormatTextFile.QuoteCondition(keywordsID.FormatTextFile.SelectResource, num);
                return QueueHelper.SearchFile(1506146) != 0;
            }

            // num2 starts at AllocateNode and LoadOutline overwrites it with the point its scan
            // reached; both later outcomes pass num2 and num, so the buffer receives the span
            // between those two points.
            int num2 = keywordsID.FormatTextFile.AllocateNode;
            if ((LoadOutline(keywordsID, linePosition, previousLock, uriSet, ref num2) ? 1 : 0) == QueueHelper.SearchFile(1506150))
            {
                keywordsID.FormatTextFile.PublishImage(num2, num);
                return QueueHelper.SearchFile(1506154) != 0;
            }

            keywordsID.FormatTextFile.ClearDomain(num2, num);
            // Nested records are applied only on this path, and JoinStub reads the positions that
            // ConditionStream.JoinStub left in this.firstCategory, so the two calls must keep this
            // order with no other match in between.
            JoinStub(keywordsID, windowAvailable + QueueHelper.SearchFile(1506158), this.firstCategory, firstPropStore, EntryCommand);
            return QueueHelper.SearchFile(1506162) != 0;
        }

        /// <summary>
        /// Tells whether a rule would apply to the glyphs of keywordsID: they must be the current
        /// glyph and the windowAvailable input glyphs exactly, and a zero-context test allows no
        /// backtrack (previousLock) or lookahead (uriSet) glyphs.
        /// </summary>
        protected bool CheckBookmark(MemorySerializer keywordsID, int windowAvailable, int[] firstCategory, int lastHandler, int previousLock, int uriSet, int[] urlCollection, DialogConverter urlLength)
        {
            if ((keywordsID.LoadOutline && (previousLock != 0 || uriSet != 0)) || keywordsID.DeployEditor != windowAvailable + 1)
            {
                return false;
            }

            // One PcitureHelper is reused for every comparison; only its AttachView is rewritten
            // each pass.
            PcitureHelper glyph = new PcitureHelper();
            // Index 0 of BuildFile is not tested here. Element i is paired with
            // firstCategory[lastHandler + i - 1], so with lastHandler 1 and windowAvailable 2 the
            // checks are BuildFile[1] against firstCategory[1] and BuildFile[2] against
            // firstCategory[2].
            for (int i = 1; i <= windowAvailable; i++)
            {
                glyph.AttachView = keywordsID.BuildFile[i];
                if (!urlLength.DeployEditor.SearchFile(glyph, firstCategory[lastHandler + i - 1], urlLength.LoadOutline))
                {
                    return false;
                }
            }

            return true;
        }

        #endregion
        #region Subclasses

        /// <summary>
        /// Resolver over an array of BuilderDesigner. The int handed to SearchFile is an index into
        /// that array rather than a value to compare, so an element matches position i when
        /// designer i accepts its AttachView.
        /// </summary>
        internal class ComponentSerializer : ConditionStream.SelectionResolver
        {
            private BuilderDesigner[] keywordsID;

            /// <summary>
            /// Index table in which each visited slot holds its own index. Passing it through
            /// RebuildToolbar as a rule's sequence makes entry i name designer i.
            /// </summary>
            private int[] windowAvailable;

            internal ComponentSerializer(BuilderDesigner[] keywordsID)
            {
                this.keywordsID = keywordsID;
                windowAvailable = new int[keywordsID.Length];
                for (int i = QueueHelper.SearchFile(2676851); i < windowAvailable.Length; i += QueueHelper.SearchFile(2676855))
                {
                    windowAvailable[i] = i;
                }
            }

            internal int[] RebuildToolbar => windowAvailable;

            internal override bool SearchFile(PcitureHelper keywordsID, int windowAvailable, object firstCategory)
            {
                // The object argument is ignored, and a windowAvailable outside the designer array
                // throws IndexOutOfRangeException.
                return this.keywordsID[windowAvailable].AttachMenuItem(keywordsID.AttachView);
            }
        }

        #endregion
        #region VirtualMethodImplementations

        /// <summary>
        /// The three resolver hooks return null here; FunctionConverter overrides them with
        /// serializers over its own arrays.
        /// </summary>
        protected virtual ConditionStream.SelectionResolver BuildFile()
        {
            return null;
        }

        protected virtual ConditionStream.SelectionResolver DeleteDomain()
        {
            return null;
        }

        protected virtual ConditionStream.SelectionResolver DeployEditor()
        {
            return null;
        }

        /// <summary>
        /// Scans on from the match end. The cursor is set to previousLock minus a
        /// QueueHelper.SearchFile value and given the ToggleBitmap/IncreaseXmlFile resolver pair
        /// and the firstCategory sequence, then stepped with CheckBookmark. On a hit, uriSet
        /// becomes the position stored in array; otherwise it becomes the cursor's DeleteDomain
        /// plus an offset, so uriSet is written on every path.
        /// </summary>
        protected bool OpenOutline(DiskSite keywordsID, DialogConverter windowAvailable, int[] firstCategory, int lastHandler, int previousLock, ref int uriSet)
        {
            SkippingCursor routingEmulator = keywordsID.BatchBuildToolbar;
            routingEmulator.IncreaseXmlFile(previousLock - QueueHelper.SearchFile(1506166));
            routingEmulator.LoadOutline(windowAvailable.ToggleBitmap, windowAvailable.IncreaseXmlFile);
            routingEmulator.ToggleBitmap(firstCategory, QueueHelper.SearchFile(1506170));
            int[] array = new int[QueueHelper.SearchFile(1506174)];
            // The counter i is not read in the body, so it only caps the number of CheckBookmark
            // calls at lastHandler; any progress between calls rests on the cursor's own state.
            for (int i = QueueHelper.SearchFile(1506178); i < lastHandler; i += QueueHelper.SearchFile(1506194))
            {
                if ((routingEmulator.CheckBookmark(array) ? 1 : 0) == QueueHelper.SearchFile(1506182))
                {
                    uriSet = array[QueueHelper.SearchFile(1506186)];
                    return QueueHelper.SearchFile(1506190) != 0;
                }
            }

            uriSet = routingEmulator.DeleteDomain + QueueHelper.SearchFile(1506198);
            return QueueHelper.SearchFile(1506202) != 0;
        }

        /// <summary>
        /// Counterpart of OpenOutline that starts the cursor at FormatTextFile.AllocateTemplate,
        /// uses the BuildFile/DeleteDomain resolver pair, and steps with ResolvePane. Its fallback
        /// stores DeleteDomain with no offset added. It is virtual, so a subclass may replace how
        /// this side of a rule is checked.
        /// </summary>
        protected virtual bool LoadOutline(DiskSite keywordsID, DialogConverter windowAvailable, int[] firstCategory, int lastHandler, ref int previousLock)
        {
            SkippingCursor routingEmulator = keywordsID.BatchBuildToolbar;
            routingEmulator.IncreaseXmlFile(keywordsID.FormatTextFile.AllocateTemplate);
            routingEmulator.LoadOutline(windowAvailable.BuildFile, windowAvailable.DeleteDomain);
            routingEmulator.ToggleBitmap(firstCategory, QueueHelper.SearchFile(1506206));
            int[] array = new int[QueueHelper.SearchFile(1506210)];
            for (int i = QueueHelper.SearchFile(1506214); i < lastHandler; i += QueueHelper.SearchFile(1506230))
            {
                if ((routingEmulator.ResolvePane(array) ? 1 : 0) == QueueHelper.SearchFile(1506218))
                {
                    previousLock = array[QueueHelper.SearchFile(1506222)];
                    return QueueHelper.SearchFile(1506226) != 0;
                }
            }

            previousLock = routingEmulator.DeleteDomain;
            return QueueHelper.SearchFile(1506234) != 0;
        }

        /// <summary>
        /// Applies nested records after a match. The first windowAvailable entries of firstCategory
        /// are rebased from SelectResource to AllocateTemplate. Each record in lastHandler then
        /// names a masked entry index and, at a following slot, a rule that ToggleMenu runs at that
        /// entry. When ToggleMenu changes AllocateTemplate + ReplaceFunction, the table is
        /// stretched or shrunk by that change so later entries still line up. cachedClipboardSize
        /// follows the moving match end and is handed to ConnectAction last.
        /// </summary>
        internal static void JoinStub(DiskSite keywordsID, int windowAvailable, int[] firstCategory, int[] lastHandler, int previousLock)
        {
            GlyphBuffer controlStore = keywordsID.FormatTextFile;

            int num = controlStore.AllocateTemplate;
            int cachedClipboardSize;
            // Example: AllocateTemplate 10, SelectResource 4 and previousLock 7 give
            // cachedClipboardSize 13 and num2 6, so stored positions 4 and 5 become 10 and 11.
            cachedClipboardSize = num + previousLock - controlStore.SelectResource;
            int num2 = num - controlStore.SelectResource;
            for (int i = QueueHelper.SearchFile(1506238); i < windowAvailable; i += QueueHelper.SearchFile(1506242))
            {
                firstCategory[i] += num2;
            }

            for (int j = QueueHelper.SearchFile(1506246); j < lastHandler.Length; j += QueueHelper.SearchFile(1506330))
            {
                // num3 indexes firstCategory, so it is compared against windowAvailable before any
                // array access.
                int num3 = lastHandler[j] & QueueHelper.SearchFile(1506250);
                if ((num3 < windowAvailable ? 1 : 0) == QueueHelper.SearchFile(1506254))
                {
                    continue;
                }

                // num4 is AllocateTemplate + ReplaceFunction before the nested rule runs. num5
                // below is the same sum afterwards, and their difference num6 is how much the
                // sequence grew or shrank.
                int num4 = controlStore.AllocateTemplate + controlStore.ReplaceFunction;
                if ((firstCategory[num3] < num4 ? 1 : 0) == QueueHelper.SearchFile(1506258))
                {
                    continue;
                }

                // ConnectAction is given the entry's position before ToggleMenu runs, and its
                // result can end the whole loop.
                if ((controlStore.ConnectAction(firstCategory[num3]) ? 1 : 0) == QueueHelper.SearchFile(1506262))
                {
                    break;
                }

                if ((keywordsID.ToggleMenu(lastHandler[j + QueueHelper.SearchFile(1506266)] & QueueHelper.SearchFile(1506270)) ? 1 : 0) == QueueHelper.SearchFile(1506274))
                {
                    continue;
                }

                int num5 = controlStore.AllocateTemplate + controlStore.ReplaceFunction;
                int num6 = num5 - num4;
                if (num6 == QueueHelper.SearchFile(1506278))
                {
                    continue;
                }

                // cachedClipboardSize is never left below the entry just edited. With
                // cachedClipboardSize 12, num6 -2 and firstCategory[num3] 15, it first drops to
                // 10, then num6 grows by 5 to 3 and cachedClipboardSize becomes 15.
                cachedClipboardSize += num6;
                if (cachedClipboardSize < firstCategory[num3])
                {
                    num6 += firstCategory[num3] - cachedClipboardSize;
                    cachedClipboardSize = firstCategory[num3];
                }

                int num7 = num3 + QueueHelper.SearchFile(1506282);
                // A growing num6 stops the loop once windowAvailable + num6 passes a
                // QueueHelper.SearchFile limit.
                if (num6 > QueueHelper.SearchFile(1506286))
                {
                    if (num6 + windowAvailable > QueueHelper.SearchFile(1506290))
                    {
                        break;
                    }
                }
                else
                {
                    // Math.Max limits a shrink to the entries after num7. With windowAvailable 5,
                    // num7 3 and num6 -4, num6 becomes -2 and num7 moves to 5, the first entry to
                    // be slid down.
                    num6 = System.Math.Max(num6, num7 - windowAvailable);
                    num7 -= num6;
                }

                // The copy runs from the highest index down when the tail moves up by num6, and
                // from the lowest index up when it moves down, so no entry is overwritten before
                // it has been copied.
                if (num6 < 0)
                {
                    for (int num8 = QueueHelper.SearchFile(1506302); num8 <= windowAvailable - num7 - QueueHelper.SearchFile(1506294); num8 += QueueHelper.SearchFile(1506298))
                    {
                        firstCategory[num7 + num6 + num8] = firstCategory[num7 + num8];
                    }
                }
                else
                {
                    for (int num8 = windowAvailable - num7 - QueueHelper.SearchFile(1506294); (num8 < QueueHelper.SearchFile(1506302) ? 1 : 0) == QueueHelper.SearchFile(1506306); num8 -= QueueHelper.SearchFile(1506298))
                    {
                        firstCategory[num7 + num6 + num8] = firstCategory[num7 + num8];
                    }
                }

                // Once the tail has moved, num7 and windowAvailable are shifted by the same num6,
                // so windowAvailable is the new entry count.
                num7 += num6;
                windowAvailable += num6;
                // Each slot after num3 up to num7 takes its predecessor plus a
                // QueueHelper.SearchFile step, so these entries form a run after
                // firstCategory[num3].
                for (int num9 = num3 + QueueHelper.SearchFile(1506310); num9 < num7; num9 += QueueHelper.SearchFile(1506322))
                {
                    firstCategory[num9] = firstCategory[num9 - QueueHelper.SearchFile(1506314)] + QueueHelper.SearchFile(1506318);
                }

                // Every remaining entry up to the new count is offset by num6, so it keeps
                // referring to the same element after the size change.
                for (; num7 < windowAvailable; num7 += QueueHelper.SearchFile(1506326))
                {
                    firstCategory[num7] += num6;
                }
            }

            // The end position built up over all records reaches ConnectAction once, after the
            // loop; its result is not used.
            bool flag = controlStore.ConnectAction(cachedClipboardSize);
        }

        /// <summary>
        /// Resolver for value tables. The object argument must be a CommandInvoker, or the cast
        /// throws InvalidCastException, and an element matches when DetachIcon of its AttachView
        /// equals the expected value windowAvailable.
        /// </summary>
        internal class DomainInfo : ConditionStream.SelectionResolver
        {
            internal DomainInfo()
            {
            }

            internal override bool SearchFile(PcitureHelper keywordsID, int windowAvailable, object firstCategory)
            {
                CommandInvoker commandReceiver = (CommandInvoker)firstCategory;
                return commandReceiver.DetachIcon(keywordsID.AttachView) == windowAvailable;
            }
        }

        #endregion
    }

    /// <summary>
    /// Strategy built by ExitProject for a StoreContext. The current element's AttachView is looked
    /// up with EnableEditor.SearchTreeNode, and the resulting index selects a list of
    /// BuilderFactory rules that are tried in order.
    /// </summary>
    public class AspectList : DatabaseCollection
    {
        #region Handlers

        private StoreContext lastHandler;

        #endregion

        #region Constructor

        internal AspectList(StoreContext keywordsID)
        {
            lastHandler = keywordsID;
        }

        #endregion
        #region MethodImplementations

        public override bool ToggleDialog(DiskSite keywordsID)
        {
            // A result equal to the QueueHelper.SearchFile sentinel means the element is not in
            // the table, and no rule is tried.
            int num = lastHandler.EnableEditor.SearchTreeNode(keywordsID.FormatTextFile.RegisterConfig().AttachView);
            if (num == QueueHelper.SearchFile(1506338))
            {
                return QueueHelper.SearchFile(1506342) != 0;
            }

            // One BuilderSettings instance fills all three resolver slots, each with null data, so
            // the previousLock, main and urlCollection arrays are all compared the same way.
            ConditionStream.BuilderSettings nodeVisitor = new ConditionStream.BuilderSettings();
            DialogConverter settings = new DialogConverter(nodeVisitor, null, nodeVisitor, null, nodeVisitor, null);

            if ((num < lastHandler.PrintTreeNode.Length ? 1 : 0) == QueueHelper.SearchFile(1506346))
            {
                return QueueHelper.SearchFile(1506350) != 0;
            }

            BuilderFactory[] array = lastHandler.PrintTreeNode[num];
            return FormatTextFile(array, keywordsID, settings);
        }

        /// <summary>
        /// Passes each rule to ResolvePane with ShowXmlFile as the main sequence, UpdateAssembly as
        /// the previousLock array, EditBuilder as urlCollection and OpenDialog as the nested
        /// records. The first rule whose result ends the loop wins, so array order is priority
        /// order.
        /// </summary>
        private bool FormatTextFile(BuilderFactory[] keywordsID, DiskSite windowAvailable, DialogConverter firstCategory)
        {
            for (int i = QueueHelper.SearchFile(1506354); i < keywordsID.Length; i += QueueHelper.SearchFile(1506366))
            {
                if (ResolvePane(windowAvailable, keywordsID[i].ShowXmlFile.Length, keywordsID[i].ShowXmlFile, QueueHelper.SearchFile(1506358), keywordsID[i].UpdateAssembly, keywordsID[i].UpdateAssembly.Length, keywordsID[i].EditBuilder, keywordsID[i].EditBuilder.Length, keywordsID[i].OpenDialog, firstCategory))
                {
                    return QueueHelper.SearchFile(1506362) != 0;
                }
            }

            return QueueHelper.SearchFile(1506370) != 0;
        }

        #endregion
    }

    /// <summary>
    /// Like AspectList, but it is gated by AttachMenuItem on the current element and matches
    /// through DomainInfo. The data objects SortDirectory, ChangeSelection and IncreaseStub supply
    /// the compared values.
    /// </summary>
    internal class BitmapOptions : DatabaseCollection
    {
        #region Handlers

        private AssemblyContext lastHandler;

        #endregion

        #region Constructor

        internal BitmapOptions(AssemblyContext keywordsID)
        {
            lastHandler = keywordsID;
        }

        #endregion
        #region MethodImplementations

        public override bool ToggleDialog(DiskSite keywordsID)
        {
            if ((lastHandler.AttachMenuItem(keywordsID.FormatTextFile.RegisterConfig().AttachView) ? 1 : 0) == QueueHelper.SearchFile(1506374))
            {
                return QueueHelper.SearchFile(1506378) != 0;
            }

            DatabaseCollection.DomainInfo nodeVisitor = new DatabaseCollection.DomainInfo();
            DialogConverter settings = new DialogConverter(nodeVisitor, lastHandler.SortDirectory, nodeVisitor, lastHandler.ChangeSelection, nodeVisitor, lastHandler.IncreaseStub);
            // The rule list is chosen by ChangeSelection's value for the current element, the same
            // table that backs the middle resolver slot of settings.
            int num = lastHandler.ChangeSelection.DetachIcon(keywordsID.FormatTextFile.RegisterConfig().AttachView);
            if ((num < lastHandler.UpdateView.Length ? 1 : 0) == QueueHelper.SearchFile(1506382))
            {
                return QueueHelper.SearchFile(1506386) != 0;
            }

            DockingPaneTree[] array = lastHandler.UpdateView[num];
            return FormatTextFile(array, keywordsID, settings);
        }

        /// <summary>
        /// Same rule walk as AspectList.FormatTextFile, over DockingPaneTree entries.
        /// </summary>
        private bool FormatTextFile(DockingPaneTree[] keywordsID, DiskSite windowAvailable, DialogConverter firstCategory)
        {
            for (int i = QueueHelper.SearchFile(1506390); i < keywordsID.Length; i += QueueHelper.SearchFile(1506402))
            {
                if (ResolvePane(windowAvailable, keywordsID[i].ShowXmlFile.Length, keywordsID[i].ShowXmlFile, QueueHelper.SearchFile(1506394), keywordsID[i].UpdateAssembly, keywordsID[i].UpdateAssembly.Length, keywordsID[i].EditBuilder, keywordsID[i].EditBuilder.Length, keywordsID[i].OpenDialog, firstCategory))
                {
                    return QueueHelper.SearchFile(1506398) != 0;
                }
            }

            return QueueHelper.SearchFile(1506406) != 0;
        }

        #endregion
    }

    /// <summary>
    /// Strategy for a single ReferenceConverter rule whose positions are arrays of BuilderDesigner.
    /// Each array is wrapped in a ComponentSerializer, and its index table stands in for the rule's
    /// sequence, so position i is tested by designer i.
    /// </summary>
    internal class FunctionConverter : DatabaseCollection
    {
        #region Handlers

        private ReferenceConverter lastHandler;

        #endregion

        #region Constructor

        internal FunctionConverter(ReferenceConverter keywordsID)
        {
            lastHandler = keywordsID;
        }

        #endregion
        #region VirtualMethodImplementations

        public override bool ToggleAssistant(MemorySerializer keywordsID)
        {
            DatabaseCollection.ComponentSerializer nodeVisitor = new DatabaseCollection.ComponentSerializer(lastHandler.TestResource);
            DialogConverter settings = new DialogConverter(new DatabaseCollection.ComponentSerializer(lastHandler.SelectGroup), null, nodeVisitor, null, new DatabaseCollection.ComponentSerializer(lastHandler.FreeForm), null);
            // The count is TestResource.Length less a QueueHelper.SearchFile value, to meet
            // CheckBookmark's requirement that DeployEditor equal the count plus one. Only the
            // lengths of SelectGroup and FreeForm are passed.
            return CheckBookmark(keywordsID, lastHandler.TestResource.Length - QueueHelper.SearchFile(1506410), nodeVisitor.RebuildToolbar, QueueHelper.SearchFile(1506414), lastHandler.SelectGroup.Length, lastHandler.FreeForm.Length, lastHandler.OpenDialog, settings);
        }

        public override bool ToggleDialog(DiskSite keywordsID)
        {
            if ((lastHandler.AttachMenuItem(keywordsID.FormatTextFile.RegisterConfig().AttachView) ? 1 : 0) == QueueHelper.SearchFile(1506418))
            {
                return QueueHelper.SearchFile(1506422) != 0;
            }

            DatabaseCollection.ComponentSerializer nodeVisitor = new DatabaseCollection.ComponentSerializer(lastHandler.TestResource);
            DatabaseCollection.ComponentSerializer nodeVisitor2 = new DatabaseCollection.ComponentSerializer(lastHandler.SelectGroup);
            DatabaseCollection.ComponentSerializer nodeVisitor3 = new DatabaseCollection.ComponentSerializer(lastHandler.FreeForm);
            // Resolvers go in the same order as the arrays they index in the ResolvePane call
            // below: SelectGroup first for the previousLock side, TestResource in the middle for
            // the main sequence, and FreeForm last for urlCollection.
            DialogConverter settings = new DialogConverter(nodeVisitor2, null, nodeVisitor, null, nodeVisitor3, null);
            return ResolvePane(keywordsID, lastHandler.TestResource.Length - QueueHelper.SearchFile(1506426), nodeVisitor.RebuildToolbar, QueueHelper.SearchFile(1506430), nodeVisitor2.RebuildToolbar, lastHandler.SelectGroup.Length, nodeVisitor3.RebuildToolbar, lastHandler.FreeForm.Length, lastHandler.OpenDialog, settings);
        }

        /// <summary>
        /// BuildFile, DeleteDomain and DeployEditor wrap TestResource, FreeForm and SelectGroup
        /// respectively, and each call builds a fresh serializer.
        /// </summary>
        protected override ConditionStream.SelectionResolver BuildFile()
        {
            return new DatabaseCollection.ComponentSerializer(lastHandler.TestResource);
        }

        protected override ConditionStream.SelectionResolver DeleteDomain()
        {
            return new DatabaseCollection.ComponentSerializer(lastHandler.FreeForm);
        }

        protected override ConditionStream.SelectionResolver DeployEditor()
        {
            return new DatabaseCollection.ComponentSerializer(lastHandler.SelectGroup);
        }

        #endregion
    }

    /// <summary>
    /// Dispatcher over a GroupSite that picks one of three matching forms from OrderControl. On a
    /// match it records the span and applies nested records through DatabaseCollection.JoinStub,
    /// using its own scratch array separate from DatabaseCollection's.
    /// </summary>
    internal class PluginTree : StoreManager
    {
        #region Handlers

        /// <summary>
        /// Scratch positions filled by ConditionStream.JoinStub in PublishReference and rewritten
        /// by DatabaseCollection.JoinStub straight after.
        /// </summary>
        protected int[] firstCategory = new int[QueueHelper.SearchFile(1506514)];

        private GroupSite lastHandler;

        #endregion

        #region Constructor

        internal PluginTree(GroupSite keywordsID)
        {
            lastHandler = keywordsID;
        }

        #endregion
        #region MethodImplementations

        public override bool ToggleDialog(DiskSite keywordsID)
        {
            // The casts go through object, so a GroupSite whose runtime type does not fit its
            // OrderControl throws InvalidCastException. Differences other than 0, 1 or 2 return a
            // fixed QueueHelper.SearchFile result without matching.
            switch (lastHandler.OrderControl - QueueHelper.SearchFile(1506434))
            {
                case 0:
                    return ListActivity(keywordsID, (XmlFileFactory)(object)lastHandler);

                case 1:
                    return AttachView(keywordsID, (FormToken)(object)lastHandler);

                case 2:
                    return SortEmulator(keywordsID, (TextFileAttribute)(object)lastHandler);

                default:
                    return QueueHelper.SearchFile(1506438) != 0;
            }
        }

        /// <summary>
        /// Value-keyed form: the element's index in EnableEditor picks the rule list, and only the
        /// middle slot of settings has a resolver.
        /// </summary>
        private bool ListActivity(DiskSite keywordsID, XmlFileFactory windowAvailable)
        {
            int num = windowAvailable.EnableEditor.SearchTreeNode(keywordsID.FormatTextFile.RegisterConfig().AttachView);
            if (num == QueueHelper.SearchFile(1506442))
            {
                return QueueHelper.SearchFile(1506446) != 0;
            }

            TemplateOptions[] array = windowAvailable.AllocateProcess[num];
            DialogConverter settings = new DialogConverter(null, null, new ConditionStream.BuilderSettings(), null, null, null);
            return FormatTextFile(array, keywordsID, settings);
        }

        private bool FormatTextFile(TemplateOptions[] keywordsID, DiskSite windowAvailable, DialogConverter firstCategory)
        {
            // result keeps its initial value unless a rule's PublishReference ends the loop early.
            bool result = QueueHelper.SearchFile(1506450) != 0;
            for (int i = QueueHelper.SearchFile(1506454); i < keywordsID.Length; i += QueueHelper.SearchFile(1506462))
            {
                if (DisableOutline(keywordsID[i], windowAvailable, firstCategory))
                {
                    return QueueHelper.SearchFile(1506458) != 0;
                }
            }

            return result;
        }

        private bool DisableOutline(TemplateOptions keywordsID, DiskSite windowAvailable, DialogConverter firstCategory)
        {
            return PublishReference(windowAvailable, keywordsID.ShowXmlFile.Length, keywordsID.ShowXmlFile, QueueHelper.SearchFile(1506466), keywordsID.OpenDialog, firstCategory);
        }

        /// <summary>
        /// Class-keyed form: after the AttachMenuItem gate, SplitProcess's value for the current
        /// element picks the rule list, and the same CommandInvoker is the data object for
        /// DomainInfo.
        /// </summary>
        private bool AttachView(DiskSite keywordsID, FormToken windowAvailable)
        {
            if ((lastHandler.AttachMenuItem(keywordsID.FormatTextFile.RegisterConfig().AttachView) ? 1 : 0) == QueueHelper.SearchFile(1506470))
            {
                return QueueHelper.SearchFile(1506474) != 0;
            }

            CommandInvoker commandReceiver = windowAvailable.SplitProcess;
            int num = commandReceiver.DetachIcon(keywordsID.FormatTextFile.RegisterConfig().AttachView);
            TemplateOptions[] array = windowAvailable.AllocateProcess[num];
            DialogConverter settings = new DialogConverter(null, null, new DatabaseCollection.DomainInfo(), commandReceiver, null, null);
            return FormatTextFile(array, keywordsID, settings);
        }

        /// <summary>
        /// Single-rule form over DisconnectToolbox: one entry's SearchTreeNode acts as the gate.
        /// The ComponentSerializer's index table serves both as the main sequence and as the middle
        /// slot's data object, which ComponentSerializer.SearchFile ignores.
        /// </summary>
        private bool SortEmulator(DiskSite keywordsID, TextFileAttribute windowAvailable)
        {
            int num = windowAvailable.DisconnectToolbox[QueueHelper.SearchFile(1506478)].SearchTreeNode(keywordsID.FormatTextFile.RegisterConfig().AttachView);
            if (num == QueueHelper.SearchFile(1506482))
            {
                return QueueHelper.SearchFile(1506486) != 0;
            }

            int[] attribute = windowAvailable.OpenDialog;
            DatabaseCollection.ComponentSerializer nodeVisitor = new DatabaseCollection.ComponentSerializer(windowAvailable.DisconnectToolbox);
            DialogConverter settings = new DialogConverter(null, null, nodeVisitor, nodeVisitor.RebuildToolbar, null, null);
            return PublishReference(keywordsID, windowAvailable.DisconnectToolbox.Length - QueueHelper.SearchFile(1506490), nodeVisitor.RebuildToolbar, QueueHelper.SearchFile(1506494), attribute, settings);
        }

        /// <summary>
        /// Match-and-apply with no side arrays. On success, the span from SelectResource to
        /// EntryCommand goes to SaveConnection and the nested records in previousLock are applied.
        /// On failure, the span up to whatever EntryCommand holds goes to QuoteCondition.
        /// </summary>
        private bool PublishReference(DiskSite keywordsID, int windowAvailable, int[] firstCategory, int lastHandler, int[] previousLock, DialogConverter uriSet)
        {
            int EntryCommand = QueueHelper.SearchFile(1506498);
            if (ConditionStream.JoinStub(keywordsID, windowAvailable, firstCategory, lastHandler, uriSet.DeployEditor, uriSet.LoadOutline, ref EntryCommand, this.firstCategory, null))
            {
                keywordsID.FormatTextFile.SaveConnection(keywordsID.FormatTextFile.SelectResource, EntryCommand);
                DatabaseCollection.JoinStub(keywordsID, windowAvailable + QueueHelper.SearchFile(1506502), this.firstCategory, previousLock, EntryCommand);
                return QueueHelper.SearchFile(1506506) != 0;
            }

            keywordsID.FormatTextFile.QuoteCondition(keywordsID.FormatTextFile.SelectResource, EntryCommand);
            return QueueHelper.SearchFile(1506510) != 0;
        }

        #endregion
    }

    /// <summary>
    /// Holds a ConditionProvider and derives a count from the lowest set bit of an int.
    /// </summary>
    internal class PcitureSite : StoreManager
    {
        #region Handlers

        private ConditionProvider lastHandler;

        #endregion

        #region Constructor

        internal PcitureSite(ConditionProvider keywordsID)
        {
            lastHandler = keywordsID;
        }

        #endregion
        #region MethodImplementations

        private int BatchBuildToolbar(int keywordsID)
        {
            int num = QueueHelper.SearchFile(1506574);
            // x & -x keeps only the lowest set bit in two's complement: 12 (binary 1100) becomes
            // 4, 0 stays 0, and int.MinValue stays itself.
            keywordsID &= -keywordsID;
            // Each test casts to uint, so a lone sign bit compares as a large value rather than a
            // negative one. Each mask that the isolated bit hits lowers num by its own
            // QueueHelper.SearchFile amount.
            if ((uint)keywordsID > (uint)QueueHelper.SearchFile(1506578))
            {
                num -= QueueHelper.SearchFile(1506582);
            }

            if ((uint)(keywordsID & QueueHelper.SearchFile(1506586)) > (uint)QueueHelper.SearchFile(1506590))
            {
                num -= QueueHelper.SearchFile(1506594);
            }

            if ((uint)(keywordsID & QueueHelper.SearchFile(1506598)) > (uint)QueueHelper.SearchFile(1506602))
            {
                num -= QueueHelper.SearchFile(1506606);
            }

            if ((uint)(keywordsID & QueueHelper.SearchFile(1506610)) > (uint)QueueHelper.SearchFile(1506614))
            {
                num -= QueueHelper.SearchFile(1506618);
            }

            if ((uint)(keywordsID & QueueHelper.SearchFile(1506622)) > (uint)QueueHelper.SearchFile(1506626))
            {
                num -= QueueHelper.SearchFile(1506630);
            }

            if ((uint)(keywordsID & QueueHelper.SearchFile(1506634)) > (uint)QueueHelper.SearchFile(1506638))
            {
                num -= QueueHelper.SearchFile(1506642);
            }

            return num;
        }

        #endregion
    }

    /// <summary>
    /// Strategy over a CommandResolver whose rules are EmulatorEditor entries. An element's index
    /// in EnableEditor picks the list, and the first entry that ends the loop wins.
    /// </summary>
    internal class QueueEventArgs : StoreManager
    {
        #region Handlers

        private CommandResolver lastHandler;

        #endregion

        #region Constructor

        internal QueueEventArgs(CommandResolver keywordsID)
        {
            lastHandler = keywordsID;
        }

        #endregion
        #region VirtualMethodImplementations

        public override bool ToggleAssistant(MemorySerializer keywordsID)
        {
            // Looks up BuildFile[DeleteDomain], the element at the sequence's own DeleteDomain
            // index, rather than the buffer's current element.
            int num = lastHandler.EnableEditor.SearchTreeNode(keywordsID.BuildFile[keywordsID.DeleteDomain]);
            if (num == QueueHelper.SearchFile(1506646))
            {
                return QueueHelper.SearchFile(1506650) != 0;
            }

            EmulatorEditor[] array = lastHandler.DisposeDrive[num];
            for (int i = QueueHelper.SearchFile(1506654); i < array.Length; i += QueueHelper.SearchFile(1506662))
            {
                if (BuildDevice(keywordsID, array[i]))
                {
                    return QueueHelper.SearchFile(1506658) != 0;
                }
            }

            return QueueHelper.SearchFile(1506666) != 0;
        }

        /// <summary>
        /// Compares raw values with no resolver. The length check requires DeployEditor to be
        /// UpdateNetwork.Length plus an offset, and element i of BuildFile is then paired with
        /// UpdateNetwork at i less a QueueHelper.SearchFile offset.
        /// </summary>
        private bool BuildDevice(MemorySerializer keywordsID, EmulatorEditor windowAvailable)
        {
            if ((keywordsID.DeployEditor == windowAvailable.UpdateNetwork.Length + QueueHelper.SearchFile(1506670) ? 1 : 0) == QueueHelper.SearchFile(1506674))
            {
                return QueueHelper.SearchFile(1506678) != 0;
            }

            for (int i = QueueHelper.SearchFile(1506682); i < keywordsID.DeployEditor; i += QueueHelper.SearchFile(1506698))
            {
                if ((keywordsID.BuildFile[i] == windowAvailable.UpdateNetwork[i - QueueHelper.SearchFile(1506686)] ? 1 : 0) == QueueHelper.SearchFile(1506690))
                {
                    return QueueHelper.SearchFile(1506694) != 0;
                }
            }

            return QueueHelper.SearchFile(1506702) != 0;
        }

        public override bool ToggleDialog(DiskSite keywordsID)
        {
            PcitureHelper controlInfo = keywordsID.FormatTextFile.RegisterConfig();
            int num = lastHandler.EnableEditor.SearchTreeNode(controlInfo.AttachView);
            // The not-found path and the no-rule path both return the same QueueHelper.SearchFile
            // result.
            if (num == QueueHelper.SearchFile(1506646))
            {
                return QueueHelper.SearchFile(1506718) != 0;
            }

            EmulatorEditor[] array = lastHandler.DisposeDrive[num];
            for (int i = QueueHelper.SearchFile(1506706); i < array.Length; i += QueueHelper.SearchFile(1506714))
            {
                if (IncreaseForm(keywordsID, array[i]))
                {
                    return QueueHelper.SearchFile(1506710) != 0;
                }
            }

            return QueueHelper.SearchFile(1506718) != 0;
        }

        /// <summary>
        /// An entry whose UpdateNetwork length equals a QueueHelper.SearchFile value is applied at
        /// once through GenerateView with ReduceProcess. Otherwise its values are matched by
        /// ConditionStream.JoinStub, which receives firstPropStore for positions and array for an
        /// extra value.
        /// </summary>
        private bool IncreaseForm(DiskSite keywordsID, EmulatorEditor windowAvailable)
        {
            if (windowAvailable.UpdateNetwork.Length == QueueHelper.SearchFile(1506722))
            {
                keywordsID.GenerateView(windowAvailable.ReduceProcess);
                return QueueHelper.SearchFile(1506726) != 0;
            }

            int[] array = new int[QueueHelper.SearchFile(1506730)];
            int EntryCommand = QueueHelper.SearchFile(1506734);
            int[] firstPropStore = new int[QueueHelper.SearchFile(1506738)];
            if ((ConditionStream.JoinStub(keywordsID, windowAvailable.UpdateNetwork.Length, windowAvailable.UpdateNetwork, QueueHelper.SearchFile(1506742), new ConditionStream.BuilderSettings(), null, ref EntryCommand, firstPropStore, array) ? 1 : 0) == QueueHelper.SearchFile(1506746))
            {
                keywordsID.FormatTextFile.QuoteCondition(keywordsID.FormatTextFile.SelectResource, EntryCommand);
                return QueueHelper.SearchFile(1506750) != 0;
            }

            // SaveComponent's result is kept in status, but the returned value does not depend on
            // it.
            bool status = SaveComponent(keywordsID, windowAvailable.UpdateNetwork.Length, firstPropStore, EntryCommand, windowAvailable.ReduceProcess, array[QueueHelper.SearchFile(1506754)]);
            return QueueHelper.SearchFile(1506758) != 0;
        }

        /// <summary>
        /// Merges a matched span into one entry. TestNetwork covers SelectResource to lastHandler,
        /// and flags read from the matched elements decide flag3.
        /// keywordsID.AllocateTemplate(previousLock, num) then applies the replacement, and while
        /// flag3 holds the elements between matched positions are reassigned through QuoteAssembly
        /// to destEntry, with offsets built from running SearchNode totals.
        /// </summary>
        private bool SaveComponent(DiskSite keywordsID, int windowAvailable, int[] firstCategory, int lastHandler, int previousLock, int uriSet)
        {
            GlyphBuffer controlStore = keywordsID.FormatTextFile;
            controlStore.TestNetwork(controlStore.SelectResource, lastHandler);
            bool flag = controlStore.NavigateAssembly[firstCategory[QueueHelper.SearchFile(1506762)]].JoinTextFile();
            bool flag2 = controlStore.NavigateAssembly[firstCategory[QueueHelper.SearchFile(1506766)]].DeleteEditor();
            // The first later matched element whose DeleteEditor result meets the comparison
            // resets both flags together and ends the scan.
            for (int i = QueueHelper.SearchFile(1506770); i < windowAvailable; i += QueueHelper.SearchFile(1506790))
            {
                if ((controlStore.NavigateAssembly[firstCategory[i + QueueHelper.SearchFile(1506774)]].DeleteEditor() ? 1 : 0) == QueueHelper.SearchFile(1506778))
                {
                    flag = QueueHelper.SearchFile(1506782) != 0;
                    flag2 = QueueHelper.SearchFile(1506786) != 0;
                    break;
                }
            }

            bool flag3 = (flag ? QueueHelper.SearchFile(1506798) : ((flag2 ? 1 : 0) == QueueHelper.SearchFile(1506794) ? 1 : 0)) != 0;
            PcitureHelper controlInfo = controlStore.RegisterConfig();
            int num = (flag3 ? QueueHelper.SearchFile(1506806) : QueueHelper.SearchFile(1506802));
            int destEntry = (flag3 ? controlStore.SaveConfig() & QueueHelper.SearchFile(1506814) : QueueHelper.SearchFile(1506810));
            int num2 = controlInfo.TestCondition();
            int num3 = controlInfo.SearchNode();
            // num4 is the running total of SearchNode values over the matched elements seen so
            // far, and num3 is the latest one.
            int num4 = num3;
            if (flag3)
            {
                controlInfo.ExitIcon(destEntry, uriSet);
                if (controlInfo.SelectResource() == QueueHelper.SearchFile(1506818))
                {
                    controlInfo.GenerateRegistry(QueueHelper.SearchFile(1506822));
                }
            }

            keywordsID.AllocateTemplate(previousLock, num);
            for (int j = QueueHelper.SearchFile(1506826); j < windowAvailable; j += QueueHelper.SearchFile(1506842))
            {
                controlInfo = controlStore.RegisterConfig();
                while (controlStore.SelectResource < firstCategory[j + QueueHelper.SearchFile(1506834)])
                {
                    if (flag3)
                    {
                        int num5 = controlInfo.DisposeDockingPane();
                        // A num5 equal to the QueueHelper.SearchFile value falls back to num3, the
                        // largest offset the Math.Min below allows.
                        if (num5 == QueueHelper.SearchFile(1506830))
                        {
                            num5 = num3;
                        }

                        // With num4 5 and num3 2, a num5 of 1 gives 4, and a num5 of 7 is capped
                        // to 2 and gives 5, so the offset never passes the current element's own
                        // count.
                        int destEntry2 = num4 - num3 + System.Math.Min(num5, num3);
                        controlInfo.QuoteAssembly(destEntry, destEntry2);
                    }

                    controlStore.QuoteAssembly();
                    controlInfo = controlStore.RegisterConfig();
                }

                num2 = controlInfo.TestCondition();
                num3 = controlInfo.SearchNode();
                num4 += num3;
                GlyphBuffer num6 = controlStore;
                // After the elements in between have been passed, SelectResource steps past the
                // matched element itself by a QueueHelper.SearchFile amount.
                int selectResource = controlStore.SelectResource;
                num6.SelectResource = selectResource + QueueHelper.SearchFile(1506838);
            }

            // Elements after the span are walked with the same reassignment. The walk ends when
            // the comparison of TestCondition with num2, or the value of DisposeDockingPane, hits
            // its stop case.
            if ((flag2 ? QueueHelper.SearchFile(1506850) : ((uint)num2 > (uint)QueueHelper.SearchFile(1506846) ? 1 : 0)) != 0)
            {
                for (int k = controlStore.SelectResource; k < controlStore.UncheckTextFile; k += QueueHelper.SearchFile(1506862))
                {
                    if ((num2 == controlStore.NavigateAssembly[k].TestCondition() ? 1 : 0) == QueueHelper.SearchFile(1506854))
                    {
                        break;
                    }

                    int num7 = controlStore.NavigateAssembly[k].DisposeDockingPane();
                    if (num7 == QueueHelper.SearchFile(1506858))
                    {
                        break;
                    }

                    int destEntry3 = num4 - num3 + System.Math.Min(num7, num3);
                    controlStore.NavigateAssembly[k].QuoteAssembly(destEntry, destEntry3);
                }
            }

            return QueueHelper.SearchFile(1506866) != 0;
        }

        #endregion
    }

    /// <summary>
    /// Strategy over a ConnectionTree whose per-element entries are int arrays. The array length
    /// chooses between GenerateView with its first value, LoadDeployment, or emitting every value
    /// through AttachProcess.
    /// </summary>
    internal class DiskEditor : StoreManager
    {
        #region Handlers

        private ConnectionTree lastHandler;

        #endregion

        #region Constructor

        internal DiskEditor(ConnectionTree keywordsID)
        {
            lastHandler = keywordsID;
        }

        #endregion
        #region MethodImplementations

        public override bool ToggleDialog(DiskSite keywordsID)
        {
            int num = lastHandler.EnableEditor.SearchTreeNode(keywordsID.FormatTextFile.RegisterConfig().AttachView);
            if (num == QueueHelper.SearchFile(1506882))
            {
                return QueueHelper.SearchFile(1506886) != 0;
            }

            return NavigateAssembly(keywordsID, lastHandler.TestDatabase[num]);
        }

        private bool NavigateAssembly(DiskSite keywordsID, int[] windowAvailable)
        {
            int num = windowAvailable.Length;
            if (num == QueueHelper.SearchFile(1506890))
            {
                keywordsID.GenerateView(windowAvailable[QueueHelper.SearchFile(1506894)]);
                return QueueHelper.SearchFile(1506898) != 0;
            }

            if (num == QueueHelper.SearchFile(1506902))
            {
                keywordsID.FormatTextFile.LoadDeployment();
                return QueueHelper.SearchFile(1506906) != 0;
            }

            // num2 and num3 are read once from the current element before the loop, so every
            // AttachProcess call gets the same num2.
            int num2 = (keywordsID.FormatTextFile.RegisterConfig().JoinEmulator() ? QueueHelper.SearchFile(1506914) : QueueHelper.SearchFile(1506910));
            int num3 = keywordsID.FormatTextFile.RegisterConfig().TestCondition();
            for (int i = QueueHelper.SearchFile(1506918); i < num; i += QueueHelper.SearchFile(1506926))
            {
                // When num3 matches, each value's index i is first given to ConnectAction on the
                // current element, which is fetched again through RegisterConfig on every pass.
                if (num3 == QueueHelper.SearchFile(1506922))
                {
                    keywordsID.FormatTextFile.RegisterConfig().ConnectAction(i);
                }

                keywordsID.AttachProcess(windowAvailable[i], num2);
            }

            // EditMenu runs once, after all values have been emitted.
            keywordsID.FormatTextFile.EditMenu();
            return QueueHelper.SearchFile(1506930) != 0;
        }

        #endregion
    }
}
