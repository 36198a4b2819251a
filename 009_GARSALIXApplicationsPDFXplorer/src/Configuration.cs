/*
 * Reads a tree of records from a seekable stream, where each record stores offsets measured from
 * the stream position at which its own reading began. ProjectConverter.EditIcon reads a list of
 * offsets through FormatDisk, then builds one child per offset using a reader picked by a kind
 * value, so every child in one call is of the same type. Each record type follows the same steps:
 * remember its start position, read a fixed run of ushort values through DeviceTree.InsertServer,
 * then seek to each non-empty offset and read the part found there. NetworkType and
 * BuilderProvider read a kind value and hand off to a subtype reader, returning null for unknown
 * kinds.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class ProjectConverter : ActionEventArgs
    {
        /// <summary>
        /// Holds one child per entry of wrapperSet, in the same order; a slot stays null when the
        /// kind value matches no case.
        /// </summary>
        private ResourceInfo[] firstContainer;

        #region Constructors
        internal ProjectConverter()
        {
        }
        #endregion

        #region Getters/Setters
        internal ResourceInfo[] CopyCondition => firstContainer;
        #endregion
        /// <summary>
        /// The caller must place the stream at the start of the record, because handleOffset is
        /// taken from the current position and every child offset is added to it. keywordsToken is
        /// only used to set BuildView by checking whether the record would run past the end of the
        /// stream.
        /// </summary>
        internal static ProjectConverter EditIcon(System.IO.Stream nextValues, int keywordsToken, ContextTable addressPosition)
        {
            long handleOffset = nextValues.Position;

            ProjectConverter projectConverter = new ProjectConverter();

            if (keywordsToken > AspectSettings.DisposeTreeNode(1445057))
            {
                // For example, with handleOffset 100, keywordsToken 50 and a stream length of 120,
                // the sum 150 is past the end, so the comparison uses 1.
                projectConverter.BuildView = (handleOffset + keywordsToken > nextValues.Length ? 1 : 0) == AspectSettings.DisposeTreeNode(1445061);
            }
            FormatDisk(projectConverter, nextValues);
            // The array size comes from wrapperSet, so this line must follow FormatDisk.
            projectConverter.firstContainer = new ResourceInfo[projectConverter.wrapperSet.Length];

            for (int i = AspectSettings.DisposeTreeNode(1445065); i < projectConverter.wrapperSet.Length; i += AspectSettings.DisposeTreeNode(1445077))
            {
                // Each offset is added to the record start, not to the current position, so the
                // order in which children are read does not change where each one is found.
                long lSPartOffset = nextValues.Seek(handleOffset + projectConverter.wrapperSet[i], (System.IO.SeekOrigin)AspectSettings.DisposeTreeNode(1445069));

                // The value switched on does not depend on i, so one reader type is used for the
                // whole list; for example, a difference of 3 makes every entry a NodeLayout.
                // Values outside 0 to 8 leave every slot null.
                switch (projectConverter.nameInitialized - AspectSettings.DisposeTreeNode(1445073))
                {
                    case 0:
                        projectConverter.firstContainer[i] = BuilderProvider.EditIcon(nextValues);
                        break;
                    case 1:
                        projectConverter.firstContainer[i] = NetworkType.EditIcon(nextValues);
                        break;
                    case 2:
                        projectConverter.firstContainer[i] = MethodAttribute.EditIcon(nextValues);
                        break;
                    case 3:
                        projectConverter.firstContainer[i] = NodeLayout.EditIcon(nextValues);
                        break;
                    case 4:
                        projectConverter.firstContainer[i] = NetworkStack.EditIcon(nextValues);
                        break;
                    case 5:
                        projectConverter.firstContainer[i] = ActionSerializer.EditIcon(nextValues);
                        break;
                    case 6:
                        projectConverter.firstContainer[i] = ConfigConverter.EditIcon(nextValues, addressPosition);
                        break;
                    case 7:
                        projectConverter.firstContainer[i] = PageLoader.EditIcon(nextValues, addressPosition);
                        break;
                    case 8:
                        // The ushort returned through the out parameter is not kept.
                        projectConverter.firstContainer[i] = OutlineInvoker.EditIcon(nextValues, addressPosition, out ushort lenghOfSImpBBS);
                        break;

                }
            }
            return projectConverter;
        }

        public override string ToString()
        {
            string sImpBBSHeader = TextFileSerializer.ShowBuilder(419203);
            return sImpBBSHeader;
        }
    }

    internal class NodeLayout : ResourceInfo
    {
        #region Constructors
        public NodeLayout()
        {
        }
        #endregion

        #region Getters/Setters
        internal ushort LoadSolution
        {
            get { return lineHandle; }
            set { lineHandle = value; }
        }
        #endregion

        #region Fields
        protected ushort lineHandle;
        private DiskList addressEnabled;
        private DiskList containerSet;
        private TextFileFactory[] namesID;
        private OutlineLayout[][] firstCaption;
        #endregion

        /// <summary>
        /// Reads six ushort values in a fixed order; the first becomes lineHandle, the fourth is
        /// used as a column count, and the other four are offsets from the record start, where a
        /// value not above the threshold means that part is missing and its field stays null. Each
        /// read passes handlerCollection by reference, so the same field is shared by every read of
        /// this record.
        /// </summary>
        internal static NodeLayout EditIcon(System.IO.Stream nextValues)
        {
            long handleOffset = nextValues.Position;

            NodeLayout nodeLayout = new NodeLayout();

            nodeLayout.lineHandle = DeviceTree.InsertServer(nextValues, ref nodeLayout.handlerCollection);
            ushort usNLayers = DeviceTree.InsertServer(nextValues, ref nodeLayout.handlerCollection);
            ushort usNColors = DeviceTree.InsertServer(nextValues, ref nodeLayout.handlerCollection);
            ushort usLogPixelsX = DeviceTree.InsertServer(nextValues, ref nodeLayout.handlerCollection);
            ushort usLogPixelsY = DeviceTree.InsertServer(nextValues, ref nodeLayout.handlerCollection);
            ushort usNPatterns = DeviceTree.InsertServer(nextValues, ref nodeLayout.handlerCollection);

            if (usNLayers > AspectSettings.DisposeTreeNode(1445101))
            {
                long lSPartOffset = nextValues.Seek(handleOffset + usNLayers, (System.IO.SeekOrigin)AspectSettings.DisposeTreeNode(1445105));
                nodeLayout.addressEnabled = DiskList.EditIcon(nextValues);
            }
            if (usNColors > AspectSettings.DisposeTreeNode(1445109))
            {
                long lSPartOffset = nextValues.Seek(handleOffset + usNColors, (System.IO.SeekOrigin)AspectSettings.DisposeTreeNode(1445113));
                nodeLayout.containerSet = DiskList.EditIcon(nextValues);
            }
            if (usLogPixelsY > AspectSettings.DisposeTreeNode(1445117))
            {
                long lSPartOffset = nextValues.Seek(handleOffset + usLogPixelsY, (System.IO.SeekOrigin)AspectSettings.DisposeTreeNode(1445121));
                nodeLayout.namesID = DialogInfo.EditIcon(nextValues);
            }
            // The part at this offset starts with a row count, followed by a row-by-column table
            // of ushort offsets, each measured from the start of this part rather than from the
            // record start.
            if (usNPatterns > AspectSettings.DisposeTreeNode(1445125))
            {
                long lDIOffset = nextValues.Seek(handleOffset + usNPatterns, (System.IO.SeekOrigin)AspectSettings.DisposeTreeNode(1445129));

                ushort usNLayers1 = DeviceTree.InsertServer(nextValues, ref nodeLayout.handlerCollection);
                // The table is read in one call, so its size must match the data exactly: rows
                // times columns, with columns taken from the fourth header value.
                ushort[] usTrasmappingtable = new ushort[usNLayers1 * usLogPixelsX];

                DeviceTree.InsertAddin(nextValues, usTrasmappingtable, ref nodeLayout.handlerCollection);

                nodeLayout.firstCaption = new OutlineLayout[usNLayers1][];

                for (int k = AspectSettings.DisposeTreeNode(1445133); k < usNLayers1; k += AspectSettings.DisposeTreeNode(1445153))
                {
                    nodeLayout.firstCaption[k] = new OutlineLayout[usLogPixelsX];
                    for (int l = AspectSettings.DisposeTreeNode(1445137); l < usLogPixelsX; l += AspectSettings.DisposeTreeNode(1445149))
                    {
                        // The table is stored row by row; with 3 columns, row 1 and column 2 sit
                        // at index 1 * 3 + 2 = 5. An entry not above the threshold leaves that
                        // cell null.
                        if (usTrasmappingtable[k * usLogPixelsX + l] > AspectSettings.DisposeTreeNode(1445141))
                        {
                            // Both the part offset and the table entry are added to the record
                            // start, so a cell is found at handleOffset + usNPatterns + entry.
                            long lSPartOffset = nextValues.Seek(handleOffset + usNPatterns + usTrasmappingtable[k * usLogPixelsX + l], (System.IO.SeekOrigin)AspectSettings.DisposeTreeNode(1445145));
                            nodeLayout.firstCaption[k][l] = OutlineLayout.EditIcon(nextValues);
                        }
                    }
                }
            }

            return nodeLayout;
        }
        public override string ToString()
        {
            return TextFileSerializer.ShowBuilder(419242);
        }
    }

    internal class NetworkType : ResourceInfo
    {
        #region Constructors
        public NetworkType()
        {
        }
        #endregion

        #region Getters/Setters
        internal ushort LoadSolution
        {
            get { return lineHandle; }
            set { lineHandle = value; }
        }
        #endregion

        #region Fields
        protected ushort lineHandle;
        protected ushort keywordsHeader;
        protected ushort cancelInstance;
        protected DiskList previousLock;
        #endregion

        /// <summary>
        /// Reads a kind value together with a flag passed by reference; when the flag is false,
        /// nothing further is read and null is returned. When it is set, the stream is moved before
        /// the subtype reader runs, and kinds matching neither compared value also return null.
        /// </summary>
        internal static NetworkType EditIcon(System.IO.Stream nextValues)
        {
            long lframeOffset = nextValues.Position;

            NetworkType networkType = null;
            bool bNetworkKind = AspectSettings.DisposeTreeNode(1445281) != 0;
            ushort usNetworkKind = DeviceTree.InsertServer(nextValues, ref bNetworkKind);

            if (bNetworkKind)
            {
                long lSPartOffset = nextValues.Seek(AspectSettings.DisposeTreeNode(1445285), (System.IO.SeekOrigin)AspectSettings.DisposeTreeNode(1445289));
                if (usNetworkKind == AspectSettings.DisposeTreeNode(1445293))
                {
                    networkType = ConnectionEditor.DisposeConnection(nextValues);
                }
                else if (usNetworkKind == AspectSettings.DisposeTreeNode(1445297))
                {
                    networkType = ServerScope.TestResource(nextValues);
                }
            }
            return networkType;
        }
    }

    internal class ConnectionEditor : NetworkType
    {
        #region Constructors
        internal ConnectionEditor()
        {
        }
        #endregion
        /// <summary>
        /// One inner array per group, with one entry per point in that group; the group and point
        /// counts both come from the stream.
        /// </summary>
        private PcitureSite[][] lastOutput;

        /// <summary>
        /// Reads five ushort values in order: lineHandle, an offset from the record start to an
        /// optional trailing list, two values passed to every point reader, and the group count.
        /// Each group then starts with its own point count.
        /// </summary>
        internal static ConnectionEditor DisposeConnection(System.IO.Stream nextValues)
        {

            long lframeOffset = nextValues.Position;

            ConnectionEditor connectionEditor = new ConnectionEditor();

            connectionEditor.lineHandle = DeviceTree.InsertServer(nextValues, ref connectionEditor.handlerCollection);
            ushort usMarkupLData = DeviceTree.InsertServer(nextValues, ref connectionEditor.handlerCollection);
            connectionEditor.keywordsHeader = DeviceTree.InsertServer(nextValues, ref connectionEditor.handlerCollection);
            connectionEditor.cancelInstance = DeviceTree.InsertServer(nextValues, ref connectionEditor.handlerCollection);
            ushort usNfrags = DeviceTree.InsertServer(nextValues, ref connectionEditor.handlerCollection);

            connectionEditor.lastOutput = new PcitureSite[usNfrags][];
            for (int i = AspectSettings.DisposeTreeNode(1445301); i < usNfrags; i += AspectSettings.DisposeTreeNode(1445317))
            {
                ushort usNoPoints = DeviceTree.InsertServer(nextValues, ref connectionEditor.handlerCollection);
                connectionEditor.lastOutput[i] = new PcitureSite[usNoPoints];
                for (int j = AspectSettings.DisposeTreeNode(1445305); j < usNoPoints; j += AspectSettings.DisposeTreeNode(1445313))
                {
                    bool Is3dVector = AspectSettings.DisposeTreeNode(1445309) != 0;
                    // Every point gets the same flag and the same two header values, so all points
                    // in the record are decoded in one way.
                    connectionEditor.lastOutput[i][j] = PcitureSite.EditIcon(nextValues, Is3dVector, connectionEditor.keywordsHeader, connectionEditor.cancelInstance);
                }
            }
            // This read comes after all points because the seek moves the stream away from the
            // point data, which is read in sequence from the current position.
            if (usMarkupLData > AspectSettings.DisposeTreeNode(1445321))
            {
                long lSPartOffset = nextValues.Seek(lframeOffset + usMarkupLData, (System.IO.SeekOrigin)AspectSettings.DisposeTreeNode(1445325));
                connectionEditor.previousLock = DiskList.EditIcon(nextValues);
            }
            return connectionEditor;
        }

        public override string ToString()
        {
            return TextFileSerializer.ShowBuilder(419499);
        }
    }

    internal class BuilderProvider : ResourceInfo
    {
        #region Constructors
        public BuilderProvider()
        {
        }
        #endregion

        #region Getters/Setters
        internal ushort LoadSolution
        {
            get { return lineHandle; }
            set { lineHandle = value; }
        }
        #endregion

        #region Fields
        protected ushort lineHandle;
        protected ushort nextNames;
        protected DiskList previousLock;
        #endregion

        /// <summary>
        /// Uses the same kind dispatch as NetworkType.EditIcon, but with its own flag, seek and
        /// kind values, and different subtype readers. It returns null when the flag is false or
        /// the kind matches neither case.
        /// </summary>
        internal static BuilderProvider EditIcon(System.IO.Stream nextValues)
        {
            long lframeOffset = nextValues.Position;
            BuilderProvider builderProvider = null;
            bool bNetworkKind = AspectSettings.DisposeTreeNode(1445381) != 0;
            ushort usNetworkKind = DeviceTree.InsertServer(nextValues, ref bNetworkKind);
            if (bNetworkKind)
            {
                long lSPartOffset = nextValues.Seek(AspectSettings.DisposeTreeNode(1445385), (System.IO.SeekOrigin)AspectSettings.DisposeTreeNode(1445389));
                if (usNetworkKind == AspectSettings.DisposeTreeNode(1445393))
                {
                    builderProvider = NetworkProvider.DisposeConnection(nextValues);
                }
                else if (usNetworkKind == AspectSettings.DisposeTreeNode(1445397))
                {
                    builderProvider = MethodTree.TestResource(nextValues);
                }
            }
            return builderProvider;
        }
    }
    /// <summary>
    /// Holds only the eight ushort constants 1 through 8, with no fields or behaviour, so it does
    /// not need an instance to be used.
    /// </summary>
    internal class EditorTree
    {
        #region Constants
        internal const ushort nextValues = 1;
        internal const ushort keywordsToken = 2;
        internal const ushort addressPosition = 3;
        internal const ushort outputCache = 4;
        internal const ushort parentValues = 5;
        internal const ushort childLock = 6;
        internal const ushort lastHandler = 7;
        internal const ushort parentPath = 8;
        #endregion

        #region Constructors
        public EditorTree()
        {
        }
        #endregion
    }
}
