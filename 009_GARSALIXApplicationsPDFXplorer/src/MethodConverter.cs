/*
 * Holds the cached state used by the ProcessActivity methods, with each instance field exposed
 * through a property. The fields are arrays, BitmapInvoker objects, strings, scalars, three
 * AffineTransform objects, a PdfDictionary and a PDFAction. The constructor calls JoinEmulator,
 * which fills defaults from LineManager and QueueHelper lookups. NavigateTextFile overwrites the
 * state from another instance, and ExitIcon combines the two to make a copy. ProcessActivity reads
 * and replaces several of these fields as it writes to a stream, so they reflect what was last
 * sent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Drawing;
using DevExpress.XtraTreeList;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;

namespace GARSALIX.Applications.PDFXplorer
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public partial class MethodConverter
    {
        /// <summary>
        /// JoinEmulator is virtual, so an override in a derived class runs from this constructor
        /// before that class's own constructor body.
        /// </summary>
        public MethodConverter()
        {
            JoinEmulator();
        }

        /// <summary>
        /// This one static array, created once with a looked-up length, is the default for both
        /// rootVariable and logCount in every instance. Element writes made through AllocateView or
        /// RegisterConfig are therefore seen by every instance still holding it.
        /// </summary>
        private static double[] activeWrapper = new double[global::GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433246)];   // Active Wrapper

        /// <summary>
        /// Resets state to defaults. address, captionCache and handlerEnabled are not assigned
        /// here, so a reset keeps their current values; on a new object they are 0, null and null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void JoinEmulator()
        {
            // Each reset creates fresh GrayColorSpace objects for versionMap and nodeInitialized,
            // so instances do not share these, unlike the static array used just below.
            versionMap = new GrayColorSpace();
            reasonList = global::GARSALIX.Applications.PDFXplorer.LineManager.ExtractControl(15784);
            pathCollection = "";
            rootVariable = activeWrapper;
            nodeInitialized = new GrayColorSpace();
            categoryCount = global::GARSALIX.Applications.PDFXplorer.LineManager.ExtractControl(15784);
            firstValues = "";
            logCount = activeWrapper;
            // Every double default comes from QueueHelper.ToggleAssistant, and the int, enum and
            // bool defaults come from QueueHelper.SearchFile.
            keywordsList = global::GARSALIX.Applications.PDFXplorer.QueueHelper.ToggleAssistant(1433030);
            captionPosition = global::GARSALIX.Applications.PDFXplorer.QueueHelper.ToggleAssistant(1433038);
            cancelAvailable = global::GARSALIX.Applications.PDFXplorer.QueueHelper.ToggleAssistant(1433046);
            // rootReason and wrapperInitialized are built by casting looked-up ints, and
            // ProcessActivity casts them back to int when writing.
            rootReason = (global::GARSALIX.Applications.PDFXplorer.ServerDesigner)global::GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433054);
            wrapperInitialized = (global::GARSALIX.Applications.PDFXplorer.NetworkSerializer)global::GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433058);
            propStoreInitialized = global::GARSALIX.Applications.PDFXplorer.QueueHelper.ToggleAssistant(1433062);
            // dataMap starts null, so the first ListActivity test in ProcessActivity finds a null
            // ListActivity equal by reference to the cache.
            dataMap = null;
            windowMap = global::GARSALIX.Applications.PDFXplorer.QueueHelper.ToggleAssistant(1433070);
            // The three AffineTransform slots are created here and kept afterwards; NavigateTextFile
            // fills them through GenerateRegistry rather than replacing them, so these instances
            // stay owned by this object.
            activeLog = new global::GARSALIX.Applications.PDFXplorer.AffineTransform();
            nodeHeader = new global::GARSALIX.Applications.PDFXplorer.AffineTransform();
            lineCache = new global::GARSALIX.Applications.PDFXplorer.AffineTransform();
            nextCancel = global::GARSALIX.Applications.PDFXplorer.QueueHelper.ToggleAssistant(1433078);
            colorHeader = global::GARSALIX.Applications.PDFXplorer.QueueHelper.ToggleAssistant(1433086);
            idLength = global::GARSALIX.Applications.PDFXplorer.QueueHelper.ToggleAssistant(1433094);
            dataInitialized = global::GARSALIX.Applications.PDFXplorer.QueueHelper.ToggleAssistant(1433102);
            childLog = (global::GARSALIX.Applications.PDFXplorer.QueueQueue)global::GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433110);
            keywordsDisposed = global::GARSALIX.Applications.PDFXplorer.QueueHelper.ToggleAssistant(1433114);
            containerToken = global::GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433122);
            lineID = (global::GARSALIX.Components.PDF4NET.Graphics.PDFBlendMode)global::GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433126);
            activePropStore = "";
            nextUrl = null;
            // Each flag is true exactly when its looked-up int is non-zero.
            lastOptions = global::GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433130) != 0;
            queryDisposed = global::GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433134) != 0;
            nameDisposed = global::GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433138);
        }

        /// <summary>
        /// Overwrites every instance field from keywordsID; a null keywordsID throws
        /// NullReferenceException on the first read. Most values are read through properties, so
        /// the virtual AllocateView and RegisterConfig return whatever a derived class yields,
        /// while the last four fields are read directly.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void NavigateTextFile(MethodConverter keywordsID)
        {
            // BitmapInvoker objects are assigned by reference, so both instances then point at the
            // same objects, and changes made to them through one are visible through the other.
            versionMap = keywordsID.OrderTreeNode;
            reasonList = keywordsID.SaveConfig;
            pathCollection = keywordsID.SplitActivator;
            rootVariable = keywordsID.AllocateView;
            nodeInitialized = keywordsID.AttachToolbox;
            categoryCount = keywordsID.TestNetwork;
            firstValues = keywordsID.QuoteRegistry;
            logCount = keywordsID.RegisterConfig;
            keywordsList = keywordsID.QuoteCondition;
            captionPosition = keywordsID.PublishImage;
            cancelAvailable = keywordsID.IncreaseDomain;
            rootReason = keywordsID.SaveConnection;
            wrapperInitialized = keywordsID.ClearDomain;
            propStoreInitialized = keywordsID.HideNode;
            dataMap = keywordsID.DeleteIcon;
            windowMap = keywordsID.EditPage;
            // The AffineTransform objects are not shared: each existing local instance takes its
            // contents from the source through GenerateRegistry. This relies on JoinEmulator
            // having created them, so activeLog, nodeHeader and lineCache must not be null when
            // this runs.
            activeLog.GenerateRegistry(keywordsID.FormatRegistry);
            nodeHeader.GenerateRegistry(keywordsID.LoadReference);
            lineCache.GenerateRegistry(keywordsID.EnableSelection);
            // The double, int and bool values are copied by value, so a later change to either
            // object's field leaves the other untouched.
            nextCancel = keywordsID.LoadDeployment;
            colorHeader = keywordsID.ToggleMemory;
            idLength = keywordsID.Detach;
            dataInitialized = keywordsID.BuildEmulator;
            childLog = keywordsID.SelectFile;
            keywordsDisposed = keywordsID.ClearDisk;
            // These three fields are copied even though JoinEmulator does not set them, so a copy
            // made by ExitIcon carries the source's dictionary for UnregisterTemplate.
            address = keywordsID.ClearFile;
            captionCache = keywordsID.InsertActivity;
            handlerEnabled = keywordsID.CheckServer;
            containerToken = keywordsID.RemoveFile;
            lineID = keywordsID.PublishSolution;
            activePropStore = keywordsID.QuoteAssembly;
            // Another MethodConverter's private fields can be read directly here because C# checks
            // access per type, not per instance.
            nextUrl = keywordsID.nextUrl;
            lastOptions = keywordsID.lastOptions;
            queryDisposed = keywordsID.queryDisposed;
            nameDisposed = keywordsID.nameDisposed;
        }

        /// <summary>
        /// Returns an independent state object: the constructor runs the reset first, then the copy
        /// overwrites every field. The AffineTransform contents are copied, but the arrays and other
        /// reference values stay shared with keywordsID.
        /// </summary>
        public static global::GARSALIX.Applications.PDFXplorer.MethodConverter ExitIcon(global::GARSALIX.Applications.PDFXplorer.MethodConverter keywordsID)
        {
            // The constructor's call to JoinEmulator creates the three AffineTransform instances that
            // NavigateTextFile needs.
            global::GARSALIX.Applications.PDFXplorer.MethodConverter copy = new global::GARSALIX.Applications.PDFXplorer.MethodConverter();
            copy.NavigateTextFile(keywordsID);
            return copy;
        }

        /// <summary>
        /// This property is internal, like QuoteAssembly, so only code in this assembly can set the
        /// PDFAction that NavigateTextFile copies by reference.
        /// </summary>
        internal global::GARSALIX.Components.PDF4NET.Actions.PDFAction ConnectAction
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

        internal string QuoteAssembly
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

        /// <summary>
        /// Backs rootVariable, the array that ProcessActivity hands to AllocateNode and writes.
        /// Assigning here replaces the shared static default rather than changing its elements.
        /// </summary>
        public virtual double[] AllocateView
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

        /// <summary>
        /// Backs versionMap, which ProcessActivity compares with NavigateAssembly through Equals.
        /// Setting it changes the object that later calls compare against.
        /// </summary>
        public global::GARSALIX.Applications.PDFXplorer.BitmapInvoker OrderTreeNode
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

        public string SplitActivator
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

        public string SaveConfig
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

        /// <summary>
        /// Backs logCount, the PathLoader overload's counterpart to AllocateView. Because the
        /// property is virtual, NavigateTextFile reads any override a derived class provides.
        /// </summary>
        public virtual double[] RegisterConfig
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

        public global::GARSALIX.Applications.PDFXplorer.BitmapInvoker AttachToolbox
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

        public string QuoteRegistry
        {
            get
            {
                return firstValues;
            }
            set
            {
                firstValues = value;
            }
        }

        public string TestNetwork
        {
            get
            {
                return categoryCount;
            }
            set
            {
                categoryCount = value;
            }
        }

        /// <summary>
        /// Backs cancelAvailable, which ProcessActivity compares with the item's LoadOutline and
        /// writes through CheckBookmark.
        /// </summary>
        public double IncreaseDomain
        {
            get
            {
                return cancelAvailable;
            }
            set
            {
                cancelAvailable = value;
            }
        }

        public double EditPage
        {
            get
            {
                return windowMap;
            }
            set
            {
                windowMap = value;
            }
        }

        /// <summary>
        /// rootReason is written as an int through ClientHelper.OpenOutline.
        /// </summary>
        public global::GARSALIX.Applications.PDFXplorer.ServerDesigner SaveConnection
        {
            get
            {
                return rootReason;
            }
            set
            {
                rootReason = value;
            }
        }

        /// <summary>
        /// wrapperInitialized is written as an int through ClientHelper.JoinStub.
        /// </summary>
        public global::GARSALIX.Applications.PDFXplorer.NetworkSerializer ClearDomain
        {
            get
            {
                return wrapperInitialized;
            }
            set
            {
                wrapperInitialized = value;
            }
        }

        public global::GARSALIX.Components.PDF4NET.Graphics.PDFBlendMode PublishSolution
        {
            get
            {
                return lineID;
            }
            set
            {
                lineID = value;
            }
        }

        public double QuoteCondition
        {
            get
            {
                return keywordsList;
            }
            set
            {
                keywordsList = value;
            }
        }

        public double PublishImage
        {
            get
            {
                return captionPosition;
            }
            set
            {
                captionPosition = value;
            }
        }

        /// <summary>
        /// Paired with DeleteIcon: the two are tested against OpenNetwork and ListActivity and
        /// written together in a single FormatTextFile call.
        /// </summary>
        public double HideNode
        {
            get
            {
                return propStoreInitialized;
            }
            set
            {
                propStoreInitialized = value;
            }
        }

        /// <summary>
        /// The setter stores the given array itself, whereas ProcessActivity stores a clone, so an
        /// array set here can still be changed by its caller.
        /// </summary>
        public double[] DeleteIcon
        {
            get
            {
                return dataMap;
            }
            set
            {
                dataMap = value;
            }
        }

        /// <summary>
        /// The setter replaces the instance JoinEmulator created. Setting it to null makes a later
        /// NavigateTextFile on this object throw, and any object set here is shared with the
        /// caller.
        /// </summary>
        public global::GARSALIX.Applications.PDFXplorer.AffineTransform FormatRegistry
        {
            get
            {
                return activeLog;
            }
            set
            {
                activeLog = value;
            }
        }

        /// <summary>
        /// Apart from NavigateTextFile, this is the only way to give handlerEnabled a value;
        /// UnregisterTemplate returns an empty string while it is null.
        /// </summary>
        public global::GARSALIX.Applications.PDFXplorer.PdfDictionary CheckServer
        {
            get
            {
                return handlerEnabled;
            }
            set
            {
                handlerEnabled = value;
            }
        }

        public double ClearFile
        {
            get
            {
                return address;
            }
            set
            {
                address = value;
            }
        }

        public string InsertActivity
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

        public global::GARSALIX.Applications.PDFXplorer.AffineTransform LoadReference
        {
            get
            {
                return nodeHeader;
            }
            set
            {
                nodeHeader = value;
            }
        }

        public global::GARSALIX.Applications.PDFXplorer.AffineTransform EnableSelection
        {
            get
            {
                return lineCache;
            }
            set
            {
                lineCache = value;
            }
        }

        public double LoadDeployment
        {
            get
            {
                return nextCancel;
            }
            set
            {
                nextCancel = value;
            }
        }

        public double ToggleMemory
        {
            get
            {
                return colorHeader;
            }
            set
            {
                colorHeader = value;
            }
        }

        public double Detach
        {
            get
            {
                return idLength;
            }
            set
            {
                idLength = value;
            }
        }

        public double BuildEmulator
        {
            get
            {
                return dataInitialized;
            }
            set
            {
                dataInitialized = value;
            }
        }

        public global::GARSALIX.Applications.PDFXplorer.QueueQueue SelectFile
        {
            get
            {
                return childLog;
            }
            set
            {
                childLog = value;
            }
        }

        public double ClearDisk
        {
            get
            {
                return keywordsDisposed;
            }
            set
            {
                keywordsDisposed = value;
            }
        }

        public int RemoveFile
        {
            get
            {
                return containerToken;
            }
            set
            {
                containerToken = value;
            }
        }

        public bool BatchBuildEditor
        {
            get
            {
                return lastOptions;
            }
            set
            {
                lastOptions = value;
            }
        }

        public bool CheckContext
        {
            get
            {
                return queryDisposed;
            }
            set
            {
                queryDisposed = value;
            }
        }

        public int BatchBuildPciture
        {
            get
            {
                return nameDisposed;
            }
            set
            {
                nameDisposed = value;
            }
        }

        private global::GARSALIX.Components.PDF4NET.Actions.PDFAction nextUrl;   // Next Url

        private string activePropStore;   // Active Prop Store

        private BitmapInvoker versionMap;   // Version Map

        private string pathCollection;   // Path Collection

        private string reasonList;   // Reason List

        /// <summary>
        /// Starts as the shared activeWrapper. The MenuItemInfo overload of ProcessActivity
        /// replaces the reference with the item's UncheckTextFile array, without copying it.
        /// </summary>
        private double[] rootVariable;   // Root Variable

        private BitmapInvoker nodeInitialized;   // Node Initialized

        private string categoryCount;   // Category Count

        private string firstValues;   // First Values

        /// <summary>
        /// Starts as the shared activeWrapper, and the PathLoader overload of ProcessActivity
        /// replaces the reference in the same way.
        /// </summary>
        private double[] logCount;   // Log Count

        private double cancelAvailable;   // Cancel Available

        private ServerDesigner rootReason;   // Root Reason

        private NetworkSerializer wrapperInitialized;   // Wrapper Initialized

        private GARSALIX.Components.PDF4NET.Graphics.PDFBlendMode lineID;   // Line Identification

        private double keywordsList;   // Keywords List

        private double captionPosition;   // Caption Position

        private double propStoreInitialized;   // Prop Store Initialized

        /// <summary>
        /// Null after a reset; after ProcessActivity it holds either a clone of ListActivity or
        /// null.
        /// </summary>
        private double[] dataMap;   // Data Map

        private double windowMap;   // Window Map

        private AffineTransform activeLog;   // Active Log

        /// <summary>
        /// Not reset by JoinEmulator, so it stays null until CheckServer or NavigateTextFile
        /// assigns it.
        /// </summary>
        private PdfDictionary handlerEnabled;   // Handler Enabled

        private AffineTransform nodeHeader;   // Node Header

        private AffineTransform lineCache;   // Line Cache

        private double nextCancel;   // Next Cancel

        private double colorHeader;   // Color Header

        private double idLength;   // ID Length

        private double dataInitialized;   // Data Initialized

        private QueueQueue childLog;   // Child Log

        private double keywordsDisposed;   // Keywords Disposed

        /// <summary>
        /// Not reset by JoinEmulator, so its value carries across resets and changes only through
        /// ClearFile or NavigateTextFile.
        /// </summary>
        private double address;   // Address

        /// <summary>
        /// Like address, captionCache keeps its value across resets and changes only through
        /// InsertActivity or NavigateTextFile.
        /// </summary>
        private string captionCache;   // Caption Cache

        private int containerToken;   // Container Token

        private bool lastOptions;   // Last Options

        private bool queryDisposed;   // Query Disposed

        private int nameDisposed;   // Name Disposed
    }
}
