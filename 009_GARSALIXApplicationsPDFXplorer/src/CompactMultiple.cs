/*
 * Builds multi-level lookup tables from arrays of per-symbol lengths, computes a two-sum running
 * checksum over bytes, and loads, transforms and re-streams byte data. PaneSet.ClearPage and
 * SortToolbar reset a shared work area with PrepareWorkArea and then call BuildTable, which writes
 * fixed-size entries into a caller-supplied tables array and reports a status. When a build fails
 * they put a message on the LineOptions result. CheckMenuItem instead hands out the prebuilt
 * static arrays. MemoryInfo reads a whole stream, runs it through ActionResolver and
 * FunctionHelper, and XORs the output bytes into a target stream. StubList configures a
 * DriveDesigner and feeds an input stream chunk by chunk into an ActionCollection wrapped around
 * the output stream.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    using System.ComponentModel;
    using System.Security.Cryptography;

    /// <summary>
    /// Holds reusable scratch arrays between builds, so one instance must not run two builds at
    /// once. Every entry point calls PrepareWorkArea before BuildTable, and BuildTable reads and
    /// writes these arrays without checking them.
    /// </summary>
    internal sealed class PaneSet
    {
        const int packageSet = 1440;
        const int sliderInvoker = 0;
        const int captionLength = 1;
        const int handlerDialog = 2;
        const int remindError = -1;
        const int pageStream = -2;
        const int nodeReason = -3;
        const int titleCache = -4;
        const int buildCount = -5;
        const int widthCount = -6;
        internal const int syncObjectEnabled = 9;
        internal const int activeCancel = 5;
        /// <summary>
        /// Prebuilt tables filled once by the static constructor. CheckMenuItem hands out
        /// outputHandle and captionToken, SortToolbar passes messageMap and valuesCount to its
        /// first build, and it passes queryHeader and propStoreAvailable to its second.
        /// </summary>
        internal static readonly int[] outputHandle;
        internal static readonly int[] captionToken;
        internal static readonly int[] messageMap;
        internal static readonly int[] valuesCount;
        internal static readonly int[] queryHeader;
        internal static readonly int[] propStoreAvailable;
        internal const int currentColor = 15;
        /// <summary>
        /// Scratch state for BuildTable. activeLog is the running count of used table slots,
        /// namesToken receives the symbol indices sorted by length, activeUserData tallies symbols
        /// per length, and valuesCache is the entry being assembled. lastReason keeps each level's
        /// table start and userDataPosition holds offsets, later the per-level index marks. All
        /// stay null until PrepareWorkArea first runs.
        /// </summary>
        internal int[] activeLog = null;
        internal int[] namesToken = null;
        internal int[] activeUserData = null;
        internal int[] valuesCache = null;
        internal int[] lastReason = null;
        internal int[] userDataPosition = null;

        /// <summary>
        /// Each array is allocated from a looked-up size before GenerateLine fills it, so every
        /// allocation must stay ahead of its fill call.
        /// </summary>
        static PaneSet()
        {
            outputHandle = new int[FileStream.ProcessOutline(1616065)];
            FileStream.GenerateLine(outputHandle, 1616069);
            captionToken = new int[FileStream.ProcessOutline(1622215)];
            FileStream.GenerateLine(captionToken, 1622219);
            messageMap = new int[FileStream.ProcessOutline(1622605)];
            FileStream.GenerateLine(messageMap, 1622609);
            valuesCount = new int[FileStream.ProcessOutline(1622734)];
            FileStream.GenerateLine(valuesCount, 1622738);
            queryHeader = new int[FileStream.ProcessOutline(1622863)];
            FileStream.GenerateLine(queryHeader, 1622867);
            propStoreAvailable = new int[FileStream.ProcessOutline(1622988)];
            FileStream.GenerateLine(propStoreAvailable, 1622992);
        }

        /// <summary>
        /// Builds lookup tables for count entries of codes starting at offset, treating each value
        /// as a length. Values below simpleCount are stored directly. Larger ones are mapped
        /// through baseValues and extraBits at value minus simpleCount. The root table's start goes
        /// to tableStart and its bit width to bitCount, and used[...] is advanced by every table
        /// allocated from tables. The return is a looked-up status chosen on early exit,
        /// over-subscription, lack of space, or at the end by whether the lengths were complete.
        /// </summary>
        private int BuildTable(int[] codes, int offset, int count, int simpleCount, int[] baseValues, int[] extraBits, int[] tableStart, int[] bitCount, int[] tables, int[] used, int[] values)
        {
            int remaining, fill, maxLength, level, index, temp, length, tableBits, mask;
            // Tally pass: every entry adds to the counter for its length in activeUserData, and
            // position and index are stepped until index reaches the looked-up bound.
            int position = FileStream.ProcessOutline(1615345);
            index = count;
            do
            {
                activeUserData[codes[offset + position]] += FileStream.ProcessOutline(1615349);
                position += FileStream.ProcessOutline(1615353);
                index -= FileStream.ProcessOutline(1615357);
            }
            while ((uint)index > (uint)FileStream.ProcessOutline(1615361));

            // If one tally bucket holds all count entries, there is nothing to decode. A fixed
            // start and width are written and the method returns before any table is built.
            if (activeUserData[FileStream.ProcessOutline(1615365)] == count)
            {
                tableStart[FileStream.ProcessOutline(1615369)] = FileStream.ProcessOutline(1615373);
                bitCount[FileStream.ProcessOutline(1615377)] = FileStream.ProcessOutline(1615381);
                return FileStream.ProcessOutline(1615385);
            }

            // tableBits starts from the caller's requested width. It is raised to at least the
            // shortest used length here and capped at the longest one below, so a root table is
            // never wider than needed.
            tableBits = bitCount[FileStream.ProcessOutline(1615389)];
            temp = FileStream.ProcessOutline(1615393);
            for (; (temp > FileStream.ProcessOutline(1615405) ? 1 : 0) == FileStream.ProcessOutline(1615409); temp += FileStream.ProcessOutline(1615401))
                if ((uint)activeUserData[temp] > (uint)FileStream.ProcessOutline(1615397))
                    break;
            length = temp;
            if (tableBits < temp)
                tableBits = temp;
            // Scans downward from a looked-up top for the longest length that has any entries;
            // that becomes maxLength.
            index = FileStream.ProcessOutline(1615413);
            for (; (uint)index > (uint)FileStream.ProcessOutline(1615425); index -= FileStream.ProcessOutline(1615421))
            {
                if ((uint)activeUserData[index] > (uint)FileStream.ProcessOutline(1615417))
                    break;
            }

            maxLength = index;
            if (tableBits > index)
                tableBits = index;
            bitCount[FileStream.ProcessOutline(1615429)] = tableBits;
            int tableIndex, bitsBefore, cursor;
            // dummyCodes counts the unused code space. It starts shifted by the shortest length,
            // loses each length's tally, and is shifted again per step. Going negative means more
            // codes were requested than fit, and the method returns the over-subscription status.
            int dummyCodes = FileStream.ProcessOutline(1615433) << (temp & FileStream.ProcessOutline(1615437));
            for (; temp < index; temp += FileStream.ProcessOutline(1615449), dummyCodes = dummyCodes << FileStream.ProcessOutline(1615453))
            {
                if ((dummyCodes = dummyCodes - activeUserData[temp]) < FileStream.ProcessOutline(1615441))
                {
                    return FileStream.ProcessOutline(1615445);
                }
            }

            if ((dummyCodes = dummyCodes - activeUserData[index]) < FileStream.ProcessOutline(1615457))
                return FileStream.ProcessOutline(1615461);

            // The leftover space is added to the longest length's tally, so later loops see a
            // complete set and fill the gaps with invalid entries.
            activeUserData[index] += dummyCodes;
            // Turns the tallies into starting offsets for each length. Starting from s, tallies 1,
            // 1 and 2 give starts s, s+1 and s+2, so the two longest entries land in slots s+2 and
            // s+3.
            userDataPosition[FileStream.ProcessOutline(1615465)] = temp = FileStream.ProcessOutline(1615469);
            position = FileStream.ProcessOutline(1615473);
            cursor = FileStream.ProcessOutline(1615477);
            while ((uint)(index = index - FileStream.ProcessOutline(1615489)) > (uint)FileStream.ProcessOutline(1615493))
            {
                userDataPosition[cursor] = temp = temp + activeUserData[position];
                cursor += FileStream.ProcessOutline(1615481);
                position += FileStream.ProcessOutline(1615485);
            }

            // Writes every entry's index into values at its length's next free slot and bumps that
            // slot. values ends up sorted by length, and entries of the same length keep their
            // original order.
            index = FileStream.ProcessOutline(1615497);
            position = FileStream.ProcessOutline(1615501);
            do
            {
                if ((uint)(temp = codes[offset + position]) > (uint)FileStream.ProcessOutline(1615505))
                {
                    int slot = userDataPosition[temp];
                    userDataPosition[temp] = slot + FileStream.ProcessOutline(1615509);
                    values[slot] = index;
                }
                position += FileStream.ProcessOutline(1615513);
                index += FileStream.ProcessOutline(1615517);
            }
            while (index < count);

            // After distribution the last offset equals the number of placed values; count is
            // reused for that, and any position at or beyond it marks an invalid entry.
            count = userDataPosition[maxLength];
            userDataPosition[FileStream.ProcessOutline(1615521)] = index = FileStream.ProcessOutline(1615525);
            position = FileStream.ProcessOutline(1615529);
            level = FileStream.ProcessOutline(1615533);
            // bitsBefore starts one table width below zero, so the first pass of the inner while
            // opens the root table at level start.
            bitsBefore = -tableBits;
            lastReason[FileStream.ProcessOutline(1615537)] = FileStream.ProcessOutline(1615541);
            tableIndex = FileStream.ProcessOutline(1615545);
            int entries = FileStream.ProcessOutline(1615549);
            // Walks the lengths from shortest to longest, handling each code of the current length
            // in turn; remaining counts down that length's tally.
            for (; (length > maxLength ? 1 : 0) == FileStream.ProcessOutline(1615801); length += FileStream.ProcessOutline(1615797))
            {
                remaining = activeUserData[length];
                while (true)
                {
                    int previous = remaining;
                    remaining = previous - FileStream.ProcessOutline(1615789);
                    if ((uint)previous <= (uint)FileStream.ProcessOutline(1615793))
                        break;

                    // Opens one more table level whenever the current length is too long for the
                    // bits covered so far. Each new level covers up to tableBits further bits but
                    // is capped at what maxLength still needs.
                    while (length > bitsBefore + tableBits)
                    {
                        level += FileStream.ProcessOutline(1615553);
                        bitsBefore += tableBits;
                        entries = maxLength - bitsBefore;
                        entries = entries > tableBits ? tableBits : entries;
                        // fill starts as the slot count for this length's bits and is shrunk by
                        // the codes that will occupy it. The loop then grows the sub-table one bit
                        // at a time while longer lengths cannot fill the doubled space, so the
                        // sub-table stays as small as possible.
                        fill = FileStream.ProcessOutline(1615557) << ((temp = length - bitsBefore) & FileStream.ProcessOutline(1615561));
                        if (fill > remaining + FileStream.ProcessOutline(1615565))
                        {
                            fill -= remaining + FileStream.ProcessOutline(1615569);
                            cursor = length;
                            if (temp < entries)
                            {
                                while ((temp = temp + FileStream.ProcessOutline(1615585)) < entries)
                                {
                                    if (((fill = fill << FileStream.ProcessOutline(1615573)) > activeUserData[cursor = cursor + FileStream.ProcessOutline(1615577)] ? 1 : 0) == FileStream.ProcessOutline(1615581))
                                    {
                                        break;
                                    }
                                    fill -= activeUserData[cursor];
                                }
                            }
                        }

                        // The sub-table needs entries slots from the shared tables array. If used
                        // plus entries would pass the looked-up limit, the method stops with the
                        // out-of-space status before writing anything.
                        entries = FileStream.ProcessOutline(1615589) << (temp & FileStream.ProcessOutline(1615593));
                        if (used[FileStream.ProcessOutline(1615597)] + entries > FileStream.ProcessOutline(1615601))
                        {
                            return FileStream.ProcessOutline(1615605);
                        }
                        // Records the new table's start for this level and reserves its slots. A
                        // nested level also gets a link entry written into its parent at the slot
                        // selected by index's high bits; the root level only reports its start
                        // through tableStart.
                        lastReason[level] = tableIndex = used[FileStream.ProcessOutline(1615609)];
                        used[FileStream.ProcessOutline(1615613)] += entries;
                        if ((uint)level > (uint)FileStream.ProcessOutline(1615617))
                        {
                            userDataPosition[level] = index;
                            valuesCache[FileStream.ProcessOutline(1615621)] = (sbyte)temp;
                            valuesCache[FileStream.ProcessOutline(1615625)] = (sbyte)tableBits;
                            temp = AspectEventArgs.DisconnectBookmark(index, bitsBefore - tableBits);
                            valuesCache[FileStream.ProcessOutline(1615629)] = tableIndex - lastReason[level - FileStream.ProcessOutline(1615633)] - temp;
                            Array.Copy(valuesCache, FileStream.ProcessOutline(1615637), tables, (lastReason[level - FileStream.ProcessOutline(1615641)] + temp) * FileStream.ProcessOutline(1615645), FileStream.ProcessOutline(1615649));
                        }
                        else
                        {
                            tableStart[FileStream.ProcessOutline(1615653)] = tableIndex;
                        }
                    }

                    // Builds the entry for the current code: its bit count relative to this level
                    // and then a kind and value. Positions past the placed values get an invalid
                    // marker, simple values are stored as-is, and others take their extra bits and
                    // base value from the caller's arrays.
                    valuesCache[FileStream.ProcessOutline(1615657)] = (sbyte)(length - bitsBefore);
                    if ((position < count ? 1 : 0) == FileStream.ProcessOutline(1615661))
                    {
                        valuesCache[FileStream.ProcessOutline(1615665)] = FileStream.ProcessOutline(1615669);
                    }
                    else if (values[position] < simpleCount)
                    {
                        valuesCache[FileStream.ProcessOutline(1615673)] = (sbyte)(values[position] < FileStream.ProcessOutline(1615677) ? FileStream.ProcessOutline(1615685) : FileStream.ProcessOutline(1615681));
                        valuesCache[FileStream.ProcessOutline(1615689)] = values[position];
                        position += FileStream.ProcessOutline(1615693);
                    }
                    else
                    {
                        valuesCache[FileStream.ProcessOutline(1615697)] = (sbyte)(extraBits[values[position] - simpleCount] + FileStream.ProcessOutline(1615701) + FileStream.ProcessOutline(1615705));
                        valuesCache[FileStream.ProcessOutline(1615709)] = baseValues[values[position] - simpleCount];
                        position += FileStream.ProcessOutline(1615713);
                    }

                    // Codes shorter than the table width match several slots, so the entry is
                    // copied every fill slots. For example, with fill 4 and 16 entries starting at
                    // 1 it is written at 1, 5, 9 and 13.
                    fill = FileStream.ProcessOutline(1615717) << ((length - bitsBefore) & FileStream.ProcessOutline(1615721));
                    temp = AspectEventArgs.DisconnectBookmark(index, bitsBefore);
                    for (; temp < entries; temp += fill)
                    {
                        Array.Copy(valuesCache, FileStream.ProcessOutline(1615725), tables, (tableIndex + temp) * FileStream.ProcessOutline(1615729), FileStream.ProcessOutline(1615733));
                    }

                    // Advances index for the next code of the same or greater length. Each set bit
                    // of index that temp reaches is cleared, and the first clear bit is then
                    // flipped, so the carry runs in the direction DisconnectBookmark moves temp.
                    temp = FileStream.ProcessOutline(1615737) << ((length - FileStream.ProcessOutline(1615741)) & FileStream.ProcessOutline(1615745));
                    for (; (uint)(index & temp) > (uint)FileStream.ProcessOutline(1615753); temp = AspectEventArgs.DisconnectBookmark(temp, FileStream.ProcessOutline(1615749)))
                    {
                        index ^= temp;
                    }

                    index ^= temp;
                    // After advancing, any level whose recorded index prefix no longer matches is
                    // finished. Levels are popped and bitsBefore is lowered until the prefix
                    // matches again.
                    mask = (FileStream.ProcessOutline(1615757) << (bitsBefore & FileStream.ProcessOutline(1615761))) - FileStream.ProcessOutline(1615765);
                    while (((index & mask) == userDataPosition[level] ? 1 : 0) == FileStream.ProcessOutline(1615785))
                    {
                        level -= FileStream.ProcessOutline(1615769);
                        bitsBefore -= tableBits;
                        mask = (FileStream.ProcessOutline(1615773) << (bitsBefore & FileStream.ProcessOutline(1615777))) - FileStream.ProcessOutline(1615781);
                    }
                }
            }

            // With no unused code space left, or with maxLength at the looked-up value, the normal
            // status is returned; otherwise the incomplete-set status is returned.
            return !(dummyCodes == 0 || maxLength == FileStream.ProcessOutline(1615805)) ? FileStream.ProcessOutline(1615813) : FileStream.ProcessOutline(1615809);
        }

        /// <summary>
        /// Builds a single table from codes with no base or extra arrays, so every value is stored
        /// directly. One failure status gets a looked-up message; another, or a zero-width result,
        /// gets a different message and has its status replaced.
        /// </summary>
        internal int ClearPage(int[] codes, int[] bitCount, int[] tableStart, int[] tables, LineOptions result)
        {
            PrepareWorkArea(FileStream.ProcessOutline(1615817));
            // The used-slot counter must be reset before building; PrepareWorkArea leaves
            // activeLog as it was once allocated.
            activeLog[FileStream.ProcessOutline(1615821)] = FileStream.ProcessOutline(1615825);
            int status = BuildTable(codes, FileStream.ProcessOutline(1615829), FileStream.ProcessOutline(1615833), FileStream.ProcessOutline(1615837), null, null, tableStart, bitCount, tables, activeLog, namesToken);
            if (status == FileStream.ProcessOutline(1615841))
            {
                result.managerID = DeploymentProvider.FindCondition(448256);
            }
            else if ((byte)(status == FileStream.ProcessOutline(1615845) ? FileStream.ProcessOutline(1615857) : bitCount[FileStream.ProcessOutline(1615849)] == FileStream.ProcessOutline(1615853) ? 1 : 0) != 0)
            {
                result.managerID = DeploymentProvider.FindCondition(448283);
                status = FileStream.ProcessOutline(1615861);
            }
            return status;
        }

        /// <summary>
        /// Builds two tables from one codes array: the first literalCount entries, then
        /// distanceCount entries starting at offset literalCount. They get different base and extra
        /// arrays, and each failure status is turned into its own message on result.
        /// </summary>
        internal int SortToolbar(int literalCount, int distanceCount, int[] codes, int[] literalBits, int[] distanceBits, int[] literalTable, int[] distanceTable, int[] tables, LineOptions result)
        {
            PrepareWorkArea(FileStream.ProcessOutline(1615865));
            // activeLog is reset only here, so the second build continues from the first build's
            // slot count and places its tables after the first table in tables.
            activeLog[FileStream.ProcessOutline(1615869)] = FileStream.ProcessOutline(1615873);
            int status = BuildTable(codes, FileStream.ProcessOutline(1615877), literalCount, FileStream.ProcessOutline(1615881), messageMap, valuesCount, literalTable, literalBits, tables, activeLog, namesToken);
            // The first build fails on any nonzero status or a zero root width; specific statuses
            // get messages, and one is rewritten before returning.
            if ((byte)(status != 0 ? FileStream.ProcessOutline(1615893) : literalBits[FileStream.ProcessOutline(1615885)] == FileStream.ProcessOutline(1615889) ? 1 : 0) != 0)
            {
                if (status == FileStream.ProcessOutline(1615897))
                {
                    result.managerID = DeploymentProvider.FindCondition(448314);
                }
                else if ((status == FileStream.ProcessOutline(1615901) ? 1 : 0) == FileStream.ProcessOutline(1615905))
                {
                    result.managerID = DeploymentProvider.FindCondition(448373);
                    status = FileStream.ProcessOutline(1615909);
                }
                return status;
            }

            PrepareWorkArea(FileStream.ProcessOutline(1615913));
            status = BuildTable(codes, literalCount, distanceCount, FileStream.ProcessOutline(1615917), queryHeader, propStoreAvailable, distanceTable, distanceBits, tables, activeLog, namesToken);
            // The second build fails on a nonzero status. A zero root width also fails, but only
            // when literalCount is above a looked-up bound. Three statuses get separate messages,
            // and two of them are rewritten.
            if ((byte)(status != 0 ? FileStream.ProcessOutline(1615933) : distanceBits[FileStream.ProcessOutline(1615921)] != 0 ? FileStream.ProcessOutline(1615929) : literalCount > FileStream.ProcessOutline(1615925) ? 1 : 0) != 0)
            {
                if (status == FileStream.ProcessOutline(1615937))
                {
                    result.managerID = DeploymentProvider.FindCondition(448432);
                }
                else if (status == FileStream.ProcessOutline(1615941))
                {
                    result.managerID = DeploymentProvider.FindCondition(448479);
                    status = FileStream.ProcessOutline(1615945);
                }
                else if ((status == FileStream.ProcessOutline(1615949) ? 1 : 0) == FileStream.ProcessOutline(1615953))
                {
                    result.managerID = DeploymentProvider.FindCondition(448526);
                    status = FileStream.ProcessOutline(1615957);
                }
                return status;
            }
            return FileStream.ProcessOutline(1615961);
        }

        /// <summary>
        /// Fills in fixed root widths and the two static tables without building anything; result
        /// is not touched.
        /// </summary>
        internal static int CheckMenuItem(int[] literalBits, int[] distanceBits, int[][] literalTable, int[][] distanceTable, LineOptions result)
        {
            literalBits[FileStream.ProcessOutline(1615965)] = FileStream.ProcessOutline(1615969);
            distanceBits[FileStream.ProcessOutline(1615973)] = FileStream.ProcessOutline(1615977);
            literalTable[FileStream.ProcessOutline(1615981)] = outputHandle;
            distanceTable[FileStream.ProcessOutline(1615985)] = captionToken;
            return FileStream.ProcessOutline(1615989);
        }

        /// <summary>
        /// Allocates every scratch array on first use. Later calls keep the arrays and only grow
        /// namesToken when size exceeds it, so namesToken may be longer than size. Only its first
        /// size elements and fixed prefixes of the others are cleared, and the valuesCache slots
        /// are reset to set values.
        /// </summary>
        private void PrepareWorkArea(int size)
        {
            if (activeLog == null)
            {
                activeLog = new int[FileStream.ProcessOutline(1615993)];
                namesToken = new int[size];
                activeUserData = new int[FileStream.ProcessOutline(1615997)];
                valuesCache = new int[FileStream.ProcessOutline(1616001)];
                lastReason = new int[FileStream.ProcessOutline(1616005)];
                userDataPosition = new int[FileStream.ProcessOutline(1616009)];
            }
            else
            {
                if (namesToken.Length < size)
                {
                    namesToken = new int[size];
                }
                Array.Clear(namesToken, FileStream.ProcessOutline(1616013), size);
                Array.Clear(activeUserData, FileStream.ProcessOutline(1616017), FileStream.ProcessOutline(1616021));
                valuesCache[FileStream.ProcessOutline(1616025)] = FileStream.ProcessOutline(1616029);
                valuesCache[FileStream.ProcessOutline(1616033)] = FileStream.ProcessOutline(1616037);
                valuesCache[FileStream.ProcessOutline(1616041)] = FileStream.ProcessOutline(1616045);
                Array.Clear(lastReason, FileStream.ProcessOutline(1616049), FileStream.ProcessOutline(1616053));
                Array.Clear(userDataPosition, FileStream.ProcessOutline(1616057), FileStream.ProcessOutline(1616061));
            }
        }
    }

    /// <summary>
    /// Exception type carrying an optional message; nothing in this document throws it.
    /// </summary>
    internal class TextFileInvoker : System.Exception
    {
        internal TextFileInvoker() { }
        internal TextFileInvoker(string message) : base(message) { }
    }

    /// <summary>
    /// Immutable bundle of a short[] table, an extra-bits array, a base and two counts, with three
    /// shared static instances. The third instance has no short[] table.
    /// </summary>
    internal sealed class PackageSet
    {
        internal static readonly short[] wrapperSet;
        internal static readonly short[] colorInitialized;
        internal static readonly PackageSet childCaption;
        internal static readonly PackageSet idInstance;
        internal static readonly PackageSet currentCategory;
        internal short[] containerHandle;
        internal int[] outputInitialized;
        internal int rootName;
        internal int managerID;
        internal int propStoreCount;

        private PackageSet(short[] tree, int[] extraBits, int extraBase, int elementCount, int maxLength)
        {
            containerHandle = tree;
            outputInitialized = extraBits;
            rootName = extraBase;
            managerID = elementCount;
            propStoreCount = maxLength;
        }

        static PackageSet()
        {
            wrapperSet = new short[FileStream.ProcessOutline(1625046)];
            FileStream.GenerateLine(wrapperSet, 1625050);
            colorInitialized = new short[FileStream.ProcessOutline(1626204)];
            FileStream.GenerateLine(colorInitialized, 1626208);
            // Its arguments come from ToolboxType and ConditionDictionary statics, so those must
            // be initialised when this static constructor runs.
            childCaption = new PackageSet(wrapperSet, ToolboxType.colorInitialized, ConditionDictionary.idInstance + FileStream.ProcessOutline(1626329), ConditionDictionary.containerHandle, ConditionDictionary.wrapperSet);
            idInstance = new PackageSet(colorInitialized, ToolboxType.childCaption, FileStream.ProcessOutline(1626333), ConditionDictionary.childCaption, ConditionDictionary.wrapperSet);
            currentCategory = new PackageSet(null, ToolboxType.idInstance, FileStream.ProcessOutline(1626337), ConditionDictionary.colorInitialized, ConditionDictionary.outputInitialized);
        }
    }

    internal sealed class PageToken
    {
        private static readonly uint modulus = (uint)FileStream.ProcessOutline(1626457);
        private static readonly int blockSize = FileStream.ProcessOutline(1626461);

        /// <summary>
        /// Computes a checksum of length bytes of data from offset, continuing from value, whose
        /// two halves seed the sums s1 and s2. Each byte adds to s1, and s1 is then added to s2.
        /// With seed sums a and b, bytes 1 and 2 give s1 = a+3 and s2 = b+2a+4. Null data returns a
        /// looked-up value instead of reading.
        /// </summary>
        internal static uint ProcessOutline(uint value, byte[] data, int offset, int length)
        {
            if (data == null) return (uint)FileStream.ProcessOutline(1626341);
            uint s1 = value & (uint)FileStream.ProcessOutline(1626345);
            uint s2 = value >> FileStream.ProcessOutline(1626349) & (uint)FileStream.ProcessOutline(1626353);

            while (length > FileStream.ProcessOutline(1626449))
            {
                // Input is processed in blocks of at most blockSize bytes. Both sums are reduced
                // modulo modulus once per block rather than per byte, so blockSize bounds how far
                // they grow between reductions.
                int n = length < blockSize ? length : blockSize;
                length -= n;
                // Unrolled inner loop handling several bytes per pass. The do-while after it
                // consumes the bytes left in the block one at a time.
                while ((n < FileStream.ProcessOutline(1626425) ? 1 : 0) == FileStream.ProcessOutline(1626429))
                {
                    s1 += data[offset];
                    offset += FileStream.ProcessOutline(1626357);
                    s2 += s1;
                    s1 += data[offset];
                    offset += FileStream.ProcessOutline(1626361);
                    s2 += s1;
                    s1 += data[offset];
                    offset += FileStream.ProcessOutline(1626365);
                    s2 += s1;
                    s1 += data[offset];
                    offset += FileStream.ProcessOutline(1626369);
                    s2 += s1;
                    s1 += data[offset];
                    offset += FileStream.ProcessOutline(1626373);
                    s2 += s1;
                    s1 += data[offset];
                    offset += FileStream.ProcessOutline(1626377);
                    s2 += s1;
                    s1 += data[offset];
                    offset += FileStream.ProcessOutline(1626381);
                    s2 += s1;
                    s1 += data[offset];
                    offset += FileStream.ProcessOutline(1626385);
                    s2 += s1;
                    s1 += data[offset];
                    offset += FileStream.ProcessOutline(1626389);
                    s2 += s1;
                    s1 += data[offset];
                    offset += FileStream.ProcessOutline(1626393);
                    s2 += s1;
                    s1 += data[offset];
                    offset += FileStream.ProcessOutline(1626397);
                    s2 += s1;
                    s1 += data[offset];
                    offset += FileStream.ProcessOutline(1626401);
                    s2 += s1;
                    s1 += data[offset];
                    offset += FileStream.ProcessOutline(1626405);
                    s2 += s1;
                    s1 += data[offset];
                    offset += FileStream.ProcessOutline(1626409);
                    s2 += s1;
                    s1 += data[offset];
                    offset += FileStream.ProcessOutline(1626413);
                    s2 += s1;
                    s1 += data[offset];
                    offset += FileStream.ProcessOutline(1626417);
                    s2 += s1;
                    n -= FileStream.ProcessOutline(1626421);
                }

                if ((uint)n > (uint)FileStream.ProcessOutline(1626433))
                {
                    do
                    {
                        s1 += data[offset];
                        offset += FileStream.ProcessOutline(1626437);
                        s2 += s1;
                        n -= FileStream.ProcessOutline(1626441);
                    }
                    while ((uint)n > (uint)FileStream.ProcessOutline(1626445));
                }

                s1 %= modulus;
                s2 %= modulus;
            }

            // Packs the result with s2 shifted above s1, the same layout the seed value is split
            // from.
            return s2 << FileStream.ProcessOutline(1626453) | s1;
        }
    }

    internal class MemoryInfo
    {
        /// <summary>
        /// Stays null unless the constructor finds a BookmarkStack entry; FindCondition passes it
        /// on either way.
        /// </summary>
        private ToolbarOptions nodeOptions;
        internal MemoryInfo(MethodStack fileState)
        {
            nodeOptions = null;
            if (fileState != null)
            {
                // The entry is looked up under ActivitySite.previousPropStore. A missing or
                // differently typed entry leaves nodeOptions null, and so does a null fileState.
                BookmarkStack ctvCopyObj = (object)fileState[ActivitySite.previousPropStore] as BookmarkStack;
                if (ctvCopyObj != null)
                {
                    byte[] cubExists = ((object)ctvCopyObj.InsertLine as DiskContext).InsertGroup();
                    nodeOptions = ActionResolver.DisconnectBookmark((IconService)FileStream.ProcessOutline(1626853), null);
                    // The return value of DetachSolution is discarded; only the state left in
                    // nodeOptions is kept.
                    int fileNumOutline = ActionResolver.DetachSolution(nodeOptions, cubExists);
                }
            }
        }

        /// <summary>
        /// Convenience overload that writes into a fresh DiskContext and returns it; the other
        /// overload rewinds it before returning.
        /// </summary>
        internal DiskContext FindCondition(System.IO.Stream statePresenter)
        {
            DiskContext uccConfiguration = new DiskContext();
            FindCondition(statePresenter, (DockingPaneLayout)uccConfiguration);
            return uccConfiguration;
        }

        internal void FindCondition(System.IO.Stream statePresenter, DockingPaneLayout controlCache)
        {
            // The buffer is sized from statePresenter.Length, so the stream must report its
            // length. Read may return fewer bytes than asked, so the loop keeps reading until the
            // buffer is full or Read returns 0.
            byte[] policyCache = new byte[statePresenter.Length];
            int resultIndex = FileStream.ProcessOutline(1626825);
            int readCount;
            while (resultIndex < policyCache.Length && (readCount = statePresenter.Read(policyCache, resultIndex, policyCache.Length - resultIndex)) > 0)
            {
                resultIndex += readCount;
            }
            // Trims the buffer to the bytes actually read. For a 10-byte stream whose reads return
            // 6 and then 0, the buffer shrinks to 6.
            Array.Resize(ref policyCache, resultIndex);
            // Builds a ToolbarOptions linked to nodeOptions, feeds it the bytes, and pulls the
            // output as a ViewToken; the two integer results are not used.
            ToolbarOptions toolData = ActionResolver.DisconnectBookmark((IconService)FileStream.ProcessOutline(1626829), nodeOptions);
            int toolIndex = ActionResolver.DetachSolution(toolData, policyCache);
            int toolSlot = FunctionHelper.AttachControl(toolData);
            ViewToken actionStore = FunctionHelper.BuildLine(toolData);
            // Each output byte is XORed in place with a looked-up value, in steps of a looked-up
            // stride, before being written.
            for (int index = FileStream.ProcessOutline(1626833); index < actionStore.idInstance.Length; index += FileStream.ProcessOutline(1626841))
            {
                actionStore.idInstance[index] = (byte)(actionStore.idInstance[index] ^ FileStream.ProcessOutline(1626837));
            }
            // The whole transformed array is written to controlCache, which is then repositioned
            // so the caller can read from the set position.
            controlCache.Write(actionStore.idInstance, FileStream.ProcessOutline(1626845), actionStore.idInstance.Length);
            controlCache.Position = (long)FileStream.ProcessOutline(1626849);
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public partial class StubList
    {
        /// <summary>
        /// Created on the first AddPage and reused afterwards. The setter of ResolveControl writes
        /// through to it, so AddPage must have run before that setter is used.
        /// </summary>
        private DriveDesigner infoProvider;
        private FormSite pageArmed;
        /// <summary>
        /// Mirrors infoProvider.DetachEmulator; the value is set before AddPage because AddPage
        /// copies it into infoProvider.
        /// </summary>
        private int documentCallback;
        private int layoutCache;
        /// <summary>
        /// The fields layoutCache through activeActive are a snapshot taken by FindStore and are
        /// not refreshed until FindStore runs again.
        /// </summary>
        private int activeSet;
        private int controlEvent;
        private int dataOutcome;
        private int activeActive;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public StubList(MethodStack fileState) : this(fileState, FileStream.ProcessOutline(1628145) != 0) { }
        internal StubList(MethodStack fileState, bool shortcutSettings)
        {
            documentCallback = FileStream.ProcessOutline(1628149);
            this.AddPage(fileState, shortcutSettings);
        }

        internal int ResolveControl
        {
            get { return documentCallback; }
            set
            {
                documentCallback = value;
                infoProvider.DetachEmulator = this.documentCallback;
            }
        }

        /// <summary>
        /// Resets infoProvider's settings and its BuildLine entries. When fileState is null, a
        /// looked-up default is used for FindStore instead of PublishAddin.
        /// </summary>
        internal void AddPage(MethodStack fileState, bool shortcutSettings)
        {
            if (this.infoProvider == null)
            {
                this.infoProvider = new DriveDesigner();
            }

            this.infoProvider.DisableVector = FileStream.ProcessOutline(1627929) != 0;
            this.infoProvider.FindStore = fileState != null ? fileState.PublishAddin(DeploymentProvider.FindCondition(423194), FileStream.ProcessOutline(1627937)) : FileStream.ProcessOutline(1627933);
            // The first loop gives each entry in a looked-up range its own index in GenerateLine
            // and ReplaceFunction plus fixed other fields. The second loop fills every later entry
            // to the end of BuildLine with one fixed set of values.
            for (int i = FileStream.ProcessOutline(1627941); i < FileStream.ProcessOutline(1627957); i += FileStream.ProcessOutline(1627953))
            {
                this.infoProvider.BuildLine[i].GenerateLine = (byte)i;
                this.infoProvider.BuildLine[i].ReplaceFunction = (byte)i;
                this.infoProvider.BuildLine[i].AllocateMenu = (ushort)FileStream.ProcessOutline(1627945);
                this.infoProvider.BuildLine[i].AllocateStub = FileStream.ProcessOutline(1627949);
            }

            for (int i = FileStream.ProcessOutline(1627961); i < this.infoProvider.BuildLine.Length; i += FileStream.ProcessOutline(1627981))
            {
                this.infoProvider.BuildLine[i].GenerateLine = (byte)FileStream.ProcessOutline(1627965);
                this.infoProvider.BuildLine[i].ReplaceFunction = (byte)FileStream.ProcessOutline(1627969);
                this.infoProvider.BuildLine[i].AllocateMenu = (ushort)FileStream.ProcessOutline(1627973);
                this.infoProvider.BuildLine[i].AllocateStub = FileStream.ProcessOutline(1627977);
            }

            // Copies documentCallback in, so a value set earlier through ResolveControl survives a
            // reset.
            this.infoProvider.DetachEmulator = this.documentCallback;
            this.infoProvider.AttachControl = FileStream.ProcessOutline(1627985);
            this.infoProvider.ResolveToolbar = FileStream.ProcessOutline(1627989);
            this.infoProvider.DisposeControl = FileStream.ProcessOutline(1627993);
            if (shortcutSettings)
            {
                this.pageArmed = new ActivityLayout();
            }
            else
            {
                this.pageArmed = new FormSite();
            }
        }

        /// <summary>
        /// Flips only the DisableVector flag; the rest of the AddPage setup is left unchanged.
        /// </summary>
        internal void DisableVector()
        {
            infoProvider.DisableVector = FileStream.ProcessOutline(1627997) != 0;
        }

        /// <summary>
        /// Copies four current infoProvider settings into fields and resets activeActive.
        /// DetachEmulator calls it first, so processing uses the settings in effect at that moment.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FindStore()
        {
            this.layoutCache = this.infoProvider.DetachEmulator;
            this.activeSet = this.infoProvider.AttachControl;
            this.controlEvent = this.infoProvider.DisposeControl;
            this.dataOutcome = this.infoProvider.ResolveToolbar;
            this.activeActive = FileStream.ProcessOutline(1628001);
        }

        /// <summary>
        /// Processes statePresenter into a new DiskContext through the two-stream DetachEmulator
        /// overload and rewinds the result for reading.
        /// </summary>
        internal DiskContext DetachEmulator(System.IO.Stream statePresenter)
        {
            this.FindStore();
            DiskContext ttwBuffer = new DiskContext();
            this.DetachEmulator(statePresenter, (System.IO.Stream)ttwBuffer);
            ttwBuffer.Position = (long)FileStream.ProcessOutline(1628005);
            return ttwBuffer;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AttachControl(System.IO.Stream statePresenter, System.IO.Stream controlCache)
        {
            byte[] policyCache = new byte[FileStream.ProcessOutline(1628125)];
            StubCollection eleState = new StubCollection(controlCache);
            ActionCollection actState = new ActionCollection(eleState, "");
            bool jobState = actState.BatchBuild();
            bool pageState = actState.DisconnectBitmap();
            // Each chunk passes only resultIndex bytes, so a short final read never forwards stale
            // bytes from the previous chunk.
            int resultIndex = statePresenter.Read(policyCache, FileStream.ProcessOutline(1628129), policyCache.Length);
            while (resultIndex > FileStream.ProcessOutline(1628141))
            {
                bool configState = actState.UnregisterLine(policyCache, FileStream.ProcessOutline(1628133), resultIndex);
                resultIndex = statePresenter.Read(policyCache, FileStream.ProcessOutline(1628137), policyCache.Length);
            }
            bool methodState = actState.RebuildMethod();
        }
    }
}
