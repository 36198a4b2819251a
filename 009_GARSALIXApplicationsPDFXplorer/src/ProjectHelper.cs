/*
 * Defines content-stream operator objects that write numeric operands, and in two cases a
 * SolutionService's bytes, before calling ConfigTable.PublishSolution. It also defines two
 * DeviceLayout variants that reorder AspectHelper items, the AspectHelper base and its collection
 * type. Each ConfigTable subclass passes its base an operator type cast from a
 * QueueHelper.SearchFile code, and the parameterless and valued constructors use different codes.
 * PublishSolution packs the fields into an array in a fixed order and writes it through
 * PaneSerializer.RebuildToolbar, so the operands always come before the base output. StreamStream
 * and DriveSite group FileToken items by a CheckBookmark code, carrying the last FileToken and an
 * insertion index between LoadOutline calls.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Operator object with one double operand, kept in parentNames and exposed as FormatEditor; it
    /// stays 0 when the parameterless constructor is used.
    /// </summary>
    public class OptionsStream : ConfigTable
    {       
        /// <summary>
        /// Initializes a new instance of OptionsStream class
        /// </summary>
        public OptionsStream()
            : base((PDFContentStreamOperatorType)QueueHelper.SearchFile(1655065))
        {
        }

        /// <summary>
        /// Initializes a new instance of OptionsStream class
        /// </summary>        
        public OptionsStream(double stubID)
            : base((PDFContentStreamOperatorType)QueueHelper.SearchFile(1655069))
        {
            parentNames = stubID;
        }
        private double parentNames = default(double);

        public double FormatEditor
        {
            get
            {
                return parentNames;
            }
            set
            {
                parentNames = value;
            }
        }

        internal override void PublishSolution(Stream stm)
        {
            // The single operand goes out as a one-element array ahead of the base output, e.g.
            // FormatEditor = 2.5 writes 2.5 and then whatever ConfigTable writes.
            Stream stream = stm;
            double[] values = new double[1];
            values[0] = parentNames;
            PaneSerializer.RebuildToolbar(stream, values);
            base.PublishSolution(stm);
        }


    }

    /// <summary>
    /// Operator object that carries a SolutionService instead of numbers; PrintTemplate has no
    /// setter, so it is only filled through the internal constructor and is otherwise null.
    /// </summary>
    public class LineCollection : ConfigTable
    {
        /// <summary>
        /// Initializes new instance of LineCollection class
        /// </summary>
        public LineCollection()
            : base((PDFContentStreamOperatorType)QueueHelper.SearchFile(1655113))
        {
        }

        /// <summary>
        /// Initializes new instance of LineCollection class
        /// </summary>
        public LineCollection(SolutionService stubID)
            : this(stubID, null)
        {
            childNode = stubID;
        }

      
        /// <summary>
        /// The only constructor that stores a PageTextToken; the public one-argument form passes
        /// null through here.
        /// </summary>
        internal LineCollection(SolutionService stubID, PageTextToken displaySymbol)
            : base((PDFContentStreamOperatorType)QueueHelper.SearchFile(1655117))
        {
            childNode = stubID;
            variableMap = displaySymbol;
        }
        private SolutionService childNode;

       
        public SolutionService CopyMenu
        {
            get
            {
                return childNode;
            }
            set
            {
                childNode = value;
            }
        }

        private PageTextToken variableMap = null;

       
        public PageTextToken PrintTemplate
        {
            get
            {
                return variableMap;
            }
        }

        internal override void PublishSolution(Stream stm)
        {
            // With no SolutionService nothing at all is written, not even the base output.
            if (childNode != null)
            {
                // Prefers the service's AttachDirectory bytes; only when those are null are bytes
                // produced from EditPage by TreeNodeAttribute.RebuildToolbar.
                byte[] decodedData = childNode.AttachDirectory != null ? childNode.AttachDirectory : TreeNodeAttribute.RebuildToolbar(childNode.EditPage);
                // The service itself writes the chosen bytes to the stream, and this must happen
                // before the base output.
                childNode.JoinAction(stm, decodedData);
                base.PublishSolution(stm);
            }
        }
    }


    /// <summary>
    /// Combines two double operands, FormatEditor and AllocateCondition, with a SolutionService's
    /// data; PrintTemplate is read-only and only set by the internal constructor.
    /// </summary>
    public class MemoryFactory : ConfigTable
    {
        private SolutionService childNode;

     
        public SolutionService CopyMenu
        {
            get
            {
                return childNode;
            }
            set
            {
                childNode = value;
            }
        }

        private double parentNames = default(double);

     
        public double FormatEditor
        {
            get
            {
                return parentNames;
            }
            set
            {
                parentNames = value;
            }
        }

        private double captionCache = default(double);

  
        public double AllocateCondition
        {
            get
            {
                return captionCache;
            }
            set
            {
                captionCache = value;
            }
        }

        private PageTextToken variableMap = null;

      
        public PageTextToken PrintTemplate
        {
            get
            {
                return variableMap;
            }
        }

       
        public MemoryFactory()
            : base((PDFContentStreamOperatorType)QueueHelper.SearchFile(1655133))
        {
        }

        /// <summary>
        /// The public three-argument form forwards to the internal constructor with a null
        /// PageTextToken.
        /// </summary>
        public MemoryFactory(SolutionService stubID, double displaySymbol, double processList)
            : this(stubID, displaySymbol, processList, null)
        {
        }

        
        internal MemoryFactory(SolutionService stubID, double displaySymbol, double processList, PageTextToken reasonList)
            : base((PDFContentStreamOperatorType)QueueHelper.SearchFile(1655137))
        {
            childNode = stubID;
            parentNames = displaySymbol;
            captionCache = processList;
            variableMap = reasonList;
        }

        internal override void PublishSolution(Stream stm)
        {
            // The null check also covers the numbers: without a SolutionService neither operand is
            // written and the base is not called.
            if (childNode != null)
            {
                Stream stream = stm;
                // Order is FormatEditor then AllocateCondition, e.g. values 1 and 4 write 1, then
                // 4, then the service bytes, then the base output.
                double[] values = new double[2];
                values[0] = parentNames;
                values[1] = captionCache;
                PaneSerializer.RebuildToolbar(stream, values);

                byte[] decodedData = childNode.AttachDirectory != null ? childNode.AttachDirectory : TreeNodeAttribute.RebuildToolbar(childNode.EditPage);
                childNode.JoinAction(stm, decodedData);
                base.PublishSolution(stm);
            }
        }

    }

    /// <summary>
    /// Operator object with four double operands in the order ToggleMemory, Detach, BuildEmulator,
    /// SelectFile; all are 0 after the parameterless constructor.
    /// </summary>
    public class DialogSet : ConfigTable
    {       
        /// <summary>
        /// Initializes new instance of DialogSet class
        /// </summary>
        public DialogSet()
            : base((PDFContentStreamOperatorType)QueueHelper.SearchFile(1655169))
        {
        }

        /// <summary>
        /// Initializes new instance of DialogSet class
        /// </summary>
        public DialogSet(double stubID, double displaySymbol, double processList, double reasonList)
            : base((PDFContentStreamOperatorType)QueueHelper.SearchFile(1655173))
        {
            managerCache = stubID;
            activeWrapper = displaySymbol;
            nextUrl = processList;
            activePropStore = reasonList;
        }
        private double managerCache = default(double);

        public double ToggleMemory
        {
            get
            {
                return managerCache;
            }
            set
            {
                managerCache = value;
            }
        }

        private double activeWrapper = default(double);

        public double Detach
        {
            get
            {
                return activeWrapper;
            }
            set
            {
                activeWrapper = value;
            }
        }

        private double nextUrl = default(double);

        public double BuildEmulator
        {
            get
            {
                return nextUrl;
            }
            set
            {
                nextUrl = value;
            }
        }

        private double activePropStore = default(double);

        public double SelectFile
        {
            get
            {
                return activePropStore;
            }
            set
            {
                activePropStore = value;
            }
        }

        internal override void PublishSolution(Stream stm)
        {
            Stream stream = stm;
            // Array slots follow the constructor's argument order, so new DialogSet(1, 2, 3, 4)
            // writes 1 2 3 4; moving these assignments changes the written operand order.
            double[] values = new double[4];
            values[0] = managerCache;
            values[1] = activeWrapper;
            values[2] = nextUrl;
            values[3] = activePropStore;
            PaneSerializer.RebuildToolbar(stream, values);
            base.PublishSolution(stm);
        }
    }

    /// <summary>
    /// Same four-operand layout as DialogSet, under the names EnableSelection, LoadDeployment,
    /// BuildEmulator and SelectFile and with its own operator codes.
    /// </summary>
    public class AddinQueue : ConfigTable
    {        
        /// <summary>
        /// Initializes new instance of AddinQueue class
        /// </summary>
        public AddinQueue()
            : base((PDFContentStreamOperatorType)QueueHelper.SearchFile(1655197))
        {
        }

        /// <summary>
        /// Initializes new instance of AddinQueue class
        /// </summary>
        public AddinQueue(double stubID, double displaySymbol, double processList, double reasonList)
            : base((PDFContentStreamOperatorType)QueueHelper.SearchFile(1655201))
        {
            firstPropStore = stubID;
            linePosition = displaySymbol;
            nextUrl = processList;
            activePropStore = reasonList;
        }
        private double firstPropStore = default(double);

        public double EnableSelection
        {
            get
            {
                return firstPropStore;
            }
            set
            {
                firstPropStore = value;
            }
        }

        private double linePosition = default(double);

        public double LoadDeployment
        {
            get
            {
                return linePosition;
            }
            set
            {
                linePosition = value;
            }
        }

        private double nextUrl = default(double);

        public double BuildEmulator
        {
            get
            {
                return nextUrl;
            }
            set
            {
                nextUrl = value;
            }
        }

        private double activePropStore = default(double);

        public double SelectFile
        {
            get
            {
                return activePropStore;
            }
            set
            {
                activePropStore = value;
            }
        }

        internal override void PublishSolution(Stream stm)
        {
            Stream stream = stm;
            // Slots follow constructor order: new AddinQueue(5, 6, 7, 8) writes 5 6 7 8 before the
            // base output.
            double[] values = new double[4];
            values[0] = firstPropStore;
            values[1] = linePosition;
            values[2] = nextUrl;
            values[3] = activePropStore;
            PaneSerializer.RebuildToolbar(stream, values);

            base.PublishSolution(stm);
        }

    }

    /// <summary>
    /// DeviceLayout whose LoadOutline groups items as they arrive, using urlLength (the last
    /// grouped FileToken) and firstPropStore (an insertion index) as state between calls;
    /// ToggleBitmap returns a new StreamStream.
    /// </summary>
    internal class StreamStream : DeviceLayout
    {
        /// <summary>
        /// Initializes a new instance of the StreamStream class
        /// </summary>
        internal StreamStream()
        {
        }

       
        internal override void LoadOutline(AspectHelper value)
        {
            FileToken cell = value as FileToken;
            // Only FileToken items whose SearchLine count exceeds a QueueHelper.SearchFile
            // threshold are grouped; anything else, including null or a FileToken with too few
            // entries, is appended at the end.
            if (cell != null && cell.SearchLine.Count > QueueHelper.SearchFile(1655205))
            {
                // A cell whose checked SearchLine entry carries the matching CheckBookmark code is
                // appended in arrival order.
                if ((int)cell.SearchLine[QueueHelper.SearchFile(1655213)].CheckBookmark == QueueHelper.SearchFile(1655217))
                {
                    keywordsID.Add(cell);
                }
                else
                    if (urlLength != null && (int)urlLength.SearchLine[QueueHelper.SearchFile(1655221)].CheckBookmark == QueueHelper.SearchFile(1655225))
                {
                    // Reached when the previous FileToken carried the matching code: this cell is
                    // appended and becomes the new insertion point, firstPropStore being the new
                    // count minus a QueueHelper.SearchFile offset.
                    keywordsID.Add(cell);
                    firstPropStore = keywordsID.Count - QueueHelper.SearchFile(1655233);
                }
                else
                {
                    // Any other cell goes to the stored position; firstPropStore is not moved
                    // here, so with list-style insertion each later cell of a run lands ahead of
                    // the earlier ones.
                    keywordsID.Insert(firstPropStore, cell);
                }
                // Remembered so the next call can tell whether its cell directly follows a
                // matching one.
                urlLength = cell;
            }
            else
            {
                keywordsID.Add(value);
            }
        }

       
        internal override DeviceLayout ToggleBitmap()
        {
            return new StreamStream();
        }
    }

    /// <summary>
    /// Counterpart of StreamStream that places grouped cells at fixed front positions instead of
    /// the end; it also offers IncreaseXmlFile to trim empty FileTokens and OpenNetwork to build a
    /// regrouped copy.
    /// </summary>
    internal class DriveSite : DeviceLayout
    {
        /// <summary>
        /// Initializes a new instance of the DriveSite class
        /// </summary>
        internal DriveSite()
        {
        }

        internal override void LoadOutline(AspectHelper value)
        {
            FileToken cell = value as FileToken;
            if (cell != null && cell.SearchLine.Count > QueueHelper.SearchFile(1655237))
            {
                if ((int)cell.SearchLine[QueueHelper.SearchFile(1655245)].CheckBookmark == QueueHelper.SearchFile(1655249))
                {
                    // Matching cells are inserted at a fixed index from QueueHelper.SearchFile
                    // rather than appended.
                    keywordsID.Insert(QueueHelper.SearchFile(1655253), cell);
                }
                else
                    if (urlLength != null && (int)urlLength.SearchLine[QueueHelper.SearchFile(1655257)].CheckBookmark == QueueHelper.SearchFile(1655261))
                {
                    // A cell that follows a matching one is inserted at a fixed index and resets
                    // firstPropStore to a fixed value, starting a new run.
                    keywordsID.Insert(QueueHelper.SearchFile(1655269), cell);
                    firstPropStore = QueueHelper.SearchFile(1655273);
                }
                else
                {
                    // Other cells go to firstPropStore, which then advances by a
                    // QueueHelper.SearchFile step, so a run keeps its arrival order, unlike
                    // StreamStream where the index stays put.
                    keywordsID.Insert(firstPropStore, cell);
                    firstPropStore += QueueHelper.SearchFile(1655277);
                }
                urlLength = cell;
            }
            else
            {
                keywordsID.Add(value);
            }
        }

        /// <summary>
        /// Walks keywordsID from a start index, lets each FileToken process a character array via
        /// DisableAddin, and stops at the first FileToken whose SelectResource is not empty; items
        /// that are not FileToken are stepped over.
        /// </summary>
        internal override void IncreaseXmlFile()
        {
            for (int i = QueueHelper.SearchFile(1655281); i < keywordsID.Count; i += QueueHelper.SearchFile(1655302))
            {
                if (keywordsID[i] is FileToken)
                {
                    FileToken parentName = keywordsID[i] as FileToken;
                    // A fresh array is made for each FileToken and filled by QueueHelper.BuildFile
                    // before DisableAddin receives it.
                    char[] characters = new char[QueueHelper.SearchFile(1655285)];
                    QueueHelper.BuildFile(characters, 1655289);
                    parentName.DisableAddin(characters);
                    if (parentName.SelectResource == String.Empty)
                    {
                        // An empty FileToken is removed only when its index is above the
                        // threshold, so items at or below it stay even when empty.
                        if (i > QueueHelper.SearchFile(1655298))
                        {
                            keywordsID.RemoveAt(i);
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }

        internal override DeviceLayout ToggleBitmap()
        {
            return new DriveSite();
        }

        /// <summary>
        /// Returns a new DeploymentDictionary built from keywordsID walked from the end backwards,
        /// with StreamStream's grouping rule: append matching cells, append and mark the index
        /// after a matching cell, otherwise insert at the index; keywordsID itself is not changed.
        /// </summary>
        internal override DeploymentDictionary OpenNetwork()
        {
            DeploymentDictionary docOrder = new DeploymentDictionary();
            // The previously visited FileToken in this walk, playing the part urlLength plays in
            // LoadOutline.
            FileToken currentCell = null;
            // Insertion position for cells outside a matching run; it changes only when a cell
            // follows a matching one.
            int index = QueueHelper.SearchFile(1655306);
            // Starts at Count minus a SearchFile offset and steps back; it continues while the
            // flag from comparing i with a SearchFile bound equals another SearchFile value.
            for (int i = keywordsID.Count - QueueHelper.SearchFile(1655310); (i < QueueHelper.SearchFile(1655342) ? 1 : 0) == QueueHelper.SearchFile(1655346); i -= QueueHelper.SearchFile(1655338))
            {
                FileToken cell = keywordsID[i] as FileToken;
                if (cell != null)
                {
                    // Unlike LoadOutline, no SearchLine count check comes before this index.
                    if ((int)cell.SearchLine[QueueHelper.SearchFile(1655314)].CheckBookmark == QueueHelper.SearchFile(1655318))
                    {
                        docOrder.Add(cell);
                    }
                    else
                        if (currentCell != null && (int)currentCell.SearchLine[QueueHelper.SearchFile(1655322)].CheckBookmark == QueueHelper.SearchFile(1655326))
                    {
                        docOrder.Add(cell);
                        index = docOrder.Count - QueueHelper.SearchFile(1655334);
                    }
                    else
                    {
                        docOrder.Insert(index, cell);
                    }
                    currentCell = cell;
                }
                else
                {
                    // Items that are not FileToken are appended as met, so they come out in the
                    // reverse of their keywordsID order.
                    docOrder.Add(keywordsID[i]);
                }
            }
            return docOrder;
        }

    }

    /// <summary>
    /// Base of the items the layouts arrange: it holds a ConnectionContext and a PageResolver, an
    /// IncreaseForm flag, and virtual defaults that subclasses override.
    /// </summary>
    public abstract class AspectHelper
    {
        protected ConnectionContext keywordsID = null;

        protected PageResolver windowAvailable = null;

        private bool firstCategory;

       /// <summary>
        /// Initializes a new instance of the AspectHelper class
        /// </summary>
        public AspectHelper()
        {
        }

   
        public ConnectionContext BatchBuildToolbar
        {
            get
            {
                return keywordsID;
            }
            set
            {
                keywordsID = value;
            }
        }
       
        public PageResolver BuildDevice
        {
            get
            {
                return windowAvailable;
            }
            set
            {
                windowAvailable = value;
            }
        }

        /// <summary>
        /// AttachView and CheckBookmark default to values from QueueHelper.ToggleAssistant;
        /// ExitProject and ResolvePane mirror them unless overridden.
        /// </summary>
        internal virtual double AttachView { get { return QueueHelper.ToggleAssistant(1655350); } }
        internal virtual double ExitProject { get { return AttachView; } }
        internal virtual double CheckBookmark { get { return QueueHelper.ToggleAssistant(1655358); } }
        /// <summary>
        /// The setter discards the value, so assigning ResolvePane on a type that does not override
        /// it has no effect.
        /// </summary>
        internal virtual double ResolvePane { get { return CheckBookmark; } set { } }
        internal bool IncreaseForm { get { return firstCategory; } set { firstCategory = value; } }

        /// <summary>
        /// Defaults: OpenOutline is true, JoinStub and DisableOutline return false and
        /// FormatTextFile does nothing, so a subclass overrides only the behaviour it needs.
        /// </summary>
        internal virtual bool OpenOutline { get { return true; } }

        internal virtual bool JoinStub(AspectHelper outputObject)
        {
            return false;
        }

        internal virtual void FormatTextFile(AspectHelper inputObject)
        {
        }

        internal virtual bool DisableOutline(Stream inputStream, byte[] decodedData, byte[] decodedBytes, double workingCount)
        {
            return false;
        }
    }

    /// <summary>
    /// Plain Collection of AspectHelper; the constructor is internal, so instances are only created
    /// inside this assembly, for example by DriveSite.OpenNetwork.
    /// </summary>
    public class DeploymentDictionary : System.Collections.ObjectModel.Collection<AspectHelper>
    {
        /// <summary>
        /// Initializes a new instance of the DeploymentDictionary class
        /// </summary>
        internal DeploymentDictionary()
        {
        }
    }
}
