/*
 * Holds a set of layout and display settings: two numeric values with matching offsets, several
 * boolean flags, some object references and a keyed dictionary, with defaults taken from
 * QueueHelper lookups in the constructor. The parameterless constructor passes looked-up numbers
 * to the two-argument constructor, which forwards to the three-argument one with a null
 * ActivatorFactory, so every constructor ends in the same body. Setting EnableWindow or SearchLine
 * also overwrites the matching offset, so set SelectResource or GenerateRegistry afterwards to
 * keep a separate offset. AllocateTemplate rejects some values with ArgumentOutOfRangeException,
 * and every AllocateNode assignment re-reads the loaded flag.
 */
using System.ComponentModel;
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    public class AssistantResolver
    {
        /// <summary>
        /// Created once in the constructor and exposed by SaveComponent, which has no setter, so
        /// callers change this same dictionary in place.
        /// </summary>
        private System.Collections.Generic.Dictionary<long, object> properties;
        /// <summary>
        /// No constructor sets this, so NavigateAssembly returns null until it is assigned.
        /// </summary>
        private PdfDictionary propertyValues;
        /// <summary>
        /// Set in the constructor and again on every AllocateNode assignment, and exposed read-only
        /// through UncheckTextFile.
        /// </summary>
        private bool documentIsLoaded;
        private int stackField;
        private double delField;
        private double widthField;
        /// <summary>
        /// Both offsets start equal to del and width and are overwritten whenever EnableWindow or
        /// SearchLine is set.
        /// </summary>
        private double offXField;
        private double offYField;
        private ActivatorFactory cursorIdField;
        private bool opacityField;
        private bool topField;
        /// <summary>
        /// No constructor sets this, so DeleteEditor returns null until it is assigned.
        /// </summary>
        private ViewManager managerField;
        private bool enabledOffXField;
        private bool enabledOffYField;
        private bool enabledWidthField;
        private bool enabledDelField;
        private bool captionField;
        private IconInvoker reasonList;
        private ActivityContext logCount;
        private int classVisibilityLevel;
        private BuilderSite allocationsField;
        /// <summary>
        /// Like managerField, this stays null until its setter runs.
        /// </summary>
        private IconCollection foldersField;
        /// <summary>
        /// Stays null until JoinEmulator is assigned.
        /// </summary>
        private AssistantEditor documentsField;
        /// <summary>
        /// Stays null until NavigateTextFile is assigned.
        /// </summary>
        private object deploymentsField;

        /// <summary>
        /// Both arguments come from QueueHelper.ToggleAssistant lookups, not literals.
        /// </summary>
        public AssistantResolver()
            : this(QueueHelper.ToggleAssistant(68265), QueueHelper.ToggleAssistant(68273)) 
        { 
        }
        public AssistantResolver(double del, double width)
            : this(del, width, null) { }

        public AssistantResolver(double del, double width, ActivatorFactory cursorId)
        {
            this.delField = del;
            this.widthField = width;
            // The offsets start as copies of the main values, so del 5 and width 8 give
            // SelectResource 5 and GenerateRegistry 8.
            this.offXField = del;
            this.offYField = width;
            this.cursorIdField = cursorId;
            this.stackField = QueueHelper.SearchFile(68281);
            this.documentIsLoaded = QueueHelper.SearchFile(68285) != 0;
            this.opacityField = QueueHelper.SearchFile(68289) != 0;
            this.topField = QueueHelper.SearchFile(68293) != 0;
            this.enabledOffXField = QueueHelper.SearchFile(68297) != 0;
            this.enabledOffYField = QueueHelper.SearchFile(68301) != 0;
            this.enabledWidthField = QueueHelper.SearchFile(68305) != 0;
            this.enabledDelField = QueueHelper.SearchFile(68309) != 0;
            this.captionField = QueueHelper.SearchFile(68313) != 0;
            this.reasonList = (IconInvoker)QueueHelper.SearchFile(68317);
            // Each instance gets its own empty dictionary; it is the only collection this
            // constructor creates, apart from the BuilderSite below.
            this.properties = new System.Collections.Generic.Dictionary<long, object>();
            this.classVisibilityLevel = QueueHelper.SearchFile(68321);
            // Assigned through the auto-property setter, in the same pass as the backing fields.
            this.IsViewerContext = QueueHelper.SearchFile(68325) != 0;
            this.logCount = (ActivityContext)QueueHelper.SearchFile(68329);
            // A new BuilderSite for each instance, which ReplaceFunction exposes with no setter.
            this.allocationsField = new GARSALIX.Applications.PDFXplorer.BuilderSite();
        }
        

        internal System.Collections.Generic.Dictionary<long, object> SaveComponent
        {
            get {
                return this.properties;
            }
        }

        internal PdfDictionary NavigateAssembly
        {
            get {
                return this.propertyValues;
            }
            set {
                this.propertyValues = value;
            }
        }

        internal bool UncheckTextFile
        {
            get {
                return this.documentIsLoaded;
            }
        }
        /// <summary>
        /// Every assignment, even of the current value, also re-reads the loaded flag from a
        /// lookup, so UncheckTextFile can change as a side effect.
        /// </summary>
        public int AllocateNode
        {
            get {
                return this.stackField;
            }
            set {
                this.stackField = value;
                this.documentIsLoaded = QueueHelper.SearchFile(68241) != 0;
            }
        }

        /// <summary>
        /// The setter also copies the value into the X offset, so setting 12 makes SelectResource
        /// 12 until SelectResource is set separately.
        /// </summary>
        public double EnableWindow
        {
            get {
                return this.delField;
            }
            set {
                this.delField = value;
                this.offXField = value;
            }
        }

        /// <summary>
        /// The setter also copies the value into the Y offset, so any earlier GenerateRegistry
        /// value is lost.
        /// </summary>
        public double SearchLine
        {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
                this.offYField = value;
            }
        }

        /// <summary>
        /// Keeps its own value only until EnableWindow is set again.
        /// </summary>
        public double SelectResource
        {
            get {
                return this.offXField;
            }
            set {
                this.offXField = value;
            }
        }

        public double GenerateRegistry
        {
            get {
                return this.offYField;
            }
            set {
                this.offYField = value;
            }
        }

        public ActivatorFactory DisconnectBitmap
        {
            get {
                return this.cursorIdField;
            }
            set {
                this.cursorIdField = value;
            }
        }

        public bool CheckDialog
        {
            get {
                return this.opacityField;
            }
            set {
                this.opacityField = value;
            }
        }

        public bool ExitDevice
        {
            get {
                return this.topField;
            }
            set {
                this.topField = value;
            }
        }

        public ViewManager DeleteEditor
        {
            get {
                return this.managerField;
            }
            set {
                this.managerField = value;
            }
        }

        public bool CopyProcess
        {
            get {
                return this.enabledOffXField;
            }
            set {
                this.enabledOffXField = value;
            }
        }

        public bool DisableAddin
        {
            get {
                return this.enabledOffYField;
            }
            set {
                this.enabledOffYField = value;
            }
        }

        public bool UncheckDevice
        {
            get {
                return this.enabledWidthField;
            }
            set {
                this.enabledWidthField = value;
            }
        }

        public bool ToggleMenu
        {
            get {
                return this.enabledDelField;
            }
            set {
                this.enabledDelField = value;
            }
        }

        public bool LoadConnection
        {
            get {
                return this.captionField;
            }
            set {
                this.captionField = value;
            }
        }

        public GARSALIX.Applications.PDFXplorer.IconInvoker OpenStream
        {
            get {
                return this.reasonList;
            }
            set {
                this.reasonList = value;
            }
        }

        public GARSALIX.Applications.PDFXplorer.ActivityContext GenerateView
        {
            get {
                return this.logCount;
            }
            set {
                this.logCount = value;
            }
        }

        /// <summary>
        /// Validates before storing: zero and two looked-up values get one looked-up verdict, and
        /// any other value is judged by whether it equals a third looked-up value.
        /// </summary>
        public int AllocateTemplate
        {
            get {
                return this.classVisibilityLevel;
            }
            set {
                bool invalid;
                if (value == 0 || value == QueueHelper.SearchFile(68245) || value == QueueHelper.SearchFile(68249))
                {
                    invalid = QueueHelper.SearchFile(68261) != 0;
                }
                else
                {
                    // Turns the equality test into 1 or 0 and compares it with a looked-up number,
                    // so whether a value is rejected depends on that number.
                    invalid = (value == QueueHelper.SearchFile(68253) ? 1 : 0) == QueueHelper.SearchFile(68257);
                }
                if (invalid)
                {
                    // The exception is thrown before the assignment, so a rejected value leaves
                    // the previous level in place.
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(349418));
                }
                this.classVisibilityLevel = value;
            }
        }

        /// <summary>
        /// Read-only, and returns the same BuilderSite that was created at construction.
        /// </summary>
        public GARSALIX.Applications.PDFXplorer.BuilderSite ReplaceFunction
        {
            get {
                return this.allocationsField;
            }
        }

        public GARSALIX.Applications.PDFXplorer.IconCollection AttachProcess
        {
            get {
                return this.foldersField;
            }
            set {
                this.foldersField = value;
            }
        }

        public GARSALIX.Applications.PDFXplorer.AssistantEditor JoinEmulator
        {
            get {
                return this.documentsField;
            }
            set {
                this.documentsField = value;
            }
        }
        /// <summary>
        /// A plain auto-property, set in the constructor and hidden from editor member lists.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsViewerContext { get; set; }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object NavigateTextFile
        {
            get {
                return this.deploymentsField;
            }
            set {
                this.deploymentsField = value;
            }
        }
    }
}
