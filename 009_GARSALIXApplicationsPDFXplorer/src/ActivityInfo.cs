/*
 * Turns the byte array from AttachDirectory into an array of short codewords using one of three
 * encoders. The encoder is chosen by the logCount mode: a table-driven character encoder that
 * switches between four sub-tables, a grouped radix encoder, or a chunked decimal encoder.
 * HideClient runs that encoding and checks whether it fits a columns-by-rows grid, and
 * SearchMemory uses that check to binary-search the longest prefix that fits. FreeConnection and
 * PublishSymbol then lay the data out with padding and append a polynomial remainder modulo
 * firstCategory. OrderStub and ClearQueue turn integers into bit run lengths and draw alternating
 * runs through currentValues.
 */
using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Subclasses supply the grid geometry and correction data by overriding CheckPlugin,
    /// ResolvePackage, ReplaceFile, FreeBitmap and FindDatabase; the base versions return fixed
    /// values or null.
    /// </summary>
    public abstract class ActivityInfo : Pane
    {
        /// <summary>
        /// Default upper bound on the codeword count, returned by FindDatabase; HideClient rejects
        /// any encoding longer than it.
        /// </summary>
        protected internal static short windowAvailable;
        /// <summary>
        /// Modulus for every remainder computed in PublishSymbol.
        /// </summary>
        protected internal static short firstCategory;
        /// <summary>
        /// Codeword that ExitTextFile emits ahead of each raw byte written through SortNetwork.
        /// </summary>
        protected internal static short lastHandler;
        /// <summary>
        /// Marker byte that SortNetwork writes before a raw byte; ExitTextFile compares stream
        /// bytes against it while packing pairs.
        /// </summary>
        protected internal static byte previousLock;
        /// <summary>
        /// Filler byte written so that a marker pair or the end of the stream lands at the position
        /// the modulus test expects.
        /// </summary>
        protected internal static byte uriSet;
        /// <summary>
        /// urlCollection, urlLength, firstPropStore, linePosition, managerCache and activeWrapper
        /// are switch bytes that the four table writers emit before a table index.
        /// </summary>
        protected internal static byte urlCollection;
        protected internal static byte urlLength;
        protected internal static byte firstPropStore;
        protected internal static byte linePosition;
        protected internal static byte managerCache;
        protected internal static byte activeWrapper;
        /// <summary>
        /// The four lookup tables for the character encoder; a character's code is its index in the
        /// table for the current mode.
        /// </summary>
        protected internal static byte[] nextUrl;
        protected internal static byte[] activePropStore;
        protected internal static byte[] rootVariable;
        protected internal static byte[] versionMap;
        /// <summary>
        /// Jagged table filled by the static constructor; ExtractToolbox searches one row of it.
        /// </summary>
        protected internal static int[][] pathCollection;
        protected internal bool reasonList;
        protected internal MethodEventArgs logCount;

        /// <summary>
        /// Reads the starting encoder mode, two inherited values and the reasonList flag from
        /// QueueHelper at construction, so each instance begins with the same settings.
        /// </summary>
        public ActivityInfo() : base()
        {
            logCount = (MethodEventArgs)QueueHelper.SearchFile(1275245);
            lastCategory = QueueHelper.ToggleAssistant(1275249);
            previousLog = QueueHelper.ToggleAssistant(1275257);
            reasonList = QueueHelper.SearchFile(1275265) != 0;
        }

        /// <summary>
        /// Each table is sized from one QueueHelper value and then filled from another by
        /// BuildFile. The pathCollection rows are stored at indices that QueueHelper also supplies,
        /// so any row index not supplied stays null.
        /// </summary>
        static ActivityInfo()
        {
            windowAvailable = (short)QueueHelper.SearchFile(1275269);
            firstCategory = (short)QueueHelper.SearchFile(1275273);
            lastHandler = (short)QueueHelper.SearchFile(1275277);
            previousLock = (byte)QueueHelper.SearchFile(1275281);
            uriSet = (byte)QueueHelper.SearchFile(1275285);
            urlCollection = (byte)QueueHelper.SearchFile(1275289);
            urlLength = (byte)QueueHelper.SearchFile(1275293);
            firstPropStore = (byte)QueueHelper.SearchFile(1275297);
            linePosition = (byte)QueueHelper.SearchFile(1275301);
            managerCache = (byte)QueueHelper.SearchFile(1275305);
            activeWrapper = (byte)QueueHelper.SearchFile(1275309);
            byte[] firstTable = new byte[QueueHelper.SearchFile(1275313)];
            QueueHelper.BuildFile(firstTable, 1275317);
            nextUrl = firstTable;
            byte[] secondTable = new byte[QueueHelper.SearchFile(1275348)];
            QueueHelper.BuildFile(secondTable, 1275352);
            activePropStore = secondTable;
            byte[] thirdTable = new byte[QueueHelper.SearchFile(1275383)];
            QueueHelper.BuildFile(thirdTable, 1275387);
            rootVariable = thirdTable;
            byte[] fourthTable = new byte[QueueHelper.SearchFile(1275418)];
            QueueHelper.BuildFile(fourthTable, 1275422);
            versionMap = fourthTable;
            int[][] tables = new int[QueueHelper.SearchFile(1275453)][];
            int firstIndex = QueueHelper.SearchFile(1275457);
            int[] firstRow = new int[QueueHelper.SearchFile(1275461)];
            QueueHelper.BuildFile(firstRow, 1275465);
            tables[firstIndex] = firstRow;
            int secondIndex = QueueHelper.SearchFile(1279183);
            int[] secondRow = new int[QueueHelper.SearchFile(1279187)];
            QueueHelper.BuildFile(secondRow, 1279191);
            tables[secondIndex] = secondRow;
            int thirdIndex = QueueHelper.SearchFile(1282909);
            int[] thirdRow = new int[QueueHelper.SearchFile(1282913)];
            QueueHelper.BuildFile(thirdRow, 1282917);
            tables[thirdIndex] = thirdRow;
            pathCollection = tables;
        }

        /// <summary>
        /// Selects which encoder UnregisterTemplate runs.
        /// </summary>
        public MethodEventArgs JoinAction
        {
            get
            {
                return this.logCount;
            }
            set
            {
                this.logCount = value;
            }
        }

        /// <summary>
        /// Re-encodes the current data from scratch and reports HideClient's fit test, adding the
        /// extra reasonList allowance when that flag is set.
        /// </summary>
        public bool CloseDisk
        {
            get
            {
                return this.HideClient(null, reasonList);
            }
        }

        /// <summary>
        /// Returns the longest prefix length of the AttachDirectory array for which CloseDisk
        /// holds. When the whole array already passes, the result is its length with no search.
        /// Otherwise the method binary-searches, narrowing low and high until they are within one
        /// step of each other.
        /// </summary>
        public int SearchMemory()
        {
            byte[] keywordsReference = AttachDirectory();
            int low = QueueHelper.SearchFile(1274301);
            // The upper bound starts a fixed amount below the full length, because the full length
            // has already been tested.
            int high = keywordsReference.Length - QueueHelper.SearchFile(1274305);
            if (CloseDisk)
            {
                low = keywordsReference.Length;
            }
            else
            {
                // The search overwrites the keywordsID field with trial prefixes so that CloseDisk
                // re-encodes each one; the saved reference is put back afterwards so the
                // instance's data is unchanged.
                byte[] savedData = this.keywordsID;
                while (low + QueueHelper.SearchFile(1274321) < high)
                {
                    int middle = (low + high) / QueueHelper.SearchFile(1274309);
                    keywordsID = new byte[middle];
                    System.Array.Copy((System.Array)keywordsReference, QueueHelper.SearchFile(1274313), (System.Array)this.keywordsID, QueueHelper.SearchFile(1274317), this.keywordsID.Length);
                    // When a prefix passes, everything up to middle is known to fit, so low moves
                    // up; otherwise high moves down to middle.
                    if (this.CloseDisk)
                    {
                        low = middle;
                    }
                    else
                    {
                        high = middle;
                    }
                }
                this.keywordsID = savedData;
            }
            return low;
        }

        /// <summary>
        /// Classifies a byte for ShowWindow: an equality test with one value decides first, and
        /// otherwise range comparisons against fixed bounds decide.
        /// </summary>
        private bool CloneIcon(byte keywordsID)
        {
            return (keywordsID == QueueHelper.SearchFile(1274325) ? QueueHelper.SearchFile(1274345) : keywordsID < QueueHelper.SearchFile(1274329) ? QueueHelper.SearchFile(1274341) : (keywordsID > QueueHelper.SearchFile(1274333) ? 1 : 0) == QueueHelper.SearchFile(1274337) ? 1 : 0) != 0;
        }

        /// <summary>
        /// Same shape as CloneIcon but with its own equality value and bounds, giving a second
        /// character class.
        /// </summary>
        private bool CloseVector(byte keywordsID)
        {
            return (keywordsID == QueueHelper.SearchFile(1274349) ? QueueHelper.SearchFile(1274369) : keywordsID < QueueHelper.SearchFile(1274353) ? QueueHelper.SearchFile(1274365) : (keywordsID > QueueHelper.SearchFile(1274357) ? 1 : 0) == QueueHelper.SearchFile(1274361) ? 1 : 0) != 0;
        }

        /// <summary>
        /// True when the byte matches one listed value, lies within a range, or equals any value in
        /// a fixed list; a final equality test decides the remaining case.
        /// </summary>
        private bool ExitMenuItem(byte keywordsID)
        {
            return (!(keywordsID != QueueHelper.SearchFile(1274373) && (keywordsID < QueueHelper.SearchFile(1274377) || keywordsID > QueueHelper.SearchFile(1274381)) && (keywordsID != QueueHelper.SearchFile(1274385) && keywordsID != QueueHelper.SearchFile(1274389) && keywordsID != QueueHelper.SearchFile(1274393) && keywordsID != QueueHelper.SearchFile(1274397) && keywordsID != QueueHelper.SearchFile(1274401) && keywordsID != QueueHelper.SearchFile(1274405) && keywordsID != QueueHelper.SearchFile(1274409) && keywordsID != QueueHelper.SearchFile(1274413) && keywordsID != QueueHelper.SearchFile(1274417) && keywordsID != QueueHelper.SearchFile(1274421) && keywordsID != QueueHelper.SearchFile(1274425) && keywordsID != QueueHelper.SearchFile(1274429) && keywordsID != QueueHelper.SearchFile(1274433) && keywordsID != QueueHelper.SearchFile(1274437))) ? QueueHelper.SearchFile(1274445) : keywordsID == QueueHelper.SearchFile(1274441) ? 1 : 0) != 0;
        }

        /// <summary>
        /// Membership test against a longer fixed list of byte values, with one trailing equality
        /// test, giving the fourth character class.
        /// </summary>
        private bool DeleteCondition(byte keywordsID)
        {
            return (!(keywordsID != QueueHelper.SearchFile(1274449) && keywordsID != QueueHelper.SearchFile(1274453) && (keywordsID != QueueHelper.SearchFile(1274457) && keywordsID != QueueHelper.SearchFile(1274461) && keywordsID != QueueHelper.SearchFile(1274465) && keywordsID != QueueHelper.SearchFile(1274469) && keywordsID != QueueHelper.SearchFile(1274473) && keywordsID != QueueHelper.SearchFile(1274477) && keywordsID != QueueHelper.SearchFile(1274481) && keywordsID != QueueHelper.SearchFile(1274485) && keywordsID != QueueHelper.SearchFile(1274489) && keywordsID != QueueHelper.SearchFile(1274493) && keywordsID != QueueHelper.SearchFile(1274497) && keywordsID != QueueHelper.SearchFile(1274501) && keywordsID != QueueHelper.SearchFile(1274505) && keywordsID != QueueHelper.SearchFile(1274509) && keywordsID != QueueHelper.SearchFile(1274513) && keywordsID != QueueHelper.SearchFile(1274517) && keywordsID != QueueHelper.SearchFile(1274521) && keywordsID != QueueHelper.SearchFile(1274525) && keywordsID != QueueHelper.SearchFile(1274529) && keywordsID != QueueHelper.SearchFile(1274533) && keywordsID != QueueHelper.SearchFile(1274537) && keywordsID != QueueHelper.SearchFile(1274541) && keywordsID != QueueHelper.SearchFile(1274545) && keywordsID != QueueHelper.SearchFile(1274549) && keywordsID != QueueHelper.SearchFile(1274553) && keywordsID != QueueHelper.SearchFile(1274557))) ? QueueHelper.SearchFile(1274565) : keywordsID == QueueHelper.SearchFile(1274561) ? 1 : 0) != 0;
        }

        /// <summary>
        /// Picks the mode for the next byte. The four table checks come first: when the current
        /// mode equals a given value, the result depends on whether the byte is found in that
        /// mode's table. This keeps the encoder in its current table whenever it can. Only after
        /// these checks do the CloneIcon, CloseVector, ExitMenuItem and DeleteCondition classifiers
        /// choose a mode, and anything left over gets the final mode.
        /// </summary>
        private TextFileDesigner ShowWindow(byte keywordsID, TextFileDesigner windowAvailable)
        {
            if (((int)windowAvailable != 0 ? QueueHelper.SearchFile(1274577) : (Array.IndexOf<byte>(nextUrl, keywordsID) == QueueHelper.SearchFile(1274569) ? 1 : 0) == QueueHelper.SearchFile(1274573) ? 1 : 0) != 0)
            {
                return (TextFileDesigner)QueueHelper.SearchFile(1274581);
            }
            else if (((int)windowAvailable != QueueHelper.SearchFile(1274585) ? QueueHelper.SearchFile(1274597) : (Array.IndexOf<byte>(activePropStore, keywordsID) == QueueHelper.SearchFile(1274589) ? 1 : 0) == QueueHelper.SearchFile(1274593) ? 1 : 0) != 0)
            {
                return (TextFileDesigner)QueueHelper.SearchFile(1274601);
            }
            else if (((int)windowAvailable != QueueHelper.SearchFile(1274605) ? QueueHelper.SearchFile(1274617) : (Array.IndexOf<byte>(rootVariable, keywordsID) == QueueHelper.SearchFile(1274609) ? 1 : 0) == QueueHelper.SearchFile(1274613) ? 1 : 0) != 0)
            {
                return (TextFileDesigner)QueueHelper.SearchFile(1274621);
            }
            else if (((int)windowAvailable != QueueHelper.SearchFile(1274625) ? QueueHelper.SearchFile(1274637) : (Array.IndexOf<byte>(versionMap, keywordsID) == QueueHelper.SearchFile(1274629) ? 1 : 0) == QueueHelper.SearchFile(1274633) ? 1 : 0) != 0)
            {
                return (TextFileDesigner)QueueHelper.SearchFile(1274641);
            }
            else if (this.CloneIcon(keywordsID))
            {
                return (TextFileDesigner)QueueHelper.SearchFile(1274645);
            }
            else if (this.CloseVector(keywordsID))
            {
                return (TextFileDesigner)QueueHelper.SearchFile(1274649);
            }
            else if (this.ExitMenuItem(keywordsID))
            {
                return (TextFileDesigner)QueueHelper.SearchFile(1274653);
            }
            else if (this.DeleteCondition(keywordsID))
            {
                return (TextFileDesigner)QueueHelper.SearchFile(1274657);
            }
            else
            {
                return (TextFileDesigner)QueueHelper.SearchFile(1274661);
            }
        }
        
        /// <summary>
        /// Character encoder: bytes go into a MemoryStream as table indices and switch bytes, and
        /// the stream is then packed into codewords. Returns null when AttachDirectory yields null.
        /// </summary>
        private short[] ExitTextFile()
        {
            byte[] keywordsReference = AttachDirectory();
            if (keywordsReference == null)
            {
                return null;
            }
            TextFileDesigner currentMode;
            currentMode = (TextFileDesigner)QueueHelper.SearchFile(1274665);
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            int shiftCount = QueueHelper.SearchFile(1274669);
            bool latched = QueueHelper.SearchFile(1274673) != 0;
            for (int index = QueueHelper.SearchFile(1274677); index < keywordsReference.Length; index += QueueHelper.SearchFile(1274685))
            {
                // Each writer returns whether the switch is permanent. Only then does currentMode
                // become the target; otherwise the byte was emitted as a one-off shift and later
                // bytes are still judged from the old mode.
                TextFileDesigner targetMode = this.ShowWindow(keywordsReference[index], currentMode);
                switch (targetMode)
                {
                    case TextFileDesigner.keywordsID:
                        latched = this.PublishMethod(currentMode, stream, keywordsReference[index]);
                        if (latched)
                        {
                            currentMode = targetMode;
                        }
                        break;
                    case TextFileDesigner.windowAvailable:
                        latched = this.UnregisterMenu(currentMode, stream, keywordsReference[index]);
                        if (latched)
                        {
                            currentMode = targetMode;
                        }
                        break;
                    case TextFileDesigner.firstCategory:
                        latched = this.NavigateProcess(currentMode, stream, keywordsReference[index]);
                        if (latched)
                        {
                            currentMode = targetMode;
                        }
                        break;
                    case TextFileDesigner.lastHandler:
                        latched = this.CleanGroup(currentMode, stream, keywordsReference[index]);
                        if (latched)
                        {
                            currentMode = targetMode;
                        }
                        break;
                    case TextFileDesigner.previousLock:
                        // Raw bytes bypass the tables. shiftCount counts them because each one
                        // later becomes two codewords instead of sharing one.
                        this.SortNetwork(stream, keywordsReference[index]);
                        shiftCount += QueueHelper.SearchFile(1274681);
                        break;
                }
            }
            // Pads the stream's tail with uriSet under the same position test SortNetwork uses, so
            // the packing loop below can always read whole pairs.
            if (stream.Position % QueueHelper.SearchFile(1274689) == QueueHelper.SearchFile(1274693))
            {
                stream.WriteByte(uriSet);
            }
            byte[] values = stream.ToArray();
            // The array is sized as the number of stream pairs plus one extra slot per raw byte.
            // This is why every SortNetwork call must be matched by a shiftCount increment.
            short[] codewords = new short[values.Length / QueueHelper.SearchFile(1274697) + shiftCount];
            int position = QueueHelper.SearchFile(1274701);
            for (int valueIndex = QueueHelper.SearchFile(1274705); valueIndex < values.Length; valueIndex += QueueHelper.SearchFile(1274733))
            {
                // One branch folds two stream bytes into a single codeword as first times a factor
                // plus second. The other branch writes lastHandler and then the byte that follows
                // as its own codeword, using the slot that shiftCount reserved.
                if ((values[valueIndex] == previousLock ? 1 : 0) == QueueHelper.SearchFile(1274709))
                {
                    codewords[position] = (short)(values[valueIndex] * QueueHelper.SearchFile(1274713) + values[valueIndex + QueueHelper.SearchFile(1274717)]);
                }
                else
                {
                    codewords[position] = lastHandler;
                    position += QueueHelper.SearchFile(1274721);
                    codewords[position] = values[valueIndex + QueueHelper.SearchFile(1274725)];
                }
                position += QueueHelper.SearchFile(1274729);
            }
            return codewords;
        }

        /// <summary>
        /// Writes a byte from the nextUrl table. Depending on the current mode it emits only the
        /// index, or linePosition, managerCache or activeWrapper followed by the index. The
        /// returned latched flag tells ExitTextFile whether to adopt the new mode.
        /// </summary>
        private bool PublishMethod(TextFileDesigner keywordsID, System.IO.MemoryStream windowAvailable, byte firstCategory)
        {
            bool latched = QueueHelper.SearchFile(1274737) != 0;
            // The byte cast of IndexOf assumes ShowWindow has already confirmed that the byte is
            // in nextUrl.
            if ((int)keywordsID == QueueHelper.SearchFile(1274741))
                windowAvailable.WriteByte((byte)Array.IndexOf<byte>(nextUrl, firstCategory));
            else if ((int)keywordsID == QueueHelper.SearchFile(1274745))
            {
                windowAvailable.WriteByte(linePosition);
                windowAvailable.WriteByte((byte)Array.IndexOf<byte>(nextUrl, firstCategory));
            }
            else if ((int)keywordsID == QueueHelper.SearchFile(1274749))
            {
                windowAvailable.WriteByte(managerCache);
                windowAvailable.WriteByte((byte)Array.IndexOf<byte>(nextUrl, firstCategory));
                latched = QueueHelper.SearchFile(1274753) != 0;
            }
            else if ((int)keywordsID == QueueHelper.SearchFile(1274757))
            {
                windowAvailable.WriteByte(activeWrapper);
                windowAvailable.WriteByte((byte)Array.IndexOf<byte>(nextUrl, firstCategory));
                latched = QueueHelper.SearchFile(1274761) != 0;
            }
            return latched;
        }

        /// <summary>
        /// Same pattern for the activePropStore table. Some branches emit urlCollection, or
        /// activeWrapper and then urlCollection, before the index, and those branches set latched.
        /// </summary>
        private bool UnregisterMenu(TextFileDesigner keywordsID, System.IO.MemoryStream windowAvailable, byte firstCategory)
        {
            bool latched = QueueHelper.SearchFile(1274765) != 0;
            if ((int)keywordsID == QueueHelper.SearchFile(1274769))
            {
                windowAvailable.WriteByte(urlCollection);
                windowAvailable.WriteByte((byte)Array.IndexOf<byte>(activePropStore, firstCategory));
                latched = QueueHelper.SearchFile(1274773) != 0;
            }
            else if ((int)keywordsID == QueueHelper.SearchFile(1274777))
                windowAvailable.WriteByte((byte)Array.IndexOf<byte>(activePropStore, firstCategory));
            else if ((int)keywordsID == QueueHelper.SearchFile(1274781))
            {
                windowAvailable.WriteByte(urlCollection);
                windowAvailable.WriteByte((byte)Array.IndexOf<byte>(activePropStore, firstCategory));
                latched = QueueHelper.SearchFile(1274785) != 0;
            }
            else if ((int)keywordsID == QueueHelper.SearchFile(1274789))
            {
                windowAvailable.WriteByte(activeWrapper);
                windowAvailable.WriteByte(urlCollection);
                windowAvailable.WriteByte((byte)Array.IndexOf<byte>(activePropStore, firstCategory));
                latched = QueueHelper.SearchFile(1274793) != 0;
            }
            return latched;
        }

        /// <summary>
        /// Same pattern for the rootVariable table, with urlLength, or activeWrapper and then
        /// urlLength, as the switch prefix.
        /// </summary>
        private bool NavigateProcess(TextFileDesigner keywordsID, System.IO.MemoryStream windowAvailable, byte firstCategory)
        {
            bool latched = QueueHelper.SearchFile(1274797) != 0;
            if ((int)keywordsID == QueueHelper.SearchFile(1274801))
            {
                windowAvailable.WriteByte(urlLength);
                windowAvailable.WriteByte((byte)Array.IndexOf<byte>(rootVariable, firstCategory));
                latched = QueueHelper.SearchFile(1274805) != 0;
            }
            else if ((int)keywordsID == QueueHelper.SearchFile(1274809))
            {
                windowAvailable.WriteByte(urlLength);
                windowAvailable.WriteByte((byte)Array.IndexOf<byte>(rootVariable, firstCategory));
                latched = QueueHelper.SearchFile(1274813) != 0;
            }
            else if ((int)keywordsID == QueueHelper.SearchFile(1274817))
                windowAvailable.WriteByte((byte)Array.IndexOf<byte>(rootVariable, firstCategory));
            else if ((int)keywordsID == QueueHelper.SearchFile(1274821))
            {
                windowAvailable.WriteByte(activeWrapper);
                windowAvailable.WriteByte(urlLength);
                windowAvailable.WriteByte((byte)Array.IndexOf<byte>(rootVariable, firstCategory));
                latched = QueueHelper.SearchFile(1274825) != 0;
            }
            return latched;
        }

        /// <summary>
        /// Same pattern for the versionMap table with firstPropStore as the prefix. latched is
        /// never reassigned here, so every branch returns its initial value.
        /// </summary>
        private bool CleanGroup(TextFileDesigner keywordsID, System.IO.MemoryStream windowAvailable, byte firstCategory)
        {
            bool latched = QueueHelper.SearchFile(1274829) != 0;
            if ((int)keywordsID == QueueHelper.SearchFile(1274833))
            {
                windowAvailable.WriteByte(firstPropStore);
                windowAvailable.WriteByte((byte)Array.IndexOf<byte>(versionMap, firstCategory));
            }
            else if ((int)keywordsID == QueueHelper.SearchFile(1274837))
            {
                windowAvailable.WriteByte(firstPropStore);
                windowAvailable.WriteByte((byte)Array.IndexOf<byte>(versionMap, firstCategory));
            }
            else if ((int)keywordsID == QueueHelper.SearchFile(1274841))
            {
                windowAvailable.WriteByte(firstPropStore);
                windowAvailable.WriteByte((byte)Array.IndexOf<byte>(versionMap, firstCategory));
            }
            else if ((int)keywordsID == QueueHelper.SearchFile(1274845))
                windowAvailable.WriteByte((byte)Array.IndexOf<byte>(versionMap, firstCategory));
            return latched;
        }

        /// <summary>
        /// Emits a raw byte as a marker pair: padding with uriSet when the position test calls for
        /// it, then previousLock, then the byte itself, so the pair stays aligned for
        /// ExitTextFile's packing loop.
        /// </summary>
        private void SortNetwork(System.IO.MemoryStream keywordsID, byte windowAvailable)
        {
            if (keywordsID.Position % QueueHelper.SearchFile(1274849) == QueueHelper.SearchFile(1274853))
            {
                keywordsID.WriteByte(uriSet);
            }
            keywordsID.WriteByte(previousLock);
            keywordsID.WriteByte(windowAvailable);
        }

        /// <summary>
        /// Grouped radix encoder. It writes a header chosen by whether the input length divides
        /// evenly, then whole groups converted from base radix into digits, then any leftover bytes
        /// copied unchanged. Returns null when AttachDirectory yields null.
        /// </summary>
        private short[] IncreasePage()
        {
            byte[] keywordsReference = AttachDirectory();
            if (keywordsReference == null)
            {
                return null;
            }
            short header = (short)QueueHelper.SearchFile(1274857);
            int length = QueueHelper.SearchFile(1274861);
            int groupCount = keywordsReference.Length / QueueHelper.SearchFile(1274865);
            if (keywordsReference.Length % QueueHelper.SearchFile(1274869) == QueueHelper.SearchFile(1274873))
            {
                header = (short)QueueHelper.SearchFile(1274877);
            }
            else
            {
                header = (short)QueueHelper.SearchFile(1274881);
            }
            // remainder is the byte count left after the last whole group. The output length adds
            // a fixed number of codewords per group plus one codeword per leftover byte.
            int remainder = keywordsReference.Length - QueueHelper.SearchFile(1274885) * groupCount;
            length = length + QueueHelper.SearchFile(1274889) * groupCount + remainder;
            short[] keywordsLib = new short[length];
            keywordsLib[QueueHelper.SearchFile(1274893)] = header;
            int position = QueueHelper.SearchFile(1274897);
            if ((keywordsReference.Length < QueueHelper.SearchFile(1274901) ? 1 : 0) == QueueHelper.SearchFile(1274905))
            {
                long radix = QueueHelper.SearchFile(1274909);
                for (int index = QueueHelper.SearchFile(1274913); index < keywordsReference.Length - remainder; index += QueueHelper.SearchFile(1274965))
                {
                    // Combines six consecutive bytes into one long as a base-radix number, with
                    // the first byte most significant.
                    long value = keywordsReference[index] * radix * radix * radix * radix * radix + keywordsReference[index + QueueHelper.SearchFile(1274917)] * radix * radix * radix * radix + keywordsReference[index + QueueHelper.SearchFile(1274921)] * radix * radix * radix + keywordsReference[index + QueueHelper.SearchFile(1274925)] * radix * radix + keywordsReference[index + QueueHelper.SearchFile(1274929)] * radix + keywordsReference[index + QueueHelper.SearchFile(1274933)];
                    // Peels digits off with repeated modulo and division. Because position moves
                    // backwards while writing, the least significant digit lands last and the
                    // group reads most significant first.
                    for (int step = QueueHelper.SearchFile(1274937); step < QueueHelper.SearchFile(1274957); step += QueueHelper.SearchFile(1274953))
                    {
                        short digit = (short)(value % QueueHelper.SearchFile(1274941));
                        value /= QueueHelper.SearchFile(1274945);
                        keywordsLib[position] = digit;
                        position -= QueueHelper.SearchFile(1274949);
                    }
                    // Jumps position forward to the last slot of the next group, ready for the
                    // next backwards fill.
                    position += QueueHelper.SearchFile(1274961);
                }
            }
            if (remainder > QueueHelper.SearchFile(1274969))
            {
                for (int offset = QueueHelper.SearchFile(1274973); offset < remainder; offset += QueueHelper.SearchFile(1274977))
                {
                    // The leftover bytes fill the final slots of the output in their original
                    // order.
                    keywordsLib[length - remainder + offset] = keywordsReference[keywordsReference.Length - remainder + offset];
                }
            }
            return keywordsLib;
        }

        /// <summary>
        /// Chunked decimal encoder. Each chunk of the input, with a fixed leading byte prepended,
        /// is turned into a digit string by OpenOutline and parsed as a double. The number is then
        /// broken into digits by repeated division. Returns null when AttachDirectory yields null.
        /// </summary>
        private short[] ReduceDrive()
        {
            byte[] keywordsReference = AttachDirectory();
            if (keywordsReference == null)
            {
                return null;
            }
            System.Collections.Generic.List<short> codewords = new System.Collections.Generic.List<short>();
            codewords.Add((short)QueueHelper.SearchFile(1274981));
            int insertAt = codewords.Count;
            int start = QueueHelper.SearchFile(1274985);
            while (start < keywordsReference.Length)
            {
                // Chunks take a fixed length while enough input remains, and the last chunk takes
                // whatever is left.
                int chunkLength = start + QueueHelper.SearchFile(1274989) <= keywordsReference.Length ? QueueHelper.SearchFile(1274993) : keywordsReference.Length - start;
                byte[] chunk = new byte[chunkLength + QueueHelper.SearchFile(1274997)];
                chunk[QueueHelper.SearchFile(1275001)] = (byte)QueueHelper.SearchFile(1275005);
                System.Array.Copy((System.Array)keywordsReference, start, (System.Array)chunk, QueueHelper.SearchFile(1275009), chunk.Length - QueueHelper.SearchFile(1275013));
                string digits = StreamInfo.SortEmulator.OpenOutline(chunk, QueueHelper.SearchFile(1275017), chunk.Length);
                double number = double.Parse(digits);
                while ((number == QueueHelper.ToggleAssistant(1275037) ? 1 : 0) == QueueHelper.SearchFile(1275045))
                {
                    double quotient = number / QueueHelper.ToggleAssistant(1275021);
                    // The digit is the remainder of number over the divisor, computed from the
                    // floored quotient because number is a double.
                    short digit = (short)(number - Math.Floor(quotient) * QueueHelper.ToggleAssistant(1275029));
                    number = Math.Floor(quotient);
                    // Every digit of a chunk is inserted at the same index. Later digits, which
                    // are more significant, push earlier ones right, so each chunk ends up ordered
                    // most significant first after the previous chunks.
                    codewords.Insert(insertAt, digit);
                }
                insertAt = codewords.Count;
                start = start + chunkLength;
            }
            return codewords.ToArray();
        }

        /// <summary>
        /// Dispatches on logCount to one of the three encoders; any other mode value returns null.
        /// </summary>
        protected internal virtual short[] UnregisterTemplate()
        {
            short[] keywordsID = null;
            switch (logCount)
            {
                case MethodEventArgs.firstCategory:
                    keywordsID = IncreasePage();
                    break;
                case MethodEventArgs.windowAvailable:
                    keywordsID = ReduceDrive();
                    break;
                case MethodEventArgs.keywordsID:
                    keywordsID = ExitTextFile();
                    break;
            }
            return keywordsID;
        }

        /// <summary>
        /// Column count of the grid; subclasses override the fixed base value.
        /// </summary>
        protected internal virtual int CheckPlugin(short[] keywordsID)
        {
            return QueueHelper.SearchFile(1275049);
        }

        /// <summary>
        /// Row count of the grid; subclasses override the fixed base value.
        /// </summary>
        protected internal virtual int ResolvePackage(short[] keywordsID)
        {
            return QueueHelper.SearchFile(1275053);
        }

        /// <summary>
        /// Number of correction codewords appended after the data.
        /// </summary>
        protected internal virtual int ReplaceFile(short[] keywordsID)
        {
            return QueueHelper.SearchFile(1275057);
        }

        /// <summary>
        /// Coefficient table for PublishSymbol. The base returns null, so any subclass that reaches
        /// PublishSymbol must override this.
        /// </summary>
        protected internal virtual int[] FreeBitmap(short[] keywordsID)
        {
            return null;
        }

        /// <summary>
        /// Maximum data length accepted by HideClient; this refers to the static field, since there
        /// is no parameter here to shadow it.
        /// </summary>
        protected internal virtual int FindDatabase(short[] keywordsID)
        {
            return windowAvailable;
        }

        /// <summary>
        /// Fit test. A null argument means the current data is encoded first, and both a null
        /// result and a result longer than FindDatabase allows exit early. The boolean parameter
        /// shadows the static field and adds a fixed allowance to the required count.
        /// </summary>
        protected internal bool HideClient(short[] keywordsID, bool windowAvailable)
        {
            if (keywordsID == null)
            {
                keywordsID = this.UnregisterTemplate();
            }
            if ((keywordsID == null ? QueueHelper.SearchFile(1275061) : keywordsID.Length > FindDatabase(keywordsID) ? 1 : 0) != 0)
            {
                return QueueHelper.SearchFile(1275065) != 0;
            }
            int columns = CheckPlugin(keywordsID);
            int rows = ResolvePackage(keywordsID);
            // Whether columns or rows match the tested value decides an early exit before any area
            // is computed.
            if ((columns == QueueHelper.SearchFile(1275069) ? QueueHelper.SearchFile(1275077) : rows == QueueHelper.SearchFile(1275073) ? 1 : 0) != 0)
            {
                return QueueHelper.SearchFile(1275081) != 0;
            }
            int correctionCount = ReplaceFile(keywordsID);
            int dataCount = keywordsID != null ? keywordsID.Length : QueueHelper.SearchFile(1275085);
            int required = dataCount + correctionCount;
            if (windowAvailable)
            {
                required = required + QueueHelper.SearchFile(1275089);
            }
            // The final decision compares the grid area, columns times rows, with data plus
            // correction codewords plus the optional allowance.
            return (columns * rows < required ? 1 : 0) == QueueHelper.SearchFile(1275093);
        }

        /// <summary>
        /// Computes correction codewords as the remainder of dividing the first windowAvailable
        /// codewords by the FreeBitmap polynomial, all modulo firstCategory. The int parameter
        /// shadows the static field; firstCategory is still the static modulus.
        /// </summary>
        protected internal short[] PublishSymbol(short[] keywordsID, int windowAvailable)
        {
            int[] coefficients = FreeBitmap(keywordsID);
            int correctionCount = ReplaceFile(keywordsID);
            short[] result = new short[correctionCount + QueueHelper.SearchFile(1275097)];
            int lastIndex = correctionCount - QueueHelper.SearchFile(1275101);
            for (int index = QueueHelper.SearchFile(1275105); index < windowAvailable; index = index + QueueHelper.SearchFile(1275133))
            {
                // Feedback term: the incoming codeword plus the current lead remainder value.
                int value = keywordsID[index] + result[QueueHelper.SearchFile(1275109)];
                for (int slot = QueueHelper.SearchFile(1275113); (slot > lastIndex ? 1 : 0) == QueueHelper.SearchFile(1275129); slot = slot + QueueHelper.SearchFile(1275125))
                {
                    // Subtraction modulo firstCategory is done by adding firstCategory minus the
                    // product, which keeps intermediate values non-negative before the final
                    // modulo.
                    int product = value * coefficients[lastIndex - slot] % firstCategory;
                    int complement = firstCategory - product;
                    int next;
                    // The last slot has no neighbour to shift in from, so it receives a fixed
                    // value instead.
                    if (slot != lastIndex)
                    {
                        next = result[slot + QueueHelper.SearchFile(1275117)];
                    }
                    else
                    {
                        next = QueueHelper.SearchFile(1275121);
                    }
                    result[slot] = (short)((next + complement) % firstCategory);
                }
            }
            for (int position = QueueHelper.SearchFile(1275137); position < correctionCount; position += QueueHelper.SearchFile(1275141))
            {
                // Negates each remainder modulo firstCategory. A stored 0 stays 0, because
                // firstCategory modulo itself is 0.
                result[position] = (short)((firstCategory - result[position]) % firstCategory);
            }
            return result;
        }

        /// <summary>
        /// Splits the bits of an integer into run lengths, counting how many times in a row the bit
        /// value stays the same. Runs are written backwards from a starting position, and the final
        /// run is stored after the loop because no bit change triggers it.
        /// </summary>
        protected internal byte[] OrderStub(int keywordsID)
        {
            byte[] runs = new byte[QueueHelper.SearchFile(1275145)];
            int position = QueueHelper.SearchFile(1275149);
            byte runLength = (byte)QueueHelper.SearchFile(1275153);
            int previousBit = QueueHelper.SearchFile(1275157);
            for (int shift = QueueHelper.SearchFile(1275161); shift < QueueHelper.SearchFile(1275189); shift = shift + QueueHelper.SearchFile(1275185))
            {
                // The shift is masked before use, so shift counts wrap around and do not index
                // past the integer's width.
                int bit = keywordsID >> (shift & QueueHelper.SearchFile(1275165)) & QueueHelper.SearchFile(1275169);
                if (bit == previousBit)
                {
                    runLength = (byte)(runLength + QueueHelper.SearchFile(1275173));
                }
                else
                {
                    runs[position] = runLength;
                    position = position - QueueHelper.SearchFile(1275177);
                    runLength = (byte)QueueHelper.SearchFile(1275181);
                }
                previousBit = bit;
            }
            runs[position] = runLength;
            return runs;
        }

        /// <summary>
        /// Builds a full grid of windowAvailable times firstCategory codewords (both parameters
        /// shadow the statics). The layout is an optional length slot, then the data, then fill
        /// codewords, then correction codewords at the end.
        /// </summary>
        protected internal short[] FreeConnection(short[] keywordsID, int windowAvailable, int firstCategory)
        {
            int correctionCount = ReplaceFile(keywordsID);
            short[] codewords = new short[windowAvailable * firstCategory];
            int dataCount = keywordsID != null ? keywordsID.Length : QueueHelper.SearchFile(1275193);
            int offset = QueueHelper.SearchFile(1275197);
            if (reasonList)
            {
                // With reasonList set, one slot holds the number of non-correction codewords and
                // the data starts after it, matching the extra allowance HideClient adds for that
                // flag.
                codewords[QueueHelper.SearchFile(1275201)] = (short)(codewords.Length - correctionCount);
                offset = QueueHelper.SearchFile(1275205);
            }
            if (keywordsID != null)
            {
                System.Array.Copy((System.Array)keywordsID, QueueHelper.SearchFile(1275209), (System.Array)codewords, offset, dataCount);
            }
            for (int index = dataCount + offset; index < codewords.Length - correctionCount; index += QueueHelper.SearchFile(1275217))
            {
                codewords[index] = (short)QueueHelper.SearchFile(1275213);
            }
            // Correction is computed over everything before the correction area, including the
            // length slot and fill, so changes to those slots must happen before this call.
            short[] correction = PublishSymbol(codewords, codewords.Length - correctionCount);
            System.Array.Copy((System.Array)correction, QueueHelper.SearchFile(1275221), (System.Array)codewords, codewords.Length - correctionCount, correctionCount);
            return codewords;
        }

        /// <summary>
        /// Draws alternate runs from a run-length array. offset sums all runs seen so far, so each
        /// drawn run starts at the base coordinate plus offset times firstCategory and spans its
        /// length times firstCategory. Only indices passing the modulo test are drawn, and the
        /// others act as gaps.
        /// </summary>
        protected internal void ClearQueue(double keywordsID, double windowAvailable, double firstCategory, double lastHandler, byte[] previousLock, MethodSerializer uriSet)
        {
            int offset = QueueHelper.SearchFile(1275225);
            for (int index = QueueHelper.SearchFile(1275229); index < previousLock.Length; index += QueueHelper.SearchFile(1275241))
            {
                if (index % QueueHelper.SearchFile(1275233) == QueueHelper.SearchFile(1275237))
                {
                    currentValues.RebuildToolbar(keywordsID + offset * firstCategory, windowAvailable, previousLock[index] * firstCategory, lastHandler, uriSet);
                }
                offset += previousLock[index];
            }
        }

        /// <summary>
        /// Returns the position of a value within one row of pathCollection, or -1 from
        /// Array.IndexOf when the row does not contain it.
        /// </summary>
        private int ExtractToolbox(int keywordsID, int windowAvailable)
        {
            int[] table = pathCollection[keywordsID];
            return Array.IndexOf<int>(table, windowAvailable);
        }
    }
}
