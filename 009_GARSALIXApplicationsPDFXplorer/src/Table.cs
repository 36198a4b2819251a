using GARSALIX.Components.PDF4NET;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Class for a tagged record that points to an index table
    /// </summary>
    class ClientManager : ViewFactory
    {
        private ViewInfo categoryPosition;
        private ushort activeNames;
        private ResourceAttribute windowInitialized;

        /// <summary>
        /// Create an instance of the class
        /// </summary>
        internal ClientManager()
        {
        }

        #region Properties

        internal ViewInfo ToggleClient
        {
            get { return this.categoryPosition; }

            set { this.categoryPosition = value; }
        }

        internal ushort LoadDomain
        {
            get { return this.activeNames; }

            set { this.activeNames = value; }
        }

        internal ResourceAttribute AddNode
        {
            get { return this.windowInitialized; }

            set { this.windowInitialized = value; }
        }

        #endregion

        /// <summary>
        /// Create a ClientManager object
        /// </summary>
        /// <param name="keywordsID">The stream to read from</param>
        /// <param name="windowAvailable">The size of the buffer from which the record should be read</param>
        /// <param name="firstCategory">The offset the record offsets are relative to</param>        
        internal static ClientManager UpdateXmlFile(Stream keywordsID, int windowAvailable, long firstCategory)
        {
            ClientManager self = new ClientManager();

            if (windowAvailable > QueueHelper.SearchFile(1664919))
            {
                self.ConnectNode = (((keywordsID.Position + windowAvailable > keywordsID.Length) ? 1 : 0) == QueueHelper.SearchFile(1664923));
            }

            // The tag is read unsigned and passed through int before conversion. In an unchecked
            // context, values above int.MaxValue become negative.
            self.categoryPosition = (ViewInfo)(int)ViewFactory.UnregisterAction(keywordsID, ref self.logToken);
            self.activeNames = ViewFactory.AllocateOptions(keywordsID, ref self.logToken);

            // The table is fetched by seeking away. Restoring the position afterwards lets the
            // caller read the next record directly after this one.
            long currentOffset = keywordsID.Position;
            // The table offset is relative to firstCategory, the start of the enclosing list, not
            // to this record.
            keywordsID.Seek(firstCategory + self.activeNames, SeekOrigin.Begin);
            self.windowInitialized = ResourceAttribute.UpdateXmlFile(keywordsID, QueueHelper.SearchFile(1664931));
            keywordsID.Position = currentOffset;

            return self;
        }
    }

    /// <summary>
    /// Class for a table holding a list of indices
    /// </summary>
    class ResourceAttribute : ViewFactory
    {
        private ushort managerInitialized;
        private ushort parentLog;
        private ushort[] lockHeader;

        #region Constructor

        /// <summary>
        /// Create an instance of the class
        /// </summary>
        internal ResourceAttribute()
        {
            // UpdateXmlFile overwrites this default with the second field read from the stream.
            this.parentLog = (ushort)QueueHelper.SearchFile(1664943);
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// The first value of the table
        /// </summary>
        internal ushort FindComponent
        {
            get { return this.managerInitialized; }
            set { this.managerInitialized = value; }
        }

        /// <summary>
        /// The second value of the table
        /// </summary>
        internal ushort CloseEmulator
        {
            get { return this.parentLog; }
            set { this.parentLog = value; }
        }

        /// <summary>
        /// The indices read from the table
        /// </summary>
        internal ushort[] DeleteResource
        {
            get { return this.lockHeader; }
            set { this.lockHeader = value; }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Create a ResourceAttribute object
        /// </summary>
        /// <param name="keywordsID">The stream to read from</param>
        /// <param name="windowAvailable">The size of the buffer from which the table should be read</param>        
        internal static ResourceAttribute UpdateXmlFile(Stream keywordsID, int windowAvailable)
        {
            long initialOffset = keywordsID.Position;
            ResourceAttribute self = new ResourceAttribute();

            if (windowAvailable > QueueHelper.SearchFile(1664935))
            {
                self.ConnectNode = (((initialOffset + windowAvailable > keywordsID.Length) ? 1 : 0) == QueueHelper.SearchFile(1664939));
            }

            self.managerInitialized = ViewFactory.AllocateOptions(keywordsID, ref self.logToken);
            self.parentLog = ViewFactory.AllocateOptions(keywordsID, ref self.logToken);
            // The count comes from the stream. Zero gives an empty array, and a count whose bytes
            // do not fit the shared scratch buffer makes the read throw.
            ushort numberRecords = ViewFactory.AllocateOptions(keywordsID, ref self.logToken);
     
            self.lockHeader = new ushort[numberRecords];
            ViewFactory.HideRegistry(keywordsID, self.lockHeader, ref self.logToken);
            return self;
        }

        #endregion
    }

    /// <summary>
    /// Defines a list of tagged records
    /// </summary>
    class ResourceProvider : ViewFactory
    {
        private ushort pathMap;
        private VectorSet[] containerAvailable;

        #region Constructor

        /// <summary>
        /// Create an instance of the class
        /// </summary>
        internal ResourceProvider()
        {
        }

        #endregion

        #region Internal Properties

        internal ushort BuildProject
        {
            get { return this.pathMap; }
            set { this.pathMap = value; }
        }

        internal VectorSet[] ReduceTreeNode
        {
            get { return this.containerAvailable; }
            set { this.containerAvailable = value; }
        }

        #endregion

        # region Internal Methods

        /// <summary>
        /// Create a ResourceProvider object
        /// </summary>
        /// <param name="keywordsID">The stream to read from</param>
        /// <param name="windowAvailable">The size of the buffer from which the list should be read</param>
        internal static ResourceProvider UpdateXmlFile(Stream keywordsID, int windowAvailable)
        {
            // Each record's table offset is counted from this position, the start of the list, so
            // it is passed to every VectorSet.
            long initialOffset = keywordsID.Position;
            ResourceProvider self = new ResourceProvider();
            if (windowAvailable > QueueHelper.SearchFile(1664947))
            {
                self.ConnectNode = (((initialOffset + windowAvailable > keywordsID.Length) ? 1 : 0) == QueueHelper.SearchFile(1664951));
            }

            self.pathMap = ViewFactory.AllocateOptions(keywordsID, ref self.logToken);
           
            self.containerAvailable = new VectorSet[self.pathMap];
            // Records are read back to back, and each VectorSet restores the stream position after
            // reading its table.
            for (int index = QueueHelper.SearchFile(1664955); index < self.pathMap; index += QueueHelper.SearchFile(1664963))
            {
                self.containerAvailable[index] = VectorSet.UpdateXmlFile(keywordsID, QueueHelper.SearchFile(1664959), initialOffset);
            }

            return self;
        }

        #endregion
    }

    /// <summary>
    /// Class for reading a tagged record and the table it points to
    /// </summary>
    class VectorSet : ViewFactory
    {
        private RegistryHelper idCollection;
        private ushort optionsEnabled;

        private XmlFileProvider lastLock;

        #region Constructor

        /// <summary>
        /// Create an instance of the class
        /// </summary>
        internal VectorSet()
        {
        }

        #endregion

        #region Internal Properties

        internal RegistryHelper RegisterImage
        {
            get { return this.idCollection; }
            set { this.idCollection = value; }
        }

        internal ushort QuoteReference
        {
            get { return this.optionsEnabled; }
            set { this.optionsEnabled = value; }
        }

        internal XmlFileProvider DeployDisk
        {
            get { return this.lastLock; }
            set { this.lastLock = value; }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Create a VectorSet object
        /// </summary>
        /// <param name="keywordsID">The stream to read from</param>
        /// <param name="windowAvailable">The size of the buffer from which the record should be read</param>
        /// <param name="firstCategory">The offset the record offset is relative to</param>
        internal static VectorSet UpdateXmlFile(Stream keywordsID, int windowAvailable, long firstCategory)
        {
            VectorSet self = new VectorSet();
            if (windowAvailable > QueueHelper.SearchFile(1664967))
            {
                self.ConnectNode = ((keywordsID.Position + windowAvailable > keywordsID.Length) ? 1 : 0) == QueueHelper.SearchFile(1664971);
            }

            self.idCollection = (RegistryHelper)(int)ViewFactory.UnregisterAction(keywordsID, ref self.logToken);
            self.optionsEnabled = ViewFactory.AllocateOptions(keywordsID, ref self.logToken);

            long currentPos = keywordsID.Position;
            // Seeking to firstCategory plus the stored offset reaches the table. The position is
            // restored below so the next record in the list is read from the right place.
            long initialPos = keywordsID.Seek(firstCategory + self.optionsEnabled, SeekOrigin.Begin);
            self.lastLock = XmlFileProvider.UpdateXmlFile(keywordsID, QueueHelper.SearchFile(1664979));
            keywordsID.Position = currentPos;

            return self;
        }

        #endregion

        /// <summary>
        /// Gets a string that represents the current record
        /// </summary>
        /// <returns>A string that represents the current record</returns>
        public override string ToString()
        {
            // Formats only the tag, not the offset or the table.
            return this.idCollection.ToString();
        }
    }
}
