/*
 * Holds an int-per-pixel bitmap in `_pixels`, together with its width (`rootName`), height
 * (`managerID`) and a bounding rectangle (`syncObjectEnabled`). Every constructor ends in
 * `SaveToolbox`, which sets all of this shared state. The rest of the class edits the pixels in
 * place, crops them into a new instance, fills them with one value, or exports them. Exports go to
 * a stream, to a single-byte-per-pixel buffer, or to a caller's byte array. Pixel fields are read
 * and written with shifts and masks whose amounts come from `FileStream.ProcessOutline`.
 */
using System;
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer {

    internal partial class PluginManager : DockingPaneConverter 
    {

        /// <summary>
        /// Row-major pixel store, where pixel (col, row) sits at index row * `rootName` + col. When
        /// the caller supplies an array it is kept by reference, so later edits here are visible to
        /// the caller.
        /// </summary>
        private int[] _pixels;

        #region Constructors

        /// <summary>
        /// Keeps the given size and takes the rectangle origin from `ProcessOutline`, going through
        /// the four-argument constructor.
        /// </summary>
        public PluginManager(int width, int height)
            : this(FileStream.ProcessOutline(59773), FileStream.ProcessOutline(59777), width, height)
        {
        }

        public PluginManager()
        {
            // Gets all four geometry values from `ProcessOutline` and then allocates a fresh array
            // through `DisconnectBitmap`.
            DisconnectBitmap(FileStream.ProcessOutline(59781), FileStream.ProcessOutline(59785), FileStream.ProcessOutline(59789), FileStream.ProcessOutline(59793));
        }

        internal PluginManager(int x, int y, int width, int height)
        {
            DisconnectBitmap(x, y, width, height);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public PluginManager(int[] array, int x, int y, int width, int height)
        {
            // A null array is allowed, because `SaveToolbox` then allocates one of width * height.
            SaveToolbox(array, x, y, width, height);
        }

        #endregion

        #region Diagnostics

        /// <summary>
        /// Replaces the pixel array with a new, zeroed one of width * height. Any array held before
        /// is dropped, not resized.
        /// </summary>
        internal override void DisconnectBitmap(int x, int y, int width, int height)
        {
            SaveToolbox(new int[width * height], x, y, width, height);
        }

        /// <summary>
        /// The length of a non-null array is not checked against width * height. `rootName` and
        /// `managerID` must be set before the rectangle is built, because the rectangle's far
        /// corner is computed from them.
        /// </summary>
        internal void SaveToolbox(int[] array, int x, int y, int width, int height)
        {
            outputHandle = FileStream.ProcessOutline(59425) != 0;
            rootName = width;
            managerID = height;
            _pixels = array;
            if (array == null)
                _pixels = new int[width * height];

            propStoreCount = FileStream.ProcessOutline(59429);
            outputInitialized = (NetworkEventArgs)FileStream.ProcessOutline(59433);
            // Spans (x, y) to (x + width, y + height), for example (2, 3) to (12, 8) for a 10 by 5
            // bitmap at (2, 3). `ToggleCommand` subtracts two of its fields from the requested x
            // and y.
            syncObjectEnabled = new ComponentFactory(x, y, x + rootName, y + managerID);
        }
        
        /// <summary>
        /// Tests each pixel's masked bits against a threshold. Matching pixels keep one masked part
        /// and get the masked `color` added. The loop runs to `rootName` * `managerID`, not to
        /// `_pixels.Length`.
        /// </summary>
        public override void SortOutline(int color)
        {
            for (int i = FileStream.ProcessOutline(59437); i < rootName * managerID; i += FileStream.ProcessOutline(59457))
            {
                if (((uint)_pixels[i] & (uint)FileStream.ProcessOutline(59441)) > FileStream.ProcessOutline(59445))
                {
                    _pixels[i] = (int)(((uint)_pixels[i] & (uint)FileStream.ProcessOutline(59449)) + (color & FileStream.ProcessOutline(59453)));
                }
            }
        }

        #endregion

        #region Filters

        #region Alpha

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void AttachWindow(byte alpha)
        {
            // This starting value is always overwritten inside the loop before it is used.
            byte a = (byte)FileStream.ProcessOutline(59461);
            for (int i = FileStream.ProcessOutline(59465); i < _pixels.Length; i += FileStream.ProcessOutline(59489))
            {
                // Pulls one byte field out of the pixel with a right shift; the truncation to byte
                // drops the higher bits.
                a = (byte)((uint)(_pixels[i]) >> FileStream.ProcessOutline(59469));
                // Scales the field by `alpha`: it multiplies, adds a rounding constant and shifts
                // right. With a full-scale `alpha` the field stays near its old value, and with
                // zero it becomes the rounding term shifted down.
                a = (byte)((a * alpha + FileStream.ProcessOutline(59473)) >> FileStream.ProcessOutline(59477));
                // Puts the scaled field back at its shifted position and keeps the rest of the
                // pixel through a mask.
                _pixels[i] = (a << FileStream.ProcessOutline(59481)) + (_pixels[i] & FileStream.ProcessOutline(59485));
            }
        }
                
        #endregion

        #region Grays

        public override void BatchBuild()
        {
          IncreaseStub();
        }

        internal override void IncreaseStub()
        {
            // Nothing happens unless `UnregisterLine` is set. `TemplateDesigner` forwards that
            // flag to this object.
            if (UnregisterLine)
            {
                byte A, R, G, B;
                int nPixel;

                for (int i = FileStream.ProcessOutline(59493); i < _pixels.Length; i += FileStream.ProcessOutline(59557))
                {
                    A = (byte)((uint)_pixels[i] >> FileStream.ProcessOutline(59497));

                    // Only pixels whose extracted byte is below a constant are changed; every
                    // other pixel is left as it is.
                    if (A < FileStream.ProcessOutline(59501))
                    {
                        // Pixels whose extracted byte equals a given constant skip the blend and
                        // are set to a fixed value plus a masked part of the original.
                        if (A == FileStream.ProcessOutline(59505))
                        {
                            _pixels[i] = FileStream.ProcessOutline(59509) + (_pixels[i] & FileStream.ProcessOutline(59513));
                        }
                        else
                        {
                            R = (byte)((uint)_pixels[i] >> FileStream.ProcessOutline(59517));
                            G = (byte)((uint)_pixels[i] >> FileStream.ProcessOutline(59521));
                            B = (byte)_pixels[i];

                            // This is the weight left over from A, times a constant. Each channel
                            // below becomes (A * channel + leftover) shifted right, which mixes
                            // the channel with that constant in proportion to A.
                            nPixel =
                                (FileStream.ProcessOutline(59525) - A) * FileStream.ProcessOutline(59529);

                            R = (byte)((A * R + nPixel) >> FileStream.ProcessOutline(59533));

                            G = (byte)((A * G + nPixel) >> FileStream.ProcessOutline(59537));
                            B = (byte)((A * B + nPixel) >> FileStream.ProcessOutline(59541));

                            // Rebuilds the pixel from a fixed base plus the three blended
                            // channels, each at its own shift.
                            _pixels[i] = FileStream.ProcessOutline(59545) + (R << FileStream.ProcessOutline(59549)) + (G << FileStream.ProcessOutline(59553)) + B;
                        }
                    }
                }
            }
        }

        #endregion
               
        #endregion

        #region Utils

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override PartitionSettings ToggleCommand(int x, int y, int width, int height, bool checkSize)
        {
            // The crop is a new, separately allocated instance. The source is never changed.
            PluginManager t = new PluginManager(x, y, width, height);
            // Without `checkSize`, whether to copy depends only on a constant. With `checkSize`,
            // the flag for "source smaller than the crop" is compared against a constant.
            bool copy = !checkSize
                ? (byte)FileStream.ProcessOutline(59565) != 0
                : (_pixels.Length < t.DisableQueue.Length ? 1 : 0) == FileStream.ProcessOutline(59561);
            if (copy)
            {
                for (int row = FileStream.ProcessOutline(59569); row < height; row += FileStream.ProcessOutline(59573))
                {
                    // Copies one crop row per pass. The source index is (y - origin y + row) *
                    // `rootName` + (x - origin x), so a width-10 source with origin (0, 0), x = 2,
                    // y = 3 and row = 1 reads from index 42. A crop that runs past the source
                    // makes `Array.Copy` throw.
                    Array.Copy(_pixels, (y - syncObjectEnabled.colorInitialized + row) * rootName + (x - syncObjectEnabled.wrapperSet), t._pixels, row * width, width);
                }
            }
            return t;
        }

        #endregion

        #region IO

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void UnregisterForm(byte blue, byte green, byte red, byte alpha)
        {
            // Packs the four bytes into one int at fixed shifts. `alpha` is shifted as an int, so
            // its top bit can make the packed value negative.
            int v = (alpha << FileStream.ProcessOutline(59577)) + (blue << FileStream.ProcessOutline(59581)) + (green << FileStream.ProcessOutline(59585)) + red;
            
            for (int i = FileStream.ProcessOutline(59589); i < _pixels.Length; i += FileStream.ProcessOutline(59593))
            {
                _pixels[i] = v;
            }
        }

        internal override void RegisterSymbol(System.IO.Stream stream)
        {
            // Writes in slices so that the scratch buffer stays a fixed size however large the
            // bitmap is. The first slice is capped by the pixel count.
            int sizeSlice = Math.Min(FileStream.ProcessOutline(59597), _pixels.Length);
            int numPixel = _pixels.Length;
            int iPixel = FileStream.ProcessOutline(59601);
            int iBuffer = FileStream.ProcessOutline(59605);
            byte[] bufferPixels = new byte[FileStream.ProcessOutline(59609)];

            while (numPixel > FileStream.ProcessOutline(59701))
            {
                iBuffer = FileStream.ProcessOutline(59613);
                // `iPixel` carries on across slices, so the stream receives the pixels in array
                // order. `iBuffer` restarts at each slice, and each pixel fills four byte slots.
                for (int iSlice = FileStream.ProcessOutline(59617); iSlice < sizeSlice; iSlice += FileStream.ProcessOutline(59685))
                {
                    bufferPixels[FileStream.ProcessOutline(59621) * iBuffer] = (byte)(((uint)_pixels[iPixel] >> FileStream.ProcessOutline(59625)) & FileStream.ProcessOutline(59629));
                    bufferPixels[FileStream.ProcessOutline(59633) * iBuffer + FileStream.ProcessOutline(59637)] = (byte)(((uint)_pixels[iPixel] >> FileStream.ProcessOutline(59641)) & FileStream.ProcessOutline(59645));
                    bufferPixels[FileStream.ProcessOutline(59649) * iBuffer + FileStream.ProcessOutline(59653)] = (byte)(_pixels[iPixel] & FileStream.ProcessOutline(59657));
                    bufferPixels[FileStream.ProcessOutline(59661) * iBuffer + FileStream.ProcessOutline(59665)] = (byte)(((uint)_pixels[iPixel] >> FileStream.ProcessOutline(59669)) & FileStream.ProcessOutline(59673));
                    iPixel += FileStream.ProcessOutline(59677);
                    iBuffer += FileStream.ProcessOutline(59681);
                }
                // Writes only the slots filled in this slice, so a last slice that is shorter than
                // the buffer writes no stale bytes.
                stream.Write(bufferPixels, FileStream.ProcessOutline(59689), iBuffer * FileStream.ProcessOutline(59693));

                numPixel -= sizeSlice;
                // Shrinks the next slice to the pixels that remain. The loop ends when `numPixel`
                // falls to its constant bound.
                sizeSlice = Math.Min(FileStream.ProcessOutline(59697), numPixel);
            }
        }
        #endregion

        #region Helpers

        internal override bool DisableDisk(int x, int y)
        {
            // Compares the "requested area is larger than the pixel count" flag against a
            // constant. This is used as a size check before the array is reused.
            return (x * y > _pixels.Length ? 1 : 0) == FileStream.ProcessOutline(59705);
        }

        internal override void PrintNode(object buffer)
        {
            // Takes the buffer by reference. It must be an int array or the cast throws, and
            // `rootName` and `managerID` are not updated to match it.
            this._pixels = (int[])buffer;
        }

        #endregion

        #region Export

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override DeviceProvider DisposeOptions(bool gray)
        {
            // The new single-channel buffer gets this bitmap's four geometry values, so its length
            // is expected to match the pixel count. Pixel i is read for every output index i.
            AddinSettings buffer = new AddinSettings(this.ClearOptions, this.OrderAssembly, this.DetachBookmark, this.DeployFile);

            if (gray)
            {
                for (int i = FileStream.ProcessOutline(59709); i < buffer.DisableQueue.Length; i += FileStream.ProcessOutline(59737))
                {
                    // Gray is the sum of three masked channel bytes divided by a constant, which
                    // averages them.
                    buffer.DisableQueue[i] = (byte)((((this._pixels[i] >> FileStream.ProcessOutline(59713)) & FileStream.ProcessOutline(59717)) + ((this._pixels[i] >> FileStream.ProcessOutline(59721)) & FileStream.ProcessOutline(59725)) + (this._pixels[i] & FileStream.ProcessOutline(59729))) / FileStream.ProcessOutline(59733));
                }
            }
            else
            {
                for (int i = FileStream.ProcessOutline(59741); i < buffer.DisableQueue.Length; i += FileStream.ProcessOutline(59753))
                {
                    // When `gray` is false, one masked byte is copied per pixel.
                    buffer.DisableQueue[i] = (byte)((_pixels[i] >> FileStream.ProcessOutline(59745)) & FileStream.ProcessOutline(59749));
                }
            }
            return buffer;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void OpenPartition(int iPixel, byte[] pixels, int offset, int len)
        {
            // Byte count of one row, the row width times a constant bytes per pixel. `iPixel` is
            // therefore a row index, since the source offset is `iPixel` * `oPixel` bytes.
            int oPixel = syncObjectEnabled.AllocateStub * FileStream.ProcessOutline(59757);
            System.Buffer.BlockCopy(DisableQueue, iPixel * oPixel, pixels, offset, oPixel);

            byte tmp;
            // Swaps two bytes inside each pixel group of the copied row, changing the byte order
            // written to the caller's array.
            for (int x = offset; x < oPixel + offset; x += FileStream.ProcessOutline(59769))
            {
                tmp = pixels[x + FileStream.ProcessOutline(59761)];
                pixels[x + FileStream.ProcessOutline(59765)] = pixels[x];
                pixels[x] = tmp;
            }
        }

        #endregion
    }
}
