using System;

namespace GARSALIX.Applications.PDFXplorer
{
    public class ConfigResolver : IDisposable
    {
        internal const int keywordsID = 0x200;
        private const int windowAvailable = 0xff;
        private const int firstCategory = 8;
        private const int lastHandler = 0x10;
        private const int previousLock = 0xffff;
        private const int uriSet = 0x20;
        private const int urlCollection = 0xffffff;
        private const int urlLength = 0x38;
        private const int firstPropStore = 0x7f;
        private const int linePosition = 0x3f;
        private const int managerCache = 1;
        #region properties 
        internal DatabaseList PublishReference
        {
            get { return this.activeWrapper; }
            set { this.activeWrapper = value; }
        }
        private DatabaseList activeWrapper;
        internal int BatchBuildToolbar
        {
            get { return this.nextUrl; }
            set { this.nextUrl = value; }
        }
        private int nextUrl;
        internal long BuildDevice { get => activePropStore; }

        long activePropStore;

        /// <summary>
        /// Bits 48-63 of the packed value.
        /// </summary>
        internal int IncreaseForm { get => (int)((this.activePropStore >> 0x30) & 0xffff); }
        /// <summary>
        /// Bits 24-47, 24 bits wide.
        /// </summary>
        internal int SaveComponent { get => (int)((this.activePropStore >> 0x18) & 0xffffff); }

        internal int NavigateAssembly { get => (int)((this.activePropStore >> 0x10) & 0xff); }
        internal int UncheckTextFile { get => (int)((this.activePropStore >> 8) & 0xff); }
        /// <summary>
        /// The low byte. SelectResource below is three times this value.
        /// </summary>
        internal int AllocateNode { get => (int)((this.activePropStore >> 0) & 0xff); }
        /// <summary>
        /// The low 16 bits. For a low word of 0x0102, EnableWindow is 258, SearchLine is 774,
        /// AllocateNode is 2 and UncheckTextFile is 1.
        /// </summary>
        internal int EnableWindow { get => (int)(this.activePropStore & 0xffff); }
        internal int SearchLine { get => this.EnableWindow * 3; }
        internal int SelectResource { get => this.AllocateNode * 3; }

        /// <summary>
        /// The decompressed length.
        /// </summary>
        int rootVariable;

      

        internal int GenerateRegistry { get => rootVariable; }
        /// <summary>
        /// The compressed length.
        /// </summary>
        int versionMap;
        internal int DisconnectBitmap { get => versionMap; }


        bool pathCollection;
        /// <summary>
        /// Gets or sets a value indicating whether the stream is reverse.
        /// </summary>
        /// <value>
        ///   <c>true</c> if reverse stream; otherwise, <c>false</c>.
        /// </value>
        internal bool CheckDialog
        {
            get { return pathCollection; }
            set { pathCollection = value; }
        }
        int[] reasonList;
        /// <summary>
        /// Gets or sets the historyIndex list.
        /// </summary>
        /// <value>
        /// The historyIndex list.
        /// </value>
        internal int[] ExitDevice
        {
            get { return reasonList; }
            set { reasonList = value; }
        }

        bool logCount;
        bool nodeInitialized;
        /// <summary>
        /// Gets a value indicating whether the instance has been disposed.
        /// </summary>
        internal bool DeleteEditor { get => logCount; }
        /// <summary>
        /// Gets or sets a value indicating whether [supress available].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [supress available]; otherwise, <c>false</c>.
        /// </value>
        internal bool CopyProcess
        {
            get { return nodeInitialized; }
            set { nodeInitialized = value; }
        }

        /// <summary>
        /// Copies the packed flags, the sizes and the owner from the given instance.
        /// </summary>
        /// <param name="keywordsID">
        /// The source instance.
        /// </param>
        internal void DisableAddin(ConfigResolver keywordsID)
        {
            // Only the packed value, the two sizes, the owner and the counter are copied. The
            // pixel buffer and the flags stay as they are.
            this.activePropStore = keywordsID.BuildDevice;
            this.rootVariable = keywordsID.GenerateRegistry;
            this.versionMap = keywordsID.DisconnectBitmap;
            this.activeWrapper = keywordsID.PublishReference;
            this.nextUrl = keywordsID.BatchBuildToolbar;
        }


        StoreConverter firstValues = null;
        internal StoreConverter UncheckDevice { get => firstValues; }
        /// <summary>
        /// Allocates the pixel buffer.
        /// </summary>
        /// <param name="keywordsID">
        /// Passed on to <see cref="ReplaceFunction"/>.
        /// </param>
        /// <param name="windowAvailable">
        /// The value passed to the buffer.
        /// </param>
        internal void ToggleMenu(bool keywordsID, double windowAvailable)
        {
            // The buffer is created from the stored sizes, rootVariable and versionMap, and any
            // previous buffer reference is replaced.
            this.firstValues = new StoreConverter(
                this.rootVariable, this.versionMap, (float)windowAvailable);
            this.ReplaceFunction(keywordsID);
        }

