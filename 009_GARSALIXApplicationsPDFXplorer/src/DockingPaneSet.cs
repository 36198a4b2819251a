/*
 * Wraps a PDF dictionary as one StreamCollection subtype that holds a VectorDictionary resolver
 * and two MethodSerializer values. It also exposes two number pairs, a clamped double array and
 * two booleans, all stored as entries of that dictionary. The public constructor builds everything
 * in a fixed order. The internal constructor rebuilds the resolver and both serializers from a
 * dictionary that StreamCollection.SortEmulator picked for this type. Setters write straight into
 * JoinStub, and ToggleAssistant commits the current FormatTextFile into the resolver and then
 * replaces it.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{

    public class DockingPaneSet : StreamCollection
    {

        /// <summary>
        /// The resolver behind BuildFile. It is set through BuildFile or rebuilt from the nodeMap
        /// entry, and it stays null when a loaded dictionary has no such entry, which makes
        /// ToggleAssistant do nothing.
        /// </summary>
        private VectorDictionary keywordsID;
        /// <summary>
        /// Serializer behind ToggleBitmap. Its UncheckTextFile feeds the resolver's DeployEditor,
        /// and loaded objects rebuild it from that resolver value through
        /// FormatTextFile.BatchBuildToolbar.
        /// </summary>
        private MethodSerializer windowAvailable;
        /// <summary>
        /// Serializer behind IncreaseXmlFile, paired with the resolver's LoadOutline in the same
        /// way.
        /// </summary>
        private MethodSerializer firstCategory;

        /// <summary>
        /// Builds a fresh object: it writes the type number that SortEmulator switches on, then a
        /// resolver, then both serializers, replacing the PaneContext the base constructor set.
        /// </summary>
        public DockingPaneSet()

        {JoinStub[AspectSettings.parentSyncObject] = new PdfNumber(QueueHelper.ToggleAssistant(1435330));

            DockingPaneResolver someTrail = new DockingPaneResolver();
            DockingPaneResolver getIndex = someTrail;
            double[] activity = new double[QueueHelper.SearchFile(1435338)]; activity[QueueHelper.SearchFile(1435342)] = QueueHelper.ToggleAssistant(1435346);
            getIndex.ListActivity = activity;
            someTrail.ToggleBitmap = QueueHelper.ToggleAssistant(1435354);
            // BuildFile has to be set before the two serializer properties below, because their
            // setters throw ArgumentException unless BuildFile already holds a
            // DockingPaneResolver.
            BuildFile = someTrail;
            // Each of these setters also replaces FormatTextFile with the serializer's
            // NavigateAssembly, so after these two lines the context comes from the
            // IncreaseXmlFile value.
            ToggleBitmap        = new ConditionContext((byte)QueueHelper.SearchFile(1435362), (byte)QueueHelper.SearchFile(1435366), (byte)QueueHelper.SearchFile(1435370));
            IncreaseXmlFile   = new ConditionContext((byte)QueueHelper.SearchFile(1435374), (byte)QueueHelper.SearchFile(1435378), (byte)QueueHelper.SearchFile(1435382));
            // Creates the numeric area that DeleteDomain and DeployEditor index into. The
            // DeployEditor setter has no null check on this area and depends on it being here.
            JoinStub[AspectSettings.dataEnabled] = new PdfArray(new double[QueueHelper.SearchFile(1435386)]);
        }

        /// <summary>
        /// Loading path reached from SortEmulator. The base constructor has already set
        /// FormatTextFile from the childPath entry if there is one. Fields here are filled directly
        /// rather than through setters, so the dictionary is not rewritten.
        /// </summary>
        internal DockingPaneSet(PdfDictionary keywordsID) :

            base(keywordsID)
        {
            PdfDictionary aSession = keywordsID[AspectSettings.nodeMap] as PdfDictionary;
            if (aSession != null) { this.keywordsID = VectorDictionary.ExitProject(aSession); }
            // Both serializers are recovered only when a context exists and the resolver is a
            // DockingPaneResolver; otherwise they stay null.
            if (FormatTextFile != null && this.keywordsID != null)
            {
                DockingPaneResolver withEvents = this.keywordsID as DockingPaneResolver;
                if (withEvents != null) { windowAvailable = FormatTextFile.BatchBuildToolbar(withEvents.DeployEditor); firstCategory = FormatTextFile.BatchBuildToolbar(withEvents.LoadOutline); }
            }
        }

        public VectorDictionary BuildFile
        {
            get{return keywordsID;}
            set
            {
                // Rejects null, then mirrors the resolver's IncreaseXmlFile into the nodeMap entry
                // so the field and the dictionary agree.
                if(value == null) {throw new System.ArgumentNullException(LineManager.ExtractControl(415632), LineManager.ExtractControl(415649));}
                keywordsID = value;
                JoinStub[AspectSettings.nodeMap] = keywordsID.IncreaseXmlFile;
            }
        }

        public PartitionCollection DeleteDomain
        {
            get
            {
                // Returns null when there is no dataEnabled area; otherwise it builds a pair from
                // two slots of the array that IncreaseDomain returns.
                PartitionCollection area=null;
                PdfArray cArea = JoinStub[AspectSettings.dataEnabled] as PdfArray;
                if (cArea != null){double[] ba=cArea.IncreaseDomain();area=new PartitionCollection(ba[QueueHelper.SearchFile(1435110)], ba[QueueHelper.SearchFile(1435114)]);}
                return area;
            }
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException(LineManager.ExtractControl(415698));
                }
                // The area is created here when it is missing, as after loading a tree without it.
                PdfArray cArea = JoinStub[AspectSettings.dataEnabled] as PdfArray;
                if (cArea == null) { cArea = new PdfArray(new double[QueueHelper.SearchFile(1435386)]); JoinStub[AspectSettings.dataEnabled] = cArea; }
                // The pair's SearchFile and RebuildToolbar go into two slots of the shared area;
                // the other slots keep their values.
                cArea[QueueHelper.SearchFile(1435118)] = new PdfNumber(value.SearchFile);cArea[QueueHelper.SearchFile(1435122)]=new PdfNumber(value.RebuildToolbar);
            }
        }

        public PartitionCollection DeployEditor
        {
            get
            {
                // Reads the same area as DeleteDomain, from its own pair of slots.
                PartitionCollection area=null;
                PdfArray cArea = JoinStub[AspectSettings.dataEnabled] as PdfArray;
                if (cArea != null){double[] ba=cArea.IncreaseDomain();area=new PartitionCollection(ba[QueueHelper.SearchFile(1435126)], ba[QueueHelper.SearchFile(1435130)]);}
                return area;
            }
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException(LineManager.ExtractControl(415751));
                }
                PdfArray cArea = JoinStub[AspectSettings.dataEnabled] as PdfArray;
                cArea[QueueHelper.SearchFile(1435134)] = new PdfNumber(value.SearchFile); cArea[QueueHelper.SearchFile(1435138)] = new PdfNumber(value.RebuildToolbar);
            }
        }

        public double[] LoadOutline
        {
            get
            {
                double[] data = null;
                PdfArray aData = JoinStub[AspectSettings.colorSet] as PdfArray;
                if (aData != null) { data = aData.IncreaseDomain(); }
                return data;
            }
            set
            {
                // A null value clears the colorSet entry. A non-null array first passes a length
                // test that throws ArgumentOutOfRangeException; then the four checks below clamp
                // slots against lower and upper bounds.
                if (value != null)
                {
                    if ((value.Length == QueueHelper.SearchFile(1435142) ? 1 : 0) == QueueHelper.SearchFile(1435146)) { throw new System.ArgumentOutOfRangeException(LineManager.ExtractControl(26093), LineManager.ExtractControl(415800)); }
                    // Out-of-range slots are overwritten in the caller's own array, so the caller
                    // sees the clamped values after the call.
                    if (value[QueueHelper.SearchFile(1435150)] < QueueHelper.ToggleAssistant(1435154)) { value[QueueHelper.SearchFile(1435162)] = QueueHelper.ToggleAssistant(1435166); }
                    if (value[QueueHelper.SearchFile(1435174)] > QueueHelper.ToggleAssistant(1435178)) { value[QueueHelper.SearchFile(1435186)] = QueueHelper.ToggleAssistant(1435190); }
                    if (value[QueueHelper.SearchFile(1435198)] < QueueHelper.ToggleAssistant(1435202)) { value[QueueHelper.SearchFile(1435210)] = QueueHelper.ToggleAssistant(1435214); }
                    if (value[QueueHelper.SearchFile(1435222)] > QueueHelper.ToggleAssistant(1435226)) { value[QueueHelper.SearchFile(1435234)] = QueueHelper.ToggleAssistant(1435238); }
                    JoinStub[AspectSettings.colorSet] = new PdfArray(value);
                }
                else
                {
                    JoinStub[AspectSettings.colorSet] = null;
                }
            }
        }

        public MethodSerializer ToggleBitmap
        {
            get{return windowAvailable;}
            set
            {
                if(value == null) {throw new System.ArgumentNullException(LineManager.ExtractControl(415869), LineManager.ExtractControl(415890));}
                // The field and FormatTextFile are updated before the resolver check, so if the
                // ArgumentException below is thrown, those two changes stay in place.
                windowAvailable = value;
                FormatTextFile = windowAvailable.NavigateAssembly;
                DockingPaneResolver someTrail = BuildFile as DockingPaneResolver;
                if (someTrail == null) { throw new System.ArgumentException(LineManager.ExtractControl(415943)); }
                // Hands the serializer's UncheckTextFile to the resolver, where the loading
                // constructor reads it back through DeployEditor.
                someTrail.DeployEditor = windowAvailable.UncheckTextFile;
            }
        }

        public MethodSerializer IncreaseXmlFile
        {
            get{return firstCategory;}
            set
            {
                if(value == null) {throw new System.ArgumentNullException(LineManager.ExtractControl(416121), LineManager.ExtractControl(416138));}
                firstCategory = value;
                FormatTextFile = firstCategory.NavigateAssembly;
                DockingPaneResolver someTrail = BuildFile as DockingPaneResolver;
                if (someTrail == null) { throw new System.ArgumentException(LineManager.ExtractControl(416187)); }
                // Counterpart of ToggleBitmap for the resolver's LoadOutline.
                someTrail.LoadOutline = firstCategory.UncheckTextFile;
            }
        }

        public bool OpenNetwork
        {
            get
            {
                // Starts from a fixed default, which is replaced only when the array exists,
                // passes the JoinTextFile test and holds a PdfBoolean in the chosen slot.
                bool open = QueueHelper.SearchFile(1435246) != 0;
                PdfArray mArea = JoinStub.InsertActivity(LineManager.ExtractControl(416361), null);
                if (mArea != null && (mArea.JoinTextFile < QueueHelper.SearchFile(1435250) ? 1 : 0) == QueueHelper.SearchFile(1435254)) { PdfBoolean aOpen = mArea[QueueHelper.SearchFile(1435262)] as PdfBoolean; if (aOpen != null) { open = aOpen.EditPage; } }
                return open;
            }
            // Creates the namesList array with two PdfBoolean entries when it is missing. It adds
            // one more entry through CheckDeployment when JoinTextFile equals a fixed value, and
            // then writes value into one slot.
            set { PdfArray cArea = JoinStub[AspectSettings.namesList] as PdfArray; if (cArea == null) { cArea = new PdfArray(); cArea.CheckDeployment(new PdfBoolean(QueueHelper.SearchFile(1435266) != 0)); cArea.CheckDeployment(new PdfBoolean(QueueHelper.SearchFile(1435270) != 0)); JoinStub[AspectSettings.namesList] = cArea; }; if (cArea.JoinTextFile == QueueHelper.SearchFile(1435274)) { cArea.CheckDeployment(new PdfBoolean(QueueHelper.SearchFile(1435278) != 0)); } if (cArea != null) { cArea[QueueHelper.SearchFile(1435282)] = new PdfBoolean(value); } }
        }

        public bool ListActivity
        {
            get
            {
                // Uses the same default-then-override scheme as OpenNetwork, reading the namesList
                // array that both boolean setters fill.
                bool mem = QueueHelper.SearchFile(1435286) != 0;
                PdfArray memArea = JoinStub[AspectSettings.namesList] as PdfArray;
                if (memArea != null && (memArea.JoinTextFile < QueueHelper.SearchFile(1435290) ? 1 : 0) == QueueHelper.SearchFile(1435294)) { PdfBoolean aMem = memArea[QueueHelper.SearchFile(1435302)] as PdfBoolean; if (aMem != null) { mem = aMem.EditPage; } }
                return mem;
            }
            set { PdfArray memArea = JoinStub[AspectSettings.namesList] as PdfArray; if (memArea == null) { memArea = new PdfArray(); memArea.CheckDeployment(new PdfBoolean(QueueHelper.SearchFile(1435306) != 0)); memArea.CheckDeployment(new PdfBoolean(QueueHelper.SearchFile(1435310) != 0)); JoinStub[AspectSettings.namesList] = memArea; }; if (memArea.JoinTextFile == QueueHelper.SearchFile(1435314)) { memArea.CheckDeployment(new PdfBoolean(QueueHelper.SearchFile(1435318) != 0)); } if (memArea != null) { memArea[QueueHelper.SearchFile(1435322)] = new PdfBoolean(value); } }
        }

        /// Used internally.

        internal override void ToggleAssistant()
        {
            // Only runs for one store state. It writes the current context into the resolver, then
            // resets FormatTextFile to a fresh GrayColorSpace.
            StoreStream sv;
            // A context and a resolver must both exist. A dictionary loaded without childPath or
            // nodeMap entries leaves one of them null, and then the call does nothing.
            if (FormatTextFile == null || keywordsID == null) return;
            StoreStream asv=FormatTextFile.ExitDevice;
            // FormatTextFile is replaced through its setter, so the new GrayColorSpace's
            // DisconnectBitmap is also written into the dictionary.
            sv = asv; if ((int)sv != QueueHelper.SearchFile(1435326)) return; keywordsID.DeleteDomain(FormatTextFile); FormatTextFile = new GrayColorSpace();
        }
    }
} //end of root namespace
