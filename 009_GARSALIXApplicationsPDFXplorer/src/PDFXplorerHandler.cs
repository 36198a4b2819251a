/*
 * Builds a feature and lookup map from a face's tables and keeps the settings of one plan.
 * NodeEventArgs gathers feature requests and pause callbacks for each table index. JoinStub then
 * sorts and merges those requests, gives each kept feature a bit range in a shared mask, and fills
 * an OptionsAttribute with its features, its lookups and its stage breaks. IconProvider owns that
 * map and a set of masks and flags. RegisterConfig builds the map through an ActionConverter, and
 * ExitTemplate runs it on a GlyphBuffer. AddinService holds one index per table, taken from
 * coordinates, which JoinStub passes on when it collects lookups.
 */
using System;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
/// <summary>
/// Collects requests against one face and props, then writes them into an OptionsAttribute in
/// JoinStub. Stage numbers are kept per table index: every pause moves the counter forward, and
/// every feature records the counter values it saw when it was added.
/// </summary>
internal class NodeEventArgs
{
    private ReferenceContext face;
    private SymbolToken props;
    /// <summary>
    /// Holds the next stage number for each table index. AddPause increases it, AttachView copies
    /// it into each request, and JoinStub loops stages up to its final value.
    /// </summary>
    private uint[] currentStage;
    /// <summary>
    /// Holds requests until JoinStub sorts them, merges them and clears the list, so later requests
    /// start a fresh batch.
    /// </summary>
    private System.Collections.Generic.List<NodeEventArgs.FeatureInfo> featureInfos;
    /// <summary>
    /// Holds the pause entries of each table index in the order they were added. Their index values
    /// never go down, because currentStage only grows.
    /// </summary>
    private System.Collections.Generic.List<NodeEventArgs.StageInfo>[] stages;
    /// <summary>
    /// The four arrays below are filled for each table in the constructor. JoinStub copies uriSet
    /// and urlCollection into the map and passes urlLength and firstPropStore back to the
    /// NetworkAttribute lookups.
    /// </summary>
    internal uint[] uriSet;
    internal bool[] urlCollection;
    internal uint[] urlLength;
    internal uint[] firstPropStore;
    private bool toggled;

    /// <summary>
    /// Fetches the script and language tag lists for props, then queries each table of the face
    /// once. It stores each table's per-table results, which the later lookups reuse.
    /// </summary>
    internal NodeEventArgs(ReferenceContext face, SymbolToken props)
    {
        this.face = face;
        this.props = props;
        currentStage = new uint[QueueHelper.SearchFile(1503862)];
        featureInfos = new System.Collections.Generic.List<NodeEventArgs.FeatureInfo>();
        NodeEventArgs builder = this;
        System.Collections.Generic.List<NodeEventArgs.StageInfo>[] stageLists = new System.Collections.Generic.List<NodeEventArgs.StageInfo>[QueueHelper.SearchFile(1503866)];
        stageLists[QueueHelper.SearchFile(1503870)] = new System.Collections.Generic.List<NodeEventArgs.StageInfo>();
        stageLists[QueueHelper.SearchFile(1503874)] = new System.Collections.Generic.List<NodeEventArgs.StageInfo>();
        builder.stages = stageLists;
        uriSet = new uint[QueueHelper.SearchFile(1503878)];
        urlCollection = new bool[QueueHelper.SearchFile(1503882)];
        urlLength = new uint[QueueHelper.SearchFile(1503886)];
        firstPropStore = new uint[QueueHelper.SearchFile(1503890)];
        // The counts go in as capacities and are passed by ref, so ToggleBitmap can replace them
        // with the number of tags it actually wrote.
        uint scriptCount = (uint)QueueHelper.SearchFile(1503894);
        uint languageCount = (uint)QueueHelper.SearchFile(1503898);
        uint[] scriptTags = new uint[QueueHelper.SearchFile(1503902)];
        uint[] languageTags = new uint[QueueHelper.SearchFile(1503906)];
        DeviceStream.ToggleBitmap(props.ToggleAssistant, props.lastHandler, scriptTags, ref scriptCount, languageTags, ref languageCount);
        // Each table index picks its table tag from DeviceStream.previousLock; the loops in the
        // methods below index it the same way.
        for (uint tableIndex = (uint)QueueHelper.SearchFile(1503910); tableIndex < (uint)QueueHelper.SearchFile(1503918); tableIndex += (uint)QueueHelper.SearchFile(1503914))
        {
            uint tableTag = DeviceStream.previousLock[(int)tableIndex];
            // The returned flag and both out values land in the slot of this table index, so the
            // three arrays stay aligned by table.
            urlCollection[(int)tableIndex] = NetworkAttribute.ToggleDialog(face, tableTag, scriptTags, scriptCount, out urlLength[(int)tableIndex], out uriSet[(int)tableIndex]);
            // The out value is written into firstPropStore for this table whatever the returned
            // flag says.
            bool languageFound = NetworkAttribute.ToggleAssistant(face, tableTag, urlLength[(int)tableIndex], languageTags, languageCount, out firstPropStore[(int)tableIndex]);
        }
    }