        /// <summary>
        /// Gets a value indicating whether the pixel buffer has been allocated.
        /// </summary>
        internal bool LoadConnection { get => firstValues != null; }
        #endregion

        #region Constructor 
        internal ConfigResolver(
            MenuItemEventArgs keywordsID, 

            int windowAvailable,

            int firstCategory,
            int lastHandler,
            int previousLock,
            int uriSet, // decompressedLength
            int urlCollection) // compressedLength
        {
            this.firstValues = null;
            this.activeWrapper = keywordsID;

            this.rootVariable = uriSet;
            this.versionMap = urlCollection;
            this.pathCollection = true;
            // Packs the fields into one long: windowAvailable from bit 48, DetachPlugin from bit
            // 56, the identifier from bit 40, firstCategory from bit 24, lastHandler from bit 16,
            // and previousLock in the low bits. The casts to long come before the shifts so high
            // bits are not lost.
            this.activePropStore = (long)windowAvailable << 0x30;
            this.activePropStore |= ((long)keywordsID.LoadDeployment.DetachPlugin << 0x38);

            this.activePropStore |= ((long)keywordsID.FindDialog.ToggleAssistant << 0x28) | (long)firstCategory << 0x18 | (long)lastHandler << 0x10 | previousLock;

            this.nextUrl = keywordsID.BatchBuildPciture;
        }

        internal ConfigResolver(
            SelectionType keywordsID, 

            int windowAvailable,
            
            int firstCategory,
            int lastHandler,
            int previousLock,
            int uriSet, // decompressedLength
            int urlCollection) // compressedLength
        {
            this.firstValues = null;
            this.activeWrapper = keywordsID;

            this.rootVariable = uriSet;
            this.versionMap = urlCollection;
                        
            this.pathCollection = true;

            this.activePropStore = (long)windowAvailable << 0x30; 
            this.activePropStore |= ((long)keywordsID.UnregisterTemplate.LoadDeployment.DetachPlugin << 0x38);

            this.activePropStore |= ((long)keywordsID.CheckPlugin.NavigateStub << 0x28) | (long)firstCategory << 0x18| (long)lastHandler << 0x10 | previousLock;
            
            this.nextUrl = keywordsID.BatchBuildPciture;

            this.pathCollection = true;
        }
        #endregion
        /// <summary>
        /// Destructor 
        /// </summary>
        ~ConfigResolver() { this.SortEmulator(true); }

        #region Methods 
        #region IDispose Members 
        /// <summary>
        /// Releases the pixel buffer.
        /// </summary>
        public void Dispose()
        {
            // The finalizer also calls SortEmulator. Suppressing finalization after disposal keeps
            // the buffer from being released twice.
            this.SortEmulator(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// Copies rows from the given source into the pixel buffer.
        /// </summary>
        /// <param name="keywordsID">
        /// The source pixels.
        /// </param>
        /// <param name="windowAvailable">
        /// The column offset in the source.
        /// </param>
        /// <param name="firstCategory">
        /// The row offset in the source.
        /// </param>
        /// <param name="lastHandler">
        /// The row width of the source.
        /// </param>
        internal void AllocateTemplate(int[] keywordsID, int windowAvailable, int firstCategory, int lastHandler)
        {
            // Copies versionMap rows of rootVariable ints each. Offsets are in bytes, hence the
            // factor of 4. With a source width of 100 and an offset of column 5, row 2, the first
            // row starts at byte (2*100+5)*4 = 820. Destination rows are packed rootVariable ints
            // apart.
            int[] dest = this.firstValues.ToggleAssistant;
            for (int i = 0; i < this.versionMap; i++)
            {

                Buffer.BlockCopy(
                    keywordsID,
                    (((i + firstCategory) * lastHandler) + windowAvailable) * 4,
                    dest,
                    i * this.rootVariable * 4,
                    this.rootVariable * 4 /* sizeof(int) */);
            }
        }

        /// <summary>
        /// Releases the pixel buffer.
        /// </summary>
        /// <param name="keywordsID">
        /// true when called from <see cref="Dispose()"/>.
        /// </param>
        protected virtual void SortEmulator(bool keywordsID)
        {
            // Check to see if this instance has already been disposed.
            if (this.logCount == false)
            {
                // The logCount flag makes the release happen only once, whether it is triggered by
                // Dispose or by the finalizer.
                if (this.firstValues != null)
                {
                    this.firstValues.Dispose();
                    this.firstValues = null;
                }

                this.logCount = true;
            }
        }

        /// <summary>
        /// Clears the pixel buffer.
        /// </summary>
        /// <param name="keywordsID">
        /// </param>
        internal void ReplaceFunction(bool keywordsID)
        {
            // Does nothing when the buffer has not been allocated. Otherwise every pixel is reset
            // to 0.
            if (this.firstValues != null)
            {
                int[] arr = this.firstValues.ToggleAssistant;
                Array.Clear(arr, 0, arr.Length);

            }
        }

        internal void OpenStream() 
        {
        }

        internal void GenerateView() { }
            

        #endregion
    }

}
