/*
 * Wraps a PDF dictionary as the StreamCollection subtype that SortEmulator picks two above its
 * offset. Like DockingPaneSet, it holds a VectorDictionary resolver and two MethodSerializer
 * values tied to that resolver. Its shared dataEnabled area carries two number pairs and two
 * single values. The public constructor builds the resolver before the serializers, because the
 * serializer setters need it. The internal constructor rebuilds all three from a loaded dictionary
 * without rewriting it. ToggleAssistant commits the current FormatTextFile into the resolver and
 * then swaps in a fresh context.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{

    public class ViewLoader : StreamCollection
    {

        /// <summary>
        /// Resolver behind BuildFile. It is null when a loaded dictionary has no nodeMap entry, and
        /// ToggleAssistant then does nothing.
        /// </summary>
        private VectorDictionary keywordsID;
        /// <summary>
        /// Serializer behind ToggleBitmap; its UncheckTextFile feeds the resolver's DeployEditor.
        /// </summary>
        private MethodSerializer windowAvailable;
        /// <summary>
        /// Serializer behind IncreaseXmlFile; its UncheckTextFile feeds the resolver's LoadOutline.
        /// </summary>
        private MethodSerializer firstCategory;

        /// <summary>
        /// Writes the type number first, then builds a resolver, then both serializers, replacing
        /// the PaneContext the base constructor set.
        /// </summary>
        public ViewLoader()
        {JoinStub[AspectSettings.parentSyncObject] = new PdfNumber(QueueHelper.ToggleAssistant(1435894));
            DockingPaneResolver someTrail = new DockingPaneResolver();
            DockingPaneResolver getIndex = someTrail;
            double[] activity = new double[QueueHelper.SearchFile(1435902)]; activity[QueueHelper.SearchFile(1435906)] = QueueHelper.ToggleAssistant(1435910);
            getIndex.ListActivity = activity;
            someTrail.ToggleBitmap = QueueHelper.ToggleAssistant(1435918);
            // BuildFile must come before the two serializer assignments, because their setters
            // throw ArgumentException unless it already holds a DockingPaneResolver.
            BuildFile = someTrail;
            // Each serializer setter also resets FormatTextFile to the serializer's
            // NavigateAssembly, so after these two lines the context comes from the
            // IncreaseXmlFile value.
            ToggleBitmap        = new ConditionContext((byte)QueueHelper.SearchFile(1435926), (byte)QueueHelper.SearchFile(1435930), (byte)QueueHelper.SearchFile(1435934));
            IncreaseXmlFile   = new ConditionContext((byte)QueueHelper.SearchFile(1435938), (byte)QueueHelper.SearchFile(1435942), (byte)QueueHelper.SearchFile(1435946));
            // The shared numeric area read by ExitProject, CheckBookmark, ResolvePane and
            // OpenOutline. Each uses its own slots, and their setters, except ExitProject's, assume
            // this area exists.
            JoinStub[AspectSettings.dataEnabled] = new PdfArray(new double[QueueHelper.SearchFile(1435950)]);
        }

        /// <summary>
        /// Loading path reached from SortEmulator. FormatTextFile comes from the base constructor's
        /// childPath lookup. The serializer fields are filled directly, so nothing is written back
        /// to the dictionary.
        /// </summary>
        internal ViewLoader(PdfDictionary keywordsID) :

            base(keywordsID)
        {
            PdfDictionary aSession = keywordsID[AspectSettings.nodeMap] as PdfDictionary;
            if (aSession != null) { this.keywordsID = VectorDictionary.ExitProject(aSession); }
            // The serializers are recovered only when a context exists and the resolver is a
            // DockingPaneResolver; otherwise they remain null.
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
                // Rejects null and mirrors the resolver's IncreaseXmlFile into the nodeMap entry.
                if(value == null) {throw new System.ArgumentNullException(LineManager.ExtractControl(415632),LineManager.ExtractControl(415649));}
                keywordsID = value;
                JoinStub[AspectSettings.nodeMap] = keywordsID.IncreaseXmlFile;
            }
        }

        public PartitionCollection ExitProject
        {
            get
            {
                // Null when no dataEnabled area exists; otherwise it builds a pair from two slots
                // of the array that IncreaseDomain returns.
                PartitionCollection area=null;
                PdfArray cArea = JoinStub[AspectSettings.dataEnabled] as PdfArray;
                if (cArea != null){double[] ba=cArea.IncreaseDomain();area=new PartitionCollection(ba[QueueHelper.SearchFile(1435610)], ba[QueueHelper.SearchFile(1435614)]);}
                return area;
            }
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException(LineManager.ExtractControl(416514));
                }
                PdfArray cArea = JoinStub[AspectSettings.dataEnabled] as PdfArray;
                // The area is created here when it is missing, sized like the one the public
                // constructor makes.
                if (cArea == null) { cArea = new PdfArray(new double[QueueHelper.SearchFile(1435950)]); JoinStub[AspectSettings.dataEnabled] = cArea; }
                // SearchFile and RebuildToolbar of the pair fill two slots; the slots of the other
                // properties keep their values.
                cArea[QueueHelper.SearchFile(1435618)] = new PdfNumber(value.SearchFile);cArea[QueueHelper.SearchFile(1435622)]=new PdfNumber(value.RebuildToolbar);
            }
        }

        public double CheckBookmark
        {
            get
            {
                // Falls back to a fixed default when there is no area; otherwise one slot of the
                // area is returned.
                double visible = QueueHelper.ToggleAssistant(1435626);
                PdfArray cArea = JoinStub[AspectSettings.dataEnabled] as PdfArray;
                if (cArea != null) { double[] ba = cArea.IncreaseDomain(); visible = ba[QueueHelper.SearchFile(1435634)]; }
                return visible;
            }
            set
            {
                // Values below a floor are replaced by a fixed value before they are stored.
                if (value < QueueHelper.ToggleAssistant(1435638)) { value = QueueHelper.ToggleAssistant(1435646); }
                PdfArray cArea = JoinStub[AspectSettings.dataEnabled] as PdfArray;cArea[QueueHelper.SearchFile(1435654)] = new PdfNumber(value);
            }
        }

        public PartitionCollection ResolvePane
        {
            get
            {
                // Reads its own pair of slots from the area that ExitProject also uses.
                PartitionCollection area=null;
                PdfArray cArea = JoinStub[AspectSettings.dataEnabled] as PdfArray;
                if (cArea != null){double[] ba=cArea.IncreaseDomain();area=new PartitionCollection(ba[QueueHelper.SearchFile(1435658)], ba[QueueHelper.SearchFile(1435662)]);}
                return area;
            }
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException(LineManager.ExtractControl(416581));
                }
                PdfArray cArea = JoinStub[AspectSettings.dataEnabled] as PdfArray;
                // Writes SearchFile and RebuildToolbar into the two slots that the getter reads
                // back.
                cArea[QueueHelper.SearchFile(1435666)] = new PdfNumber(value.SearchFile); cArea[QueueHelper.SearchFile(1435670)] = new PdfNumber(value.RebuildToolbar);
            }
        }

        public double OpenOutline
        {
            get
            {
                // Same scheme as CheckBookmark, using another slot of the area.
                double restored = QueueHelper.ToggleAssistant(1435674);
                PdfArray cArea = JoinStub[AspectSettings.dataEnabled] as PdfArray;
                if (cArea != null) { double[] ba = cArea.IncreaseDomain(); restored = ba[QueueHelper.SearchFile(1435682)]; }
                return restored;
            }
            set
            {
                // Values below a floor are replaced by a fixed value before they are stored.
                if (value < QueueHelper.ToggleAssistant(1435686)) { value = QueueHelper.ToggleAssistant(1435694); }
                PdfArray cArea = JoinStub[AspectSettings.dataEnabled] as PdfArray;cArea[QueueHelper.SearchFile(1435702)] = new PdfNumber(value);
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
                // Null clears colorSet. A non-null array passes a length test that may throw
                // ArgumentOutOfRangeException, then four checks clamp slots against lower and
                // upper bounds.
                if (value != null)
                {
                    if ((value.Length == QueueHelper.SearchFile(1435706) ? 1 : 0) == QueueHelper.SearchFile(1435710)) { throw new System.ArgumentOutOfRangeException(LineManager.ExtractControl(26093), LineManager.ExtractControl(415800)); }
                    // Clamping overwrites slots in the caller's own array, so the caller sees the
                    // adjusted values afterwards.
                    if (value[QueueHelper.SearchFile(1435714)] < QueueHelper.ToggleAssistant(1435718)) { value[QueueHelper.SearchFile(1435726)] = QueueHelper.ToggleAssistant(1435730); }
                    if (value[QueueHelper.SearchFile(1435738)] > QueueHelper.ToggleAssistant(1435742)) { value[QueueHelper.SearchFile(1435750)] = QueueHelper.ToggleAssistant(1435754); }
                    if (value[QueueHelper.SearchFile(1435762)] < QueueHelper.ToggleAssistant(1435766)) { value[QueueHelper.SearchFile(1435774)] = QueueHelper.ToggleAssistant(1435778); }
                    if (value[QueueHelper.SearchFile(1435786)] > QueueHelper.ToggleAssistant(1435790)) { value[QueueHelper.SearchFile(1435798)] = QueueHelper.ToggleAssistant(1435802); }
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
                // The field and FormatTextFile change before the resolver check, so they keep
                // their new values if the ArgumentException below is thrown.
                windowAvailable = value;
                FormatTextFile = windowAvailable.NavigateAssembly;
                DockingPaneResolver someTrail = BuildFile as DockingPaneResolver;
                if (someTrail == null) { throw new System.ArgumentException(LineManager.ExtractControl(415943)); }
                // Hands UncheckTextFile to the resolver, where the loading constructor reads it
                // back through DeployEditor.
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
                // Starts from a fixed default, which is replaced only when the namesList array
                // exists, passes the JoinTextFile test and holds a PdfBoolean in the chosen slot.
                bool open = QueueHelper.SearchFile(1435810) != 0;
                PdfArray mArea = JoinStub[AspectSettings.namesList] as PdfArray;
                if (mArea != null && (mArea.JoinTextFile < QueueHelper.SearchFile(1435814) ? 1 : 0) == QueueHelper.SearchFile(1435818)) { PdfBoolean aOpen = mArea[QueueHelper.SearchFile(1435826)] as PdfBoolean; if (aOpen != null) { open = aOpen.EditPage; } }
                return open;
            }
            // Creates the namesList array with two PdfBoolean entries when it is missing. It adds
            // another entry through CheckDeployment when JoinTextFile equals a fixed value, and
            // then writes value into one slot.
            set { PdfArray cArea = JoinStub[AspectSettings.namesList] as PdfArray; if (cArea == null) { cArea = new PdfArray(); cArea.CheckDeployment(new PdfBoolean(QueueHelper.SearchFile(1435830) != 0)); cArea.CheckDeployment(new PdfBoolean(QueueHelper.SearchFile(1435834) != 0)); JoinStub[AspectSettings.namesList] = cArea; }; if (cArea.JoinTextFile == QueueHelper.SearchFile(1435838)) { cArea.CheckDeployment(new PdfBoolean(QueueHelper.SearchFile(1435842) != 0)); } if (cArea != null) { cArea[QueueHelper.SearchFile(1435846)] = new PdfBoolean(value); } }
        }

        public bool ListActivity
        {
            get
            {
                // Reads the namesList array that both boolean setters fill, with its own default
                // and its own slot.
                bool mem = QueueHelper.SearchFile(1435850) != 0;
                PdfArray memArea = JoinStub[AspectSettings.namesList] as PdfArray;
                if (memArea != null && (memArea.JoinTextFile < QueueHelper.SearchFile(1435854) ? 1 : 0) == QueueHelper.SearchFile(1435858)) { PdfBoolean aMem = memArea[QueueHelper.SearchFile(1435866)] as PdfBoolean; if (aMem != null) { mem = aMem.EditPage; } }
                return mem;
            }
            set { PdfArray memArea = JoinStub[AspectSettings.namesList] as PdfArray; if (memArea == null) { memArea = new PdfArray(); memArea.CheckDeployment(new PdfBoolean(QueueHelper.SearchFile(1435870) != 0)); memArea.CheckDeployment(new PdfBoolean(QueueHelper.SearchFile(1435874) != 0)); JoinStub[AspectSettings.namesList] = memArea; }; if (memArea.JoinTextFile == QueueHelper.SearchFile(1435878)) { memArea.CheckDeployment(new PdfBoolean(QueueHelper.SearchFile(1435882) != 0)); } if (memArea != null) { memArea[QueueHelper.SearchFile(1435886)] = new PdfBoolean(value); } }
        }

        /// Used internally.

        internal override void ToggleAssistant()
        {
            // Acts only in one store state. It commits the context into the resolver, then swaps
            // in a fresh GrayColorSpace.
            StoreStream sv;
            // A context and a resolver must both exist. A dictionary loaded without childPath or
            // nodeMap entries leaves one of them null, and then the call does nothing.
            if (FormatTextFile == null || keywordsID == null) return;
            StoreStream asv=FormatTextFile.ExitDevice;
            sv = asv; if ((int)sv != QueueHelper.SearchFile(1435890)) return;
            keywordsID.DeleteDomain(FormatTextFile);
            // The swap goes through the FormatTextFile setter, so the new context's
            // DisconnectBitmap is also written into the dictionary.
            FormatTextFile = new GrayColorSpace();
        }
    }
} //end of root namespace
