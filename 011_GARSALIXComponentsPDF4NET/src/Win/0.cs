/*
 * Reads glyph substitution lookups in the OpenType layout style from a stream and applies them to
 * arrays of glyph ids. DeviceList.ExtractToolbox reads a lookup and hands each subtable to a
 * parser chosen by the lookup's type number from Deployment. Each parser records the stream
 * position on entry as its base and seeks to base plus offset for nested tables, so the stream
 * must sit at a table's start before its parser is called. IncreaseSymbol overrides rewrite a
 * glyph array by matching patterns. On a match, most of them apply a nested lookup fetched by
 * index from SearchFunction.EditCondition.RegisterBuilder to single glyphs through
 * DeviceList.RebuildNetwork. Read failures do not throw here; each read updates an isValid flag
 * passed by ref.
 */
using System.IO;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// WindowStack class.
    /// </summary>
	/// <internalAPI />
    internal class WindowStack : DriveStack
    {
        #region Class Vars

        /// <summary>
        /// Coverage tables from the first offset array read by ShowGroup. IncreaseSymbol matches
        /// them backwards: entry 0 against the glyph just before the current position, entry 1
        /// against the glyph before that, and so on.
        /// </summary>
        ControlQueue[]  ContentList;
        /// <summary>
        /// Coverage tables from the second offset array, matched forward starting at the current
        /// glyph. Their count is the number of input glyphs that one match consumes.
        /// </summary>
        ControlQueue[]  ContextArray;
        /// <summary>
        /// Coverage tables from the third offset array, matched forward from the first glyph after
        /// the run matched by ContextArray.
        /// </summary>
        ControlQueue[]  QuoteData;
        /// <summary>
        /// Flat pairs: an even entry is a position relative to the start of the match, and the odd
        /// entry after it is an index into RegisterBuilder. The array length is twice the record
        /// count.
        /// </summary>
        ushort[]        FastPath;

        #endregion Class Vars

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowStack"/> class.
        /// </summary>
        internal WindowStack()
        {
        }
        /// <summary>
        /// Reads four counted blocks in a fixed order (format, then three offset arrays, then the
        /// record pairs) and only then resolves the offsets. All offsets are added to the position
        /// on entry. After return the stream sits after the last coverage table read, not at the
        /// end of this table.
        /// </summary>
        internal static WindowStack ShowGroup(Stream reasonCount)
        {
            // Base for every offset in this table. Example: entered at 100 with an offset of 20,
            // the coverage is read from 120.
            long nextSendOffset = reasonCount.Position;

            WindowStack result = new WindowStack();
            // The format word is stored as is. result.isValid is passed by ref to every read so
            // that a failed read is reflected on the result object.
            result.valuesInitialized = OtfTable.ExtractView(reasonCount, ref result.isValid);
            // Get lengths
            ushort length = OtfTable.ExtractView(reasonCount, ref result.isValid);
            // Every offset array is read before any seek, because the seeks below move the stream
            // away from the header.
            ushort[] offsetsLight = new ushort[length];
            OtfTable.DeployDomain(reasonCount, offsetsLight, ref result.isValid);
            result.ContentList = new ControlQueue[length];
            // New marks sets
            length = OtfTable.ExtractView(reasonCount, ref result.isValid);
            ushort[] offsetsContext = new ushort[length];
            OtfTable.DeployDomain(reasonCount, offsetsContext, ref result.isValid);
            result.ContextArray = new ControlQueue[length];
            // Old marks sets
            length = OtfTable.ExtractView(reasonCount, ref result.isValid);
            ushort[] offsetsQuote = new ushort[length];
            OtfTable.DeployDomain(reasonCount, offsetsQuote, ref result.isValid);
            result.QuoteData = new ControlQueue[length];
            // What to upgrade to
            length = OtfTable.ExtractView(reasonCount, ref result.isValid);
            // The record count is a ushort promoted to int before the multiplication, so it cannot
            // overflow. Example: 3 records give 6 entries.
            result.FastPath = new ushort[length * 2];
            OtfTable.DeployDomain(reasonCount, result.FastPath, ref result.isValid);
            for (int count = 0; count < result.ContentList.Length; count++)
            {
                // A zero offset means no table, and the slot is left null.
                if (offsetsLight[count] > 0)
                {
                    long resultNext = reasonCount.Seek(nextSendOffset + offsetsLight[count], SeekOrigin.Begin);
                    result.ContentList[count] = ControlQueue.ExtractToolbox(reasonCount);
                }
            }
            // Resolves the ContextArray coverages the same way; seeks use the saved base, not the
            // current position.
            for (int count = 0; count < result.ContextArray.Length; count++)
            {
                if (offsetsContext[count] > 0)
                {
                    long resultNext = reasonCount.Seek(nextSendOffset + offsetsContext[count], SeekOrigin.Begin);
                    result.ContextArray[count] = ControlQueue.ExtractToolbox(reasonCount);
                }
            }
            // Resolves the QuoteData coverages the same way as the two loops above.
            for (int count = 0; count < result.QuoteData.Length; count++)
            {
                if (offsetsQuote[count] > 0)
                {
                    reasonCount.Seek(nextSendOffset + offsetsQuote[count], SeekOrigin.Begin);
                    result.QuoteData[count] = ControlQueue.ExtractToolbox(reasonCount);
                }
            }
            return result;
        }
        /// <summary>
        /// Do substitutions
        /// </summary>
        internal override ushort[] IncreaseSymbol(params ushort[] eventData)
        {
            // Walks the input once from left to right. At each position it tries a three-part
            // match; on success it emits one glyph per FastPath record, otherwise it copies the
            // glyph. The output can therefore be longer or shorter than the input.
            List<ushort> result = new List<ushort>(eventData.Length);

            for (int countIn = 0; countIn < eventData.Length; countIn++)
            {
                bool found = false;
                // #1.1: Check OLD matching
                int countMark = 0;
                int countUnmatch = countIn;
                // DetachCondition returning -1 means the glyph is not in that coverage. countMark
                // reaches ContextArray.Length only if every entry matched before the input ran
                // out.
                for (; countUnmatch < eventData.Length && countMark < ContextArray.Length; countUnmatch++, countMark++)
                {
                    if (ContextArray[countMark].DetachCondition(eventData[countUnmatch]) == -1)
                        break;
                }

                // 1.1: Check NEW against OLD, if all OLD matched
                if (countMark == ContextArray.Length)
                {
                    countMark = 0;
                    // The backward match starts one glyph before the current one. At countIn 0
                    // this loop does not run, so a non-empty ContentList cannot match at the first
                    // glyph.
                    countUnmatch = countIn - 1;

                    // matching against NEW
                    for (; countUnmatch >= 0 && countUnmatch < eventData.Length && countMark < ContentList.Length; countUnmatch--, countMark++)
                    {
                        if (ContentList[countMark].DetachCondition(eventData[countUnmatch]) == -1)
                            break;
                    }

                    // 1.2: All NEW matched
                    if (countMark == ContentList.Length)
                    {
                        countMark = 0;
                        // The lookahead begins right after the forward run. Example: countIn 2
                        // with 3 ContextArray entries starts the check at index 5.
                        countUnmatch = countIn + ContextArray.Length;

                        // matching against old
                        for (; countUnmatch >= 0 && countUnmatch < eventData.Length && countMark < QuoteData.Length; countUnmatch++, countMark++)
                        {
                            if (QuoteData[countMark].DetachCondition(eventData[countUnmatch]) == -1)
                                break;
                        }
                        // 1.3: All old matched
                        if (countMark == QuoteData.Length)
                        {
                            // Generate ligature
                            countMark = 0;
                            // Records are processed in stored order. A record whose position falls
                            // beyond the end of the input is skipped and emits nothing.
                            for (; countMark < FastPath.Length; countMark += 2)
                            {
                                ushort checkPos = FastPath[countMark];
                                ushort checkLookup = FastPath[countMark + 1];
                                if (countIn + checkPos >= eventData.Length)
                                    continue;

                                // Get matched substitution
                                ushort foundMark = eventData[countIn + checkPos];
                                // The nested lookup maps the single glyph.
                                // DeviceList.RebuildNetwork returns its input when no subtable
                                // maps it, so the glyph is emitted unchanged in that case.
                                foundMark = (ushort)(SearchFunction.EditCondition.RegisterBuilder[(int)checkLookup] as DeviceList).RebuildNetwork(foundMark);
                                result.Add(foundMark);
                            }
                            // Move to next mark
                            found = true;
                            // Moves to the last glyph of the matched run; the loop's increment
                            // then moves past it. Example: countIn 2 with 3 entries becomes 4, and
                            // the next iteration starts at 5.
                            countIn += ContextArray.Length - 1;
                        }
                    }
                }

                // Mark not matched
                if (!found)
                {
                    // Glyphs at positions where no full match started are copied unchanged.
                    result.Add(eventData[countIn]);
                }
            }
            return result.ToArray();
        }


        /// <summary>
        /// Returns a label obtained from FileAttribute.DisablePackage by a fixed key. Every
        /// ToString in this file follows this pattern, each with its own key.
        /// </summary>
        public override string ToString()
        {
            return FileAttribute.DisablePackage(89809);
        }
    }
    #region OptionsManager

    /// <summary>
    /// OptionsManager class.
    /// </summary>
	/// <internalAPI />
    internal class OptionsManager : OtfTable
    {
        /// <summary>
        /// First counted array. Its length is kept exactly as read.
        /// </summary>
        ushort[] rootSyncObject;
        /// <summary>
        /// Raw count read for the second array. It is kept unmodified, while urlPosition holds one
        /// entry fewer.
        /// </summary>
        ushort optionsHeader;
        /// <summary>
        /// Holds optionsHeader minus one entries, or none when the count is zero.
        /// </summary>
        ushort[] urlPosition;
        /// <summary>
        /// Third counted array, kept at its full length.
        /// </summary>
        ushort[] outputSet;
        /// <summary>
        /// Pairs of position and lookup index, twice the count read.
        /// </summary>
        ushort[] nextUserData;

        public OptionsManager() : base()
        {
        }

        internal ushort[] EnableView
        {
            get { return this.rootSyncObject; }
        }

        internal ushort[] CloseCondition
        {
            get { return this.urlPosition; }
        }

        internal ushort[] QuotePage
        {
            get { return this.outputSet; }
        }

        internal ushort[] FindWindow
        {
            get { return this.nextUserData; }
        }

        /// <summary>
        /// Reads four counted blocks sequentially from the current position, with no seeks. It
        /// leaves the stream just after the last pair.
        /// </summary>
        internal static OptionsManager ExtractToolbox(Stream reasonCount)
        {
            OptionsManager result = new OptionsManager();

            // Load
            ushort length = OtfTable.ExtractView(reasonCount, ref result.isValid);
            result.rootSyncObject = new ushort[length];
            OtfTable.DeployDomain(reasonCount, result.rootSyncObject, ref result.isValid);

            // Lookahead
            result.optionsHeader = OtfTable.ExtractView(reasonCount, ref result.isValid);

            // Backtrack
            result.urlPosition = new ushort[result.optionsHeader > 0 ? result.optionsHeader - 1 : 0];
            // The array was sized one less than the count read, and a zero count is guarded so the
            // size never goes negative. Example: a count of 3 reads 2 values.
            OtfTable.DeployDomain(reasonCount, result.urlPosition, ref result.isValid);

            // Output
            length = OtfTable.ExtractView(reasonCount, ref result.isValid);
            result.outputSet = new ushort[length];
            OtfTable.DeployDomain(reasonCount, result.outputSet, ref result.isValid);

            // Subst
            length = OtfTable.ExtractView(reasonCount, ref result.isValid);
            // Sized as count times two, so each record supplies a position and a lookup index.
            result.nextUserData = new ushort[length * 2];
            OtfTable.DeployDomain(reasonCount, result.nextUserData, ref result.isValid);

            return result;
        }
    }
    /// <summary>
    /// DialogSerializer class.
    /// </summary>
	/// <internalAPI />
    internal class DialogSerializer : OtfTable
    {
        /// <summary>
        /// Fields and properties mirror OptionsManager one for one.
        /// </summary>
        ushort[] rootSyncObject;
        ushort optionsHeader;
        ushort[] urlPosition;
        ushort[] outputSet;
        ushort[] nextUserData;

        public DialogSerializer() : base()
        {
        }

        internal ushort[] EnableView
        {
            get { return this.rootSyncObject; }
        }

        internal ushort[] CloseCondition
        {
            get { return this.urlPosition; }
        }

        internal ushort[] QuotePage
        {
            get { return this.outputSet; }
        }

        internal ushort[] FindWindow
        {
            get { return this.nextUserData; }
        }

        /// <summary>
        /// Reads exactly the same layout as OptionsManager.ExtractToolbox, in the same order and
        /// with the same count-minus-one rule for the second array.
        /// </summary>
        internal static DialogSerializer ExtractToolbox(Stream reasonCount)
        {
            DialogSerializer result = new DialogSerializer();

            // Load
            ushort length = OtfTable.ExtractView(reasonCount, ref result.isValid);
            result.rootSyncObject = new ushort[length];
            OtfTable.DeployDomain(reasonCount, result.rootSyncObject, ref result.isValid);

            // Lookahead
            result.optionsHeader = OtfTable.ExtractView(reasonCount, ref result.isValid);

            // Backtrack
            result.urlPosition = new ushort[result.optionsHeader > 0 ? result.optionsHeader - 1 : 0];
            OtfTable.DeployDomain(reasonCount, result.urlPosition, ref result.isValid);

            // Output
            length = OtfTable.ExtractView(reasonCount, ref result.isValid);
            result.outputSet = new ushort[length];
            OtfTable.DeployDomain(reasonCount, result.outputSet, ref result.isValid);

            // Subst
            length = OtfTable.ExtractView(reasonCount, ref result.isValid);
            result.nextUserData = new ushort[length * 2];
            OtfTable.DeployDomain(reasonCount, result.nextUserData, ref result.isValid);

            return result;
        }
    }
    #endregion OptionsManager

    #region DatabaseHelper
    /// <summary>
    /// DatabaseHelper class.
    /// </summary>
	/// <internalAPI />
    internal class DatabaseHelper : SymbolLoader
    {
        #region Class Vars

        /// <summary>
        /// Format word, written directly by the subclasses' parsers. It is protected so that they
        /// can set it.
        /// </summary>
        protected ushort valuesInitialized;
        /// <summary>
        /// Set by ExtractToolbox after parsing. Subclass IncreaseSymbol methods reach
        /// RegisterBuilder through it as SearchFunction.
        /// </summary>
        PluginHelper lockCollection;

        #endregion Class Vars

        #region Properties

        internal ushort SortTextFile
        {
            set { this.valuesInitialized = value; }
            get { return this.valuesInitialized; }
        }

        internal PluginHelper SearchFunction
        {
            set { this.lockCollection = value; }
            get { return this.lockCollection; }
        }

        #endregion Properties

        /// <summary>
        /// Initializes a new instance of the <see cref="DatabaseHelper"/> class.
        /// </summary>
        public DatabaseHelper()
        {
        }
        /// <summary>
        /// Peeks at the format word and hands the stream to the parser for that format. It returns
        /// null when the read fails or the format is not 1, 2 or 3.
        /// </summary>
        internal static DatabaseHelper ExtractToolbox(Stream reasonCount, PluginHelper sessionList)
        {
            long nextSendOffset = reasonCount.Position;

            DatabaseHelper result = null;
            bool formatValid = true;
            // A local flag is used because no instance exists yet to hold isValid.
            ushort format = OtfTable.ExtractView(reasonCount, ref formatValid);
            if (formatValid)
            {
                // Steps back over the format word just read, so the chosen parser starts at the
                // table start, records that as its base and reads the format itself.
                long resultNext = reasonCount.Seek(-2, SeekOrigin.Current);
                switch (format)
                {
                    case 1: result = MenuOptions.ClearQueue(reasonCount); break;
                    case 2: result = DialogList.FormatDeployment(reasonCount); break;
                    case 3: result = ImageQueue.ShowGroup(reasonCount); break;
                    default: break;
                }
            }

            if (result != null)
            {
                // The format parsers do not take the PluginHelper, so it is attached here. It must
                // be in place before IncreaseSymbol runs on the result.
                result.lockCollection = sessionList;
            }
            return result;
        }
        /// <summary>
        /// Apply the substitution
        /// </summary>
        internal override ushort[] IncreaseSymbol(params ushort[] eventData)
        {
            // ExtractToolbox only returns MenuOptions, DialogList or ImageQueue instances, and
            // each of them overrides this.
            return null;

        }

        public override string ToString()
        {
            return FileAttribute.DisablePackage(89878);
        }
    }
    #endregion DatabaseHelper

    #region MigrationContext

    /// <summary>
    /// MenuOptions class.
    /// </summary>
	/// <internalAPI />
    internal class MenuOptions : DatabaseHelper
    {
        /// <summary>
        /// Coverage table. The index a glyph gets here selects its rule set in CursorArray.
        /// </summary>
        ControlQueue ContextMap;
        /// <summary>
        /// Rules indexed by [rule set][rule]. A set whose offset was zero stays null.
        /// </summary>
        LineStack[][] CursorArray;

        internal MenuOptions() : base()
        {

        }

        /// <summary>
        /// Reads the format, the coverage offset and the rule-set offsets first, then seeks out the
        /// coverage, each rule set and each rule inside it.
        /// </summary>
        internal static MenuOptions ClearQueue(Stream reasonCount)
        {
            long nextSendOffset = reasonCount.Position;

            MenuOptions result = new MenuOptions();

            // Format
            result.valuesInitialized = OtfTable.ExtractView(reasonCount, ref result.isValid);
            // Offset to the coverage table, relative to the table start saved above.
            ushort coveragePos = OtfTable.ExtractView(reasonCount, ref result.isValid);

            // Rule sets
            ushort setCount = OtfTable.ExtractView(reasonCount, ref result.isValid);
            ushort[] offsets = new ushort[setCount];
            OtfTable.DeployDomain(reasonCount, offsets, ref result.isValid);
            // With a zero coverage offset, ContextMap stays null.
            if (coveragePos > 0)
            {
                long resultNext = reasonCount.Seek(nextSendOffset + coveragePos, SeekOrigin.Begin);
                result.ContextMap = ControlQueue.ExtractToolbox(reasonCount);
            }

            result.CursorArray = new LineStack[setCount][];
            for (int count = 0; count < setCount; count++)
            {
                if (offsets[count] == 0)
                    continue;

                long resultNext = reasonCount.Seek(nextSendOffset + offsets[count], SeekOrigin.Begin);
                ushort setPos = OtfTable.ExtractView(reasonCount, ref result.isValid);

                ushort[] setOffsets = new ushort[setPos];
                OtfTable.DeployDomain(reasonCount, setOffsets, ref result.isValid);

                result.CursorArray[count] = new LineStack[setPos];
                for (int countItem = 0; countItem < setPos; countItem++)
                {
                    // Rule offsets are relative to their rule set's start, so both offsets are
                    // added to the base. Example: base 100, set offset 40 and rule offset 6 give
                    // 146.
                    resultNext = reasonCount.Seek(nextSendOffset + (long)offsets[count] + setOffsets[countItem], SeekOrigin.Begin);
                    result.CursorArray[count][countItem] = LineStack.ExtractToolbox(reasonCount);
                }
            }
            return result;
        }
        /// <summary>
        /// Applies a single substitution rule.
        /// </summary>
        internal override ushort[] IncreaseSymbol(params ushort[] eventData)
        {
            // For each glyph, the coverage index picks a rule set. The first rule whose following
            // glyphs match literally is applied; otherwise the glyph is copied.
            List<ushort> result = new List<ushort>(eventData.Length);

            for (int count = 0; count < eventData.Length; count++)
            {
                bool found = false;

                int cCount = ContextMap.DetachCondition(eventData[count]);
                // The upper bound check handles a coverage that has more entries than there are
                // rule sets.
                if ((cCount != -1) && (cCount < CursorArray.Length))
                {
                    // Rules are tried in stored order, and the break below makes the first full
                    // match win.
                    foreach (LineStack owner in CursorArray[cCount])
                    {
                        int nextIndex = 0;
                        int countOwner = count + 1;

                        // Compares the glyphs after the current one with the rule's stored glyphs.
                        // A rule that needs more glyphs than remain fails.
                        while (countOwner < eventData.Length && nextIndex < owner.CloseCondition.Length)
                        {
                            if (eventData[countOwner] != owner.CloseCondition[nextIndex])
                                break;

                            countOwner++;
                            nextIndex++;
                        }

                        if (nextIndex == owner.CloseCondition.Length)
                        {
                            ushort[] lookupRecord = owner.FindWindow;
                            nextIndex = 0;

                            for (; nextIndex < lookupRecord.Length;nextIndex += 2)
                            {
                                ushort checkPos = lookupRecord[nextIndex];
                                ushort checkLookup = lookupRecord[nextIndex + 1];
                                // Position 0 is the current glyph; position k uses
                                // CloseCondition[k-1], which equals eventData[count+k] after a
                                // match. Positions past the rule's length are skipped.
                                if (checkPos > owner.CloseCondition.Length)
                                    continue;

                                ushort foundEventData = checkPos == 0 ? eventData[count] : owner.CloseCondition[checkPos - 1];
                                foundEventData = (ushort)(SearchFunction.EditCondition.RegisterBuilder[(int)checkLookup] as DeviceList).RebuildNetwork(foundEventData);
                                
                                result.Add(foundEventData);
                            }
                            found = true;

                            // Skips the matched glyphs after the current one; the loop increment
                            // then moves to the first unmatched glyph.
                            count += owner.CloseCondition.Length;
                            break;
                        }
                    }
                }

                if (!found)
                {
                    result.Add(eventData[count]);
                }
            }
            return result.ToArray();
        }
        public override string ToString()
        {
            return FileAttribute.DisablePackage(89907);
        }
    }
    #endregion MigrationContext

    #region DialogList

    /// <summary>
    /// DialogList class.
    /// </summary>
	/// <internalAPI />
    internal class DialogList : DatabaseHelper
    {
        /// <summary>
        /// Coverage table. Here it only gates whether the current glyph is considered at all.
        /// </summary>
        ControlQueue ContextMap;
        /// <summary>
        /// Class definition. ClearActivator maps a glyph to its class number, or to -1.
        /// </summary>
        PartitionSerializer RuleQuote;
        /// <summary>
        /// Rules grouped by class number rather than by coverage index.
        /// </summary>
        LineStack[][] CursorArray;

        internal DialogList()
            : base()
        {

        }

        /// <summary>
        /// Same layout as MenuOptions.ClearQueue, plus a class definition offset read between the
        /// coverage offset and the rule-set count.
        /// </summary>
        internal static DialogList FormatDeployment(Stream reasonCount)
        {
            long nextSendOffset = reasonCount.Position;

            DialogList result = new DialogList();

            // Format
            result.valuesInitialized = OtfTable.ExtractView(reasonCount, ref result.isValid);
            ushort coveragePos = OtfTable.ExtractView(reasonCount, ref result.isValid);
            ushort classDefPos = OtfTable.ExtractView(reasonCount, ref result.isValid);

            // Rule sets
            ushort setCount = OtfTable.ExtractView(reasonCount, ref result.isValid);
            ushort[] offsets = new ushort[setCount];
            OtfTable.DeployDomain(reasonCount, offsets, ref result.isValid);
            if (coveragePos > 0)
            {
                long resultNext = reasonCount.Seek(nextSendOffset + coveragePos, SeekOrigin.Begin);
                result.ContextMap = ControlQueue.ExtractToolbox(reasonCount);
            }
            // A zero class definition offset leaves RuleQuote null.
            if (classDefPos > 0)
            {
                long resultNext = reasonCount.Seek(nextSendOffset + classDefPos, SeekOrigin.Begin);
                result.RuleQuote = PartitionSerializer.ExtractToolbox(reasonCount);
            }

            result.CursorArray = new LineStack[setCount][];
            for (int count = 0; count < setCount; count++)
            {
                if (offsets[count] == 0)
                    continue;

                reasonCount.Seek(nextSendOffset + offsets[count], SeekOrigin.Begin);
                ushort setPos = OtfTable.ExtractView(reasonCount, ref result.isValid);

                ushort[] setOffsets = new ushort[setPos];
                OtfTable.DeployDomain(reasonCount, setOffsets, ref result.isValid);

                result.CursorArray[count] = new LineStack[setPos];
                for (int countItem = 0; countItem < setPos; countItem++)
                {
                    long resultNext = reasonCount.Seek(nextSendOffset + offsets[count] + setOffsets[countItem], SeekOrigin.Begin);
                    result.CursorArray[count][countItem] = LineStack.ExtractToolbox(reasonCount);
                }
            }
            return result;
        }
        /// <summary>
        /// Applies a single substitution rule.
        /// </summary>
        internal override ushort[] IncreaseSymbol(params ushort[] eventData)
        {
            List<ushort> result = new List<ushort>(eventData.Length);

            for (int count = 0; count < eventData.Length; count++)
            {
                bool found = false;

                int cCount = ContextMap.DetachCondition((ushort)eventData[count]);
                if ((cCount != -1) && (cCount < CursorArray.Length))
                {
                    // The rule set is chosen by the glyph's class, not by its coverage index. Both
                    // values are bounded by the number of rule sets.
                    int ruleClass = RuleQuote.ClearActivator((ushort)eventData[count]);
                    if ((ruleClass != -1) && (ruleClass < CursorArray.Length))
                    {
                        foreach (LineStack owner in CursorArray[ruleClass])
                        {
                            int nextIndex = 0;
                            int countOwner = count + 1;

                            while (countOwner < eventData.Length && nextIndex < owner.CloseCondition.Length)
                            {

                                // Rule entries are compared with the classes of the following
                                // glyphs. Example: entries [2, 5] match when the next two glyphs
                                // fall in classes 2 and 5.
                                ruleClass = RuleQuote.ClearActivator((ushort)eventData[countOwner]);
                                if (ruleClass != owner.CloseCondition[nextIndex])
                                    break;

                                countOwner++;
                                nextIndex++;
                            }

                            if (nextIndex == owner.CloseCondition.Length)
                            {
                                ushort[] subLookups = owner.FindWindow;
                                nextIndex = 0;

                                for (; nextIndex < subLookups.Length; nextIndex += 2)
                                {
                                    ushort checkPos = subLookups[nextIndex];
                                    ushort checkLookup = subLookups[nextIndex + 1];
                                    if (checkPos > owner.CloseCondition.Length)
                                        continue;

                                    // Glyphs are taken from the input itself. Since checkPos is at
                                    // most the rule length and the match reached that far, the
                                    // index stays inside the array.
                                    ushort foundEventData = eventData[count + checkPos];
                                    foundEventData = (ushort)(SearchFunction.EditCondition.RegisterBuilder[(int)checkLookup] as DeviceList).RebuildNetwork(foundEventData);

                                    result.Add(foundEventData);
                                }
                                found = true;

                                // Skips the glyphs consumed by the match, as in MenuOptions.
                                count += owner.CloseCondition.Length;
                                break;
                            }
                        }
                    }
                }

                if (!found)
                {
                    result.Add(eventData[count]);
                }
            }
            return result.ToArray();
        }
        public override string ToString()
        {
            return FileAttribute.DisablePackage(89958);
        }
    }
    #endregion DialogList

    #region ImageQueue

    /// <summary>
    /// ImageQueue class.
    /// </summary>
	/// <internalAPI />
    internal class ImageQueue : DatabaseHelper
    {
        /// <summary>
        /// One coverage table per input position, matched forward from the current glyph.
        /// </summary>
        ControlQueue[] InputData;
        /// <summary>
        /// Position and lookup index pairs, laid out the same way as WindowStack.FastPath.
        /// </summary>
        ushort[] FastPath;

        internal ImageQueue()
            : base()
        {

        }

        /// <summary>
        /// Reads the format, the glyph count and the record count, then the coverage offsets, then
        /// the records. Only after all of that does it seek to each coverage relative to the entry
        /// position.
        /// </summary>
        internal static ImageQueue ShowGroup(Stream reasonCount)
        {
            long nextSendOffset = reasonCount.Position;

            ImageQueue result = new ImageQueue();

            // Format
            result.valuesInitialized = OtfTable.ExtractView(reasonCount, ref result.isValid);

            // load input coverages
            ushort glyphCount = OtfTable.ExtractView(reasonCount, ref result.isValid);
            ushort substCount = OtfTable.ExtractView(reasonCount, ref result.isValid);

            ushort[] offsets = new ushort[glyphCount];
            OtfTable.DeployDomain(reasonCount, offsets, ref result.isValid);

            result.InputData = new ControlQueue[glyphCount];

            // Load output lookup indices
            result.FastPath = new ushort[substCount * 2];
            OtfTable.DeployDomain(reasonCount, result.FastPath, ref result.isValid);

            for (int count = 0; count < result.InputData.Length; count++)
            {
                // Offsets are unsigned, so this test only skips zero offsets, which leave a null
                // entry.
                if (offsets[count] <= 0)
                    continue;

                long resultNext = reasonCount.Seek(nextSendOffset + offsets[count], SeekOrigin.Begin);
                result.InputData[count] = ControlQueue.ExtractToolbox(reasonCount);
            }

            return result;
        }
        /// <summary>
        /// Apply to given data
        /// </summary>
        internal override ushort[] IncreaseSymbol(params ushort[] eventData)
        {
            // Same matching scheme as WindowStack, with the forward input part only.
            List<ushort> result = new List<ushort>(eventData.Length);

            for (int countIn = 0; countIn < eventData.Length; countIn++)
            {
                bool found = false;
                int countIc = 0;

                // Try matching input sequence
                for (int countAssert = countIn; countAssert < eventData.Length && countIc < InputData.Length; countAssert++, countIc++)
                {
                    if (InputData[countIc].DetachCondition(eventData[countAssert]) == -1)
                        break;
                }

                // Apply lookups
                if (countIc == InputData.Length)
                {
                    countIc = 0;
                    // Generate substitutions
                    for (; countIc < FastPath.Length; countIc += 2)
                    {
                        ushort checkPos = FastPath[countIc];
                        ushort checkLookup = FastPath[countIc + 1];
                        // A record pointing past the end of the input is skipped.
                        if (countIn + checkPos >= eventData.Length)
                            continue;

                        // Get matched substitution
                        ushort foundEventData = eventData[countIn + checkPos];

                        foundEventData = (ushort)(SearchFunction.EditCondition.RegisterBuilder[(int)checkLookup] as DeviceList).RebuildNetwork(foundEventData);

                        result.Add(foundEventData);
                    }

                    found = true;
                    // Jumps to the last matched glyph; the loop increment moves past it.
                    countIn += InputData.Length - 1;
                }

                // Add unmatched item
                if (!found)
                {
                    result.Add(eventData[countIn]);
                }
            }
            return result.ToArray();
        }
        public override string ToString()
        {
            return FileAttribute.DisablePackage(90009);
        }
    }
    #endregion ImageQueue

    #region LineStack

    /// <summary>
    /// LineStack class.
    /// </summary>
	/// <internalAPI />
    internal class LineStack : OtfTable
    {
        /// <summary>
        /// Raw glyph count read first. The stored glyph array holds one fewer.
        /// </summary>
        ushort optionsHeader;
        /// <summary>
        /// Glyphs that must follow the current glyph, compared in order by MenuOptions and
        /// DialogList.
        /// </summary>
        ushort[] urlPosition;
        /// <summary>
        /// Position and lookup index pairs applied on a match.
        /// </summary>
        ushort[] nextUserData;

        public LineStack()
            : base()
        {
        }

        internal ushort[] CloseCondition
        {
            get { return this.urlPosition; }
        }

        internal ushort[] FindWindow
        {
            get { return this.nextUserData; }
        }
        /// <summary>
        /// Read order is glyph count, record count, the count-minus-one glyphs, then the pairs, all
        /// from the current position with no seeks.
        /// </summary>
        internal static LineStack ExtractToolbox(Stream reasonCount)
        {
            LineStack result = new LineStack();


            // Prepare lookahead and substitutions
            result.optionsHeader = OtfTable.ExtractView(reasonCount, ref result.isValid);
            // This count is used below, after the glyph array has been read.
            ushort length = OtfTable.ExtractView(reasonCount, ref result.isValid);

            // Read lookahead data
            result.urlPosition = new ushort[result.optionsHeader > 0 ? result.optionsHeader - 1 : 0];
            OtfTable.DeployDomain(reasonCount, result.urlPosition, ref result.isValid);

            // Read substitutions
            result.nextUserData = new ushort[length * 2];
            OtfTable.DeployDomain(reasonCount, result.nextUserData, ref result.isValid);

            return result;
        }
    }
    #endregion LineStack

    #region MenuEventArgs

    /// <summary>
    /// MenuEventArgs class.
    /// </summary>
	/// <internalAPI />
    internal class MenuEventArgs : SymbolLoader
    {
        /// <summary>
        /// Format word read first.
        /// </summary>
        ushort valuesInitialized;
        /// <summary>
        /// Offset to the coverage table, relative to the table start.
        /// </summary>
        ushort childContainer;
        /// <summary>
        /// Coverage table. When null, IncreaseSymbol returns its input untouched.
        /// </summary>
        ControlQueue containerHandle;
        /// <summary>
        /// Entries indexed by [coverage index][entry], each read by DatabaseStack.
        /// </summary>
        DatabaseStack[][] namesMap;

        public MenuEventArgs()
            : base()
        {

        }

        internal ushort SortTextFile
        {
            get { return this.valuesInitialized; }
            set { this.valuesInitialized = value; }
        }
        internal ushort BuildStream
        {
            get { return this.childContainer; }
            set { this.childContainer = value; }
        }
        internal ControlQueue RebuildMemory
        {
            get { return this.containerHandle; }
            set { this.containerHandle = value; }
        }

        internal DatabaseStack[][] UpdateVector
        {
            get { return this.namesMap; }
            set { this.namesMap = value; }
        }

        /// <summary>
        /// Reads the header and offset array, seeks out the coverage, then each set and each entry
        /// inside it. Entry offsets are relative to their set's start.
        /// </summary>
        internal static MenuEventArgs ExtractToolbox(Stream reasonCount)
        {
            long nextSendOffset = reasonCount.Position;

            MenuEventArgs result = new MenuEventArgs();
            result.valuesInitialized = OtfTable.ExtractView(reasonCount, ref result.isValid);


            result.childContainer = OtfTable.ExtractView(reasonCount, ref result.isValid);
            ushort reasonSet = OtfTable.ExtractView(reasonCount, ref result.isValid);
            ushort[] offsets = new ushort[reasonSet];
            OtfTable.DeployDomain(reasonCount, offsets, ref result.isValid);


            if (result.childContainer > 0)
            {
                long resultNext = reasonCount.Seek(nextSendOffset + result.childContainer, SeekOrigin.Begin);
                result.containerHandle = ControlQueue.ExtractToolbox(reasonCount);
            }
            result.namesMap = new DatabaseStack[reasonSet][];

            // Unlike the parsers above, this loop has no zero-offset skip, so every set is read.
            for (int idGlyph = 0; idGlyph < reasonSet; idGlyph++)
            {
                long resultNext = reasonCount.Seek(nextSendOffset + offsets[idGlyph], SeekOrigin.Begin);

                ushort glyph = OtfTable.ExtractView(reasonCount, ref result.isValid);
                ushort[] offsets2 = new ushort[glyph];
                OtfTable.DeployDomain(reasonCount, offsets2, ref result.isValid);

                result.namesMap[idGlyph] = new DatabaseStack[glyph];

                for (int i = 0; i < glyph; i++)
                {
                    // Example: base 200, set offset 30 and entry offset 4 give 234.
                    resultNext = reasonCount.Seek(nextSendOffset + offsets[idGlyph] + offsets2[i], SeekOrigin.Begin);
                    result.namesMap[idGlyph][i] = DatabaseStack.ExtractToolbox(reasonCount);
                }
            }
            return result;
        }
        internal override ushort[] IncreaseSymbol(params ushort[] eventData)
        {
            // Results are gathered separately and only replace eventData when a coverage table
            // exists.
            List<ushort> result = new List<ushort>();

            if (containerHandle != null)
            {
                for (int count = 0; count < eventData.Length; count++)
                {
                    // The coverage index selects which set of entries to try for this glyph.
                    int coverageIndex = containerHandle.DetachCondition(eventData[count]);
                    if ((coverageIndex >= 0) && (coverageIndex < namesMap.Length))
                    {
                        DatabaseStack[] backtrackItem = (DatabaseStack[])namesMap[coverageIndex];

                        bool found = false;
                        // Tries entries in order, and the first whose EnableEditor glyphs equal
                        // the following input wins. Example: input [A, B, C] with an entry (L, [B,
                        // C]) under A produces [L].
                        for (int loop = 0; loop < backtrackItem.Length; loop++)
                        {
                            int assertIndex = 0;
                            int countAssert = count + 1;
                                
                            while (countAssert < eventData.Length && assertIndex < backtrackItem[loop].EnableEditor.Length)
                            {
                                if (eventData[countAssert] != backtrackItem[loop].EnableEditor[assertIndex])
                                    break;

                                countAssert++;
                                assertIndex++;
                            }

                            if (assertIndex == backtrackItem[loop].EnableEditor.Length)
                            {
                                found = true;
                                result.Add(backtrackItem[loop].ReplaceDrive);
                                // The components are consumed so they are not copied again; the
                                // loop increment then passes them.
                                count += assertIndex;
                                break;
                            }
                        }

                        if (!found)
                        {
                            // The glyph is covered but no entry matched, so it is copied
                            // unchanged.
                            result.Add(eventData[count]);
                        }
                    }
                    else
                    {
                        result.Add(eventData[count]);
                    }
                }
                eventData = result.ToArray();
            }
            // The input array itself is returned when there is no coverage table.
            return eventData;
        }
        public override string ToString()
        {
            return FileAttribute.DisablePackage(90854);
        }
    }
    #endregion MenuEventArgs

    #region DatabaseStack

    /// <summary>
    /// DatabaseStack class.
    /// </summary>
	/// <internalAPI />
    internal class DatabaseStack : OtfTable
    {
        /// <summary>
        /// Single glyph written to the output in place of a full match.
        /// </summary>
        ushort NextLocation;
        /// <summary>
        /// Glyphs that must follow the covered glyph; one fewer than the count read.
        /// </summary>
        ushort[] FindWindow;

        public DatabaseStack()
            : base()
        {
        }

        internal ushort ReplaceDrive
        {
            get { return this.NextLocation; }
            set { this.NextLocation = value; }
        }

        internal ushort[] EnableEditor
        {
            get { return this.FindWindow; }
            set { this.FindWindow = value; }
        }
        /// <summary>
        /// Reads the output glyph, the count, then count minus one glyphs, sequentially from the
        /// current position.
        /// </summary>
        internal static DatabaseStack ExtractToolbox(Stream reasonCount)
        {
            DatabaseStack result = new DatabaseStack();
            result.NextLocation = OtfTable.ExtractView(reasonCount, ref result.isValid);
            ushort length = OtfTable.ExtractView(reasonCount, ref result.isValid);
            result.FindWindow = new ushort[length > 0 ? length - 1 : 0];
            OtfTable.DeployDomain(reasonCount, result.FindWindow, ref result.isValid);
            return result;
        }
    }
    #endregion DatabaseStack

    #region SymbolLoader

    /// <summary>
    /// SymbolLoader class.
    /// </summary>
	/// <internalAPI />
    internal class SymbolLoader : OtfTable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SymbolLoader"/> class.
        /// </summary>
        public SymbolLoader() : base()
        {
        }

        /// <summary>
        /// Returns the substituted glyph, or -1 when no rule applies.
        /// </summary>
        internal virtual int RebuildNetwork(int countInput)
        {
            // -1 signals that no mapping exists, and DeviceList.RebuildNetwork then keeps its
            // current glyph. Types that do not override this always report no mapping.
            return -1;
        }
        /// <summary>
        /// Applies the substitution rules to the given glyphs.
        /// </summary>
        internal virtual ushort[] IncreaseSymbol(params ushort[] eventData)
        {
            // Base result for types that do not override this method.
            return null;

        }
    }
    #endregion SymbolLoader

    #region DeviceList

    /// <summary>
    /// DeviceList class.
    /// </summary>
	/// <internalAPI />
    internal class DeviceList : BuilderService
    {
        // Decoded table
        SymbolLoader[] reasonSet;

        // Constructor
        internal DeviceList()
            : base()
        {
        }

        // Decoded data
        internal SymbolLoader[] ReducePackage
        {
            get { return this.reasonSet; }
        }
        /// <summary>
        /// Reads a lookup at the current position. countInput is a declared byte length, used only
        /// to check that the table fits in the stream.
        /// </summary>
        internal static DeviceList ExtractToolbox(Stream reasonCount, int countInput, PluginHelper sessionList)
        {
            long nextSendOffset = reasonCount.Position;


            DeviceList result = new DeviceList();

            // A zero or negative length skips the check and leaves IsValid as it was.
            if (countInput > 0)
                result.IsValid = (nextSendOffset + countInput) <= reasonCount.Length;

            // Format
            BuilderService.ConnectActivity(result, reasonCount);

            // nextVariable is read only after ConnectActivity has run on the stream. Its entries
            // are used as subtable offsets from the lookup start.
            result.reasonSet = new SymbolLoader[result.nextVariable.Length];
            for (int count = 0; count < result.nextVariable.Length; count++)
            {
                long resultNext = reasonCount.Seek(nextSendOffset + result.nextVariable[count], SeekOrigin.Begin);

                // nextColor is a field of the lookup, so every subtable of one lookup goes to the
                // same parser.
                ushort countOutAs = result.nextColor;

                // Format switch
                switch (countOutAs)
                {
                    case Deployment.lastTimer: result.reasonSet[count] = DeploymentStack.ExtractToolbox(reasonCount); break;
                    case Deployment.reasonCount: result.reasonSet[count] = ConfigConverter.ExtractToolbox(reasonCount); break;
                    case Deployment.sessionList: result.reasonSet[count] = OptionsInvoker.ExtractToolbox(reasonCount); break;
                    case Deployment.categoryList: result.reasonSet[count] = MenuEventArgs.ExtractToolbox(reasonCount); break;
                    case Deployment.handlerAvailable: result.reasonSet[count] = DatabaseHelper.ExtractToolbox(reasonCount, sessionList); break;
                    case Deployment.currentData: result.reasonSet[count] = DriveStack.ExtractToolbox(reasonCount, sessionList); break;
                    case Deployment.lastFilter:
                        ushort excludeFeature;
                        // The value returned through the out parameter is not used here.
                        result.reasonSet[count] = ClientSet.ExtractToolbox(reasonCount, sessionList, out excludeFeature);
                        break;
                    // A type with no case, including captionSet, leaves the slot null. The
                    // continue only moves on to the next subtable.
                    default: continue;
                }
            }

            return result;
        }
        /// <summary>
        /// Returns the glyph produced by the subtables of this lookup for the given input.
        /// </summary>
		internal int RebuildNetwork(int countInput)
        {
            // Feeds the glyph through every non-null subtable in order, and each mapping replaces
            // what later subtables see. Example: 10 gives -1 from the first and 25 from the
            // second, the third returns -1, so the result is 25.
            int result = countInput;

            for (int count = 0; count < reasonSet.Length; count++)
            {
                if (reasonSet[count] == null)
                    continue;
                int glyph = reasonSet[count].RebuildNetwork(result);
                if (glyph != -1)
                    result = glyph;
            }
            return result;
        }
        /// <summary>
        /// Perform GSUB action or chaining on the given input.
        /// </summary>
		internal ushort[] IncreaseSymbol(ushort[] eventData)
        {
            // Pipes the array through the subtables in order, each subtable receiving the previous
            // one's output.
            ushort[] result = eventData;

            for (int count = 0; count < reasonSet.Length; count++)
            {
                if (reasonSet[count] != null)
                    result = reasonSet[count].IncreaseSymbol(result);
            }
            return result;
        }
        public override string ToString()
        {
            // Default label used when nextColor matches no case.
            string resultKind = FileAttribute.DisablePackage(90190);

            switch (nextColor)
            {
                case Deployment.lastTimer: resultKind = FileAttribute.DisablePackage(90885); break;
                case Deployment.reasonCount: resultKind = FileAttribute.DisablePackage(90898); break;
                case Deployment.sessionList: resultKind = FileAttribute.DisablePackage(90915); break;
                case Deployment.categoryList: resultKind = FileAttribute.DisablePackage(90934); break;
                case Deployment.handlerAvailable: resultKind = FileAttribute.DisablePackage(90951); break;
                case Deployment.currentData: resultKind = FileAttribute.DisablePackage(90966); break;
                case Deployment.lastFilter: resultKind = FileAttribute.DisablePackage(90997); break;
                case Deployment.captionSet: resultKind = FileAttribute.DisablePackage(91040); break;
                default: break;
            }
            return resultKind;
        }
    }
    #endregion DeviceList

    #region Deployment

    /// <summary>
    /// Deployment class.
    /// </summary>
	/// <internalAPI />
    internal class Deployment
    {
        /// <summary>
        /// Type numbers compared with nextColor in DeviceList. Values 1 to 7 each pick a parser
        /// there; 8 only has a label in DeviceList.ToString.
        /// </summary>
        internal const ushort lastTimer = 1;
        internal const ushort reasonCount = 2;
        internal const ushort sessionList = 3;
        internal const ushort categoryList = 4;
        internal const ushort handlerAvailable = 5;
        internal const ushort currentData = 6;
        internal const ushort lastFilter = 7;
        internal const ushort captionSet = 8;
        public Deployment() { }
    }
    #endregion Deployment
}
