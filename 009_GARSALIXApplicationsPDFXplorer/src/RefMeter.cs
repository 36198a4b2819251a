/*
 * Holds image pixels either as jagged rows (PaneResolver, with bytes or packed ints per pixel) or
 * as one flat byte array (AddinOptions), and gives both the same operations. These are: fill with
 * a colour, reorder or blend channels in place, crop into a new object, and copy rows out to a
 * stream or a caller buffer. Stream and buffer writers copy each row into separate storage and
 * reorder bytes there, so stored pixels keep their layout. AllocateView instead reorders the
 * stored array in place and reverses this after encoding. Sizes live in urlLength and
 * firstPropStore, set through CheckDialog, and bounds live in managerCache, which cropping uses to
 * translate coordinates.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// The type parameter is named keywordsID and acts as the element type. Code only tests it
    /// against byte, and every other type takes the int-row path.
    /// </summary>
    public class PaneResolver<keywordsID> : ProjectDictionary<keywordsID> where keywordsID : struct
    {
        public PaneResolver(int left, int windowAvailable)
            : this(QueueHelper.SearchFile(74777), QueueHelper.SearchFile(74781), left, windowAvailable)
        { }

        public PaneResolver()
            : this(QueueHelper.SearchFile(74785), QueueHelper.SearchFile(74789), QueueHelper.SearchFile(74793), QueueHelper.SearchFile(74797))
        { }

        /// <summary>
        /// Passes null rows, which makes the main constructor allocate storage through CheckDialog.
        /// </summary>
        internal PaneResolver(int left, int windowAvailable, int firstCategory, int lastHandler)
            : this( null, left, windowAvailable, firstCategory, lastHandler)
        { }

        /// <summary>
        /// Format and the per-pixel factor logCount are set by element type before any allocation,
        /// so CheckDialog and DisableAddin see the matching factor.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal PaneResolver(keywordsID[][] rows, int windowAvailable, int firstCategory, int lastHandler, int previousLock) : base( rows, windowAvailable, firstCategory, lastHandler, previousLock)
        {
            if (typeof(keywordsID) == typeof(byte))
            {
                urlCollection = (ServerTable)QueueHelper.SearchFile(74801);
                logCount = QueueHelper.SearchFile(74805);
            }
            else
            {
                urlCollection = (ServerTable)QueueHelper.SearchFile(74809);
                logCount = QueueHelper.SearchFile(74813);
            }
            if (rows == null)
            {
                // Storage is allocated only when rows is null; caller-supplied rows are used as
                // given.
                CheckDialog(windowAvailable, firstCategory, lastHandler, previousLock);
            }
            nextUrl = QueueHelper.SearchFile(74817) != 0;
            linePosition = QueueHelper.SearchFile(74821);
        }

        internal override void CheckDialog(int left, int windowAvailable, int firstCategory, int lastHandler)
        {
            base.CheckDialog(left, windowAvailable, firstCategory, lastHandler);
        }

        /// <summary>
        /// In byte rows, each group of bytes receives the four arguments, one per looked-up offset.
        /// In int rows the four bytes are combined once, and that single value is stored into every
        /// element.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void CopyProcess(byte red, byte windowAvailable, byte firstCategory, byte lastHandler)
        {
            if (typeof(keywordsID) == typeof(byte))
            {
                byte[][] rows = (object)JoinTextFile as byte[][];
                for (int line = QueueHelper.SearchFile(74269); line < rows.Length; line += QueueHelper.SearchFile(74293))
                {
                    byte[] row = rows[line];
                    for (int index = QueueHelper.SearchFile(74273); index < row.Length; index += QueueHelper.SearchFile(74289))
                    {
                        row[index] = red;
                        row[index + QueueHelper.SearchFile(74277)] = windowAvailable;
                        row[index + QueueHelper.SearchFile(74281)] = firstCategory;
                        row[index + QueueHelper.SearchFile(74285)] = lastHandler;
                    }
                }
            }else
            {
                // Each byte is shifted by its own looked-up amount and the results are added, so
                // the packed value is correct only as long as the shifted fields do not overlap.
                int packedBits = (lastHandler << QueueHelper.SearchFile(74297)) + (red << QueueHelper.SearchFile(74301)) + (windowAvailable << QueueHelper.SearchFile(74305)) + firstCategory;
                int[][] rows = (object)JoinTextFile as int[][];
                for (int line = QueueHelper.SearchFile(74309); line < rows.Length; line += QueueHelper.SearchFile(74321))
                {
                    int[] row = rows[line];
                    for (int index = QueueHelper.SearchFile(74313); index < row.Length; index += QueueHelper.SearchFile(74317))
                    {
                        row[index] = packedBits;
                    }
                }
            }
        }

        /// <summary>
        /// Converts pixels in place. With ReplaceFunction set, pixels whose alpha is below a
        /// threshold are either filled with a constant (when alpha equals one looked-up value) or
        /// blended, and the other pixels only have two bytes exchanged. With it clear, only the
        /// exchange or the repacking is done.
        /// </summary>
        internal override void SearchLine()
        { 
            if (typeof(keywordsID) == typeof(byte))
            {
                byte channel;
                byte[][] rows = (object)JoinTextFile as byte[][];
                if (ReplaceFunction)
                {
                    byte first, middle, alpha;
                    int offset;
                    for (int line = QueueHelper.SearchFile(74325); line < rows.Length; line += QueueHelper.SearchFile(74417))
                    {
                        byte[] row = rows[line];
                        for (int index = QueueHelper.SearchFile(74329); index < row.Length; index += QueueHelper.SearchFile(74413))
                        {
                            alpha = row[index + QueueHelper.SearchFile(74333)];
                            // The blend test reads alpha before any byte of the group is changed,
                            // so the reordering below cannot affect which branch is taken.
                            if (alpha < QueueHelper.SearchFile(74337))
                            {
                                if (alpha == QueueHelper.SearchFile(74341))
                                {
                                    // Chained assignment evaluates right to left, so all four
                                    // bytes receive the same constant.
                                    row[index]
                                        = row[index + QueueHelper.SearchFile(74345)]
                                        = row[index + QueueHelper.SearchFile(74349)]
                                        = row[index + QueueHelper.SearchFile(74353)]
                                        = (byte)QueueHelper.SearchFile(74357);
                                }
                                else
                                {
                                    first = row[index];
                                    middle = row[index + QueueHelper.SearchFile(74361)];
                                    channel = row[index + QueueHelper.SearchFile(74365)];
                                    // offset is (constant - alpha) times a constant and is shared
                                    // by all three channels of the pixel. C# binds + tighter than
                                    // >>, so each channel becomes (alpha * channel + offset) >>
                                    // shift, with the whole sum shifted.
                                    offset = (QueueHelper.SearchFile(74369) - alpha) * QueueHelper.SearchFile(74373);
                                    first = (byte)(alpha * first + offset >> QueueHelper.SearchFile(74377));
                                    middle = (byte)(alpha * middle + offset >> QueueHelper.SearchFile(74381));
                                    channel = (byte)(alpha * channel + offset >> QueueHelper.SearchFile(74385));
                                    // The blended values are stored at different offsets than they
                                    // were read from, so this path also reorders channels, and the
                                    // alpha slot is overwritten with a constant.
                                    row[index] = channel;
                                    row[index + QueueHelper.SearchFile(74389)] = middle;
                                    row[index + QueueHelper.SearchFile(74393)] = first;
                                    row[index + QueueHelper.SearchFile(74397)] = (byte)QueueHelper.SearchFile(74401);
                                }
                            }else
                            {
                                // Pixels at or above the threshold are not blended; only the byte
                                // exchange is applied.
                                channel = row[index + QueueHelper.SearchFile(74405)];
                                row[index + QueueHelper.SearchFile(74409)] = row[index];
                                row[index] = channel;
                            }
                        }
                    }
                }
                else
                {
                    for ( int line = QueueHelper.SearchFile(74421); line < rows.Length; line += QueueHelper.SearchFile(74441))
                    {
                        byte[] row = rows[line];
                        for ( int index = QueueHelper.SearchFile(74425); index < row.Length; index += QueueHelper.SearchFile(74437))
                        {
                            channel = row[index + QueueHelper.SearchFile(74429)];
                            row[index + QueueHelper.SearchFile(74433)] = row[index];
                            row[index] = channel;
                        }
                    }
                }
            }else
            {
                byte red, green, blue, alpha;
                int offset;
                int[][] rows = (object)JoinTextFile as int[][];
                if (ReplaceFunction)
                {
                    for (int line = QueueHelper.SearchFile(74445); line < rows.Length; line += QueueHelper.SearchFile(74529))
                    {
                        int[] row = rows[line];
                        for (int index = QueueHelper.SearchFile(74449); index < row.Length; index += QueueHelper.SearchFile(74525))
                        {
                            // Channels are unpacked by shift and mask. Alpha uses a shift alone;
                            // row[index] is a signed int, so the shift is arithmetic, and the byte
                            // cast keeps only the low eight bits.
                            red = (byte)(row[index] >> QueueHelper.SearchFile(74453) & QueueHelper.SearchFile(74457));
                            green = (byte)(row[index] >> QueueHelper.SearchFile(74461) & QueueHelper.SearchFile(74465));
                            blue = (byte)(row[index] & QueueHelper.SearchFile(74469));
                            alpha = (byte)(row[index] >> QueueHelper.SearchFile(74473));
                            if (alpha < QueueHelper.SearchFile(74477))
                            {
                                if (alpha == QueueHelper.SearchFile(74481))
                                {
                                    int fill = QueueHelper.SearchFile(74485);
                                    blue = (byte)fill;
                                    green = (byte)fill;
                                    red = (byte)fill;
                                }
                                else
                                {
                                    offset = (QueueHelper.SearchFile(74489) - alpha) * QueueHelper.SearchFile(74493);
                                    red = (byte)(alpha * red + offset >> QueueHelper.SearchFile(74497));
                                    green = (byte)(alpha * green + offset >> QueueHelper.SearchFile(74501));
                                    blue = (byte)(alpha * blue + offset >> QueueHelper.SearchFile(74505));
                                }
                            }
                            // Every pixel is repacked with the channels in a new order and a
                            // constant in the place of alpha, whether or not it was blended.
                            row[index] = (blue << QueueHelper.SearchFile(74509)) + (green << QueueHelper.SearchFile(74513)) + (red << QueueHelper.SearchFile(74517)) + QueueHelper.SearchFile(74521);
                        }
                    }
                }
                else
                {
                    for (int line = QueueHelper.SearchFile(74533); line < rows.Length; line += QueueHelper.SearchFile(74585))
                    {
                        int[] row = rows[line];
                        for (int index = QueueHelper.SearchFile(74537); index < row.Length; index += QueueHelper.SearchFile(74581))
                        {
                            // Nothing is blended here; the four parts are only repacked, and alpha
                            // is added without a shift, so it lands in the lowest bits.
                            alpha = (byte)(row[index] >> QueueHelper.SearchFile(74541) & QueueHelper.SearchFile(74545));
                            red = (byte)(row[index] >> QueueHelper.SearchFile(74549) & QueueHelper.SearchFile(74553));
                            green = (byte)(row[index] >> QueueHelper.SearchFile(74557) & QueueHelper.SearchFile(74561));
                            blue = (byte)(row[index] & QueueHelper.SearchFile(74565));
                            row[index] = (blue << QueueHelper.SearchFile(74569)) + (green << QueueHelper.SearchFile(74573)) + (red << QueueHelper.SearchFile(74577)) + alpha;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks only at the row count and the first row's length. With fewer rows than requested,
        /// it returns whether a looked-up value is nonzero. Otherwise it tests whether the first
        /// row is shorter than width times logCount and compares that outcome with a looked-up
        /// value.
        /// </summary>
        internal override bool DisableAddin(int width, int windowAvailable)
        {
            keywordsID[][] rows = JoinTextFile;
            if (rows.Length < windowAvailable)
            {
                return QueueHelper.SearchFile(74597) != 0;
            }
            return (rows[QueueHelper.SearchFile(74589)].Length < width * logCount ? 1 : 0) == QueueHelper.SearchFile(74593);
        }

        /// <summary>
        /// Builds a new resolver of the requested size, then, when previousLock is true, copies the
        /// region row by row. Source rows are offset by managerCache's origin: with windowAvailable
        /// 10 and managerCache.windowAvailable 4, target row 0 reads source row 6.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override ActivatorFactory DeleteEditor(int left, int windowAvailable, int firstCategory, int lastHandler, bool previousLock)
        {
            PaneResolver<keywordsID> result = new PaneResolver<keywordsID>(left, windowAvailable, firstCategory, lastHandler);
            if (previousLock)
            {
                if (typeof(keywordsID) == typeof(byte))
                {
                    byte[][] source = (object)JoinTextFile as byte[][];
                    byte[][] target = (object)result.JoinTextFile as byte[][];
                    for (int line = QueueHelper.SearchFile(74601); line < lastHandler; line += QueueHelper.SearchFile(74617))
                    {
                        // In byte rows, the column start and the copy length are multiplied by the
                        // per-pixel factor, since each pixel spans several bytes.
                        Array.Copy(source[windowAvailable - managerCache.windowAvailable + line], (left - managerCache.keywordsID) * QueueHelper.SearchFile(74605), target[line], QueueHelper.SearchFile(74609), firstCategory * QueueHelper.SearchFile(74613));
                    }
                }
                else
                {
                    int[][] source = (object)JoinTextFile as int[][];
                    int[][] target = (object)result.JoinTextFile as int[][];
                    for (int line = QueueHelper.SearchFile(74621); line < lastHandler; line += QueueHelper.SearchFile(74629))
                    {
                        // Int rows hold one element per pixel, so the column offset and
                        // firstCategory apply unscaled.
                        Array.Copy(source[windowAvailable - managerCache.windowAvailable + line], left - managerCache.keywordsID, target[line], QueueHelper.SearchFile(74625), firstCategory);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Writes firstPropStore rows of urlLength pixels. Before each write it stores the row's
        /// stream position in windowAvailable[line], and after it the row's byte count in
        /// firstCategory[line], so both arrays need at least firstPropStore entries and form a
        /// table of row offsets.
        /// </summary>
        internal override void JoinEmulator(Stream stream, int[] windowAvailable, int[] firstCategory)
        {
            int rowLength = urlLength * QueueHelper.SearchFile(74633);
            byte swap;
            byte[] buffer = new byte[rowLength];
            if (typeof(keywordsID) == typeof(byte))
            {
                byte[][] rows = (object)JoinTextFile as byte[][];
                for (int line = QueueHelper.SearchFile(74637); line < firstPropStore; line += QueueHelper.SearchFile(74669))
                {
                    Buffer.BlockCopy(rows[line], QueueHelper.SearchFile(74641), buffer, QueueHelper.SearchFile(74645), rowLength);
                    for (int index = QueueHelper.SearchFile(74649); index < buffer.Length; index += QueueHelper.SearchFile(74661))
                    {
                        swap = buffer[index + QueueHelper.SearchFile(74653)];
                        buffer[index + QueueHelper.SearchFile(74657)] = buffer[index];
                        buffer[index] = swap;
                    }
                    windowAvailable[line] = (int)stream.Position;
                    stream.Write(buffer, QueueHelper.SearchFile(74665), rowLength);
                    firstCategory[line] = rowLength;
                }
            }
            else
            {
                int[][] rows = (object)JoinTextFile as int[][];
                for (int line = QueueHelper.SearchFile(74673); line < firstPropStore; line += QueueHelper.SearchFile(74721))
                {
                    // For int rows, BlockCopy's offsets and count are in bytes, so rowLength bytes
                    // are read from the start of each int row.
                    Buffer.BlockCopy(rows[line], QueueHelper.SearchFile(74677), buffer, QueueHelper.SearchFile(74681), rowLength);
                    for (int index = QueueHelper.SearchFile(74685); index < buffer.Length; index += QueueHelper.SearchFile(74713))
                    {
                        swap = buffer[index];
                        buffer[index] = buffer[index + QueueHelper.SearchFile(74689)];
                        buffer[index + QueueHelper.SearchFile(74693)] = buffer[index + QueueHelper.SearchFile(74697)];
                        buffer[index + QueueHelper.SearchFile(74701)] = buffer[index + QueueHelper.SearchFile(74705)];
                        buffer[index + QueueHelper.SearchFile(74709)] = swap;
                    }
                    windowAvailable[line] = (int)stream.Position;
                    stream.Write(buffer, QueueHelper.SearchFile(74717), rowLength);
                    firstCategory[line] = rowLength;
                }
            }
        }

        /// <summary>
        /// Same row export as JoinEmulator, but into the caller's buffer at firstCategory. The
        /// reordering runs on the destination span, leaving the stored row as it was.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void ToggleMenu(int line, byte[] windowAvailable, int firstCategory, int lastHandler)
        {
            int rowLength = managerCache.ToggleDialog * QueueHelper.SearchFile(74725);
            byte swap;
            if (typeof(keywordsID) == typeof(byte))
            {
                byte[][] rows = (object)JoinTextFile as byte[][];
                Buffer.BlockCopy(rows[line], QueueHelper.SearchFile(74729), windowAvailable, firstCategory, rowLength);
                for (int index = firstCategory; index < rowLength + firstCategory; index += QueueHelper.SearchFile(74741))
                {
                    swap = windowAvailable[index + QueueHelper.SearchFile(74733)];
                    windowAvailable[index + QueueHelper.SearchFile(74737)] = windowAvailable[index];
                    windowAvailable[index] = swap;
                }
            }
            else
            {
                int[][] rows = (object)JoinTextFile as int[][];
                Buffer.BlockCopy(rows[line], QueueHelper.SearchFile(74745), windowAvailable, firstCategory, rowLength);
                for (int index = firstCategory; index < rowLength + firstCategory; index += QueueHelper.SearchFile(74773))
                {
                    swap = windowAvailable[index];
                    windowAvailable[index] = windowAvailable[index + QueueHelper.SearchFile(74749)];
                    windowAvailable[index + QueueHelper.SearchFile(74753)] = windowAvailable[index + QueueHelper.SearchFile(74757)];
                    windowAvailable[index + QueueHelper.SearchFile(74761)] = windowAvailable[index + QueueHelper.SearchFile(74765)];
                    windowAvailable[index + QueueHelper.SearchFile(74769)] = swap;
                }
            }
        }
    }

    /// <summary>
    /// Flat counterpart: a single byte array of width * height * factor holds all pixels, addressed
    /// as (row * width + column) * factor.
    /// </summary>
    public class AddinOptions : DeviceSerializer
    {
        /// <summary>
        /// nextUrl is set only by this constructor, after the chained constructor has run
        /// CheckDialog.
        /// </summary>
        public AddinOptions(int keywordsID, int windowAvailable)
            : this(QueueHelper.SearchFile(75041), QueueHelper.SearchFile(75045), keywordsID, windowAvailable)
        { nextUrl = QueueHelper.SearchFile(75049) != 0; }

        public AddinOptions()
        {
            CheckDialog(QueueHelper.SearchFile(75053), QueueHelper.SearchFile(75057), QueueHelper.SearchFile(75061), QueueHelper.SearchFile(75065));
        }

        internal AddinOptions(int keywordsID, int windowAvailable,
                              int firstCategory, int lastHandler)
        {
            CheckDialog(keywordsID, windowAvailable, firstCategory, lastHandler);
        }

        /// <summary>
        /// Reallocates the pixel array on every call, dropping earlier contents, and records bounds
        /// from origin plus size. For example, CheckDialog(10, 20, 30, 40) gives a 30 by 40 image
        /// with ReferenceInfo(10, 20, 40, 60).
        /// </summary>
        internal override void CheckDialog(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
        {
            urlLength = firstCategory;
            firstPropStore = lastHandler;
            this.keywordsID = new byte[firstCategory * lastHandler * QueueHelper.SearchFile(74825)];
            linePosition = QueueHelper.SearchFile(74829);
            urlCollection = (ServerTable)QueueHelper.SearchFile(74833);
            managerCache = new ReferenceInfo(keywordsID, windowAvailable, keywordsID + urlLength, windowAvailable + firstPropStore);
        }

        /// <summary>
        /// Creates keywordsID DeviceOptions, each tied to this object. Zero gives an empty array,
        /// and a negative count makes the allocation throw OverflowException.
        /// </summary>
        internal override void SelectResource(int keywordsID)
        {
            uriSet = new DeviceOptions[keywordsID];
            for (int index = QueueHelper.SearchFile(74837); index < keywordsID; index += QueueHelper.SearchFile(74841))
            {
                uriSet[index] = new DeviceOptions(this);
            }
        }

        /// <summary>
        /// Exchanges a pair of bytes in every group across the whole buffer, in place.
        /// </summary>
        public override void ExitDevice()
        {
            byte swap;
            for (int index = QueueHelper.SearchFile(74845); index < keywordsID.Length; index += QueueHelper.SearchFile(74857))
            {
                swap = keywordsID[index];
                keywordsID[index] = keywordsID[index + QueueHelper.SearchFile(74849)];
                keywordsID[index + QueueHelper.SearchFile(74853)] = swap;
            }
        }

        /// <summary>
        /// Crops to a new flat object. The source pixel index is (y + windowAvailable) * urlLength
        /// + (x + keywordsID), scaled by the per-pixel factor: with urlLength 100, windowAvailable
        /// 2, keywordsID 3, x 1 and y 0, it reads pixel 204.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override ActivatorFactory DeleteEditor(int keywordsID, int windowAvailable,
                                          int firstCategory, int lastHandler, bool previousLock)
        {
            PathEventArgs result = new PathEventArgs(keywordsID, windowAvailable, firstCategory, lastHandler);
            if (previousLock)
            {
                int targetIndex = QueueHelper.SearchFile(74861),
                    sourceIndex = QueueHelper.SearchFile(74865);
                for (int y = QueueHelper.SearchFile(74869); y < lastHandler; y += QueueHelper.SearchFile(74913))
                {
                    for (int x = QueueHelper.SearchFile(74873); x < firstCategory; x += QueueHelper.SearchFile(74909))
                    {
                        sourceIndex = QueueHelper.SearchFile(74877) * ((y + windowAvailable) * urlLength + (x + keywordsID));
                        targetIndex = QueueHelper.SearchFile(74881) * (y * firstCategory + x);
                        // Three bytes are copied per pixel, and the fourth slot of the target is
                        // set to a constant rather than copied.
                        result.JoinTextFile[targetIndex] = this.keywordsID[sourceIndex];
                        result.JoinTextFile[targetIndex + QueueHelper.SearchFile(74885)] = this.keywordsID[sourceIndex + QueueHelper.SearchFile(74889)];
                        result.JoinTextFile[targetIndex + QueueHelper.SearchFile(74893)] = this.keywordsID[sourceIndex + QueueHelper.SearchFile(74897)];
                        result.JoinTextFile[targetIndex + QueueHelper.SearchFile(74901)] = (byte)QueueHelper.SearchFile(74905);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Writes the arguments into three bytes of each group, with firstCategory at the group
        /// start and keywordsID at its looked-up offset.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void CopyProcess(byte keywordsID, byte windowAvailable,
                                         byte firstCategory, byte lastHandler)
        {
            for (int index = QueueHelper.SearchFile(74917); index < this.keywordsID.Length; index += QueueHelper.SearchFile(74929))
            {
                this.keywordsID[index] = firstCategory;
                this.keywordsID[index + QueueHelper.SearchFile(74921)] = windowAvailable;
                this.keywordsID[index + QueueHelper.SearchFile(74925)] = keywordsID;
            }
        }

        /// <summary>
        /// Writes exactly urlLength * firstPropStore * factor bytes from the start of the array, so
        /// the array must be at least that long.
        /// </summary>
        internal override void DisconnectBitmap(Stream keywordsID)
        {
            keywordsID.Write(this.keywordsID, QueueHelper.SearchFile(74933), urlLength * firstPropStore * QueueHelper.SearchFile(74937));
        }

        /// <summary>
        /// Tests whether the requested size in bytes exceeds the current array, and returns whether
        /// that outcome equals a looked-up value.
        /// </summary>
        internal override bool DisableAddin(int keywordsID, int windowAvailable)
        {
            return (keywordsID * windowAvailable * QueueHelper.SearchFile(74941) > this.keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(74945);
        }

        /// <summary>
        /// Replaces the pixel array without touching the sizes or bounds. Any object other than a
        /// byte[] throws InvalidCastException, while null is accepted.
        /// </summary>
        internal override void UncheckDevice(Object keywordsID)
        {
            this.keywordsID = (byte[])keywordsID;
        }

        /// <summary>
        /// Byte size is managerCache's height times its width times the per-pixel factor.
        /// </summary>
        internal override int NavigateTextFile()
        {
            return managerCache.ToggleAssistant * managerCache.ToggleDialog * QueueHelper.SearchFile(74949);
        }

        /// <summary>
        /// Rows are copied into one reused scratch buffer and reordered there, so the stored array
        /// keeps its layout.
        /// </summary>
        internal override void JoinEmulator(Stream keywordsID, int[] windowAvailable, int[] firstCategory)
        {
            int height = managerCache.ToggleAssistant,
                 rowLength = managerCache.ToggleDialog * QueueHelper.SearchFile(74953);
            byte swap;
            byte[] row = new byte[rowLength];
            byte[] pixels = JoinTextFile;
            for (int line = QueueHelper.SearchFile(74957); line < height; line += QueueHelper.SearchFile(74985))
            {
                Buffer.BlockCopy(pixels, line * rowLength, row, QueueHelper.SearchFile(74961), rowLength);
                for (int index = QueueHelper.SearchFile(74965); index < row.Length; index += QueueHelper.SearchFile(74977))
                {
                    swap = row[index + QueueHelper.SearchFile(74969)];
                    row[index + QueueHelper.SearchFile(74973)] = row[index];
                    row[index] = swap;
                }
                keywordsID.Write(row, QueueHelper.SearchFile(74981), rowLength);
            }
        }

        /// <summary>
        /// Reorders bytes in the stored array itself before encoding, so the final loop must mirror
        /// the first one to restore the caller's pixels.
        /// </summary>
        internal override void AllocateView(Stream keywordsID, AspectStream windowAvailable,
                                            int[] firstCategory, int[] lastHandler)
        {
            byte[] byteBitmap = JoinTextFile;
            byte swap;
            for (int x = QueueHelper.SearchFile(74989); x < byteBitmap.Length; x += QueueHelper.SearchFile(75001))
            {
                swap = byteBitmap[x];
                byteBitmap[x] = byteBitmap[x + QueueHelper.SearchFile(74993)];
                byteBitmap[x + QueueHelper.SearchFile(74997)] = swap;
            }

            // One AspectStream value selects TemplateResolver.ToggleBitmap, and all other values
            // go through an AssistantHelper encoder.
            if ((int)windowAvailable == QueueHelper.SearchFile(75005))
            {
                long startPosition = keywordsID.Position;
                MemoryStream source = new MemoryStream(byteBitmap);
                long written = TemplateResolver.ToggleBitmap(source, keywordsID);
                // The position is set from the returned byte count, so the stream ends up just
                // past the written data whatever position the call left it at.
                keywordsID.Position = startPosition + written;
            }
            else
            {
                MemoryStream source = new MemoryStream(byteBitmap);
                AssistantHelper encoder = new AssistantHelper(new ConnectionList());
                encoder.ListActivity(source, keywordsID);
            }

            for (int x = QueueHelper.SearchFile(75009); x < byteBitmap.Length; x += QueueHelper.SearchFile(75021))
            {
                swap = byteBitmap[x];
                byteBitmap[x] = byteBitmap[x + QueueHelper.SearchFile(75013)];
                byteBitmap[x + QueueHelper.SearchFile(75017)] = swap;
            }
        }

        /// <summary>
        /// Copies row keywordsID of the flat array into the caller's buffer at firstCategory, then
        /// reorders only the copied bytes, leaving the stored array unchanged.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void ToggleMenu(int keywordsID, byte[] windowAvailable,
                                        int firstCategory, int lastHandler)
        {
            int rowLength = managerCache.ToggleDialog * QueueHelper.SearchFile(75025);
            Buffer.BlockCopy(JoinTextFile, keywordsID * rowLength, windowAvailable, firstCategory, rowLength);

            byte swap;
            for (int x = firstCategory; x < rowLength + firstCategory; x += QueueHelper.SearchFile(75037))
            {
                swap = windowAvailable[x + QueueHelper.SearchFile(75029)];
                windowAvailable[x + QueueHelper.SearchFile(75033)] = windowAvailable[x];
                windowAvailable[x] = swap;
            }
        }
    }
}