    internal bool ToggleBitmap
    {
        get
        {
            return toggled;
        }
        set
        {
            toggled = value;
        }
    }

    /// <summary>
    /// Appends a pause at the current stage of one table, then moves that stage counter on.
    /// Requests added after this call record the higher stage, so their lookups come after the
    /// pause.
    /// </summary>
    private void AddPause(uint tableIndex, PaneManager pauseFunc)
    {
        // StageInfo is a class, so setting its fields after Add still updates the entry held in
        // the list.
        NodeEventArgs.StageInfo stageInfo = new NodeEventArgs.StageInfo();
        stages[(int)tableIndex].Add(stageInfo);
        stageInfo.index = currentStage[(int)tableIndex];
        stageInfo.pauseFunc = pauseFunc;
        currentStage[(int)tableIndex] += (uint)QueueHelper.SearchFile(1503290);
    }

    /// <summary>
    /// Appends one lookup entry to map.uriSet[tableIndex] for every lookup index the face lists for
    /// this feature and variations index. Each entry carries the same mask, flags and feature tag.
    /// </summary>
    private void AddLookups(OptionsAttribute map, uint tableIndex, uint featureIndex, uint variationsIndex, int mask, bool autoZwnj, bool autoZwj, bool random, bool perSyllable, TemplateFactory featureTag)
    {
        // Provides the bound each returned index is checked against below.
        uint lookupCount = NetworkAttribute.DeployEditor(face, DeviceStream.previousLock[(int)tableIndex]);
        ushort[] lookupIndices = NetworkAttribute.LoadOutline(face, DeviceStream.previousLock[(int)tableIndex], featureIndex, variationsIndex);
        int index = QueueHelper.SearchFile(1503298);
        while (index < lookupIndices.Length)
        {
            // The empty branch skips indices on one side of the comparison with lookupCount, so
            // only indices that pass the check add an entry.
            if ((lookupIndices[index] < lookupCount ? 1 : 0) == QueueHelper.SearchFile(1503302))
            {
            }
            else
            {
                OptionsAttribute.BuilderResolver lookup = new OptionsAttribute.BuilderResolver();
                map.uriSet[(int)tableIndex].Add(lookup);
                lookup.uriSet = mask;
                lookup.keywordsID = lookupIndices[index];
                lookup.windowAvailable = autoZwnj;
                lookup.firstCategory = autoZwj;
                lookup.lastHandler = random;
                lookup.previousLock = perSyllable;
                lookup.urlCollection = featureTag;
            }
            index += QueueHelper.SearchFile(1503306);
        }
    }

    /// <summary>
    /// Checks the tables in index order. It returns early from the first table where BuildFile
    /// finds featureTag in that table's script and language slot, and otherwise falls through to
    /// the final value.
    /// </summary>
    internal bool ListActivity(uint featureTag)
    {
        for (uint tableIndex = (uint)QueueHelper.SearchFile(1503310); tableIndex < (uint)QueueHelper.SearchFile(1503322); tableIndex += (uint)QueueHelper.SearchFile(1503318))
        {
            uint featureIndex;
            if (NetworkAttribute.BuildFile(face, DeviceStream.previousLock[(int)tableIndex], urlLength[(int)tableIndex], firstPropStore[(int)tableIndex], featureTag, out featureIndex))
            {
                return QueueHelper.SearchFile(1503314) != 0;
            }
        }
        return QueueHelper.SearchFile(1503326) != 0;
    }

    /// <summary>
    /// Records one feature request. Its stage per table is fixed now from currentStage, so the
    /// position of this call between pauses decides when its lookups apply.
    /// </summary>
    internal void AttachView(uint tag, TemplateLoader flags = TemplateLoader.keywordsID, uint value = 1u)
    {
        // Requests whose tag matches this constant are dropped without adding anything.
        if ((int)tag == QueueHelper.SearchFile(1503330))
        {
        }
        else
        {
            NodeEventArgs.FeatureInfo info = new NodeEventArgs.FeatureInfo();
            featureInfos.Add(info);
            info.tag = (TemplateFactory)(int)tag;
            // Because seq is read after Add, it numbers requests from 1 in call order; for
            // example, the third request gets seq 3. Compare uses it to keep same-tag requests in
            // call order.
            info.seq = (uint)featureInfos.Count;
            info.maxValue = value;
            info.flags = flags;
            NodeEventArgs.FeatureInfo target = info;
            int defaultValue;
            // One flag bit makes the default a fixed constant instead of the requested value.
            if (((int)flags & QueueHelper.SearchFile(1503334)) != QueueHelper.SearchFile(1503338))
            {
                defaultValue = QueueHelper.SearchFile(1503342);
            }
            else defaultValue = (int)value;
            target.defaultValue = (uint)defaultValue;
            info.stage[QueueHelper.SearchFile(1503346)] = currentStage[QueueHelper.SearchFile(1503350)];
            info.stage[QueueHelper.SearchFile(1503354)] = currentStage[QueueHelper.SearchFile(1503358)];
        }
    }

