/*
 * Two pixel-buffer classes that fill, convert, crop and serialize image rows.
 * DialogConverter<wrapperSet> keeps jagged rows in the inherited DisableQueue and, in every
 * method, picks a byte-per-channel path or a one-int-per-pixel path by testing whether its type
 * argument is byte. NetworkStack keeps one flat byte array in its own wrapperSet field, sized in
 * DisconnectBitmap, where rootName, managerID and the syncObjectEnabled rectangle are also set. In
 * both classes, ToggleCommand copies a rectangle into a new buffer, and ReducePath and
 * OpenPartition emit rows to a stream or a caller's array while reordering bytes within each
 * pixel. ReplaceWindow and ResolveGroup rewrite the stored pixels in place, so their callers see
 * changed data afterwards.
 */
using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// DisableQueue is cast through object to byte[][] or int[][], because C# has no direct cast
    /// from wrapperSet[][] to either of them. Any type argument other than byte falls into the
    /// int[][] branches, where the as-cast yields null for non-int types.
    /// </summary>
    public class DialogConverter<wrapperSet> : RegistrySite<wrapperSet> where wrapperSet : struct
    {
        /// <summary>
        /// Chains with fixed values for the first two of the four sizing arguments, and passes e
        /// and colorInitialized as the last two. The rows are then allocated through the null-rows
        /// path of the five-argument constructor.
        /// </summary>
        public DialogConverter(int e, int colorInitialized)
        : this(FileStream.ProcessOutline(62661), FileStream.ProcessOutline(62665), e, colorInitialized)
        {
        }

        /// <summary>
        /// Every sizing argument is a fixed value, so this builds a default-sized buffer through
        /// the same allocating chain.
        /// </summary>
        public DialogConverter()
        : this(FileStream.ProcessOutline(62669), FileStream.ProcessOutline(62673), FileStream.ProcessOutline(62677), FileStream.ProcessOutline(62681))
        {
        }

        /// <summary>
        /// Passing null rows is what makes the five-argument constructor allocate storage through
        /// DisconnectBitmap.
        /// </summary>
        internal DialogConverter(int e, int colorInitialized, int childCaption, int idInstance)
        : this(null, e, colorInitialized, childCaption, idInstance)
        {
        }
        /// <summary>
        /// Accepts either caller-supplied rows or null, and forwards everything to the base first.
        /// outputInitialized and currentColor depend on the element type and are set before any
        /// allocation; currentColor later scales the per-row length check in DisableDisk.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal DialogConverter(wrapperSet[][] e, int colorInitialized, int childCaption, int idInstance, int currentCategory)
        : base(e, colorInitialized, childCaption, idInstance, currentCategory)
        {
            // The byte layout and the int layout get separate descriptor values, so these fields
            // must agree with the element type chosen by the type argument.
            if (typeof(wrapperSet) == typeof(byte))
            {
                outputInitialized = (NetworkEventArgs)FileStream.ProcessOutline(62685);
                currentColor = FileStream.ProcessOutline(62689);
            }
            else
            {
                outputInitialized = (NetworkEventArgs)FileStream.ProcessOutline(62693);
                currentColor = FileStream.ProcessOutline(62697);
            }
            // Supplied rows are used as given; only a null argument triggers allocation from the
            // four sizes.
            if (e == null)
            {
                DisconnectBitmap(colorInitialized, childCaption, idInstance, currentCategory);
            }
            // These two fields are assigned last, after any allocation has run.
            outputHandle = FileStream.ProcessOutline(62701) != 0;
            propStoreCount = FileStream.ProcessOutline(62705);
        }

        /// <summary>
        /// Forwards unchanged to the base allocation. The five-argument constructor reaches this
        /// when no rows are supplied.
        /// </summary>
        internal override void DisconnectBitmap(int e, int colorInitialized, int childCaption, int idInstance)
        {
            base.DisconnectBitmap(e, colorInitialized, childCaption, idInstance);
        }
        /// <summary>
        /// Overwrites every pixel in every row with one colour. The byte path writes four slots per
        /// pixel, stepping offset by the pixel stride; the int path writes one packed int per slot.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void UnregisterForm(byte e, byte colorInitialized, byte childCaption, byte idInstance)
        {
            if (typeof(wrapperSet) == typeof(byte))
            {
                // The as-cast gives null when the runtime type is not byte[][], and the loop below
                // would then fail on rows.Length.
                byte[][] rows = (object)DisableQueue as byte[][];
                for (int rowIndex = FileStream.ProcessOutline(62153); rowIndex < rows.Length; rowIndex += FileStream.ProcessOutline(62177))
                {
                    byte[] row = rows[rowIndex];
                    for (int offset = FileStream.ProcessOutline(62157); offset < row.Length; offset += FileStream.ProcessOutline(62173))
                    {
                        // The byte layout fills each slot from its own component, in argument
                        // order. The packed-int branch below uses the same four components.
                        row[offset] = e;
                        row[offset + FileStream.ProcessOutline(62161)] = colorInitialized;
                        row[offset + FileStream.ProcessOutline(62165)] = childCaption;
                        row[offset + FileStream.ProcessOutline(62169)] = idInstance;
                    }
                }
            }
            else
            {
                // Built once, before the loops, from three shifted components plus childCaption
                // unshifted, so every slot receives the identical value. The parts are combined
                // with + rather than |.
                int packed = (idInstance << FileStream.ProcessOutline(62181)) + (e << FileStream.ProcessOutline(62185)) + (colorInitialized << FileStream.ProcessOutline(62189)) + childCaption;
                int[][] rows = (object)DisableQueue as int[][];
                for (int rowIndex = FileStream.ProcessOutline(62193); rowIndex < rows.Length; rowIndex += FileStream.ProcessOutline(62205))
                {
                    int[] row = rows[rowIndex];
                    for (int offset = FileStream.ProcessOutline(62197); offset < row.Length; offset += FileStream.ProcessOutline(62201))
                    {
                        row[offset] = packed;
                    }
                }
            }
        }

        /// <summary>
        /// Converts the stored pixels in place. When UnregisterLine is set, pixels are composited
        /// by their alpha slot and reordered; otherwise the only change is a swap of two slots per
        /// pixel.
        /// </summary>
        internal override void ReplaceWindow()
        {
            if (typeof(wrapperSet) == typeof(byte))
            {
                byte channel;
                byte[][] rows = (object)DisableQueue as byte[][];
                if (UnregisterLine)
                {
                    byte first, second, alpha;
                    int background;
                    int rowIndex = FileStream.ProcessOutline(62209);
                    for (; rowIndex < rows.Length; rowIndex += FileStream.ProcessOutline(62301))
                    {
                        byte[] row = rows[rowIndex];
                        for (int offset = FileStream.ProcessOutline(62213); offset < row.Length; offset += FileStream.ProcessOutline(62297))
                        {
                            // Alpha selects among three cases. Values at or above a threshold skip
                            // blending, one exact value fills all four slots with a fixed byte,
                            // and the rest are blended.
                            alpha = row[offset + FileStream.ProcessOutline(62217)];
                            if (alpha < FileStream.ProcessOutline(62221))
                            {
                                if (alpha == FileStream.ProcessOutline(62225))
                                {
                                    // The chained assignment writes the same fixed byte into the
                                    // pixel's base slot and its three offset slots.
                                    row[offset] = row[offset + FileStream.ProcessOutline(62229)] = row[offset + FileStream.ProcessOutline(62233)] = row[offset + FileStream.ProcessOutline(62237)] = (byte)FileStream.ProcessOutline(62241);
                                }
                                else
                                {
                                    first = row[offset];
                                    second = row[offset + FileStream.ProcessOutline(62245)];
                                    channel = row[offset + FileStream.ProcessOutline(62249)];
                                    // The background weight is (constant − alpha) times a factor,
                                    // so the fixed background contributes more as alpha falls.
                                    // Each channel becomes (alpha·channel + background) shifted
                                    // right.
                                    background = (FileStream.ProcessOutline(62253) - alpha) * FileStream.ProcessOutline(62257);
                                    first = (byte)(alpha * first + background >> FileStream.ProcessOutline(62261));
                                    second = (byte)(alpha * second + background >> FileStream.ProcessOutline(62265));
                                    channel = (byte)(alpha * channel + background >> FileStream.ProcessOutline(62269));
                                    // The blended values are stored in swapped positions: the
                                    // value read from an offset slot goes to the base slot, and
                                    // the base-slot value goes to another offset. The alpha slot
                                    // is then set to a fixed byte.
                                    row[offset] = channel;
                                    row[offset + FileStream.ProcessOutline(62273)] = second;
                                    row[offset + FileStream.ProcessOutline(62277)] = first;
                                    row[offset + FileStream.ProcessOutline(62281)] = (byte)FileStream.ProcessOutline(62285);
                                }
                            }
                            else
                            {
                                // Pixels that are not blended still have the same two slots
                                // exchanged, so all pixels end up in one byte order.
                                channel = row[offset + FileStream.ProcessOutline(62289)];
                                row[offset + FileStream.ProcessOutline(62293)] = row[offset];
                                row[offset] = channel;
                            }
                        }
                    }
                }
                else
                {
                    // With compositing off, every pixel only has its two slots exchanged. The
                    // alpha slot is left as read.
                    for (int rowIndex = FileStream.ProcessOutline(62305); rowIndex < rows.Length; rowIndex += FileStream.ProcessOutline(62325))
                    {
                        byte[] row = rows[rowIndex];
                        for (int offset = FileStream.ProcessOutline(62309); offset < row.Length; offset += FileStream.ProcessOutline(62321))
                        {
                            channel = row[offset + FileStream.ProcessOutline(62313)];
                            row[offset + FileStream.ProcessOutline(62317)] = row[offset];
                            row[offset] = channel;
                        }
                    }
                }
            }
            else
            {
                // In the int layout, each pixel is one int, and its four fields are unpacked into
                // these bytes with shift-and-mask operations.
                byte first, second, third, fourth;
                int background;
                int[][] rows = (object)DisableQueue as int[][];
                if (UnregisterLine)
                {
                    for (int rowIndex = FileStream.ProcessOutline(62329); rowIndex < rows.Length; rowIndex += FileStream.ProcessOutline(62413))
                    {
                        int[] row = rows[rowIndex];
                        for (int offset = FileStream.ProcessOutline(62333); offset < row.Length; offset += FileStream.ProcessOutline(62409))
                        {
                            first = (byte)(row[offset] >> FileStream.ProcessOutline(62337) & FileStream.ProcessOutline(62341));
                            second = (byte)(row[offset] >> FileStream.ProcessOutline(62345) & FileStream.ProcessOutline(62349));
                            third = (byte)(row[offset] & FileStream.ProcessOutline(62353));
                            // This field is taken by shift alone with no mask. The cast to byte
                            // keeps only the low eight bits of the shifted int (unchecked by
                            // default), which discards sign-extension bits.
                            fourth = (byte)(row[offset] >> FileStream.ProcessOutline(62357));
                            if (fourth < FileStream.ProcessOutline(62361))
                            {
                                if (fourth == FileStream.ProcessOutline(62365))
                                {
                                    int fill = FileStream.ProcessOutline(62369);
                                    third = (byte)fill;
                                    second = (byte)fill;
                                    first = (byte)fill;
                                }
                                else
                                {
                                    // Same weighting as the byte path: the background share grows
                                    // as the fourth field falls below its maximum.
                                    background = (FileStream.ProcessOutline(62373) - fourth) * FileStream.ProcessOutline(62377);
                                    first = (byte)(fourth * first + background >> FileStream.ProcessOutline(62381));
                                    second = (byte)(fourth * second + background >> FileStream.ProcessOutline(62385));
                                    third = (byte)(fourth * third + background >> FileStream.ProcessOutline(62389));
                                }
                            }
                            // Repacks the fields in a different order from the unpacking, with
                            // third, second and first at new shifts, plus a fixed term where the
                            // fourth field was. Every pixel in this branch is rewritten, including
                            // ones that skipped blending.
                            row[offset] = (third << FileStream.ProcessOutline(62393)) + (second << FileStream.ProcessOutline(62397)) + (first << FileStream.ProcessOutline(62401)) + FileStream.ProcessOutline(62405);
                        }
                    }
                }
                else
                {
                    for (int rowIndex = FileStream.ProcessOutline(62417); rowIndex < rows.Length; rowIndex += FileStream.ProcessOutline(62469))
                    {
                        int[] row = rows[rowIndex];
                        for (int offset = FileStream.ProcessOutline(62421); offset < row.Length; offset += FileStream.ProcessOutline(62465))
                        {
                            // Without compositing, all four fields are extracted and repacked in a
                            // new order. The fourth field is added unshifted as the lowest field.
                            fourth = (byte)(row[offset] >> FileStream.ProcessOutline(62425) & FileStream.ProcessOutline(62429));
                            first = (byte)(row[offset] >> FileStream.ProcessOutline(62433) & FileStream.ProcessOutline(62437));
                            second = (byte)(row[offset] >> FileStream.ProcessOutline(62441) & FileStream.ProcessOutline(62445));
                            third = (byte)(row[offset] & FileStream.ProcessOutline(62449));
                            row[offset] = (third << FileStream.ProcessOutline(62453)) + (second << FileStream.ProcessOutline(62457)) + (first << FileStream.ProcessOutline(62461)) + fourth;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tests the requested size against the stored rows. If there are fewer rows than
        /// colorInitialized, the result is a fixed flag. Otherwise, the row at a fixed index is
        /// compared with e·currentColor elements, so only that one row's length is checked.
        /// </summary>
        internal override bool DisableDisk(int e, int colorInitialized)
        {
            wrapperSet[][] rows = DisableQueue;
            return rows.Length < colorInitialized ? FileStream.ProcessOutline(62481) != 0 : (rows[FileStream.ProcessOutline(62473)].Length < e * currentColor ? 1 : 0) == FileStream.ProcessOutline(62477);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override PartitionSettings ToggleCommand(int e, int colorInitialized, int childCaption, int idInstance, bool currentCategory)
        {
            DialogConverter<wrapperSet> copy = new DialogConverter<wrapperSet>(e, colorInitialized, childCaption, idInstance);
            if (currentCategory)
            {
                if (typeof(wrapperSet) == typeof(byte))
                {
                    byte[][] source = (object)DisableQueue as byte[][];
                    byte[][] target = (object)copy.DisableQueue as byte[][];
                    for (int line = FileStream.ProcessOutline(62485); line < idInstance; line += FileStream.ProcessOutline(62501))
                    {
                        // In the byte layout, both the starting column and the count are scaled by
                        // the per-pixel byte factor, because each pixel spans several bytes.
                        System.Array.Copy(source[colorInitialized - syncObjectEnabled.colorInitialized + line], (e - syncObjectEnabled.wrapperSet) * FileStream.ProcessOutline(62489), target[line], FileStream.ProcessOutline(62493), childCaption * FileStream.ProcessOutline(62497));
                    }
                }
                else
                {
                    int[][] source = (object)DisableQueue as int[][];
                    int[][] target = (object)copy.DisableQueue as int[][];
                    for (int line = FileStream.ProcessOutline(62505); line < idInstance; line += FileStream.ProcessOutline(62513))
                    {
                        // In the int layout, one element is one pixel, so the column offset and
                        // childCaption are used as element counts directly.
                        System.Array.Copy(source[colorInitialized - syncObjectEnabled.colorInitialized + line], e - syncObjectEnabled.wrapperSet, target[line], FileStream.ProcessOutline(62509), childCaption);
                    }
                }
            }
            return copy;
        }

        /// <summary>
        /// Writes managerID rows to the stream through one reusable scratch buffer of
        /// rootName·factor bytes. Before each write, it records the stream position in
        /// colorInitialized and the row length in childCaption, so both arrays need at least
        /// managerID entries and the stream must report Position.
        /// </summary>
        internal override void ReducePath(System.IO.Stream e, int[] colorInitialized, int[] childCaption)
        {
            int rowLength = rootName * FileStream.ProcessOutline(62517);
            byte swap;
            byte[] buffer = new byte[rowLength];
            if (typeof(wrapperSet) == typeof(byte))
            {
                byte[][] rows = (object)DisableQueue as byte[][];
                for (int rowIndex = FileStream.ProcessOutline(62521); rowIndex < managerID; rowIndex += FileStream.ProcessOutline(62553))
                {
                    // Buffer.BlockCopy counts bytes, so an int row is copied as its raw in-memory
                    // bytes. The per-pixel reordering below then works on those bytes.
                    System.Buffer.BlockCopy(rows[rowIndex], FileStream.ProcessOutline(62525), buffer, FileStream.ProcessOutline(62529), rowLength);
                    for (int offset = FileStream.ProcessOutline(62533); offset < buffer.Length; offset += FileStream.ProcessOutline(62545))
                    {
                        swap = buffer[offset + FileStream.ProcessOutline(62537)];
                        buffer[offset + FileStream.ProcessOutline(62541)] = buffer[offset];
                        buffer[offset] = swap;
                    }
                    // The position is truncated to int by the cast, so offsets are recorded as int
                    // values.
                    colorInitialized[rowIndex] = (int)e.Position;
                    e.Write(buffer, FileStream.ProcessOutline(62549), rowLength);
                    childCaption[rowIndex] = rowLength;
                }
            }
            else
            {
                int[][] rows = (object)DisableQueue as int[][];
                for (int rowIndex = FileStream.ProcessOutline(62557); rowIndex < managerID; rowIndex += FileStream.ProcessOutline(62605))
                {
                    System.Buffer.BlockCopy(rows[rowIndex], FileStream.ProcessOutline(62561), buffer, FileStream.ProcessOutline(62565), rowLength);
                    // Each int pixel's four bytes are reordered through a chain of moves, with the
                    // saved first byte going to the last slot written.
                    for (int offset = FileStream.ProcessOutline(62569); offset < buffer.Length; offset += FileStream.ProcessOutline(62597))
                    {
                        swap = buffer[offset];
                        buffer[offset] = buffer[offset + FileStream.ProcessOutline(62573)];
                        buffer[offset + FileStream.ProcessOutline(62577)] = buffer[offset + FileStream.ProcessOutline(62581)];
                        buffer[offset + FileStream.ProcessOutline(62585)] = buffer[offset + FileStream.ProcessOutline(62589)];
                        buffer[offset + FileStream.ProcessOutline(62593)] = swap;
                    }
                    colorInitialized[rowIndex] = (int)e.Position;
                    e.Write(buffer, FileStream.ProcessOutline(62601), rowLength);
                    childCaption[rowIndex] = rowLength;
                }
            }
        }
        /// <summary>
        /// Copies row e into the caller's array starting at childCaption, then reorders bytes only
        /// within that copied span; the stored rows are not changed. The length comes from
        /// syncObjectEnabled.AllocateStub, not from the row's own length.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void OpenPartition(int e, byte[] colorInitialized, int childCaption, int idInstance)
        {
            int length = syncObjectEnabled.AllocateStub * FileStream.ProcessOutline(62609);
            byte swap;
            if (typeof(wrapperSet) == typeof(byte))
            {
                byte[][] rows = (object)DisableQueue as byte[][];
                System.Buffer.BlockCopy(rows[e], FileStream.ProcessOutline(62613), colorInitialized, childCaption, length);
                // The loop is bounded by childCaption and childCaption + length, so bytes outside
                // the copied span stay untouched.
                for (int offset = childCaption; offset < length + childCaption; offset += FileStream.ProcessOutline(62625))
                {
                    swap = colorInitialized[offset + FileStream.ProcessOutline(62617)];
                    colorInitialized[offset + FileStream.ProcessOutline(62621)] = colorInitialized[offset];
                    colorInitialized[offset] = swap;
                }
            }
            else
            {
                int[][] rows = (object)DisableQueue as int[][];
                System.Buffer.BlockCopy(rows[e], FileStream.ProcessOutline(62629), colorInitialized, childCaption, length);
                for (int offset = childCaption; offset < length + childCaption; offset += FileStream.ProcessOutline(62657))
                {
                    swap = colorInitialized[offset];
                    colorInitialized[offset] = colorInitialized[offset + FileStream.ProcessOutline(62633)];
                    colorInitialized[offset + FileStream.ProcessOutline(62637)] = colorInitialized[offset + FileStream.ProcessOutline(62641)];
                    colorInitialized[offset + FileStream.ProcessOutline(62645)] = colorInitialized[offset + FileStream.ProcessOutline(62649)];
                    colorInitialized[offset + FileStream.ProcessOutline(62653)] = swap;
                }
            }
        }
    }

    /// <summary>
    /// Stores pixels in one flat byte array held in the wrapperSet field. Method parameters share
    /// that name, so the methods write this.wrapperSet to reach the field.
    /// </summary>
    public class NetworkStack : PathLoader
    {
        /// <summary>
        /// Chains to the allocating constructor with fixed values for the first two arguments.
        /// outputHandle is set only here, after allocation.
        /// </summary>
        public NetworkStack(int wrapperSet, int colorInitialized)
        : this(FileStream.ProcessOutline(62925), FileStream.ProcessOutline(62929), wrapperSet, colorInitialized)
        {
            outputHandle = FileStream.ProcessOutline(62933) != 0;
        }

        /// <summary>
        /// Allocates directly with fixed sizes and does not chain, so outputHandle is not assigned
        /// by this constructor.
        /// </summary>
        public NetworkStack()
        {
            DisconnectBitmap(FileStream.ProcessOutline(62937), FileStream.ProcessOutline(62941), FileStream.ProcessOutline(62945), FileStream.ProcessOutline(62949));
        }

        internal NetworkStack(int wrapperSet, int colorInitialized, int childCaption, int idInstance)
        {
            DisconnectBitmap(wrapperSet, colorInitialized, childCaption, idInstance);
        }

        /// <summary>
        /// The third and fourth arguments become the row length (rootName) and row count
        /// (managerID), and the array holds their product times a per-pixel byte factor, computed
        /// in int. syncObjectEnabled spans from the origin (wrapperSet, colorInitialized) to the
        /// origin plus that size. Zero sizes give an empty array, and the pixel loops then do
        /// nothing.
        /// </summary>
        internal override void DisconnectBitmap(int wrapperSet, int colorInitialized, int childCaption, int idInstance)
        {
            rootName = childCaption;
            managerID = idInstance;
            this.wrapperSet = new byte[childCaption * idInstance * FileStream.ProcessOutline(62709)];
            propStoreCount = FileStream.ProcessOutline(62713);
            outputInitialized = (NetworkEventArgs)FileStream.ProcessOutline(62717);
            syncObjectEnabled = new ComponentFactory(wrapperSet, colorInitialized, wrapperSet + rootName, colorInitialized + managerID);
        }

        /// <summary>
        /// The array is created as AddinInfo[] but typed DriveStream[]. Through array covariance,
        /// storing any non-AddinInfo DriveStream into containerHandle later throws
        /// ArrayTypeMismatchException. Each entry is constructed with a reference back to this
        /// stack.
        /// </summary>
        internal override void InsertGroup(int wrapperSet)
        {
            NetworkStack self = this;
            DriveStream[] items = new AddinInfo[wrapperSet];
            self.containerHandle = items;
            for (int index = FileStream.ProcessOutline(62721); index < wrapperSet; index += FileStream.ProcessOutline(62725))
            {
                containerHandle[index] = new AddinInfo(this);
            }
        }
        /// <summary>
        /// Exchanges two slots within each pixel across the whole array, in place.
        /// </summary>
        public override void RebuildMethod()
        {
            byte swap;
            int offset = FileStream.ProcessOutline(62729);
            for (; offset < wrapperSet.Length; offset += FileStream.ProcessOutline(62741))
            {
                swap = wrapperSet[offset];
                wrapperSet[offset] = wrapperSet[offset + FileStream.ProcessOutline(62733)];
                wrapperSet[offset + FileStream.ProcessOutline(62737)] = swap;
            }
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override PartitionSettings ToggleCommand(int wrapperSet, int colorInitialized, int childCaption, int idInstance, bool currentCategory)
        {
            OutlineOptions result = new OutlineOptions(wrapperSet, colorInitialized, childCaption, idInstance);
            if (currentCategory)
            {
                int targetOffset = FileStream.ProcessOutline(62745);
                int sourceOffset = FileStream.ProcessOutline(62749);
                for (int line = FileStream.ProcessOutline(62753); line < idInstance; line += FileStream.ProcessOutline(62797))
                {
                    for (int column = FileStream.ProcessOutline(62757); column < childCaption; column += FileStream.ProcessOutline(62793))
                    {
                        // Both offsets are recomputed for every pixel, so their initial values
                        // above are never read. The target stride is childCaption, the width of
                        // the result.
                        sourceOffset = FileStream.ProcessOutline(62761) * ((line + colorInitialized) * rootName + (column + wrapperSet));
                        targetOffset = FileStream.ProcessOutline(62765) * (line * childCaption + column);
                        result.DisableQueue[targetOffset] = this.wrapperSet[sourceOffset];
                        result.DisableQueue[targetOffset + FileStream.ProcessOutline(62769)] = this.wrapperSet[sourceOffset + FileStream.ProcessOutline(62773)];
                        result.DisableQueue[targetOffset + FileStream.ProcessOutline(62777)] = this.wrapperSet[sourceOffset + FileStream.ProcessOutline(62781)];
                        // The target's fourth slot gets a fixed byte, because the source provides
                        // only three bytes per pixel here.
                        result.DisableQueue[targetOffset + FileStream.ProcessOutline(62785)] = (byte)FileStream.ProcessOutline(62789);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Fills every pixel's three slots in reverse argument order: childCaption goes to the base
        /// slot, then colorInitialized, then wrapperSet.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void UnregisterForm(byte wrapperSet, byte colorInitialized, byte childCaption, byte idInstance)
        {
            for (int offset = FileStream.ProcessOutline(62801); offset < this.wrapperSet.Length; offset += FileStream.ProcessOutline(62813))
            {
                this.wrapperSet[offset] = childCaption;
                this.wrapperSet[offset + FileStream.ProcessOutline(62805)] = colorInitialized;
                this.wrapperSet[offset + FileStream.ProcessOutline(62809)] = wrapperSet;
            }
        }
        /// <summary>
        /// Writes the array as stored, starting at a fixed offset, with no per-pixel reordering.
        /// Stream.Write throws if the count exceeds what the array holds after that offset.
        /// </summary>
        internal override void RegisterSymbol(System.IO.Stream wrapperSet)
        {
            wrapperSet.Write(this.wrapperSet, FileStream.ProcessOutline(62817), rootName * managerID * FileStream.ProcessOutline(62821));
        }
        /// <summary>
        /// Compares the byte size implied by the requested size with the current array length, then
        /// equates that outcome with a fixed value.
        /// </summary>
        internal override bool DisableDisk(int wrapperSet, int colorInitialized)
        {
            return (wrapperSet * colorInitialized * FileStream.ProcessOutline(62825) > this.wrapperSet.Length ? 1 : 0) == FileStream.ProcessOutline(62829);
        }
        /// <summary>
        /// Replaces the storage outright. A non-byte[] object throws InvalidCastException, and
        /// rootName, managerID and syncObjectEnabled are left as they were, so the new array must
        /// match them.
        /// </summary>
        internal override void PrintNode(object wrapperSet)
        {
            this.wrapperSet = (byte[])wrapperSet;
        }
        /// <summary>
        /// Computes the byte size from the two dimensions kept in syncObjectEnabled.
        /// </summary>
        internal override int UpdateTextFile()
        {
            return syncObjectEnabled.AllocateMenu * syncObjectEnabled.AllocateStub * FileStream.ProcessOutline(62833);
        }
        /// <summary>
        /// Row count and row length come from syncObjectEnabled, and row i starts at i·rowLength in
        /// the flat data. Each row is copied into one scratch buffer, has two slots per pixel
        /// swapped, and is written out.
        /// </summary>
        internal override void ReducePath(System.IO.Stream wrapperSet, int[] colorInitialized, int[] childCaption)
        {
            int rowCount = syncObjectEnabled.AllocateMenu;
            int rowLength = syncObjectEnabled.AllocateStub * FileStream.ProcessOutline(62837);
            byte swap;
            byte[] buffer = new byte[rowLength];
            byte[] data = DisableQueue;
            for (int rowIndex = FileStream.ProcessOutline(62841); rowIndex < rowCount; rowIndex += FileStream.ProcessOutline(62869))
            {
                System.Buffer.BlockCopy(data, rowIndex * rowLength, buffer, FileStream.ProcessOutline(62845), rowLength);
                for (int offset = FileStream.ProcessOutline(62849); offset < buffer.Length; offset += FileStream.ProcessOutline(62861))
                {
                    swap = buffer[offset + FileStream.ProcessOutline(62853)];
                    buffer[offset + FileStream.ProcessOutline(62857)] = buffer[offset];
                    buffer[offset] = swap;
                }
                wrapperSet.Write(buffer, FileStream.ProcessOutline(62865), rowLength);
            }
        }
        /// <summary>
        /// Swaps two slots per pixel in place, encodes the whole array to the stream, then runs a
        /// second swap pass of the same shape. If encoding throws, the second pass is skipped and
        /// the stored data keeps its swapped order.
        /// </summary>
        internal override void ResolveGroup(System.IO.Stream wrapperSet, ContextList colorInitialized, int[] childCaption, int[] idInstance)
        {
            byte[] data = DisableQueue;
            byte swap;
            for (int offset = FileStream.ProcessOutline(62873); offset < data.Length; offset += FileStream.ProcessOutline(62885))
            {
                swap = data[offset];
                data[offset] = data[offset + FileStream.ProcessOutline(62877)];
                data[offset + FileStream.ProcessOutline(62881)] = swap;
            }
            // One encoding mode goes through PathEditor.AddPage, which returns a byte count. Any
            // other mode uses a StubList encoder built over a MethodStack.
            if ((int)colorInitialized == FileStream.ProcessOutline(62889))
            {
                long start = wrapperSet.Position;
                System.IO.MemoryStream source = new System.IO.MemoryStream(data);
                long written = PathEditor.AddPage((System.IO.Stream)source, wrapperSet);
                // The stream position is set explicitly to its start plus the reported count,
                // which requires a seekable stream.
                wrapperSet.Position = start + written;
            }
            else
            {
                System.IO.MemoryStream source = new System.IO.MemoryStream(data);
                StubList encoder = new StubList(new MethodStack());
                encoder.AttachControl(source, wrapperSet);
            }
            for (int offset = FileStream.ProcessOutline(62893); offset < data.Length; offset += FileStream.ProcessOutline(62905))
            {
                swap = data[offset];
                data[offset] = data[offset + FileStream.ProcessOutline(62897)];
                data[offset + FileStream.ProcessOutline(62901)] = swap;
            }
        }
        /// <summary>
        /// Copies row wrapperSet from the flat array into the caller's buffer at childCaption, then
        /// swaps two slots per pixel only inside that copied span; the stored data stays as it was.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void OpenPartition(int wrapperSet, byte[] colorInitialized, int childCaption, int idInstance)
        {
            int length = syncObjectEnabled.AllocateStub * FileStream.ProcessOutline(62909);
            System.Buffer.BlockCopy(DisableQueue, wrapperSet * length, colorInitialized, childCaption, length);
            byte swap;
            int offset = childCaption;
            for (; offset < length + childCaption; offset += FileStream.ProcessOutline(62921))
            {
                swap = colorInitialized[offset + FileStream.ProcessOutline(62913)];
                colorInitialized[offset + FileStream.ProcessOutline(62917)] = colorInitialized[offset];
                colorInitialized[offset] = swap;
            }
        }
    }
}
