/*
 * Picks one of fourteen static table groups by a name and answers lookups against it. Each group
 * is a string-to-index dictionary paired with an int array and an array of byte arrays.
 * ToggleXmlFile binds an instance to the dictionary and byte-array table of one group and builds
 * the single ConnectionInfo that BatchBuildPciture exposes. AttachDirectory then turns a numeric
 * id into a name through captionPosition, the name into an index through the bound dictionary, and
 * the index into a byte array. IncreaseDialog makes the same group choice statically but reads the
 * int array instead. NavigateQueue and SearchXmlFile both scan the rootPath alias groups: the
 * first rewrites a name to the fixed entry of its group, the second only reports whether the name
 * appears.
 */
using System;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Instance fields only hold references to the shared static dictionaries and arrays, not
    /// copies. A change made through one instance's currentValues or pathDisposed is therefore seen
    /// by every other instance bound to the same group.
    /// </summary>
    internal class WindowQueue : ControlStream
    {
        /// <summary>
        /// Returns the pathCollection array itself, which stays null until ToggleXmlFile has run on
        /// this instance. Writes made by a caller into the returned array change this instance's
        /// state directly.
        /// </summary>
        internal override ConnectionInfo[] BatchBuildPciture => this.pathCollection;

        /// <summary>
        /// Binds this instance to one table group chosen by the name, then rebuilds the
        /// ReferenceInfo and the one-element-at-a-time ConnectionInfo array. AttachDirectory reads
        /// the dictionary and byte table set here, so this call must come first.
        /// </summary>
        internal void ToggleXmlFile(string keywordsID)
        {
            // A fixed number of leading characters is cut off before NavigateQueue normalizes the
            // rest. Any alias listed in a rootPath group therefore reaches the same branch as its
            // group's fixed entry. A name shorter than that count makes Substring throw
            // ArgumentOutOfRangeException.
            keywordsID = WindowQueue.NavigateQueue(keywordsID.Substring(QueueHelper.SearchFile(113734)));
            // The chain has no final else, so a name matching no branch leaves currentValues and
            // pathDisposed as they were. On a first call they stay null. The rest of the method
            // still runs in that case.
            if (keywordsID == LineManager.ExtractControl(362518))
            {
                // Each branch takes a dictionary and the byte table declared in the same group.
                // The dictionary's values index that table.
                this.currentValues = WindowQueue.propStoreCache;
                this.pathDisposed = WindowQueue.lockAvailable;
            }
            else if (keywordsID == LineManager.ExtractControl(362537))
            {
                this.currentValues = WindowQueue.messageHandle;
                this.pathDisposed = WindowQueue.session;
            }
            else if (keywordsID == LineManager.ExtractControl(362566))
            {
                this.currentValues = WindowQueue.lastCategory;
                this.pathDisposed = WindowQueue.lastWindow;
            }
            else if (keywordsID == LineManager.ExtractControl(362609))
            {
                this.currentValues = WindowQueue.captionDisposed;
                this.pathDisposed = WindowQueue.categoryID;
            }
            else if (keywordsID == LineManager.ExtractControl(362644))
            {
                this.currentValues = WindowQueue.idLength;
                this.pathDisposed = WindowQueue.childLog;
            }
            else if (keywordsID == LineManager.ExtractControl(362659))
            {
                this.currentValues = WindowQueue.keywordsDisposed;
                this.pathDisposed = WindowQueue.lastOptions;
            }
            else if (keywordsID == LineManager.ExtractControl(362684))
            {
                this.currentValues = WindowQueue.queryDisposed;
                this.pathDisposed = WindowQueue.lastUserData;
            }
            else if (keywordsID == LineManager.ExtractControl(362723))
            {
                this.currentValues = WindowQueue.messageLength;
                this.pathDisposed = WindowQueue.versionDisposed;
            }
            else if (keywordsID == LineManager.ExtractControl(362754))
            {
                this.currentValues = WindowQueue.previousQuery;
                this.pathDisposed = WindowQueue.parentNames;
            }
            else if (keywordsID == LineManager.ExtractControl(362777))
            {
                this.currentValues = WindowQueue.childNode;
                this.pathDisposed = WindowQueue.activeName;
            }
            else if (keywordsID == LineManager.ExtractControl(362798))
            {
                this.currentValues = WindowQueue.messageInstance;
                this.pathDisposed = WindowQueue.variableAvailable;
            }
            else if (keywordsID == LineManager.ExtractControl(362831))
            {
                this.currentValues = WindowQueue.activeLine;
                this.pathDisposed = WindowQueue.firstCaption;
            }
            else if (keywordsID == LineManager.ExtractControl(362106))
            {
                // Only the last two branches also set ExitTextFile and NavigateProcess.
                // NavigateProcess receives the same string the branch just compared against.
                this.currentValues = WindowQueue.timerMap;
                this.pathDisposed = WindowQueue.versionSet;
                this.ExitTextFile = QueueHelper.SearchFile(113738);
                this.NavigateProcess = LineManager.ExtractControl(362106);
            }
            else if (keywordsID == LineManager.ExtractControl(362119))
            {
                this.currentValues = WindowQueue.filterPosition;
                this.pathDisposed = WindowQueue.colorCount;
                this.ExitTextFile = QueueHelper.SearchFile(113742);
                this.NavigateProcess = LineManager.ExtractControl(362119);
            }
            // Runs after every branch, including the no-match case, so the ReferenceInfo is
            // rebuilt from the same four numbers whatever group was chosen.
            this.propStoreInitialized = new ReferenceInfo(QueueHelper.SearchFile(113746), QueueHelper.SearchFile(113750), QueueHelper.SearchFile(113754), QueueHelper.SearchFile(113758));
            // A new array is allocated on each call and replaces the previous one. Any array a
            // caller obtained earlier through BatchBuildPciture no longer reflects this instance.
            this.pathCollection = new ConnectionInfo[QueueHelper.SearchFile(113762)];
            ConnectionInfo connectionInfo = new ConnectionInfo();
            // The casts to ushort keep only the low 16 bits in the default unchecked context. For
            // example, 70000 would become 70000 − 65536 = 4464, and −1 would become 65535.
            connectionInfo.ConnectFile = (ushort)QueueHelper.SearchFile(113766);
            connectionInfo.SaveTextFile = (ushort)QueueHelper.SearchFile(113770);
            // The number is cast straight to FormEditor with no range check, so any int value is
            // accepted.
            connectionInfo.Encoding = (FormEditor)QueueHelper.SearchFile(113774);
            // Only the one slot chosen by SearchFile(113778) is filled. Every other slot of the
            // new array stays null.
            this.pathCollection[QueueHelper.SearchFile(113778)] = connectionInfo;
            // keywordsList and the array slot refer to the same object, so a change through either
            // is visible through the other.
            this.keywordsList = connectionInfo;
        }

        /// <summary>
        /// Remaps an int code and returns it. One exact value is swapped first. Otherwise the code
        /// is taken as an offset from a base value, and only the offsets 0, 1, 4 and 5 are
        /// replaced. Every other input is returned unchanged.
        /// </summary>
        internal override int UnregisterTemplate(int keywordsID)
        {
            // This test comes before the offset switch. If the special value also lies at one of
            // the switched offsets, this mapping wins.
            if (keywordsID == QueueHelper.SearchFile(113782))
            {
                keywordsID = QueueHelper.SearchFile(113806);
            }
            else
            {
                // Subtracting the base turns the code into a small offset. With base B, an input
                // of B + 4 returns SearchFile(113798) and B + 2 comes back as B + 2. Inputs below
                // B give negative offsets, match no case and are returned as they are.
                switch (keywordsID - QueueHelper.SearchFile(113786))
                {
                    case 0:
                        keywordsID = QueueHelper.SearchFile(113790);
                        break;
                    case 1:
                        keywordsID = QueueHelper.SearchFile(113794);
                        break;
                    case 4:
                        keywordsID = QueueHelper.SearchFile(113798);
                        break;
                    case 5:
                        keywordsID = QueueHelper.SearchFile(113802);
                        break;
                }
            }
            return keywordsID;
        }

        /// <summary>
        /// Creates a new DeviceService bound to this instance on every call and returns whatever
        /// its ExtractControl produces for the id and outline stream. No DeviceService is kept
        /// between calls.
        /// </summary>
        protected override GroupManager ProcessActivity(int keywordsID, double windowAvailable, OutlineStream firstCategory)
        {
            DeviceService deviceService = new DeviceService(this);
            GroupManager groupManager = deviceService.ExtractControl(keywordsID, firstCategory);
            return groupManager;
        }

        /// <summary>
        /// Resolves a numeric id in three steps: id to name through captionPosition, name to index
        /// through the bound dictionary, and index to a byte array in the bound table. Any failed
        /// step yields null.
        /// </summary>
        internal byte[] AttachDirectory(int keywordsID)
        {
            byte[] bytes = null;
            // Only an upper limit is checked here. The id must also fit captionPosition, or the
            // indexer throws.
            if (keywordsID < QueueHelper.SearchFile(113810))
            {
                string text = this.captionPosition[keywordsID];
                // A null slot in captionPosition counts as "no name" and yields null, not an
                // exception.
                if (text != null)
                {
                    int num = 0;
                    // When the name is not a key of the current group, TryGetValue returns false
                    // and bytes stays null. When it is a key, the stored index must lie inside
                    // pathDisposed.
                    if (this.currentValues.TryGetValue(text, out num))
                    {
                        bytes = this.pathDisposed[num];
                    }
                }
            }
            return bytes;
        }

        /// <summary>
        /// Linear search of captionPosition for the name, returning the index of the first match.
        /// If nothing matches, it returns the default from SearchFile(113818). The == operator on
        /// strings compares ordinally and case-sensitively, and a null argument matches the first
        /// null slot it reaches.
        /// </summary>
        internal override int CheckPlugin(string keywordsID)
        {
            int num = QueueHelper.SearchFile(113818);
            // The start index and step both come from SearchFile. A step larger than one skips
            // slots, so a name stored in a skipped slot is never found.
            for (int i = QueueHelper.SearchFile(113822); i < this.captionPosition.Length; i += QueueHelper.SearchFile(113826))
            {
                if (this.captionPosition[i] == keywordsID)
                {
                    num = i;
                    break;
                }
            }
            return num;
        }

        /// <summary>
        /// Static counterpart of ToggleXmlFile that reads a group's int table instead of its byte
        /// table. For each listed name it writes a triple of ints into a new array: two copies of
        /// the position and the looked-up value. It returns null when the chosen int table is null.
        /// </summary>
        internal static int[] IncreaseDialog(string keywordsID, string[] windowAvailable)
        {
            // The defaults are the first group's tables. Unlike ToggleXmlFile, a name that matches
            // no branch therefore falls back to that group instead of leaving the choice open.
            int[] array = WindowQueue.userDataCount;
            int[] array2 = null;
            Dictionary<string, int> dictionary = WindowQueue.propStoreCache;
            // Same trimming and alias normalization as in ToggleXmlFile, but the number of leading
            // characters removed comes from a different SearchFile call.
            keywordsID = WindowQueue.NavigateQueue(keywordsID.Substring(QueueHelper.SearchFile(113830)));
            if (keywordsID == LineManager.ExtractControl(362518))
            {
                array = WindowQueue.userDataCount;
                dictionary = WindowQueue.propStoreCache;
            }
            else if (keywordsID == LineManager.ExtractControl(362537))
            {
                array = WindowQueue.sessionCount;
                dictionary = WindowQueue.messageHandle;
            }
            else if (keywordsID == LineManager.ExtractControl(362566))
            {
                array = WindowQueue.previousLog;
                dictionary = WindowQueue.lastCategory;
            }
            else if (keywordsID == LineManager.ExtractControl(362609))
            {
                array = WindowQueue.fontCount;
                dictionary = WindowQueue.captionDisposed;
            }
            else if (keywordsID == LineManager.ExtractControl(362644))
            {
                array = WindowQueue.dataInitialized;
                dictionary = WindowQueue.idLength;
            }
            else if (keywordsID == LineManager.ExtractControl(362659))
            {
                array = WindowQueue.containerToken;
                dictionary = WindowQueue.keywordsDisposed;
            }
            else if (keywordsID == LineManager.ExtractControl(362684))
            {
                array = WindowQueue.nameDisposed;
                dictionary = WindowQueue.queryDisposed;
            }
            else if (keywordsID == LineManager.ExtractControl(362723))
            {
                array = WindowQueue.firstReason;
                dictionary = WindowQueue.messageLength;
            }
            else if (keywordsID == LineManager.ExtractControl(362754))
            {
                array = WindowQueue.timerInstance;
                dictionary = WindowQueue.previousQuery;
            }
            else if (keywordsID == LineManager.ExtractControl(362777))
            {
                array = WindowQueue.variableMap;
                dictionary = WindowQueue.childNode;
            }
            else if (keywordsID == LineManager.ExtractControl(362798))
            {
                array = WindowQueue.childTimer;
                dictionary = WindowQueue.messageInstance;
            }
            else if (keywordsID == LineManager.ExtractControl(362831))
            {
                array = WindowQueue.filterCount;
                dictionary = WindowQueue.activeLine;
            }
            else if (keywordsID == LineManager.ExtractControl(362106))
            {
                array = WindowQueue.syncObjectCache;
                dictionary = WindowQueue.timerMap;
            }
            else if (keywordsID == LineManager.ExtractControl(362119))
            {
                array = WindowQueue.optionsToken;
                dictionary = WindowQueue.filterPosition;
            }
            // This starting value is always replaced inside the loop before it is read.
            double num = QueueHelper.ToggleAssistant(113834);
            if (array != null)
            {
                // The result length comes from SearchFile and does not depend on windowAvailable.
                // It must be large enough for the highest slot the loop writes.
                array2 = new int[QueueHelper.SearchFile(113842)];
                // The loop bound also comes from SearchFile rather than windowAvailable.Length.
                // The caller's array must hold at least that many entries, or the read below
                // throws IndexOutOfRangeException.
                for (int i = QueueHelper.SearchFile(113846); i < QueueHelper.SearchFile(113886); i += QueueHelper.SearchFile(113882))
                {
                    // Resetting to the default on every pass stops a name that is missing from the
                    // dictionary from inheriting the previous name's value.
                    num = QueueHelper.ToggleAssistant(113850);
                    string text = windowAvailable[i];
                    if (text != null)
                    {
                        int num2 = 0;
                        // The dictionary index selects from the int table of the same group. Every
                        // stored index must therefore lie inside that int table.
                        if (dictionary.TryGetValue(text, out num2))
                        {
                            num = array[num2];
                        }
                    }
                    // With multipliers m and offsets k from SearchFile, entry i writes slot m·i
                    // and slot m·i + k with i itself. The slot written two lines below holds the
                    // value. Overlapping slots between entries would let a later write replace an
                    // earlier one.
                    array2[QueueHelper.SearchFile(113862) * i] = i;
                    array2[QueueHelper.SearchFile(113866) * i + QueueHelper.SearchFile(113870)] = i;
                    // The double is cast to int, which truncates toward zero: 7.9 becomes 7 and
                    // −7.9 becomes −7. Values taken from the int table pass through unchanged.
                    array2[QueueHelper.SearchFile(113874) * i + QueueHelper.SearchFile(113878)] = (int)num;
                }
            }
            return array2;
        }

        /// <summary>
        /// Reports whether a name occurs in rootPath, after the same kind of cleanup NavigateQueue
        /// applies. It returns one constant on the first group that satisfies the test, or another
        /// constant if none does.
        /// </summary>
        internal static bool SearchXmlFile(string keywordsID)
        {
            // StartsWith with a single string argument compares using the current culture, so the
            // prefix test can depend on the thread's culture settings.
            if (keywordsID.StartsWith(LineManager.ExtractControl(2002)))
            {
                // Drops a fixed number of characters, not the matched prefix's own length, so the
                // count and the prefix must agree.
                keywordsID = keywordsID.Substring(QueueHelper.SearchFile(113890));
            }
            // Every occurrence of the removed fragment is stripped before matching, wherever it
            // appears in the name.
            keywordsID = keywordsID.Replace(LineManager.ExtractControl(1317), "");
            for (int i = QueueHelper.SearchFile(113894); i < WindowQueue.rootPath.Length; i += QueueHelper.SearchFile(113910))
            {
                // Array.IndexOf returns the first matching position or −1. Its result is compared
                // with a constant, and that comparison is then tested for equality with a second
                // constant flag. If the flag is nonzero, the branch fires when the position equals
                // the constant; if the flag is zero, it fires when the position differs.
                if ((Array.IndexOf<string>(WindowQueue.rootPath[i], keywordsID) == QueueHelper.SearchFile(113898)) == (QueueHelper.SearchFile(113902) != 0))
                {
                    return QueueHelper.SearchFile(113906) != 0;
                }
            }
            return QueueHelper.SearchFile(113914) != 0;
        }

        /// <summary>
        /// Maps a name to the fixed entry of the first rootPath group that satisfies the match
        /// test. If no group matches, it returns the name as given, unless the fallback below
        /// applies.
        /// </summary>
        internal static string NavigateQueue(string keywordsID)
        {
            // The untouched input is kept so that the no-match result still contains the fragment
            // that is stripped just below.
            string text = keywordsID;
            // The stripped copy is used only for matching against the groups and is never
            // returned.
            keywordsID = keywordsID.Replace(LineManager.ExtractControl(1317), "");
            bool flag = QueueHelper.SearchFile(113918) != 0;
            for (int i = QueueHelper.SearchFile(113922); i < WindowQueue.rootPath.Length; i += QueueHelper.SearchFile(113942))
            {
                if ((Array.IndexOf<string>(WindowQueue.rootPath[i], keywordsID) == QueueHelper.SearchFile(113926)) == (QueueHelper.SearchFile(113930) != 0))
                {
                    // The result is a fixed position within the matched group. Every alias in the
                    // group therefore maps to the same string, which is what lets ToggleXmlFile
                    // and IncreaseDialog compare against a single value per group.
                    text = WindowQueue.rootPath[i][QueueHelper.SearchFile(113934)];
                    // The flag records that a group matched. The break keeps the first matching
                    // group if a name appears in more than one.
                    flag = QueueHelper.SearchFile(113938) != 0;
                    break;
                }
            }
            // When the flag still holds the value this check looks for, the result becomes
            // ExtractControl(362518). That is the same call the first branch of ToggleXmlFile and
            // IncreaseDialog compares against.
            if (flag == (QueueHelper.SearchFile(113946) != 0))
            {
                text = LineManager.ExtractControl(362518);
            }
            return text;
        }

        /// <summary>
        /// Builds the string-to-index dictionary of the group that the ExtractControl(362723)
        /// branches select. Keys come from LineManager.ExtractControl and values from
        /// QueueHelper.SearchFile.
        /// </summary>
        private static void ExtractDomain()
        {
            // A new dictionary replaces any earlier one, so running this again discards prior
            // entries. An instance already bound by ToggleXmlFile keeps its reference to the old
            // dictionary.
            WindowQueue.messageLength = new Dictionary<string, int>();
            // The indexer setter adds a missing key and overwrites an existing one without
            // throwing. Two ids that yield the same string therefore leave one entry holding the
            // later value.
            WindowQueue.messageLength[LineManager.ExtractControl(351050)] = QueueHelper.SearchFile(112842);
            WindowQueue.messageLength[LineManager.ExtractControl(351061)] = QueueHelper.SearchFile(112846);
            WindowQueue.messageLength[LineManager.ExtractControl(351074)] = QueueHelper.SearchFile(112850);
            WindowQueue.messageLength[LineManager.ExtractControl(351091)] = QueueHelper.SearchFile(112854);
            WindowQueue.messageLength[LineManager.ExtractControl(351112)] = QueueHelper.SearchFile(112858);
            WindowQueue.messageLength[LineManager.ExtractControl(351125)] = QueueHelper.SearchFile(112862);
            WindowQueue.messageLength[LineManager.ExtractControl(351140)] = QueueHelper.SearchFile(112866);
            WindowQueue.messageLength[LineManager.ExtractControl(351896)] = QueueHelper.SearchFile(112870);
            WindowQueue.messageLength[LineManager.ExtractControl(351180)] = QueueHelper.SearchFile(112874);
            WindowQueue.messageLength[LineManager.ExtractControl(351199)] = QueueHelper.SearchFile(112878);
            WindowQueue.messageLength[LineManager.ExtractControl(351220)] = QueueHelper.SearchFile(112882);
            WindowQueue.messageLength[LineManager.ExtractControl(351237)] = QueueHelper.SearchFile(112886);
            WindowQueue.messageLength[LineManager.ExtractControl(351246)] = QueueHelper.SearchFile(112890);
            WindowQueue.messageLength[LineManager.ExtractControl(351257)] = QueueHelper.SearchFile(112894);
            WindowQueue.messageLength[LineManager.ExtractControl(351270)] = QueueHelper.SearchFile(112898);
            WindowQueue.messageLength[LineManager.ExtractControl(351283)] = QueueHelper.SearchFile(112902);
            WindowQueue.messageLength[LineManager.ExtractControl(351294)] = QueueHelper.SearchFile(112906);
            WindowQueue.messageLength[LineManager.ExtractControl(351303)] = QueueHelper.SearchFile(112910);
            WindowQueue.messageLength[LineManager.ExtractControl(351310)] = QueueHelper.SearchFile(112914);
            WindowQueue.messageLength[LineManager.ExtractControl(351317)] = QueueHelper.SearchFile(112918);
            WindowQueue.messageLength[LineManager.ExtractControl(351328)] = QueueHelper.SearchFile(112922);
            WindowQueue.messageLength[LineManager.ExtractControl(351337)] = QueueHelper.SearchFile(112926);
            WindowQueue.messageLength[LineManager.ExtractControl(351346)] = QueueHelper.SearchFile(112930);
            WindowQueue.messageLength[LineManager.ExtractControl(351353)] = QueueHelper.SearchFile(112934);
            WindowQueue.messageLength[LineManager.ExtractControl(351364)] = QueueHelper.SearchFile(112938);
            WindowQueue.messageLength[LineManager.ExtractControl(351375)] = QueueHelper.SearchFile(112942);
            WindowQueue.messageLength[LineManager.ExtractControl(351384)] = QueueHelper.SearchFile(112946);
            WindowQueue.messageLength[LineManager.ExtractControl(351395)] = QueueHelper.SearchFile(112950);
            WindowQueue.messageLength[LineManager.ExtractControl(351414)] = QueueHelper.SearchFile(112954);
            WindowQueue.messageLength[LineManager.ExtractControl(351423)] = QueueHelper.SearchFile(112958);
            WindowQueue.messageLength[LineManager.ExtractControl(351434)] = QueueHelper.SearchFile(112962);
            WindowQueue.messageLength[LineManager.ExtractControl(351449)] = QueueHelper.SearchFile(112966);
            WindowQueue.messageLength[LineManager.ExtractControl(351466)] = QueueHelper.SearchFile(112970);
            WindowQueue.messageLength[LineManager.ExtractControl(1308)] = QueueHelper.SearchFile(112974);
            WindowQueue.messageLength[LineManager.ExtractControl(13899)] = QueueHelper.SearchFile(112978);
            WindowQueue.messageLength[LineManager.ExtractControl(351471)] = QueueHelper.SearchFile(112982);
            WindowQueue.messageLength[LineManager.ExtractControl(351474)] = QueueHelper.SearchFile(112986);
            WindowQueue.messageLength[LineManager.ExtractControl(351477)] = QueueHelper.SearchFile(112990);
            WindowQueue.messageLength[LineManager.ExtractControl(345133)] = QueueHelper.SearchFile(112994);
            WindowQueue.messageLength[LineManager.ExtractControl(351480)] = QueueHelper.SearchFile(112998);
            WindowQueue.messageLength[LineManager.ExtractControl(26663)] = QueueHelper.SearchFile(113002);
            WindowQueue.messageLength[LineManager.ExtractControl(351483)] = QueueHelper.SearchFile(113006);
            WindowQueue.messageLength[LineManager.ExtractControl(351486)] = QueueHelper.SearchFile(113010);
            WindowQueue.messageLength[LineManager.ExtractControl(351489)] = QueueHelper.SearchFile(113014);
            WindowQueue.messageLength[LineManager.ExtractControl(351492)] = QueueHelper.SearchFile(113018);
            WindowQueue.messageLength[LineManager.ExtractControl(351495)] = QueueHelper.SearchFile(113022);
            WindowQueue.messageLength[LineManager.ExtractControl(351498)] = QueueHelper.SearchFile(113026);
            WindowQueue.messageLength[LineManager.ExtractControl(351501)] = QueueHelper.SearchFile(113030);
            WindowQueue.messageLength[LineManager.ExtractControl(351504)] = QueueHelper.SearchFile(113034);
            WindowQueue.messageLength[LineManager.ExtractControl(351507)] = QueueHelper.SearchFile(113038);
            WindowQueue.messageLength[LineManager.ExtractControl(351510)] = QueueHelper.SearchFile(113042);
            WindowQueue.messageLength[LineManager.ExtractControl(351513)] = QueueHelper.SearchFile(113046);
            WindowQueue.messageLength[LineManager.ExtractControl(351516)] = QueueHelper.SearchFile(113050);
            WindowQueue.messageLength[LineManager.ExtractControl(15977)] = QueueHelper.SearchFile(113054);
            WindowQueue.messageLength[LineManager.ExtractControl(351519)] = QueueHelper.SearchFile(113058);
            WindowQueue.messageLength[LineManager.ExtractControl(351522)] = QueueHelper.SearchFile(113062);
            WindowQueue.messageLength[LineManager.ExtractControl(1311)] = QueueHelper.SearchFile(113066);
            WindowQueue.messageLength[LineManager.ExtractControl(351525)] = QueueHelper.SearchFile(113070);
            WindowQueue.messageLength[LineManager.ExtractControl(340585)] = QueueHelper.SearchFile(113074);
            WindowQueue.messageLength[LineManager.ExtractControl(351528)] = QueueHelper.SearchFile(113078);
            WindowQueue.messageLength[LineManager.ExtractControl(351551)] = QueueHelper.SearchFile(113082);
            WindowQueue.messageLength[LineManager.ExtractControl(351570)] = QueueHelper.SearchFile(113086);
            WindowQueue.messageLength[LineManager.ExtractControl(351595)] = QueueHelper.SearchFile(113090);
            WindowQueue.messageLength[LineManager.ExtractControl(351618)] = QueueHelper.SearchFile(113094);
            WindowQueue.messageLength[LineManager.ExtractControl(352318)] = QueueHelper.SearchFile(113098);
            WindowQueue.messageLength[LineManager.ExtractControl(351658)] = QueueHelper.SearchFile(113102);
            WindowQueue.messageLength[LineManager.ExtractControl(351661)] = QueueHelper.SearchFile(113106);
            WindowQueue.messageLength[LineManager.ExtractControl(351664)] = QueueHelper.SearchFile(113110);
            WindowQueue.messageLength[LineManager.ExtractControl(349728)] = QueueHelper.SearchFile(113114);
            WindowQueue.messageLength[LineManager.ExtractControl(351667)] = QueueHelper.SearchFile(113118);
            WindowQueue.messageLength[LineManager.ExtractControl(31272)] = QueueHelper.SearchFile(113122);
            WindowQueue.messageLength[LineManager.ExtractControl(29457)] = QueueHelper.SearchFile(113126);
            WindowQueue.messageLength[LineManager.ExtractControl(351670)] = QueueHelper.SearchFile(113130);
            WindowQueue.messageLength[LineManager.ExtractControl(351673)] = QueueHelper.SearchFile(113134);
            WindowQueue.messageLength[LineManager.ExtractControl(351676)] = QueueHelper.SearchFile(113138);
            WindowQueue.messageLength[LineManager.ExtractControl(29465)] = QueueHelper.SearchFile(113142);
            WindowQueue.messageLength[LineManager.ExtractControl(26645)] = QueueHelper.SearchFile(113146);
            WindowQueue.messageLength[LineManager.ExtractControl(351679)] = QueueHelper.SearchFile(113150);
            WindowQueue.messageLength[LineManager.ExtractControl(26660)] = QueueHelper.SearchFile(113154);
            WindowQueue.messageLength[LineManager.ExtractControl(351682)] = QueueHelper.SearchFile(113158);
            WindowQueue.messageLength[LineManager.ExtractControl(351685)] = QueueHelper.SearchFile(113162);
            WindowQueue.messageLength[LineManager.ExtractControl(351688)] = QueueHelper.SearchFile(113166);
            WindowQueue.messageLength[LineManager.ExtractControl(351691)] = QueueHelper.SearchFile(113170);
            WindowQueue.messageLength[LineManager.ExtractControl(351694)] = QueueHelper.SearchFile(113174);
            WindowQueue.messageLength[LineManager.ExtractControl(351697)] = QueueHelper.SearchFile(113178);
            WindowQueue.messageLength[LineManager.ExtractControl(26657)] = QueueHelper.SearchFile(113182);
            WindowQueue.messageLength[LineManager.ExtractControl(351700)] = QueueHelper.SearchFile(113186);
            WindowQueue.messageLength[LineManager.ExtractControl(351703)] = QueueHelper.SearchFile(113190);
            WindowQueue.messageLength[LineManager.ExtractControl(1314)] = QueueHelper.SearchFile(113194);
            WindowQueue.messageLength[LineManager.ExtractControl(351706)] = QueueHelper.SearchFile(113198);
            WindowQueue.messageLength[LineManager.ExtractControl(351709)] = QueueHelper.SearchFile(113202);
            WindowQueue.messageLength[LineManager.ExtractControl(351712)] = QueueHelper.SearchFile(113206);
            WindowQueue.messageLength[LineManager.ExtractControl(351731)] = QueueHelper.SearchFile(113210);
            WindowQueue.messageLength[LineManager.ExtractControl(351738)] = QueueHelper.SearchFile(113214);
            WindowQueue.messageLength[LineManager.ExtractControl(351759)] = QueueHelper.SearchFile(113218);
            // ExtractControl(352130) is assigned again at several later lines. The dictionary
            // keeps the value from the last of them.
            WindowQueue.messageLength[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(113222);
            WindowQueue.messageLength[LineManager.ExtractControl(358090)] = QueueHelper.SearchFile(113226);
            WindowQueue.messageLength[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(113230);
            WindowQueue.messageLength[LineManager.ExtractControl(352143)] = QueueHelper.SearchFile(113234);
            WindowQueue.messageLength[LineManager.ExtractControl(351851)] = QueueHelper.SearchFile(113238);
            WindowQueue.messageLength[LineManager.ExtractControl(352172)] = QueueHelper.SearchFile(113242);
            WindowQueue.messageLength[LineManager.ExtractControl(352253)] = QueueHelper.SearchFile(113246);
            WindowQueue.messageLength[LineManager.ExtractControl(352050)] = QueueHelper.SearchFile(113250);
            WindowQueue.messageLength[LineManager.ExtractControl(352063)] = QueueHelper.SearchFile(113254);
            WindowQueue.messageLength[LineManager.ExtractControl(352340)] = QueueHelper.SearchFile(113258);
            WindowQueue.messageLength[LineManager.ExtractControl(352270)] = QueueHelper.SearchFile(113262);
            WindowQueue.messageLength[LineManager.ExtractControl(353364)] = QueueHelper.SearchFile(113266);
            WindowQueue.messageLength[LineManager.ExtractControl(351971)] = QueueHelper.SearchFile(113270);
            WindowQueue.messageLength[LineManager.ExtractControl(352572)] = QueueHelper.SearchFile(113274);
            WindowQueue.messageLength[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(113278);
            WindowQueue.messageLength[LineManager.ExtractControl(353477)] = QueueHelper.SearchFile(113282);
            WindowQueue.messageLength[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(113286);
            WindowQueue.messageLength[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(113290);
            WindowQueue.messageLength[LineManager.ExtractControl(351639)] = QueueHelper.SearchFile(113294);
            WindowQueue.messageLength[LineManager.ExtractControl(351159)] = QueueHelper.SearchFile(113298);
            WindowQueue.messageLength[LineManager.ExtractControl(351919)] = QueueHelper.SearchFile(113302);
            WindowQueue.messageLength[LineManager.ExtractControl(352197)] = QueueHelper.SearchFile(113306);
            WindowQueue.messageLength[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(113310);
            WindowQueue.messageLength[LineManager.ExtractControl(352037)] = QueueHelper.SearchFile(113314);
            WindowQueue.messageLength[LineManager.ExtractControl(352505)] = QueueHelper.SearchFile(113318);
            WindowQueue.messageLength[LineManager.ExtractControl(352361)] = QueueHelper.SearchFile(113322);
            WindowQueue.messageLength[LineManager.ExtractControl(352725)] = QueueHelper.SearchFile(113326);
            WindowQueue.messageLength[LineManager.ExtractControl(353829)] = QueueHelper.SearchFile(113330);
            WindowQueue.messageLength[LineManager.ExtractControl(351998)] = QueueHelper.SearchFile(113334);
            WindowQueue.messageLength[LineManager.ExtractControl(352650)] = QueueHelper.SearchFile(113338);
            WindowQueue.messageLength[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(113342);
            WindowQueue.messageLength[LineManager.ExtractControl(353942)] = QueueHelper.SearchFile(113346);
            WindowQueue.messageLength[LineManager.ExtractControl(353458)] = QueueHelper.SearchFile(113350);
            WindowQueue.messageLength[LineManager.ExtractControl(351780)] = QueueHelper.SearchFile(113354);
            WindowQueue.messageLength[LineManager.ExtractControl(351801)] = QueueHelper.SearchFile(113358);
            WindowQueue.messageLength[LineManager.ExtractControl(351810)] = QueueHelper.SearchFile(113362);
            WindowQueue.messageLength[LineManager.ExtractControl(351879)] = QueueHelper.SearchFile(113366);
            WindowQueue.messageLength[LineManager.ExtractControl(351844)] = QueueHelper.SearchFile(113370);
            WindowQueue.messageLength[LineManager.ExtractControl(352830)] = QueueHelper.SearchFile(113374);
            WindowQueue.messageLength[LineManager.ExtractControl(351864)] = QueueHelper.SearchFile(113378);
            WindowQueue.messageLength[LineManager.ExtractControl(352415)] = QueueHelper.SearchFile(113382);
            WindowQueue.messageLength[LineManager.ExtractControl(353006)] = QueueHelper.SearchFile(113386);
            WindowQueue.messageLength[LineManager.ExtractControl(352523)] = QueueHelper.SearchFile(113390);
            WindowQueue.messageLength[LineManager.ExtractControl(351944)] = QueueHelper.SearchFile(113394);
            WindowQueue.messageLength[LineManager.ExtractControl(352699)] = QueueHelper.SearchFile(113398);
            // This key was already set earlier in the method, so the value assigned here replaces
            // the earlier one.
            WindowQueue.messageLength[LineManager.ExtractControl(351257)] = QueueHelper.SearchFile(113402);
            WindowQueue.messageLength[LineManager.ExtractControl(352923)] = QueueHelper.SearchFile(113406);
            WindowQueue.messageLength[LineManager.ExtractControl(352372)] = QueueHelper.SearchFile(113410);
            WindowQueue.messageLength[LineManager.ExtractControl(352849)] = QueueHelper.SearchFile(113414);
            WindowQueue.messageLength[LineManager.ExtractControl(352766)] = QueueHelper.SearchFile(113418);
            WindowQueue.messageLength[LineManager.ExtractControl(352900)] = QueueHelper.SearchFile(113422);
            WindowQueue.messageLength[LineManager.ExtractControl(352979)] = QueueHelper.SearchFile(113426);
            WindowQueue.messageLength[LineManager.ExtractControl(352329)] = QueueHelper.SearchFile(113430);
            WindowQueue.messageLength[LineManager.ExtractControl(352720)] = QueueHelper.SearchFile(113434);
            WindowQueue.messageLength[LineManager.ExtractControl(352111)] = QueueHelper.SearchFile(113438);
            WindowQueue.messageLength[LineManager.ExtractControl(352082)] = QueueHelper.SearchFile(113442);
            WindowQueue.messageLength[LineManager.ExtractControl(352441)] = QueueHelper.SearchFile(113446);
            WindowQueue.messageLength[LineManager.ExtractControl(352676)] = QueueHelper.SearchFile(113450);
            WindowQueue.messageLength[LineManager.ExtractControl(352577)] = QueueHelper.SearchFile(113454);
            WindowQueue.messageLength[LineManager.ExtractControl(352224)] = QueueHelper.SearchFile(113458);
            WindowQueue.messageLength[LineManager.ExtractControl(352796)] = QueueHelper.SearchFile(113462);
            WindowQueue.messageLength[LineManager.ExtractControl(352751)] = QueueHelper.SearchFile(113466);
            WindowQueue.messageLength[LineManager.ExtractControl(352873)] = QueueHelper.SearchFile(113470);
            WindowQueue.messageLength[LineManager.ExtractControl(352293)] = QueueHelper.SearchFile(113474);
            WindowQueue.messageLength[LineManager.ExtractControl(353080)] = QueueHelper.SearchFile(113478);
            WindowQueue.messageLength[LineManager.ExtractControl(353025)] = QueueHelper.SearchFile(113482);
            WindowQueue.messageLength[LineManager.ExtractControl(353038)] = QueueHelper.SearchFile(113486);
            WindowQueue.messageLength[LineManager.ExtractControl(353104)] = QueueHelper.SearchFile(113490);
            WindowQueue.messageLength[LineManager.ExtractControl(353061)] = QueueHelper.SearchFile(113494);
            WindowQueue.messageLength[LineManager.ExtractControl(353093)] = QueueHelper.SearchFile(113498);
            WindowQueue.messageLength[LineManager.ExtractControl(352518)] = QueueHelper.SearchFile(113502);
            WindowQueue.messageLength[LineManager.ExtractControl(353117)] = QueueHelper.SearchFile(113506);
            WindowQueue.messageLength[LineManager.ExtractControl(353189)] = QueueHelper.SearchFile(113510);
            WindowQueue.messageLength[LineManager.ExtractControl(353134)] = QueueHelper.SearchFile(113514);
            WindowQueue.messageLength[LineManager.ExtractControl(353147)] = QueueHelper.SearchFile(113518);
            WindowQueue.messageLength[LineManager.ExtractControl(353170)] = QueueHelper.SearchFile(113522);
            WindowQueue.messageLength[LineManager.ExtractControl(353257)] = QueueHelper.SearchFile(113526);
            WindowQueue.messageLength[LineManager.ExtractControl(353202)] = QueueHelper.SearchFile(113530);
            WindowQueue.messageLength[LineManager.ExtractControl(353215)] = QueueHelper.SearchFile(113534);
            WindowQueue.messageLength[LineManager.ExtractControl(353238)] = QueueHelper.SearchFile(113538);
            WindowQueue.messageLength[LineManager.ExtractControl(352744)] = QueueHelper.SearchFile(113542);
            WindowQueue.messageLength[LineManager.ExtractControl(353270)] = QueueHelper.SearchFile(113546);
            WindowQueue.messageLength[LineManager.ExtractControl(353338)] = QueueHelper.SearchFile(113550);
            WindowQueue.messageLength[LineManager.ExtractControl(353283)] = QueueHelper.SearchFile(113554);
            WindowQueue.messageLength[LineManager.ExtractControl(353296)] = QueueHelper.SearchFile(113558);
            WindowQueue.messageLength[LineManager.ExtractControl(353351)] = QueueHelper.SearchFile(113562);
            WindowQueue.messageLength[LineManager.ExtractControl(353319)] = QueueHelper.SearchFile(113566);
            WindowQueue.messageLength[LineManager.ExtractControl(352962)] = QueueHelper.SearchFile(113570);
            WindowQueue.messageLength[LineManager.ExtractControl(352559)] = QueueHelper.SearchFile(113574);
            WindowQueue.messageLength[LineManager.ExtractControl(353432)] = QueueHelper.SearchFile(113578);
            WindowQueue.messageLength[LineManager.ExtractControl(353377)] = QueueHelper.SearchFile(113582);
            WindowQueue.messageLength[LineManager.ExtractControl(353390)] = QueueHelper.SearchFile(113586);
            WindowQueue.messageLength[LineManager.ExtractControl(353413)] = QueueHelper.SearchFile(113590);
            WindowQueue.messageLength[LineManager.ExtractControl(353445)] = QueueHelper.SearchFile(113594);
            WindowQueue.messageLength[LineManager.ExtractControl(352785)] = QueueHelper.SearchFile(113598);
            WindowQueue.messageLength[LineManager.ExtractControl(352655)] = QueueHelper.SearchFile(113602);
            WindowQueue.messageLength[LineManager.ExtractControl(353545)] = QueueHelper.SearchFile(113606);
            WindowQueue.messageLength[LineManager.ExtractControl(353490)] = QueueHelper.SearchFile(113610);
            WindowQueue.messageLength[LineManager.ExtractControl(353503)] = QueueHelper.SearchFile(113614);
            WindowQueue.messageLength[LineManager.ExtractControl(353569)] = QueueHelper.SearchFile(113618);
            WindowQueue.messageLength[LineManager.ExtractControl(353526)] = QueueHelper.SearchFile(113622);
            WindowQueue.messageLength[LineManager.ExtractControl(353558)] = QueueHelper.SearchFile(113626);
            WindowQueue.messageLength[LineManager.ExtractControl(352602)] = QueueHelper.SearchFile(113630);
            WindowQueue.messageLength[LineManager.ExtractControl(353582)] = QueueHelper.SearchFile(113634);
            WindowQueue.messageLength[LineManager.ExtractControl(353654)] = QueueHelper.SearchFile(113638);
            WindowQueue.messageLength[LineManager.ExtractControl(353599)] = QueueHelper.SearchFile(113642);
            WindowQueue.messageLength[LineManager.ExtractControl(353612)] = QueueHelper.SearchFile(113646);
            WindowQueue.messageLength[LineManager.ExtractControl(353635)] = QueueHelper.SearchFile(113650);
            WindowQueue.messageLength[LineManager.ExtractControl(353722)] = QueueHelper.SearchFile(113654);
            WindowQueue.messageLength[LineManager.ExtractControl(353667)] = QueueHelper.SearchFile(113658);
            WindowQueue.messageLength[LineManager.ExtractControl(353680)] = QueueHelper.SearchFile(113662);
            WindowQueue.messageLength[LineManager.ExtractControl(353703)] = QueueHelper.SearchFile(113666);
            WindowQueue.messageLength[LineManager.ExtractControl(352955)] = QueueHelper.SearchFile(113670);
            WindowQueue.messageLength[LineManager.ExtractControl(353735)] = QueueHelper.SearchFile(113674);
            WindowQueue.messageLength[LineManager.ExtractControl(353803)] = QueueHelper.SearchFile(113678);
            WindowQueue.messageLength[LineManager.ExtractControl(353748)] = QueueHelper.SearchFile(113682);
            WindowQueue.messageLength[LineManager.ExtractControl(353761)] = QueueHelper.SearchFile(113686);
            WindowQueue.messageLength[LineManager.ExtractControl(353816)] = QueueHelper.SearchFile(113690);
            WindowQueue.messageLength[LineManager.ExtractControl(353784)] = QueueHelper.SearchFile(113694);
            WindowQueue.messageLength[LineManager.ExtractControl(352817)] = QueueHelper.SearchFile(113698);
            WindowQueue.messageLength[LineManager.ExtractControl(352637)] = QueueHelper.SearchFile(113702);
            WindowQueue.messageLength[LineManager.ExtractControl(353897)] = QueueHelper.SearchFile(113706);
            WindowQueue.messageLength[LineManager.ExtractControl(353842)] = QueueHelper.SearchFile(113710);
            WindowQueue.messageLength[LineManager.ExtractControl(353855)] = QueueHelper.SearchFile(113714);
            WindowQueue.messageLength[LineManager.ExtractControl(353878)] = QueueHelper.SearchFile(113718);
            WindowQueue.messageLength[LineManager.ExtractControl(353910)] = QueueHelper.SearchFile(113722);
            WindowQueue.messageLength[LineManager.ExtractControl(352862)] = QueueHelper.SearchFile(113726);
            WindowQueue.messageLength[LineManager.ExtractControl(353923)] = QueueHelper.SearchFile(113730);
        }

        /// <summary>
        /// The dictionary chosen by ToggleXmlFile for AttachDirectory's name-to-index step. It
        /// stays null until a branch there matches.
        /// </summary>
        private Dictionary<string, int> currentValues;

        /// <summary>
        /// The byte table paired with currentValues. Its indexes are the values stored in that
        /// dictionary.
        /// </summary>
        private byte[][] pathDisposed;

        /// <summary>
        /// The array returned by BatchBuildPciture, recreated by each ToggleXmlFile call.
        /// </summary>
        private ConnectionInfo[] pathCollection;

        /// <summary>
        /// This field and the two after it form one group: a name-to-index dictionary, an int table
        /// read by IncreaseDialog, and a byte table read through AttachDirectory. The other groups
        /// below follow the same three-field pattern, and ToggleXmlFile and IncreaseDialog both
        /// select this group in their first branch.
        /// </summary>
        private static Dictionary<string, int> propStoreCache;

        /// <summary>
        /// Int table of the first group, used by IncreaseDialog both when the first branch matches
        /// and when no branch matches.
        /// </summary>
        private static int[] userDataCount;

        /// <summary>
        /// Byte table of the first group, taken by ToggleXmlFile only when its first branch
        /// matches.
        /// </summary>
        private static byte[][] lockAvailable;

        private static Dictionary<string, int> messageHandle;

        private static int[] sessionCount;

        private static byte[][] session;

        private static Dictionary<string, int> lastCategory;

        private static int[] previousLog;

        private static byte[][] lastWindow;

        private static Dictionary<string, int> captionDisposed;

        private static int[] fontCount;

        private static byte[][] categoryID;

        /// <summary>
        /// The group whose branch in ToggleXmlFile also sets ExitTextFile and NavigateProcess.
        /// </summary>
        private static Dictionary<string, int> timerMap;

        private static int[] syncObjectCache;

        private static byte[][] versionSet;

        private static Dictionary<string, int> previousQuery;

        private static int[] timerInstance;

        private static byte[][] parentNames;

        private static Dictionary<string, int> childNode;

        private static int[] variableMap;

        private static byte[][] activeName;

        private static Dictionary<string, int> messageInstance;

        private static int[] childTimer;

        private static byte[][] variableAvailable;

        private static Dictionary<string, int> activeLine;

        private static int[] filterCount;

        private static byte[][] firstCaption;

        /// <summary>
        /// The other group whose branch in ToggleXmlFile also sets ExitTextFile and
        /// NavigateProcess.
        /// </summary>
        private static Dictionary<string, int> filterPosition;

        private static int[] optionsToken;

        private static byte[][] colorCount;

        private static Dictionary<string, int> idLength;

        private static int[] dataInitialized;

        private static byte[][] childLog;

        private static Dictionary<string, int> keywordsDisposed;

        private static int[] containerToken;

        private static byte[][] lastOptions;

        private static Dictionary<string, int> queryDisposed;

        private static int[] nameDisposed;

        private static byte[][] lastUserData;

        /// <summary>
        /// Filled by ExtractDomain, and bound by ToggleXmlFile and IncreaseDialog when the name
        /// matches ExtractControl(362723).
        /// </summary>
        private static Dictionary<string, int> messageLength;

        private static int[] firstReason;

        private static byte[][] versionDisposed;

        /// <summary>
        /// Groups of equivalent names. NavigateQueue returns a fixed entry of the first group
        /// containing a name, and SearchXmlFile tests whether any group satisfies the match.
        /// </summary>
        private static string[][] rootPath;
    }
}
