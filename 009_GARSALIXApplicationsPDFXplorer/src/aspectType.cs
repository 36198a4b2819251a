/*
 * Stores an image with one byte per sample, kept as a jagged array of rows, and places it in a
 * rectangle held in syncObjectEnabled. In that rectangle, wrapperSet and colorInitialized act as
 * the column and row origin, AllocateStub and AllocateMenu act as width and height, and
 * childCaption and idInstance are the far edges. Cropping, extending, multiplying, merging,
 * scaling and remapping all line up two buffers by taking the difference of their origins. Any
 * sample outside a buffer's own rows would throw. Rows are written to a stream either raw or
 * through an encoder, and each row's start position and length are recorded in caller arrays.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represent a byte deviceprovider
    /// </summary>
    public class AspectType : RegistrySite<byte>, DeviceProvider
    {

        #region Constructors
        /// <summary>
        /// Creates a new DeviceProvider instance
        /// </summary>
        /// <param name="wrapperSet">Number of columns</param>
        /// <param name="colorInitialized">Number of rows</param>	
        public AspectType(int wrapperSet, int colorInitialized)
          : this(0, 0, wrapperSet, colorInitialized)
        {
        }
        /// <summary>
        /// Creates a new DeviceProvider instance
        /// </summary>
        public AspectType()
          : this(0, 0, 0, 0)
        {
        }
        /// <summary>
        /// Internal constructor
        /// </summary>	
        internal AspectType(int wrapperSet, int colorInitialized, int childCaption, int idInstance)
            : this(null, wrapperSet, colorInitialized, childCaption, idInstance)
        {
        }
        /// <summary>
        /// Internal constructor
        /// </summary>	
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal AspectType(byte[][] wrapperSet, int colorInitialized, int childCaption, int idInstance, int currentCategory)
            : base(wrapperSet, colorInitialized, childCaption, idInstance, currentCategory)
        {
            // currentColor is the step between samples. It is 1 here, so UnregisterForm touches
            // every byte and DisableDisk expects one byte per column.
            this.outputInitialized = 0;
            this.currentColor = 1;
            // When no rows are passed, the four numbers go to DisconnectBitmap. GenerateDialog,
            // SaveClient and EnableCommand index DisableQueue of an instance right after building
            // it this way.
            if (wrapperSet == null)
                this.DisconnectBitmap(colorInitialized, childCaption, idInstance, currentCategory);
            this.outputHandle = false;
            this.propStoreCount = 8;
        }
        #endregion
        #region Private & Internal methods

        internal override void InsertGroup(int wrapperSet)
        {
            // Replaces containerHandle with wrapperSet new FileSettings objects, each built with
            // this instance. A count of zero leaves an empty array.
            this.containerHandle = new FileSettings[wrapperSet];
            for (int i = 0; i < wrapperSet; i++)
                this.containerHandle[i] = new FileSettings(this);
        }
        internal override void DisconnectBitmap(int wrapperSet, int colorInitialized, int childCaption, int idInstance)
        {
            base.DisconnectBitmap(wrapperSet, colorInitialized, childCaption, idInstance);
        }
        /// <summary>
        /// Fills every sample with the average of the first three values
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void UnregisterForm(byte wrapperSet, byte colorInitialized, byte childCaption, byte idInstance)
        {
            // The level is the integer mean of the first three arguments; for example, 10, 20 and
            // 31 give 61 / 3 = 20. The sum is taken as int, so it cannot overflow a byte before
            // the division.
            byte level = (byte)((wrapperSet + colorInitialized + childCaption) / 3);
            foreach (var itemRow in this.DisableQueue)
            {
                for (int x = 0; x < itemRow.Length; x += this.currentColor)
                    itemRow[x] = level;
            }
        }
        public override void ListDatabase(int wrapperSet)
        {
        }
        internal override void ReplaceWindow()
        {
        }
        /// <summary>
        /// Checks whether the buffer holds the given number of columns and rows
        /// </summary>
        /// <param name="wrapperSet">Number of columns</param>
        /// <param name="colorInitialized">Number of rows</param>
        /// <returns>True if the buffer is large enough</returns>        
        internal override bool DisableDisk(int wrapperSet, int colorInitialized)
        {
            // True when there are at least colorInitialized rows and row 0 holds at least
            // wrapperSet * currentColor bytes. For example, 3 rows of 10 bytes accept (10, 3) but
            // reject (11, 3). Only row 0's length is checked. With an empty row array and zero
            // rows asked, DisableQueue[0] throws IndexOutOfRangeException.
            return !(this.DisableQueue.Length < colorInitialized || this.DisableQueue[0].Length < wrapperSet * this.currentColor);
        }
        /// <summary>
        /// Extracts a new image from the current one
        /// </summary>
        /// <param name="wrapperSet">Starting x position</param>
        /// <param name="colorInitialized">Starting y position</param>
        /// <param name="childCaption">Width of the new image</param>
        /// <param name="idInstance">Height of the new image</param>
        /// <param name="currentCategory">When true the returned device provider is a multi-channel </param>
        /// <returns>A new image</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override PartitionSettings ToggleCommand(int wrapperSet, int colorInitialized, int childCaption, int idInstance, bool currentCategory)
        {
            // The new provider covers the asked rectangle. It is filled from this image only when
            // currentCategory is true; otherwise it is returned as constructed.
            PartitionFactory provider = new PartitionFactory(wrapperSet, colorInitialized, childCaption, idInstance);
            if (currentCategory)
            {
                byte[][] srcHandle = this.DisableQueue;
                byte[][] dstHandle = provider.DisableQueue;

                for (int y = 0; y < idInstance; y++)
                {
                    // Source positions are relative to this image's origin. If the origin is (10,
                    // 20) and the request starts at (12, 25), row 5 + y and column 2 + x are read.
                    byte[] srcRow = srcHandle[colorInitialized - this.syncObjectEnabled.colorInitialized + y];
                    byte[] dstRow = dstHandle[y];
                    for (int x = 0; x < childCaption; x++)
                    {
                        dstRow[2 * x] = srcRow[wrapperSet - this.syncObjectEnabled.wrapperSet + x];
                        // Each output column takes two bytes: the copied sample at the even index
                        // and 255 at the odd index.
                        dstRow[2 * x + 1] = (byte)255;
                    }
                }
            }
            return provider;
        }
        internal override void RegisterSymbol(Stream wrapperSet)
        {
            // Writes managerID rows of rootName bytes each, back to back, with no positions
            // recorded. ReducePath does the same but also records each row's offset and length.
            var handles = this.DisableQueue;
            int packetSize = this.rootName;
            for (int y = 0; y < this.managerID; y++)
                wrapperSet.Write(handles[y], 0, packetSize);
        }
        #endregion
        #region Public properties
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object UpdateAction
        {
            get { return this.DisableQueue; }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ComponentFactory FormatConfig
        {
            get { return this.syncObjectEnabled; }
        }
        #endregion
        #region Public methods
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DeviceProvider GenerateDialog(ComponentFactory wrapperSet)
        {
            // When any of the four rectangle fields differs, a cropped copy is made; when all four
            // match, this same instance is returned and nothing is copied. The new rectangle must
            // lie inside the current one, or the row or column offsets go out of range.
            if ((wrapperSet.wrapperSet != syncObjectEnabled.wrapperSet || wrapperSet.colorInitialized != syncObjectEnabled.colorInitialized || wrapperSet.childCaption != syncObjectEnabled.childCaption || wrapperSet.idInstance != syncObjectEnabled.idInstance))
            {
                AspectType provider = new AspectType(wrapperSet.AllocateStub, wrapperSet.AllocateMenu);
                provider.syncObjectEnabled = wrapperSet;
                int nrows = wrapperSet.AllocateMenu;
                int packetSize = wrapperSet.AllocateStub;
                int o_sy = wrapperSet.colorInitialized - this.syncObjectEnabled.colorInitialized;

                byte[][] srcHandle = this.DisableQueue;
                byte[][] dstHandle = provider.DisableQueue;
                // With the current origin at (0, 0) and a crop at (4, 2) that is 3 wide,
                // destination row y gets bytes 4 to 6 of source row y + 2.
                for (int y = 0; y < nrows; y++)
                    Buffer.BlockCopy(srcHandle[y + o_sy], wrapperSet.wrapperSet - this.syncObjectEnabled.wrapperSet, dstHandle[y], 0, packetSize);
                return provider;
            }
            else return this;
        }
        public DeviceProvider SaveClient(ComponentFactory wrapperSet)
        {
            // The inverse of GenerateDialog: the new rectangle must contain the current one. The
            // old samples are pasted at the difference of the two origins, and a rectangle with
            // the same four fields returns this.
            if ((wrapperSet.wrapperSet != syncObjectEnabled.wrapperSet || wrapperSet.colorInitialized != syncObjectEnabled.colorInitialized || wrapperSet.childCaption != syncObjectEnabled.childCaption || wrapperSet.idInstance != syncObjectEnabled.idInstance))
            {
                AspectType provider = new AspectType(wrapperSet.AllocateStub, wrapperSet.AllocateMenu);
                provider.syncObjectEnabled = wrapperSet;
                var pHandles = provider.DisableQueue;
                // The whole new buffer is set to 255 first, so the area not covered by the old
                // image ends up 255.
                for (int y = 0; y < pHandles.Length; y++)
                    for (int x = 0; x < pHandles[y].Length; x++)
                        pHandles[y][x] = 255;

                int owidth = this.syncObjectEnabled.AllocateStub;
                int oheight = this.syncObjectEnabled.AllocateMenu;
                var o_handles = this.DisableQueue;
                // With the old origin at (5, 5) and the new one at (3, 4), old row y lands in new
                // row y + 1, starting at column 2.
                for (int y = 0; y < oheight; y++)
                    Buffer.BlockCopy(o_handles[y], 0, pHandles[y + this.syncObjectEnabled.colorInitialized - provider.syncObjectEnabled.colorInitialized], this.syncObjectEnabled.wrapperSet - provider.syncObjectEnabled.wrapperSet, owidth);
                return provider;
            }
            else return this;
        }
        public DeviceProvider EnableCommand(DeviceProvider wrapperSet, ComponentFactory colorInitialized)
        {

            // Copies this image into a new provider with the same rectangle, then combines into
            // that copy. This instance is left unchanged, and the result keeps this image's
            // samples outside childCaption.
            AspectType provider = new AspectType(this.syncObjectEnabled.AllocateStub, this.syncObjectEnabled.AllocateMenu);
            provider.syncObjectEnabled = this.syncObjectEnabled;
            var pHandle = this.DisableQueue;
            var dHandle = provider.DisableQueue;
            for (int y = 0; y < this.managerID; y++)
                Buffer.BlockCopy(pHandle[y], 0, dHandle[y], 0, this.rootName);
            return EnableCommand(wrapperSet, provider, colorInitialized);

        }
        public DeviceProvider EnableCommand(DeviceProvider wrapperSet, DeviceProvider colorInitialized, ComponentFactory childCaption)
        {

            int hei = childCaption.AllocateMenu;
            int wid = childCaption.AllocateStub;
            AspectType iArg1 = (AspectType)wrapperSet;
            AspectType iArg2 = (AspectType)colorInitialized;
            // Offsets map each position of the childCaption rectangle into this image (b) and into
            // wrapperSet (a). The result r is indexed with b's offsets, so it must share this
            // image's rectangle, as the two-argument overload ensures. Both providers must be
            // AspectType, or the casts throw InvalidCastException.
            int o_bx = childCaption.wrapperSet - this.syncObjectEnabled.wrapperSet;
            int o_by = childCaption.colorInitialized - this.syncObjectEnabled.colorInitialized;
            int o_bz = this.syncObjectEnabled.AllocateStub;
            int o_ax = childCaption.wrapperSet - iArg1.syncObjectEnabled.wrapperSet;
            int o_ay = childCaption.colorInitialized - iArg1.syncObjectEnabled.colorInitialized;
            int o_az = iArg1.DetachBookmark;
            byte[][] b_handles = this.DisableQueue;
            byte[][] a_handles = iArg1.DisableQueue;
            byte[][] r_handles = iArg2.DisableQueue;
            int ax = 0, ay = 0, bx = 0, by = 0;
            for (int y = 0; y < hei; y++)
                for (int x = 0; x < wid; x++)
                {
                    ax = x + o_ax;
                    ay = y + o_ay;
                    bx = x + o_bx;
                    by = y + o_by;
                    // A zero in either input gives 0, and 255 in one input passes the other
                    // through. Otherwise the product is scaled by 256 with 0x80 added for
                    // rounding: 128 and 128 give (128 + 16384) >> 8 = 64.
                    if (b_handles[by][bx] == 0 || a_handles[ay][ax] == 0)
                        r_handles[by][bx] = (byte)0;
                    else if (b_handles[by][bx] == 255)
                        r_handles[by][bx] = a_handles[ay][ax];
                    else if (a_handles[ay][ax] == 255)
                        r_handles[by][bx] = b_handles[by][bx];
                    else
                        r_handles[by][bx] = (byte)((0x80 + (b_handles[by][bx] * a_handles[ay][ax])) >> 8);

                }
            return iArg2;
        }
        public DeviceProvider NavigateOptions(DeviceProvider wrapperSet, DeviceProvider colorInitialized)
        {
            AspectType ifg1 = (AspectType)wrapperSet;
            AspectType ifg2 = (AspectType)colorInitialized;

            // The result is sized to the rectangle that FindStore returns from the two inputs'
            // rectangles. Both inputs are pasted at offsets from its origin, so it must contain
            // both.
            ComponentFactory rect = ComponentFactory.FindStore(ifg1.syncObjectEnabled, ifg2.syncObjectEnabled);

            AspectType provider = new AspectType(rect.wrapperSet, rect.colorInitialized, rect.AllocateStub, rect.AllocateMenu);
            var prov_handles = provider.DisableQueue;
            // ifg2 is pasted first; where the two overlap, ifg1's samples are then combined with
            // these values.
            for (int y = 0; y < ifg2.syncObjectEnabled.AllocateMenu; y++)
                Buffer.BlockCopy(ifg2.DisableQueue[y], 0, prov_handles[y + ifg2.syncObjectEnabled.colorInitialized - provider.syncObjectEnabled.colorInitialized], ifg2.syncObjectEnabled.wrapperSet - provider.syncObjectEnabled.wrapperSet, ifg2.syncObjectEnabled.AllocateStub);

            // The edges are compared inclusively, so rectangles that only touch still count as
            // overlapping. For x ranges 0 to 9 and 10 to 19, 9 >= 10 fails, so ifg1 is simply
            // pasted and the method returns.
            if (!(ifg1.syncObjectEnabled.wrapperSet <= ifg2.syncObjectEnabled.childCaption && ifg1.syncObjectEnabled.childCaption >= ifg2.syncObjectEnabled.wrapperSet && ifg1.syncObjectEnabled.colorInitialized <= ifg2.syncObjectEnabled.idInstance && ifg1.syncObjectEnabled.idInstance >= ifg2.syncObjectEnabled.colorInitialized))
            {
                for (int y = 0; y < ifg1.syncObjectEnabled.AllocateMenu; y++)
                    Buffer.BlockCopy(ifg1.DisableQueue[y], 0, prov_handles[y + ifg1.syncObjectEnabled.colorInitialized - provider.syncObjectEnabled.colorInitialized], ifg1.syncObjectEnabled.wrapperSet - provider.syncObjectEnabled.wrapperSet, ifg1.syncObjectEnabled.AllocateStub);
                return provider;
            }

            var iHandles = ifg1.DisableQueue;
            for (int y = 0; y < ifg1.syncObjectEnabled.AllocateMenu; y++)
                for (int x = 0; x < ifg1.syncObjectEnabled.AllocateStub; x++)
                {
                    // A zero already in the result, or a zero in ifg1, forces zero; otherwise the
                    // two are added. Outside ifg2's rectangle ifg1 is copied as it is.
                    if (prov_handles[y + ifg1.syncObjectEnabled.colorInitialized - provider.syncObjectEnabled.colorInitialized][ifg1.syncObjectEnabled.wrapperSet - provider.syncObjectEnabled.wrapperSet + x] == 0)
                    {
                        int gx = ifg1.syncObjectEnabled.wrapperSet + x - ifg2.syncObjectEnabled.wrapperSet;
                        int gy = y + ifg1.syncObjectEnabled.colorInitialized - ifg2.syncObjectEnabled.colorInitialized;
                        bool inside2 = gx >= 0 && gx < ifg2.syncObjectEnabled.AllocateStub && gy >= 0 && gy < ifg2.syncObjectEnabled.AllocateMenu;
                        prov_handles[y + ifg1.syncObjectEnabled.colorInitialized - provider.syncObjectEnabled.colorInitialized][ifg1.syncObjectEnabled.wrapperSet - provider.syncObjectEnabled.wrapperSet + x] = inside2 ? (byte)0 : iHandles[y][x];
                        continue;
                    }
                    if (iHandles[y][x] == 0)
                    {
                        prov_handles[y + ifg1.syncObjectEnabled.colorInitialized - provider.syncObjectEnabled.colorInitialized][ifg1.syncObjectEnabled.wrapperSet - provider.syncObjectEnabled.wrapperSet + x] = (byte)0;
                        continue;
                    }
                    // The sum is capped at 255; for example, 200 and 100 give 300, which is stored
                    // as 255.
                    int result = prov_handles[y + ifg1.syncObjectEnabled.colorInitialized - provider.syncObjectEnabled.colorInitialized][ifg1.syncObjectEnabled.wrapperSet - provider.syncObjectEnabled.wrapperSet + x] + iHandles[y][x];
                    if (result > 255)
                        result = (byte)255;
                    prov_handles[y + ifg1.syncObjectEnabled.colorInitialized - provider.syncObjectEnabled.colorInitialized][ifg1.syncObjectEnabled.wrapperSet - provider.syncObjectEnabled.wrapperSet + x] = (byte)result;
                }

            return provider;
        }
        public int EditDockingPane(int wrapperSet, int colorInitialized, int childCaption, int idInstance, int currentCategory)
        {
            // Returns the first argument minus the third.
            return wrapperSet - childCaption;
        }
        public byte[] ClearPage(int wrapperSet, int colorInitialized)
        {
            // Returns the stored row array itself, chosen by the first argument minus the second;
            // for example, (25, 20) gives row 5. Writes to the returned array change this image.
            return this.DisableQueue[wrapperSet - colorInitialized];
        }
        public void SortToolbar(byte wrapperSet)
        {
            // A factor of 255 skips the pass entirely. Other factors scale each sample with
            // rounding: sample 200 with factor 128 gives (128 + 25600) >> 8 = 100.
            if (wrapperSet != 255)
            {
                byte[][] handles = this.DisableQueue;
                for (int y = 0; y < this.managerID; y++)
                    for (int x = 0; x < this.rootName; x++)
                        handles[y][x] = (byte)((0x80 + (handles[y][x] * wrapperSet)) >> 8);
            }
        }
        public void CheckMenuItem(OutlineStack wrapperSet)
        {
            // Results are cached by original byte value, so GenerateLine runs at most once for
            // each distinct value, which is at most 256 times. The one-element arg array is reused
            // for every call.
            Dictionary<byte, byte> done = new Dictionary<byte, byte>();
            byte oldVal;
            double[] arg = new double[1];
            double[] result;
            var handles = this.DisableQueue;
            for (int y = 0; y < this.managerID; y++)
                for (int x = 0; x < this.rootName; x++)
                {
                    if (done.ContainsKey(handles[y][x]))
                        handles[y][x] = done[handles[y][x]];
                    else
                    {
                        oldVal = handles[y][x];
                        arg[0] = (double)handles[y][x] / 255.0;
                        result = wrapperSet.GenerateLine(arg);
                        // The function's output is taken to be on the 0 to 1 scale of its input
                        // and is rounded to the nearest byte; for example, 0.5 gives 127.5 + 0.5,
                        // which truncates to 128.
                        handles[y][x] = (byte)(result[0] * 255.0 + 0.5);
                        done[oldVal] = handles[y][x];
                    }
                }
        }
        public object QuoteServer()
        {
            return new DomainTable(this);
        }
        #endregion
        #region Private methods
        internal override void ReducePath(Stream wrapperSet, int[] colorInitialized, int[] childCaption)
        {
            // For each row y, colorInitialized[y] receives the stream position before writing and
            // childCaption[y] receives the bytes written. Both arrays need at least managerID
            // entries, and positions past int.MaxValue do not fit the int cast.
            int packetSize = this.rootName;
            var handles = this.DisableQueue;
            for (int y = 0; y < this.managerID; y++)
            {
                colorInitialized[y] = (int)wrapperSet.Position;
                wrapperSet.Write(handles[y], 0, packetSize);
                childCaption[y] = packetSize;
            }
        }
        internal override void ResolveGroup(Stream wrapperSet, ContextList colorInitialized, int[] childCaption, int[] idInstance)
        {
            int width = this.syncObjectEnabled.AllocateStub;
            int height = this.syncObjectEnabled.AllocateMenu;
            var handles = this.DisableQueue;

            // A value of zero picks the PathEditor.AddPage path; any other value encodes each row
            // through a new StubList. In both paths each row's start position and length go into
            // childCaption and idInstance, which need at least AllocateMenu entries.
            if ((int)colorInitialized == 0)
            {
                for (int y = 0; y < height; y++)
                {
                    childCaption[y] = (int)wrapperSet.Position;
                    var rStrm = new MemoryStream(handles[y]);
                    long bytesLoaded = PathEditor.AddPage(rStrm, wrapperSet);
                    // The position is set from the count that AddPage returns, so the next row
                    // starts right after this one wherever the call left the stream.
                    wrapperSet.Position = childCaption[y] + bytesLoaded;
                    idInstance[y] = (int)bytesLoaded;
                }
            }
            else
            {
                for (int y = 0; y < height; y++)
                {
                    childCaption[y] = (int)wrapperSet.Position;
                    var rStrm = new MemoryStream(handles[y]);
                    StubList encoder = new StubList(new MethodStack());
                    encoder.AttachControl(rStrm, wrapperSet);
                    // The length here is measured as how far the encoder moved the stream
                    // position.
                    idInstance[y] = (int)(wrapperSet.Position - childCaption[y]);
                }
            }
        }
        #endregion
        #region Public methods
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void OpenPartition(int wrapperSet, byte[] colorInitialized, int childCaption, int idInstance)
        {
            // Copies AllocateStub bytes, one per column, of row wrapperSet into colorInitialized
            // at offset childCaption.
            int packetSize = this.syncObjectEnabled.AllocateStub;
            Buffer.BlockCopy(this.DisableQueue[wrapperSet], 0, colorInitialized, childCaption, packetSize);
        }
        #endregion
    }
}
