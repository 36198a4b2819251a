/*
 * Wraps a flat pixel array of either bytes or ints for a picture of a given size and writes it out
 * row by row. The real storage is an inner store picked by the element type in the constructor: an
 * XmlFileQueue for byte and a ConnectionScope for int. Sizing, flags and resizing are passed
 * through to that store. The `data` field caches the store's array so that `AllocateDockingPane`
 * can hand it out typed as `T0[]`. Any element type other than byte or int is rejected at
 * construction.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <typeparam name="T0">Type of the matrix elements.</typeparam>
    public class PcitureLayout<T0> : TreeNodeAttribute where T0 : struct
    {
        /// <summary>
        /// Cached reference to the inner store's pixel array, held as object so that one field can
        /// carry either `byte[]` or `int[]`; it is refreshed whenever the store may have replaced
        /// its array.
        /// </summary>
        private object data;

        /// <summary>
        /// Gives a picture of the requested size whose position comes from two table constants.
        /// </summary>
        public PcitureLayout(int width, int height) : this(AspectSettings.DisposeTreeNode(74306), AspectSettings.DisposeTreeNode(74310), width, height) { }

        public PcitureLayout() : this(AspectSettings.DisposeTreeNode(74314), AspectSettings.DisposeTreeNode(74318), AspectSettings.DisposeTreeNode(74322), AspectSettings.DisposeTreeNode(74326)) { }

        /// <summary>
        /// Passes a null array so that the inner store creates its own storage instead of wrapping
        /// a caller's array.
        /// </summary>
        internal PcitureLayout(int x, int y, int width, int height) : this((T0[])null, x, y, width, height) { }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public PcitureLayout(T0[] data, int x, int y, int width, int height)
        {
            rootAddress = AspectSettings.DisposeTreeNode(74330) != 0;
            // The type test picks the inner store, and `T0` is checked again the same way wherever
            // the array is read, so those checks must stay in step with this one.
            if (typeof(T0) == typeof(byte))
            {
                // A supplied byte array is passed through to the inner store, as int data is
                // below.
                valuesDisposed = new XmlFileQueue((object)data as byte[], x, y, width, height);
                // Reads the array back from the store rather than keeping `data`, since with a
                // null argument the store is the one that allocates it.
                this.data = (valuesDisposed as XmlFileQueue).AllocateDockingPane;
            }
            else if (typeof(T0) == typeof(int))
            {
                // With a null argument this is null too, and ConnectionScope then allocates.
                int[] values = (object)data as int[];
                valuesDisposed = new ConnectionScope(values, x, y, width, height);
                this.data = (valuesDisposed as ConnectionScope).AllocateDockingPane;
            }
            else
                throw new ArgumentOutOfRangeException(TextFileSerializer.ShowBuilder(347421));

            // Handler and length are copied from the store once, at construction.
            lastHandler = valuesDisposed.CheckAssembly;
            variableLength = valuesDisposed.UncheckEditor;
            parentPath = width;
            outputPosition = height;
        }

        /// <summary>
        /// `as` yields null only when `data` is null, because the constructor stores an array that
        /// matches `T0`.
        /// </summary>
        public T0[] AllocateDockingPane { get { return data as T0[]; } }

        /// <summary>
        /// The flag lives only in the inner store, so readers of either object see the same value.
        /// </summary>
        internal override bool ListConfig
        {
            get { return valuesDisposed.ListConfig; }
            set { valuesDisposed.ListConfig = value; }
        }

        /// <summary>
        /// The size fields are updated before the store resizes, and the store may replace its
        /// array while doing so.
        /// </summary>
        internal override void AllocateProject(int x, int y, int width, int height)
        {
            parentPath = width;
            outputPosition = height;

            valuesDisposed.AllocateProject(x, y, width, height);

            // Re-caches the array, since `AllocateDockingPane` would otherwise return the old
            // array after a resize.
            if (typeof(T0) == typeof(byte))
                data = (valuesDisposed as XmlFileQueue).AllocateDockingPane;
            else if (typeof(T0) == typeof(int))
                data = (valuesDisposed as ConnectionScope).AllocateDockingPane;
        }

        internal override VectorStream AddEditor()
        {
            return valuesDisposed.AddEditor();
        }

        internal override bool ResolveStub(int width, int height)
        {
            return valuesDisposed.ResolveStub(width, height);
        }

        /// <summary>
        /// Writes the whole picture as one run with no per-row bookkeeping; `offsets` and `lengths`
        /// are not touched here.
        /// </summary>
        internal override void OrderAssembly(Stream stream, int[] offsets, int[] lengths)
        {
            int width = urlCache.DetachView;
            int height = urlCache.AllocateQueue;
            // Row length is counted in bytes, so it serves both the byte array and
            // Buffer.BlockCopy on the int array.
            int rowLength = width * AspectSettings.DisposeTreeNode(74218);

            if (typeof(T0) == typeof(byte))
            {
                byte[] pixels = (object)AllocateDockingPane as byte[];
                // Byte pixels are written in a single call, unchanged.
                stream.Write(pixels, AspectSettings.DisposeTreeNode(74222), rowLength * height);
            }
            else
            {
                byte swap;
                // One row buffer is reused for every row, so the reordering below never alters the
                // stored pixels.
                byte[] buffer = new byte[rowLength];
                int[] pixels = (object)AllocateDockingPane as int[];
                for (int row = AspectSettings.DisposeTreeNode(74226); row < height; row += AspectSettings.DisposeTreeNode(74270))
                {
                    // Buffer.BlockCopy takes byte offsets even on an `int[]`, which is why `row *
                    // rowLength` addresses the start of the row.
                    Buffer.BlockCopy(pixels, row * rowLength, buffer, AspectSettings.DisposeTreeNode(74230), rowLength);

                    // Swaps two pairs of bytes inside each pixel group so that the written channel
                    // order differs from the in-memory int layout.
                    for (int i = AspectSettings.DisposeTreeNode(74234); i < buffer.Length; i += AspectSettings.DisposeTreeNode(74262))
                    {
                        swap = buffer[i + AspectSettings.DisposeTreeNode(74238)];
                        buffer[i + AspectSettings.DisposeTreeNode(74242)] = buffer[i];
                        buffer[i] = swap;
                        swap = buffer[i + AspectSettings.DisposeTreeNode(74246)];
                        buffer[i + AspectSettings.DisposeTreeNode(74250)] = buffer[i + AspectSettings.DisposeTreeNode(74254)];
                        buffer[i + AspectSettings.DisposeTreeNode(74258)] = swap;
                    }
                    stream.Write(buffer, AspectSettings.DisposeTreeNode(74266), rowLength);
                }
            }
        }

        /// <summary>
        /// Copies one row into the caller's buffer at `offset`; the buffer must have room for
        /// `rowLength` bytes from there.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void IncreaseComponent(int row, byte[] buffer, int offset, int length)
        {
            int rowLength = urlCache.DetachView * AspectSettings.DisposeTreeNode(74274);

            if (typeof(T0) == typeof(byte))
            {
                byte[] pixels = (object)AllocateDockingPane as byte[];
                Buffer.BlockCopy(pixels, row * rowLength, buffer, offset, rowLength);
            }
            else
            {
                byte swap;
                int[] pixels = (object)AllocateDockingPane as int[];
                Buffer.BlockCopy(pixels, row * rowLength, buffer, offset, rowLength);

                // The loop is bounded by `offset` and `rowLength` and not by the buffer length, so
                // bytes outside the row slot are left untouched.
                for (int i = offset; i < rowLength + offset; i += AspectSettings.DisposeTreeNode(74302))
                {
                    swap = buffer[i + AspectSettings.DisposeTreeNode(74278)];
                    buffer[i + AspectSettings.DisposeTreeNode(74282)] = buffer[i];
                    buffer[i] = swap;
                    swap = buffer[i + AspectSettings.DisposeTreeNode(74286)];
                    buffer[i + AspectSettings.DisposeTreeNode(74290)] = buffer[i + AspectSettings.DisposeTreeNode(74294)];
                    buffer[i + AspectSettings.DisposeTreeNode(74298)] = swap;
                }
            }
        }
    }
}
