/*
 * Builds a StoreLayout record from a stream and exposes each of its values through a property.
 * ToggleDirectory creates an instance and fills its fields in declaration order by calling
 * ExitNetwork (ushort), TestComponent (short), DisposeCondition (uint) and HideForm (byte array).
 * Each helper gets the stream and the inherited lockLength counter by reference. Three fields are
 * not always taken from the stream: messageInitialized is computed from three earlier values, and
 * the last four depend on versionAvailable compared against values from FileStream.ProcessOutline.
 * The properties are plain pass-throughs, so setting one afterwards never recomputes any other
 * value.
 */
using System.ComponentModel;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer {
    /// <summary>
    /// Do not call the methods of the <see cref="StoreLayout"/> class.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class StoreLayout : PcitureCollection {
        /// <summary>
        /// ToggleDirectory assigns these fields in the same order they are declared here, so
        /// keeping the two lists aligned shows at a glance which call fills which field.
        /// </summary>
        private ushort versionAvailable;
        private short messagePosition;
        private ushort activeQuery;
        private ushort generatorList;
        private ushort caption;
        private short nextValues;
        private short firstLog;
        private short nextUserData;
        private short categoryLength;
        private short firstReason;
        private short parentCaption;
        private short propStoreSet;
        private short filterInstance;
        private short firstFilter;
        private short lastLock;
        private short lastUrl;
        /// <summary>
        /// ToggleDirectory allocates this array with a length from
        /// FileStream.ProcessOutline(1434319) and then has HideForm fill it in place.
        /// </summary>
        private byte[] lockCount;
        private uint propStoreInitialized;
        private uint userDataToken;
        private uint versionInitialized;
        private uint dataDisposed;
        private uint fontEnabled;
        private ushort wrapperPosition;
        private ushort versionCollection;
        private ushort reasonList;
        private short previousVersion;
        private short previousCategory;
        private short fontCount;
        /// <summary>
        /// Not taken from the stream: ToggleDirectory sets it to previousVersion - previousCategory
        /// + fontCount, for example 10 - 4 + 3 = 9.
        /// </summary>
        private short messageInitialized;
        private ushort firstCategory;
        private ushort firstUri;
        /// <summary>
        /// This field and activeSyncObject start from FileStream.ProcessOutline values and are
        /// replaced by stream values only when versionAvailable passes the first threshold in
        /// ToggleDirectory.
        /// </summary>
        private int valuesToken;
        private int activeSyncObject;
        /// <summary>
        /// Assigned from the stream only in the newer-version branch of ToggleDirectory; otherwise
        /// it keeps the default short value 0.
        /// </summary>
        private short rootColor;
        private short previousKeywords;

        /// <summary>
        /// Sets the inherited containerCache from FileStream.ProcessOutline; all other fields stay
        /// at their defaults until ToggleDirectory assigns them.
        /// </summary>
        internal StoreLayout()
            : base() {
            this.containerCache = FileStream.ProcessOutline(1434347);
        }
        

        /// <summary>
        /// These accessors store and return the raw field with no range checks, so any ushort or
        /// short value is accepted.
        /// </summary>
        internal ushort UnregisterMethod {
            get { return this.versionAvailable; }
            set { this.versionAvailable = value; }
        }

        internal short TestMethod {
            get { return this.messagePosition; }
            set { this.messagePosition = value; }
        }

        internal ushort ClearClient {
            get { return this.activeQuery; }
            set { this.activeQuery = value; }
        }

        internal ushort LoadBitmap {
            get { return this.generatorList; }
            set { this.generatorList = value; }
        }

        internal ushort PublishOutline {
            get { return this.caption; }
            set { this.caption = value; }
        }

        internal short UncheckActivator {
            get { return this.nextValues; }
            set { this.nextValues = value; }
        }

        internal short RemovePlugin {
            get { return this.firstLog; }
            set { this.firstLog = value; }
        }

        internal short DeleteDockingPane {
            get { return this.nextUserData; }
            set { this.nextUserData = value; }
        }

        internal short CloseTemplate {
            get { return this.categoryLength; }
            set { this.categoryLength = value; }
        }

        internal short ListDomain {
            get { return this.firstReason; }
            set { this.firstReason = value; }
        }

        internal short DeployPane {
            get { return this.parentCaption; }
            set { this.parentCaption = value; }
        }

        internal short PublishDialog {
            get { return this.propStoreSet; }
            set { this.propStoreSet = value; }
        }

        internal short ExtractPlugin {
            get { return this.filterInstance; }
            set { this.filterInstance = value; }
        }

        internal short SortVector {
            get { return this.firstFilter; }
            set { this.firstFilter = value; }
        }

        internal short FreeDisk {
            get { return this.lastLock; }
            set { this.lastLock = value; }
        }

        internal short AttachBitmap {
            get { return this.lastUrl; }
            set { this.lastUrl = value; }
        }

        /// <summary>
        /// The getter hands out the stored array itself, so changing its elements changes this
        /// record; the setter accepts an array of any length, or null.
        /// </summary>
        internal byte[] EnableQueue {
            get { return this.lockCount; }
            set { this.lockCount = value; }
        }

        internal uint ShowDrive {
            get { return this.propStoreInitialized; }
            set { this.propStoreInitialized = value; }
        }
        
        internal uint IncreaseLine {
            get { return this.userDataToken; }
            set { this.userDataToken = value; }
        }

        internal uint RegisterActivity {
            get { return this.versionInitialized; }
            set { this.versionInitialized = value; }
        }

        internal uint SplitPlugin {
            get { return this.dataDisposed; }
            set { this.dataDisposed = value; }
        }

        internal uint UnregisterAssembly {
            get { return this.fontEnabled; }
            set { this.fontEnabled = value; }
        }

        internal ushort UncheckSymbol {
            get { return this.wrapperPosition; }
            set { this.wrapperPosition = value; }
        }
        
        internal ushort UpdateCondition {
            get { return this.versionCollection; }
            set { this.versionCollection = value; }
        }

        internal ushort ResolveComponent {
            get { return this.reasonList; }
            set { this.reasonList = value; }
        }

        /// <summary>
        /// This property is only for library purposes and you normally do not need to use it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public short RebuildStream {
            get { return this.previousVersion; }
            set { this.previousVersion = value; }
        }

        /// <summary>
        /// This property is only for library purposes and you normally do not need to use it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public short PublishStream {
            get { return this.previousCategory; }
            set { this.previousCategory = value; }
        }

        /// <summary>
        /// This property is only for library purposes and you normally do not need to use it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public short ShowDatabase {
            get { return this.fontCount; }
            set { this.fontCount = value; }
        }

        /// <summary>
        /// This property is only for library purposes and you normally do not need to use it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public short InsertSymbol {
            get { return this.messageInitialized; }
            set { this.messageInitialized = value; }
        }

        /// <summary>
        /// This property is only for library purposes and you normally do not need to use it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ushort ReplaceSolution {
            get { return this.firstCategory; }
            set { this.firstCategory = value; }
        }

        /// <summary>
        /// This property is only for library purposes and you normally do not need to use it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ushort ReplacePath {
            get { return this.firstUri; }
            set { this.firstUri = value; }
        }

        internal int ExitStore {
            get { return this.valuesToken; }
            set { this.valuesToken = value; }
        }
        
        /// <summary>
        /// In ToggleDirectory this comes from a uint cast to int, so a stored value above
        /// int.MaxValue arrives negative, e.g. 0xFFFFFFFF becomes -1.
        /// </summary>
        internal int ExtractTemplate {
            get { return this.activeSyncObject; }
            set { this.activeSyncObject = value; }
        }

        internal short SortPath {
            get { return this.rootColor; }
            set { this.rootColor = value; }
        }

        internal short ClearSymbol {
            get { return this.previousKeywords; }
            set { this.previousKeywords = value; }
        }

        /// <summary>
        /// wrapperSet is the source stream, colorInitialized is a byte count checked against the
        /// stream's length, and childCaption only scales the fallback for previousKeywords on older
        /// versions.
        /// </summary>
        internal static StoreLayout ToggleDirectory(Stream wrapperSet, uint colorInitialized, int childCaption) {
            // The start position is captured before any helper call so the bounds check measures
            // from where this record begins.
            long e = wrapperSet.Position;
            StoreLayout m = new StoreLayout();
            // The check runs only when colorInitialized exceeds the threshold; for position 100,
            // count 50 and length 120, 150 > 120 gives 1, and HideImage becomes true exactly when
            // 1 equals ProcessOutline(1434315). Otherwise HideImage keeps its inherited value, and
            // the calls below run either way.
            if (colorInitialized > (uint)FileStream.ProcessOutline(1434311)) {
                m.HideImage = ((e + colorInitialized > wrapperSet.Length) ? 1 : 0) == FileStream.ProcessOutline(1434315);
            }
            // The order of these calls decides which value lands in which field, so swapping two
            // lines silently changes that mapping.
            m.versionAvailable = ExitNetwork(wrapperSet, ref m.lockLength);
            m.messagePosition = TestComponent(wrapperSet, ref m.lockLength);
            m.activeQuery = ExitNetwork(wrapperSet, ref m.lockLength);
            m.generatorList = ExitNetwork(wrapperSet, ref m.lockLength);
            m.caption = ExitNetwork(wrapperSet, ref m.lockLength);
            m.nextValues = TestComponent(wrapperSet, ref m.lockLength);
            m.firstLog = TestComponent(wrapperSet, ref m.lockLength);
            m.nextUserData = TestComponent(wrapperSet, ref m.lockLength);
            m.categoryLength = TestComponent(wrapperSet, ref m.lockLength);
            m.firstReason = TestComponent(wrapperSet, ref m.lockLength);
            m.parentCaption = TestComponent(wrapperSet, ref m.lockLength);
            m.propStoreSet = TestComponent(wrapperSet, ref m.lockLength);
            m.filterInstance = TestComponent(wrapperSet, ref m.lockLength);
            m.firstFilter = TestComponent(wrapperSet, ref m.lockLength);
            m.lastLock = TestComponent(wrapperSet, ref m.lockLength);
            m.lastUrl = TestComponent(wrapperSet, ref m.lockLength);
            // The array must exist with its final length before HideForm fills it.
            m.lockCount = new byte[FileStream.ProcessOutline(1434319)];
            HideForm(wrapperSet, m.lockCount, ref m.lockLength);
            m.propStoreInitialized = DisposeCondition(wrapperSet, ref m.lockLength);
            m.userDataToken = DisposeCondition(wrapperSet, ref m.lockLength);
            m.versionInitialized = DisposeCondition(wrapperSet, ref m.lockLength);
            m.dataDisposed = DisposeCondition(wrapperSet, ref m.lockLength);
            m.fontEnabled = DisposeCondition(wrapperSet, ref m.lockLength);
            m.wrapperPosition = ExitNetwork(wrapperSet, ref m.lockLength);
            m.versionCollection = ExitNetwork(wrapperSet, ref m.lockLength);
            m.reasonList = ExitNetwork(wrapperSet, ref m.lockLength);
            m.previousVersion = TestComponent(wrapperSet, ref m.lockLength);
            m.previousCategory = TestComponent(wrapperSet, ref m.lockLength);
            m.fontCount = TestComponent(wrapperSet, ref m.lockLength);
            // The shorts are added as int and then cast back; in the default unchecked context
            // 30000 - (-10000) + 0 = 40000 wraps to -25536.
            m.messageInitialized = (short)(m.RebuildStream - m.PublishStream + m.ShowDatabase);
            m.firstCategory = ExitNetwork(wrapperSet, ref m.lockLength);
            m.firstUri = ExitNetwork(wrapperSet, ref m.lockLength);
            // Defaults used when versionAvailable does not pass the threshold below.
            m.valuesToken = FileStream.ProcessOutline(1434323);
            m.activeSyncObject = FileStream.ProcessOutline(1434327);
            // versionAvailable is ushort, so it is promoted to int for this comparison.
            if (m.versionAvailable > FileStream.ProcessOutline(1434331)) {
                // The uint results are cast to int, so values above int.MaxValue become negative.
                m.valuesToken = (int)DisposeCondition(wrapperSet, ref m.lockLength);
                m.activeSyncObject = (int)DisposeCondition(wrapperSet, ref m.lockLength);
            }
            // This threshold is checked separately from the one above, so either branch can run
            // with or without the two extra uint values.
            if (m.versionAvailable > FileStream.ProcessOutline(1434335)) {
                m.rootColor = TestComponent(wrapperSet, ref m.lockLength);
                m.previousKeywords = TestComponent(wrapperSet, ref m.lockLength);
            } else {
                // On older versions previousKeywords is derived from the caller's childCaption
                // instead of being taken from the stream, and rootColor stays 0; the product is
                // cast to short and can wrap.
                m.previousKeywords = (short)(FileStream.AllocateMenu(1434339) * childCaption);
            }
            // The record is returned even when HideImage was set by the bounds check.
            return m;
        }
    }
}
