/*
 * Writes runs of values from area lists into several kinds of backing store, and builds
 * fixed-point kernel tables. Each FormLoader subclass wraps one store and turns a column and row
 * into an offset from that store's origin. It then either passes the run to the shared
 * RegistryOptions in uriSet or copies it directly with Buffer.BlockCopy. VectorHelper drives a
 * loader: once the QueueAttribute's NavigateAssembly check succeeds, it opens the ControlSettings
 * and loops over UncheckTextFile. Each run either goes straight through BuildFile, or a
 * ConditionStack first fills an int scratch buffer that DeleteDomain then stores. ProcessEventArgs
 * samples a BuilderConverter curve into a mirrored short table, and the ConditionStack subclasses
 * read packed or one-byte values from ToolboxDesigner views.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Loader over an int-array store (ComponentInfo). Offsets are row-major: (row minus
    /// managerCache.windowAvailable) times urlLength, plus (column minus managerCache.keywordsID).
    /// Every write goes through uriSet.ExtractControl.
    /// </summary>
    internal class NodeTree :FormLoader
    {
        private ComponentInfo lastHandler;
        internal NodeTree(ComponentInfo keywordsID)
        {
            lastHandler = keywordsID;
        }

        /// <summary>
        /// ResolvePane gives the current row and OpenOutline the area count. Each managerCache
        /// entry supplies a start column (keywordsID), a length (windowAvailable) and a source
        /// offset into linePosition (firstCategory). Example: with origin column 10, row 20 and
        /// urlLength 100, row 22 and column 15 give (22-20)*100 + (15-10) = 205.
        /// </summary>
        internal override void BuildFile(ControlSettings keywordsID)
        {
            int lUpdateDataArea = keywordsID.ResolvePane;
            int lMinimumGrandChildArea = keywordsID.OpenOutline();

            // The loop runs while the past-the-limit test, taken as 0 or 1, equals the looked-up
            // value; the index then advances by a looked-up step.
            for (int lAreaIndex = QueueHelper.SearchFile(83957);
                 (lAreaIndex > lMinimumGrandChildArea ? 1 : 0) == QueueHelper.SearchFile(83965);
                 lAreaIndex += QueueHelper.SearchFile(83961))
            {
                ProcessSerializer MyAreaInfo = keywordsID.managerCache[lAreaIndex];

                uriSet.ExtractControl(
                    lastHandler.JoinTextFile,
                    (lUpdateDataArea - lastHandler.managerCache.windowAvailable)
                       * lastHandler.urlLength + (MyAreaInfo.keywordsID - lastHandler.managerCache.keywordsID),
                    MyAreaInfo.windowAvailable,
                    keywordsID.activeWrapper,
                    keywordsID.linePosition,
                    MyAreaInfo.firstCategory
                );
            }
        }

        /// <summary>
        /// Stores one run that VectorHelper.RebuildToolbar has already produced as ints. keywordsID
        /// is the column and windowAvailable the row, turned into a flat index as in BuildFile. The
        /// count, the int source with its start, and the byte array with its offset are passed
        /// through unchanged.
        /// </summary>
        internal override void DeleteDomain
        (int keywordsID, int windowAvailable,
            int firstCategory, int[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            this.uriSet.ExtractControl(
                this.lastHandler.JoinTextFile,
                (windowAvailable - this.lastHandler.managerCache.windowAvailable)
                    * this.lastHandler.urlLength + (keywordsID - this.lastHandler.managerCache.keywordsID),
                firstCategory,
                lastHandler,
                previousLock,
                uriSet,
                urlCollection
            );
        }

        /// <summary>
        /// Copies a block of previousLock rows, each lastHandler long, from another ComponentInfo
        /// loader. Destination rows start at urlCollection and column uriSet, both taken relative
        /// to this store's origin. Source rows start at firstCategory relative to the source's row
        /// origin. windowAvailable is added to the source offset as it stands.
        /// </summary>
        internal override void DeployEditor(
            ActivatorFactory keywordsID, int windowAvailable,
            int firstCategory, int lastHandler, int previousLock, int uriSet,
            int urlCollection, TextFileSite urlLength, int firstPropStore)
        {
            // The cast requires the source loader to hold a ComponentInfo; any other
            // ActivatorFactory throws InvalidCastException.
            int[] lBuffer = ((ComponentInfo) keywordsID).JoinTextFile;
            int lAreaIndex = firstPropStore;
            int lWidth = keywordsID.urlLength;

            byte[] lMask;
            // With no mask, a one-row mask as wide as the source is built and filled with a single
            // looked-up byte. lAreaIndex and lWidth are replaced by looked-up values so every row
            // finds its mask position in that array.
            if (null == urlLength)
            {
                firstPropStore = QueueHelper.SearchFile(83969);
                lAreaIndex = QueueHelper.SearchFile(83973);
                lWidth = QueueHelper.SearchFile(83977);
                lMask = new byte[keywordsID.urlLength];
                for (int k = QueueHelper.SearchFile(83981); k < keywordsID.urlLength; k += QueueHelper.SearchFile(83989))
                {
                    lMask[k] = (byte) QueueHelper.SearchFile(83985);
                }
            }
            else
            {
                // A supplied mask must be a ReferenceQueue, whose flat byte array is then indexed
                // as j * lWidth + lAreaIndex.
                lMask = ((ReferenceQueue) urlLength).JoinTextFile;
            }

            // For row j, the destination, source and mask offsets each move one row down their own
            // array: by this store's urlLength, the source's urlLength and lWidth.
            for (int j = QueueHelper.SearchFile(83993); j < previousLock; j += QueueHelper.SearchFile(83997))
            {
                this.uriSet.ExtractControl(
                    this.lastHandler.JoinTextFile,
                    (j + urlCollection - this.lastHandler.managerCache.windowAvailable)
                        * this.lastHandler.urlLength
                        + (uriSet - this.lastHandler.managerCache.keywordsID),
                    lastHandler,
                    lBuffer,
                    (j + firstCategory - keywordsID.managerCache.windowAvailable)
                        * keywordsID.urlLength + windowAvailable,
                    lMask,
                    j * lWidth + lAreaIndex
                );
            }
        }
    }

    /// <summary>
    /// Loader over a flat byte store (ReferenceQueue) that copies each run directly instead of
    /// going through uriSet.
    /// </summary>
    internal class MenuItemHelper :FormLoader
    {
        private ReferenceQueue previousLock;
        internal MenuItemHelper(ReferenceQueue keywordsID)
        {
            previousLock = keywordsID;
        }

        /// <summary>
        /// Exposes the wrapped store; the base returns null. NodeTree and DeviceOptions cast a
        /// non-null mask to ReferenceQueue, so this store fits there.
        /// </summary>
        internal override TextFileSite ToggleBitmap()
        {
            return previousLock;
        }

        internal override void BuildFile(ControlSettings keywordsID)
        {
            int lUpdateDataArea = keywordsID.ResolvePane;
            int lMinimumGrandChildArea = keywordsID.OpenOutline();

            for (int lAreaIndex = QueueHelper.SearchFile(84001);
                 (lAreaIndex > lMinimumGrandChildArea ? 1 : 0) == QueueHelper.SearchFile(84009);
                 lAreaIndex += QueueHelper.SearchFile(84005))
            {
                ProcessSerializer MyAreaInfo = keywordsID.managerCache[lAreaIndex];

                // BlockCopy counts in bytes, which equal element indices here because the store is
                // a byte array. A run reaching past either array throws ArgumentException rather
                // than writing part of it.
                System.Buffer.BlockCopy(
                    keywordsID.linePosition,
                    MyAreaInfo.firstCategory,
                    previousLock.JoinTextFile,
                    (lUpdateDataArea - previousLock.managerCache.windowAvailable)
                       * previousLock.urlLength + (MyAreaInfo.keywordsID - previousLock.managerCache.keywordsID),
                    MyAreaInfo.windowAvailable
                );
            }
        }
    }

    /// <summary>
    /// Loader over a jagged byte store (ProjectDictionary&lt;byte&gt;). A row is chosen first, then
    /// the column offset is scaled by a looked-up factor before uriSet.ToggleDialog writes it.
    /// </summary>
    internal class DatabaseFactory :FormLoader
    {
        private ProjectDictionary<byte> keywordsID;
        /// <summary>
        /// Scratch bytes for DeleteDomain; its looked-up size limits how many ints one call can
        /// pack.
        /// </summary>
        private byte[] windowAvailable;
        private const int firstCategory = 0x10000;


        internal DatabaseFactory(ProjectDictionary<byte> keywordsID)
        {
            this.keywordsID = keywordsID;
            windowAvailable = new byte[QueueHelper.SearchFile(84157)];
        }

        internal override void BuildFile(ControlSettings keywordsID)
        {
            int lUpdateDataArea = keywordsID.ResolvePane;
            int lMinimumGrandChildArea = keywordsID.OpenOutline();

            for (int lAreaIndex = QueueHelper.SearchFile(84013);
                 (lAreaIndex > lMinimumGrandChildArea ? 1 : 0) == QueueHelper.SearchFile(84025);
                 lAreaIndex += QueueHelper.SearchFile(84021))
            {
                ProcessSerializer MyAreaInfo = keywordsID.managerCache[lAreaIndex];

                // The row array comes from JoinTextFile at (row minus row origin). The column
                // distance from the origin is multiplied by a looked-up factor to give a byte
                // offset within that row.
                uriSet.ToggleDialog(
                    this.keywordsID.JoinTextFile[lUpdateDataArea - this.keywordsID.managerCache.windowAvailable],
                    (MyAreaInfo.keywordsID - this.keywordsID.managerCache.keywordsID)
                       * QueueHelper.SearchFile(84017), MyAreaInfo.windowAvailable, keywordsID.activeWrapper, keywordsID.linePosition,
                    MyAreaInfo.firstCategory
                );
            }
        }

        internal override void DeleteDomain
        (int keywordsID, int windowAvailable, int firstCategory, 
            int[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            // Packs each int into four bytes, high byte first. For example, 0x01020304 becomes 01
            // 02 03 04. This needs 4 * firstCategory bytes of scratch and previousLock +
            // firstCategory ints in lastHandler.
            for (int k = 0; k < firstCategory; k++)
            {
                this.windowAvailable[4 * k + 0] = (byte) ((lastHandler[previousLock + k] >> 24) & 0xff);
                this.windowAvailable[4 * k + 1] = (byte) ((lastHandler[previousLock + k] >> 16) & 0xff);
                this.windowAvailable[4 * k + 2] = (byte) ((lastHandler[previousLock + k] >> 8) & 0xff);
                this.windowAvailable[4 * k + 3] = (byte) ((lastHandler[previousLock + k]) & 0xff);
            }
            // The column offset is scaled by 4 to match the packed layout, and previousLock * 4 is
            // passed as the scratch offset.
            this.uriSet.ToggleDialog(
                this.keywordsID.JoinTextFile[windowAvailable - this.keywordsID.managerCache.windowAvailable],
                (keywordsID - this.keywordsID.managerCache.keywordsID) * 4, firstCategory, this.windowAvailable,
                previousLock * 4, uriSet, urlCollection
            );
        }

        /// <summary>
        /// Block copy between jagged stores. Each source row j comes from lBuffer at (j +
        /// firstCategory minus the source row origin), with byte offset windowAvailable times a
        /// looked-up factor. Destination rows are chosen the same way from urlCollection.
        /// </summary>
        internal override void DeployEditor(
            ActivatorFactory keywordsID, int windowAvailable, 
            int firstCategory, int lastHandler, int previousLock, int uriSet, 
            int urlCollection, TextFileSite urlLength, int firstPropStore)
        {
            byte[][] lBuffer = ((ProjectDictionary<byte>) keywordsID).JoinTextFile;
            int lAreaIndex = firstPropStore;
            int lWidth = QueueHelper.SearchFile(84101);

            byte[][] lMask;

            // With no mask, a jagged mask is built whose looked-up row holds one repeated
            // looked-up byte. lAreaIndex becomes a looked-up offset, and lWidth keeps its first
            // looked-up value.
            if (null == urlLength)
            {
                firstPropStore = QueueHelper.SearchFile(84105);
                lAreaIndex = QueueHelper.SearchFile(84109);
                lMask = new byte[QueueHelper.SearchFile(84113)][];
                lMask[QueueHelper.SearchFile(84117)] = new byte[keywordsID.urlLength];
                for (int k = QueueHelper.SearchFile(84121); k < keywordsID.urlLength; k += QueueHelper.SearchFile(84133))
                {
                    lMask[QueueHelper.SearchFile(84125)][k] = (byte) QueueHelper.SearchFile(84129);
                }
            }
            else
            {
                // A supplied mask must be an XmlFileOptions; lWidth is then reset to another
                // looked-up row step.
                lWidth = QueueHelper.SearchFile(84137);
                lMask = ((XmlFileOptions) urlLength).JoinTextFile;
            }

            for (int j = QueueHelper.SearchFile(84141); j < previousLock; j += QueueHelper.SearchFile(84153))
            {
                // lMask[j * lWidth] picks the mask row for row j, and lAreaIndex is the same
                // column offset on every row.
                this.uriSet.ToggleDialog(
                    this.keywordsID.JoinTextFile[j + urlCollection - this.keywordsID.managerCache.windowAvailable],
                    (uriSet - this.keywordsID.managerCache.keywordsID) * QueueHelper.SearchFile(84145), lastHandler,
                    lBuffer[j + firstCategory - keywordsID.managerCache.windowAvailable],
                    windowAvailable * QueueHelper.SearchFile(84149),
                    lMask[j * lWidth], lAreaIndex
                );
            }
        }
    }

    /// <summary>
    /// Loader over a flat byte store (DeviceSerializer) in which each element spans a looked-up
    /// number of bytes. The whole row-major index is therefore scaled, not just the column.
    /// </summary>
    internal class DeviceOptions :FormLoader
    {
        private DeviceSerializer keywordsID;

        private byte[] windowAvailable;
        private const int firstCategory = 0x004000;


        internal DeviceOptions(DeviceSerializer keywordsID)
        {
            this.keywordsID = keywordsID;
            // Scratch for DeleteDomain's packed ints, sized by a looked-up value.
            windowAvailable = new byte[QueueHelper.SearchFile(84289)];
        }


        internal override void BuildFile(ControlSettings keywordsID)
        {
            int lUpdateDataArea = keywordsID.ResolvePane;
            int lMinimumGrandChildArea = keywordsID.OpenOutline();

            for (int lAreaIndex = QueueHelper.SearchFile(84161);
                 (lAreaIndex > lMinimumGrandChildArea ? 1 : 0) == QueueHelper.SearchFile(84173);
                 lAreaIndex += QueueHelper.SearchFile(84169))
            {
                ProcessSerializer MyAreaInfo = keywordsID.managerCache[lAreaIndex];

                // The element index (row minus origin) * urlLength + (column minus origin) is
                // multiplied by a looked-up factor to give a byte offset.
                uriSet.ToggleDialog(
                    this.keywordsID.JoinTextFile,
                    ((lUpdateDataArea - this.keywordsID.managerCache.windowAvailable)
                        * this.keywordsID.urlLength + (MyAreaInfo.keywordsID - this.keywordsID.managerCache.keywordsID))
                       * QueueHelper.SearchFile(84165), MyAreaInfo.windowAvailable, keywordsID.activeWrapper, keywordsID.linePosition,
                    MyAreaInfo.firstCategory
                );
            }
        }


        internal override void DeleteDomain
        (int keywordsID, int windowAvailable, int firstCategory, 
            int[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
        {
            // Same high-byte-first packing as DatabaseFactory.DeleteDomain, with the same limits
            // on scratch size and source length.
            for (int k = 0; k < firstCategory; k++)
            {
                this.windowAvailable[4*k + 0] = (byte) ((lastHandler[previousLock + k] >> 24) & 0xff);
                this.windowAvailable[4*k + 1] = (byte) ((lastHandler[previousLock + k] >> 16) & 0xff);
                this.windowAvailable[4*k + 2] = (byte) ((lastHandler[previousLock + k] >> 8) & 0xff);
                this.windowAvailable[4*k + 3] = (byte) ((lastHandler[previousLock + k]) & 0xff);
            }
            // Example: with origin (0,0), urlLength 100, row 2 and column 3, the byte offset is
            // (2*100 + 3) * 4 = 812.
            this.uriSet.ToggleDialog(
                this.keywordsID.JoinTextFile,
                ((windowAvailable - this.keywordsID.managerCache.windowAvailable)
                    * this.keywordsID.urlLength + (keywordsID - this.keywordsID.managerCache.keywordsID))
                    * 4, firstCategory, this.windowAvailable,
                previousLock * 4, uriSet, urlCollection
            );
        }

        /// <summary>
        /// Like NodeTree.DeployEditor, except both the destination and source element indexes are
        /// scaled by looked-up factors into byte offsets within flat byte arrays.
        /// </summary>
        internal override void DeployEditor(
            ActivatorFactory keywordsID, int windowAvailable,
            int firstCategory, int lastHandler, int previousLock, int uriSet,
            int urlCollection, TextFileSite urlLength, int firstPropStore)
        {
            // The source loader must also wrap a DeviceSerializer, or the cast throws.
            byte[] lBuffer = ((DeviceSerializer) keywordsID).JoinTextFile;
            int lAreaIndex = firstPropStore;
            int lWidth = keywordsID.urlLength;

            byte[] lMask;
            // With no mask, a one-row mask is built and filled as in NodeTree, and lAreaIndex and
            // lWidth become looked-up values.
            if (null == urlLength)
            {
                firstPropStore = QueueHelper.SearchFile(84249);
                lAreaIndex = QueueHelper.SearchFile(84253);
                lWidth = QueueHelper.SearchFile(84257);
                lMask = new byte[keywordsID.urlLength];
                for (int k = QueueHelper.SearchFile(84261); k < keywordsID.urlLength; k += QueueHelper.SearchFile(84269))
                {
                    lMask[k] = (byte) QueueHelper.SearchFile(84265);
                }
            }
            else
            {
                lMask = ((ReferenceQueue) urlLength).JoinTextFile;
            }

            for (int j = QueueHelper.SearchFile(84273); j < previousLock; j += QueueHelper.SearchFile(84285))
            {
                this.uriSet.ToggleDialog(
                    this.keywordsID.JoinTextFile,
                    (((j + urlCollection - this.keywordsID.managerCache.windowAvailable)
                        * this.keywordsID.urlLength) + uriSet - this.keywordsID.managerCache.keywordsID) * QueueHelper.SearchFile(84277),
                    lastHandler, lBuffer, 
                    (((j + firstCategory - keywordsID.managerCache.windowAvailable)
                        * keywordsID.urlLength) + windowAvailable) * QueueHelper.SearchFile(84281),
                    lMask, j * lWidth + lAreaIndex
                );
            }
        }
    }

    /// <summary>
    /// Base for the loaders. It holds the shared RegistryOptions writer, and its virtual members do
    /// nothing, so a subclass only overrides the operations its store supports.
    /// </summary>
    public class FormLoader
    {
        /// <summary>
        /// Must be assigned before BuildFile, DeleteDomain or DeployEditor runs on NodeTree,
        /// DatabaseFactory or DeviceOptions, which dereference it. MenuItemHelper and ControlScope
        /// never read it.
        /// </summary>
        internal RegistryOptions uriSet;

        public FormLoader()
        {
        }

        internal virtual void BuildFile(ControlSettings keywordsID) { }

        internal virtual void DeleteDomain
        (int keywordsID, int windowAvailable, int firstCategory, 
            int[] lastHandler, int previousLock, byte[] uriSet, int urlCollection) { }

        internal virtual void DeployEditor(
            ActivatorFactory keywordsID, int windowAvailable, 
            int firstCategory, int lastHandler, int previousLock, int uriSet, 
            int urlCollection, TextFileSite urlLength, int firstPropStore) { }

        /// <summary>
        /// Only MenuItemHelper and ControlScope override this to return their store; every other
        /// loader returns null.
        /// </summary>
        internal virtual TextFileSite ToggleBitmap()
        {
            return null;
        }

        /// <summary>
        /// Returns its argument unchanged unless a subclass overrides it.
        /// </summary>
        internal virtual int LoadOutline(int keywordsID)
        {
            return keywordsID;
        }
    }

    /// <summary>
    /// Drives a FormLoader across the areas produced by a QueueAttribute, either writing areas
    /// directly or having a ConditionStack generate ints for each area first.
    /// </summary>
    internal class VectorHelper
    {
        /// <summary>
        /// Shared int scratch. Each GenerateRegistry call fills it and the following DeleteDomain
        /// reads it, so it must hold the longest area plus its looked-up start offset.
        /// </summary>
        internal int[] keywordsID;

        internal VectorHelper(int[] keywordsID)
        {
            this.keywordsID = keywordsID;
        }

        /// <summary>
        /// Nothing happens unless NavigateAssembly returns true. The ControlSettings is opened with
        /// the bounds held in nodeInitialized, then each area set yielded by UncheckTextFile is
        /// passed to BuildFile. lastHandler is forwarded to UncheckTextFile as is.
        /// </summary>
        internal void ExtractControl(QueueAttribute keywordsID, ControlSettings windowAvailable, FormLoader firstCategory,
            bool lastHandler)
        {
            if (keywordsID.NavigateAssembly())
            {
                windowAvailable.OpenNetwork(keywordsID.nodeInitialized.previousLock, keywordsID.nodeInitialized.urlCollection, null);

                while (keywordsID.UncheckTextFile(windowAvailable, lastHandler))
                {
                    firstCategory.BuildFile(windowAvailable);
                }
            }
        }

        internal void SearchFile(QueueAttribute keywordsID, ControlSettings windowAvailable, FormLoader firstCategory, ConditionStack lastHandler)
        {
            if (keywordsID.NavigateAssembly())
            {
                windowAvailable.OpenNetwork(keywordsID.nodeInitialized.previousLock, keywordsID.nodeInitialized.urlCollection, null);
                // Called once per pass, after the settings are opened and before any area is
                // generated; the base ConditionStack does nothing here.
                lastHandler.DisconnectBitmap();
                while (keywordsID.UncheckTextFile(windowAvailable))
                {
                    RebuildToolbar(windowAvailable, firstCategory, lastHandler);
                }
            }
        }

        /// <summary>
        /// For each area, the ConditionStack first writes the area's values into the scratch buffer
        /// at a looked-up start. The loader then stores them at the same column and row with the
        /// same length. These two steps must stay in this order.
        /// </summary>
        internal void RebuildToolbar(ControlSettings keywordsID, FormLoader windowAvailable, ConditionStack firstCategory)
        {
            int lUpdateDataArea = keywordsID.ResolvePane;
            int lMinimumGrandChildArea = keywordsID.OpenOutline();
            for (int lAreaIndex = QueueHelper.SearchFile(84297);
                 (lAreaIndex > lMinimumGrandChildArea ? 1 : 0) == QueueHelper.SearchFile(84313);
                 lAreaIndex += QueueHelper.SearchFile(84309))
            {
                firstCategory.GenerateRegistry(
                    this.keywordsID, QueueHelper.SearchFile(84301), keywordsID.managerCache[lAreaIndex].keywordsID, lUpdateDataArea,
                    keywordsID.managerCache[lAreaIndex].windowAvailable
                );
                windowAvailable.DeleteDomain(keywordsID.managerCache[lAreaIndex].keywordsID, lUpdateDataArea,
                    keywordsID.managerCache[lAreaIndex].windowAvailable, this.keywordsID, QueueHelper.SearchFile(84305),
                    keywordsID.linePosition, keywordsID.managerCache[lAreaIndex].firstCategory
                );
            }
        }
    }

    /// <summary>
    /// Loader over a jagged byte store (XmlFileOptions) that copies each run into one row array
    /// with Buffer.BlockCopy.
    /// </summary>
    internal class ControlScope :FormLoader
    {
        private XmlFileOptions previousLock;
        internal ControlScope(XmlFileOptions keywordsID)
        {
            previousLock = keywordsID;
        }
        
        /// <summary>
        /// Exposes the store for DatabaseFactory.DeployEditor, which casts a non-null mask to
        /// XmlFileOptions.
        /// </summary>
        internal override TextFileSite ToggleBitmap()
        {
            return previousLock;
        }

        internal override void BuildFile(ControlSettings keywordsID)
        {
            int lUpdateDataArea = keywordsID.ResolvePane;
            int lMinimumGrandChildArea = keywordsID.OpenOutline();

            for (int lAreaIndex = QueueHelper.SearchFile(84317);
                 (lAreaIndex > lMinimumGrandChildArea ? 1 : 0) == QueueHelper.SearchFile(84325);
                 lAreaIndex += QueueHelper.SearchFile(84321))
            {
                ProcessSerializer MyAreaInfo = keywordsID.managerCache[lAreaIndex];

                // Only the column is made relative here; the row is used to pick the row array,
                // and the source offset and length come from the area entry.
                System.Buffer.BlockCopy(
                    keywordsID.linePosition,
                    MyAreaInfo.firstCategory,
                    previousLock.JoinTextFile[lUpdateDataArea - previousLock.managerCache.windowAvailable],
                    MyAreaInfo.keywordsID - previousLock.managerCache.keywordsID,
                    MyAreaInfo.windowAvailable
                );
            }
        }
    }


    /// <summary>
    /// Holds a fixed-point kernel table of shorts sized from a radius, plus the bit-width constants
    /// that the table's scale relies on.
    /// </summary>
    public class ProcessEventArgs
    {
        /// <summary>
        /// 14 fractional bits: windowAvailable is 16384 (1.0 in fixed point) and firstCategory is
        /// 16383, the mask for the fraction.
        /// </summary>
        internal const int keywordsID = 14;
        internal const int windowAvailable = 1 << keywordsID;
        internal const int firstCategory = (1 << keywordsID) - 1;
        /// <summary>
        /// 8-bit counterpart: previousLock is 256 and uriSet is the mask 255.
        /// </summary>
        internal const int lastHandler = 8;
        internal const int previousLock = 1 << lastHandler; //256
        internal const int uriSet = previousLock - 1;

        /// <summary>
        /// Radius last passed to ListActivity; stored but not read in this class.
        /// </summary>
        private double urlCollection;

        /// <summary>
        /// Kernel half-width, twice the rounded-up radius; the table uses four times this many
        /// slots.
        /// </summary>
        private uint urlLength;

        /// <summary>
        /// Start offset of the kernel relative to its centre, set by ListActivity.
        /// </summary>
        private int firstPropStore = 0;

        private short[] linePosition;

        internal ProcessEventArgs()
        {
            // Starts at a looked-up size; ListActivity only ever grows it.
            linePosition = new short[QueueHelper.SearchFile(84545)];
        }

        internal uint ToggleBitmap
        {
            get
            {
                return urlLength;
            }
        }

        internal short[] IncreaseXmlFile
        {
            get { return linePosition; }
        }

        /// <summary>
        /// For each column k in a looked-up range, this repeats until the sum of linePosition[j *
        /// stride + k] over j below urlLength equals a looked-up value. The inner for(;;) has no
        /// other exit. Each pass rescales the entries toward that value, then steps single entries
        /// by signal. Afterwards the table is mirrored about its centre.
        /// </summary>
        internal void OpenNetwork()
        {
            uint k;
            int m = QueueHelper.SearchFile(84329);

            for (k = (uint) QueueHelper.SearchFile(84333); k < (uint) QueueHelper.SearchFile(84461); k += (uint) QueueHelper.SearchFile(84457))
            {
                for (;;)
                {
                    int lFixedPointSum = QueueHelper.SearchFile(84337);
                    uint j;
                    for (j = (uint) QueueHelper.SearchFile(84341); j < urlLength; j += (uint) QueueHelper.SearchFile(84349))
                    {
                        lFixedPointSum += linePosition[(int) j * QueueHelper.SearchFile(84345) + (int) k];
                    }

                    if (lFixedPointSum == QueueHelper.SearchFile(84353))
                    {
                        break;
                    }

                    // Rescaling step: each entry is multiplied by a looked-up numerator over the
                    // current sum, a looked-up term is added before the cast to short, and the sum
                    // is rebuilt from the new values.
                    double ratio = QueueHelper.ToggleAssistant(84357) / lFixedPointSum;
                    lFixedPointSum = QueueHelper.SearchFile(84365);
                    for (j = (uint) QueueHelper.SearchFile(84369); j < urlLength; j += (uint) QueueHelper.SearchFile(84389))
                    {
                        lFixedPointSum += linePosition[(int) j * QueueHelper.SearchFile(84373) + (int) k] =
                            (short) (linePosition[(int) j * QueueHelper.SearchFile(84377) + (int) k] * ratio
                                     + QueueHelper.ToggleAssistant(84381));
                    }

                    // After subtracting a looked-up value, the sign of what is left against a
                    // looked-up bound picks the value of signal.
                    lFixedPointSum -= QueueHelper.SearchFile(84393);
                    int signal = lFixedPointSum > QueueHelper.SearchFile(84397)
                        ? QueueHelper.SearchFile(84405)
                        : QueueHelper.SearchFile(84401);

                    // When urlLength or the remaining sum is zero, a different looked-up count of
                    // adjustments is used.
                    int times = !(0 == urlLength || 0 == lFixedPointSum)
                        ? QueueHelper.SearchFile(84413)
                        : QueueHelper.SearchFile(84409);

                    for (j = (uint) QueueHelper.SearchFile(84417); j < times; j += (uint) QueueHelper.SearchFile(84453))
                    {
                        m ^= QueueHelper.SearchFile(84421);
                        // m is XOR-toggled on each pass, and whether it is nonzero decides if j's
                        // share is added to or subtracted from the base index derived from
                        // urlLength.
                        uint u = m != 0
                            ? urlLength / (uint) QueueHelper.SearchFile(84433) + j / (uint) QueueHelper.SearchFile(84437)
                            : urlLength / (uint) QueueHelper.SearchFile(84425) - j / (uint) QueueHelper.SearchFile(84429);
                        int v = linePosition[(int) u * QueueHelper.SearchFile(84441) + (int) k];
                        // Only entries below a looked-up bound are moved, and lFixedPointSum is
                        // updated with each change so the next outer pass sees the corrected
                        // total.
                        if (v < QueueHelper.SearchFile(84445))
                        {
                            linePosition[(int) u * QueueHelper.SearchFile(84449) + (int) k] += (short) signal;
                            lFixedPointSum += signal;
                        }
                    }
                }
            }

            // Copies entries below middle onto their mirror positions above it, so the upper half
            // repeats the lower half reversed.
            uint middle = urlLength << QueueHelper.SearchFile(84465);
            for (k = (uint) QueueHelper.SearchFile(84469); k < middle; k += (uint) QueueHelper.SearchFile(84473))
            {
                linePosition[(int) (middle + k)] = linePosition[(int) (middle - k)];
            }

            // A looked-up slot is loaded from last, an index derived from urlLength.
            uint last = (urlLength << QueueHelper.SearchFile(84477)) - (uint) QueueHelper.SearchFile(84481);
            linePosition[QueueHelper.SearchFile(84485)] = linePosition[(int) last];
        }

        /// <summary>
        /// Sets the half-width from the radius and makes sure the table has four slots per unit of
        /// half-width. Example: radius 1.5 gives Ceiling 2, urlLength 4, firstPropStore -(2 - 1) =
        /// -1, and 16 slots.
        /// </summary>
        internal void ListActivity(double keywordsID)
        {
            urlCollection = keywordsID;

            urlLength = (uint) Math.Ceiling(keywordsID) * 2;

            firstPropStore = -((int) (urlLength / 2) - 1); //center of kernel

            uint nodes = urlLength << 2;

            // Only grows; after a smaller radius the larger array stays and its tail keeps old
            // values.
            if (nodes > linePosition.Length)
            {
                linePosition = new short[nodes];
            }
        }

        /// <summary>
        /// Requires the converter's radius (SearchFile) to be set. The table is sized from it, and
        /// the curve is sampled at half-unit steps from the centre outward.
        /// </summary>
        internal void AttachView(BuilderConverter keywordsID, bool windowAvailable = true)
        {
            double radius = keywordsID.SearchFile;
            ListActivity(radius);

            uint j;

            //Kernel will consist of two symmetric real functions defined by this
            uint middle = urlLength << 1;

            // Writes slots middle - j and middle + j, 1 through 4 * urlLength - 1, and leaves slot
            // 0 untouched. Scaling by 0x4000 (= windowAvailable) keeps results within a short only
            // for curve values from about -2.0 to just under 2.0.
            for (j = 0; j < middle; j++)
            {
                double x = j / 2.0;
                double a = keywordsID.ExtractControl(x);

                //Convert to fixed point representation
                linePosition[middle + j] = linePosition[middle - j] = (short) (a * 0x4000);
            }

            // Running total of the values written by the next loop; each new entry adds to it.
            int acum = 0;

            // Slots 2u + j and 3u + j (u = urlLength) each get round((acum + half the old slot 2u
            // + j) / (u + 1)). The old value is read before the store. Example: u = 4, acum 0 and
            // slot 8 holding 16384 give floor(8192 / 5 + 0.5) = 1638, and acum becomes 1638.
            for (j = 0; j < urlLength; j += 1)
            {
                acum += linePosition[(int) (urlLength * 2 + j)] = linePosition[(int) (urlLength * 3 + j)] =
                    (short) Math.Floor((double) (acum + (linePosition[(int) (urlLength * 2 + j)] >> 1)) /
                                       (urlLength + 1) + 0.5);
            }
            // Runs after the loop, so the last slot receives the rewritten value of slot 2u, not
            // the sampled centre.
            linePosition[(int) ((urlLength << 2) - 1)] = linePosition[(int) (urlLength * 2)];

            // Callers can skip OpenNetwork's normalisation and mirroring and keep the raw table.
            if (windowAvailable)
            {
                OpenNetwork();
            }
        }
    }


    /// <summary>
    /// Curve used to fill a ProcessEventArgs kernel: SearchFile is its radius, and ExtractControl
    /// evaluates it at a distance from the centre. The base keeps radius 0 and returns its input.
    /// </summary>
    internal class BuilderConverter
    {
        protected double keywordsID;

        public BuilderConverter()
        {
        }

        internal double SearchFile
        {
            get { return keywordsID; }
        }

        internal virtual double ExtractControl(double keywordsID)
        {
            return keywordsID;
        }
    }

    /// <summary>
    /// Linear curve: a looked-up radius, with a value equal to a looked-up constant minus the
    /// distance.
    /// </summary>
    internal class DriveOptions :BuilderConverter
    {
        internal DriveOptions()
        {
            keywordsID = QueueHelper.ToggleAssistant(84557);
        }

        internal override double ExtractControl(double keywordsID)
        {
            return (QueueHelper.ToggleAssistant(84549) - keywordsID);
        }
    }

    /// <summary>
    /// Piecewise cubic curve. ExtractControl adds four weighted RebuildToolbar terms at shifted
    /// distances, each weight and shift looked up, and scales the total by a looked-up factor.
    /// </summary>
    internal class PackageLayout :BuilderConverter
    {
        internal PackageLayout()
        {
            keywordsID = QueueHelper.ToggleAssistant(84637);
        }

        internal override double ExtractControl(double keywordsID)
        {
            return QueueHelper.ToggleAssistant(84565) * (
                RebuildToolbar(keywordsID + QueueHelper.ToggleAssistant(84573))
                - QueueHelper.ToggleAssistant(84581) * RebuildToolbar(keywordsID + QueueHelper.ToggleAssistant(84589))
                + QueueHelper.ToggleAssistant(84597) * RebuildToolbar(keywordsID)
                - QueueHelper.ToggleAssistant(84605) * RebuildToolbar(keywordsID - QueueHelper.ToggleAssistant(84613)));
        }

        /// <summary>
        /// Returns a fixed looked-up value at or below a looked-up threshold, and the cube of the
        /// argument above it.
        /// </summary>
        private double RebuildToolbar(double keywordsID)
        {
            return keywordsID <= QueueHelper.ToggleAssistant(84621)
                ? QueueHelper.ToggleAssistant(84629)
                : keywordsID * keywordsID * keywordsID;
        }
    }

    /// <summary>
    /// Base source for generated values. It holds a DriveLayout and PaneInvoker plus shared numeric
    /// state. Its hooks DisconnectBitmap and GenerateRegistry do nothing until a subclass overrides
    /// them; VectorHelper calls them.
    /// </summary>
    public class ConditionStack
    {
        /// <summary>
        /// 256 = 1 &lt;&lt; 8 and 255 = 256 - 1, the same 8-bit constants as in ProcessEventArgs.
        /// </summary>
        protected const int linePosition = 256;
        protected const int managerCache = 8;
        protected const int activeWrapper = 255;
        protected PaneInvoker nextUrl;
        protected DriveLayout activePropStore;
        protected int rootVariable;
        protected int versionMap;
        protected double pathCollection;
        protected double reasonList;
        protected int logCount;
        protected byte nodeInitialized;


        /// <summary>
        /// Both double fields start at one looked-up value and both int fields at another.
        /// </summary>
        internal ConditionStack(DriveLayout keywordsID, PaneInvoker windowAvailable, byte firstCategory)
        {
            activePropStore = keywordsID;
            nextUrl = windowAvailable;
            nodeInitialized = firstCategory;
            pathCollection = reasonList = QueueHelper.ToggleAssistant(84645);
            rootVariable = versionMap = QueueHelper.SearchFile(84653);
        }

        internal PaneInvoker CheckDialog
        {
            get { return nextUrl; }
            set { nextUrl = value; }
        }

        internal DriveLayout ExitDevice
        {
            get { return activePropStore; }
        }

        internal virtual void DisconnectBitmap()
        {
        }

        /// <summary>
        /// Expected to write values into keywordsID from offset windowAvailable, for column
        /// firstCategory, row lastHandler and length previousLock, before
        /// VectorHelper.RebuildToolbar stores them.
        /// </summary>
        internal virtual void GenerateRegistry(int[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock)
        {
        }
    }

    /// <summary>
    /// Reads items packed several to a byte from GenerateView[0]. The bit count per item comes from
    /// the DriveLayout's ExitDevice.
    /// </summary>
    internal class ConnectionSerializer :ToolboxScope
    {
        private int keywordsID;
        private int windowAvailable;
        private int firstCategory;

        private int firstValues;


        internal ConnectionSerializer
            (DriveLayout keywordsID, PaneInvoker windowAvailable, byte[] firstCategory, byte lastHandler)
            : base(keywordsID, windowAvailable, firstCategory, lastHandler)
        {
            logCount = QueueHelper.SearchFile(84669);

            firstValues = keywordsID.ExitDevice;
            // Items per byte: a looked-up total divided by the bit width, so a bit width of zero
            // would throw DivideByZeroException.
            this.windowAvailable = QueueHelper.SearchFile(84673)/firstValues;

            // Only three bit widths set both the item mask and the row stride in bytes, rounded up
            // from IncreaseForm. In the default case only the mask is set and firstCategory stays
            // 0, so every row reads from the same bytes.
            switch (firstValues - QueueHelper.SearchFile(84677))
            {
                case 0:
                    this.keywordsID = QueueHelper.SearchFile(84681);
                    this.firstCategory = (keywordsID.IncreaseForm + QueueHelper.SearchFile(84685))/QueueHelper.SearchFile(84689);
                    break;
                case 1:
                    this.keywordsID = QueueHelper.SearchFile(84693);
                    this.firstCategory = (keywordsID.IncreaseForm + QueueHelper.SearchFile(84697))/QueueHelper.SearchFile(84701);
                    break;
                case 3:
                    this.keywordsID = QueueHelper.SearchFile(84705);
                    this.firstCategory = (keywordsID.IncreaseForm + QueueHelper.SearchFile(84709))/QueueHelper.SearchFile(84713);
                    break;
                default:
                    this.keywordsID = QueueHelper.SearchFile(84717);
                    break;
            }
        }

        /// <summary>
        /// The first item in a byte sits in its highest bits. Example: 2 bits per item (4 per byte)
        /// and a 10-byte row stride give, for column 5 and row 3, byte 3*10 + 5/4 = 31, position 5
        /// % 4 = 1, and shift (4-1-1)*2 = 4.
        /// </summary>
        internal override int SearchLine(int keywordsID, int windowAvailable)
        {
            byte[] lBits = ((ToolboxDesigner) activePropStore.GenerateRegistry).GenerateView[0];
            int lBitsLineSeek = windowAvailable*this.firstCategory + keywordsID/this.windowAvailable;
            int lDiffCount = keywordsID%this.windowAvailable;
            int lCount = (this.windowAvailable - 1 - lDiffCount)*firstValues;
            // The & 7 keeps the shift within one byte before the item mask is applied.
            return (lBits[lBitsLineSeek] >> (lCount & 7)) & this.keywordsID;
        }
    }

    /// <summary>
    /// Same packed lookup as ConnectionSerializer but reads GenerateView[1] and derives from
    /// ClientSet.
    /// </summary>
    internal class BitmapSettings : ClientSet
    {
        private int keywordsID;
        private int windowAvailable;
        private int firstCategory;

        private int firstValues;


        internal BitmapSettings
            (DriveLayout keywordsID, PaneInvoker windowAvailable, byte[] firstCategory, byte lastHandler)
            : base(keywordsID, windowAvailable, firstCategory, lastHandler)
        {
            logCount = QueueHelper.SearchFile(84733);

            firstValues = keywordsID.ExitDevice;
            this.windowAvailable = QueueHelper.SearchFile(84737) / firstValues;

            switch (firstValues - QueueHelper.SearchFile(84741))
            {
                case 0:
                    this.keywordsID = QueueHelper.SearchFile(84745);
                    this.firstCategory = (keywordsID.IncreaseForm + QueueHelper.SearchFile(84749)) / QueueHelper.SearchFile(84753);
                    break;
                case 1:
                    this.keywordsID = QueueHelper.SearchFile(84757);
                    this.firstCategory = (keywordsID.IncreaseForm + QueueHelper.SearchFile(84761)) / QueueHelper.SearchFile(84765);
                    break;
                case 3:
                    this.keywordsID = QueueHelper.SearchFile(84769);
                    this.firstCategory = (keywordsID.IncreaseForm + QueueHelper.SearchFile(84773)) / QueueHelper.SearchFile(84777);
                    break;
                default:
                    this.keywordsID = QueueHelper.SearchFile(84781);
                    break;
            }
        }

        internal override int SearchLine(int keywordsID, int windowAvailable)
        {
            // Index and shift are computed exactly as in ConnectionSerializer.SearchLine.
            byte[] lBits = ((ToolboxDesigner)activePropStore.GenerateRegistry).GenerateView[1];
            int lBitsLineSeek = windowAvailable * this.firstCategory + keywordsID / this.windowAvailable;
            int lDiffCount = keywordsID % this.windowAvailable;
            int lCount = (this.windowAvailable - 1 - lDiffCount) * firstValues;
            return (lBits[lBitsLineSeek] >> (lCount & 7)) & this.keywordsID;
        }
    }

    /// <summary>
    /// One byte per item: the DriveLayout's CopyProcess bytes are passed to the base, and lookups
    /// read a looked-up GenerateView entry.
    /// </summary>
    internal class SolutionSet :ToolboxScope
    {
        internal SolutionSet
            (DriveLayout keywordsID, PaneInvoker windowAvailable, byte firstCategory)
            : base(keywordsID, windowAvailable, keywordsID.CopyProcess, firstCategory)
        {
            logCount = QueueHelper.SearchFile(84789);
        }

        /// <summary>
        /// Row-major index row * IncreaseForm + column; for example, IncreaseForm 100, column 7 and
        /// row 2 give byte 207.
        /// </summary>
        internal override int SearchLine(int keywordsID, int windowAvailable)
        {
            byte[] lBits = ((ToolboxDesigner) activePropStore.GenerateRegistry).GenerateView[QueueHelper.SearchFile(84785)];
            return lBits[windowAvailable*activePropStore.IncreaseForm + keywordsID];
        }
    }

    /// <summary>
    /// One-byte-per-item reader like SolutionSet, but derived from ClientSet.
    /// </summary>
    internal class TemplateProvider : ClientSet
    {
        internal TemplateProvider
            (DriveLayout keywordsID, PaneInvoker windowAvailable, byte firstCategory)
            : base(keywordsID, windowAvailable, keywordsID.CopyProcess, firstCategory)
        {
            logCount = QueueHelper.SearchFile(84797);
        }

        /// <summary>
        /// Same row-major byte index as SolutionSet.SearchLine, applied to the looked-up
        /// GenerateView entry.
        /// </summary>
        internal override int SearchLine(int keywordsID, int windowAvailable)
        {
            byte[] lBits = ((ToolboxDesigner) activePropStore.GenerateRegistry).GenerateView[QueueHelper.SearchFile(84793)];
            return lBits[windowAvailable*activePropStore.IncreaseForm + keywordsID];
        }
    }
}
