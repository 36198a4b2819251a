/*
 * Decodes values from a byte buffer through a SelectionFactory cursor that holds the buffer, a
 * read position and two prefetched words, and builds the CommandManager lookup tables that those
 * reads consult. SelectResource creates the cursor; GenerateRegistry, DisconnectBitmap and
 * ExitDevice move it or read from it; DeleteEditor walks a CommandManager table, descending into
 * nested tables, to turn the leading part of the cursor's word into a value. CopyProcess turns a
 * ViewStream list of OptionsSettings into such a table, UncheckDevice builds that list from a
 * packed header for a ConditionTable, and ToggleMenu later finds it again. Fifteen static table
 * and ViewStream pairs are filled from stored integers when the class is first used.
 */
using System;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer {
    internal class DockingPaneService {
        private const int stop = 16;

        /// <summary>
        /// Leaves the cursor with two words preloaded: keywordsID is read at position flags and
        /// windowAvailable at a stored offset past it, so later methods can shift across the join
        /// between them without touching the buffer. lastHandler keeps the start position and
        /// firstCategory starts at a stored counter value.
        /// </summary>
        internal static SelectionFactory SelectResource(byte[] defaultMessage, int flags) {
            SelectionFactory src = new SelectionFactory();
            src.lastHandler = flags;
            src.firstCategory = QueueHelper.SearchFile(1860372);
            src.keywordsID = (uint)ActivityStream.SearchFile(defaultMessage, flags);
            src.windowAvailable = (uint)ActivityStream.SearchFile(defaultMessage, flags + QueueHelper.SearchFile(1860376));
            src.previousLock = defaultMessage;
            return src;
        }
        /// <summary>
        /// Each row is four consecutive stored integers, 16 apart in key: the target index, then
        /// the three OptionsSettings constructor arguments. The array length is read at sizeKey
        /// itself, and indexes no row names stay null. Example: sizeKey 1861144 with 5 rows reads
        /// the length at 1861144 and rows at 1861148, 1861164 and so on up to 1861212, so the next
        /// key is 1861148 + 5 * 16 = 1861228, exactly the flag key its ViewStream reads.
        /// </summary>
        private static OptionsSettings[] BuildTable(int sizeKey, int rows) {
            OptionsSettings[] table = new OptionsSettings[QueueHelper.SearchFile(sizeKey)];
            int key = sizeKey + 4;
            for (int row = 0; row < rows; row++, key += 16) {
                table[QueueHelper.SearchFile(key)] = new OptionsSettings(QueueHelper.SearchFile(key + 4), QueueHelper.SearchFile(key + 8), QueueHelper.SearchFile(key + 12));
            }
            return table;
        }
        /// <summary>
        /// Static initializers run in textual order, so each ViewStream is built from the array
        /// initialized on the line before it; moving a ViewStream above its array would hand it a
        /// null array and fail on Length. Each ViewStream gets the flag stored right after its
        /// table, the table's length and the table.
        /// </summary>
        internal static OptionsSettings[] keywordsID = BuildTable(1861144, 5);
        internal static ViewStream windowAvailable = new ViewStream(QueueHelper.SearchFile(1861228) != 0, keywordsID.Length, keywordsID);
        internal static OptionsSettings[] firstCategory = BuildTable(1861232, 8);
        internal static ViewStream lastHandler = new ViewStream(QueueHelper.SearchFile(1861364) != 0, firstCategory.Length, firstCategory);
        internal static OptionsSettings[] previousLock = BuildTable(1861368, 9);
        internal static ViewStream uriSet = new ViewStream(QueueHelper.SearchFile(1861516) != 0, previousLock.Length, previousLock);
        internal static OptionsSettings[] urlCollection = BuildTable(1861520, 7);
        internal static ViewStream urlLength = new ViewStream(QueueHelper.SearchFile(1861636) != 0, urlCollection.Length, urlCollection);
        internal static OptionsSettings[] firstPropStore = BuildTable(1861640, 8);
        internal static ViewStream linePosition = new ViewStream(QueueHelper.SearchFile(1861772) != 0, firstPropStore.Length, firstPropStore);
        internal static OptionsSettings[] managerCache = BuildTable(1861776, 14);
        internal static ViewStream activeWrapper = new ViewStream(QueueHelper.SearchFile(1862004) != 0, managerCache.Length, managerCache);
        internal static OptionsSettings[] nextUrl = BuildTable(1862008, 15);
        internal static ViewStream activePropStore = new ViewStream(QueueHelper.SearchFile(1862252) != 0, nextUrl.Length, nextUrl);
        internal static OptionsSettings[] rootVariable = BuildTable(1862256, 21);
        internal static ViewStream versionMap = new ViewStream(QueueHelper.SearchFile(1862596) != 0, rootVariable.Length, rootVariable);
        internal static OptionsSettings[] pathCollection = BuildTable(1862600, 22);
        internal static ViewStream reasonList = new ViewStream(QueueHelper.SearchFile(1862956) != 0, pathCollection.Length, pathCollection);
        internal static OptionsSettings[] logCount = BuildTable(1862960, 21);
        internal static ViewStream nodeInitialized = new ViewStream(QueueHelper.SearchFile(1863300) != 0, logCount.Length, logCount);
        internal static OptionsSettings[] firstValues = BuildTable(1863304, 14);
        internal static ViewStream categoryCount = new ViewStream(QueueHelper.SearchFile(1863532) != 0, firstValues.Length, firstValues);
        internal static OptionsSettings[] cancelAvailable = BuildTable(1863536, 15);
        internal static ViewStream windowMap = new ViewStream(QueueHelper.SearchFile(1863780) != 0, cancelAvailable.Length, cancelAvailable);
        internal static OptionsSettings[] rootReason = BuildTable(1863784, 14);
        internal static ViewStream wrapperInitialized = new ViewStream(QueueHelper.SearchFile(1864012) != 0, rootReason.Length, rootReason);
        internal static OptionsSettings[] lineID = BuildTable(1864016, 7);
        internal static ViewStream keywordsList = new ViewStream(QueueHelper.SearchFile(1864132) != 0, lineID.Length, lineID);
        internal static OptionsSettings[] captionPosition = BuildTable(1864136, 13);
        internal static ViewStream propStoreInitialized = new ViewStream(QueueHelper.SearchFile(1864348) != 0, captionPosition.Length, captionPosition);

        /// <summary>
        /// Masks firstCategory and, when the masked part passes a stored threshold, moves the
        /// counter by the difference from a stored constant, shifting keywordsID by that many and
        /// filling the vacated low end from windowAvailable. If the counter then lands on the
        /// refill side of the stored limit, the second word becomes the first, lastHandler
        /// advances, a fresh word is read after it, and the counter is reduced before realigning.
        /// </summary>
        internal static void GenerateRegistry(SelectionFactory flags) {
            int kbuffap = flags.firstCategory & QueueHelper.SearchFile(1860380);
            if ((uint)kbuffap > (uint)QueueHelper.SearchFile(1860384)) {
                kbuffap = QueueHelper.SearchFile(1860388) - kbuffap;
                flags.firstCategory += kbuffap;
                // Precedence: + and - bind tighter than &, and shifts tighter than |, so this is
                // (keywordsID << (kbuffap & m)) | (windowAvailable >> ((c - firstCategory) & m)).
                // Every realignment below has the same shape.
                flags.keywordsID = flags.keywordsID << (kbuffap & QueueHelper.SearchFile(1860392)) | flags.windowAvailable >> (QueueHelper.SearchFile(1860396) - flags.firstCategory & QueueHelper.SearchFile(1860400));
            }
            // The comparison result is matched against a stored value, so which side of the limit
            // triggers the refill is set by stored data, not by this line.
            if ((flags.firstCategory < QueueHelper.SearchFile(1860404) ? 1 : 0) == QueueHelper.SearchFile(1860408)) {
                byte[] below = flags.previousLock;
                flags.keywordsID = flags.windowAvailable;
                flags.lastHandler += QueueHelper.SearchFile(1860412);
                flags.windowAvailable = (uint)ActivityStream.SearchFile(below, flags.lastHandler + QueueHelper.SearchFile(1860416));
                flags.firstCategory -= QueueHelper.SearchFile(1860420);
                if ((uint)flags.firstCategory > (uint)QueueHelper.SearchFile(1860424)) {
                    flags.keywordsID = flags.keywordsID << (flags.firstCategory & QueueHelper.SearchFile(1860428)) | flags.windowAvailable >> (QueueHelper.SearchFile(1860432) - flags.firstCategory & QueueHelper.SearchFile(1860436));
                }
            }
        }
        /// <summary>
        /// Moves the cursor by strike: one masked part of strike is added to lastHandler directly,
        /// and another part, shifted, is added to firstCategory. A counter past the stored limit
        /// carries into lastHandler. Both words are then reread from the new lastHandler,
        /// discarding any earlier prefetch. keywordsID is shifted by the counter's masked value,
        /// with windowAvailable filling the vacated bits.
        /// </summary>
        internal static void DisconnectBitmap(SelectionFactory flags, int strike) {
            byte[] below = flags.previousLock;
            flags.lastHandler += strike & QueueHelper.SearchFile(1860440);
            flags.firstCategory += (strike & QueueHelper.SearchFile(1860444)) << QueueHelper.SearchFile(1860448);
            if ((flags.firstCategory < QueueHelper.SearchFile(1860452) ? 1 : 0) == QueueHelper.SearchFile(1860456)) {
                flags.lastHandler += QueueHelper.SearchFile(1860460);
                flags.firstCategory -= QueueHelper.SearchFile(1860464);
            }
            flags.keywordsID = (uint)ActivityStream.SearchFile(below, flags.lastHandler);
            flags.windowAvailable = (uint)ActivityStream.SearchFile(below, flags.lastHandler + QueueHelper.SearchFile(1860468));
            if (flags.firstCategory > QueueHelper.SearchFile(1860472)) flags.keywordsID = flags.keywordsID << (flags.firstCategory & QueueHelper.SearchFile(1860476)) | flags.windowAvailable >> (QueueHelper.SearchFile(1860480) - flags.firstCategory & QueueHelper.SearchFile(1860484));
        }
        /// <summary>
        /// Combines lastHandler with firstCategory shifted right by a stored amount, so the result
        /// moves when either the word position or the counter inside it changes.
        /// </summary>
        internal static int CheckDialog(SelectionFactory flags) {
            return flags.lastHandler + (flags.firstCategory >> QueueHelper.SearchFile(1860488));
        }

        /// <summary>
        /// The returned value is keywordsID shifted right by (c - overflow) &amp; mask, taken
        /// before the cursor moves; only then is the counter advanced by overflow. When the counter
        /// crosses the limit, the next word is promoted and a new one read, and the remaining count
        /// shifts it. windowAvailable fills in only when that count passes the threshold. Otherwise
        /// keywordsID is shifted by overflow and refilled from windowAvailable directly. An
        /// overflow of zero still runs the refill check.
        /// </summary>
        internal static int ExitDevice(SelectionFactory flags, int overflow) {
            uint prototype = flags.keywordsID;
            int registryresult = (int)(prototype >> (QueueHelper.SearchFile(1860492) - overflow & QueueHelper.SearchFile(1860496)));
            flags.firstCategory += overflow;
            if ((flags.firstCategory < QueueHelper.SearchFile(1860500) ? 1 : 0) == QueueHelper.SearchFile(1860504)) {
                flags.lastHandler += QueueHelper.SearchFile(1860508);
                flags.firstCategory -= QueueHelper.SearchFile(1860512);
                flags.keywordsID = flags.windowAvailable;
                flags.windowAvailable = (uint)ActivityStream.SearchFile(flags.previousLock, flags.lastHandler + QueueHelper.SearchFile(1860516));
                if ((uint)flags.firstCategory > (uint)QueueHelper.SearchFile(1860520)) {
                    flags.keywordsID = flags.keywordsID << (flags.firstCategory & QueueHelper.SearchFile(1860524)) | flags.windowAvailable >> (QueueHelper.SearchFile(1860528) - flags.firstCategory & QueueHelper.SearchFile(1860532));
                } else {
                    flags.keywordsID = flags.keywordsID << (flags.firstCategory & QueueHelper.SearchFile(1860536));
                }
            } else {
                flags.keywordsID = prototype << (overflow & QueueHelper.SearchFile(1860540)) | flags.windowAvailable >> (QueueHelper.SearchFile(1860544) - flags.firstCategory & QueueHelper.SearchFile(1860548));
            }
            return registryresult;
        }
        /// <summary>
        /// Indexes ctxs.windowAvailable with prototype shifted right by (c - ctxs.keywordsID) &amp;
        /// mask. It then consumes the entry's firstCategory count from local copies of the cursor,
        /// refilling from the buffer as ExitDevice does. When a masked bit of the entry's
        /// previousLock flag is set, the entry's own CommandManager becomes ctxs and the lookup
        /// repeats on the advanced word. Nested tables are walked this way until an entry lacks
        /// that bit.
        /// </summary>
        internal static int DeleteEditor(SelectionFactory flags, CommandManager ctxs, ref int attribValue) {
            DriveScope entry;
            byte flag;
            int iterationcount = flags.firstCategory;
            uint prototype = flags.keywordsID;
            uint collection;
            int windowform, planhandle;
            for (; ; ) {
                int keywordsID = ctxs.keywordsID;
                entry = ctxs.windowAvailable[(int)(prototype >> (QueueHelper.SearchFile(1860552) - keywordsID & QueueHelper.SearchFile(1860556)))];
                flag = entry.previousLock;
                int execs = entry.firstCategory;
                collection = flags.windowAvailable;
                iterationcount += execs;
                if ((iterationcount < QueueHelper.SearchFile(1860560) ? 1 : 0) == QueueHelper.SearchFile(1860564)) {
                    byte[] helper = flags.previousLock;
                    prototype = collection;
                    flags.lastHandler += QueueHelper.SearchFile(1860568);
                    collection = (uint)ActivityStream.SearchFile(helper, flags.lastHandler + QueueHelper.SearchFile(1860572));
                    iterationcount -= QueueHelper.SearchFile(1860576);
                    flags.windowAvailable = collection;
                    execs = iterationcount;
                }
                if ((uint)execs > (uint)QueueHelper.SearchFile(1860580)) prototype = prototype << (execs & QueueHelper.SearchFile(1860584)) | collection >> (QueueHelper.SearchFile(1860588) - iterationcount & QueueHelper.SearchFile(1860592));
                if ((uint)(flag & QueueHelper.SearchFile(1860596)) > (uint)QueueHelper.SearchFile(1860600)) {
                    ctxs = entry.windowAvailable;
                } else {
                    break;
                }
            }
            // After the walk, entry.keywordsID is the base result and entry.lastHandler is a count
            // of extra positions. When that count passes a stored threshold, the extracted run is
            // subtracted from or added to the base depending on another flag bit, and the cursor
            // advances by it with the same refill step.
            planhandle = entry.keywordsID;
            windowform = entry.lastHandler;
            if (windowform > QueueHelper.SearchFile(1860604)) {
                int prototypes = (int)(prototype >> (QueueHelper.SearchFile(1860608) - windowform & QueueHelper.SearchFile(1860612)));
                if ((uint)(flag & QueueHelper.SearchFile(1860616)) > (uint)QueueHelper.SearchFile(1860620)) planhandle -= prototypes; else planhandle += prototypes;
                iterationcount += windowform;
                if ((iterationcount < QueueHelper.SearchFile(1860624) ? 1 : 0) == QueueHelper.SearchFile(1860628)) {
                    byte[] ptr = flags.previousLock;
                    prototype = collection;
                    flags.lastHandler += QueueHelper.SearchFile(1860632);
                    collection = (uint)ActivityStream.SearchFile(ptr, flags.lastHandler + QueueHelper.SearchFile(1860636));
                    iterationcount -= QueueHelper.SearchFile(1860640);
                    flags.windowAvailable = collection;
                    windowform = iterationcount;
                }
                if ((uint)windowform > (uint)QueueHelper.SearchFile(1860644)) prototype = prototype << (windowform & QueueHelper.SearchFile(1860648)) | collection >> (QueueHelper.SearchFile(1860652) - iterationcount & QueueHelper.SearchFile(1860656));
            }
            // The local word and counter are written back only here, so flags shows the position
            // after the whole walk and any extra read.
            flags.keywordsID = prototype;
            flags.firstCategory = iterationcount;
            // attribValue is overwritten from the final entry's flag only when its comparison with
            // the stored value matches, so a caller can pass a value that keeps its own.
            if ((attribValue == QueueHelper.SearchFile(1860660) ? 1 : 0) == QueueHelper.SearchFile(1860664)) attribValue = flag & QueueHelper.SearchFile(1860668);
            return planhandle;
        }

        /// <summary>
        /// Builds a CommandManager whose table has c &lt;&lt; bit slots from other.firstCategory,
        /// where each entry's keywordsID is its group and windowAvailable widens its span. The
        /// first pass counts entries per group in IsCaller and tracks bit as the largest allowed
        /// group-plus-width sum. The second pass walks groups in rising order, derives each group's
        /// starting slot from the running code, and fills a slot range for each entry of that group
        /// in list order.
        /// </summary>
        internal static CommandManager CopyProcess(ViewStream other) {
            int class_xal = QueueHelper.SearchFile(1860672);
            int bitmap = QueueHelper.SearchFile(1860676);
            System.Collections.Generic.List<OptionsSettings> comp = other.firstCategory;
            int obj_RetValue = other.windowAvailable;
            int keywordsID;
            int method_status;
            int iscomp;
            int bit = QueueHelper.SearchFile(1860680);
            CommandManager newctxs;
            DriveScope[] encoder;
            int start;
            int code = QueueHelper.SearchFile(1860684);
            int[] IsCaller = new int[bitmap];
            keywordsID = QueueHelper.SearchFile(1860688);
            int getparam1, getparam2;
            for (; keywordsID < other.windowAvailable; keywordsID += QueueHelper.SearchFile(1860724)) {
                int whose = comp[keywordsID].keywordsID;
                if (whose > class_xal) {
                    method_status = class_xal + QueueHelper.SearchFile(1860692);
                    // When a larger group appears, the IsCaller slots from the old maximum up to
                    // the new one are set to a stored value before the new group is counted.
                    for (; method_status < whose + QueueHelper.SearchFile(1860704); method_status += QueueHelper.SearchFile(1860700)) IsCaller[method_status] = QueueHelper.SearchFile(1860696);
                    class_xal = whose;
                }
                IsCaller[whose] += QueueHelper.SearchFile(1860708);
                int sign = whose + comp[keywordsID].windowAvailable;
                // The sum is capped back to the bare group when it passes a stored limit. When it
                // exceeds a second stored value, a stored choice decides whether bit follows it;
                // otherwise only a larger sum raises bit.
                if (sign > QueueHelper.SearchFile(1860712)) sign = whose;
                if ((byte)(sign > QueueHelper.SearchFile(1860716) ? QueueHelper.SearchFile(1860720) : bit < sign ? 1 : 0) != 0) bit = sign;
            }
            iscomp = QueueHelper.SearchFile(1860728) << (bit & QueueHelper.SearchFile(1860732));
            newctxs = new CommandManager();
            newctxs.keywordsID = bit;
            encoder = new DriveScope[iscomp];
            newctxs.windowAvailable = encoder;
            IsCaller[QueueHelper.SearchFile(1860736)] = QueueHelper.SearchFile(1860740);
            start = QueueHelper.SearchFile(1860744);
            for (; (start > class_xal ? 1 : 0) == QueueHelper.SearchFile(1860852); start += QueueHelper.SearchFile(1860848)) {
                int gap = bit - start;
                // Parsed as (code + IsCaller[start - c]) << c, because + binds tighter than <<.
                // The previous group's count is added before the shift, so each group's first code
                // follows on from the group before.
                code = code + IsCaller[start - QueueHelper.SearchFile(1860748)] << QueueHelper.SearchFile(1860752);
                getparam1 = code;
                getparam2 = QueueHelper.SearchFile(1860756);
                for (; getparam2 < obj_RetValue; getparam2 += QueueHelper.SearchFile(1860844)) {
                    int tmp = comp[getparam2].keywordsID;
                    if (tmp == start) {
                        int index = comp[getparam2].windowAvailable;
                        // Each entry covers slots from prcss up to condition, that is getparam1
                        // and getparam1 + c each shifted by gap & mask, where gap = bit - start. A
                        // group further below bit therefore spans more slots. A range ending past
                        // iscomp throws AssemblyService with both numbers before anything is
                        // written.
                        int prcss = getparam1 << (gap & QueueHelper.SearchFile(1860760));
                        int condition = getparam1 + QueueHelper.SearchFile(1860764) << (gap & QueueHelper.SearchFile(1860768));
                        byte atty = (byte)QueueHelper.SearchFile(1860772);
                        if (condition > iscomp) {
                            throw new AssemblyService(string.Format(LineManager.ExtractControl(527250), (object)condition, (object)iscomp));
                        }
                        // atty marks list position. One bit is set on the entry just before the
                        // end when other.keywordsID is true, or as a stored value dictates when it
                        // is false. Another bit is set on the entry at a distance from the end
                        // chosen by other.keywordsID.
                        if ((byte)(!other.keywordsID ? QueueHelper.SearchFile(1860780) : getparam2 == obj_RetValue - QueueHelper.SearchFile(1860776) ? 1 : 0) != 0) atty = (byte)(atty | QueueHelper.SearchFile(1860784));
                        if (getparam2 == obj_RetValue - (other.keywordsID ? QueueHelper.SearchFile(1860792) : QueueHelper.SearchFile(1860788))) atty = (byte)(atty | QueueHelper.SearchFile(1860796));
                        // When group plus width passes the threshold, every covered slot holds the
                        // entry's firstCategory as a fixed value, with group and width kept
                        // separately. Otherwise the width is folded in: firstCategory records
                        // group + index, and a field of the slot number sized by index is added to
                        // or subtracted from the entry's base, so a lookup needs no extra read.
                        if (tmp + index > QueueHelper.SearchFile(1860800)) {
                            method_status = prcss;
                            for (; method_status < condition; method_status += QueueHelper.SearchFile(1860804)) {
                                encoder[method_status].keywordsID = comp[getparam2].firstCategory;
                                encoder[method_status].firstCategory = (byte)tmp;
                                encoder[method_status].lastHandler = (byte)index;
                                encoder[method_status].previousLock = atty;
                            }
                        } else {
                            method_status = prcss;
                            for (; method_status < condition; method_status += QueueHelper.SearchFile(1860836)) {
                                // Precedence gives (method_status >> ((gap - index) & m)) & ((c <<
                                // (index & m)) - c): the slot number is shifted down and masked to
                                // a field whose width follows index.
                                int interfaceType = method_status >> (gap - index & QueueHelper.SearchFile(1860808)) & (QueueHelper.SearchFile(1860812) << (index & QueueHelper.SearchFile(1860816))) - QueueHelper.SearchFile(1860820);
                                if ((uint)(atty & QueueHelper.SearchFile(1860824)) > (uint)QueueHelper.SearchFile(1860828)) encoder[method_status].keywordsID = comp[getparam2].firstCategory - interfaceType; else encoder[method_status].keywordsID = comp[getparam2].firstCategory + interfaceType;
                                encoder[method_status].firstCategory = (byte)(tmp + index);
                                encoder[method_status].lastHandler = (byte)QueueHelper.SearchFile(1860832);
                                encoder[method_status].previousLock = atty;
                            }
                        }
                        // getparam1 moves on per matching entry, so entries of one group take
                        // consecutive ranges in list order.
                        getparam1 += QueueHelper.SearchFile(1860840);
                    }
                }
            }
            return newctxs;
        }
        /// <summary>
        /// Reads a value modulus wide starting at position destdata in src, then advances destdata
        /// by modulus. The start byte is destdata divided by a stored size. temp is the offset
        /// inside that byte plus modulus, src_Image sets how many bytes the loop visits, and decr
        /// is the slack in the last one. Each byte is shifted left or right by i times the size
        /// less decr, so it lands in place before being ORed into retval.
        /// </summary>
        internal static uint DisableAddin(byte[] src, ref int destdata, int modulus) {
            uint retval = (uint)QueueHelper.SearchFile(1860856);
            uint dest = (uint)destdata / (uint)QueueHelper.SearchFile(1860860);
            int temp = (destdata & QueueHelper.SearchFile(1860864)) + modulus;
            int src_Image = (temp + QueueHelper.SearchFile(1860868)) / QueueHelper.SearchFile(1860872);
            int decr = src_Image * QueueHelper.SearchFile(1860876) - temp;
            for (int i = src_Image - QueueHelper.SearchFile(1860880); (i < QueueHelper.SearchFile(1860912) ? 1 : 0) == QueueHelper.SearchFile(1860916); i -= QueueHelper.SearchFile(1860908)) {
                byte[] source = src;
                uint counter = dest;
                dest = counter + (uint)QueueHelper.SearchFile(1860884);
                uint sets = source[(int)counter];
                int bufend = i * QueueHelper.SearchFile(1860888) - decr;
                if (bufend > QueueHelper.SearchFile(1860892)) sets = sets << (bufend & QueueHelper.SearchFile(1860896)); else if (bufend < QueueHelper.SearchFile(1860900)) sets = sets >> (-bufend & QueueHelper.SearchFile(1860904));
                retval |= sets;
            }
            // The result is cleared of the bits set in a stored value shifted left by modulus, so
            // neighbouring data picked up from the last byte is dropped.
            retval = (uint)((long)(ulong)retval & ~(QueueHelper.SearchFile(1860920) << (modulus & QueueHelper.SearchFile(1860924))));
            destdata = destdata + modulus;
            return retval;
        }

        /// <summary>
        /// Parses a packed description at adr[offset] into coll.urlCollection. The header byte
        /// gives a mode field, strvacio, and two widths, adivar and adidiv, each a masked slice
        /// plus a stored bias. Two header integers give the starting value elemask and the end
        /// value lenmask. The entry count lastValue comes from coll.lastHandler and the widths.
        /// diff is prefilled with that many empty entries so it can be indexed by old; an old
        /// beyond its count throws ArgumentOutOfRangeException.
        /// </summary>
        internal static int UncheckDevice(DatabaseType dbc, ConditionTable coll, byte[] adr, int offset) {
            ViewStream status = null;
            System.Collections.Generic.List<OptionsSettings> diff = null;
            // Cleared first, so every early return and throw leaves urlCollection null; it is set
            // only on the success path at the end.
            coll.urlCollection = null;
            // A description shorter than the stored minimum is rejected before adr is read, with
            // coll.keywordsID in the message.
            bool goptr = coll.lastHandler < (uint)QueueHelper.SearchFile(1860928);
            if (goptr) {
                throw new AssemblyService(string.Format(LineManager.ExtractControl(527337), (object)coll.keywordsID));
            }
            int lenda = adr[offset];
            int strvacio = lenda & QueueHelper.SearchFile(1860932);
            int adivar = (lenda >> QueueHelper.SearchFile(1860936) & QueueHelper.SearchFile(1860940)) + QueueHelper.SearchFile(1860944);
            int adidiv = (lenda >> QueueHelper.SearchFile(1860948) & QueueHelper.SearchFile(1860952)) + QueueHelper.SearchFile(1860956);
            int elemask = ActivityStream.SearchFile(adr, offset + QueueHelper.SearchFile(1860960));
            int endmask = ActivityStream.SearchFile(adr, offset + QueueHelper.SearchFile(1860964));
            int lenmask = endmask;
            ulong ename_att = (uint)((int)coll.lastHandler * QueueHelper.SearchFile(1860968));
            int div = adivar;
            int subbase_count;
            if (strvacio == 0) {
                subbase_count = QueueHelper.SearchFile(1860972);
            } else {
                subbase_count = QueueHelper.SearchFile(1860976);
            }
            // ename_att is the capacity, lastHandler times a stored factor. The room taken by a
            // mode-dependent number of adivar-wide fields is subtracted, and the rest is divided
            // by adivar + adidiv, the size of one full entry. A second mode-dependent stored count
            // is then added to give lastValue.
            long tmpres = ((long)ename_att - div * subbase_count) / (adivar + adidiv);
            int subbase_count2;
            if (strvacio == 0) {
                subbase_count2 = QueueHelper.SearchFile(1860980);
            } else {
                subbase_count2 = QueueHelper.SearchFile(1860984);
            }
            int lastValue = (int)(tmpres + subbase_count2);
            // The body after the header is copied into its own array so DisableAddin can address
            // it through stmt. prge is the body's capacity, against which every read is checked
            // before it happens.
            byte[] pos = new byte[(int)coll.lastHandler - QueueHelper.SearchFile(1860988)];
            System.Buffer.BlockCopy((System.Array)adr, offset + QueueHelper.SearchFile(1860992), (System.Array)pos, QueueHelper.SearchFile(1860996), pos.Length);
            int prge = ((int)coll.lastHandler - QueueHelper.SearchFile(1861000)) * QueueHelper.SearchFile(1861004);
            int stmt = QueueHelper.SearchFile(1861008);
            int numone = elemask;
            int old = QueueHelper.SearchFile(1861012);
            int ename;
            status = new ViewStream();
            diff = new System.Collections.Generic.List<OptionsSettings>();
            int len;
            for (len = QueueHelper.SearchFile(1861016); len < lastValue; len += QueueHelper.SearchFile(1861020)) diff.Add(new OptionsSettings());
            // Each pass reads a value adivar wide and a width adidiv wide, and records the current
            // start numone. numone then advances by a stored value shifted by the width, until
            // lenmask is reached. Running short of data before either read returns a stored code
            // while urlCollection is still null.
            while (numone < lenmask) {
                if ((stmt + adivar < prge ? 1 : 0) == QueueHelper.SearchFile(1861024)) {
                    return QueueHelper.SearchFile(1861028);
                }
                diff[old].keywordsID = (int)DisableAddin(pos, ref stmt, adivar);
                if ((stmt + adidiv < prge ? 1 : 0) == QueueHelper.SearchFile(1861032)) {
                    return QueueHelper.SearchFile(1861036);
                }
                diff[old].windowAvailable = (int)DisableAddin(pos, ref stmt, adidiv);
                diff[old].firstCategory = numone;
                numone = numone + (QueueHelper.SearchFile(1861040) << (diff[old].windowAvailable & QueueHelper.SearchFile(1861044)));
                old = old + QueueHelper.SearchFile(1861048);
            }
            // Two fixed entries follow the loop, one starting at elemask less a stored amount and
            // one starting at lenmask; a third is added when strvacio is nonzero. Too little data
            // for the first or third throws, while too little for the second returns a stored
            // code.
            if ((stmt + adivar < prge ? 1 : 0) == QueueHelper.SearchFile(1861052)) {
                throw new AssemblyService(string.Format(LineManager.ExtractControl(527337), (object)coll.keywordsID));
            }
            diff[old].keywordsID = (int)DisableAddin(pos, ref stmt, adivar);
            diff[old].windowAvailable = QueueHelper.SearchFile(1861056);
            diff[old].firstCategory = elemask - QueueHelper.SearchFile(1861060);
            old = old + QueueHelper.SearchFile(1861064);
            if ((stmt + adivar < prge ? 1 : 0) == QueueHelper.SearchFile(1861068)) {
                ename = QueueHelper.SearchFile(1861072);
            } else {
                diff[old].keywordsID = (int)DisableAddin(pos, ref stmt, adivar);
                diff[old].windowAvailable = QueueHelper.SearchFile(1861076);
                diff[old].firstCategory = lenmask;
                old = old + QueueHelper.SearchFile(1861080);
                if ((uint)strvacio > (uint)QueueHelper.SearchFile(1861084)) {
                    if ((stmt + adivar < prge ? 1 : 0) == QueueHelper.SearchFile(1861088)) {
                        throw new AssemblyService(string.Format(LineManager.ExtractControl(527337), (object)coll.keywordsID));
                    }
                    diff[old].keywordsID = (int)DisableAddin(pos, ref stmt, adivar);
                    diff[old].windowAvailable = QueueHelper.SearchFile(1861092);
                    diff[old].firstCategory = QueueHelper.SearchFile(1861096);
                    old = old + QueueHelper.SearchFile(1861100);
                }
                // Appends one more empty OptionsSettings when comparing old with lastValue matches
                // the stored value.
                if ((old == lastValue ? 1 : 0) == QueueHelper.SearchFile(1861104)) {
                    diff.Add(new OptionsSettings());
                }
                // status records whether the mode field is nonzero, counts the old filled entries,
                // and holds diff, including any prefilled entries past old.
                status.keywordsID = (uint)strvacio > (uint)QueueHelper.SearchFile(1861108);
                status.windowAvailable = old;
                status.firstCategory = diff;
                coll.urlCollection = status;
                ename = QueueHelper.SearchFile(1861112);
            }
            return ename;
        }
        /// <summary>
        /// Returns the urlCollection of the cnd-th qualifying table. Each index in coll.uriSet, up
        /// to coll.previousLock, is resolved with ConditionTable.DeployEditor, and a masked
        /// windowAvailable match counts as qualifying. lim starts from a stored value and is
        /// compared with cnd before each advance. If the loop ends without a match on lim, the
        /// result is null.
        /// </summary>
        internal static ViewStream ToggleMenu(DatabaseType dbc, ConditionTable coll, int cnd) {
            int counter;
            int lim = QueueHelper.SearchFile(1861116);
            counter = QueueHelper.SearchFile(1861120);
            for (; counter < coll.previousLock; counter += QueueHelper.SearchFile(1861140)) {
                ConditionTable idx = ConditionTable.DeployEditor(dbc, coll.uriSet[counter]);
                if ((byte)(idx == null ? QueueHelper.SearchFile(1861132) : (idx.windowAvailable & QueueHelper.SearchFile(1861124)) == QueueHelper.SearchFile(1861128) ? 1 : 0) != 0) {
                    if (lim == cnd) return (ViewStream)idx.urlCollection;
                    lim += QueueHelper.SearchFile(1861136);
                }
            }
            return null;
        }
    }
}
