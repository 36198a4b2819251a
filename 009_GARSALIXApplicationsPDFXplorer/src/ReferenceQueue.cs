/*
 * Holds one byte per sample for a rectangular window and provides crop, expand, per-pixel combine,
 * merge, tone adjustment and output operations, partly as overrides of DeviceSerializer. The
 * buffer keywordsID is row-major, with urlLength bytes per row and firstPropStore rows.
 * managerCache records where that rectangle sits in absolute coordinates, from its origin to the
 * origin plus the extent. Coordinate-based methods turn absolute positions into buffer offsets by
 * subtracting the window origin and multiplying the row by the stride. Operations that produce a
 * different window build a new ReferenceQueue with the two-argument constructor, then overwrite
 * its managerCache with the target window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
    public class ReferenceQueue : DeviceSerializer, TextFileSite
    {
        public ReferenceQueue()
        {
            // Builds the plane from four fixed values, so its origin, extent and buffer size come
            // from QueueHelper rather than from the caller.
            CheckDialog(QueueHelper.SearchFile(76113), QueueHelper.SearchFile(76117), QueueHelper.SearchFile(76121), QueueHelper.SearchFile(76125));
        }

        /// <summary>
        /// The two arguments become the extent (row length and row count) and the origin is fixed.
        /// Callers such as DisableOutline and SortEmulator replace managerCache right after
        /// construction. nextUrl is set only after the chained constructor has finished.
        /// </summary>
        public ReferenceQueue(int keywordsID, int windowAvailable)
            : this(QueueHelper.SearchFile(76129), QueueHelper.SearchFile(76133), keywordsID, windowAvailable) { nextUrl = QueueHelper.SearchFile(76137) != 0; }

        public ReferenceQueue(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
        {
            CheckDialog(keywordsID, windowAvailable, firstCategory, lastHandler);
        }

        /// <summary>
        /// Sets up the whole object: firstCategory is the row stride and lastHandler the row count.
        /// The new buffer holds their product in bytes, zero-filled. The window is stored as (x, y,
        /// x + stride, y + rows); for example, origin (10, 20) with extent 100 by 50 gives (10, 20,
        /// 110, 70).
        /// </summary>
        internal override void CheckDialog(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
        {
            urlLength = firstCategory;
            firstPropStore = lastHandler;
            this.keywordsID = new byte[firstCategory * lastHandler];
            linePosition = QueueHelper.SearchFile(75817);
            urlCollection = (ServerTable)QueueHelper.SearchFile(75821);
            managerCache = new ReferenceInfo(keywordsID, windowAvailable, keywordsID + urlLength, windowAvailable + firstPropStore);
        }

        internal override void SelectResource(int keywordsID)
        {
            // Replaces any earlier array; each slot filled by the loop gets a ComponentService
            // bound to this plane.
            uriSet = new ComponentService[keywordsID];
            for (int i = QueueHelper.SearchFile(75825); i < keywordsID; i += QueueHelper.SearchFile(75829))
            {
                uriSet[i] = new ComponentService(this);
            }
        }

        internal override void SearchLine() { }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override ActivatorFactory DeleteEditor(int srcOffsX, int srcOffsY, int width, int height, bool filtered)
        {
            // The region is given in absolute coordinates, and the table is built whether or not
            // it gets filled.
            TextFileTable channel = new TextFileTable(srcOffsX, srcOffsY, width, height);
            if (filtered)
            {
                byte[] dstChn = channel.JoinTextFile;
                for (int i = QueueHelper.SearchFile(75833); i < height; i += QueueHelper.SearchFile(75861))
                {
                    for (int j = QueueHelper.SearchFile(75837); j < width; j += QueueHelper.SearchFile(75857))
                    {
                        // The source index advances with j, so every destination pixel in row
                        // i gets the matching sample from this plane.
                        dstChn[QueueHelper.SearchFile(75841) * (i * width + j)] = keywordsID[(srcOffsY - managerCache.windowAvailable + i) * urlLength + (srcOffsX - managerCache.keywordsID + j)];
                        // Each destination pixel is several bytes wide: one slot takes the plane
                        // sample and this neighbouring slot gets a fixed value.
                        dstChn[QueueHelper.SearchFile(75845) * (i * width + j) + QueueHelper.SearchFile(75849)] = (byte)QueueHelper.SearchFile(75853);
                    }
                }
            }
            return channel;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void CopyProcess(byte r, byte g, byte b, byte a)
        {
            // r, g and b are summed as ints before the fixed divisor is applied, so the sum cannot
            // wrap before the division; the single result is then written to every byte.
            byte mean = (byte)((r + g + b) / QueueHelper.SearchFile(75865));
            for (int it = QueueHelper.SearchFile(75869); it < keywordsID.Length; it += QueueHelper.SearchFile(75873))
            {
                keywordsID[it] = mean;
            }
        }

        internal override bool DisableAddin(int width, int height)
        {
            // Turns the size check (buffer shorter than width * height) into 1 or 0 and compares
            // it with a fixed value.
            return (keywordsID.Length < width * height ? 1 : 0) == QueueHelper.SearchFile(75877);
        }

        internal override void DisconnectBitmap(Stream outStream)
        {
            // Writes exactly stride * rows bytes, the whole buffer, starting at a fixed offset.
            outStream.Write(keywordsID, QueueHelper.SearchFile(75881), urlLength * firstPropStore);
        }

        /// <summary>
        /// Exposes the live buffer itself, so writes through this reference change the plane.
        /// </summary>
        public object JoinStub { get { return keywordsID; } }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public ReferenceInfo FormatTextFile { get { return managerCache; } }

        /// <summary>
        /// Crops to a window that must lie inside the current one; an offset outside the buffer
        /// makes Buffer.BlockCopy throw. Comparison is by the four window fields: if left, top and
        /// right all match, bottom decides; otherwise a fixed flag decides.
        /// </summary>
        public TextFileSite DisableOutline(ReferenceInfo window) {
            bool sameWindow = window.keywordsID == managerCache.keywordsID &&
                                window.windowAvailable == managerCache.windowAvailable &&
                                window.firstCategory == managerCache.firstCategory
                                ? window.lastHandler == managerCache.lastHandler
                                : QueueHelper.SearchFile(75885) != 0;

            if (sameWindow)
                return this;

            ReferenceQueue channel = new ReferenceQueue(window.ToggleDialog, window.ToggleAssistant);
            channel.managerCache = window;

            int ilv = window.ToggleAssistant;
            int irh = window.ToggleDialog;
            int dy = window.windowAvailable - managerCache.windowAvailable;
            for (int iy = QueueHelper.SearchFile(75889); iy < ilv; iy += QueueHelper.SearchFile(75893))
            {
                // Row iy of the crop starts at (iy + dy) * old stride + (left offset). For
                // example, an old origin (10, 20) with stride 100 and a new origin (15, 25) give 5
                // * 100 + 5 = 505 for row 0. Each copy takes irh bytes, the new width.
                Buffer.BlockCopy(this.keywordsID, (iy + dy) * managerCache.ToggleDialog + window.keywordsID - managerCache.keywordsID, channel.keywordsID, iy * irh, irh);
            }

            return channel;
        }

        /// <summary>
        /// Expands to a window that must contain the current one. The margin is filled with a fixed
        /// byte before the old rows are placed inside it.
        /// </summary>
        public TextFileSite SortEmulator(ReferenceInfo window) {
            bool sameWindow = window.keywordsID == managerCache.keywordsID &&
                                window.windowAvailable == managerCache.windowAvailable &&
                                window.firstCategory == managerCache.firstCategory
                                ? window.lastHandler == managerCache.lastHandler
                                : QueueHelper.SearchFile(75897) != 0;

            if (sameWindow)
                return this;

            ReferenceQueue channel = new ReferenceQueue(window.ToggleDialog, window.ToggleAssistant);
            channel.managerCache = window;
            for (int idx = QueueHelper.SearchFile(75901); idx < channel.keywordsID.Length; idx += QueueHelper.SearchFile(75909))
            {
                channel.keywordsID[idx] = (byte)QueueHelper.SearchFile(75905);
            }

            // ilv is used as both the old row stride and the byte count per copy, and ilh is the
            // old row count.
            int ilv = managerCache.ToggleDialog;
            int ilh = managerCache.ToggleAssistant;
            for (int i = QueueHelper.SearchFile(75913); i < ilh; i += QueueHelper.SearchFile(75917))
            {
                // The destination offset uses the new stride: (old top - new top) rows plus (old
                // left - new left) columns, then i more rows.
                int di = (managerCache.windowAvailable - channel.managerCache.windowAvailable)*channel.urlLength +
                         (managerCache.keywordsID - channel.managerCache.keywordsID) + i * channel.urlLength;

                Buffer.BlockCopy(this.keywordsID, i * ilv, channel.JoinTextFile, di, ilv);
            }
            return channel;
        }

        /// <summary>
        /// Copies the whole buffer into a new plane with the same window first, so samples outside
        /// the combine window keep this plane's values.
        /// </summary>
        public TextFileSite PublishReference(TextFileSite source, ReferenceInfo window)
        {
            ReferenceQueue channel = new ReferenceQueue(managerCache.ToggleDialog, managerCache.ToggleAssistant);
            channel.managerCache = managerCache;
            Buffer.BlockCopy(keywordsID, QueueHelper.SearchFile(75921), channel.keywordsID, QueueHelper.SearchFile(75925), channel.keywordsID.Length);
            return PublishReference(source, channel, window);
        }

        /// <summary>
        /// Combines this plane and source over the window, sample by sample, and writes into
        /// channel using this plane's stride and origin. channel must therefore share this plane's
        /// layout. The source is read through its own origin and its SaveConfig stride.
        /// </summary>
        public TextFileSite PublishReference(TextFileSite source, TextFileSite channel, ReferenceInfo window) {
            int height = window.ToggleAssistant;
            int width = window.ToggleDialog;
            ReferenceQueue sourceQueue = (ReferenceQueue)source;
            ReferenceQueue channelQueue = (ReferenceQueue)channel;
            int dx = window.keywordsID - managerCache.keywordsID;
            int dy = window.windowAvailable - managerCache.windowAvailable;
            int srcStride = managerCache.ToggleDialog;
            int tmpDx = window.keywordsID - sourceQueue.managerCache.keywordsID;
            int tmpDy = window.windowAvailable - sourceQueue.managerCache.windowAvailable;
            int tmpStride = sourceQueue.SaveConfig;
            int tmpI, tmpJ;
            for (int j = QueueHelper.SearchFile(75929); j < height; j += QueueHelper.SearchFile(75969))
            {
                for (int i = QueueHelper.SearchFile(75933); i < width; i += QueueHelper.SearchFile(75965))
                {
                    tmpI = j + tmpDy;
                    tmpJ = i + tmpDx;
                    int jj = j + dy;
                    int ii = i + dx;
                    // When this sample is zero a fixed flag decides; otherwise the test is whether
                    // the source sample equals a fixed value. A true result writes a fixed byte.
                    if (keywordsID[jj * srcStride + ii] == 0
                        ? QueueHelper.SearchFile(75941) != 0
                        : sourceQueue.keywordsID[tmpI * tmpStride + tmpJ] == QueueHelper.SearchFile(75937))
                    {
                        channelQueue.JoinTextFile[jj * srcStride + ii] = (byte)QueueHelper.SearchFile(75945);
                    }
                    else if (keywordsID[jj * srcStride + ii] == QueueHelper.SearchFile(75949))
                    {
                        channelQueue.JoinTextFile[jj * srcStride + ii] = sourceQueue.keywordsID[tmpI * tmpStride + tmpJ];
                    }
                    else if (sourceQueue.keywordsID[tmpI * tmpStride + tmpJ] == QueueHelper.SearchFile(75953))
                    {
                        channelQueue.JoinTextFile[jj * srcStride + ii] = keywordsID[jj * srcStride + ii];
                    }
                    else
                    {
                        // Operator precedence groups this as (constant + a * b) >> shift: the
                        // product is offset and then scaled down by the shift before the cast to
                        // byte.
                        channelQueue.JoinTextFile[jj * srcStride + ii] = (byte)(QueueHelper.SearchFile(75957) + keywordsID[jj* srcStride + ii] * 
                                                                                      sourceQueue.keywordsID[tmpI * tmpStride + tmpJ] >> QueueHelper.SearchFile(75961));
                    }
                }
            }

            return channelQueue;
        }

        /// <summary>
        /// Despite the parameter names, source is cast to confreedBitmap and channel to
        /// sourceBitmap. Both must be ReferenceQueue instances or the casts throw.
        /// </summary>
        public TextFileSite BatchBuildToolbar(TextFileSite source, TextFileSite channel) {
            ReferenceQueue confreedBitmap = (ReferenceQueue)source;
            ReferenceQueue sourceBitmap = (ReferenceQueue)channel;

            // The result window comes from AttachView over both windows, and the new buffer starts
            // zero-filled.
            ReferenceInfo window = ReferenceInfo.AttachView(confreedBitmap.managerCache, sourceBitmap.managerCache);
            ReferenceQueue channelBitmap = new ReferenceQueue(window.keywordsID, window.windowAvailable, window.ToggleDialog, window.ToggleAssistant);
            // Places every row of sourceBitmap into the result at its offset, computed from the
            // difference between its origin and the result origin.
            for (int i = QueueHelper.SearchFile(75973); i < sourceBitmap.managerCache.ToggleAssistant; i += QueueHelper.SearchFile(75977))
                Buffer.BlockCopy(sourceBitmap.JoinTextFile, i * sourceBitmap.managerCache.ToggleDialog, channelBitmap.JoinTextFile,
                                 (i + sourceBitmap.managerCache.windowAvailable - channelBitmap.managerCache.windowAvailable) *
                                                                                    channelBitmap.managerCache.ToggleDialog + (sourceBitmap.managerCache.keywordsID -
                                                                                                                               channelBitmap.managerCache.keywordsID), sourceBitmap.managerCache.ToggleDialog);

            // When this test holds, confreedBitmap's rows simply overwrite the result. Otherwise
            // they are blended into what is already there.
            if (confreedBitmap.managerCache.keywordsID <= sourceBitmap.managerCache.firstCategory &&
                confreedBitmap.managerCache.firstCategory >= sourceBitmap.managerCache.keywordsID &&
                confreedBitmap.managerCache.windowAvailable <= sourceBitmap.managerCache.lastHandler
                ? confreedBitmap.managerCache.lastHandler < sourceBitmap.managerCache.windowAvailable
                : QueueHelper.SearchFile(75981) != 0)
            {
                for (int i = QueueHelper.SearchFile(75985); i < confreedBitmap.managerCache.ToggleAssistant; i += QueueHelper.SearchFile(75989))
                    Buffer.BlockCopy(confreedBitmap.JoinTextFile, i * confreedBitmap.managerCache.ToggleDialog, channelBitmap.JoinTextFile,
                                     (i + confreedBitmap.managerCache.windowAvailable - channelBitmap.managerCache.windowAvailable) *
                                     channelBitmap.managerCache.ToggleDialog + (confreedBitmap.managerCache.keywordsID -
                                                                                channelBitmap.managerCache.keywordsID), confreedBitmap.managerCache.ToggleDialog);
            }
            else
            {
                // Offsets for the blend loop start at confreedBitmap's first row in the result and
                // advance by each plane's own stride after every row.
                int channelOffset = (confreedBitmap.managerCache.windowAvailable - channelBitmap.managerCache.windowAvailable) *
                                    channelBitmap.managerCache.ToggleDialog +
                                    (confreedBitmap.managerCache.keywordsID - channelBitmap.managerCache.keywordsID);
                int sourceBitmapOffset = QueueHelper.SearchFile(75993);
                for (int i = QueueHelper.SearchFile(75997); i < confreedBitmap.managerCache.ToggleAssistant; i += QueueHelper.SearchFile(76033))
                {
                    for (int j = QueueHelper.SearchFile(76001); j < confreedBitmap.managerCache.ToggleDialog; j += QueueHelper.SearchFile(76029))
                    {
                        // A fixed value on either side (checked on the result first) forces a
                        // fixed output byte and skips the addition.
                        if (channelBitmap.JoinTextFile[channelOffset + j] == QueueHelper.SearchFile(76005)
                            ? QueueHelper.SearchFile(76013) != 0
                            : confreedBitmap.JoinTextFile[sourceBitmapOffset + j] == QueueHelper.SearchFile(76009))
                        {
                            channelBitmap.JoinTextFile[channelOffset + j] = (byte)QueueHelper.SearchFile(76017);
                        }
                        else
                        {
                            int tmp = channelBitmap.JoinTextFile[channelOffset + j] + confreedBitmap.JoinTextFile[sourceBitmapOffset + j];
                            // The sum is computed in int and clamped to a fixed cap before the
                            // cast, so large sums saturate instead of wrapping.
                            if (tmp > QueueHelper.SearchFile(76021))
                                tmp = QueueHelper.SearchFile(76025);
                            channelBitmap.JoinTextFile[channelOffset + j] = (byte)tmp;
                        }
                    }
                    channelOffset += channelBitmap.managerCache.ToggleDialog;
                    sourceBitmapOffset += confreedBitmap.managerCache.ToggleDialog;
                }
            }

            return channelBitmap;
        }

        /// <summary>
        /// Plain offset arithmetic in which width and height act as the origin to subtract. For
        /// example, x = 5, y = 3, width = 2, height = 1 and stride = 10 give 2 * 10 + 3 = 23.
        /// </summary>
        public int BuildDevice(int x, int y, int width, int height, int stride) {
            return (y - height) * stride + (x - width);
        }

        /// <summary>
        /// Returns the live buffer without using the size arguments.
        /// </summary>
        public byte[] IncreaseForm(int origWidth, int origHeight) {
            return keywordsID;
        }

        public void SaveComponent(byte gamma) {
            // Scaling runs only when the comparison with gamma matches a fixed flag. Each byte
            // becomes (constant + v * gamma) >> shift, grouped the same way as in
            // PublishReference.
            if ((gamma == QueueHelper.SearchFile(76037) ? 1 : 0) == QueueHelper.SearchFile(76041)) {
                for (int it = QueueHelper.SearchFile(76045); it < keywordsID.Length; it += QueueHelper.SearchFile(76057)) {
                    keywordsID[it] = (byte) (QueueHelper.SearchFile(76049) + keywordsID[it] * gamma >> QueueHelper.SearchFile(76053));
                }
            }
        }

        public void NavigateAssembly(VectorDictionary curve) {
            // Memoizes the curve per distinct byte value, so BuildFile runs at most once for each
            // value present. The cache never holds more than 256 entries.
            Dictionary<byte, byte> cache = new Dictionary<byte, byte>();

            byte index;
            double[] values = new double[QueueHelper.SearchFile(76061)];
            for (int idx = QueueHelper.SearchFile(76065); idx < keywordsID.Length; idx += QueueHelper.SearchFile(76101))
            {
                if (cache.ContainsKey(keywordsID[idx]))
                {
                    keywordsID[idx] = cache[keywordsID[idx]];
                }
                else
                {
                    // The original value is saved first because the slot is overwritten before the
                    // cache entry is stored, and the cache is keyed by the input, not by the
                    // result.
                    index = keywordsID[idx];
                    // The values array is reused across calls, so only the slot written here
                    // changes between evaluations.
                    values[QueueHelper.SearchFile(76069)] = keywordsID[idx] / QueueHelper.ToggleAssistant(76073);

                    double[] newValues = curve.BuildFile(values);

                    // The curve output is scaled back by a fixed factor and offset, then cast to
                    // byte.
                    keywordsID[idx] = (byte)(newValues[QueueHelper.SearchFile(76081)] * QueueHelper.ToggleAssistant(76085) + QueueHelper.ToggleAssistant(76093));

                    cache[index] = keywordsID[idx];
                }
            }
        }

        public object UncheckTextFile() { return new MenuItemHelper(this); }

        /// <summary>
        /// Sample count of the window, which equals the buffer length when managerCache still
        /// matches the allocation.
        /// </summary>
        internal override int NavigateTextFile() { return managerCache.ToggleAssistant * managerCache.ToggleDialog; }

        internal override void JoinEmulator(Stream outStream, int[] palette, int[] paletteColors)
        {
            int stride = managerCache.ToggleDialog;
            int height = managerCache.ToggleAssistant;
            byte[] channel = JoinTextFile;
            // Writes width * rows bytes of JoinTextFile starting at a fixed offset; the palette
            // arguments play no part in the output.
            outStream.Write(channel, QueueHelper.SearchFile(76105), stride * height);
        }

        internal override void AllocateView(Stream outStream, AspectStream quality, int[] palette, int[] paletteColors)
        {
            int stride = managerCache.ToggleDialog;
            int height= managerCache.ToggleAssistant;
            byte[] channel = this.JoinTextFile;
            // One quality value takes the TemplateResolver path; every other value goes through
            // AssistantHelper.
            if ((int) quality == QueueHelper.SearchFile(76109))
            {
                long pos = outStream.Position;
                MemoryStream input = new MemoryStream(channel);
                long newPos = TemplateResolver.ToggleBitmap(input, outStream);
                // The stream is repositioned from the saved start plus the count ToggleBitmap
                // returns, so the next write begins right after that reported length.
                outStream.Position = pos + newPos;
            }
            else
            {
                MemoryStream input = new MemoryStream(channel);
                AssistantHelper qer = new AssistantHelper(new PdfDictionary());
                qer.ListActivity(input, outStream);
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void ToggleMenu(int srcOffsX, byte[] dstChn, int dstOffsX, int dstOffsY)
        {
            int stride = managerCache.ToggleDialog;
            // srcOffsX selects a row, not a column: one full row of stride bytes is copied into
            // dstChn at dstOffsX.
            Buffer.BlockCopy(JoinTextFile, srcOffsX * stride, dstChn, dstOffsX, stride);
        }
    }
}
