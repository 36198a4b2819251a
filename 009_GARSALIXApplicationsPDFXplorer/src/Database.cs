/*
 * Exposes six settings stored as entries of the inherited ReplaceFunction store: four enum-typed
 * values and two booleans. Each enum getter reads a string entry, compares it with fixed strings
 * from DeploymentProvider.FindCondition and maps a match to an enum value, or returns a fallback
 * when nothing matches. Each enum setter maps the value back to one of those strings and writes it
 * under an ActivitySite key through ActivitySite.RemoveToolbox. The boolean properties read
 * through OpenBookmark with a fallback flag and write an ActivityOptions wrapper.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class Database : SolutionTree
    {
        /// <summary>
        /// Each assignment runs the property setter, so a new instance starts with all six entries
        /// written to the store instead of relying on the getters' fallbacks.
        /// </summary>
        public Database() : base()
        {
            FindCondition = (CommandFactory)FileStream.ProcessOutline(2412050);
            ProcessOutline = (SelectionStream)FileStream.ProcessOutline(2412054);
            DetachSolution = (SolutionToken)FileStream.ProcessOutline(2412058);
            AllocateStub = (PackageInfo)FileStream.ProcessOutline(2412062);
            AllocateMenu = FileStream.ProcessOutline(2412066) != 0;
            GenerateLine = FileStream.ProcessOutline(2412070) != 0;
        }
        /// <summary>
        /// Wraps an existing store without writing anything, so any entry it lacks reads back as
        /// that getter's fallback.
        /// </summary>
        internal Database(MethodStack wrapperSet) : base(wrapperSet)
        {
        }

        public CommandFactory FindCondition
        {
            get
            {
                // This fallback is returned whenever the stored string matches none of the three
                // known strings below.
                CommandFactory symbolFont = (CommandFactory)FileStream.ProcessOutline(2411974);
                string currentValue = ReplaceFunction.ClearProject(DeploymentProvider.FindCondition(14964), "");
                if (currentValue == DeploymentProvider.FindCondition(425550))
                    symbolFont = (CommandFactory)FileStream.ProcessOutline(2411978);
                else if (currentValue == DeploymentProvider.FindCondition(425838))
                    symbolFont = (CommandFactory)FileStream.ProcessOutline(2411982);
                else if (currentValue == DeploymentProvider.FindCondition(427892))
                    symbolFont = (CommandFactory)FileStream.ProcessOutline(2411986);
                return symbolFont;
            }
            set
            {
                // Any value other than 0 and the constant tested below writes the same string the
                // getter checks in its third branch, so such a value reads back as that branch's
                // result, not as itself.
                string newValue = DeploymentProvider.FindCondition(427892);
                if ((int)value == 0)
                    newValue = DeploymentProvider.FindCondition(425550);
                else if ((int)value == FileStream.ProcessOutline(2411990))
                    newValue = DeploymentProvider.FindCondition(425838);
                ReplaceFunction[ActivitySite.sessionInitialized] = ActivitySite.RemoveToolbox(newValue);
            }
        }

        public SelectionStream ProcessOutline
        {
            get
            {
                // The fallback passed to ClearProject is the same string compared next, so a
                // missing entry gives the first result of the conditional.
                string currentValue = ReplaceFunction.ClearProject(DeploymentProvider.FindCondition(421404), DeploymentProvider.FindCondition(341028));
                SelectionStream symbolFont = (SelectionStream)(currentValue == DeploymentProvider.FindCondition(341028)
                    ? FileStream.ProcessOutline(2411998) : FileStream.ProcessOutline(2411994));
                return symbolFont;
            }
            set
            {
                // Only two strings are ever written: the tested constant maps to the string the
                // getter looks for, and every other value maps to the alternative.
                string newValue = (int)value == FileStream.ProcessOutline(2412002)
                    ? DeploymentProvider.FindCondition(341028) : DeploymentProvider.FindCondition(32030);
                ReplaceFunction[ActivitySite.parentCaption] = ActivitySite.RemoveToolbox(newValue);
            }
        }

        public SolutionToken DetachSolution
        {
            get
            {
                // Returned when the stored string matches neither of the two comparisons below.
                SolutionToken symbolFont = (SolutionToken)FileStream.ProcessOutline(2412006);
                string currentValue = ReplaceFunction.ClearProject(DeploymentProvider.FindCondition(24536), "");
                if (currentValue == DeploymentProvider.FindCondition(425464))
                    symbolFont = (SolutionToken)FileStream.ProcessOutline(2412010);
                else if (currentValue == DeploymentProvider.FindCondition(425522))
                    symbolFont = (SolutionToken)FileStream.ProcessOutline(2412014);
                return symbolFont;
            }
            set
            {
                // The fallback string here is not one the getter compares against, so a value
                // other than 0 and the tested constant reads back as the getter's fallback.
                string newValue = DeploymentProvider.FindCondition(427899);
                if ((int)value == 0)
                    newValue = DeploymentProvider.FindCondition(425464);
                else if ((int)value == FileStream.ProcessOutline(2412018))
                    newValue = DeploymentProvider.FindCondition(425522);
                ReplaceFunction[ActivitySite.address] = ActivitySite.RemoveToolbox(newValue);
            }
        }

        public PackageInfo AllocateStub
        {
            get
            {
                // Compares against the same pair of strings the ProcessOutline property uses, but
                // stores them under a different key.
                PackageInfo symbolFont = (PackageInfo)FileStream.ProcessOutline(2412022);
                string currentValue = ReplaceFunction.ClearProject(DeploymentProvider.FindCondition(420912), "");
                if (currentValue == DeploymentProvider.FindCondition(341028))
                    symbolFont = (PackageInfo)FileStream.ProcessOutline(2412026);
                else if (currentValue == DeploymentProvider.FindCondition(32030))
                    symbolFont = (PackageInfo)FileStream.ProcessOutline(2412030);
                return symbolFont;
            }
            set
            {
                // As in DetachSolution, the fallback string is not one the getter tests, so
                // unmatched values read back as the getter's fallback.
                string newValue = DeploymentProvider.FindCondition(24508);
                if ((int)value == FileStream.ProcessOutline(2412034))
                    newValue = DeploymentProvider.FindCondition(32030);
                else if ((int)value == FileStream.ProcessOutline(2412038))
                    newValue = DeploymentProvider.FindCondition(341028);
                ReplaceFunction[ActivitySite.timer] = ActivitySite.RemoveToolbox(newValue);
            }
        }


        public bool AllocateMenu
        {
            get
            {
                return ReplaceFunction.OpenBookmark(DeploymentProvider.FindCondition(420921), FileStream.ProcessOutline(2412042) != 0);
            }
            set
            {
                // The setter stores a wrapped flag under an ActivitySite key, while the getter
                // looks the entry up by a string key with a fallback.
                ReplaceFunction[ActivitySite.variableMap] = new ActivityOptions(value);
            }
        }


        public bool GenerateLine
        {
            get
            {
                return ReplaceFunction.OpenBookmark(DeploymentProvider.FindCondition(420942), FileStream.ProcessOutline(2412046) != 0);
            }
            set
            {
                ReplaceFunction[ActivitySite.cancelAvailable] = new ActivityOptions(value);
            }
        }

    }
}