    /// <summary>
    /// Forwards a ContextEditor's tag and flags with a fixed value instead of the default of 1.
    /// </summary>
    internal void AttachView(ContextEditor feature)
    {
        this.AttachView((uint)(int)feature.keywordsID, feature.windowAvailable, (uint)QueueHelper.SearchFile(1503362));
    }

    /// <summary>
    /// Same as AttachView, but ORs one extra fixed bit into the caller's flags first.
    /// </summary>
    internal void ExitProject(uint tag, TemplateLoader flags = TemplateLoader.keywordsID, uint value = 1u)
    {
        this.AttachView(tag, (TemplateLoader)(QueueHelper.SearchFile(1503366) | (int)flags), value);
    }

    /// <summary>
    /// Requests the tag with fixed flags and a fixed value, leaving no choice to the caller.
    /// </summary>
    internal void CheckBookmark(uint tag)
    {
        AttachView(tag, (TemplateLoader)QueueHelper.SearchFile(1503370), (uint)QueueHelper.SearchFile(1503374));
    }

    /// <summary>
    /// Adds a pause to one fixed table index; OpenOutline does the same for the other.
    /// </summary>
    internal void ResolvePane(PaneManager pauseFunc)
    {
        AddPause((uint)QueueHelper.SearchFile(1503378), pauseFunc);
    }

    internal void OpenOutline(PaneManager pauseFunc)
    {
        AddPause((uint)QueueHelper.SearchFile(1503382), pauseFunc);
    }

