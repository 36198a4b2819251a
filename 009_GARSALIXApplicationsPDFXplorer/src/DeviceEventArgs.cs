/*
 * Gives one generic interface over a pixel buffer whose samples are either bytes or ints, chosen
 * by T0. The constructor builds a ConfigStream for byte or a ViewAttribute for int, and keeps that
 * object in queryHeader. Most members pass their work on to queryHeader. After building or
 * resizing, the class stores a reference to the backing array so that DisableQueue can return it
 * typed as T0[]. ReducePath and OpenPartition read rows of four bytes per column. In the int case
 * they reorder the bytes of each 4-byte group before writing to a stream or copying into a
 * caller's array.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represent a T deviceprovider
    /// </summary>
    /// <typeparam name="T0">Any value type</typeparam>
    public class DeviceEventArgs<T0> : PartitionSettings
        where T0 : struct
    {
        /// <summary>
        /// Holds the array that the backing object exposes as DisableQueue. It is typed as object
        /// so one field can serve both the byte and the int case. DisableQueue casts it back to
        /// T0[].
        /// </summary>
        private Object wrapperSet;

        #region Constructors
        /// <summary>
        /// Creates a new DeviceProvider instance
        /// </summary>
        /// <param name="wrapperSet">Number of columns</param>
        /// <param name="colorInitialized">Number of rows</param>	
        public DeviceEventArgs(int wrapperSet, int colorInitialized)
          : this(0, 0, wrapperSet, colorInitialized)
        {
        }
        /// <summary>
        /// Creates a new DeviceProvider instance
        /// </summary>
        public DeviceEventArgs()
          : this(0, 0, 0, 0)
        {
        }
        /// <summary>
        /// Internal constructor
        /// </summary>
        internal DeviceEventArgs(int wrapperSet, int colorInitialized, int childCaption, int idInstance)
            : this(null, wrapperSet, colorInitialized, childCaption, idInstance)
        {
        }
        /// <summary>
        /// Internal constructor
        /// </summary>	
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DeviceEventArgs(T0[] wrapperSet, int colorInitialized, int childCaption, int idInstance, int currentCategory)
        {
            this.outputHandle = false;
            // T0 picks the backing type: byte goes to ConfigStream and int to ViewAttribute. Any
            // other value type throws, so every later type test here only has these two cases to
            // handle.
            if (typeof(T0) == typeof(byte))
            {
                this.queryHeader = new ConfigStream(wrapperSet as byte[], colorInitialized, childCaption, idInstance, currentCategory);
                this.wrapperSet = (this.queryHeader as ConfigStream).DisableQueue;
            }
            else if (typeof(T0) == typeof(int))
            {
                int[] isrc = wrapperSet as int[];
                this.queryHeader = new ViewAttribute(isrc, colorInitialized, childCaption, idInstance, currentCategory);
                this.wrapperSet = (this.queryHeader as ViewAttribute).DisableQueue;
            }
            else
            {
                throw new ArgumentOutOfRangeException(DeploymentProvider.FindCondition(345127));
            }
            // Two settings are copied once from the backing object. The last two numbers go to
            // rootName and managerID, the same pair that DisconnectBitmap later updates.
            this.outputInitialized = this.queryHeader.ConnectView;
            this.propStoreCount = this.queryHeader.EditProcess;
            this.rootName = idInstance;
            this.managerID = currentCategory;
        }
        #endregion
        #region Public properties

        public T0[] DisableQueue
        {
            get { return wrapperSet as T0[]; }
        }

        internal override bool UnregisterLine
        {
            get { return queryHeader.UnregisterLine; }
            set { queryHeader.UnregisterLine = value; }
        }
        #endregion
        #region Private & Internal methods
        /// <summary>
        /// Resizes through the backing object, then reads its DisableQueue again so this object's
        /// DisableQueue follows the array the backing object holds after the call. The constructor
        /// has already thrown for any other T0, so one of the two branches always runs.
        /// </summary>
        internal override void DisconnectBitmap(int wrapperSet, int colorInitialized, int childCaption, int idInstance)
        {
            this.rootName = childCaption;
            this.managerID = idInstance;
            this.queryHeader.DisconnectBitmap(wrapperSet, colorInitialized, childCaption, idInstance);
            if (typeof(T0) == typeof(byte))
            {
                this.wrapperSet = (this.queryHeader as ConfigStream).DisableQueue;
            }
            else if (typeof(T0) == typeof(int))
            {
                this.wrapperSet = (this.queryHeader as ViewAttribute).DisableQueue;
            }
        }
        internal override SymbolInfo ReplaceGroup()
        {
            return this.queryHeader.ReplaceGroup();
        }
        internal override bool DisableDisk(int wrapperSet, int colorInitialized)
        {
            return this.queryHeader.DisableDisk(wrapperSet, colorInitialized);
        }
        /// <summary>
        /// Writes all rows to the stream
        /// </summary>
        internal override void ReducePath(Stream wrapperSet, int[] colorInitialized, int[] childCaption)
        {
            int width = this.syncObjectEnabled.AllocateStub;
            int height = this.syncObjectEnabled.AllocateMenu;
            // Each row is width * 4 bytes. In the byte case the whole buffer is written in one
            // call, which relies on the rows being stored back to back from offset 0.
            int packetSize = width * 4;
            if (typeof(T0) == typeof(byte))
            {
                byte[] handle = this.DisableQueue as byte[];
                wrapperSet.Write(handle, 0, packetSize * height);
            }
            else
            {
                byte tmp;
                byte[] pHandle = new byte[packetSize];
                int[] handle = this.DisableQueue as int[];
                for (int y = 0; y < height; y++)
                {
                    // Buffer.BlockCopy counts offsets in bytes, so y * packetSize selects row y of
                    // the int array, which is width ints long.
                    Buffer.BlockCopy(handle, y * packetSize, pHandle, 0, packetSize);
                    // The two swaps turn each group b0 b1 b2 b3 into b2 b1 b3 b0. For example, the
                    // bytes 10 20 30 40 are written as 30 20 40 10.
                    for (int index = 0; index < pHandle.Length; index += 4)
                    {
                        tmp = pHandle[index + 2];
                        pHandle[index + 2] = pHandle[index];
                        pHandle[index] = tmp;
                        tmp = pHandle[index + 3];
                        pHandle[index + 3] = pHandle[index + 2];
                        pHandle[index + 2] = tmp;
                    }
                    wrapperSet.Write(pHandle, 0, packetSize);
                }
            }
        }
        #endregion
        #region Public methods
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void OpenPartition(int wrapperSet, byte[] colorInitialized, int childCaption, int idInstance)
        {
            // Copies row wrapperSet, width * 4 bytes long, into colorInitialized starting at
            // offset childCaption. The caller's array must have room for packetSize bytes after
            // that offset, or BlockCopy throws.
            int packetSize = this.syncObjectEnabled.AllocateStub * 4;

            if (typeof(T0) == typeof(byte))
            {
                byte[] handle = this.DisableQueue as byte[];
                Buffer.BlockCopy(handle, wrapperSet * packetSize, colorInitialized, childCaption, packetSize);
            }
            else
            {
                byte tmp;
                int[] handle = this.DisableQueue as int[];
                Buffer.BlockCopy(handle, wrapperSet * packetSize, colorInitialized, childCaption, packetSize);
                // Applies the same reordering as ReducePath, done in place in the caller's array
                // between childCaption and childCaption + packetSize.
                for (int index = childCaption; index < packetSize + childCaption; index += 4)
                {
                    tmp = colorInitialized[index + 2];
                    colorInitialized[index + 2] = colorInitialized[index];
                    colorInitialized[index] = tmp;
                    tmp = colorInitialized[index + 3];
                    colorInitialized[index + 3] = colorInitialized[index + 2];
                    colorInitialized[index + 2] = tmp;
                }
            }
        }
        #endregion

    }
}
