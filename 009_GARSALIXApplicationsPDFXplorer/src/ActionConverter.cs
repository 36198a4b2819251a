/*
 * Drives one NodeEventArgs through a fixed sequence of ExitProject and AttachView calls, and then
 * hands it to a plan. The constructor builds the NodeEventArgs from the given ReferenceContext and
 * SymbolToken, and gets a PathScope from PathScope.SplitActivator bound to this converter.
 * OpenNetwork makes the calls, picks some of them by the SymbolToken's windowAvailable value, and
 * lets the PathScope step in at two points. Most calls pass a uint packed by
 * DeviceStream.ToggleAssistant, a TemplateLoader and a further uint; the two static tables of such
 * pairs are shared by all instances. IncreaseXmlFile passes the PathScope, the NodeEventArgs and
 * two flags derived from the ReferenceContext into an IconProvider.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class ActionConverter
    {
        /// <summary>
        /// The ReferenceContext given at construction; IncreaseXmlFile reads its DeleteEditor and
        /// CopyProcess to set the plan's two flags.
        /// </summary>
        private ReferenceContext keywordsID;
        /// <summary>
        /// The SymbolToken given at construction; its windowAvailable field selects the switch
        /// branch in OpenNetwork and decides whether the firstPropStore table or a single
        /// ExitProject call is used.
        /// </summary>
        private SymbolToken windowAvailable;
        /// <summary>
        /// Created once in the constructor and never replaced; OpenNetwork makes all its calls on
        /// this object and IncreaseXmlFile passes it to JoinStub.
        /// </summary>
        private NodeEventArgs firstCategory;
        private bool lastHandler;
        private bool previousLock;
        private bool uriSet;
        /// <summary>
        /// Its IncreaseDomain and EditPage flags gate the two callbacks in OpenNetwork, and
        /// IncreaseXmlFile stores it on the plan.
        /// </summary>
        private PathScope urlCollection;
        /// <summary>
        /// Pairs of a packed value and a TemplateLoader that OpenNetwork passes to AttachView on
        /// every run; filled once by the static constructor.
        /// </summary>
        private static MemoryConverter[] urlLength;
        /// <summary>
        /// Second table of the same shape, used by OpenNetwork only when the SymbolToken value
        /// passes the test there; otherwise one ExitProject call is made instead.
        /// </summary>
        private static MemoryConverter[] firstPropStore;

        internal ActionConverter(ReferenceContext keywordsID, SymbolToken windowAvailable)
        {
            this.keywordsID = keywordsID;
            this.windowAvailable = windowAvailable;
            // Built before SplitActivator is called, so the PathScope it creates can already reach
            // this NodeEventArgs through ToggleBitmap.
            firstCategory = new NodeEventArgs(keywordsID, windowAvailable);
            urlCollection = PathScope.SplitActivator(this);
            // Casting SaveConfig through int to uint makes this an unsigned comparison, so a
            // negative SaveConfig counts as a very large value.
            previousLock = (uint)(int)urlCollection.SaveConfig > (uint)QueueHelper.SearchFile(1504646);
            uriSet = urlCollection.AttachToolbox;
            lastHandler = QueueHelper.SearchFile(1504650) != 0;
        }

        /// <summary>
        /// Runs once before the type is first used, so both tables are fixed and shared. The array
        /// sizes and slot indices are looked-up values. Each slot gets a MemoryConverter built from
        /// four looked-up parts packed by DeviceStream.ToggleAssistant plus a TemplateLoader. The
        /// loops in OpenNetwork read every slot they visit, so each of those slots must be assigned
        /// here.
        /// </summary>
        static ActionConverter()
        {
            MemoryConverter[] converters = new MemoryConverter[QueueHelper.SearchFile(1504654)];
            converters[QueueHelper.SearchFile(1504658)] = new MemoryConverter(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1504662), (uint)QueueHelper.SearchFile(1504666), (uint)QueueHelper.SearchFile(1504670), (uint)QueueHelper.SearchFile(1504674)), (TemplateLoader)QueueHelper.SearchFile(1504678));
            converters[QueueHelper.SearchFile(1504682)] = new MemoryConverter(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1504686), (uint)QueueHelper.SearchFile(1504690), (uint)QueueHelper.SearchFile(1504694), (uint)QueueHelper.SearchFile(1504698)), (TemplateLoader)QueueHelper.SearchFile(1504702));
            converters[QueueHelper.SearchFile(1504706)] = new MemoryConverter(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1504710), (uint)QueueHelper.SearchFile(1504714), (uint)QueueHelper.SearchFile(1504718), (uint)QueueHelper.SearchFile(1504722)), (TemplateLoader)QueueHelper.SearchFile(1504726));
            converters[QueueHelper.SearchFile(1504730)] = new MemoryConverter(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1504734), (uint)QueueHelper.SearchFile(1504738), (uint)QueueHelper.SearchFile(1504742), (uint)QueueHelper.SearchFile(1504746)), (TemplateLoader)QueueHelper.SearchFile(1504750));
            converters[QueueHelper.SearchFile(1504754)] = new MemoryConverter(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1504758), (uint)QueueHelper.SearchFile(1504762), (uint)QueueHelper.SearchFile(1504766), (uint)QueueHelper.SearchFile(1504770)), (TemplateLoader)QueueHelper.SearchFile(1504774));
            converters[QueueHelper.SearchFile(1504778)] = new MemoryConverter(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1504782), (uint)QueueHelper.SearchFile(1504786), (uint)QueueHelper.SearchFile(1504790), (uint)QueueHelper.SearchFile(1504794)), (TemplateLoader)QueueHelper.SearchFile(1504798));
            converters[QueueHelper.SearchFile(1504802)] = new MemoryConverter(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1504806), (uint)QueueHelper.SearchFile(1504810), (uint)QueueHelper.SearchFile(1504814), (uint)QueueHelper.SearchFile(1504818)), (TemplateLoader)QueueHelper.SearchFile(1504822));
            urlLength = converters;
            MemoryConverter[] extraConverters = new MemoryConverter[QueueHelper.SearchFile(1504826)];
            extraConverters[QueueHelper.SearchFile(1504830)] = new MemoryConverter(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1504834), (uint)QueueHelper.SearchFile(1504838), (uint)QueueHelper.SearchFile(1504842), (uint)QueueHelper.SearchFile(1504846)), (TemplateLoader)QueueHelper.SearchFile(1504850));
            extraConverters[QueueHelper.SearchFile(1504854)] = new MemoryConverter(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1504858), (uint)QueueHelper.SearchFile(1504862), (uint)QueueHelper.SearchFile(1504866), (uint)QueueHelper.SearchFile(1504870)), (TemplateLoader)QueueHelper.SearchFile(1504874));
            extraConverters[QueueHelper.SearchFile(1504878)] = new MemoryConverter(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1504882), (uint)QueueHelper.SearchFile(1504886), (uint)QueueHelper.SearchFile(1504890), (uint)QueueHelper.SearchFile(1504894)), (TemplateLoader)QueueHelper.SearchFile(1504898));
            extraConverters[QueueHelper.SearchFile(1504902)] = new MemoryConverter(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1504906), (uint)QueueHelper.SearchFile(1504910), (uint)QueueHelper.SearchFile(1504914), (uint)QueueHelper.SearchFile(1504918)), (TemplateLoader)QueueHelper.SearchFile(1504922));
            extraConverters[QueueHelper.SearchFile(1504926)] = new MemoryConverter(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1504930), (uint)QueueHelper.SearchFile(1504934), (uint)QueueHelper.SearchFile(1504938), (uint)QueueHelper.SearchFile(1504942)), (TemplateLoader)QueueHelper.SearchFile(1504946));
            extraConverters[QueueHelper.SearchFile(1504950)] = new MemoryConverter(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1504954), (uint)QueueHelper.SearchFile(1504958), (uint)QueueHelper.SearchFile(1504962), (uint)QueueHelper.SearchFile(1504966)), (TemplateLoader)QueueHelper.SearchFile(1504970));
            extraConverters[QueueHelper.SearchFile(1504974)] = new MemoryConverter(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1504978), (uint)QueueHelper.SearchFile(1504982), (uint)QueueHelper.SearchFile(1504986), (uint)QueueHelper.SearchFile(1504990)), (TemplateLoader)QueueHelper.SearchFile(1504994));
            firstPropStore = extraConverters;
        }

        internal SymbolToken LoadOutline
        {
            get
            {
                return windowAvailable;
            }
        }

        /// <summary>
        /// Returns the NodeEventArgs built in the constructor, the same object OpenNetwork and
        /// IncreaseXmlFile work on.
        /// </summary>
        internal NodeEventArgs ToggleBitmap
        {
            get
            {
                return firstCategory;
            }
        }

        /// <summary>
        /// The calls run in this order: flag and first call, ResolvePane(null), calls chosen by the
        /// switch, fixed AttachView and ExitProject calls, an optional CheckDeployment callback,
        /// two more calls, the urlLength table, then either the firstPropStore table or one
        /// ExitProject call, and finally an optional ChangeResource callback. Each call of this
        /// method runs the whole sequence again on the same NodeEventArgs.
        /// </summary>
        internal void OpenNetwork()
        {
            // The flag is set before any call, so all calls below are made with it; the
            // IncreaseDomain branch sets it again from another looked-up value.
            firstCategory.ToggleBitmap = QueueHelper.SearchFile(1504242) != 0;
            firstCategory.ExitProject(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1504246), (uint)QueueHelper.SearchFile(1504250), (uint)QueueHelper.SearchFile(1504254), (uint)QueueHelper.SearchFile(1504258)), (TemplateLoader)QueueHelper.SearchFile(1504262), (uint)QueueHelper.SearchFile(1504266));
            firstCategory.ResolvePane(null);
            // Only two of the five listed values add calls here. The other three, and any value
            // not listed, leave the switch without a call and go on to the shared calls below.
            switch (windowAvailable.windowAvailable)
            {
                case XmlFileHelper.windowAvailable:
                    firstCategory.ExitProject(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1504270), (uint)QueueHelper.SearchFile(1504274), (uint)QueueHelper.SearchFile(1504278), (uint)QueueHelper.SearchFile(1504282)), (TemplateLoader)QueueHelper.SearchFile(1504286), (uint)QueueHelper.SearchFile(1504290));
                    firstCategory.ExitProject(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1504294), (uint)QueueHelper.SearchFile(1504298), (uint)QueueHelper.SearchFile(1504302), (uint)QueueHelper.SearchFile(1504306)), (TemplateLoader)QueueHelper.SearchFile(1504310), (uint)QueueHelper.SearchFile(1504314));
                    break;
                case XmlFileHelper.firstCategory:
                    firstCategory.ExitProject(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1504318), (uint)QueueHelper.SearchFile(1504322), (uint)QueueHelper.SearchFile(1504326), (uint)QueueHelper.SearchFile(1504330)), (TemplateLoader)QueueHelper.SearchFile(1504334), (uint)QueueHelper.SearchFile(1504338));
                    firstCategory.AttachView(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1504342), (uint)QueueHelper.SearchFile(1504346), (uint)QueueHelper.SearchFile(1504350), (uint)QueueHelper.SearchFile(1504354)), (TemplateLoader)QueueHelper.SearchFile(1504358), (uint)QueueHelper.SearchFile(1504362));
                    break;
                case XmlFileHelper.keywordsID:
                    break;
                case XmlFileHelper.lastHandler:
                    break;
                case XmlFileHelper.previousLock:
                    break;
            }

            firstCategory.AttachView(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1504366), (uint)QueueHelper.SearchFile(1504370), (uint)QueueHelper.SearchFile(1504374), (uint)QueueHelper.SearchFile(1504378)), (TemplateLoader)QueueHelper.SearchFile(1504382), (uint)QueueHelper.SearchFile(1504386));
            firstCategory.AttachView(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1504390), (uint)QueueHelper.SearchFile(1504394), (uint)QueueHelper.SearchFile(1504398), (uint)QueueHelper.SearchFile(1504402)), (TemplateLoader)QueueHelper.SearchFile(1504406), (uint)QueueHelper.SearchFile(1504410));
            firstCategory.AttachView(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1504414), (uint)QueueHelper.SearchFile(1504418), (uint)QueueHelper.SearchFile(1504422), (uint)QueueHelper.SearchFile(1504426)), (TemplateLoader)QueueHelper.SearchFile(1504430), (uint)QueueHelper.SearchFile(1504434));
            firstCategory.ExitProject(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1504438), (uint)QueueHelper.SearchFile(1504442), (uint)QueueHelper.SearchFile(1504446), (uint)QueueHelper.SearchFile(1504450)), (TemplateLoader)QueueHelper.SearchFile(1504454), (uint)QueueHelper.SearchFile(1504458));
            firstCategory.ExitProject(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1504462), (uint)QueueHelper.SearchFile(1504466), (uint)QueueHelper.SearchFile(1504470), (uint)QueueHelper.SearchFile(1504474)), (TemplateLoader)QueueHelper.SearchFile(1504478), (uint)QueueHelper.SearchFile(1504482));
            firstCategory.ExitProject(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1504486), (uint)QueueHelper.SearchFile(1504490), (uint)QueueHelper.SearchFile(1504494), (uint)QueueHelper.SearchFile(1504498)), (TemplateLoader)QueueHelper.SearchFile(1504502), (uint)QueueHelper.SearchFile(1504506));
            firstCategory.ExitProject(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1504510), (uint)QueueHelper.SearchFile(1504514), (uint)QueueHelper.SearchFile(1504518), (uint)QueueHelper.SearchFile(1504522)), (TemplateLoader)QueueHelper.SearchFile(1504526), (uint)QueueHelper.SearchFile(1504530));

            // When IncreaseDomain is true, the flag is reassigned and CheckDeployment runs after
            // the fixed calls above and before the calls and table loops below. When it is false,
            // neither step happens.
            if (urlCollection.IncreaseDomain)
            {
                firstCategory.ToggleBitmap = QueueHelper.SearchFile(1504534) != 0;
                urlCollection.CheckDeployment(this);
            }

            firstCategory.ExitProject(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1504538), (uint)QueueHelper.SearchFile(1504542), (uint)QueueHelper.SearchFile(1504546), (uint)QueueHelper.SearchFile(1504550)), (TemplateLoader)QueueHelper.SearchFile(1504554), (uint)QueueHelper.SearchFile(1504558));
            firstCategory.ExitProject(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1504562), (uint)QueueHelper.SearchFile(1504566), (uint)QueueHelper.SearchFile(1504570), (uint)QueueHelper.SearchFile(1504574)), (TemplateLoader)QueueHelper.SearchFile(1504578), (uint)QueueHelper.SearchFile(1504582));

            // Start and step are looked-up values. Each visited entry's SearchFile and
            // RebuildToolbar go to AttachView with the same third argument.
            for (int index = QueueHelper.SearchFile(1504586); index < urlLength.Length; index += QueueHelper.SearchFile(1504594))
            {
                firstCategory.AttachView(urlLength[index].SearchFile, urlLength[index].RebuildToolbar, (uint)QueueHelper.SearchFile(1504590));
            }

            // The ternary gives a looked-up value when the SymbolToken value equals the first
            // compared value, 1 when it equals the second, and 0 otherwise. The byte cast keeps
            // only the low eight bits, so the first match picks the table only if that looked-up
            // value is non-zero in its low byte.
            if ((byte)((int)windowAvailable.windowAvailable == QueueHelper.SearchFile(1504598) ? QueueHelper.SearchFile(1504606) : (int)windowAvailable.windowAvailable == QueueHelper.SearchFile(1504602) ? 1 : 0) != 0)
            {
                for (int index = QueueHelper.SearchFile(1504610); index < firstPropStore.Length; index += QueueHelper.SearchFile(1504618))
                {
                    firstCategory.AttachView(firstPropStore[index].SearchFile, firstPropStore[index].RebuildToolbar, (uint)QueueHelper.SearchFile(1504614));
                }
            }
            else
            {
                // Used instead of the firstPropStore table when the test above yields zero.
                firstCategory.ExitProject(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1504622), (uint)QueueHelper.SearchFile(1504626), (uint)QueueHelper.SearchFile(1504630), (uint)QueueHelper.SearchFile(1504634)), (TemplateLoader)QueueHelper.SearchFile(1504638), (uint)QueueHelper.SearchFile(1504642));
            }

            // ChangeResource is the last step, so it runs after every call this method makes on
            // the NodeEventArgs.
            if (urlCollection.EditPage)
            {
                urlCollection.ChangeResource(this);
            }
        }

        /// <summary>
        /// Compiles the map into the plan: hands it the shaper, the feature lookups of the key, and
        /// whether positioning comes from GPOS or, failing that, from the kern table.
        /// </summary>
        internal void IncreaseXmlFile(IconProvider plan, AddinService key)
        {
            plan.UncheckTextFile = urlCollection;
            // JoinStub gets the NodeEventArgs in whatever state it is in now; if OpenNetwork has
            // not run, none of its calls have been made on it.
            firstCategory.JoinStub(plan.SaveComponent, key);
            plan.AllocateTemplate = keywordsID.DeleteEditor != null;
            // AttachProcess can only be true when AllocateTemplate is false, so at most one flag
            // is set. If DeleteEditor and CopyProcess are both non-null, only AllocateTemplate is
            // true; if both are null, neither flag is set.
            plan.AttachProcess = !plan.AllocateTemplate && keywordsID.CopyProcess != null;
        }
    }
}