    /// <summary>
    /// Writes all collected requests into map in ordered steps. It sets the global mask, copies
    /// per-table results and finds each table's required feature, sorts and merges requests, and
    /// assigns bit ranges and feature entries. Then it adds closing pauses and walks every stage of
    /// each table to append, merge and break lookups. featureInfos is empty afterwards, while
    /// currentStage and stages keep the pauses added here.
    /// </summary>
    internal void JoinStub(OptionsAttribute map, AddinService key)
    {
        int globalBitShift = QueueHelper.SearchFile(1503386);
        int globalBitMask = QueueHelper.SearchFile(1503390) << (globalBitShift & QueueHelper.SearchFile(1503394));
        // The map's mask starts as the global bit. Default values of features with their own bit
        // range are ORed in further down.
        map.ToggleBitmap = globalBitMask;
        uint[] requiredFeatureIndex = new uint[QueueHelper.SearchFile(1503398)];
        uint[] requiredFeatureTag = new uint[QueueHelper.SearchFile(1503402)];
        uint[] requiredFeatureStage = new uint[QueueHelper.SearchFile(1503406)];
        System.Collections.Generic.Dictionary<int, int>[] featureIndices;
        int nextBit;
        uint scriptTable = (uint)QueueHelper.SearchFile(1503410);
        for (; scriptTable < (uint)QueueHelper.SearchFile(1503418); scriptTable += (uint)QueueHelper.SearchFile(1503414))
        {
            map.firstCategory[(int)scriptTable] = uriSet[(int)scriptTable];
            map.lastHandler[(int)scriptTable] = urlCollection[(int)scriptTable];
            // Gets the index and tag of each table's required feature, used later to add its
            // lookups at the right stage.
            bool requiredFound = NetworkAttribute.IncreaseXmlFile(face, DeviceStream.previousLock[(int)scriptTable], urlLength[(int)scriptTable], firstPropStore[(int)scriptTable], out requiredFeatureIndex[(int)scriptTable], out requiredFeatureTag[(int)scriptTable]);
        }
        int j, i;
        if (featureInfos.Count > QueueHelper.SearchFile(1503422))
        {
            // Any FeatureInfo can serve as the comparer, because Compare reads only its two
            // arguments. Equal tags end up adjacent, ordered by seq.
            featureInfos.Sort(featureInfos[QueueHelper.SearchFile(1503426)]);
            j = QueueHelper.SearchFile(1503430);
            i = QueueHelper.SearchFile(1503434);
            // Compacts the sorted list in place. j is the last kept slot. One branch moves entry i
            // into the slot after j; the other folds entry i into entry j.
            for (; i < featureInfos.Count; i += QueueHelper.SearchFile(1503498))
            {
                if ((featureInfos[i].tag == featureInfos[j].tag ? 1 : 0) == QueueHelper.SearchFile(1503438)) featureInfos[j = j + QueueHelper.SearchFile(1503442)] = featureInfos[i];
                else
                {
                    // When entry i has this flag bit, the later request overrides: j takes its
                    // maxValue and defaultValue and gains a bit. Otherwise j keeps the larger
                    // maxValue, so 2 and 5 give 5.
                    if ((uint)((int)featureInfos[i].flags & QueueHelper.SearchFile(1503446)) > (uint)QueueHelper.SearchFile(1503450))
                    {
                        NodeEventArgs.FeatureInfo merged = featureInfos[j];
                        merged.flags = (TemplateLoader)((int)merged.flags | QueueHelper.SearchFile(1503454));
                        featureInfos[j].maxValue = featureInfos[i].maxValue;
                        featureInfos[j].defaultValue = featureInfos[i].defaultValue;
                    }
                    else
                    {
                        if ((uint)((int)featureInfos[j].flags & QueueHelper.SearchFile(1503458)) > (uint)QueueHelper.SearchFile(1503462))
                        {
                            NodeEventArgs.FeatureInfo cleared = featureInfos[j];
                            cleared.flags = (TemplateLoader)((int)cleared.flags ^ QueueHelper.SearchFile(1503466));
                        }
                        featureInfos[j].maxValue = System.Math.Max(featureInfos[j].maxValue, featureInfos[i].maxValue);
                    }
                    NodeEventArgs.FeatureInfo target = featureInfos[j];
                    target.flags = (TemplateLoader)((int)target.flags | (int)featureInfos[i].flags & QueueHelper.SearchFile(1503470));
                    // A merged feature uses the earliest stage any of its requests saw for each
                    // table; for example, stages 4 and 1 give 1.
                    featureInfos[j].stage[QueueHelper.SearchFile(1503474)] = System.Math.Min(featureInfos[j].stage[QueueHelper.SearchFile(1503478)], featureInfos[i].stage[QueueHelper.SearchFile(1503482)]);
                    featureInfos[j].stage[QueueHelper.SearchFile(1503486)] = System.Math.Min(featureInfos[j].stage[QueueHelper.SearchFile(1503490)], featureInfos[i].stage[QueueHelper.SearchFile(1503494)]);
                }
            }
            // Drops everything after slot j, so only the merged entries remain.
            featureInfos.RemoveRange(j + QueueHelper.SearchFile(1503502), featureInfos.Count - j - QueueHelper.SearchFile(1503506));
        }
        System.Collections.Generic.Dictionary<int, int>[] indices = new System.Collections.Generic.Dictionary<int, int>[QueueHelper.SearchFile(1503510)];
        indices[QueueHelper.SearchFile(1503514)] = new System.Collections.Generic.Dictionary<int, int>();
        indices[QueueHelper.SearchFile(1503518)] = new System.Collections.Generic.Dictionary<int, int>();
        featureIndices = indices;
        uint featureTable = (uint)QueueHelper.SearchFile(1503522);
        for (; featureTable < (uint)QueueHelper.SearchFile(1503530); featureTable += (uint)QueueHelper.SearchFile(1503526))
        {
            // Fills each table's dictionary, which maps a feature tag to its feature index for
            // this face.
            NetworkAttribute.OpenNetwork(face, DeviceStream.previousLock[(int)featureTable], urlLength[(int)featureTable], firstPropStore[(int)featureTable], featureIndices[(int)featureTable]);
        }
        // nextBit is the first free bit for per-feature ranges. Each allocated feature moves it
        // forward by bitsNeeded.
        nextBit = RegistryConverter.ExtractControl(QueueHelper.SearchFile(1503534), QueueHelper.SearchFile(1503538)) + QueueHelper.SearchFile(1503542);
        int infoIndex = QueueHelper.SearchFile(1503546);
        while (infoIndex < featureInfos.Count)
        {
            NodeEventArgs.FeatureInfo info = featureInfos[infoIndex];
            int bitsNeeded;
            // Features under one flag condition and maxValue test share the global bit and need a
            // fixed width. The rest need bits for their maxValue, limited by a cap.
            if ((byte)(((int)info.flags & QueueHelper.SearchFile(1503550)) == 0 ? QueueHelper.SearchFile(1503558) : (int)info.maxValue == QueueHelper.SearchFile(1503554) ? 1 : 0) != 0)
            {
                bitsNeeded = QueueHelper.SearchFile(1503562);
            }
            else
            {
                bitsNeeded = System.Math.Min(QueueHelper.SearchFile(1503566), RegistryConverter.SearchFile(info.maxValue, QueueHelper.SearchFile(1503570)));
            }
            // Features with maxValue 0 are skipped, as are features that fail the test of their
            // range end against globalBitShift, so no range is allocated past that limit.
            if ((byte)(info.maxValue == 0u ? QueueHelper.SearchFile(1503578) : (nextBit + bitsNeeded < globalBitShift ? 1 : 0) == QueueHelper.SearchFile(1503574) ? 1 : 0) != 0)
            {
            }
            else
            {
                bool found = QueueHelper.SearchFile(1503582) != 0;
                uint[] featureIndex = new uint[QueueHelper.SearchFile(1503586)];
                OptionsAttribute.MenuItemQueue mapFeature;
                for (int featureTableIndex = QueueHelper.SearchFile(1503590); featureTableIndex < QueueHelper.SearchFile(1503606); featureTableIndex += QueueHelper.SearchFile(1503602))
                {
                    // When this request's tag is a table's required feature, the required lookups
                    // move to this request's stage.
                    if (requiredFeatureTag[featureTableIndex] == (uint)(int)info.tag)
                    {
                        requiredFeatureStage[featureTableIndex] = info.stage[featureTableIndex];
                    }
                    if (featureIndices[featureTableIndex].ContainsKey((int)info.tag))
                    {
                        featureIndex[featureTableIndex] = (uint)featureIndices[featureTableIndex][(int)info.tag];
                        found = QueueHelper.SearchFile(1503594) != 0;
                    }
                    else
                    {
                        featureIndex[featureTableIndex] = (uint)QueueHelper.SearchFile(1503598);
                    }
                }
                // Depending on found and a flag bit, DeleteDomain is tried on every table as
                // another way to get the feature index; any success sets found.
                if ((byte)(found ? QueueHelper.SearchFile(1503618) : (uint)((int)info.flags & QueueHelper.SearchFile(1503610)) > (uint)QueueHelper.SearchFile(1503614) ? 1 : 0) != 0)
                {
                    for (int searchTableIndex = QueueHelper.SearchFile(1503622); searchTableIndex < QueueHelper.SearchFile(1503630); searchTableIndex += QueueHelper.SearchFile(1503626))
                    {
                        found |= NetworkAttribute.DeleteDomain(
                            face,
                            DeviceStream.previousLock[searchTableIndex],
                            (uint)(int)info.tag,
                            out featureIndex[searchTableIndex]);
                    }
                }
                // The found state and a flag bit decide whether this request becomes a map entry
                // at all.
                if ((byte)(found ? QueueHelper.SearchFile(1503642) : ((int)info.flags & QueueHelper.SearchFile(1503634)) == QueueHelper.SearchFile(1503638) ? 1 : 0) == 0)
                {
                    mapFeature = new OptionsAttribute.MenuItemQueue();
                    map.previousLock.Add(mapFeature);
                    mapFeature.keywordsID = info.tag;
                    mapFeature.windowAvailable[QueueHelper.SearchFile(1503646)] = featureIndex[QueueHelper.SearchFile(1503650)];
                    mapFeature.windowAvailable[QueueHelper.SearchFile(1503654)] = featureIndex[QueueHelper.SearchFile(1503658)];
                    // The entry keeps the merged stage per table, which the stage walk below
                    // compares with each stage number.
                    mapFeature.firstCategory[QueueHelper.SearchFile(1503662)] = info.stage[QueueHelper.SearchFile(1503666)];
                    mapFeature.firstCategory[QueueHelper.SearchFile(1503670)] = info.stage[QueueHelper.SearchFile(1503674)];
                    mapFeature.urlLength = ((int)info.flags & QueueHelper.SearchFile(1503678)) == QueueHelper.SearchFile(1503682);
                    mapFeature.firstPropStore = ((int)info.flags & QueueHelper.SearchFile(1503686)) == QueueHelper.SearchFile(1503690);
                    mapFeature.linePosition = (uint)((int)info.flags & QueueHelper.SearchFile(1503694)) > (uint)QueueHelper.SearchFile(1503698);
                    mapFeature.managerCache = (uint)((int)info.flags & QueueHelper.SearchFile(1503702)) > (uint)QueueHelper.SearchFile(1503706);
                    if ((byte)(((int)info.flags & QueueHelper.SearchFile(1503710)) == 0 ? QueueHelper.SearchFile(1503718) : (int)info.maxValue == QueueHelper.SearchFile(1503714) ? 1 : 0) != 0)
                    {
                        mapFeature.lastHandler = globalBitShift;
                        mapFeature.previousLock = globalBitMask;
                    }
                    else
                    {
                        mapFeature.lastHandler = nextBit;
                        // The mask is the base value shifted to the range end minus the same base
                        // shifted to the range start, so it covers the bits from nextBit upward by
                        // bitsNeeded. nextBit then moves past this range.
                        mapFeature.previousLock = (QueueHelper.SearchFile(1503722) << (nextBit + bitsNeeded & QueueHelper.SearchFile(1503726))) - (QueueHelper.SearchFile(1503730) << (nextBit & QueueHelper.SearchFile(1503734)));
                        nextBit += bitsNeeded;
                        // Puts the feature's default value into its own bit range of the map's
                        // mask, shifted to the range start and clipped by the mask.
                        map.ToggleBitmap |= (int)((long)(ulong)(info.defaultValue << (mapFeature.lastHandler & QueueHelper.SearchFile(1503738))) & mapFeature.previousLock);
                    }
                    // uriSet is the base value shifted to the feature's first bit and clipped to
                    // its mask.
                    mapFeature.uriSet = QueueHelper.SearchFile(1503742) << (mapFeature.lastHandler & QueueHelper.SearchFile(1503746)) & mapFeature.previousLock;
                    mapFeature.urlCollection = (found ? 1 : 0) == QueueHelper.SearchFile(1503750);
                }
            }
            infoIndex += QueueHelper.SearchFile(1503754);
        }
        // Clears the requests so a later call starts empty. The two pauses after it close the
        // final stage of each table, so every stage gets a stage entry.
        featureInfos.Clear();
        ResolvePane(null);
        OpenOutline(null);
        // For each table and stage, in order, adds the required feature's lookups and every map
        // feature's lookups for that stage. It then merges duplicates within the stage and writes
        // a stage break when a pause belongs here.
        for (uint tableIndex = (uint)QueueHelper.SearchFile(1503758); tableIndex < (uint)QueueHelper.SearchFile(1503858); tableIndex += (uint)QueueHelper.SearchFile(1503854))
        {
            int stageIndex = QueueHelper.SearchFile(1503762);
            int lastNumLookups = QueueHelper.SearchFile(1503766);
            for (int stage = QueueHelper.SearchFile(1503770); stage < (long)(ulong)currentStage[(int)tableIndex]; stage += QueueHelper.SearchFile(1503850))
            {
                // The required feature's lookups are added only when its index passes this check
                // and its stage matches.
                if ((byte)((int)requiredFeatureIndex[(int)tableIndex] == QueueHelper.SearchFile(1503774) ? QueueHelper.SearchFile(1503778) : (long)(ulong)requiredFeatureStage[(int)tableIndex] == stage ? 1 : 0) != 0)
                {
                    AddLookups(map, tableIndex, requiredFeatureIndex[(int)tableIndex], key.keywordsID[(int)tableIndex], globalBitMask, QueueHelper.SearchFile(1503782) != 0, QueueHelper.SearchFile(1503786) != 0, QueueHelper.SearchFile(1503790) != 0, QueueHelper.SearchFile(1503794) != 0, (TemplateFactory)QueueHelper.SearchFile(1503798));
                }
                for (int mapFeatureIndex = QueueHelper.SearchFile(1503802); mapFeatureIndex < map.previousLock.Count; mapFeatureIndex += QueueHelper.SearchFile(1503806))
                {
                    if ((long)(ulong)map.previousLock[mapFeatureIndex].firstCategory[(int)tableIndex] == stage)
                    {
                        AddLookups(
                            map,
                            tableIndex,
                            map.previousLock[mapFeatureIndex].windowAvailable[(int)tableIndex],
                            key.keywordsID[(int)tableIndex],
                            map.previousLock[mapFeatureIndex].previousLock,
                            map.previousLock[mapFeatureIndex].urlLength,
                            map.previousLock[mapFeatureIndex].firstPropStore,
                            map.previousLock[mapFeatureIndex].linePosition,
                            map.previousLock[mapFeatureIndex].managerCache,
                            map.previousLock[mapFeatureIndex].keywordsID);
                    }
                }
                // lastNumLookups marks where this stage's lookups begin. Only when enough were
                // added are they sorted and merged.
                if (lastNumLookups + QueueHelper.SearchFile(1503810) < map.uriSet[(int)tableIndex].Count)
                {
                    // Sorts only this stage's lookups, so earlier stages keep their order. For
                    // example, with lastNumLookups 4 and Count 9, positions 4 to 8 are sorted.
                    map.uriSet[(int)tableIndex].Sort(lastNumLookups, map.uriSet[(int)tableIndex].Count - lastNumLookups, map.uriSet[(int)tableIndex][QueueHelper.SearchFile(1503814)]);
                    int last = lastNumLookups;
                    for (int next = last + QueueHelper.SearchFile(1503818); next < map.uriSet[(int)tableIndex].Count; next += QueueHelper.SearchFile(1503830))
                    {
                        // Compacts the same way as the feature merge. A lookup listed twice keeps
                        // one entry with the two masks ORed and two flags ANDed, so a flag stays
                        // set only if both had it.
                        if ((map.uriSet[(int)tableIndex][next].keywordsID == map.uriSet[(int)tableIndex][last].keywordsID ? 1 : 0) == QueueHelper.SearchFile(1503822))
                        {
                            map.uriSet[(int)tableIndex][last = last + QueueHelper.SearchFile(1503826)] = map.uriSet[(int)tableIndex][next];
                        }
                        else
                        {
                            map.uriSet[(int)tableIndex][last].uriSet |= map.uriSet[(int)tableIndex][next].uriSet;
                            map.uriSet[(int)tableIndex][last].windowAvailable &= map.uriSet[(int)tableIndex][next].windowAvailable;
                            map.uriSet[(int)tableIndex][last].firstCategory &= map.uriSet[(int)tableIndex][next].firstCategory;
                        }
                    }
                    map.uriSet[(int)tableIndex].RemoveRange(last + QueueHelper.SearchFile(1503834), map.uriSet[(int)tableIndex].Count - last - QueueHelper.SearchFile(1503838));
                }
                // Records the current count, which is both the next stage's start and the boundary
                // stored in a stage entry.
                lastNumLookups = map.uriSet[(int)tableIndex].Count;
                // stageIndex moves through the pause list in order. A stage entry is written when
                // the next pause's index equals this stage, and its keywordsID is the number of
                // lookups so far.
                if ((byte)(stageIndex >= stages[(int)tableIndex].Count ? QueueHelper.SearchFile(1503842) : (long)(ulong)stages[(int)tableIndex][stageIndex].index == stage ? 1 : 0) != 0)
                {
                    OptionsAttribute.PackageConverter stageMap = new OptionsAttribute.PackageConverter();
                    map.LoadOutline[(int)tableIndex].Add(stageMap);
                    stageMap.keywordsID = (uint)lastNumLookups;
                    stageMap.windowAvailable = stages[(int)tableIndex][stageIndex].pauseFunc;
                    stageIndex += QueueHelper.SearchFile(1503846);
                }
            }
        }
    }

