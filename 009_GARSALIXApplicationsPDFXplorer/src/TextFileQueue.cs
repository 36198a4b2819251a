/*
 * Manages a byte buffer of width * height fixed-size groups plus a region record. It permutes
 * bytes in place, can weight three bytes of each group by a fourth, fills the buffer, copies
 * sub-regions and writes rows to a stream. Every constructor calls DisconnectBitmap, which sizes
 * the buffer and sets rootName, managerID and syncObjectEnabled. ToggleCommand, RegisterSymbol and
 * OpenPartition then rely on those fields for row lengths and offsets. PrintNode can swap in an
 * external buffer, after which the stored dimensions must still describe that buffer.
 */
using System;
using System.ComponentModel;
using System.IO;
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represents an 8-bit per channel color buffer.
    /// </summary>
    internal class TextFileQueue : PathLoader
    {
        /// <summary>
        /// Initializes a new instance of the TextFileQueue class.
        /// </summary>
        internal TextFileQueue(int width, int height)
            : this(FileStream.ProcessOutline(59401), FileStream.ProcessOutline(59405), width, height)
        {
        }
        /// <summary>
        /// Initializes a new instance of the TextFileQueue class.
        /// </summary>
        internal TextFileQueue()
        {
            DisconnectBitmap(FileStream.ProcessOutline(59409), FileStream.ProcessOutline(59413),
                    FileStream.ProcessOutline(59417), FileStream.ProcessOutline(59421));
        }
        /// <summary>
        /// Initializes a new instance of the TextFileQueue class.
        /// </summary>
        internal TextFileQueue(int x, int y, int width, int height) { DisconnectBitmap(x, y, width, height); }
        internal override void DisconnectBitmap(int x, int y, int width, int height)
        {
            // This resets the inherited sizing state. The buffer is reallocated here, so any
            // earlier contents are dropped on every call.
            outputHandle = FileStream.ProcessOutline(59109) != 0;
            rootName = width;
            managerID = height;
            wrapperSet = new byte[width * height *
                            FileStream.ProcessOutline(59113)];
            propStoreCount = FileStream.ProcessOutline(59117);
            outputInitialized = (NetworkEventArgs)FileStream.ProcessOutline(59121);
            // The region is built from (x, y) and (x + width, y + height) in the caller's
            // coordinates. ToggleCommand later subtracts two of its fields to locate source rows
            // and columns.
            syncObjectEnabled = new ComponentFactory(x, y, x + rootName, y + managerID);
        }
        internal override void InsertGroup(int count)
        {
            containerHandle = new PartitionDesigner[count];
            // Each PartitionDesigner is constructed with a reference to this instance.
            for (int i = FileStream.ProcessOutline(59125); i < count; i += FileStream.ProcessOutline(59129)) { containerHandle[i] = new PartitionDesigner(this); }
        }
        public override void RebuildMethod()
        {
            byte temp;
            // The first pass permutes the bytes inside each group, using temp as the only spare
            // slot. Each slot is read before it is overwritten, so reordering these statements
            // would lose a byte.
            for (int i = FileStream.ProcessOutline(59133);
                        i < wrapperSet.Length; i += FileStream.ProcessOutline(59161))
            {
                temp = wrapperSet[i +
                        FileStream.ProcessOutline(59137)];
                wrapperSet[i +
                        FileStream.ProcessOutline(59141)] = wrapperSet[i +
                        FileStream.ProcessOutline(59145)];
                wrapperSet[i +
                        FileStream.ProcessOutline(59149)] = wrapperSet[i +
                        FileStream.ProcessOutline(59153)];
                wrapperSet[i +
                        FileStream.ProcessOutline(59157)] = wrapperSet[i];
                wrapperSet[i] = temp;
            }
            // The optional second pass runs only when the inherited UnregisterLine flag is set. It
            // treats the group's first byte _n as a weight, and groups whose weight is at or above
            // the threshold are left unchanged.
            if (UnregisterLine)
            {
                byte _a;
                byte _b;
                byte _n;
                int __;
                for (int i = FileStream.ProcessOutline(59165);
                        i < wrapperSet.Length; i += FileStream.ProcessOutline(59241))
                {
                    _n = wrapperSet[i];
                    if (_n <
                        FileStream.ProcessOutline(59169))
                    {
                        // One special weight value sets all four bytes to a single constant
                        // instead of blending.
                        if (_n ==
                            FileStream.ProcessOutline(59173))
                        {
                            wrapperSet[i] = wrapperSet[i +
                                FileStream.ProcessOutline(59177)] = wrapperSet[i +
                                FileStream.ProcessOutline(59181)] = wrapperSet[i +
                                FileStream.ProcessOutline(59185)] =
                                (byte)FileStream.ProcessOutline(59189);
                        }
                        else
                        {
                            _a = wrapperSet[i +
                                    FileStream.ProcessOutline(59193)];
                            _b = wrapperSet[i +
                                    FileStream.ProcessOutline(59197)];
                            temp = wrapperSet[i +
                                    FileStream.ProcessOutline(59201)];
                            // __ is the fixed contribution of the complement weight. Each of the
                            // three bytes becomes (_n * byte + __) >> shift, a weighted mix of
                            // that byte and a constant, and the weight byte itself is then
                            // replaced by a constant.
                            __ = (FileStream.ProcessOutline(59205) - _n) *
                                FileStream.ProcessOutline(59209);
                            _a = (byte)((_n * _a + __) >>
                                FileStream.ProcessOutline(59213));
                            _b = (byte)((_n * _b + __) >>
                                FileStream.ProcessOutline(59217));
                            temp = (byte)((_n * temp + __) >>
                                FileStream.ProcessOutline(59221));
                            wrapperSet[i] = (byte)FileStream.ProcessOutline(59225);
                            wrapperSet[i +
                                    FileStream.ProcessOutline(59229)] = _a;
                            wrapperSet[i +
                                    FileStream.ProcessOutline(59233)] = _b;
                            wrapperSet[i +
                                    FileStream.ProcessOutline(59237)] = temp;
                        }
                    }
                }
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override PartitionSettings ToggleCommand(int x, int y, int width, int height, bool copyData)
        {
            // The new queue is sized for the requested region with a freshly allocated, zeroed
            // buffer. Without copyData it is returned empty.
            var list = new TextFileQueue(x, y, width, height);
            if (copyData)
            {
                for (int i = FileStream.ProcessOutline(59245);
                    i < height; i += FileStream.ProcessOutline(59261))
                {
                    // Row i copies width groups, starting at row (y - colorInitialized + i) and
                    // column (x - wrapperSet) of this buffer; both are counted in groups and
                    // scaled to bytes. The requested region must lie inside this buffer, or
                    // Array.Copy throws.
                    Array.Copy(wrapperSet, ((y - syncObjectEnabled.colorInitialized + i) * rootName +
                        (x - syncObjectEnabled.wrapperSet)) *
                        FileStream.ProcessOutline(59249), list.wrapperSet, i * width *
                        FileStream.ProcessOutline(59253), width *
                        FileStream.ProcessOutline(59257));
                }
            }

            return list;
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void UnregisterForm(byte first, byte second, byte third, byte fourth)
        {
            // The same four bytes are written into every group, overwriting the whole buffer.
            for (int i = FileStream.ProcessOutline(59265);
                        i < wrapperSet.Length; i += FileStream.ProcessOutline(59281))
            {
                wrapperSet[i] = first;
                wrapperSet[i +
                        FileStream.ProcessOutline(59269)] = second;
                wrapperSet[i +
                        FileStream.ProcessOutline(59273)] = third;
                wrapperSet[i +
                        FileStream.ProcessOutline(59277)] = fourth;
            }
        }
        internal override void RegisterSymbol(Stream stream)
        {
            int t = FileStream.ProcessOutline(59285);
            // One row-sized scratch buffer is reused for every row, and each row is fully rebuilt
            // before it is written.
            byte[] buffer = new byte[FileStream.ProcessOutline(59289) * rootName];
            int i, r, g, b;
            for (int y = FileStream.ProcessOutline(59293); y < managerID; y += FileStream.ProcessOutline(59357))
            {
                // t is recomputed from y at the start of each row, so the per-group increment
                // below only has to stay correct within a row.
                t =
                    FileStream.ProcessOutline(59297) * y * rootName;
                for (int x = FileStream.ProcessOutline(59301);
                                x < rootName; x += FileStream.ProcessOutline(59349))
                {
                    i =
                        FileStream.ProcessOutline(59305) * x;
                    // Three bytes are read from fixed offsets within the source group. They are
                    // placed in the row buffer together with the group's first byte, each at its
                    // own position derived from x.
                    b = wrapperSet[t + FileStream.ProcessOutline(59309)]; 
                    g = wrapperSet[t + FileStream.ProcessOutline(59321)]; 
                    r = wrapperSet[t + FileStream.ProcessOutline(59333)];
                    buffer[i] = (byte)b; 
                    buffer[FileStream.ProcessOutline(59313) * x +
                        FileStream.ProcessOutline(59317)] = (byte)g; 
                    buffer[FileStream.ProcessOutline(59325) * x +
                        FileStream.ProcessOutline(59329)] = (byte)r; 
                    buffer[FileStream.ProcessOutline(59337) * x +
                        FileStream.ProcessOutline(59341)] = wrapperSet[t]; 
                    t += FileStream.ProcessOutline(59345);
                }
                stream.Write(buffer, FileStream.ProcessOutline(59353), buffer.Length);
            }
        }

        internal override bool DisableDisk(int width, int height)
        {
            // The size check collapses to 0 or 1 and is compared with a constant. The result
            // therefore reports whether width * height groups fit in the current buffer, with the
            // constant deciding which outcome maps to true.
            return (width * height * FileStream.ProcessOutline(59361) >
                wrapperSet.Length ? 1 : 0) ==
                FileStream.ProcessOutline(59365);
        }
        /// <summary>
        /// The caller's array is adopted without copying it or checking its size. The cast throws
        /// InvalidCastException for any other type, and later calls assume the array still matches
        /// rootName and managerID.
        /// </summary>
        internal override void PrintNode(object buffer) { wrapperSet = (byte[])buffer; }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void OpenPartition(int row, byte[] destination, int offset, int count)
        {
            // length is one row of the region in bytes. Buffer.BlockCopy counts in bytes, so row *
            // length is a byte offset into DisableQueue.
            int length = syncObjectEnabled.AllocateStub * FileStream.ProcessOutline(59369);
            Buffer.BlockCopy(DisableQueue, row *
                                length, destination,
                                offset,
                                length);
            byte temp;
            // Only the bytes just copied, from offset to offset + length, are permuted group by
            // group, so the rest of destination is untouched. Statement order matters here for the
            // same reason as in RebuildMethod.
            for (int i = offset;
                        i < length + offset; i += FileStream.ProcessOutline(59397))
            {
                temp = destination[i];
                destination[i] = destination[i +
                        FileStream.ProcessOutline(59373)];
                destination[i +
                        FileStream.ProcessOutline(59377)] = destination[i +
                        FileStream.ProcessOutline(59381)];
                destination[i +
                        FileStream.ProcessOutline(59385)] = destination[i +
                        FileStream.ProcessOutline(59389)];
                destination[i +
                        FileStream.ProcessOutline(59393)] = temp;
            }
        }
    }
}
