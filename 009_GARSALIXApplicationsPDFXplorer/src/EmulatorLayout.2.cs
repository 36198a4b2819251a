/*
 * Stores a grid in one flat array held by queryHeader, an OutlineOptions for byte or a PathManager
 * for int. The wrapperSet field keeps a reference to that inner array so DisableQueue can return
 * it typed. Several members forward to queryHeader, while the stream and buffer copies find row r
 * at byte offset r times the row stride. All constructors reach the five-argument one, which
 * throws for any other element type.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Provides a 2-D arrays of unsigned integers.
    /// </summary>
    /// <typeparam name="T0">The type of unsigned integers to use.</typeparam>
    public class EmulatorLayout<T0> : PartitionSettings where T0 : struct
    {
        /// <summary>
        /// Typed as object because the array is byte[] or int[] depending on T0; it has to be
        /// re-read whenever queryHeader reallocates.
        /// </summary>
        object wrapperSet;

        /// <summary>
        /// Exposes the inner 1D array.
        /// </summary>
        public T0[] DisableQueue { get { return wrapperSet as T0[]; } }

        /// <summary>
        /// Forwarded, so the flag lives in the wrapped storage.
        /// </summary>
        internal override bool UnregisterLine { get { return queryHeader.UnregisterLine; } set { queryHeader.UnregisterLine = value; } }

        /// <summary>
        /// The third and fourth arguments become rootName and managerID, matching the constructor's
        /// use of its own last two sizes.
        /// </summary>
        internal override void DisconnectBitmap(int wrapperSet, int colorInitialized, int childCaption, int idInstance)
        {
            rootName = childCaption;
            managerID = idInstance;
            queryHeader.DisconnectBitmap(wrapperSet, colorInitialized, childCaption, idInstance);

            // Re-reads the inner array after the forwarded call so wrapperSet follows whatever
            // array queryHeader now holds.
            if (typeof(T0) == typeof(byte)) { this.wrapperSet = (queryHeader as OutlineOptions).DisableQueue; }
            else if (typeof(T0) == typeof(int)) { this.wrapperSet = (queryHeader as PathManager).DisableQueue; }
        }

        internal override SymbolInfo ReplaceGroup() { return queryHeader.ReplaceGroup(); }

        internal override bool DisableDisk(int wrapperSet, int colorInitialized) { return queryHeader.DisableDisk(wrapperSet, colorInitialized); }

        /// <summary>
        /// Writes syncObjectEnabled.AllocateMenu rows of stride bytes each, where stride is
        /// AllocateStub times a fixed factor. Row r starts at byte r * stride of the flat array, so
        /// row 3 starts at 3 * stride. Unlike DirectoryEditor, no per-row positions are recorded.
        /// </summary>
        internal override void ReducePath(System.IO.Stream wrapperSet, int[] colorInitialized, int[] childCaption)
        {
            int vAttr_stride = syncObjectEnabled.AllocateStub;
            int vAttr_height = syncObjectEnabled.AllocateMenu;
            int stride = vAttr_stride * FileStream.ProcessOutline(61997);
            byte temp;
            byte[] buffer = new byte[stride];

            if (typeof(T0) == typeof(byte))
            {
                byte[] vAttr_data = DisableQueue as byte[];
                for (int row = FileStream.ProcessOutline(62001); row < vAttr_height; row += FileStream.ProcessOutline(62029))
                {
                    System.Buffer.BlockCopy(vAttr_data, row * stride, buffer, FileStream.ProcessOutline(62005), stride);

                    // Here byte data gets the two-byte swap and int data gets the rotation below,
                    // the opposite of DirectoryEditor's per-type choice.
                    for (int i = FileStream.ProcessOutline(62009); i < buffer.Length; i += FileStream.ProcessOutline(62021))
                    {
                        temp = buffer[i + FileStream.ProcessOutline(62013)]; buffer[i + FileStream.ProcessOutline(62017)] = buffer[i]; buffer[i] = temp;
                    }

                    wrapperSet.Write(buffer, FileStream.ProcessOutline(62025), stride);
                }
            }
            else
            {
                int[] vAttr_data = DisableQueue as int[];
                for (int row = FileStream.ProcessOutline(62033); row < vAttr_height; row += FileStream.ProcessOutline(62077))
                {
                    System.Buffer.BlockCopy(vAttr_data, row * stride, buffer, FileStream.ProcessOutline(62037), stride);

                    for (int i = FileStream.ProcessOutline(62041); i < buffer.Length; i += FileStream.ProcessOutline(62069))
                    {
                        temp = buffer[i]; buffer[i] = buffer[i + FileStream.ProcessOutline(62045)]; buffer[i + FileStream.ProcessOutline(62049)] = buffer[i + FileStream.ProcessOutline(62053)]; buffer[i + FileStream.ProcessOutline(62057)] = buffer[i + FileStream.ProcessOutline(62061)]; buffer[i + FileStream.ProcessOutline(62065)] = temp;
                    }

                    wrapperSet.Write(buffer, FileStream.ProcessOutline(62073), stride);
                }
            }
        }

        /// <summary>
        /// Copies row wrapperSet from byte offset wrapperSet * vAttr_stride into colorInitialized
        /// at childCaption and reorders only that window, with the same per-type moves as
        /// ReducePath above.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void OpenPartition(int wrapperSet, byte[] colorInitialized, int childCaption, int idInstance)
        {
            int vAttr_stride = syncObjectEnabled.AllocateStub * FileStream.ProcessOutline(62081);
            byte temp;

            if (typeof(T0) == typeof(byte))
            {
                byte[] vAttr_data = DisableQueue as byte[];
                System.Buffer.BlockCopy(vAttr_data, wrapperSet * vAttr_stride, colorInitialized, childCaption, vAttr_stride);
                for (int i = childCaption; i < (vAttr_stride + childCaption); i += FileStream.ProcessOutline(62093))
                {
                    temp = colorInitialized[i + FileStream.ProcessOutline(62085)]; colorInitialized[i + FileStream.ProcessOutline(62089)] = colorInitialized[i]; colorInitialized[i] = temp;
                }
            }
            else
            {
                int[] vAttr_data = DisableQueue as int[];
                System.Buffer.BlockCopy(vAttr_data, wrapperSet * vAttr_stride, colorInitialized, childCaption, vAttr_stride);
                for (int i = childCaption; i < (vAttr_stride + childCaption); i += FileStream.ProcessOutline(62121))
                {
                    temp = colorInitialized[i]; colorInitialized[i] = colorInitialized[i + FileStream.ProcessOutline(62097)]; colorInitialized[i + FileStream.ProcessOutline(62101)] = colorInitialized[i + FileStream.ProcessOutline(62105)]; colorInitialized[i + FileStream.ProcessOutline(62109)] = colorInitialized[i + FileStream.ProcessOutline(62113)]; colorInitialized[i + FileStream.ProcessOutline(62117)] = temp;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of EmulatorLayout.
        /// </summary>
        public EmulatorLayout(int wrapperSet, int colorInitialized) : this(FileStream.ProcessOutline(62125), FileStream.ProcessOutline(62129), wrapperSet, colorInitialized) { }

        /// <summary>
        /// Initializes a new instance of EmulatorLayout.
        /// </summary>
        public EmulatorLayout() : this(FileStream.ProcessOutline(62133), FileStream.ProcessOutline(62137), FileStream.ProcessOutline(62141), FileStream.ProcessOutline(62145)) { }

        /// <summary>
        /// Initializes a new instance of EmulatorLayout.
        /// </summary>
        internal EmulatorLayout(int wrapperSet, int colorInitialized, int childCaption, int idInstance)
            : this((T0[])null, wrapperSet, colorInitialized, childCaption, idInstance)
        {
        }

        /// <summary>
        /// Initializes a new instance of EmulatorLayout and uses an existing buffer for the array elements.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public EmulatorLayout(T0[] wrapperSet, int colorInitialized, int childCaption, int idInstance, int currentCategory)
        {
            outputHandle = FileStream.ProcessOutline(62149) != 0;
            // Both paths pass a supplied buffer on.
            if (typeof(T0) == typeof(byte)) { queryHeader = new OutlineOptions(wrapperSet as byte[], colorInitialized, childCaption, idInstance, currentCategory); this.wrapperSet = (queryHeader as OutlineOptions).DisableQueue; }
            else if (typeof(T0) == typeof(int))
            {
                // The four-argument constructor passes null, and this cast keeps it null for
                // PathManager.
                int[] temp = wrapperSet as int[];
                queryHeader = new PathManager(temp, colorInitialized, childCaption, idInstance, currentCategory); this.wrapperSet = (queryHeader as PathManager).DisableQueue;
            }
            else { throw new ArgumentOutOfRangeException(DeploymentProvider.FindCondition(345127)); }

            // Taken after queryHeader is built because both values come from it; rootName and
            // managerID take the last two size arguments, as DisconnectBitmap does.
            outputInitialized = queryHeader.ConnectView;
            propStoreCount = queryHeader.EditProcess;
            rootName = idInstance;
            managerID = currentCategory;
        }
    }
}