    /// <summary>
    /// Holds one feature request. It is also the comparer used to sort requests by tag and then by
    /// seq.
    /// </summary>
    private class FeatureInfo : System.Collections.Generic.IComparer<NodeEventArgs.FeatureInfo>
    {
        internal TemplateFactory tag;
        internal uint seq;
        internal uint maxValue;
        internal TemplateLoader flags;
        internal uint defaultValue;
        /// <summary>
        /// Holds one stage number per table index, taken from currentStage when the request was
        /// added.
        /// </summary>
        internal uint[] stage = new uint[QueueHelper.SearchFile(2676847)];
        public FeatureInfo()
        {
        }

        public int Compare(NodeEventArgs.FeatureInfo x, NodeEventArgs.FeatureInfo y)
        {
            // Orders requests by tag value first and seq second. Each outcome returns a fixed
            // constant, including the case of equal tag and equal seq.
            return x.tag != y.tag ? (int)x.tag < (int)y.tag ? QueueHelper.SearchFile(2676843) : QueueHelper.SearchFile(2676839) : x.seq < y.seq ? QueueHelper.SearchFile(2676835) : x.seq > y.seq ? QueueHelper.SearchFile(2676831) : QueueHelper.SearchFile(2676827);
        }
    }

    /// <summary>
    /// Records a pause: the stage number it follows and the callback, which may be null for the
    /// closing pauses.
    /// </summary>
    private class StageInfo
    {
        internal uint index;
        internal PaneManager pauseFunc;
        public StageInfo()
        {
        }
    }
}
/// <summary>
/// Holds a built map, its props, a shaper with its data, and a set of masks and flags.
/// RegisterConfig fills the map, and ExitTemplate applies it to a buffer.
/// </summary>
public class IconProvider
{
    private OptionsAttribute map;
    private SymbolToken props;
    private PathScope shaper;
    private object data;
    /// <summary>
    /// The masks and flags below are read and written within this class only through the matching
    /// properties.
    /// </summary>
    private int fracMask;
    private int numrMask;
    private int dnomMask;
    private int rtlmMask;
    private int kernMask;
    private int trakMask;
    private bool requestedKerning;
    private bool requestedTracking;
    private bool hasFrac;
    private bool hasVert;
    private bool hasGposMark;
    private bool zeroMarks;
    private bool fallbackGlyphClasses;
    private bool fallbackMarkPositioning;
    private bool adjustMarkPositioningWhenZeroing;
    private bool applyGpos;
    private bool applyFallbackKern;
    private bool applyKern;
    private bool applyKerx;
    private bool applyMorx;
    private bool applyTrak;

