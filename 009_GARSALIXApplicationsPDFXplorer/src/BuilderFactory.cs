/*
 * Parses a family of binary tables from a Stream into object trees and then uses them to rewrite
 * sequences of ushort ids. GroupSite.UpdateXmlFile reads a selector and hands the stream to one of
 * three GroupSite readers. Those readers pull in BuilderDesigner key maps, CommandInvoker
 * classifiers and TemplateOptions rules, seeking to offsets measured from the stream position they
 * recorded on entry. Each instance-level read passes the logToken flag inherited from ViewFactory
 * by ref. ResolveActivity then scans an input run, matches rules and maps output ids through
 * StreamProvider entries reached via the CommandSet that UpdateXmlFile attaches after parsing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Security.Cryptography;
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Holds four integer arrays stored back to back, each preceded by its own ushort count. The
    /// read order is the same as in DockingPaneTree, which differs only in the constants it passes
    /// to QueueHelper.SearchFile.
    /// </summary>
    internal class BuilderFactory : ViewFactory
    {
        int[] node;
        /// <summary>
        /// The raw count for the second array is kept because the array itself is shorter than this
        /// count by a fixed amount.
        /// </summary>
        ushort currentData;
        int[] currentReason;
        int[] rootColor;
        int[] categoryInitialized;
        public BuilderFactory()
            : base()
        {

        }
        internal int[] UpdateAssembly { get { return node; } }
        internal int[] ShowXmlFile { get { return currentReason; } }
        internal int[] EditBuilder
        {
            get { return rootColor; }
        }
        internal int[] OpenDialog { get { return categoryInitialized; } }
        /// <summary>
        /// Reads strictly in sequence from the stream's current position with no seeking, so the
        /// caller must place the stream at the record start. Each AllocateOptions result sizes the
        /// array that HideRegistry fills next, and every read shares the new instance's logToken
        /// flag.
        /// </summary>
        internal static BuilderFactory UpdateXmlFile(Stream keywordsID)
        {
            BuilderFactory resourceList = new BuilderFactory();
            ushort count = AllocateOptions(keywordsID, ref resourceList.logToken);
            resourceList.node = new int[count];
            HideRegistry(keywordsID, resourceList.node, ref resourceList.logToken);
            resourceList.currentData = AllocateOptions(keywordsID, ref resourceList.logToken);
            // The length is the stored count minus a fixed amount. A stored count smaller than
            // that amount gives a negative length, and array creation then throws
            // OverflowException.
            resourceList.currentReason = new int[resourceList.currentData - QueueHelper.SearchFile(1665627)];
            HideRegistry(keywordsID, resourceList.currentReason, ref resourceList.logToken);
            ushort propertyValue = AllocateOptions(keywordsID, ref resourceList.logToken);
            resourceList.rootColor = new int[propertyValue];
            HideRegistry(keywordsID, resourceList.rootColor, ref resourceList.logToken);
            ushort colorCount = AllocateOptions(keywordsID, ref resourceList.logToken);
            // The fourth array holds colorCount records of a fixed width, so its length is the
            // count multiplied by that width.
            resourceList.categoryInitialized = new int[colorCount * QueueHelper.SearchFile(1665631)];
            HideRegistry(keywordsID, resourceList.categoryInitialized, ref resourceList.logToken);
            return resourceList;
        }
    }

    /// <summary>
    /// Has the same four-array layout and sequential read order as BuilderFactory, but is public.
    /// </summary>
    public class DockingPaneTree : ViewFactory
    {
        int[] node;
        ushort currentData;
        int[] currentReason;
        int[] rootColor;
        int[] categoryInitialized;
        public DockingPaneTree()
            : base()
        {

        }
        internal int[] UpdateAssembly { get { return node; } }
        internal int[] ShowXmlFile { get { return currentReason; } }
        internal int[] EditBuilder
        {
            get { return rootColor; }
        }
        internal int[] OpenDialog { get { return categoryInitialized; } }
        internal static DockingPaneTree UpdateXmlFile(Stream keywordsID)
        {
            DockingPaneTree tabAlignment = new DockingPaneTree();
            ushort count = AllocateOptions(keywordsID, ref tabAlignment.logToken);
            tabAlignment.node = new int[count];
            HideRegistry(keywordsID, tabAlignment.node, ref tabAlignment.logToken);
            tabAlignment.currentData = AllocateOptions(keywordsID, ref tabAlignment.logToken);
            tabAlignment.currentReason = new int[tabAlignment.currentData - QueueHelper.SearchFile(1665635)];
            HideRegistry(keywordsID, tabAlignment.currentReason, ref tabAlignment.logToken);
            ushort propertyValue = AllocateOptions(keywordsID, ref tabAlignment.logToken);
            tabAlignment.rootColor = new int[propertyValue];
            HideRegistry(keywordsID, tabAlignment.rootColor, ref tabAlignment.logToken);
            ushort colorCount = AllocateOptions(keywordsID, ref tabAlignment.logToken);
            tabAlignment.categoryInitialized = new int[colorCount * QueueHelper.SearchFile(1665639)];
            HideRegistry(keywordsID, tabAlignment.categoryInitialized, ref tabAlignment.logToken);
            return tabAlignment;
        }
    }

    /// <summary>
    /// Base for the three record variants that UpdateXmlFile produces. lastWindow is filled by each
    /// variant's reader. generatorInstance holds the CommandSet whose PrintMemory.RemoveSelection
    /// entries the variants use to map output ids.
    /// </summary>
    public class GroupSite : ImageDesigner
    {
        protected ushort lastWindow;
        CommandSet generatorInstance;
        public GroupSite()
            : base()
        {

        }
        internal ushort OrderControl
        {
            get { return lastWindow; }
            set { lastWindow = value; }
        }
        internal CommandSet InsertPartition
        {
            get { return generatorInstance; }
            set { generatorInstance = value; }
        }
        /// <summary>
        /// The selector is read with a local flag rather than an instance's logToken, because no
        /// instance exists yet. Dispatch happens only if that flag is set after the read.
        /// </summary>
        internal static GroupSite UpdateXmlFile(Stream keywordsID, CommandSet windowAvailable)
        {
            long osVersion = keywordsID.Position;
            bool useCount = QueueHelper.SearchFile(1665643) != 0;
            GroupSite sTemplate = null;
            ushort type = AllocateOptions(keywordsID, ref useCount);
            if (useCount)
            {
                // The variant readers record Stream.Position on entry and measure all their
                // offsets from it, so this seek fixes the base for every later offset.
                long err = keywordsID.Seek((long)QueueHelper.SearchFile(1665647), (SeekOrigin)QueueHelper.SearchFile(1665651));
                // The selector minus a base value picks the reader: 0 gives XmlFileFactory, 1
                // gives FormToken and 2 gives TextFileAttribute. Any other value leaves the result
                // null.
                switch (type - QueueHelper.SearchFile(1665655))
                {
                    case 0: sTemplate = XmlFileFactory.SortToolbox(keywordsID); break;
                    case 1: sTemplate = FormToken.NavigateView(keywordsID); break;
                    case 2: sTemplate = TextFileAttribute.ExitImage(keywordsID); break;
                    default:
                        break;
                }
            }
            if (sTemplate != null)
            {

                // The CommandSet is attached after parsing because each variant's ResolveActivity
                // reads InsertPartition to find the StreamProvider for every output id. A variant
                // built by calling its reader directly has no CommandSet until InsertPartition is
                // set.
                sTemplate.generatorInstance = windowAvailable;
            }
            return sTemplate;
        }

        /// <summary>
        /// The base variant applies no rules and returns null instead of an array.
        /// </summary>
        internal override ushort[] ResolveActivity(params ushort[] keywordsID)
        {
            return null;
        }
        public override string ToString()
        {
            return LineManager.ExtractControl(494841);
        }
    }
    /// <summary>
    /// This is the variant for selector offset 0. filterAvailable turns the first id of a run into
    /// an index into rootLock, whose entries are rule sets. Each rule in a set lists the ids that
    /// must follow that first id.
    /// </summary>
    class XmlFileFactory : GroupSite
    {
        BuilderDesigner filterAvailable;
        TemplateOptions[][] rootLock;
        internal XmlFileFactory()
            : base()
        {

        }
        internal BuilderDesigner EnableEditor { get { return filterAvailable; } }
        internal TemplateOptions[][] AllocateProcess { get { return rootLock; } }
        internal static XmlFileFactory SortToolbox(Stream keywordsID)
        {
            // This start position is added to dPos, to every entry of positions and, through
            // positions, to every rule offset, so all of them are relative to this record.
            long osVersion = keywordsID.Position;
            XmlFileFactory sMergeReplace = new XmlFileFactory();
            sMergeReplace.lastWindow = AllocateOptions(keywordsID, ref sMergeReplace.logToken);
            ushort dPos = AllocateOptions(keywordsID, ref sMergeReplace.logToken);
            ushort count = AllocateOptions(keywordsID, ref sMergeReplace.logToken);
            ushort[] positions = new ushort[count];
            HideRegistry(keywordsID, positions, ref sMergeReplace.logToken);
            // If dPos is not above the threshold, no map is read and filterAvailable stays null.
            if (dPos > QueueHelper.SearchFile(1665659))
            {
                long err = keywordsID.Seek(osVersion + dPos, (SeekOrigin)QueueHelper.SearchFile(1665663));
                sMergeReplace.filterAvailable = BuilderDesigner.UpdateXmlFile(keywordsID);
            }
            sMergeReplace.rootLock = new TemplateOptions[count][];
            ushort blockCount;
            // A set whose position is not above the threshold leaves its rootLock entry null.
            for (int i = QueueHelper.SearchFile(1665667); i < count; i += QueueHelper.SearchFile(1665691))
            {
                if (positions[i] > (uint)QueueHelper.SearchFile(1665671))
                {
                    long err = keywordsID.Seek(osVersion + positions[i], (SeekOrigin)QueueHelper.SearchFile(1665675));
                    blockCount = AllocateOptions(keywordsID, ref sMergeReplace.logToken);
                    ushort[] offsets = new ushort[blockCount];
                    HideRegistry(keywordsID, offsets, ref sMergeReplace.logToken);
                    sMergeReplace.rootLock[i] = new TemplateOptions[blockCount];
                    for (int block = QueueHelper.SearchFile(1665679); block < blockCount; block += QueueHelper.SearchFile(1665687))
                    {
                        // Rule offsets are relative to their set, so the absolute position is
                        // record start plus set position plus rule offset. For example, a record
                        // starting at 1000 with its set at 40 and a rule at 12 seeks to 1052.
                        keywordsID.Seek(osVersion + positions[i] + offsets[block], (SeekOrigin)QueueHelper.SearchFile(1665683));
                        sMergeReplace.rootLock[i][block] = TemplateOptions.UpdateXmlFile(keywordsID);
                    }
                }
            }
            return sMergeReplace;
        }

        internal override bool AttachMenuItem(int keywordsID)
        {
            // Membership is answered by the same map that chooses the rule set for a run's first
            // id.
            return filterAvailable.AttachMenuItem(keywordsID);
        }
        /// <summary>
        /// For each input position, the first id chooses a rule set and each rule is tested against
        /// the ids that follow. On a full match the rule's mapping pairs emit transformed ids and
        /// dnum skips the consumed run. When no rule matches, the id at dnum is copied through
        /// unchanged.
        /// </summary>
        internal override ushort[] ResolveActivity(params ushort[] keywordsID)
        {
            List<ushort> techMemory = new List<ushort>(keywordsID.Length);
            bool found;
            for (int dnum = QueueHelper.SearchFile(1665695); dnum < keywordsID.Length; dnum += QueueHelper.SearchFile(1665767))
            {
                found = QueueHelper.SearchFile(1665699) != 0;
                // Only the run's first id is looked up here. The returned index both confirms that
                // the id is in the map and picks the rule set.
                int index = filterAvailable.SearchTreeNode(keywordsID[dnum]);
                // When index equals one fixed value, the test takes another fixed value. Otherwise
                // matching runs only when index is below rootLock.Length, which keeps
                // rootLock[index] within its upper bound.
                if ((index == QueueHelper.SearchFile(1665703) ? QueueHelper.SearchFile(1665707) : index < rootLock.Length ? 1 : 0) != 0)
                {
                    TemplateOptions[] matched = rootLock[index];
                    TemplateOptions match;
                    // Rules are tried in stored order. The break after a successful match means
                    // the first full match wins.
                    for (int i = QueueHelper.SearchFile(1665711); i < matched.Length; i += QueueHelper.SearchFile(1665759))
                    {
                        match = matched[i];
                        int j = QueueHelper.SearchFile(1665715);
                        int k = dnum + QueueHelper.SearchFile(1665719);
                        // Walks the input from just after dnum alongside the rule's list. The walk
                        // stops at the end of the input or the end of the list, so j reaches the
                        // list length only if every listed id matched in turn.
                        while ((k >= keywordsID.Length ? QueueHelper.SearchFile(1665735) : j < match.ShowXmlFile.Length ? 1 : 0) != 0)
                        {
                            // A mismatch leaves j below the list length, and the rule is rejected
                            // by the check that follows.
                            if ((keywordsID[k] == match.ShowXmlFile[j] ? 1 : 0) == QueueHelper.SearchFile(1665723))
                            {
                                break;
                            }
                            k += QueueHelper.SearchFile(1665727);
                            j += QueueHelper.SearchFile(1665731);
                        }
                        if (j == match.ShowXmlFile.Length)
                        {
                            // OpenDialog is read as pairs. Each pair holds a source index and an
                            // index into InsertPartition.PrintMemory.RemoveSelection.
                            int[] mappings = match.OpenDialog;
                            j = QueueHelper.SearchFile(1665739);
                            for (; j < mappings.Length; j += QueueHelper.SearchFile(1665751))
                            {
                                int fromIdx = mappings[j];
                                int svcIdx = mappings[j + QueueHelper.SearchFile(1665743)];
                                // Source 0 is the run's first id. Any other source is read from
                                // the rule's own list, which equals the input at those positions
                                // because the match has just succeeded.
                                int id = fromIdx == 0 ? keywordsID[dnum] : match.ShowXmlFile[fromIdx - QueueHelper.SearchFile(1665747)];

                                // The selected entry is cast to StreamProvider, and its EditView
                                // maps the id. The result is truncated to ushort before it is
                                // stored.
                                id = (ushort)(InsertPartition.PrintMemory.RemoveSelection[svcIdx] as StreamProvider).EditView(id);
                                techMemory.Add((ushort)id);
                            }
                            found = QueueHelper.SearchFile(1665755) != 0;
                            // Advances past the ids covered by the rule's list, and the loop's own
                            // step is added on top. Output therefore resumes after the matched
                            // run.
                            dnum += match.ShowXmlFile.Length;
                            break;
                        }
                    }

                }
                // Reached when no rule matched, including when the first id was not in the map.
                if ((found ? 1 : 0) == QueueHelper.SearchFile(1665763))
                {
                    techMemory.Add(keywordsID[dnum]);

                }
            }
            return techMemory.ToArray();

        }
        public override string ToString()
        {
            return LineManager.ExtractControl(494870);
        }

    }


    /// <summary>
    /// This is the variant for selector offset 1. It has the same layout as XmlFileFactory plus a
    /// classifier, rootUri. The rule set and the rule lists are therefore keyed by class values
    /// that rootUri assigns, not by raw ids.
    /// </summary>
    class FormToken : GroupSite
    {
        BuilderDesigner filterAvailable;
        CommandInvoker rootUri;
        TemplateOptions[][] rootLock;
        internal FormToken()
            : base()
        {

        }
        internal CommandInvoker SplitProcess { get { return rootUri; } }
        internal TemplateOptions[][] AllocateProcess { get { return rootLock; } }
        internal static FormToken NavigateView(Stream keywordsID)
        {
            long osVersion = keywordsID.Position;
            FormToken sKeywordMap = new FormToken();
            sKeywordMap.lastWindow = AllocateOptions(keywordsID, ref sKeywordMap.logToken);
            ushort dPos = AllocateOptions(keywordsID, ref sKeywordMap.logToken);
            // kmPos is the classifier's offset from the record start. A value not above the
            // threshold leaves rootUri null, as dPos does for filterAvailable.
            ushort kmPos = AllocateOptions(keywordsID, ref sKeywordMap.logToken);
            ushort count = AllocateOptions(keywordsID, ref sKeywordMap.logToken);
            ushort[] positions = new ushort[count];
            HideRegistry(keywordsID, positions, ref sKeywordMap.logToken);

            if (dPos > QueueHelper.SearchFile(1665771))
            {
                long err = keywordsID.Seek(osVersion + dPos, (SeekOrigin)QueueHelper.SearchFile(1665775));
                sKeywordMap.filterAvailable = BuilderDesigner.UpdateXmlFile(keywordsID);
            }
            if (kmPos > QueueHelper.SearchFile(1665779))
            {
                long err = keywordsID.Seek(osVersion + kmPos, (SeekOrigin)QueueHelper.SearchFile(1665783));
                sKeywordMap.rootUri = CommandInvoker.UpdateXmlFile(keywordsID);
            }
            sKeywordMap.rootLock = new TemplateOptions[count][];
            ushort blocksCount;
            for (int i = QueueHelper.SearchFile(1665787); i < count; i += QueueHelper.SearchFile(1665811))
            {
                if (positions[i] > (uint)QueueHelper.SearchFile(1665791))
                {
                    // This seek discards its return value while the others store it, but every
                    // seek targets record start plus set position.
                    keywordsID.Seek(osVersion + positions[i], (SeekOrigin)QueueHelper.SearchFile(1665795));
                    blocksCount = AllocateOptions(keywordsID, ref sKeywordMap.logToken);
                    ushort[] offsets = new ushort[blocksCount];
                    HideRegistry(keywordsID, offsets, ref sKeywordMap.logToken);
                    sKeywordMap.rootLock[i] = new TemplateOptions[blocksCount];
                    for (int block = QueueHelper.SearchFile(1665799); block < blocksCount; block += QueueHelper.SearchFile(1665807))
                    {
                        long err = keywordsID.Seek(osVersion + positions[i] + offsets[block], (SeekOrigin)QueueHelper.SearchFile(1665803));
                        sKeywordMap.rootLock[i][block] = TemplateOptions.UpdateXmlFile(keywordsID);
                    }
                }
            }
            return sKeywordMap;
        }
        internal override bool AttachMenuItem(int keywordsID)
        {
            return filterAvailable.AttachMenuItem(keywordsID);
        }

        internal override ushort[] ResolveActivity(params ushort[] keywordsID)
        {
            List<ushort> techMemory = new List<ushort>(keywordsID.Length);
            bool found;
            for (int dnum = QueueHelper.SearchFile(1665815); dnum < keywordsID.Length; dnum += QueueHelper.SearchFile(1665895))
            {
                found = QueueHelper.SearchFile(1665819) != 0;
                // The first-id map only admits the run. Its index is used for the bounds test, not
                // to choose the rule set.
                int index = filterAvailable.SearchTreeNode(keywordsID[dnum]);
                if ((index == QueueHelper.SearchFile(1665823) ? QueueHelper.SearchFile(1665827) : index < rootLock.Length ? 1 : 0) != 0)
                {
                    // The rule set is chosen by the first id's class, so ids that share a class
                    // share rules. The class must also fall below rootLock.Length.
                    int kmIndex = rootUri.DetachIcon(keywordsID[dnum]);
                    if ((kmIndex == QueueHelper.SearchFile(1665831) ? QueueHelper.SearchFile(1665835) : kmIndex < rootLock.Length ? 1 : 0) != 0)
                    {
                        TemplateOptions[] matched = rootLock[kmIndex];
                        TemplateOptions match;
                        for (int i = QueueHelper.SearchFile(1665839); i < matched.Length; i += QueueHelper.SearchFile(1665887))
                        {
                            match = matched[i];
                            int j = QueueHelper.SearchFile(1665843);
                            int k = dnum + QueueHelper.SearchFile(1665847);
                            while ((k >= keywordsID.Length ? QueueHelper.SearchFile(1665863) : j < match.ShowXmlFile.Length ? 1 : 0) != 0)
                            {
                                // Each following input id is classified before it is compared with
                                // the rule list. This reuses kmIndex, which is no longer needed
                                // once the rule set has been picked.
                                kmIndex = rootUri.DetachIcon(keywordsID[k]);
                                if ((kmIndex == match.ShowXmlFile[j] ? 1 : 0) == QueueHelper.SearchFile(1665851))
                                {
                                    break;
                                }
                                k += QueueHelper.SearchFile(1665855);
                                j += QueueHelper.SearchFile(1665859);
                            }
                            if (j == match.ShowXmlFile.Length)
                            {
                                int[] mappings = match.OpenDialog;
                                j = QueueHelper.SearchFile(1665867);
                                for (; j < mappings.Length; j += QueueHelper.SearchFile(1665879))
                                {
                                    int fromIdx = mappings[j];
                                    int svcIdx = mappings[j + QueueHelper.SearchFile(1665871)];
                                    // Output ids come from the input run at the matched position,
                                    // so they are real glyphs rather than class values.
                                    int id = fromIdx == 0 ? keywordsID[dnum] : keywordsID[dnum + QueueHelper.SearchFile(1665847) + fromIdx - QueueHelper.SearchFile(1665875)];

                                    id = (ushort)(InsertPartition.PrintMemory.RemoveSelection[svcIdx] as StreamProvider).EditView(id);
                                    techMemory.Add((ushort)id);
                                }
                                // The assignment to found and the skip past the run work the same
                                // way as in XmlFileFactory, so the input id is copied only when no
                                // rule matched.
                                found = QueueHelper.SearchFile(1665883) != 0;
                                dnum += match.ShowXmlFile.Length;
                                break;
                            }
                        }
                    }
                }
                if ((found ? 1 : 0) == QueueHelper.SearchFile(1665891))
                {
                    techMemory.Add(keywordsID[dnum]);

                }
            }
            return techMemory.ToArray();

        }
        public override string ToString()
        {
                   return LineManager.ExtractControl(494921);
        }
    }
    /// <summary>
    /// This is the variant for selector offset 2. Instead of a rule table it holds one
    /// BuilderDesigner per run position and a single mapping table. That table applies when every
    /// position's map accepts the corresponding input id.
    /// </summary>
    public class TextFileAttribute : GroupSite
    {
        BuilderDesigner[] captionToken;
        int[] categoryInitialized;
        internal TextFileAttribute()
            : base()
        {

        }
        internal BuilderDesigner[] DisconnectToolbox { get { return captionToken; } }
        internal int[] OpenDialog { get { return categoryInitialized; } }
        /// <summary>
        /// Both counts are read before the position array. The mapping array follows the positions
        /// directly in the stream, and the per-position maps are reached afterwards by seeking.
        /// </summary>
        internal static TextFileAttribute ExitImage(Stream keywordsID)
        {
            long osVersion = keywordsID.Position;
            TextFileAttribute sKeyMaps = new TextFileAttribute();
            sKeyMaps.lastWindow = AllocateOptions(keywordsID, ref sKeyMaps.logToken);
            ushort count = AllocateOptions(keywordsID, ref sKeyMaps.logToken);
            ushort tableCount = AllocateOptions(keywordsID, ref sKeyMaps.logToken);
            ushort[] positions = new ushort[count];
            HideRegistry(keywordsID, positions, ref sKeyMaps.logToken);
            sKeyMaps.captionToken = new BuilderDesigner[count];
            // tableCount counts mapping records of a fixed width, which are read later as source
            // and provider index pairs.
            sKeyMaps.categoryInitialized = new int[tableCount * QueueHelper.SearchFile(1665899)];
            HideRegistry(keywordsID, sKeyMaps.categoryInitialized, ref sKeyMaps.logToken);
            for (int i = QueueHelper.SearchFile(1665903); i < positions.Length; i += QueueHelper.SearchFile(1665915))
            {
                // A position not above the threshold leaves that slot of captionToken null.
                if (positions[i] > QueueHelper.SearchFile(1665907))
                {
                    long err = keywordsID.Seek(osVersion + positions[i], (SeekOrigin)QueueHelper.SearchFile(1665911));
                    sKeyMaps.captionToken[i] = BuilderDesigner.UpdateXmlFile(keywordsID);
                }
            }
            return sKeyMaps;
        }
        internal override bool AttachMenuItem(int keywordsID)
        {
            // Membership is tested against a single map chosen by a fixed index into captionToken.
            return captionToken[QueueHelper.SearchFile(1665919)].AttachMenuItem(keywordsID);
        }

        internal override ushort[] ResolveActivity(params ushort[] keywordsID)
        {
            List<ushort> techMemory = new List<ushort>(keywordsID.Length);
            bool found;
            for (int dnum = QueueHelper.SearchFile(1665923); dnum < keywordsID.Length; dnum += QueueHelper.SearchFile(1665975))
            {
                found = QueueHelper.SearchFile(1665927) != 0;
                // i walks the per-position maps while k walks the input from dnum, so
                // captionToken[i] tests keywordsID[dnum + i]. The walk also stops if the input
                // ends first.
                int i = QueueHelper.SearchFile(1665931), k = dnum;
                while ((k >= keywordsID.Length ? QueueHelper.SearchFile(1665947) : i < captionToken.Length ? 1 : 0) != 0)
                {
                    // A lookup result equal to the fixed value ends the walk early, leaving i
                    // below captionToken.Length so no mapping is applied.
                    if (captionToken[i].SearchTreeNode(keywordsID[k]) == QueueHelper.SearchFile(1665935))
                    {
                        break;
                    }
                    k += QueueHelper.SearchFile(1665939);
                    i += QueueHelper.SearchFile(1665943);
                }
                if (i == captionToken.Length)
                {
                    i = QueueHelper.SearchFile(1665951);
                    for (; i < categoryInitialized.Length; i += QueueHelper.SearchFile(1665959))
                    {
                        int fromIdx = categoryInitialized[i];
                        int svcIdx = categoryInitialized[i + QueueHelper.SearchFile(1665955)];
                        // Here fromIdx is an offset from dnum into the input itself, as in the
                        // class-based rules.
                        int id = keywordsID[dnum + fromIdx];

                        id = (ushort)(InsertPartition.PrintMemory.RemoveSelection[svcIdx] as StreamProvider).EditView(id);
                        techMemory.Add((ushort)id);
                    }
                    found = QueueHelper.SearchFile(1665963) != 0;
                    // Moves dnum by the run length less a fixed amount, and the loop step is added
                    // afterwards. For example, with three maps dnum goes from 5 to 8, minus that
                    // amount, before the step.
                    dnum = dnum + captionToken.Length - QueueHelper.SearchFile(1665967);

                }
                if ((found ? 1 : 0) == QueueHelper.SearchFile(1665971))
                {
                    techMemory.Add(keywordsID[dnum]);
                }
            }
            return techMemory.ToArray();

        }
        public override string ToString()
        {
            return LineManager.ExtractControl(494972);
        }

    }
    /// <summary>
    /// Holds one rule: ShowXmlFile lists the values that must follow a run's first id, and
    /// OpenDialog is a flat array of mapping pairs.
    /// </summary>
    class TemplateOptions : ViewFactory
    {
        ushort currentData;
        int[] currentReason;
        int[] categoryInitialized;

        public TemplateOptions()
            : base()
        {
        }
        internal int[] ShowXmlFile { get { return currentReason; } }
        internal int[] OpenDialog { get { return categoryInitialized; } }
        /// <summary>
        /// Reads sequentially from the current position, with both counts in the header ahead of
        /// the two arrays. The owner matches the run's first id through its own map, so the list
        /// covers only the later ids and is the stored length less a fixed amount.
        /// </summary>
        internal static TemplateOptions UpdateXmlFile(Stream keywordsID)
        {
            TemplateOptions sMapBlock = new TemplateOptions();
            sMapBlock.currentData = AllocateOptions(keywordsID, ref sMapBlock.logToken);

            ushort count = AllocateOptions(keywordsID, ref sMapBlock.logToken);
            sMapBlock.currentReason = new int[sMapBlock.currentData - QueueHelper.SearchFile(1665979)];

            HideRegistry(keywordsID, sMapBlock.currentReason, ref sMapBlock.logToken);
            // count is the number of mapping records, and each record has a fixed width.
            sMapBlock.categoryInitialized = new int[count * QueueHelper.SearchFile(1665983)];

            HideRegistry(keywordsID, sMapBlock.categoryInitialized, ref sMapBlock.logToken);


            return sMapBlock;
        }

    }
    /// <summary>
    /// Base class whose virtual members give defaults to variants that do not override them.
    /// IncreaseDevice is a plain stored int.
    /// </summary>
    public class ImageDesigner : ViewFactory
    {
        int fontToken;
        public ImageDesigner()
            : base()
        {
        }
        internal int IncreaseDevice { get { return fontToken; } set { fontToken = value; } }

        internal virtual bool AttachMenuItem(int keywordsID)
        {
            // Variants that do not override AttachMenuItem throw NotSupportedException.
            throw new NotSupportedException();
        }
        internal virtual int EditView(int keywordsID)
        {
            // The default EditView ignores its argument and returns a fixed value.
            return QueueHelper.SearchFile(1665987);
        }

        internal virtual ushort[] ResolveActivity(params ushort[] keywordsID)
        {
            return null;
        }
    }
    /// <summary>
    /// Holds a list of BuilderDesigner maps read from 32-bit offsets.
    /// </summary>
    class AspectSite : ViewFactory
    {
        BuilderDesigner[] captionToken;
        internal AspectSite()
            : base()
        {
        }
        internal BuilderDesigner[] DisconnectToolbox { get { return captionToken; } set { captionToken = value; } }
        /// <summary>
        /// Only one selector value builds an instance, and any other value returns null. Positions
        /// are read as uint through ReducePage, unlike the ushort positions in the other readers,
        /// and every position is followed without a threshold check.
        /// </summary>
        internal static AspectSite UpdateXmlFile(Stream keywordsID)
        {
            long osVersion = keywordsID.Position;
            AspectSite sMaps = null;
            bool useCount = QueueHelper.SearchFile(1665991) != 0;
            ushort type = AllocateOptions(keywordsID, ref useCount);
            if (type == QueueHelper.SearchFile(1665995))
            {
                sMaps = new AspectSite();
                ushort count = AllocateOptions(keywordsID, ref sMaps.logToken);
                uint[] positions = new uint[count];
                ReducePage(keywordsID, positions, ref sMaps.logToken);
                sMaps.captionToken = new BuilderDesigner[count];

                for (int i = QueueHelper.SearchFile(1665999); i < count; i += QueueHelper.SearchFile(1666007))
                {
                    // Each map lies at the record start plus its 32-bit position.
                    long err = keywordsID.Seek(osVersion + positions[i], (SeekOrigin)QueueHelper.SearchFile(1666003));
                    sMaps.captionToken[i] = BuilderDesigner.UpdateXmlFile(keywordsID);
                }
            }
            return sMaps;
        }
    }
    /// <summary>
    /// Base for the classifiers that FormToken uses. The static reader picks the concrete subclass
    /// from a leading selector.
    /// </summary>
    class CommandInvoker : ViewFactory
    {
        protected ushort lastWindow;
        public CommandInvoker()
            : base()
        {
        }
        internal ushort OrderControl
        {
            get { return lastWindow; }
            set { lastWindow = value; }
        }
        internal static CommandInvoker UpdateXmlFile(Stream keywordsID)
        {
            bool useCount = QueueHelper.SearchFile(1666011) != 0;
            CommandInvoker sKmBase = null;
            // The selector is read with a local flag because no instance exists yet. A selector
            // matching neither constant returns null.
            ushort type = AllocateOptions(keywordsID, ref useCount);
            if (type == QueueHelper.SearchFile(1666015))
            {
                sKmBase = EmulatorManager.SortToolbox(keywordsID);
            }
            else if (type == QueueHelper.SearchFile(1666019))
            {
                sKmBase = BitmapConverter.NavigateView(keywordsID);
            }
            return sKmBase;
        }
        /// <summary>
        /// The default classification ignores the id and returns a fixed value.
        /// </summary>
        internal virtual int DetachIcon(int keywordsID)
        {
            return QueueHelper.SearchFile(1666027);
        }
    }
    class EmulatorManager : CommandInvoker
    {
        ushort reasonDisposed;
        ushort[] childPath;

        /// <summary>
        /// The constructor sets lastWindow to a fixed value instead of reading it from the stream.
        /// </summary>
        internal EmulatorManager()
        {
            lastWindow = (ushort)QueueHelper.SearchFile(1666043);
        }
        internal static EmulatorManager SortToolbox(Stream keywordsID)
        {
            EmulatorManager sKm = new EmulatorManager();
            sKm.reasonDisposed = AllocateOptions(keywordsID, ref sKm.logToken);
            ushort count = AllocateOptions(keywordsID, ref sKm.logToken);
            // childPath is read only when logToken is still set after the two header reads.
            // Otherwise it stays null and DetachIcon has no array to index.
            if (sKm.logToken)
            {
                sKm.childPath = new ushort[count];
                HideRegistry(keywordsID, sKm.childPath, ref sKm.logToken);
            }

            return sKm;
        }
        internal override int DetachIcon(int keywordsID)
        {
            // The index is the id's distance from reasonDisposed. For example, with reasonDisposed
            // 100 and id 103, index is 3, and childPath[3] is returned if index passes the lower
            // check and is below childPath.Length. Otherwise a fixed fallback is returned.
            int index = keywordsID - reasonDisposed;
            if ((index < QueueHelper.SearchFile(1666031) ? QueueHelper.SearchFile(1666035) : index < childPath.Length ? 1 : 0) != 0)
            {
                return childPath[index];
            }
            return QueueHelper.SearchFile(1666039);

        }
    }
    /// <summary>
    /// Classifies ids by scanning fixed-width records. Each record holds a lower bound, an upper
    /// bound and a result value.
    /// </summary>
    class BitmapConverter : CommandInvoker
    {
        ushort[] nameInitialized;
        internal BitmapConverter()
        {
            lastWindow = (ushort)QueueHelper.SearchFile(1666079);
        }
        internal static BitmapConverter NavigateView(Stream keywordsID)
        {
            BitmapConverter sKeyMap = new BitmapConverter();
            ushort count = AllocateOptions(keywordsID, ref sKeyMap.logToken);
            if (sKeyMap.logToken)
            {
                // The array holds count records laid out flat, so its length is count times the
                // record width.
                sKeyMap.nameInitialized = new ushort[count * QueueHelper.SearchFile(1666047)];
                HideRegistry(keywordsID, sKeyMap.nameInitialized, ref sKeyMap.logToken);
            }
            return sKeyMap;
        }
        internal override int DetachIcon(int keywordsID)
        {
            for (int i = QueueHelper.SearchFile(1666051); i < nameInitialized.Length; i += QueueHelper.SearchFile(1666071))
            {
                // First compares the id with the lower bound at i. When the id is not below it,
                // the id is compared with the upper bound at a fixed offset. The first record that
                // passes returns its value, so records are scanned in stored order and the earlier
                // one wins where ranges overlap.
                if ((nameInitialized[i] > keywordsID ? QueueHelper.SearchFile(1666063) : (keywordsID > nameInitialized[i + QueueHelper.SearchFile(1666055)] ? 1 : 0) == QueueHelper.SearchFile(1666059) ? 1 : 0) != 0)
                {
                    return nameInitialized[i + QueueHelper.SearchFile(1666067)];
                }
            }
            return QueueHelper.SearchFile(1666075);
        }
    }
    /// <summary>
    /// Maps int keys to int values in a Dictionary. It answers lookups for the GroupSite variants,
    /// either as an index for a key or as a membership test.
    /// </summary>
    public class BuilderDesigner : ViewFactory
    {
        Dictionary<int, int> previousReason;

        internal BuilderDesigner()
        {
            previousReason = new Dictionary<int, int>();
        }
        /// <summary>
        /// Maps each of the first windowAvailable keys to its array index. A repeated key keeps its
        /// last index, and windowAvailable larger than the array length throws
        /// IndexOutOfRangeException.
        /// </summary>
        internal BuilderDesigner(int[] keywordsID, int windowAvailable)
            : this()
        {

            for (int i = QueueHelper.SearchFile(1666159); i < windowAvailable; i += QueueHelper.SearchFile(1666163))
            {
                previousReason[keywordsID[i]] = i;
            }
        }


        /// <summary>
        /// Reads the selector and count with a local flag, so the instance's logToken is never
        /// touched. The selector decides both how many ushorts to read and how to load them.
        /// </summary>
        internal static BuilderDesigner UpdateXmlFile(Stream keywordsID)
        {
            bool useCount = QueueHelper.SearchFile(1666083) != 0;
            BuilderDesigner sHashTable = new BuilderDesigner();
            ushort type = AllocateOptions(keywordsID, ref useCount);
            ushort count = AllocateOptions(keywordsID, ref useCount);
            // For example, a count of 5 gives 5 keys for one selector, and 5 times the record
            // width for the other. Any other selector keeps the initial fixed value.
            int itemCount = QueueHelper.SearchFile(1666087);
            if (type == QueueHelper.SearchFile(1666091))
            {
                itemCount = count;
            }
            else if (type == QueueHelper.SearchFile(1666095))
            {
                itemCount = count * QueueHelper.SearchFile(1666099);
            }
            // This is an unsigned comparison. When itemCount does not exceed the threshold nothing
            // more is read, the map stays empty, and every lookup returns the fallback.
            if ((uint)itemCount > (uint)QueueHelper.SearchFile(1666107))
            {
                ushort[] keys = new ushort[itemCount];
                HideRegistry(keywordsID, keys, ref useCount);
                int key1;
                int key2;
                int value;
                if (type == QueueHelper.SearchFile(1666111))
                {
                    for (int i = QueueHelper.SearchFile(1666119); i < keys.Length; i += QueueHelper.SearchFile(1666123))
                    {
                        // Each key maps to its position in the array, so a later duplicate
                        // replaces the earlier entry.
                        sHashTable.previousReason[keys[i]] = i;

                    }
                }
                else if (type == QueueHelper.SearchFile(1666115))
                {
                    // Reads flat triples of first key, last key and starting value, and expands
                    // each into individual dictionary entries.
                    for (int i = QueueHelper.SearchFile(1666127); i < keys.Length; i += QueueHelper.SearchFile(1666151))
                    {
                        key1 = keys[i];
                        key2 = keys[i + QueueHelper.SearchFile(1666131)];
                        value = keys[i + QueueHelper.SearchFile(1666135)];
                        // Walks keys upward from key1 while the test against key2 holds. Each key
                        // gets the current value, which then advances by a fixed step, so a range
                        // maps to a run of evenly spaced values.
                        for (int eachKey = key1; (eachKey > key2 ? 1 : 0) == QueueHelper.SearchFile(1666147); eachKey += QueueHelper.SearchFile(1666143))
                        {

                            sHashTable.previousReason[eachKey] = value;
                            value += QueueHelper.SearchFile(1666139);
                        }
                    }
                }
            }
            return sHashTable;
        }
        /// <summary>
        /// Returns the stored value for a present key and a fixed fallback otherwise. Callers
        /// compare the result against their own fixed values to decide whether to go on.
        /// </summary>
        internal int SearchTreeNode(int keywordsID)
        {
            if (previousReason.ContainsKey(keywordsID))
            {
                return previousReason[keywordsID];
            }
            return QueueHelper.SearchFile(1666155);
        }

        internal bool AttachMenuItem(int keywordsID)
        {
            return previousReason.ContainsKey(keywordsID);
        }
        /// <summary>
        /// Removes the key if present. A missing key leaves the map unchanged.
        /// </summary>
        internal void OrderConnection(int keywordsID)
        {
            bool removed = previousReason.Remove(keywordsID);
        }

    }
    /// <summary>
    /// Holds a selector and two signed 16-bit values. Depending on the selector, one or two extra
    /// ushorts follow in the stream.
    /// </summary>
    class TextFileResolver : ViewFactory
    {
        ushort currentSession;
        short variableHeader;
        short activeKeywords;
        ushort valuesCache;
        public TextFileResolver()
            : base()
        {
        }
        internal short FreeReference { get { return variableHeader; } }
        internal short UncheckProject { get { return activeKeywords; } }
        internal static TextFileResolver UpdateXmlFile(Stream keywordsID)
        {
            TextFileResolver sFilter = new TextFileResolver();
            sFilter.currentSession = AllocateOptions(keywordsID, ref sFilter.logToken);
            sFilter.variableHeader = BatchBuildDomain(keywordsID, ref sFilter.logToken);
            sFilter.activeKeywords = BatchBuildDomain(keywordsID, ref sFilter.logToken);
            // Only this selector stores the extra ushort, in valuesCache.
            if (sFilter.currentSession == QueueHelper.SearchFile(1666167))
            {
                sFilter.valuesCache = AllocateOptions(keywordsID, ref sFilter.logToken);
            }
            // For this selector two more ushorts are read, neither of which is stored on the
            // instance. Reading them keeps the stream positioned after the record.
            if (sFilter.currentSession == QueueHelper.SearchFile(1666171))
            {
                ushort scaleX = AllocateOptions(keywordsID, ref sFilter.logToken);
                AllocateOptions(keywordsID, ref sFilter.logToken);
            }
            return sFilter;
        }
        /// <summary>
        /// Selector values 0 to 2 above the base all return variableHeader and activeKeywords
        /// converted to double. Any other selector throws NotSupportedException.
        /// </summary>
        internal void ExtractTemplate(ReferenceContext keywordsID, out double windowAvailable, out double firstCategory)
        {
            switch (currentSession - QueueHelper.SearchFile(1666175))
            {
                case 0:
                    windowAvailable = variableHeader;
                    firstCategory = activeKeywords;
                    break;
                case 1:
                    windowAvailable = variableHeader;
                    firstCategory = activeKeywords;
                    break;
                case 2:
                    windowAvailable = variableHeader;
                    firstCategory = activeKeywords;
                    break;
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
