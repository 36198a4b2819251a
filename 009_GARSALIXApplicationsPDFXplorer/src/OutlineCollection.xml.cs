/*
 * Builds an OutlineCollection from a MethodStack dictionary. OrderClient reads a few keyed entries
 * and turns each into one of the settable properties; the properties themselves are plain storage.
 * A BookmarkStack under ActivitySite.nameInstance is required, and without it the whole result is
 * null. The ToolbarResolver built from that entry supplies the ServerEventArgs whose AllocateStub
 * can decide how long the fallback numeric array is. OrderClient does not fill BuildLine or
 * ResolveToolbar, so they keep their defaults.
 */
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.IOHelpers;

namespace GARSALIX.Applications.PDFXplorer
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class OutlineCollection
    {
       
        private ToolbarResolver wrapperSet;
        private ServerEventArgs colorInitialized;
        private bool childCaption;
        private double[] idInstance;
        private PartitionSettings[] currentCategory;
        private ComponentFactory[] containerHandle;
        private object outputInitialized;
        private int[] rootName;
        private OutlineStack managerID;

        /// <summary>
        /// Constructor
        /// </summary>
        public OutlineCollection()
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public ToolbarResolver AddPage
        {
            get { return wrapperSet; }
            set { wrapperSet = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public ServerEventArgs DisableVector
        {
            get { return colorInitialized; }
            set { colorInitialized = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool FindStore
        {
            get { return childCaption; }
            set { childCaption = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public double[] DetachEmulator
        {
            get { return idInstance; }
            set { idInstance = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public PartitionSettings[] AttachControl
        {
            get { return currentCategory; }
            set { currentCategory = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public ComponentFactory[] DisposeControl
        {
            get { return containerHandle; }
            set { containerHandle = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public object ResolveToolbar
        {
            get { return outputInitialized; }
            set { outputInitialized = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public int[] BuildLine
        {
            get { return rootName; }
            set { rootName = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public OutlineStack LoadDrive
        {
            get { return managerID; }
            set { managerID = value; }
        }


        /// <summary>
        /// Returns null rather than a partial object when the required entry is absent.
        /// colorInitialized sets the length of both per-slot arrays, whose elements start out null,
        /// and a negative count makes the array creation throw OverflowException.
        /// </summary>
        internal static OutlineCollection OrderClient(MethodStack wrapperSet, int colorInitialized)
        {
            OutlineCollection ocr = null;
            
            BookmarkStack pr = wrapperSet[ActivitySite.nameInstance] as BookmarkStack;
            if (pr != null)
            {
                ocr = new OutlineCollection();

                ocr.AttachControl = new PartitionSettings[colorInitialized];
                ocr.DisposeControl = new ComponentFactory[colorInitialized];

                // The wrapper must be built before DisableVector is read, because the
                // ServerEventArgs comes from its EnableMemory. Any other value type there leaves
                // DisableVector null.
                ocr.AddPage = new ToolbarResolver(pr);

                ServerEventArgs tsam = ocr.AddPage.EnableMemory as ServerEventArgs;
                ocr.DisableVector = tsam;

                // The ComponentManager is the default editor. It is used only in the fallback
                // below that sizes DetachEmulator.
                DatabaseEditor tmod = new ComponentManager();
       
                // When tsam is present, its AllocateStub replaces the default only if it is
                // non-null. When tsam is null, the choice rests on
                // FileStream.ProcessOutline(78318) being non-zero.
                if ((tsam == null ? FileStream.ProcessOutline(78318) : tsam.AllocateStub != null ? 1 : 0) != 0)
                {
                    tmod = tsam.AllocateStub;
                }

                // An AspectFactory entry is converted to numbers directly. Otherwise
                // DetachEmulator becomes a zero-filled array of tmod.FormatConfig elements, so an
                // editor with FormatConfig 3 yields {0, 0, 0}.
                AspectFactory t2 = wrapperSet[ActivitySite.namesInitialized] as AspectFactory;
                if (t2 != null)
                {
                    ocr.DetachEmulator = OutlineConverter.FindCondition(t2);
                }
                else
                {
                    ocr.DetachEmulator = new double[tmod.FormatConfig];
                }
                           
                // FindStore is true only when the value ClearProject returns for previousOutput,
                // with an empty string as its second argument, equals
                // DeploymentProvider.FindCondition(345381).
                ocr.FindStore = wrapperSet.ClearProject(ActivitySite.previousOutput, "") == DeploymentProvider.FindCondition(345381);
                
                MethodStack ot5 = wrapperSet[ActivitySite.firstPropStore] as MethodStack;
                if (ot5 != null)
                {
                    // Writing the field directly is the same as setting LoadDrive. When the nested
                    // entry is missing or is not a MethodStack, LoadDrive stays null.
                    ocr.managerID = OutlineStack.ResolveToolbar(ot5);
                }
            }
            return ocr;
        }
    }
}