    internal IconProvider()
    {
    }

    /// <summary>
    /// Each property below is a plain get and set over one field, but the property names differ
    /// from the field names, so check the backing field; for example, SaveComponent is map.
    /// </summary>
    internal OptionsAttribute SaveComponent
    {
        get
        {
            return map;
        }
        set
        {
            map = value;
        }
    }

    internal SymbolToken NavigateAssembly
    {
        get
        {
            return props;
        }
        set
        {
            props = value;
        }
    }

    internal PathScope UncheckTextFile
    {
        get
        {
            return shaper;
        }
        set
        {
            shaper = value;
        }
    }

    internal object AllocateNode
    {
        get
        {
            return data;
        }
        set
        {
            data = value;
        }
    }

    internal int EnableWindow
    {
        get
        {
            return fracMask;
        }
        set
        {
            fracMask = value;
        }
    }

    internal int SearchLine
    {
        get
        {
            return numrMask;
        }
        set
        {
            numrMask = value;
        }
    }

    internal int SelectResource
    {
        get
        {
            return dnomMask;
        }
        set
        {
            dnomMask = value;
        }
    }

    internal int GenerateRegistry
    {
        get
        {
            return rtlmMask;
        }
        set
        {
            rtlmMask = value;
        }
    }

    internal int DisconnectBitmap
    {
        get
        {
            return kernMask;
        }
        set
        {
            kernMask = value;
        }
    }

