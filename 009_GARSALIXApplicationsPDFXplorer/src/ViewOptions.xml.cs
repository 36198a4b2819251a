/*
 * Holds settings read from a MethodStack dictionary. SortToolbar creates the object, the
 * constructor fills defaults, and each keyed entry that is present overwrites one of them. The
 * editor in LoadDrive and the OutlineStack array in ClearPage are later used by CheckMenuItem to
 * turn an input array into output values. That uses one outline per output component, or a single
 * outline for all of them. The properties are plain storage with no checks.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.IOHelpers;

namespace GARSALIX.Applications.PDFXplorer
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class ViewOptions
    {
        private MethodStack wrapperSet;
        private int colorInitialized;

        internal const int childCaption = 32;
        private double[] idInstance;
        private DatabaseEditor currentCategory;
        private TextFileLayout containerHandle;
        private TextFileLayout outputInitialized;

        private bool rootName;
        private double[] managerID;
        private bool propStoreCount;
        private double[][] syncObjectEnabled;
        private bool[] activeCancel;
        private List<double> outputHandle;
        private OutlineStack[] captionToken;

        /// <summary>
        /// Every array is sized here and BuildLine is filled through FileStream.GenerateLine, so
        /// defaults exist when the dictionary lacks the matching keys. ClearPage is the exception
        /// and stays null until SortToolbar sets it.
        /// </summary>
        internal ViewOptions(MethodStack wrapperSet)
        {
            this.wrapperSet = wrapperSet;
            this.idInstance =  new double[FileStream.ProcessOutline(78245)];
            FileStream.GenerateLine(this.idInstance, 78249);
            rootName = FileStream.ProcessOutline(78282) != 0;
            managerID = new double[FileStream.ProcessOutline(78286)];
            propStoreCount = FileStream.ProcessOutline(78290) != 0;
            // Each row of the jagged array is allocated here, so later code can write into a row
            // without creating it first.
            syncObjectEnabled = new double[FileStream.ProcessOutline(78294)][];
            for (int i = FileStream.ProcessOutline(78298); i < syncObjectEnabled.Length; i += FileStream.ProcessOutline(78306))
            {
                syncObjectEnabled[i] = new double[FileStream.ProcessOutline(78302)];
            }
            activeCancel = new bool[FileStream.ProcessOutline(78310)];
            colorInitialized = FileStream.ProcessOutline(78314);
            outputHandle = new List<double>();
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public MethodStack DisposeControl
        {
            get { return wrapperSet; }
            set { wrapperSet = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public int ResolveToolbar
        {
            get { return colorInitialized; }
            set { colorInitialized = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public double[] BuildLine
        {
            get { return idInstance; }
            set { idInstance = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public DatabaseEditor LoadDrive
        {
            get { return currentCategory; }
            set { currentCategory = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public TextFileLayout OrderClient
        {
            get { return containerHandle; }
            set { containerHandle = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public TextFileLayout UpdateAction
        {
            get { return outputInitialized; }
            set { outputInitialized = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool FormatConfig
        {
            get { return rootName; }
            set { rootName = value; }
        }

        public double[] GenerateDialog
        {
            get { return managerID; }
            set { managerID = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool SaveClient
        {
            get { return propStoreCount; }
            set { propStoreCount = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public double[][] EnableCommand
        {
            get { return syncObjectEnabled; }
            set { syncObjectEnabled = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool[] NavigateOptions
        {
            get { return activeCancel; }
            set { activeCancel = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public List<double> EditDockingPane
        {
            get { return outputHandle; }
            set { outputHandle = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public OutlineStack[] ClearPage
        {
            get { return captionToken; }
            set { captionToken = value; }
        }


        /// <summary>
        /// Returns null when the ActivitySite.uriDisposed entry is missing, or when the outline
        /// count fails the check below. colorInitialized is passed on to
        /// DatabaseEditor.ToggleCommand.
        /// </summary>
        internal static ViewOptions SortToolbar(MethodStack wrapperSet, int colorInitialized)
        {
            List<OutlineStack> outlineSet = new List<OutlineStack>();

            ViewOptions gt = new ViewOptions(wrapperSet);

            int ot2 = (int)wrapperSet.SearchAssistant(ActivitySite.nextPath, FileStream.AllocateMenu(78165));

            if (wrapperSet[ActivitySite.uriDisposed] == null)
                return null;

            gt.LoadDrive = DatabaseEditor.ToggleCommand(wrapperSet[ActivitySite.uriDisposed], colorInitialized);

            // FormatConfig and GenerateDialog change only when the ActivitySite.pathHeader entry
            // is an AspectFactory; otherwise they keep their constructor values.
            AspectFactory ot3 = wrapperSet[ActivitySite.pathHeader] as AspectFactory;
            
            if (ot3 != null)
            {
                gt.FormatConfig = FileStream.ProcessOutline(78173) != 0;
                gt.GenerateDialog = OutlineConverter.FindCondition(ot3);
            }

            AspectFactory ot4 = wrapperSet[ActivitySite.logAvailable] as AspectFactory;
            if (ot4 != null)
            {
                gt.BuildLine = OutlineConverter.FindCondition(ot4);
            }
            
            // The outline entry may be a single MethodStack, giving one OutlineStack, or an
            // AspectFactory giving one per element. With neither, ClearPage becomes an empty
            // array.
            MethodStack ot5 = wrapperSet[ActivitySite.querySet]  as MethodStack;
            if (ot5 != null)
            {
                OutlineStack otnew = OutlineStack.ResolveToolbar(ot5);

                outlineSet.Add(otnew);
            }
            else
            {
                AspectFactory outlines = wrapperSet[ActivitySite.querySet] as AspectFactory;
                if (outlines != null)
                {
                    // Whether the element count GeneratePlugin equals the editor's FormatConfig
                    // becomes 1 or 0. If that result matches FileStream.ProcessOutline(78177),
                    // parsing ends with null.
                    if ((outlines.GeneratePlugin == gt.LoadDrive.FormatConfig ? 1 : 0) == FileStream.ProcessOutline(78177))
                        return null;

                    for(int k = FileStream.ProcessOutline(78181); k < outlines.GeneratePlugin; k += FileStream.ProcessOutline(78185))
                    {
                        // Each element is cast with as, so an element that is not a MethodStack
                        // reaches ResolveToolbar as null.
                        MethodStack gr2 = outlines[k] as MethodStack;

                        OutlineStack ot2New = OutlineStack.ResolveToolbar(gr2);

                        outlineSet.Add(ot2New);
                    }
                }
            }
            gt.ClearPage = outlineSet.ToArray();

            // The two flags start from fixed values. They are replaced by the AspectFactory's
            // OrderAssembly results only under the condition below, and then stored in
            // NavigateOptions at fixed slots.
            gt.SaveClient = FileStream.ProcessOutline(78189) != 0;
            bool firstFlag, secondFlag;
            firstFlag = FileStream.ProcessOutline(78193) != 0;
            secondFlag = FileStream.ProcessOutline(78197) != 0;
            AspectFactory ot6 = wrapperSet[ActivitySite.activeKeywords] as AspectFactory;
            if ((ot6 == null ? FileStream.ProcessOutline(78205) : ot6.GeneratePlugin == FileStream.ProcessOutline(78201) ? 1 : 0) != 0)
            {
                firstFlag = ot6.OrderAssembly(FileStream.ProcessOutline(78209));
                secondFlag = ot6.OrderAssembly(FileStream.ProcessOutline(78213));
            }

            gt.NavigateOptions[FileStream.ProcessOutline(78217)] = firstFlag;
            gt.NavigateOptions[FileStream.ProcessOutline(78221)] = secondFlag;
            return gt;
        }


        /// <summary>
        /// Needs ClearPage to be set, as SortToolbar does; a null array makes the Length check
        /// throw NullReferenceException.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public double[] CheckMenuItem(double[] wrapperSet)
        {
            double[] goal;
            // With the single-outline count, that outline's full result is returned as is.
            // Otherwise the output has LoadDrive.FormatConfig components, and component i takes
            // one fixed element from outline i's result. captionToken must therefore cover every
            // index the loop visits, or an IndexOutOfRangeException results.
            if (captionToken.Length == FileStream.ProcessOutline(78225))
            {
                goal = captionToken[FileStream.ProcessOutline(78229)].GenerateLine(wrapperSet);
            }
            else
            {
                goal = new double[currentCategory.FormatConfig];
                for (int i = FileStream.ProcessOutline(78233); i < goal.Length; i += FileStream.ProcessOutline(78241))
                {
                    double[] point = captionToken[i].GenerateLine(wrapperSet);

                    goal[i] = point[FileStream.ProcessOutline(78237)];
                }
            }

            return goal;
        }
    }
}
