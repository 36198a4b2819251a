namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Base class for serializers that write scalar values to bytes.
    /// </summary>
    public partial class DatabaseEditor
    {
        protected byte[] m_Buffer;
        protected string m_Id;
        protected string m_IdToSave;
        private PdfObject m_Descriptor;
        protected string m_UniqueId;
        protected StoreStream m_NodeType;

        internal DatabaseEditor(PdfObject descriptor)
        {
            m_Descriptor = descriptor;
            m_NodeType = StoreStream.None;
            // The unique id combines a looked-up prefix with a new uppercase GUID, so each
            // instance differs unless a subclass overrides EditDockingPane.
            m_UniqueId = DeploymentProvider.FindCondition(365538)
                + System.Guid.NewGuid().ToString(DeploymentProvider.FindCondition(345960)).ToUpper();
            m_Id = DeploymentProvider.FindCondition(365547);
            m_IdToSave = DeploymentProvider.FindCondition(29636);
            // This buffer is shared by every call to SaveClient(double[]), so the results are
            // copied out immediately into a new VectorService.
            m_Buffer = new byte[FileStream.ProcessOutline(1319641)];
        }

        internal string InsertGroup
        {
            get
            {
                return m_Id;
            }
        }

        internal string IncreaseStub
        {
            get
            {
                return m_IdToSave;
            }
        }

        internal PdfObject RegisterSymbol
        {
            get
            {
                return m_Descriptor;
            }
            set
            {
                m_Descriptor = value;
            }
        }

        /// <summary>
        /// Gets the descriptor of the serializer.
        /// </summary>
        public PdfObject DisconnectBitmap
        {
            get
            {
                return m_Descriptor;
            }
        }

        /// <summary>
        /// Gets or sets the unique id of the serializer.
        /// </summary>
        public virtual string EditDockingPane
        {
            get
            {
                return m_UniqueId;
            }
            set
            {
                m_UniqueId = value;
            }
        }

        /// <summary>
        /// Gets the node type.
        /// </summary>
        public StoreStream RebuildMethod
        {
            get
            {
                return m_NodeType;
            }
        }

        /// <summary>
        /// Returns the scalar count.
        /// </summary>
        public virtual int FormatConfig
        {
            get { return FileStream.ProcessOutline(1319517); }
        }

        internal virtual StoreStream GenerateDialog
        {
            get { return StoreStream.None; }
        }

        /// <summary>
        /// Not reentrant: concurrent calls on one instance overwrite the shared m_Buffer before its
        /// bytes are read.
        /// </summary>
        internal virtual VectorService SaveClient(double[] input)
        {
            SaveClient(input, FileStream.ProcessOutline(1319525), m_Buffer, FileStream.ProcessOutline(1319529));

            // Only three bytes are read back, so subclasses write three output bytes.
            VectorService result = new VectorService(
                m_Buffer[FileStream.ProcessOutline(1319533)],
                m_Buffer[FileStream.ProcessOutline(1319537)],
                m_Buffer[FileStream.ProcessOutline(1319541)]);

            return result;
        }

        /// <summary>
        /// Serializes an object to a byte array.
        /// </summary>
        /// <param name="input">The input data.</param>
        /// <param name="input_offset">The input offset from where to serialize.</param>
        /// <param name="output">The output data.</param>
        /// <param name="output_offset">The output offset to begin from.</param>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void SaveClient(double[] input, int input_offset, byte[] output, int output_offset)
        {
            // This overload forwards to the five-argument SaveClient with a cache index from a
            // lookup. Subclasses with per-slot caches receive that index.
            SaveClient(input, input_offset, output, output_offset, FileStream.ProcessOutline(1319545));
        }

        /// <summary>
        /// Serializes an object to a byte array.
        /// </summary>
        /// <param name="input">The input data.</param>
        /// <param name="input_offset">The input offset from where to serialize.</param>
        /// <param name="output">The output data.</param>
        /// <param name="output_offset">The output offset to begin from.</param>
        /// <param name="capacity">The index of the cache to use.</param>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void SaveClient(double[] input, int input_offset, byte[] output, int output_offset, int capacity)
        {
        }

        internal virtual void EnableCommand(double[] input, int input_offset, double[] output, int output_offset)
        {
        }

        /// <summary>
        /// Resets the serializer.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void ClearPage()
        {
        }

        /// <summary>
        /// The base returns null; callers must handle serializers that cannot build a token.
        /// </summary>
        internal virtual BookmarkSerializer NavigateOptions(double[] input)
        {
            return null;
        }

        /// <summary>
        /// Creates a serializer for a descriptor.
        /// </summary>
        /// <param name="descriptor">The descriptor.</param>
        /// <returns>The serializer.</returns>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static DatabaseEditor ToggleCommand(PdfObject descriptor)
        {
            return ToggleCommand(descriptor, FileStream.ProcessOutline(1319549));
        }
    }
}
