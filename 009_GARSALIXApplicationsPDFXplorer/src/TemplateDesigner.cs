/*
 * Generic bitmap front end whose pixel type is fixed when it is built. It is backed by a
 * `TextFileQueue` for byte pixels or a `PluginManager` for int pixels, stored in `queryHeader`.
 * The constructor picks the backing, copies its settings and caches its pixel array in `_pixels`.
 * Most calls are forwarded to that backing object. Resizing through `DisconnectBitmap` re-reads
 * the cached array. The two export methods copy rows out as bytes, reordering the bytes inside
 * each pixel.
 */
using System;
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// A class for processing a bitmap or image data.
    /// </summary>
    /// <typeparam name="T0">The pixel type, byte or int.</typeparam>
    public class TemplateDesigner<T0> : PartitionSettings where T0 : struct
    {
        #region Fields

        /// <summary>
        /// Holds either a byte[] or an int[], matching T0. It points at the backing object's array,
        /// so it must be fetched again whenever that array is replaced.
        /// </summary>
        private object _pixels;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a <see cref="TemplateDesigner{T0}"/> of the given size.
        /// </summary>
        /// <param name="width">The width of the bitmap.</param>
        /// <param name="height">The height of the bitmap.</param>
        public TemplateDesigner(int width, int height)
            : this(FileStream.ProcessOutline(61409), FileStream.ProcessOutline(61413), width, height)
        {
            
        }

        /// <summary>
        /// Gets all four geometry values from `ProcessOutline`.
        /// </summary>
        public TemplateDesigner()
            : this(FileStream.ProcessOutline(61417), FileStream.ProcessOutline(61421), FileStream.ProcessOutline(61425), FileStream.ProcessOutline(61429))
        {
            
        }

        /// <summary>
        /// Passes a null array. For int pixels, `PluginManager` then allocates its own.
        /// </summary>
        internal TemplateDesigner(int x, int y, int width, int height)
            : this(null, x, y, width, height)
        {
        }

        /// <summary>
        /// The array argument is used only in the int branch. The byte branch builds its backing
        /// object from the geometry alone.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TemplateDesigner(T0[] array, int x, int y, int width, int height)
        {
            outputHandle = FileStream.ProcessOutline(61433) != 0;

            if (typeof(T0) == typeof(byte))
            {
                queryHeader = new TextFileQueue(x, y, width, height);
                _pixels = ((queryHeader as TextFileQueue).DisableQueue);
            }
            else if (typeof(T0) == typeof(int))
            {
                int[] array_ = (array as int[]);
                queryHeader = new PluginManager(array_, x, y, width, height);
                _pixels = ((queryHeader as PluginManager).DisableQueue);
            }
            else
            {
                // Any T0 other than byte or int is rejected here, so every other method can assume
                // one of the two backings.
                throw new ArgumentOutOfRangeException("unsupported pixel format");
            }

            // Copies two settings from the backing object so this wrapper reports the same values.
            outputInitialized = queryHeader.ConnectView;
            propStoreCount = queryHeader.EditProcess;
            rootName = width;
            managerID = height;
        }


        #endregion

        #region Public Properties

        public T0[] DisableQueue
        {
            // Returns the cached array. The constructor guarantees it matches T0, so the cast does
            // not give null.
            get { return _pixels as T0[]; }
        }

        internal override bool UnregisterLine {
            get { return queryHeader.UnregisterLine; }
            // Forwards the flag, so the backing object's `IncreaseStub` sees whatever is set here.
            set { queryHeader.UnregisterLine = value; }
        }

        #endregion

        #region Diagnostics

        internal override void DisconnectBitmap(int x, int y, int width, int height)
        {
            rootName = width;
            managerID = height;

            // The backing object may replace its pixel array here, and `PluginManager` always
            // does. The cached `_pixels` is therefore refreshed straight afterwards; skipping that
            // step would leave it pointing at the old array.
            queryHeader.DisconnectBitmap(x, y, width, height);

            if (typeof(T0) == typeof(byte))
            {
                _pixels = ((queryHeader as TextFileQueue).DisableQueue);
            }
            else if (typeof(T0) == typeof(int))
            {
                _pixels = ((queryHeader as PluginManager).DisableQueue);
            }
        }

        #endregion

        internal override SymbolInfo ReplaceGroup()
        {
            return queryHeader.ReplaceGroup();
        }

        #region Helpers


        internal override bool DisableDisk(int width, int height)
        {
            return queryHeader.DisableDisk(width, height);
        }

        #endregion

        #region Export

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override DeviceProvider DisposeOptions(bool gray)
        {
            return queryHeader.DisposeOptions(gray);
        }

        internal override void ReducePath(System.IO.Stream stream, int[] buffers, int[] bufferSize)
        {
            // Row width and row count come from `syncObjectEnabled`, and `oPixel` is the byte
            // length of one row.
            int pixelPerLine = syncObjectEnabled.AllocateStub;
            int numLine = syncObjectEnabled.AllocateMenu;
            int oPixel = pixelPerLine * FileStream.ProcessOutline(61281);
            byte tmp;

            if (typeof(T0) == typeof(byte))
            {
                byte[] pixels = (DisableQueue) as byte[];
                byte[] bufferPixels = new byte[oPixel];

                for (int iLine = FileStream.ProcessOutline(61285); iLine < numLine; iLine += FileStream.ProcessOutline(61329))
                {
                    // `Buffer.BlockCopy` counts in bytes, so line `iLine` starts at byte `iLine` *
                    // `oPixel`.
                    Buffer.BlockCopy(pixels, iLine * oPixel, bufferPixels, FileStream.ProcessOutline(61289), oPixel);

                    for (int iPixel = FileStream.ProcessOutline(61293); iPixel < oPixel; iPixel += FileStream.ProcessOutline(61321))
                    {
                        // Moves the bytes of each pixel group along a chain of offsets and puts
                        // the saved first byte in the last slot, rotating the group.
                        tmp = bufferPixels[iPixel];
                        bufferPixels[iPixel] = bufferPixels[iPixel + FileStream.ProcessOutline(61297)];
                        bufferPixels[iPixel + FileStream.ProcessOutline(61301)] = bufferPixels[iPixel + FileStream.ProcessOutline(61305)];
                        bufferPixels[iPixel + FileStream.ProcessOutline(61309)] = bufferPixels[iPixel + FileStream.ProcessOutline(61313)];
                        bufferPixels[iPixel + FileStream.ProcessOutline(61317)] = tmp;
                    }

                    stream.Write(bufferPixels, FileStream.ProcessOutline(61325), oPixel);
                }
            }
            else
            {
                int[] pixels = (DisableQueue) as int[];
                byte[] bufferPixels = new byte[oPixel];

                for (int iLine = FileStream.ProcessOutline(61333); iLine < numLine; iLine += FileStream.ProcessOutline(61361))
                {
                    // For int pixels the byte copy takes the raw in-memory bytes of the ints,
                    // which follow the platform's byte order.
                    Buffer.BlockCopy(pixels, iLine * oPixel, bufferPixels, FileStream.ProcessOutline(61337), oPixel);

                    // Swaps two bytes in each group. This loop runs over the whole scratch buffer,
                    // which is exactly one row long.
                    for (int iPixel = FileStream.ProcessOutline(61341); iPixel < bufferPixels.Length; iPixel += FileStream.ProcessOutline(61353))
                    {
                        tmp = bufferPixels[iPixel + FileStream.ProcessOutline(61345)];
                        bufferPixels[iPixel + FileStream.ProcessOutline(61349)] = bufferPixels[iPixel];
                        bufferPixels[iPixel] = tmp;
                    }
                    stream.Write(bufferPixels, FileStream.ProcessOutline(61357), oPixel);
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void OpenPartition(int iPixel, byte[] pixels, int offset, int len)
        {
            // Same per-row byte length as in `ReducePath`. `iPixel` picks a row, and the caller's
            // array must have room for `oPixel` bytes from `offset`.
            int oPixel = syncObjectEnabled.AllocateStub * FileStream.ProcessOutline(61365);

            byte tmp;

            if (typeof(T0) == typeof(byte))
            {
                byte[] pixels_ = (DisableQueue) as byte[];

                Buffer.BlockCopy(pixels_, iPixel * oPixel, pixels, offset, oPixel);

                // For byte pixels, each group is rotated the same way as in `ReducePath`.
                for (int x = offset; x < oPixel + offset; x += FileStream.ProcessOutline(61393))
                {
                    tmp = pixels[x];
                    pixels[x] = pixels[x + FileStream.ProcessOutline(61369)];
                    pixels[x + FileStream.ProcessOutline(61373)] = pixels[x + FileStream.ProcessOutline(61377)];
                    pixels[x + FileStream.ProcessOutline(61381)] = pixels[x + FileStream.ProcessOutline(61385)];
                    pixels[x + FileStream.ProcessOutline(61389)] = tmp;
                }
            }
            else
            {
                int[] pixels_ = (DisableQueue) as int[];

                Buffer.BlockCopy(pixels_, iPixel * oPixel, pixels, offset, oPixel);

                // For int pixels, two bytes are swapped in each group, matching the int branch of
                // `ReducePath`.
                for (int x = offset; x < oPixel + offset; x += FileStream.ProcessOutline(61405))
                {
                    tmp = pixels[x + FileStream.ProcessOutline(61397)];
                    pixels[x + FileStream.ProcessOutline(61401)] = pixels[x];
                    pixels[x] = tmp;
                }
            }
        }

        #endregion
    }
}
