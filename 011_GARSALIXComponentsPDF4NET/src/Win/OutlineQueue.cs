/*
 * Builds, merges and decodes tables of ActivatorEditor entries for a segment read from a byte
 * array. CheckOutline reads the header: a flag word, optional parameter bytes and two four-byte
 * counts. Through PrintPlugin, DetachDeployment and ViewSelection it gathers the tables of
 * referred segments whose low six type bits are zero into one input table. It then calls
 * QuoteDirectory and stores the exported table it returns in the segment's firstColor, where later
 * segments that refer to this one pick it up. QuoteDirectory decodes new entries grouped under a
 * running height, using either shared CommandEditor contexts or SolutionEditor table reads, chosen
 * by flag bit 0. It then selects exported entries by alternating run lengths, and new entries may
 * refer back to input entries or to earlier new ones.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// OutlineQueue.
    /// </summary>
    internal class OutlineQueue
    {
        /// <summary>条目数量.</summary>
        internal int pathDisposed;

        /// <summary>条目数组.</summary>
        internal ActivatorEditor[] dataHeader;

        /// <summary>
        /// 对象初始化
        /// </summary>
        public OutlineQueue()
        {
        }

        /// <summary>
        /// 创建指定数量条目的表.
        /// </summary>
        internal static OutlineQueue DetachIcon(BitmapSettings pathDisposed, int dataHeader)
        {
            // Every slot starts null and is filled later by index, so a slot read before it is
            // filled yields null.
            OutlineQueue viewSelection = new OutlineQueue();
            viewSelection.dataHeader = new ActivatorEditor[dataHeader];
            viewSelection.pathDisposed = dataHeader;
            return viewSelection;
        }

        /// <summary>
        /// 获取指定索引的条目.
        /// </summary>
        internal static ActivatorEditor CloneFile(OutlineQueue pathDisposed, uint dataHeader)
        {
            // A missing table gives null instead of an exception; the index itself is cast to int
            // without a range check, so a value at or past the count throws from the array access.
            if (pathDisposed == null)
            {
                return null;
            }

            return pathDisposed.dataHeader[(int)dataHeader];
        }

        /// <summary>
        /// 返回引用表的数量.
        /// </summary>
        internal static int PrintPlugin(BitmapSettings pathDisposed, PaneInfo dataHeader)
        {
            int appearancesCount;
            PaneInfo annotationForm = null;
            int uriHeader = 0;
            // Walks the referred segment numbers in variableHeader up to the count in
            // childWrapper.
            for (appearancesCount = 0;
                appearancesCount < dataHeader.childWrapper;
                appearancesCount++)
            {
                annotationForm = PaneInfo.CheckOutline(pathDisposed, dataHeader.variableHeader[appearancesCount]);
                // Only segments whose low six type bits are zero are counted; a null lookup result
                // is skipped rather than treated as an error.
                if (annotationForm != null && (annotationForm.dataHeader & 63) == 0)
                {
                    uriHeader++;
                }
            }

            return uriHeader;
        }

        /// <summary>
        /// 返回所有引用表.
        /// </summary>
        internal static OutlineQueue[] DetachDeployment(BitmapSettings pathDisposed, PaneInfo dataHeader)
        {
            int appearancesCount;
            PaneInfo annotationForm = null;
            // The array is sized by a first pass through PrintPlugin, so the loop below must apply
            // exactly the same filter, or count++ would overrun the array or leave null slots.
            OutlineQueue[] uriHeader = new OutlineQueue[PrintPlugin(pathDisposed, dataHeader)];
            int count = 0;
            for (appearancesCount = 0;
                appearancesCount < dataHeader.childWrapper;
                appearancesCount++)
            {
                annotationForm = PaneInfo.CheckOutline(pathDisposed, dataHeader.variableHeader[appearancesCount]);
                if (annotationForm != null && (annotationForm.dataHeader & 63) == 0)
                {
                    // firstColor holds the table that CheckOutline stored for that segment after
                    // decoding it, so referred segments must be decoded before a segment that
                    // refers to them.
                    uriHeader[count++] = (OutlineQueue)annotationForm.firstColor;
                }
            }

            return uriHeader;
        }

        /// <summary>
        /// 合并表格
        /// </summary>
        internal static OutlineQueue ViewSelection(BitmapSettings pathDisposed, int dataHeader, OutlineQueue[] uriHeader)
        {
            int array, i, w, sum;
            OutlineQueue fontEnabled = null;
            sum = 0;
            // Totals the entry counts of the first dataHeader tables; for example, tables of 2 and
            // 3 entries give sum 5.
            for (array = 0;
                array < dataHeader;
                array++)
            {
                sum += uriHeader[array].pathDisposed;
            }

            fontEnabled = DetachIcon(pathDisposed, sum);
            if (fontEnabled != null)
            {
                w = 0;
                for (array = 0;
                    array < dataHeader;
                    array++)
                {
                    // w keeps running across tables, so entries keep their order: with tables of 2
                    // and 3, the second table lands in slots 2 to 4.
                    for (i = 0;
                        i < uriHeader[array].pathDisposed;
                        i++)
                    {
                        fontEnabled.dataHeader[w++] = uriHeader[array].dataHeader[i];
                    }
                }
            }

            return fontEnabled;
        }

        /// <summary>
        /// 解码新条目并返回导出的表.
        /// </summary>
        internal static OutlineQueue QuoteDirectory(BitmapSettings pathDisposed, PaneInfo dataHeader, ProcessStream uriHeader,
            byte[] fontEnabled, int childWrapper, int variableHeader, byte[] firstColor, byte[] syncObjectEnabled)
        {
            OutlineQueue nameHeader, currentHandler;
            int lastMessage, array, skipValues;
            uint dataSize;
            uint index;
            int branchLoop, handlerDisposed;
            uint resultQueue;
            uint[] nextTimer = null;
            int valueArray = 0;
            byte[] propStoreDisposed = null;
            TemplateTree handlerSet = null;
            StubSettings firstValues = null;
            FunctionDictionary outputCount = null;
            CommandEditor filterMap = null;
            CommandEditor lastCancel = null;
            CommandEditor messageHeader = null;
            CommandEditor requestState = null;
            PartitionManager handlerHandle = null;
            CommandEditor currentHandler2 = null;
            CommandEditor handlerDisposed2 = null;
            int lastTargets = 0;
            OutlineQueue[] wrapperCache = null;
            int dataStoreDisposed = 1;
            StubCollection categoryInstance = null;

            lastMessage = 0;
            dataSize = 0u;
            propStoreDisposed = fontEnabled;
            // uriHeader.pathDisposed is header flag bit 0; when it is clear, a single coder state
            // and separate CommandEditor contexts are used, one context per decoded quantity.
            if (!uriHeader.pathDisposed)
            {
                // The one state built from the data and start offset is shared by every
                // VectorDesigner.ExitWindow call below, so the order of these calls must match the
                // data.
                outputCount = ToolboxInvoker.DetachIcon(propStoreDisposed, childWrapper);
                filterMap = new CommandEditor();
                lastCancel = new CommandEditor();
                messageHeader = new CommandEditor();
                requestState = new CommandEditor();
                if (uriHeader.dataHeader)
                {
                    // codeCount is the input entry count plus the new entry count; the empty loop
                    // finds the smallest valueArray with 2^valueArray at least codeCount, so 5
                    // gives 3 and 1 gives 0.
                    int codeCount = (int)(uriHeader.uriHeader + (long)(ulong)uriHeader.childWrapper);
                    for (valueArray = 0;
                        (1 << valueArray) < codeCount;
                        valueArray++)
                    { }
                    handlerHandle = GroupEventArgs.ExitWindow(valueArray);
                    currentHandler2 = new CommandEditor();
                    handlerDisposed2 = new CommandEditor();
                }
            }
            else
            {
                // When bit 0 is set, entries are read through SolutionEditor from a reader at the
                // same start offset, and firstValues is the fixed table used later for both
                // reference offsets.
                handlerSet = SolutionEditor.CheckEmulator(propStoreDisposed, childWrapper);
                firstValues = SolutionEditor.PublishAspect(SolutionEditor.sessionHeader);
                if (!uriHeader.dataHeader)
                {
                    // One width per new entry is kept here when refinement is off, because those
                    // entries are decoded later as one combined block per height group.
                    nextTimer = new uint[(int)uriHeader.childWrapper];
                }
                else
                {
                    int codeCount = (int)(uriHeader.uriHeader + (long)(ulong)uriHeader.childWrapper);
                    for (valueArray = 0;
                        (1 << valueArray) < codeCount;
                        valueArray++)
                    { }
                }
            }
            // nameHeader receives the new entries in decoding order; its slot dataSize is filled
            // as each entry is produced.
            nameHeader = DetachIcon(pathDisposed, (int)uriHeader.childWrapper);

            while (dataSize < uriHeader.childWrapper)
            {
                skipValues = 0;
                handlerDisposed = 0;
                if (uriHeader.pathDisposed)
                {
                    // Each outer pass begins a height group by reading a height change; the two
                    // paths fill the same variables, skipValues and lastTargets, by different
                    // calls.
                    skipValues = SolutionEditor.SearchPath(handlerSet, uriHeader.firstColor, ref lastTargets);
                }
                else
                {
                    lastTargets = VectorDesigner.ExitWindow(filterMap, outputCount, ref skipValues);
                }

                lastMessage += skipValues;
                array = 0;
                branchLoop = 0;
                resultQueue = dataSize;
                // The running height may not go negative; a negative value makes the whole decode
                // return null.
                if (lastMessage < 0)
                {
                    return null;
                }

                // The inner loop reads a width change per entry until lastTargets is 1, which
                // closes the height group without creating an entry.
                for (; dataSize <= uriHeader.childWrapper; dataSize++)
                {
                    if (uriHeader.pathDisposed)
                    {
                        handlerDisposed = SolutionEditor.SearchPath(handlerSet, uriHeader.syncObjectEnabled, ref lastTargets);
                    }
                    else
                    {
                        lastTargets = VectorDesigner.ExitWindow(lastCancel, outputCount, ref handlerDisposed);
                    }

                    if (lastTargets == 1)
                    {
                        break;
                    }

                    // Reaching the declared new count without that closing value means the data
                    // holds more entries than the header allows, so decoding fails.
                    if (dataSize >= uriHeader.childWrapper)
                    {
                        return null;
                    }

                    // array is the running width inside the group, and branchLoop sums those
                    // widths, giving the total width of the combined block used when bit 0 is set.
                    array += handlerDisposed;
                    branchLoop += array;
                    if (array < 0)
                    {
                        return null;
                    }

                    // Entries are decoded one by one unless bit 0 is set and refinement is off; in
                    // that case only widths are recorded here and the pixels come from the block
                    // decoded after the group.
                    if (!uriHeader.pathDisposed || uriHeader.dataHeader)
                    {
                        if (!uriHeader.dataHeader)
                        {
                            OutlineService widgetAnnotation = new OutlineService();
                            widgetAnnotation.pathDisposed = false;
                            widgetAnnotation.dataHeader = uriHeader.wrapperCache;
                            widgetAnnotation.uriHeader = false;
                            widgetAnnotation.fontEnabled = false;
                            // Template 0 copies 8 parameter bytes and other templates copy 2, the
                            // same counts CheckOutline read into timerInitialized.
                            int copyLength = (uriHeader.wrapperCache == 0) ? 8 : 2;
                            System.Buffer.BlockCopy(uriHeader.timerInitialized, 0, widgetAnnotation.childWrapper, 0, copyLength);
                            // The entry is created from the current width and height, then filled
                            // by ResourceConverter.ReplaceProject using the coder state and the
                            // firstColor buffer.
                            ActivatorEditor annotationForm = ActivatorEditor.PrintPlugin(pathDisposed, array, lastMessage);
                            lastTargets = ResourceConverter.ReplaceProject(pathDisposed, dataHeader, widgetAnnotation, outputCount, annotationForm, firstColor);
                            nameHeader.dataHeader[(int)dataSize] = annotationForm;
                        }
                        else
                        {
                            uint refinementCount = 0u;
                            if (uriHeader.pathDisposed)
                            {
                                refinementCount = (uint)SolutionEditor.SearchPath(handlerSet, uriHeader.nameHeader, ref lastTargets);
                            }
                            else
                            {
                                int decodedCount = (int)refinementCount;
                                lastTargets = VectorDesigner.ExitWindow(requestState, outputCount, ref decodedCount);
                                refinementCount = (uint)decodedCount;
                            }

                            // The count of entries combined into this one must be positive and
                            // read without a nonzero status; otherwise decoding stops with null.
                            if (lastTargets != 0 || (int)refinementCount <= 0)
                            {
                                return null;
                            }

                            // A count above one builds the entry from several existing entries
                            // through EmulatorType.ExitWindow; a count of one refines a single
                            // entry with an offset.
                            if (refinementCount > 1u)
                            {
                                if (categoryInstance == null)
                                {
                                    // Built once on first use: one table holding all input entries
                                    // followed by room for every new entry, so later combinations
                                    // can refer to new entries decoded earlier.
                                    wrapperCache = new OutlineQueue[dataStoreDisposed];
                                    wrapperCache[0] = DetachIcon(pathDisposed, (int)(uriHeader.uriHeader + (long)(ulong)uriHeader.childWrapper));
                                    if (wrapperCache[0] == null)
                                    {
                                        return null;
                                    }

                                    wrapperCache[0].pathDisposed = (int)(uriHeader.uriHeader + (long)(ulong)uriHeader.childWrapper);
                                    for (handlerDisposed = 0;
                                        handlerDisposed < uriHeader.uriHeader;
                                        handlerDisposed++)
                                    {
                                        wrapperCache[0].dataHeader[handlerDisposed] = uriHeader.fontEnabled.dataHeader[handlerDisposed];
                                    }

                                    // The settings object is also built once and reused for every
                                    // combined entry; only syncObjectEnabled changes per entry,
                                    // below.
                                    categoryInstance = new StubCollection();
                                    if (!uriHeader.pathDisposed)
                                    {
                                        categoryInstance.outputAvailable = new CommandEditor();
                                        categoryInstance.handlerInitialized = new CommandEditor();
                                        categoryInstance.currentQuery = new CommandEditor();
                                        categoryInstance.lastMessage = new CommandEditor();
                                        // Same bit count as before, computed again for the
                                        // contexts owned by categoryInstance.
                                        for (valueArray = 0;
                                            (1 << valueArray) < (int)(uriHeader.uriHeader + (long)(ulong)uriHeader.childWrapper);
                                            valueArray++)
                                        { }

                                        categoryInstance.propStoreDisposed = GroupEventArgs.ExitWindow(valueArray);
                                        categoryInstance.nodeEnabled = new CommandEditor();
                                        categoryInstance.firstValues = new CommandEditor();
                                        categoryInstance.handlerSet = new CommandEditor();
                                        categoryInstance.outputCount = new CommandEditor();
                                        categoryInstance.filterMap = new CommandEditor();
                                    }
                                    else
                                    {
                                        categoryInstance.wrapperCache = SolutionEditor.PublishAspect(SolutionEditor.timerInitialized);
                                        categoryInstance.timerInitialized = SolutionEditor.PublishAspect(SolutionEditor.currentHandler);
                                        categoryInstance.childAddress = SolutionEditor.PublishAspect(SolutionEditor.lastMessage);
                                        categoryInstance.handlerHandle = SolutionEditor.PublishAspect(SolutionEditor.sessionHeader);
                                        categoryInstance.lastCancel = SolutionEditor.PublishAspect(SolutionEditor.sessionHeader);
                                        categoryInstance.currentHandler = SolutionEditor.PublishAspect(SolutionEditor.sessionHeader);
                                        categoryInstance.handlerDisposed = SolutionEditor.PublishAspect(SolutionEditor.sessionHeader);
                                    }

                                    categoryInstance.pathDisposed = uriHeader.pathDisposed;
                                    categoryInstance.dataHeader = true;
                                    categoryInstance.nameHeader = 1;
                                    categoryInstance.uriHeader = false;
                                    categoryInstance.fontEnabled = MenuItemManager.pathDisposed;
                                    categoryInstance.childWrapper = false;
                                    categoryInstance.variableHeader = OutlineTable.dataHeader;
                                    categoryInstance.firstColor = 0;
                                    categoryInstance.categoryInstance = uriHeader.childAddress;
                                }

                                // The combined-entry count read above is passed to
                                // EmulatorType.ExitWindow through this field.
                                categoryInstance.syncObjectEnabled = refinementCount;
                                ActivatorEditor aggregateBitmap = ActivatorEditor.PrintPlugin(pathDisposed, array, lastMessage);
                                if (aggregateBitmap == null)
                                {
                                    return null;
                                }

                                EmulatorType.ExitWindow(pathDisposed, dataHeader, categoryInstance, wrapperCache, dataStoreDisposed, aggregateBitmap, fontEnabled, childWrapper,
                                     variableHeader, syncObjectEnabled, outputCount, null);
                                nameHeader.dataHeader[(int)dataSize] = aggregateBitmap;
                                // Mirrors the new entry into the combined table at input count
                                // plus dataSize, so the next combined entry can use it.
                                wrapperCache[0].dataHeader[uriHeader.uriHeader + (long)(ulong)dataSize] = nameHeader.dataHeader[(int)dataSize];
                            }
                            else
                            {
                                TreeNode refinementRegion = new TreeNode();
                                index = 0u;
                                int referenceDx = 0;
                                int referenceDy = 0;
                                // Indices below inputCount name input entries; higher ones name
                                // new entries already decoded.
                                int inputCount = uriHeader.uriHeader;
                                if (uriHeader.pathDisposed)
                                {
                                    // With bit 0 set, the index is read with valueArray bits, then
                                    // the two reference offsets through firstValues; otherwise
                                    // each has its own context.
                                    index = (uint)SolutionEditor.ResolveComponent(handlerSet, valueArray);
                                    referenceDx = SolutionEditor.SearchPath(handlerSet, firstValues, ref lastTargets);
                                    referenceDy = SolutionEditor.SearchPath(handlerSet, firstValues, ref lastTargets);
                                }
                                else
                                {
                                    int decodedIndex = (int)index;
                                    lastTargets = GroupEventArgs.PrintReference(handlerHandle, outputCount, ref decodedIndex);
                                    index = (uint)decodedIndex;
                                    lastTargets = VectorDesigner.ExitWindow(currentHandler2, outputCount, ref referenceDx);
                                    lastTargets = VectorDesigner.ExitWindow(handlerDisposed2, outputCount, ref referenceDy);
                                }

                                // The index must point at an input entry or a new entry decoded
                                // earlier: with 3 inputs and dataSize 2, indices 0 to 4 are valid,
                                // and 5 fails.
                                if ((long)(ulong)index >= inputCount + (long)(ulong)dataSize)
                                {
                                    return null;
                                }

                                ActivatorEditor refinedBitmap = ActivatorEditor.PrintPlugin(pathDisposed, array, lastMessage);
                                refinementRegion.pathDisposed = uriHeader.childAddress;
                                // For the same case, index 3 maps to nameHeader.dataHeader[0], the
                                // first new entry.
                                refinementRegion.dataHeader = (long)(ulong)index < inputCount ? uriHeader.fontEnabled.dataHeader[(int)index] : nameHeader.dataHeader[(long)(ulong)index - inputCount];
                                refinementRegion.uriHeader = referenceDx;
                                refinementRegion.fontEnabled = referenceDy;
                                refinementRegion.childWrapper = false;
                                // The four refinement parameter bytes read by CheckOutline are
                                // passed on; the entry is then filled by
                                // VectorCollection.PrintPlugin.
                                System.Buffer.BlockCopy(uriHeader.handlerHandle, 0, refinementRegion.variableHeader, 0, 4);
                                VectorCollection.PrintPlugin(pathDisposed, dataHeader, refinementRegion, outputCount, refinedBitmap, syncObjectEnabled);
                                nameHeader.dataHeader[(int)dataSize] = refinedBitmap;
                            }
                        }
                    }

                    // Stores the current running width for this entry, which later sets how wide a
                    // slice it takes from the combined block.
                    if (uriHeader.pathDisposed && (!uriHeader.dataHeader))
                    {
                        nextTimer[(int)dataSize] = (uint)array;
                    }
                }

                if (uriHeader.pathDisposed && (!uriHeader.dataHeader))
                {
                    // After the group, the byte size of the combined block is read; a nonzero
                    // status or a negative size fails.
                    int bitmapSize = SolutionEditor.SearchPath(handlerSet, uriHeader.nextTimer, ref lastTargets);
                    if (lastTargets != 0 || bitmapSize < 0)
                    {
                        return null;
                    }

                    SolutionEditor.SearchQueue(handlerSet);
                    // The combined block uses the group's total width and the current height.
                    ActivatorEditor collectiveBitmap = ActivatorEditor.PrintPlugin(pathDisposed, branchLoop, lastMessage);
                    if (collectiveBitmap == null)
                    {
                        return null;
                    }

                    // A size of 0 means the rows are stored raw: each row takes ceil(width/8)
                    // bytes, so width 13 gives 1 + 1 = 2 bytes.
                    if (bitmapSize == 0)
                    {
                        byte[] sourceData = fontEnabled;
                        int sourceOffset = SolutionEditor.IncreaseVector(handlerSet);
                        int rowBytes = (collectiveBitmap.pathDisposed >> 3) + (((collectiveBitmap.pathDisposed & 7) == 0) ? (0) : (1));
                        byte[] targetData = collectiveBitmap.fontEnabled;
                        int targetOffset = 0;
                        // bitmapSize is set to the bytes copied so that the FreeSelection call
                        // below gets the size of the raw data.
                        bitmapSize = collectiveBitmap.dataHeader * rowBytes;
                        for (int row = 0;
                            row < collectiveBitmap.dataHeader;
                            row++)
                        {
                            System.Buffer.BlockCopy(sourceData, sourceOffset, targetData, targetOffset, rowBytes);
                            // The target advances by the block's own row stride while the source
                            // advances by the packed row size, since the two may differ.
                            targetOffset += collectiveBitmap.uriHeader;
                            sourceOffset += rowBytes;
                        }
                    }
                    else
                    {
                        // A nonzero size is decoded through ViewContext.ViewBookmark with the flag
                        // set to true, reading bitmapSize bytes from the reader's current offset.
                        OutlineService collectiveRegion = new OutlineService();
                        collectiveRegion.pathDisposed = true;
                        lastTargets = ViewContext.ViewBookmark(pathDisposed, dataHeader, collectiveRegion,
                             fontEnabled, SolutionEditor.IncreaseVector(handlerSet), bitmapSize, collectiveBitmap);
                        if (lastTargets != 0)
                        {
                            return null;
                        }
                    }

                    SolutionEditor.FreeSelection(handlerSet, bitmapSize);
                    int columnOffset = 0;
                    // Cuts the block into the group's entries from left to right, starting at
                    // resultQueue, the first entry of this group; with widths 4 and 6 the copies
                    // use offsets 0 and -4.
                    for (
                        int symbol = (int)resultQueue;
                        symbol < (long)(ulong)dataSize;
                        symbol++)
                    {
                        ActivatorEditor symbolBitmap = ActivatorEditor.PrintPlugin(pathDisposed, (int)nextTimer[symbol], lastMessage);
                        ActivatorEditor.QuoteDirectory(pathDisposed, symbolBitmap, collectiveBitmap, -columnOffset, 0, MenuItemManager.childWrapper);
                        columnOffset += (int)nextTimer[symbol];
                        nameHeader.dataHeader[symbol] = symbolBitmap;
                    }
                }
            }

            if (categoryInstance != null)
            {
                categoryInstance = null;
            }

            // The exported table is sized by the exported count from the header.
            currentHandler = DetachIcon(pathDisposed, (int)uriHeader.variableHeader);
            int symbolIndex = 0;
            int exportedCount = 0;
            // Exported entries are numbered over input entries first, then new ones.
            int inputSymbolCount = uriHeader.fontEnabled != null ? uriHeader.fontEnabled.pathDisposed : 0;
            int runLength = 0;
            bool isHeader = false;
            while (exportedCount < (long)(ulong)uriHeader.variableHeader)
            {
                if (uriHeader.pathDisposed)
                {
                    // With bit 0 set, no run lengths are read: the first run is empty and the
                    // second covers the whole exported count, so the first variableHeader entries
                    // in that numbering are exported.
                    runLength = isHeader ? (int)uriHeader.variableHeader : 0;
                }
                else
                {
                    lastTargets = VectorDesigner.ExitWindow(messageHeader, outputCount, ref runLength);
                }

                // An exported run may not exceed the number of exports still missing.
                if (isHeader && (runLength > (long)(ulong)uriHeader.variableHeader - exportedCount))
                {
                    return null;
                }

                // A run may not be negative or step past the total of input plus new entries.
                if (runLength < 0 || symbolIndex + (long)runLength > inputSymbolCount + (long)(ulong)uriHeader.childWrapper)
                {
                    return null;
                }

                for (int run = 0;
                    run < runLength;
                    run++)
                {
                    if (isHeader)
                    {
                        currentHandler.dataHeader[exportedCount++] = symbolIndex < inputSymbolCount ? uriHeader.fontEnabled.dataHeader[symbolIndex] : nameHeader.dataHeader[symbolIndex - inputSymbolCount];
                    }

                    symbolIndex++;
                }

                // Runs alternate between skipped and exported, starting with a skipped run.
                isHeader = !isHeader;
            }

            return currentHandler;
        }

        /// <summary>
        /// Reads the segment header and decodes its entries.
        /// </summary>
        internal static int CheckOutline(BitmapSettings pathDisposed, PaneInfo dataHeader, byte[] uriHeader, int fontEnabled)
        {
            ProcessStream nameHeader = new ProcessStream();
            ushort handlerDisposedValue;
            int childAddressValue;
            int offset = fontEnabled;
            byte[] fontEnabled2 = null;
            byte[] timerInitialized = null;
            // Counts the custom tables used so far; each use takes the next one, so they are taken
            // in the order the flags below ask for them.
            int scavengerIndex = 0;
            ClientSet currentHandler = null;

            // Fewer than 10 data bytes cannot hold the 2-byte flag word and the two 4-byte counts.
            if (dataHeader.fontEnabled < 10u)
            {
                return -1;
            }

            // Bit 0 selects the table-read path, bit 1 turns on refinement, bits 10-11 give the
            // template and bit 12 the refinement template.
            handlerDisposedValue = (ushort)(ActivityTable.DetachIcon(uriHeader, fontEnabled));
            nameHeader.pathDisposed = ((handlerDisposedValue & 1) != 0);
            nameHeader.dataHeader = ((handlerDisposedValue >> 1 & 1) != 0);
            nameHeader.wrapperCache = (handlerDisposedValue >> 10 & 3);
            nameHeader.childAddress = (handlerDisposedValue >> 12 & 1) != 0;

            nameHeader.firstColor = null;
            nameHeader.syncObjectEnabled = null;
            nameHeader.nextTimer = null;
            nameHeader.nameHeader = null;
            if (nameHeader.pathDisposed)
            {
                // Bits 2-3 choose the table for height changes: 0 and 1 pick fixed tables, 3 takes
                // the next custom table, and 2 is rejected.
                switch ((handlerDisposedValue & 12) >> 2)
                {
                    case 0:
                        nameHeader.firstColor = SolutionEditor.PublishAspect(SolutionEditor.syncObjectEnabled);
                        break;
                    case 1:
                        nameHeader.firstColor = SolutionEditor.PublishAspect(SolutionEditor.nameHeader);
                        break;
                    case 3:
                        currentHandler = SolutionEditor.BuildServer(pathDisposed, dataHeader, scavengerIndex);
                        if (currentHandler == null)
                        {
                            return -1;
                        }

                        nameHeader.firstColor = SolutionEditor.PublishAspect(currentHandler);
                        scavengerIndex++;
                        break;
                    default:
                        return -1;
                }

                // Bits 4-5 choose the table for width changes in the same way.
                switch ((handlerDisposedValue & 48) >> 4)
                {
                    case 0:
                        nameHeader.syncObjectEnabled = SolutionEditor.PublishAspect(SolutionEditor.fontEnabled);
                        break;
                    case 1:
                        nameHeader.syncObjectEnabled = SolutionEditor.PublishAspect(SolutionEditor.variableHeader);
                        break;
                    case 3:
                        currentHandler = SolutionEditor.BuildServer(pathDisposed, dataHeader, scavengerIndex);
                        if (currentHandler == null)
                        {
                            return -1;
                        }

                        nameHeader.syncObjectEnabled = SolutionEditor.PublishAspect(currentHandler);
                        scavengerIndex++;
                        break;
                    default:
                        return -1;
                }

                // Bit 6 picks a custom table for combined-block sizes; otherwise a fixed one is
                // used.
                if ((handlerDisposedValue & 64) != 0)
                {
                    currentHandler = SolutionEditor.BuildServer(pathDisposed, dataHeader, scavengerIndex);
                    if (currentHandler == null)
                    {
                        return -1;
                    }

                    nameHeader.nextTimer = SolutionEditor.PublishAspect(currentHandler);
                    scavengerIndex++;
                }
                else
                {
                    nameHeader.nextTimer = SolutionEditor.PublishAspect(SolutionEditor.dataHeader);
                }

                // Bit 7 does the same for the combined-entry count.
                if ((handlerDisposedValue & 128) != 0)
                {
                    currentHandler = SolutionEditor.BuildServer(pathDisposed, dataHeader, scavengerIndex);
                    if (currentHandler == null)
                    {
                        return -1;
                    }

                    nameHeader.nameHeader = SolutionEditor.PublishAspect(currentHandler);
                    scavengerIndex++;
                }
                else
                {
                    nameHeader.nameHeader = SolutionEditor.PublishAspect(SolutionEditor.dataHeader);
                }
            }

            // Parameter bytes after the flag word: none with bit 0 set, 8 for template 0, and 2
            // otherwise.
            childAddressValue = (nameHeader.pathDisposed ? (0) : ((nameHeader.wrapperCache == 0) ? (8) : (2)));
            System.Buffer.BlockCopy(uriHeader, fontEnabled + 2, nameHeader.timerInitialized, 0, childAddressValue);
            offset = fontEnabled + 2 + childAddressValue;
            // Four refinement parameter bytes follow only when refinement is on and the refinement
            // template bit is clear; otherwise the buffer is zeroed.
            if (nameHeader.dataHeader && (!nameHeader.childAddress))
            {
                // Bounds checks compare bytes used since the start offset against the segment data
                // length.
                if (offset - fontEnabled + 4 > (long)(ulong)dataHeader.fontEnabled)
                {
                    return -1;
                }

                System.Buffer.BlockCopy(uriHeader, offset, nameHeader.handlerHandle, 0, 4);
                offset += 4;
            }
            else
            {
                System.Array.Clear(nameHeader.handlerHandle, 0, 4);
            }

            if (offset - fontEnabled + 8 > (long)(ulong)dataHeader.fontEnabled)
            {
                return -1;
            }

            // Exported count first, then new count, each read as four bytes.
            nameHeader.variableHeader = (uint)ActivityTable.PrintReference(uriHeader, offset);
            nameHeader.childWrapper = (uint)ActivityTable.PrintReference(uriHeader, offset + 4);
            offset += 8;
            // Referred tables are merged only when there is at least one; otherwise the input
            // table stays null and its count is 0.
            int num = PrintPlugin(pathDisposed, dataHeader);
            OutlineQueue[] array = null;
            nameHeader.fontEnabled = null;
            if (num > 0)
            {
                array = DetachDeployment(pathDisposed, dataHeader);
                nameHeader.fontEnabled = ViewSelection(pathDisposed, num, array);
            }

            if (nameHeader.fontEnabled != null)
            {
                nameHeader.uriHeader = nameHeader.fontEnabled.pathDisposed;
            }
            else
            {
                nameHeader.uriHeader = 0;
            }

            // Only the non-table path gets buffers: 65536, 8192 or 1024 bytes by template, plus
            // 8192 or 1024 bytes by refinement template when refinement is on.
            if (!nameHeader.pathDisposed)
            {
                fontEnabled2 = new byte[(nameHeader.wrapperCache == 0) ? (65536) : ((nameHeader.wrapperCache == 1) ? (8192) : (1024))];
                if (nameHeader.dataHeader)
                {
                    timerInitialized = new byte[(nameHeader.childAddress ? (1024) : (8192))];
                }
            }
            // The length passed is what remains of the segment data after the header, so decoding
            // cannot count the header bytes again.
            dataHeader.firstColor = QuoteDirectory(pathDisposed, dataHeader, nameHeader, uriHeader, offset, (int)((long)(ulong)dataHeader.fontEnabled - (offset - fontEnabled)), fontEnabled2, timerInitialized);
            // Returns 0 on success and -1 on any failure, including a null result from
            // QuoteDirectory.
            if (dataHeader.firstColor == null)
            {
                return -1;
            }

            return 0;
        }
    }
}