    internal int CheckDialog
    {
        get
        {
            return trakMask;
        }
        set
        {
            trakMask = value;
        }
    }

    internal bool ExitDevice
    {
        get
        {
            return requestedKerning;
        }
        set
        {
            requestedKerning = value;
        }
    }

    internal bool DeleteEditor
    {
        get
        {
            return requestedTracking;
        }
        set
        {
            requestedTracking = value;
        }
    }

    internal bool CopyProcess
    {
        get
        {
            return hasFrac;
        }
        set
        {
            hasFrac = value;
        }
    }

    internal bool DisableAddin
    {
        get
        {
            return hasVert;
        }
        set
        {
            hasVert = value;
        }
    }

    internal bool UncheckDevice
    {
        get
        {
            return hasGposMark;
        }
        set
        {
            hasGposMark = value;
        }
    }

    internal bool ToggleMenu
    {
        get
        {
            return zeroMarks;
        }
        set
        {
            zeroMarks = value;
        }
    }

    internal bool LoadConnection
    {
        get
        {
            return fallbackGlyphClasses;
        }
        set
        {
            fallbackGlyphClasses = value;
        }
    }

    internal bool OpenStream
    {
        get
        {
            return fallbackMarkPositioning;
        }
        set
        {
            fallbackMarkPositioning = value;
        }
    }

