/*
 * Defines objects that are read from and written to PDF dictionaries.
 * MenuItemAttribute.ToggleDialog inspects nextFilter and syncObjectAvailable in a parsed
 * dictionary and returns an ActivatorScope, a MenuLoader or a PluginHelper, or null when no case
 * matches. MemorySite and PluginHelper expose their backing dictionary through the RebuildToolbar
 * override and turn most property sets into dictionary writes. PathLoader guards a
 * MethodSerializer slot. ActionAttribute maps booleans, numbers and a blend mode onto the entries
 * of a single ReferenceManager.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Base for the objects that ToggleDialog can return. Subclasses override RebuildToolbar to
    /// hand out the dictionary they write to.
    /// </summary>
    abstract public class MenuItemAttribute
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        protected MenuItemAttribute()
        {
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        virtual internal ReferenceManager RebuildToolbar
        {
            get
            {
                // Returns null here; MemorySite and PluginHelper override this to return their own
                // dictionaries.
                return null;
            }
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="objectMetadata"></param>
        static internal MenuItemAttribute ToggleDialog(PdfDictionary objectMetadata)
        {
            MenuItemAttribute memoryRwob = null;
            // Only two chapterSortable values are handled. Any other value, or an
            // aspectInformation that matches neither branch, leaves memoryRwob null, so callers
            // can receive null.
            int chapterSortable = objectMetadata.ToggleMemory(AspectSettings.nextFilter, QueueHelper.SearchFile(1430094));
            if (chapterSortable == QueueHelper.SearchFile(1430098))
            {
                // The cast uses as, so a PdfDictionary that is not a ViewEditor hands null to the
                // RegistryType constructor.
                RegistryType codecContext = new RegistryType(objectMetadata as ViewEditor);
                int aspectInformation = objectMetadata.ToggleMemory(AspectSettings.syncObjectAvailable, QueueHelper.SearchFile(1430106));
                if (aspectInformation == QueueHelper.SearchFile(1430110))
                {
                    // The constructor builds its own RegistryType, but the next line replaces it
                    // with codecContext. The entries the constructor wrote, syncObjectAvailable
                    // included, therefore stay in the replaced RegistryType and do not appear in
                    // codecContext.
                    memoryRwob = new ActivatorScope(QueueHelper.ToggleAssistant(1430118), QueueHelper.ToggleAssistant(1430126));
                    ((ActivatorScope)memoryRwob).DeleteDomain = codecContext;
                }
                else if (aspectInformation == QueueHelper.SearchFile(1430114))
                {
                    // Follows the same pattern as the ActivatorScope branch; the two branches are
                    // told apart only by the aspectInformation number.
                    memoryRwob = new MenuLoader(QueueHelper.ToggleAssistant(1430134), QueueHelper.ToggleAssistant(1430142));
                    ((MenuLoader)memoryRwob).DeleteDomain = codecContext;
                }
            }
            else if (chapterSortable == QueueHelper.SearchFile(1430102))
            {
                // If lineDisposed is missing or is not a PdfDictionary, the result is null, not
                // an empty PluginHelper.
                PdfDictionary mouseItem = objectMetadata[AspectSettings.lineDisposed] as PdfDictionary;
                if (mouseItem != null)
                {
                    // SortEmulator turns the nested dictionary into a StreamCollection. The
                    // PluginHelper constructor then writes it back under lineDisposed through its
                    // ToggleAssistant setter.
                    StreamCollection surfaceContext = StreamCollection.SortEmulator(mouseItem);
                    memoryRwob = new PluginHelper(surfaceContext);
                }
            }

            return memoryRwob;
        }
    }

    /// <summary>
    /// Keeps its own ReferenceManager in windowMin and a StreamCollection in windowMax, whose
    /// JoinStub value is mirrored under lineDisposed.
    /// </summary>
    public class PluginHelper : MenuItemAttribute
    {
        private ReferenceManager windowMin;
        private StreamCollection windowMax;

        /// <summary>
        /// Starts a fresh dictionary with only the dataCount and nextFilter entries.
        /// </summary>
        public PluginHelper()
        {
            windowMin = new ReferenceManager();
            windowMin[AspectSettings.dataCount] = AspectSettings.addressEnabled;
            windowMin[AspectSettings.nextFilter] = new PdfNumber(QueueHelper.ToggleAssistant(1430178));
        }


        public PluginHelper(StreamCollection windowMin)
            : this()
        {
            // this() runs first, so windowMin already exists when the setter writes lineDisposed
            // into it.
            ToggleAssistant = windowMin;
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        internal override ReferenceManager RebuildToolbar
        {
            get
            {
                return windowMin;
            }
        }

        public StreamCollection ToggleAssistant
        {
            get
            {
                return windowMax;
            }

            set
            {
                // The field and the lineDisposed entry are written together. A null value writes
                // null under that key, and the getter then returns null.
                windowMax = value;
                if (windowMax != null)
                {
                    windowMin[AspectSettings.lineDisposed] = windowMax.JoinStub;
                }
                else
                {
                    windowMin[AspectSettings.lineDisposed] = null;
                }
            }
        }

        /// <summary>
        /// Each get builds a new AffineTransform from the stored array. Changing the result does not
        /// touch the dictionary until it is assigned back.
        /// </summary>
        public AffineTransform BuildFile
        {
            get
            {
                AffineTransform partitionScope = null;
                // A lineList entry that is missing or is not a PdfArray makes this getter return
                // null.
                PdfArray renderRepository = windowMin[AspectSettings.lineList] as PdfArray;
                if (renderRepository != null)
                {
                    double[] buses = renderRepository.IncreaseDomain();
                    partitionScope = new AffineTransform(buses);
                }
                return partitionScope;
            }

            // Assigning null removes lineList. Otherwise six values are packed in a fixed order,
            // which must match what AffineTransform(double[]) expects when reading them back.
            set
            {
                PdfArray renderRepository = null;
                if (value != null)
                {
                    double[] buses = new double[QueueHelper.SearchFile(1430150)];
                    buses[QueueHelper.SearchFile(1430154)] = value.A;
                    buses[QueueHelper.SearchFile(1430158)] = value.B;
                    buses[QueueHelper.SearchFile(1430162)] = value.C;
                    buses[QueueHelper.SearchFile(1430166)] = value.D;
                    buses[QueueHelper.SearchFile(1430170)] = value.E;
                    buses[QueueHelper.SearchFile(1430174)] = value.F;
                    renderRepository = new PdfArray(buses);
                }
                windowMin[AspectSettings.lineList] = renderRepository;
            }
        }
    }

    /// <summary>
    /// Shared base for ActivatorScope and MenuLoader. Every property reads or writes through
    /// pageContext, which DeleteDomain can replace.
    /// </summary>
    abstract public class MemorySite : MenuItemAttribute
    {
        /// <summary>
        /// Internal use only.
        /// </summary>
        protected RegistryType pageContext;

        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="fromLeft">Internal use only.</param>
        /// <param name="fromTop">Internal use only.</param>
        public MemorySite(double fromLeft, double fromTop)
        {
            // parentPath and childMessage are filled from the same fromLeft and fromTop values
            // given to RegistryType, and logDisposed is written as null.
            pageContext = new RegistryType(fromLeft, fromTop);
            pageContext.GenerateView[AspectSettings.dataCount] = AspectSettings.addressEnabled;
            pageContext.GenerateView[AspectSettings.logDisposed] = null;
            pageContext.GenerateView[AspectSettings.nextFilter] = new PdfNumber(QueueHelper.ToggleAssistant(1430230));
            pageContext.GenerateView[AspectSettings.queryHeader] = new PdfNumber(QueueHelper.ToggleAssistant(1430238));
            pageContext.GenerateView[AspectSettings.parentPath] = new PdfNumber(fromLeft);
            pageContext.GenerateView[AspectSettings.childMessage] = new PdfNumber(fromTop);
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public RegistryType DeleteDomain
        {
            get
            {
                return pageContext;
            }

            // Replacing pageContext swaps the dictionary behind RebuildToolbar and behind every
            // other property. After a null assignment, any later use of those other properties
            // throws NullReferenceException.
            set
            {
                pageContext = value;
            }
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        internal override ReferenceManager RebuildToolbar
        {
            get
            {
                return pageContext.GenerateView;
            }
        }

        public DirectoryStream DeployEditor
        {
            get
            {
                return pageContext.InsertActivity;
            }
        }

        public double LoadOutline
        {
            get
            {
                return pageContext.ToggleMenu;
            }
        }

        public double ToggleBitmap
        {
            get
            {
                return pageContext.LoadConnection;
            }
        }

        public double IncreaseXmlFile
        {
            get
            {
                return pageContext.GenerateView.EnableSelection(LineManager.ExtractControl(412218), QueueHelper.ToggleAssistant(1430186));
            }

            set
            {
                pageContext.GenerateView[AspectSettings.parentPath] = new PdfNumber(value);
            }
        }

        public double OpenNetwork
        {
            get
            {
                return pageContext.GenerateView.EnableSelection(LineManager.ExtractControl(412231), QueueHelper.ToggleAssistant(1430194));
            }

            set
            {
                pageContext.GenerateView[AspectSettings.childMessage] = new PdfNumber(value);
            }
        }

        public AffineTransform BuildFile
        {
            get
            {
                // Works like PluginHelper.BuildFile but stores the values in pageContext's
                // dictionary, so replacing DeleteDomain changes what this returns.
                AffineTransform partitionScope = null;
                PdfArray renderRepository = pageContext.GenerateView[AspectSettings.lineList] as PdfArray;
                if (renderRepository != null)
                {
                    double[] buses = renderRepository.IncreaseDomain();
                    partitionScope = new AffineTransform(buses);
                }
                return partitionScope;
            }

            set
            {
                PdfArray renderRepository = null;
                if (value != null)
                {
                    double[] buses = new double[QueueHelper.SearchFile(1430202)];
                    buses[QueueHelper.SearchFile(1430206)] = value.A;
                    buses[QueueHelper.SearchFile(1430210)] = value.B;
                    buses[QueueHelper.SearchFile(1430214)] = value.C;
                    buses[QueueHelper.SearchFile(1430218)] = value.D;
                    buses[QueueHelper.SearchFile(1430222)] = value.E;
                    buses[QueueHelper.SearchFile(1430226)] = value.F;
                    renderRepository = new PdfArray(buses);
                }
                pageContext.GenerateView[AspectSettings.lineList] = renderRepository;
            }
        }
    }

    public class MenuLoader : MemorySite
    {
        public MenuLoader(double fromLeft, double fromTop)
            : base(fromLeft, fromTop)
        {
            // Differs from ActivatorScope only in the number written under syncObjectAvailable.
            DeleteDomain.GenerateView[AspectSettings.syncObjectAvailable] = new PdfNumber(QueueHelper.ToggleAssistant(1430246));
        }
    }

    /// <summary>
    /// Holds one MethodSerializer. The parameterless constructor supplies a ConditionContext built
    /// from three byte values.
    /// </summary>
    public class PathLoader
    {
        public PathLoader()
            : this(new ConditionContext((byte)QueueHelper.SearchFile(1430254), (byte)QueueHelper.SearchFile(1430258), (byte)QueueHelper.SearchFile(1430262)))
        {
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        protected MethodSerializer serializer = null;

        public PathLoader(MethodSerializer serializer)
        {
            // The constructor assigns through the virtual setter, so the DialogDictionary check
            // already applies at construction. A subclass override of SearchFile runs here before
            // the subclass constructor body does.
            SearchFile = serializer;
        }

        public virtual MethodSerializer SearchFile
        {
            get
            {
                return serializer;
            }
            set
            {
                // Only DialogDictionary instances are refused, with ArgumentException. Null passes
                // the as test and is stored.
                DialogDictionary dialogDictionary = value as DialogDictionary;
                if (dialogDictionary != null)
                {
                    throw new ArgumentException(LineManager.ExtractControl(412244));
                }
                serializer = value;
            }
        }
    }

    /// <summary>
    /// Wraps one ReferenceManager, and each property reads or writes a single entry of it.
    /// SearchFile returns that same object typed as PdfDictionary.
    /// </summary>
    public class ActionAttribute
    {
        private ReferenceManager navigationConfig;

        public ActionAttribute()
            : this(new ReferenceManager())
        {
            // The public constructor marks its new dictionary with dataCount set to addressSet.
            // The internal constructor stores the dictionary it is given as it is, without adding
            // that entry.
            navigationConfig[AspectSettings.dataCount] = AspectSettings.addressSet;
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="navigationConfig">A ReferenceManager object.</param>
        internal ActionAttribute(ReferenceManager navigationConfig)
        {
            this.navigationConfig = navigationConfig;
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        internal ReferenceManager ExtractControl
        {
            get
            {
                return navigationConfig;
            }
            set
            {
                // Replaces the whole dictionary, so every property afterwards works on the new
                // one.
                navigationConfig = value;
            }
        }

        public PdfDictionary SearchFile
        {
            get
            {
                return navigationConfig;
            }
        }

        public bool RebuildToolbar
        {
            get
            {
                // Getters look entries up by LineManager.ExtractControl keys, while setters write
                // under AspectSettings keys. The boolean and integer setters always write a new
                // value and never write null.
                return navigationConfig.SelectFile(LineManager.ExtractControl(341042), QueueHelper.SearchFile(1430266) != 0);
            }

            set
            {
                navigationConfig[AspectSettings.queryHandle] = new PdfBoolean(value);
            }
        }

        public bool ToggleDialog
        {
            get
            {
                return navigationConfig.SelectFile(LineManager.ExtractControl(412353), QueueHelper.SearchFile(1430270) != 0);
            }

            set
            {
                navigationConfig[AspectSettings.userDataCollection] = new PdfBoolean(value);
            }
        }

        public int ToggleAssistant
        {
            get
            {
                return navigationConfig.ToggleMemory(LineManager.ExtractControl(412360), QueueHelper.SearchFile(1430274));
            }

            set
            {
                navigationConfig[AspectSettings.nextTimer] = new PdfNumber((double)value);
            }
        }

        public GARSALIX.Components.PDF4NET.Graphics.PDFBlendMode BuildFile
        {
            get
            {
                // Starts from a default mode and compares the stored name with each known string
                // in turn, using case-sensitive ordinal string equality. A name that matches none
                // of them keeps the default.
                GARSALIX.Components.PDF4NET.Graphics.PDFBlendMode pDFBlendMode = (GARSALIX.Components.PDF4NET.Graphics.PDFBlendMode)QueueHelper.SearchFile(1430278);
                string text = navigationConfig.BuildEmulator(LineManager.ExtractControl(22173), LineManager.ExtractControl(3453));
                if (text == LineManager.ExtractControl(22180))
                {
                    pDFBlendMode = (GARSALIX.Components.PDF4NET.Graphics.PDFBlendMode)QueueHelper.SearchFile(1430282);
                }
                else if (text == LineManager.ExtractControl(412369))
                {
                    pDFBlendMode = (GARSALIX.Components.PDF4NET.Graphics.PDFBlendMode)QueueHelper.SearchFile(1430286);
                }
                else if (text == LineManager.ExtractControl(31137))
                {
                    pDFBlendMode = (GARSALIX.Components.PDF4NET.Graphics.PDFBlendMode)QueueHelper.SearchFile(1430290);
                }
                else if (text == LineManager.ExtractControl(412388))
                {
                    pDFBlendMode = (GARSALIX.Components.PDF4NET.Graphics.PDFBlendMode)QueueHelper.SearchFile(1430294);
                }
                else if (text == LineManager.ExtractControl(412405))
                {
                    pDFBlendMode = (GARSALIX.Components.PDF4NET.Graphics.PDFBlendMode)QueueHelper.SearchFile(1430298);
                }
                else if (text == LineManager.ExtractControl(412420))
                {
                    pDFBlendMode = (GARSALIX.Components.PDF4NET.Graphics.PDFBlendMode)QueueHelper.SearchFile(1430302);
                }
                else if (text == LineManager.ExtractControl(412437))
                {
                    pDFBlendMode = (GARSALIX.Components.PDF4NET.Graphics.PDFBlendMode)QueueHelper.SearchFile(1430306);
                }
                else if (text == LineManager.ExtractControl(412458))
                {
                    pDFBlendMode = (GARSALIX.Components.PDF4NET.Graphics.PDFBlendMode)QueueHelper.SearchFile(1430310);
                }
                else if (text == LineManager.ExtractControl(412481))
                {
                    pDFBlendMode = (GARSALIX.Components.PDF4NET.Graphics.PDFBlendMode)QueueHelper.SearchFile(1430314);
                }
                else if (text == LineManager.ExtractControl(412502))
                {
                    pDFBlendMode = (GARSALIX.Components.PDF4NET.Graphics.PDFBlendMode)QueueHelper.SearchFile(1430318);
                }
                else if (text == LineManager.ExtractControl(412523))
                {
                    pDFBlendMode = (GARSALIX.Components.PDF4NET.Graphics.PDFBlendMode)QueueHelper.SearchFile(1430322);
                }
                else if (text == LineManager.ExtractControl(412546))
                {
                    pDFBlendMode = (GARSALIX.Components.PDF4NET.Graphics.PDFBlendMode)QueueHelper.SearchFile(1430326);
                }
                else if (text == LineManager.ExtractControl(412567))
                {
                    pDFBlendMode = (GARSALIX.Components.PDF4NET.Graphics.PDFBlendMode)QueueHelper.SearchFile(1430330);
                }
                else if (text == LineManager.ExtractControl(20067))
                {
                    pDFBlendMode = (GARSALIX.Components.PDF4NET.Graphics.PDFBlendMode)QueueHelper.SearchFile(1430334);
                }
                else if (text == LineManager.ExtractControl(412576))
                {
                    pDFBlendMode = (GARSALIX.Components.PDF4NET.Graphics.PDFBlendMode)QueueHelper.SearchFile(1430338);
                }
                else if (text == LineManager.ExtractControl(350922))
                {
                    pDFBlendMode = (GARSALIX.Components.PDF4NET.Graphics.PDFBlendMode)QueueHelper.SearchFile(1430342);
                }

                return pDFBlendMode;
            }

            set
            {
                // One mode value writes null under parentLog. Any other value is stored as a
                // GroupEditor named by a prefix plus the enum's ToString, which gives digits for a
                // value the enum does not define.
                if ((int)value == QueueHelper.SearchFile(1430346))
                {
                    navigationConfig[AspectSettings.parentLog] = null;
                }
                else
                {
                    navigationConfig[AspectSettings.parentLog] = new GroupEditor(LineManager.ExtractControl(2002) + value.ToString());
                }
            }
        }

        public double DeleteDomain
        {
            get
            {
                return navigationConfig.EnableSelection(LineManager.ExtractControl(17371), QueueHelper.ToggleAssistant(1430350));
            }

            set
            {
                // A value exactly equal to one number (double ==) writes null under lineEnabled.
                // Any other value is checked against the lower bound first and then the upper
                // bound, replaced by the matching QueueHelper value when out of range, and stored
                // as a PdfNumber.
                if (value == QueueHelper.ToggleAssistant(1430358))
                {
                    navigationConfig[AspectSettings.lineEnabled] = null;
                }
                else
                {
                    if (value < QueueHelper.ToggleAssistant(1430366))
                    {
                        value = QueueHelper.ToggleAssistant(1430374);
                    }
                    if (value > QueueHelper.ToggleAssistant(1430382))
                    {
                        value = QueueHelper.ToggleAssistant(1430390);
                    }

                    navigationConfig[AspectSettings.lineEnabled] = new PdfNumber(value);
                }
            }
        }

        public double DeployEditor
        {
            get
            {
                return navigationConfig.EnableSelection(LineManager.ExtractControl(412589), QueueHelper.ToggleAssistant(1430398));
            }

            set
            {
                // Uses the same clear-or-clamp rules as DeleteDomain, applied to
                // optionsInitialized with its own QueueHelper values.
                if (value == QueueHelper.ToggleAssistant(1430406))
                {
                    navigationConfig[AspectSettings.optionsInitialized] = null;
                }
                else
                {
                    if (value < QueueHelper.ToggleAssistant(1430414))
                    {
                        value = QueueHelper.ToggleAssistant(1430422);
                    }
                    if (value > QueueHelper.ToggleAssistant(1430430))
                    {
                        value = QueueHelper.ToggleAssistant(1430438);
                    }

                    navigationConfig[AspectSettings.optionsInitialized] = new PdfNumber(value);
                }
            }
        }
    }
}
