/*
 * An abstract base that wraps another AddinOptions (variableID) together with a ClientTree. Unless
 * a subclass overrides them, FormatProject, CleanXmlFile and FormatDeployment pass straight
 * through to the wrapped object. The constructor creates the SelectionSettings, stores both
 * references, and then sizes every per-index array by the wrapped object's SaveWindow count. The
 * static CopyAddin picks which subclass to build from the tree. RegisterPartition copies
 * dimensions between tables and then makes sure the target's buffer is large enough.
 */
using System;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal abstract class ResourceScope : Template
    {
        #region Constants and Fields

        protected internal static readonly string queryInitialized = Environment.NewLine;

        internal const char reasonHandle = '_';

        internal ResourceScope.SelectionSettings nextSession;

        internal ClientTree cancelSet;

        internal double[][] filterDisposed;

        internal int[][] activeCategory;

        internal int[] childCategory;

        internal ResourceTree[] logDisposed;

        internal OutlineLoader[] urlInstance;

        internal int[] managerEnabled;

        internal int firstPath;

        internal SolutionLoader nextQuery;

        internal int[] nextContainer;

        internal AddinOptions variableID;

        internal ClientTable[] handlerLength;

        internal double[][] addressEnabled;

        internal int[][] dataPosition;

        internal ResourceTree[] previousPropStore;

        internal OutlineLoader[] containerCollection;

        #endregion

        #region Properties

        /// <summary>
        /// Setter-only, so assigning to it only checks and prepares the given table. For
        /// ConnectAspect 3 it makes SortOutline an int[], and for 4 a double[], of at least
        /// handlerSet × categoryEnabled elements. For example, 64 × 32 needs 2048. A larger
        /// existing buffer is kept as it is.
        /// </summary>
        protected internal static ClientTable DeleteClient
        {
            set
            {
                switch (value.ConnectAspect)
                {
                    case 3:
                        // If SortOutline already holds an array of the other element type, the
                        // cast throws InvalidCastException.
                        if (value.SortOutline == null || ((int[])value.SortOutline).Length < value.handlerSet * value.categoryEnabled)
                        {
                            value.SortOutline = new int[value.handlerSet * value.categoryEnabled];
                        }
                        break;
                    case 4:
                        if (value.SortOutline == null || ((double[])value.SortOutline).Length < value.handlerSet * value.categoryEnabled)
                        {
                            value.SortOutline = new double[value.handlerSet * value.categoryEnabled];
                        }
                        break;
                    default:
                        {
                            // Any ConnectAspect other than 3 or 4 throws ArgumentException.
                            throw new ArgumentException(ConditionType.CloneToolbox(165528));
                        }
                }
            }
        }

        #endregion

        #region Constructors

        protected internal ResourceScope(AddinOptions userDataAvailable, ClientTree uriDisposed)
            : base(userDataAvailable)
        {
            // FindDialog reads both variableID and cancelSet, so it must run after these two
            // assignments.
            this.ConnectTreeNode();
            this.variableID = userDataAvailable;
            this.cancelSet = uriDisposed;
            this.FindDialog();
        }

        #endregion

        #region Methods

        internal static AddinOptions CopyAddin(AddinOptions userDataAvailable, ClientTree uriDisposed)
        {
            // SortOutline is unboxed as an int, so it must hold a boxed int here; a zero selects
            // StreamInvoker.
            if ((int)uriDisposed.SortOutline == 0)
            {
                return StreamInvoker.CopyAddin(userDataAvailable, uriDisposed);
            }
            DiskSet saveResource = uriDisposed.DeleteStore();
            // The first two DiskSet values both produce an AspectQueue.
            if (saveResource == DiskSet.userDataAvailable)
            {
                return AspectQueue.CopyAddin(userDataAvailable, uriDisposed);
            }
            if (saveResource == DiskSet.uriDisposed)
            {
                return AspectQueue.CopyAddin(userDataAvailable, uriDisposed);
            }
            if (saveResource == DiskSet.currentNode)
            {
                return ContextManager.CopyAddin(userDataAvailable, uriDisposed);
            }
            if (saveResource == DiskSet.dataHandle)
            {
                return PackageQueue.CopyAddin(userDataAvailable, uriDisposed);
            }
            else if (saveResource == DiskSet.handlerSet)
            {
                // This DiskSet value yields null, and the caller has to handle that.
                return null;
            }
            else
            {
                // Any DiskSet value not listed above throws.
                throw new Exception();
            }
        }

        internal override int FormatProject(int userDataAvailable)
        {
            return this.variableID.FormatProject(userDataAvailable);
        }

        internal override ClientTable CleanXmlFile(ClientTable userDataAvailable, int uriDisposed)
        {
            return this.variableID.CleanXmlFile(userDataAvailable, uriDisposed);
        }

        internal override ClientTable FormatDeployment(ClientTable userDataAvailable, int uriDisposed)
        {
            return this.variableID.FormatDeployment(userDataAvailable, uriDisposed);
        }

        protected internal static void RegisterPartition(ClientTable userDataAvailable, ClientTable uriDisposed)
        {
            // The target's position counter restarts at 0, and its handlerPosition is taken from
            // the source's handlerSet, not from the source's handlerPosition.
            userDataAvailable.syncObjectDisposed = 0;
            userDataAvailable.categoryEnabled = uriDisposed.categoryEnabled;
            userDataAvailable.handlerSet = uriDisposed.handlerSet;
            userDataAvailable.optionsCount = uriDisposed.optionsCount;
            userDataAvailable.categoryInstance = uriDisposed.categoryInstance;
            userDataAvailable.handlerPosition = uriDisposed.handlerSet;
            // The assignment runs the DeleteClient setter, which grows the target's buffer to fit
            // the copied dimensions.
            ResourceScope.DeleteClient = userDataAvailable;
        }

        private void ConnectTreeNode()
        {
            this.nextSession = new ResourceScope.SelectionSettings(this);
        }

        private void FindDialog()
        {
            this.nextQuery = this.cancelSet.currentNode;
            this.firstPath = this.variableID.SaveWindow;
            // Each of these arrays has one slot per index from 0 to firstPath − 1. A SaveWindow of
            // 0 leaves them empty and the loop does nothing.
            this.nextContainer = new int[this.firstPath];
            this.managerEnabled = new int[this.firstPath];
            this.childCategory = new int[this.firstPath];
            this.handlerLength = new ClientTable[this.firstPath];
            this.urlInstance = new OutlineLoader[this.firstPath];
            this.logDisposed = new ResourceTree[this.firstPath];
            this.containerCollection = new OutlineLoader[this.firstPath];
            this.previousPropStore = new ResourceTree[this.firstPath];
            this.activeCategory = new int[this.firstPath][];
            this.filterDisposed = new double[this.firstPath][];
            this.dataPosition = new int[this.firstPath][];
            this.addressEnabled = new double[this.firstPath][];
            this.activeCategory = new int[this.firstPath][];
            this.filterDisposed = new double[this.firstPath][];
            for (int i = 0; i < this.firstPath; i++)
            {
                // Subtraction binds tighter than shift, so this is 1 << (bits − 1): with 8 bits it
                // gives 128, while the line below gives 255.
                this.nextContainer[i] = 1 << this.variableID.TestLine(i) - 1;
                this.managerEnabled[i] = (1 << this.variableID.TestLine(i)) - 1;
                this.childCategory[i] = this.variableID.FormatProject(i);
                this.urlInstance[i] = new OutlineLoader();
                this.logDisposed[i] = new ResourceTree();
                this.containerCollection[i] = new OutlineLoader();
                // Each containerCollection and previousPropStore entry starts with the lastTimer
                // of its matching freshly created entry.
                this.containerCollection[i].lastTimer = this.urlInstance[i].lastTimer;
                this.previousPropStore[i] = new ResourceTree();
                this.previousPropStore[i].lastTimer = this.logDisposed[i].lastTimer;
            }
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// A snapshot of six integers copied from a ClientTable, tied to its owning ResourceScope.
        /// All six use -1 to mean unset. CloseMemory tests whether two snapshots hold the same
        /// values.
        /// </summary>
        protected internal sealed class SelectionSettings
        {
            #region Constants and Fields

            private ResourceScope userDataAvailable;

            private int uriDisposed = -1;

            private int currentNode = -1;

            private int dataHandle = -1;

            private int categoryEnabled = -1;

            private int handlerSet = -1;

            private int syncObjectDisposed = -1;

            #endregion

            #region Constructors

            internal SelectionSettings(ResourceScope userDataAvailable)
            {
                this.ClearDatabase(userDataAvailable);
                this.FreePackage();
            }

            internal SelectionSettings(ResourceScope userDataAvailable, ClientTable uriDisposed)
            {
                this.ClearDatabase(userDataAvailable);
                this.DisposeRegistry(uriDisposed);
            }

            #endregion

            #region Properties

            internal ResourceScope ExtractLine
            {
                get
                {
                    return this.userDataAvailable;
                }
            }

            #endregion

            #region Methods

            internal void DisposeRegistry(ClientTable userDataAvailable)
            {
                // The field names do not line up between the two classes: categoryEnabled goes
                // into uriDisposed, handlerSet into syncObjectDisposed, and so on.
                this.uriDisposed = userDataAvailable.categoryEnabled;
                this.syncObjectDisposed = userDataAvailable.handlerSet;
                this.categoryEnabled = userDataAvailable.optionsCount;
                this.handlerSet = userDataAvailable.categoryInstance;
                this.currentNode = userDataAvailable.syncObjectDisposed;
                this.dataHandle = userDataAvailable.handlerPosition;
            }

            internal void FreePackage()
            {
                // Sets all six values back to -1, the same state the single-argument constructor
                // leaves.
                this.uriDisposed = this.syncObjectDisposed = this.categoryEnabled = this.handlerSet = this.currentNode = this.dataHandle = -1;
            }

            internal bool CloseMemory(ResourceScope.SelectionSettings userDataAvailable)
            {
                // Only the six integers are compared, not the owning ResourceScope, so two reset
                // snapshots always compare equal.
                return this.uriDisposed == userDataAvailable.uriDisposed
                    && this.syncObjectDisposed == userDataAvailable.syncObjectDisposed
                    && this.categoryEnabled == userDataAvailable.categoryEnabled
                    && this.handlerSet == userDataAvailable.handlerSet
                    && this.currentNode == userDataAvailable.currentNode
                    && this.dataHandle == userDataAvailable.dataHandle;
            }

            private void ClearDatabase(ResourceScope userDataAvailable)
            {
                this.userDataAvailable = userDataAvailable;
            }

            #endregion
        }

        #endregion
    }
}
