/*
 * Defines more ConfigTable operator objects plus StreamHelper, which writes a stream object. The
 * numeric classes keep one, two or six operands, write them through PaneSerializer in a fixed
 * order and then call ConfigTable.PublishSolution, so operands precede the base output. NodeList
 * alone has an integer operand, clamped by its setter and written with
 * PaneSerializer.ToggleDialog. StreamHelper writes its GroupEditor dictionary and one byte before
 * the base output, then may record its BitmapInvoker data in UnregisterTemplate's GenerateView
 * under nested dictionaries keyed by that GroupEditor.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represents the PDFStream data a PDF object that consists of a dictionary followed by zero or more bytes bracketed
    /// between the keywords stream and endstream
    /// </summary>
    public class StreamHelper : ConfigTable
    {
        /// <summary>
        /// Stream dictionary; PublishSolution writes nothing while it is null, and the
        /// AttachDirectory setter refuses null.
        /// </summary>
        private GroupEditor dataInitialized = null;

        /// <summary>
        /// Changed only by the JoinAction setter; it gates the GenerateView recording at the end of
        /// PublishSolution.
        /// </summary>
        private bool childLog = false;

       
        /// <summary>
        /// Data tied to the stream; its DisconnectBitmap is the value recorded in GenerateView.
        /// </summary>
        private BitmapInvoker keywordsDisposed = null;

      
        public StreamHelper()
            : base((PDFContentStreamOperatorType)QueueHelper.SearchFile(1654849))
        {
        }

        /// <summary>
        /// Initializes new instance of StreamHelper class
        /// </summary>
        /// <param name="stmDictionary">Stream dictionary</param>
        public StreamHelper(GroupEditor stmDictionary)
            : base((PDFContentStreamOperatorType)QueueHelper.SearchFile(1654853))
        {
            dataInitialized = stmDictionary;
        }

    
        /// <summary>
        /// Stores the data without the JoinAction setter, so childLog stays false and
        /// PublishSolution does not record it unless JoinAction is later given a different
        /// instance.
        /// </summary>
        internal StreamHelper(GroupEditor stmDictionary, BitmapInvoker decodedData)
            :
            this(stmDictionary)
        {
            keywordsDisposed = decodedData;
        }

        /// <summary>
        /// Gets or sets the stream dictionary
        /// </summary>
        public GroupEditor AttachDirectory
        {
            get
            {
                return dataInitialized;
            }
            set
            {
                // Throws with a message from LineManager.ExtractControl; the constructors store
                // their argument without this check.
                if (value == null) throw new ArgumentNullException(LineManager.ExtractControl(423818));
                dataInitialized = value;
            }
        }

       
        public BitmapInvoker JoinAction
        {
            get
            {
                return keywordsDisposed;
            }
            set
            {
                // Reference comparison: reassigning the same instance clears childLog, while any
                // different value, null included, sets it.
                childLog = ((object)value == (object)keywordsDisposed) == false;
                keywordsDisposed = value;
            }
        }

        
        internal override void PublishSolution(Stream stm)
        {
            // Write stream dictionary
            if (dataInitialized != null)
            {
                // The dictionary goes first, serialized from its EditPage by
                // PaneSerializer.SearchFile.
                PaneSerializer.SearchFile(stm, dataInitialized.EditPage);

                // Write stream keyword
                stm.WriteByte((byte)QueueHelper.SearchFile(1654841));

                // The base output follows the keyword byte, and only after it is the GenerateView
                // lookup updated.
                base.PublishSolution(stm);

                // Set decoded data
                if (childLog && keywordsDisposed != null && UnregisterTemplate != null)
                {
                    // Get-or-create: a missing entry under AspectSettings.captionHeader, or one
                    // that is not a PdfDictionary, is replaced by a new empty PdfDictionary.
                    PdfDictionary specificDictionary = UnregisterTemplate.GenerateView[AspectSettings.captionHeader] as PdfDictionary;
                    if (specificDictionary == null)
                    {
                        specificDictionary = new PdfDictionary();
                        UnregisterTemplate.GenerateView[AspectSettings.captionHeader] = specificDictionary;
                    }

                    // The same get-or-create step one level down, under AspectSettings.childPath.
                    PdfDictionary cityDictionary = specificDictionary[AspectSettings.childPath] as PdfDictionary;
                    if (cityDictionary == null)
                    {
                        cityDictionary = new PdfDictionary();
                        specificDictionary[AspectSettings.childPath] = cityDictionary;
                    }
                    // The entry is keyed by the stream's GroupEditor instance and holds the data's
                    // DisconnectBitmap.
                    cityDictionary[dataInitialized] = keywordsDisposed.DisconnectBitmap;
                }
            }
        }
    }


    /// <summary>
    /// Operator object with one double operand, PublishSymbol, which is 0 after the parameterless
    /// constructor.
    /// </summary>
    public class WindowDictionary : ConfigTable
    {
        /// <summary>
        /// Initializes new instance of WindowDictionary class
        /// </summary>
        public WindowDictionary()
            : base((PDFContentStreamOperatorType)QueueHelper.SearchFile(1654893))
        {
        }

        /// <summary>
        /// Initializes new instance of WindowDictionary class
        /// </summary>
        public WindowDictionary(double stubID)
            : base((PDFContentStreamOperatorType)QueueHelper.SearchFile(1654897))
        {
            previousLog = stubID;
        }

        private double previousLog = default(double);
        
        public double PublishSymbol
        {
            get
            {
                return previousLog;
            }
            set
            {
                previousLog = value;
            }
        }

        internal override void PublishSolution(Stream stm)
        {
            Stream stream = stm;
            // e.g. PublishSymbol = 0.5 writes 0.5 and then the base output.
            double[] values = new double[1];
            values[0] = previousLog;
            PaneSerializer.RebuildToolbar(stream, values);
            base.PublishSolution(stm);
        }

    }

    /// <summary>
    /// Same one-operand shape as WindowDictionary, using OrderStub and its own operator codes.
    /// </summary>
    public class ProjectList : ConfigTable
    {
        /// <summary>
        /// Initializes new instance of ProjectList class
        /// </summary>
        public ProjectList()
            : base((PDFContentStreamOperatorType)QueueHelper.SearchFile(1654909))
        {
        }

        /// <summary>
        /// Initializes new instance of ProjectList class
        /// </summary>
        public ProjectList(double stubID)
            : base((PDFContentStreamOperatorType)QueueHelper.SearchFile(1654913))
        {
            lastWindow = stubID;
        }
        private double lastWindow = default(double);

        public double OrderStub
        {
            get
            {
                return lastWindow;
            }
            set
            {
                lastWindow = value;
            }
        }

        internal override void PublishSolution(Stream stm)
        {
            Stream stream = stm;
            // e.g. OrderStub = 3 writes 3 before the base output.
            double[] values = new double[1];
            values[0] = lastWindow;
            PaneSerializer.RebuildToolbar(stream, values);
            base.PublishSolution(stm);
        }



    }

    /// <summary>
    /// Six double operands kept in constructor order: ClearDisk, RemoveFile, BatchBuildEditor,
    /// CheckContext, BatchBuildPciture, ProcessActivity.
    /// </summary>
    public class NodeResolver : ConfigTable
    {        
        /// <summary>
        /// Initializes new instance of NodeResolver class
        /// </summary>
        public NodeResolver()
            : base((PDFContentStreamOperatorType)QueueHelper.SearchFile(1654945))
        {
        }

        /// <summary>
        /// Initializes new instance of NodeResolver class
        /// </summary>
        public NodeResolver(double stubID, double displaySymbol, double processList, double reasonList, double logCount, double nodeInitialized)
            : base((PDFContentStreamOperatorType)QueueHelper.SearchFile(1654949))
        {
            rootVariable = stubID;
            versionMap = displaySymbol;
            pathCollection = processList;
            this.reasonList = reasonList;
            this.logCount = logCount;
            this.nodeInitialized = nodeInitialized;
        }
        private double rootVariable = default(double);

        public double ClearDisk
        {
            get
            {
                return rootVariable;
            }
            set
            {
                rootVariable = value;
            }
        }
      
        private double versionMap = default(double);

        public double RemoveFile
        {
            get
            {
                return versionMap;
            }
            set
            {
                versionMap = value;
            }
        }
      
        private double pathCollection = default(double);

        public double BatchBuildEditor
        {
            get
            {
                return pathCollection;
            }
            set
            {
                pathCollection = value;
            }
        }
		
        private double reasonList = default(double);

        public double CheckContext
        {
            get
            {
                return reasonList;
            }
            set
            {
                reasonList = value;
            }
        }
		
        private double logCount = default(double);

        public double BatchBuildPciture
        {
            get
            {
                return logCount;
            }
            set
            {
                logCount = value;
            }
        }
        
        private double nodeInitialized = default(double);

        public double ProcessActivity
        {
            get
            {
                return nodeInitialized;
            }
            set
            {
                nodeInitialized = value;
            }
        }

        internal override void PublishSolution(Stream stm)
        {
            Stream stream = stm;
            // new NodeResolver(1, 0, 0, 1, 10, 20) writes 1 0 0 1 10 20; the slots must stay in
            // constructor order for the output to match.
            double[] values = new double[6];
            values[0] = rootVariable;
            values[1] = versionMap;
            values[2] = pathCollection;
            values[3] = reasonList;
            values[4] = logCount;
            values[5] = nodeInitialized;
            PaneSerializer.RebuildToolbar(stream, values);
            base.PublishSolution(stm);
        }        
    }

    /// <summary>
    /// Operator object with a single integer operand, range-limited through FreeConnection.
    /// </summary>
    public class NodeList : ConfigTable
    {
        /// <summary>
        /// Initializes new instance of NodeList class
        /// </summary>
        public NodeList()
            : base((PDFContentStreamOperatorType)QueueHelper.SearchFile(1654977))
        {
        }

        /// <summary>
        /// Initializes new instance of NodeList class
        /// </summary>
        public NodeList(int stubID)
            : base((PDFContentStreamOperatorType)QueueHelper.SearchFile(1654981))
        {
            // The constructor stores the value directly, so it skips the clamp applied by
            // FreeConnection.
            captionDisposed = stubID;
        }

        private int captionDisposed = default(int);
        
        public int FreeConnection
        {
            get
            {
                return captionDisposed;
            }
            set
            {
                // Clamps against bounds from QueueHelper.SearchFile: a value below the lower bound
                // becomes one replacement value, a value above the upper bound another, and a
                // value within range is kept as given.
                captionDisposed = value < QueueHelper.SearchFile(1654953) ? QueueHelper.SearchFile(1654965) : (value > QueueHelper.SearchFile(1654957) ? QueueHelper.SearchFile(1654961) : value);
            }
        }

        internal override void PublishSolution(Stream stm)
        {
            Stream stream = stm;
            // Written as a long through PaneSerializer.ToggleDialog, the integer path, instead of
            // the double path RebuildToolbar used by the other classes here.
            long[] values = new long[1];
            values[0] = captionDisposed;
            PaneSerializer.ToggleDialog(stream, values);
            base.PublishSolution(stm);
        }

    }

    /// <summary>
    /// Operator object with one double operand, ClearQueue, which is 0 after the parameterless
    /// constructor.
    /// </summary>
    public class Resource : ConfigTable
    {      
        /// <summary>
        /// Initializes new instance of Resource class
        /// </summary>
        public Resource()
            : base((PDFContentStreamOperatorType)QueueHelper.SearchFile(1654993))
        {
        }

        /// <summary>
        /// Initializes new instance of Resource class
        /// </summary>
        public Resource(double stubID)
            : base((PDFContentStreamOperatorType)QueueHelper.SearchFile(1654997))
        {
            fontCount = stubID;
        }
        private double fontCount = default(double);
        
        public double ClearQueue
        {
            get
            {
                return fontCount;
            }
            set
            {
                fontCount = value;
            }
        }

        internal override void PublishSolution(Stream stm)
        {
            Stream stream = stm;
            // e.g. ClearQueue = 12 writes 12 before the base output.
            double[] values = new double[1];
            values[0] = fontCount;
            PaneSerializer.RebuildToolbar(stream, values);
            base.PublishSolution(stm);
        }


    }

    /// <summary>
    /// Same six-operand layout as NodeResolver, in the order ExtractToolbox, GeneratePlugin,
    /// SaveAddin, TestConfig, ChangeConfig, BuildAssistant, with its own operator codes.
    /// </summary>
    public class DeviceDictionary : ConfigTable
    {        
        /// <summary>
        /// Initializes new instance of DeviceDictionary class
        /// </summary>
        public DeviceDictionary()
            : base((PDFContentStreamOperatorType)QueueHelper.SearchFile(1655029))
        {
        }

        /// <summary>
        /// Initializes new instance of DeviceDictionary class
        /// </summary>
        public DeviceDictionary(double stubID, double displaySymbol, double processList, double reasonList, double logCount, double nodeInitialized)
            : base((PDFContentStreamOperatorType)QueueHelper.SearchFile(1655033))
        {
            categoryID = stubID;
            timerMap = displaySymbol;
            syncObjectCache = processList;
            versionSet = reasonList;
            previousQuery = logCount;
            timerInstance = nodeInitialized;
        }
        private double categoryID = default(double);

        public double ExtractToolbox
        {
            get
            {
                return categoryID;
            }
            set
            {
                categoryID = value;
            }
        }

        private double timerMap = default(double);

        public double GeneratePlugin
        {
            get
            {
                return timerMap;
            }
            set
            {
                timerMap = value;
            }
        }

        private double syncObjectCache = default(double);

        public double SaveAddin
        {
            get
            {
                return syncObjectCache;
            }
            set
            {
                syncObjectCache = value;
            }
        }

        private double versionSet = default(double);

        public double TestConfig
        {
            get
            {
                return versionSet;
            }
            set
            {
                versionSet = value;
            }
        }

        private double previousQuery = default(double);

        public double ChangeConfig
        {
            get
            {
                return previousQuery;
            }
            set
            {
                previousQuery = value;
            }
        }

        private double timerInstance = default(double);

        public double BuildAssistant
        {
            get
            {
                return timerInstance;
            }
            set
            {
                timerInstance = value;
            }
        }

        internal override void PublishSolution(Stream stm)
        {
            Stream stream = stm;
            // new DeviceDictionary(1, 2, 3, 4, 5, 6) writes 1 2 3 4 5 6; the slot order mirrors
            // the constructor arguments.
            double[] values = new double[6];
            values[0] = categoryID;
            values[1] = timerMap;
            values[2] = syncObjectCache;
            values[3] = versionSet;
            values[4] = previousQuery;
            values[5] = timerInstance;
            PaneSerializer.RebuildToolbar(stream, values);
            base.PublishSolution(stm);
        }

    }


    /// <summary>
    /// Two double operands, ExtractToolbox then GeneratePlugin; the fields share names with
    /// DeviceDictionary's but belong to this class alone.
    /// </summary>
    public class FileScope : ConfigTable
    {
        /// <summary>
        /// Initializes new instance of FileScope class
        /// </summary>
        public FileScope()
            : base((PDFContentStreamOperatorType)QueueHelper.SearchFile(1655049))
        {
        }

        /// <summary>
        /// Initializes new instance of FileScope class
        /// </summary>        
        public FileScope(double stubID, double displaySymbol)
            : base((PDFContentStreamOperatorType)QueueHelper.SearchFile(1655053))
        {
            categoryID = stubID;
            timerMap = displaySymbol;
        }
        private double categoryID = default(double);

        public double ExtractToolbox
        {
            get
            {
                return categoryID;
            }
            set
            {
                categoryID = value;
            }
        }

        private double timerMap = default(double);

        public double GeneratePlugin
        {
            get
            {
                return timerMap;
            }
            set
            {
                timerMap = value;
            }
        }

        internal override void PublishSolution(Stream stm)
        {
            Stream stream = stm;
            // e.g. new FileScope(7, 9) writes 7 then 9 before the base output.
            double[] values = new double[2];
            values[0] = categoryID;
            values[1] = timerMap;

            PaneSerializer.RebuildToolbar(stream, values);
            base.PublishSolution(stm);
        }
    }

}
