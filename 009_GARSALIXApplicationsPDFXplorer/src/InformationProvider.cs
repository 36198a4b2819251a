/*
 * Reads a family of nested binary records from a Stream into objects that all derive from
 * ViewFactory. Each static UpdateXmlFile reader first notes the stream position where its record
 * starts. It then reads ushort fields and arrays through ViewFactory helpers that share the
 * record's logToken flag by reference. Child records are reached by seeking to start-plus-offset.
 * XmlFileProvider, LineInfo and StubSerializer are the entry points that fan out into
 * ClientManager, ClientQueue/NetworkScope and BuilderDesigner/DomainInvoker records. Readers that
 * follow offsets leave the stream wherever the last child read ended, so callers must not assume a
 * position afterwards.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    using System.IO;

    /// <summary>
    /// File containing metrics about Action Step Device
    /// </summary>
    internal class XmlFileProvider : ViewFactory
    {
        /// <summary>
        /// Unaligned pointer to the client manager
        /// </summary>
        private ushort namesCache;

        internal XmlFileProvider()
        { }

        /// <summary>
        /// Offset, relative to the record start, of the ResourceAttribute read by UpdateXmlFile; 0
        /// means no resource was read and ConnectPciture stays null.
        /// </summary>
        internal ushort PublishAspect
        {
            get
            {
                return this.namesCache;
            }

            set
            {
                this.namesCache = value;
            }
        }

        /// <summary>
        /// Resource
        /// </summary>
        private ResourceAttribute outputID;

        /// <summary>
        /// Filled only when PublishAspect is non-zero; the reader gets it by seeking out and then
        /// back.
        /// </summary>
        internal ResourceAttribute ConnectPciture
        {
            get
            {
                return this.outputID;
            }

            set
            {
                this.outputID = value;
            }
        }

        /// <summary>
        /// Number of client managers
        /// </summary>
        private ushort syncObjectInitialized;

        /// <summary>
        /// The count read from the stream that sized CheckDomain; setting it later does not resize
        /// the array.
        /// </summary>
        internal ushort ConnectCondition
        {
            get
            {
                return this.syncObjectInitialized;
            }

            set
            {
                this.syncObjectInitialized = value;
            }
        }

        /// <summary>
        /// array of client managers
        /// </summary>
        private ClientManager[] reasonSet;

        /// <summary>
        /// Client manager entries in the order they appear in the stream.
        /// </summary>
        internal ClientManager[] CheckDomain
        {
            get
            {
                return this.reasonSet;
            }

            set
            {
                this.reasonSet = value;
            }
        }

        #region Methods used for serialization/deserialization

        /// <summary>
        /// Read the client managers from a stream
        /// </summary>
        internal static XmlFileProvider UpdateXmlFile(System.IO.Stream keywordsID, int windowAvailable)
        {
            // The record start is kept so that the resource offset can be resolved against it and
            // handed to each ClientManager reader as its base.
            long l_pos = keywordsID.Position;
            XmlFileProvider l_info = new XmlFileProvider();

            // A non-zero expected length lets ConnectNode flag a record that would run past the
            // end of the stream, e.g. start 900, length 200, stream length 1000 gives true;
            // passing 0 skips the check.
            if (windowAvailable > 0)
                l_info.ConnectNode = ((l_pos + windowAvailable) > keywordsID.Length);

            // The first field is an offset, not data: 0 means the record has no ResourceAttribute.
            l_info.namesCache = ViewFactory.AllocateOptions(keywordsID, ref l_info.logToken);

            if (l_info.namesCache > 0)
            {
                // The position is saved before the jump so the count that follows the offset can
                // still be read in sequence after the resource is parsed.
                long l_position = keywordsID.Position;
                long l_res = keywordsID.Seek(l_pos + l_info.namesCache, SeekOrigin.Begin);
                l_info.outputID = ResourceAttribute.UpdateXmlFile(keywordsID, 0);
                // Restoring here is what keeps the count and ClientManager reads aligned; without
                // it they would read from inside the resource.
                keywordsID.Position = l_position;
            }

            /// Customized For each client managers
            l_info.syncObjectInitialized = ViewFactory.AllocateOptions(keywordsID, ref l_info.logToken);
            // A count of zero gives an empty array, not null, so CheckDomain can always be
            // enumerated.
            l_info.reasonSet = new ClientManager[l_info.syncObjectInitialized];
            for (int i = 0; i < l_info.syncObjectInitialized; i++)
            {
                // Entries are read back to back from the current position, and each one also
                // receives the record start, presumably to resolve its own offsets.
                l_info.reasonSet[i] = ClientManager.UpdateXmlFile(keywordsID, 0, l_pos);
            }

            return l_info;
        }
        #endregion
    }

    /// <summary>
    /// Holds one ClientQueue per entry of a table of (type id, offset) pairs that sits at the start
    /// of its record.
    /// </summary>
    internal class LineInfo : ViewFactory
    {
        /// <summary>
        /// List of client queues
        /// </summary>
        private ClientQueue[] lineEnabled;

        internal LineInfo()
        { }

        /// <summary>
        /// One queue per table entry, in table order.
        /// </summary>
        internal ClientQueue[] ExitStream
        {
            get
            {
                return this.lineEnabled;
            }

            set
            {
                this.lineEnabled = value;
            }
        }

        #region Method Used for Serialization/Deserialization
        /// <summary>
        /// Read the instances from a stream
        /// </summary>
        internal static LineInfo UpdateXmlFile(System.IO.Stream keywordsID, int windowAvailable, ConfigSite firstCategory)
        {
            // Offsets in the table are relative to this start, so it must be captured before any
            // field is read.
            long l_pos = keywordsID.Position;
            LineInfo l_info = new LineInfo();

            if (windowAvailable > 0)
                l_info.ConnectNode = ((l_pos + windowAvailable) > keywordsID.Length);

            int l_size = ViewFactory.AllocateOptions(keywordsID, ref l_info.logToken);
            // The whole table is read before any seek, because seeking to the first queue would
            // lose the place in the table.
            int[] l_IndexID = new int[l_size];
            int[] l_positions = new int[l_size];
            for (int i = 0; i < l_size; i++)
            {
                // The id is kept as an int here and turned into a TemplateFactory only when the
                // queue is built.
                l_IndexID[i] = (int)ViewFactory.UnregisterAction(keywordsID, ref l_info.logToken);
                l_positions[i] = ViewFactory.AllocateOptions(keywordsID, ref l_info.logToken);
            }

            l_info.lineEnabled = new ClientQueue[l_size];
            for (int i = 0; i < l_size; i++)
            {
                // Each queue body is found by seeking, so table order need not match physical
                // order; the stream ends after the last body read.
                keywordsID.Seek(l_pos + l_positions[i], SeekOrigin.Begin);
                l_info.lineEnabled[i] = new ClientQueue();
                l_info.lineEnabled[i].ClearEmulator = (TemplateFactory)l_IndexID[i];
                l_info.lineEnabled[i].CopyProject = NetworkScope.UpdateXmlFile(keywordsID, 0);
            }

            return l_info;
        }

        #endregion
    }

    /// <summary>
    /// Client queue
    /// </summary>
    internal class ClientQueue : ViewFactory
    {
        /// <summary>
        /// data type of the client
        /// </summary>
        private TemplateFactory optionsInitialized;

        internal ClientQueue()
        { }

        internal TemplateFactory ClearEmulator
        {
            get
            {
                return this.optionsInitialized;
            }

            set
            {
                this.optionsInitialized = value;
            }
        }

        /// <summary>
        /// Instances of drop events
        /// </summary>
        private NetworkScope syncObjectInstance;

        internal NetworkScope CopyProject
        {
            get
            {
                return this.syncObjectInstance;
            }

            set
            {
                this.syncObjectInstance = value;
            }
        }

        /// <summary>
        /// A queue is labelled by its TemplateFactory value alone.
        /// </summary>
        public override string ToString()
        {
            return this.optionsInitialized.ToString();
        }
    }

    /// <summary>
    /// Client manager
    /// </summary>
    internal class NetworkScope : ViewFactory
    {
        /// <summary>
        /// Client name
        /// </summary>
        private ushort propStore;

        internal NetworkScope()
        { }

        /// <summary>
        /// The first ushort of the record, read before the array length.
        /// </summary>
        internal ushort GenerateServer
        {
            get
            {
                return this.propStore;
            }

            set
            {
                this.propStore = value;
            }
        }

        /// <summary>
        /// Size of the array of dropped resources
        /// </summary>
        private ushort fontPosition;

        /// <summary>
        /// Length of ViewActivity as read from the stream.
        /// </summary>
        internal ushort InsertToolbar
        {
            get
            {
                return this.fontPosition;
            }

            set
            {
                this.fontPosition = value;
            }
        }

        /// <summary>
        /// Parts taken
        /// </summary>
        private ushort[] nextSession;

        /// <summary>
        /// Filled with exactly InsertToolbar values; a length of 0 gives an empty array.
        /// </summary>
        internal ushort[] ViewActivity
        {
            get
            {
                return this.nextSession;
            }

            set
            {
                this.nextSession = value;
            }
        }

        #region Methods Used for serialization/deserialization
        /// <summary>
        /// Read the Client managers instance from a stream
        /// </summary>
        internal static NetworkScope UpdateXmlFile(System.IO.Stream keywordsID, int windowAvailable)
        {
            long l_pos = keywordsID.Position;
            NetworkScope l_info = new NetworkScope();

            if (windowAvailable > 0)
                l_info.ConnectNode = ((l_pos + windowAvailable) > keywordsID.Length);

            // Layout is a ushort, then a ushort count, then that many ushorts read into a
            // pre-sized array. HideRegistry fills the array passed to it, so the array must be
            // allocated with the count first.
            l_info.propStore = ViewFactory.AllocateOptions(keywordsID, ref l_info.logToken);
            l_info.fontPosition = ViewFactory.AllocateOptions(keywordsID, ref l_info.logToken);
            l_info.nextSession = new ushort[l_info.fontPosition];
            ViewFactory.HideRegistry(keywordsID, l_info.nextSession, ref l_info.logToken);

            return l_info;
        }
        #endregion
    }

    /// <summary>
    /// Holds an optional BuilderDesigner and a list of DomainInvoker records, all located by
    /// offsets from the record start.
    /// </summary>
    internal class StubSerializer : ViewFactory
    {
        /// <summary>
        /// index collection describer
        /// </summary>
        private BuilderDesigner filterAvailable;

        internal StubSerializer()
        { }

        internal BuilderDesigner EnableEditor
        {
            get
            {
                return this.filterAvailable;
            }

            set
            {
                this.filterAvailable = value;
            }
        }

        /// <summary>
        /// Array of Action step instances
        /// </summary>
        private DomainInvoker[] logCollection;

        internal DomainInvoker[] NavigateFile
        {
            get
            {
                return this.logCollection;
            }

            set
            {
                this.logCollection = value;
            }
        }
        #region Methods Added for serialization/deserialization

        /// <summary>
        /// Read the Instance from a stream
        /// </summary>
        internal static StubSerializer UpdateXmlFile(System.IO.Stream keywordsID)
        {
            // All offsets in this record are relative to this position.
            long l_pos = keywordsID.Position;
            StubSerializer l_info = new StubSerializer();

            /// customized for the Instances Describer
            ushort l_currentPosition, l_size;
            // Header layout: designer offset, entry count, then count entry offsets; the offset
            // list is read in full before any seek.
            l_currentPosition = ViewFactory.AllocateOptions(keywordsID, ref l_info.logToken);
            l_size = ViewFactory.AllocateOptions(keywordsID, ref l_info.logToken);
            ushort[] l_positions = new ushort[l_size];
            ViewFactory.HideRegistry(keywordsID, l_positions, ref l_info.logToken);
            // A designer offset of 0 means no designer, leaving EnableEditor null.
            if (l_currentPosition > 0)
            {
                keywordsID.Seek(l_pos + l_currentPosition, SeekOrigin.Begin);
                l_info.filterAvailable = BuilderDesigner.UpdateXmlFile(keywordsID);
            }

            /// Customized For each action step instances
            l_info.logCollection = new DomainInvoker[l_size];
            for (int i = 0; i < l_size; i++)
            {
                // Each entry is reached by its own offset, so entries may sit anywhere after the
                // header.
                keywordsID.Seek(l_pos + l_positions[i], SeekOrigin.Begin);
                l_info.logCollection[i] = DomainInvoker.UpdateXmlFile(keywordsID);
            }

            return l_info;
        }
        #endregion
    }

    /// <summary>
    /// Action Step Device
    /// </summary>
    internal class DomainInvoker : ViewFactory
    {
        /// <summary>
        /// Deploy information for the instance
        /// </summary>
        private ushort[] childGenerator;

        internal DomainInvoker()
        { }

        internal ushort[] DeployOutline
        {
            get
            {
                return this.childGenerator;
            }

            set
            {
                this.childGenerator = value;
            }
        }

        #region Methods used for serialization/unserialization
        /// <summary>
        /// Read a action step instance from a stream
        /// </summary>
        internal static DomainInvoker UpdateXmlFile(System.IO.Stream keywordsID)
        {
            // Read in place with no seek, so the stream ends right after this record's array.
            DomainInvoker l_info = new DomainInvoker();

            ushort l_size;
            l_size = ViewFactory.AllocateOptions(keywordsID, ref l_info.logToken);

            // A size of 0 leaves DeployOutline null rather than an empty array, so callers must
            // check for null.
            if (l_size > 0)
            {
                l_info.childGenerator = new ushort[l_size];
                ViewFactory.HideRegistry(keywordsID, l_info.childGenerator, ref l_info.logToken);
            }

            return l_info;
        }
        #endregion
    }
}