    internal bool GenerateView
    {
        get
        {
            return adjustMarkPositioningWhenZeroing;
        }
        set
        {
            adjustMarkPositioningWhenZeroing = value;
        }
    }

    internal bool AllocateTemplate
    {
        get
        {
            return applyGpos;
        }
        set
        {
            applyGpos = value;
        }
    }

    internal bool ReplaceFunction
    {
        get
        {
            return applyFallbackKern;
        }
        set
        {
            applyFallbackKern = value;
        }
    }

    internal bool AttachProcess
    {
        get
        {
            return applyKern;
        }
        set
        {
            applyKern = value;
        }
    }

    internal bool JoinEmulator
    {
        get
        {
            return applyKerx;
        }
        set
        {
            applyKerx = value;
        }
    }

    internal bool NavigateTextFile
    {
        get
        {
            return applyMorx;
        }
        set
        {
            applyMorx = value;
        }
    }

    internal bool AllocateView
    {
        get
        {
            return applyTrak;
        }
        set
        {
            applyTrak = value;
        }
    }

    /// <summary>
    /// Takes props from planKey, then replaces map with a new OptionsAttribute. It initializes the
    /// planner before asking it to fill this object for planKey.RebuildToolbar.
    /// </summary>
    internal bool RegisterConfig(ReferenceContext face, ReferenceHelper planKey)
    {
        props = planKey.SearchFile;
        map = new OptionsAttribute();
        ActionConverter planner = new ActionConverter(face, props);
        planner.OpenNetwork();
        planner.IncreaseXmlFile(this, planKey.RebuildToolbar);
        // shaper is read with no null check, so it must already be set through UncheckTextFile
        // when this line runs.
        if (shaper.SaveConnection)
        {
            data = shaper.TestCondition(this);
        }
        // Returns the same constant on every path; a failure can only surface as an exception.
        return QueueHelper.SearchFile(1503922) != 0;
    }

    /// <summary>
    /// Uses whatever map holds, so RegisterConfig or SaveComponent must have set it first.
    /// </summary>
    internal void ExitTemplate(ReferenceContext face, GlyphBuffer buffer)
    {
        map.SortEmulator(this, face, buffer);
    }
}
/// <summary>
/// Holds one index per table, filled from coordinates. JoinStub passes these as the variations
/// index when it collects lookups.
/// </summary>
internal class AddinService
{
internal uint[] keywordsID = new uint[QueueHelper.SearchFile(1503958)];
public AddinService()
{
}
/// <summary>
/// Looks up an index for each table from the coordinates and stores it through the out argument.
/// </summary>
internal void ExtractControl(ReferenceContext face, int[] coords, uint coordCount)
{
    for (uint tableIndex = (uint)QueueHelper.SearchFile(1503926); tableIndex < (uint)QueueHelper.SearchFile(1503934); tableIndex += (uint)QueueHelper.SearchFile(1503930))
    {
        // coordCount is passed by ref, so any change made by one table's call carries over to the
        // next table's call.
        bool found = NetworkAttribute.ToggleBitmap(face, DeviceStream.previousLock[(int)tableIndex], coords, ref coordCount, out this.keywordsID[(int)tableIndex]);
    }
}
/// <summary>
/// Compares the entries at two indices with another instance. A mismatch in the first pair gives a
/// fixed constant; otherwise the result is whether the second pair match.
/// </summary>
internal bool SearchFile(AddinService other)
{
    return (this.keywordsID[QueueHelper.SearchFile(1503938)] != other.keywordsID[QueueHelper.SearchFile(1503942)] ? QueueHelper.SearchFile(1503954) : this.keywordsID[QueueHelper.SearchFile(1503946)] == other.keywordsID[QueueHelper.SearchFile(1503950)] ? 1 : 0) != 0;
}
}
}
