/*
 * Buffers incoming bytes, splits them into records and their data, and decodes bits from that data
 * with an adaptive, table-driven interval decoder. ActivityStream.ExtractControl builds a
 * DatabaseType. ActivityStream.ToggleDialog then appends each chunk to that DatabaseType's growing
 * buffer and runs a state machine that parses ConditionTable records and passes their data to
 * ConditionTable.IncreaseXmlFile. RegistryManager.SearchFile starts an ActivatorQueue over a byte
 * array, and each RegistryManager.ToggleDialog call returns one bit, updating a context byte and
 * pulling input through ExtractControl and RebuildToolbar. TemplateHelper chains such bits into a
 * multi-bit value using the context bytes of a ContextStack.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
    #region Arithmetic Decoder
    internal class ActivityStream
    {
        public ActivityStream()
        {
        }

        /// <summary>
        /// Creates a DatabaseType whose buffer is null, so the first ToggleDialog call allocates
        /// it. The record counters, the starting state and the list capacities come from constants
        /// and from one bit test of the LineList value.
        /// </summary>
        internal static DatabaseType ExtractControl(LineList keywordsID, DatabaseType windowAvailable)
        {
            DatabaseType decoder = new DatabaseType();
            decoder.keywordsID = keywordsID;
            decoder.windowAvailable = windowAvailable;

            // The starting parser state depends on whether the masked bits of the LineList value,
            // cast to int, differ from a constant.
            decoder.urlCollection = (NetworkTree)
                ((((int)keywordsID & QueueHelper.SearchFile(1856916)) != QueueHelper.SearchFile(1856920))
                ? QueueHelper.SearchFile(1856924)
                : QueueHelper.SearchFile(1856928));

            decoder.firstCategory = null;
            decoder.activeWrapper = QueueHelper.SearchFile(1856932);
            decoder.linePosition = QueueHelper.SearchFile(1856936);
            // Holds every ConditionTable that ToggleDialog parses, in parse order; nextUrl indexes
            // the next one whose data is still pending.
            decoder.managerCache = new List<ConditionTable>(decoder.linePosition);
            decoder.nextUrl = QueueHelper.SearchFile(1856940);
            decoder.activePropStore = QueueHelper.SearchFile(1856944);
            decoder.rootVariable = QueueHelper.SearchFile(1856948);
            decoder.versionMap = new List<SolutionDesigner>(decoder.rootVariable);
            // Fills versionMap with rootVariable new entries. Each entry gets the same keywordsID
            // and windowAvailable values and a null managerCache. Each entry is written through
            // versionMap[loop] right after Add, so the loop index has to stay equal to the index
            // of the entry just added.
            for (int loop = QueueHelper.SearchFile(1856952); loop < decoder.rootVariable; loop += QueueHelper.SearchFile(1856964))
            {
                decoder.versionMap.Add(new SolutionDesigner());
                decoder.versionMap[loop].keywordsID = (FormCollection)
                    QueueHelper.SearchFile(1856956);
                decoder.versionMap[loop].windowAvailable = (uint)
                    QueueHelper.SearchFile(1856960);
                decoder.versionMap[loop].managerCache = null;
            }

            return decoder;
        }

        /// <summary>
        /// Reads from a fixed default offset; see the two-argument overload.
        /// </summary>
        internal static int SearchFile(byte[] keywordsID)
        {
            return SearchFile(keywordsID, QueueHelper.SearchFile(1856968));
        }

        /// <summary>
        /// Builds an int from the bytes starting at windowAvailable by shifting each byte and
        /// OR-ing them together. Near the end of the array it does not throw: it either returns a
        /// fixed value or combines only the bytes that exist.
        /// </summary>
        internal static int SearchFile(byte[] keywordsID, int windowAvailable)
        {
            // Enough bytes remain past the offset that all four indexed positions can be read
            // directly.
            if (windowAvailable + QueueHelper.SearchFile(1856972) < keywordsID.Length)
            {
                return (int)(
                    (keywordsID[windowAvailable] << QueueHelper.SearchFile(1856976)) |
                    (keywordsID[windowAvailable + QueueHelper.SearchFile(1856980)] << QueueHelper.SearchFile(1856984)) |
                    (keywordsID[windowAvailable + QueueHelper.SearchFile(1856988)] << QueueHelper.SearchFile(1856992)) |
                    (keywordsID[windowAvailable + QueueHelper.SearchFile(1856996)])
                    );
            }
            else
            {
                // The in-range test is reduced to 0 or 1 and compared with a constant. One outcome
                // returns a fixed value without reading anything; the other does the partial read
                // below.
                if (((windowAvailable < keywordsID.Length) ? 1 : 0) == QueueHelper.SearchFile(1857000))
                {
                    return QueueHelper.SearchFile(1857004);
                }
                else
                {
                    uint value = (uint)QueueHelper.SearchFile(1857008);
                    // Only keywordsID.Length - windowAvailable bytes remain. Each one is shifted
                    // by an amount computed from its position, so the positions of the missing
                    // bytes keep whatever bits the starting value had.
                    for (int loop = QueueHelper.SearchFile(1857012); loop < keywordsID.Length - windowAvailable; loop += QueueHelper.SearchFile(1857028))
                    {
                        value |=
                            (uint)(keywordsID[windowAvailable + loop] <<
                            ((QueueHelper.SearchFile(1857016) - loop <<
                              QueueHelper.SearchFile(1857020)) & QueueHelper.SearchFile(1857024)));
                    }
                    return (int)(value);
                }
            }
        }

        /// <summary>
        /// Two-byte counterpart of SearchFile, read from a fixed default offset.
        /// </summary>
        internal static int RebuildToolbar(byte[] keywordsID)
        {
            return RebuildToolbar(keywordsID, QueueHelper.SearchFile(1857032));
        }

        /// <summary>
        /// Combines the byte at windowAvailable with one later byte. There is no end-of-array
        /// handling, so an offset too close to the end raises IndexOutOfRangeException.
        /// </summary>
        internal static int RebuildToolbar(byte[] keywordsID, int windowAvailable)
        {
            return (int)
                ((keywordsID[windowAvailable] << QueueHelper.SearchFile(1857036)) |
                    (keywordsID[windowAvailable + QueueHelper.SearchFile(1857040)]));
        }

        /// <summary>
        /// Appends windowAvailable to the decoder's buffer, then parses as far as the buffered
        /// bytes allow. It returns a constant when it must wait for input, or a handler's result.
        /// The buffer is firstCategory, lastHandler is its capacity, previousLock is the read
        /// position and uriSet is the end of valid data, so uriSet - previousLock is the unread
        /// count.
        /// </summary>
        internal static int ToggleDialog(DatabaseType keywordsID, byte[] windowAvailable)
        {
            int len = windowAvailable.Length;
            int size;
            // On the first call, the starting size is grown by left shifts until it can hold this
            // chunk. The do-while shifts at least once, even for an empty chunk.
            if (keywordsID.firstCategory == null)
            {
                size = QueueHelper.SearchFile(1857044);
                do
                {
                    size <<= QueueHelper.SearchFile(1857048);
                } while (size < len);
                keywordsID.firstCategory = new byte[size];
                keywordsID.lastHandler = size;
                keywordsID.previousLock = (uint)
                    QueueHelper.SearchFile(1857052);
                keywordsID.uriSet = (uint)
                    QueueHelper.SearchFile(1857056);
            }
            else if (((long)keywordsID.uriSet + len) > keywordsID.lastHandler)
            {
                // The chunk does not fit after the current end. The nested test chooses between
                // moving the unread bytes to the front of the same array and allocating a larger
                // one. It first compares the read position with a right-shifted capacity, then
                // checks whether the unread bytes plus the new chunk would exceed the capacity.
                if ((keywordsID.previousLock > (keywordsID.lastHandler >> QueueHelper.SearchFile(1857060)))
                    ? QueueHelper.SearchFile(1857068) != 0
                    : ((((long)(keywordsID.uriSet - keywordsID.previousLock) + len) > keywordsID.lastHandler) ? 1 : 0) == QueueHelper.SearchFile(1857064))
                {
                    // tsk tsk, we'll have to shift the buffer back
                    Buffer.BlockCopy(keywordsID.firstCategory, (int)keywordsID.previousLock,
                        keywordsID.firstCategory, QueueHelper.SearchFile(1857072), (int)(keywordsID.uriSet - keywordsID.previousLock));
                }
                else
                {
                    // The new array grows by shifts from the same starting size until it holds the
                    // unread bytes plus the new chunk; only the unread part is copied over.
                    byte[] nextBuffer = null;
                    int largerSize;
                    largerSize = QueueHelper.SearchFile(1857044);
                    do
                    {
                        largerSize <<= QueueHelper.SearchFile(1857076);
                    } while (largerSize < (long)(keywordsID.uriSet - keywordsID.previousLock) + len);
                    nextBuffer = new byte[largerSize];
                    Buffer.BlockCopy(keywordsID.firstCategory, (int)keywordsID.previousLock,
                        nextBuffer, QueueHelper.SearchFile(1857080), (int)(keywordsID.uriSet - keywordsID.previousLock));
                    keywordsID.firstCategory = nextBuffer;
                    keywordsID.lastHandler = largerSize;
                }
                // After either path, uriSet becomes the count of unread bytes and the read
                // position is reset to a fixed constant.
                keywordsID.uriSet -= keywordsID.previousLock;
                keywordsID.previousLock =
                        (uint)
                        QueueHelper.SearchFile(1857084);
            }
            // The new chunk is written directly after the unread bytes, whichever buffer path ran
            // above.
            Buffer.BlockCopy(windowAvailable, QueueHelper.SearchFile(1857088), keywordsID.firstCategory, (int)keywordsID.uriSet, len);
            keywordsID.uriSet += (uint)len;
            // The loop exits only through a return. Every case either consumes bytes and possibly
            // changes state, or returns without consuming.
            while (true)
            {
                // Reset on every pass, so DeleteDomain starts from a known value before it reports
                // how many bytes it used.
                int bitsToGo = QueueHelper.SearchFile(1857092);
                switch (keywordsID.urlCollection)
                {
                    case NetworkTree.keywordsID:
                        {
                            // Header state: while fewer than a fixed number of bytes are unread,
                            // it returns a constant and consumes nothing.
                            if (keywordsID.uriSet - keywordsID.previousLock < (uint)QueueHelper.SearchFile(1857096))
                            {
                                return QueueHelper.SearchFile(1857100);
                            }
                            keywordsID.urlLength =
                                keywordsID.firstCategory[(int)keywordsID.previousLock + QueueHelper.SearchFile(1857104)];
                            // A flag bit in urlLength selects one of two forms. The long form
                            // carries a four-byte value read with SearchFile and needs more unread
                            // bytes; the short form stores a fixed value. Each form advances the
                            // read position by its own length.
                            if ((keywordsID.urlLength & QueueHelper.SearchFile(1857108)) == QueueHelper.SearchFile(1857112))
                            {
                                if (keywordsID.uriSet - keywordsID.previousLock < (uint)QueueHelper.SearchFile(1857116))
                                {
                                    return QueueHelper.SearchFile(1857120);
                                }
                                keywordsID.firstPropStore =
                                SearchFile(keywordsID.firstCategory, (int)keywordsID.previousLock + QueueHelper.SearchFile(1857124));
                                keywordsID.previousLock += (uint)QueueHelper.SearchFile(1857128);
                            }
                            else
                            {
                                keywordsID.firstPropStore =
                                    QueueHelper.SearchFile(1857132);
                                keywordsID.previousLock += (uint)QueueHelper.SearchFile(1857136);
                            }

                            // Another masked part of the same flag byte decides which
                            // record-parsing state comes next.
                            if ((uint)(keywordsID.urlLength & QueueHelper.SearchFile(1857140)) > (uint)QueueHelper.SearchFile(1857144))
                            {
                                keywordsID.urlCollection =
                                        (NetworkTree)QueueHelper.SearchFile(1857148);
                            }
                            else
                            {
                                keywordsID.urlCollection =
                                        (NetworkTree)QueueHelper.SearchFile(1857152);
                            }
                        }
                        break;
                    case NetworkTree.windowAvailable:
                    case NetworkTree.lastHandler:
                        {
                            // Parses one ConditionTable from the unread bytes; bitsToGo comes back
                            // as the number of bytes it used.
                            ConditionTable pme = ConditionTable.DeleteDomain(keywordsID,
                                               keywordsID.firstCategory,
                                               (int)keywordsID.previousLock,
                                               (int)(keywordsID.uriSet - keywordsID.previousLock)
                                               , ref bitsToGo);
                            // On null nothing is consumed and the state does not change, so the
                            // next call retries this parse from the same position after more bytes
                            // are appended.
                            if (pme == null)
                            {
                                return QueueHelper.SearchFile(1857156);
                            }
                            keywordsID.previousLock += (uint)bitsToGo;
                            keywordsID.managerCache.Add(pme);
                            // activeWrapper counts parsed records; the data states compare nextUrl
                            // with it to tell when every parsed record's data has been handled.
                            keywordsID.activeWrapper += QueueHelper.SearchFile(1857160);
                            // In one record state, parsing repeats until a record's masked
                            // windowAvailable field matches a constant. In the other, a single
                            // record is parsed before the state switches.
                            if ((int)keywordsID.urlCollection == QueueHelper.SearchFile(1857164))
                            {
                                if ((pme.windowAvailable & QueueHelper.SearchFile(1857168)) == QueueHelper.SearchFile(1857172))
                                    keywordsID.urlCollection =
                                        (NetworkTree)QueueHelper.SearchFile(1857176);
                            }
                            else
                                keywordsID.urlCollection =
                                        (NetworkTree)QueueHelper.SearchFile(1857180);
                        }
                        break;
                    case NetworkTree.firstCategory:
                    case NetworkTree.previousLock:
                        {
                            // Data states handle records in the order they were parsed.
                            ConditionTable pme = keywordsID.managerCache[keywordsID.nextUrl];
                            // The record's whole declared length, lastHandler, must be buffered
                            // before the handler runs; otherwise the method returns without
                            // consuming anything.
                            if (pme.lastHandler > keywordsID.uriSet - keywordsID.previousLock)
                            {
                                return QueueHelper.SearchFile(1857184);
                            }
                            int consumed = ConditionTable.IncreaseXmlFile(keywordsID, pme, keywordsID.firstCategory, (int)keywordsID.previousLock);
                            // The read position moves by the record's declared length, not by the
                            // handler's return value, so the handler's result cannot make bytes be
                            // skipped or read twice.
                            keywordsID.previousLock += pme.lastHandler;
                            keywordsID.nextUrl += QueueHelper.SearchFile(1857188);
                            if ((int)keywordsID.urlCollection == QueueHelper.SearchFile(1857192))
                            {
                                // In this state, data is handled record after record until every
                                // parsed record is done; the other state switches after one
                                // record.
                                if (keywordsID.nextUrl == keywordsID.activeWrapper)
                                    keywordsID.urlCollection =
                                        (NetworkTree)QueueHelper.SearchFile(1857196);
                            }
                            else
                            {
                                keywordsID.urlCollection =
                                    (NetworkTree)QueueHelper.SearchFile(1857200);
                            }
                            // A handler result below a constant moves the parser to a fixed state
                            // and is returned at once. By then the read position and nextUrl have
                            // already been advanced.
                            if (consumed < QueueHelper.SearchFile(1857204))
                            {
                                keywordsID.urlCollection =
                                                (NetworkTree)QueueHelper.SearchFile(1857208);
                                return consumed;
                            }
                        }
                        break;
                    case NetworkTree.uriSet:
                        {
                            // In this state any remaining buffered bytes are trailing data; they
                            // are skipped so the method returns.
                            keywordsID.previousLock = keywordsID.uriSet;
                            return QueueHelper.SearchFile(1857212);
                        }
                }
            }
        }
    }

    /// <summary>
    /// Registers of one bit decoder reading a byte array, shared by RegistryManager.ExtractControl,
    /// SearchFile, RebuildToolbar and ToggleDialog.
    /// </summary>
    internal class ActivatorQueue
    {
        /// <summary>
        /// Code register: ExtractControl adds input bytes into it, and its high part is compared
        /// with Qe in ToggleDialog.
        /// </summary>
        internal uint keywordsID;
        /// <summary>
        /// Interval register: ToggleDialog reduces it by Qe or sets it to Qe, and RebuildToolbar
        /// shifts it left until its mask test fails.
        /// </summary>
        internal int windowAvailable;
        /// <summary>
        /// Shift counter: RebuildToolbar decrements it on each shift and calls ExtractControl when
        /// it reaches a constant.
        /// </summary>
        internal int firstCategory;
        /// <summary>
        /// Current word loaded from uriSet; ExtractControl takes bytes from it by shift and mask.
        /// </summary>
        internal uint lastHandler;
        /// <summary>
        /// Byte counter for lastHandler: when it reaches a constant, the next word is loaded from
        /// urlCollection.
        /// </summary>
        internal int previousLock;
        /// <summary>
        /// Source bytes, read through ActivityStream.SearchFile.
        /// </summary>
        internal byte[] uriSet;
        /// <summary>
        /// Offset in uriSet of the next word to load; every load advances it by a fixed step.
        /// </summary>
        internal int urlCollection;

        public ActivatorQueue()
        {
        }
    }

    internal class RegistryManager
    {
        /// <summary>
        /// Table shared by all decoders. Each context state selects three entries through a stride
        /// and fixed offsets.
        /// </summary>
        internal static short[] keywordsID;

        static RegistryManager()
        {
            // Filled once by QueueHelper.BuildFile; the static constructor runs before any decoder
            // can read the table.
            short[] table = new short[QueueHelper.SearchFile(1857476)];
            QueueHelper.BuildFile(table, 1857480);
            keywordsID = table;
        }

        /// <summary>
        /// Moves the next input byte into the code register. A byte equal to a marker constant
        /// makes the following byte decide what is added. If that following byte exceeds a
        /// constant, a fixed amount is added instead and the input does not advance past it.
        /// </summary>
        internal static void ExtractControl(ActivatorQueue keywordsID)
        {
            byte mps = (byte)((keywordsID.lastHandler >> QueueHelper.SearchFile(1857216)) & QueueHelper.SearchFile(1857220));
            if (mps == QueueHelper.SearchFile(1857224))
            {
                // The marker was the last byte of the current word, so the next word is loaded
                // before the following byte can be examined.
                if (keywordsID.previousLock == QueueHelper.SearchFile(1857228))
                {
                    keywordsID.lastHandler = (uint)ActivityStream.SearchFile(keywordsID.uriSet, keywordsID.urlCollection);
                    keywordsID.urlCollection += QueueHelper.SearchFile(1857232);
                    mps = (byte)((keywordsID.lastHandler >> QueueHelper.SearchFile(1857236)) & QueueHelper.SearchFile(1857240));
                    if ((byte)mps > QueueHelper.SearchFile(1857244))
                    {
                        keywordsID.keywordsID += (uint)QueueHelper.SearchFile(1857248);
                        keywordsID.firstCategory =
                            QueueHelper.SearchFile(1857252);
                        // lastHandler is rebuilt from constants and the examined byte instead of
                        // taken from the input, even though urlCollection has already moved on.
                        keywordsID.lastHandler =
                            (uint)((QueueHelper.SearchFile(1857256)
                            | mps) << QueueHelper.SearchFile(1857260));
                        keywordsID.previousLock = QueueHelper.SearchFile(1857264);
                    }
                    else
                    {
                        keywordsID.keywordsID += (uint)mps << QueueHelper.SearchFile(1857268);
                        keywordsID.firstCategory =
                            QueueHelper.SearchFile(1857272);
                        keywordsID.previousLock = QueueHelper.SearchFile(1857276);
                    }
                }
                else
                {
                    // The following byte is still inside the current word. If it is not above the
                    // constant, it is consumed and added at a different shift than an ordinary
                    // byte.
                    mps = (byte)((keywordsID.lastHandler >> QueueHelper.SearchFile(1857280)) & QueueHelper.SearchFile(1857284));
                    if ((byte)mps > QueueHelper.SearchFile(1857288))
                    {
                        keywordsID.keywordsID += (uint)QueueHelper.SearchFile(1857292);
                        keywordsID.firstCategory = QueueHelper.SearchFile(1857296);
                    }
                    else
                    {
                        keywordsID.previousLock -=
                                QueueHelper.SearchFile(1857300);
                        keywordsID.lastHandler <<= QueueHelper.SearchFile(1857304);
                        keywordsID.keywordsID +=
                            (uint)mps << QueueHelper.SearchFile(1857308);
                        keywordsID.firstCategory =
                                QueueHelper.SearchFile(1857312);
                    }
                }
            }
            else
            {
                // Ordinary byte: the consumed byte is dropped from lastHandler, a new word is
                // loaded when the byte count reaches a constant, and the new top byte is added
                // into the code register.
                keywordsID.firstCategory =
                    QueueHelper.SearchFile(1857316);
                keywordsID.lastHandler <<= QueueHelper.SearchFile(1857320);
                keywordsID.previousLock -= QueueHelper.SearchFile(1857324);
                if (keywordsID.previousLock == QueueHelper.SearchFile(1857328))
                {
                    keywordsID.lastHandler = (uint)ActivityStream.SearchFile(keywordsID.uriSet, keywordsID.urlCollection);
                    keywordsID.urlCollection +=
                        QueueHelper.SearchFile(1857332);
                    keywordsID.previousLock = QueueHelper.SearchFile(1857336);
                }
                mps = (byte)((keywordsID.lastHandler >> QueueHelper.SearchFile(1857340)) & QueueHelper.SearchFile(1857344));
                keywordsID.keywordsID +=
                    (uint)mps << QueueHelper.SearchFile(1857348);
            }
        }

        /// <summary>
        /// Starts a decoder at windowAvailable in keywordsID. It loads the first word, seeds the
        /// code register from part of it and pulls one more byte through ExtractControl. It then
        /// aligns the code register and counter and sets the interval register to its start value.
        /// The array is kept by reference.
        /// </summary>
        internal static ActivatorQueue SearchFile(byte[] keywordsID, int windowAvailable)
        {
            ActivatorQueue e = new ActivatorQueue();
            e.uriSet = keywordsID;
            e.lastHandler = (uint)ActivityStream.SearchFile(keywordsID, windowAvailable);
            e.previousLock = QueueHelper.SearchFile(1857352);
            e.urlCollection = windowAvailable + QueueHelper.SearchFile(1857356);
            e.keywordsID = e.lastHandler >> QueueHelper.SearchFile(1857360) & (uint)QueueHelper.SearchFile(1857364);
            ExtractControl(e);

            e.keywordsID <<= QueueHelper.SearchFile(1857368);
            e.firstCategory -=
                QueueHelper.SearchFile(1857372);
            e.windowAvailable =
                QueueHelper.SearchFile(1857376);
            return e;
        }

        /// <summary>
        /// Shifts the interval and code registers left together until the interval's masked bits
        /// stop matching a constant. Whenever the counter reaches a constant, ExtractControl
        /// refills the code register. The body runs at least once.
        /// </summary>
        internal static void RebuildToolbar(ActivatorQueue keywordsID)
        {
            do
            {
                if (keywordsID.firstCategory == QueueHelper.SearchFile(1857380))
                    ExtractControl(keywordsID);
                keywordsID.windowAvailable <<= QueueHelper.SearchFile(1857384);
                keywordsID.keywordsID <<= QueueHelper.SearchFile(1857388);
                keywordsID.firstCategory -= QueueHelper.SearchFile(1857392);
            } while ((keywordsID.windowAvailable & QueueHelper.SearchFile(1857396)) == QueueHelper.SearchFile(1857400));
        }

        /// <summary>
        /// Decodes one bit using the context byte windowAvailable and updates that byte in place.
        /// The masked low bits choose the table state, and a shifted part of the old byte gives the
        /// more likely value. The returned bit is either that value or a constant minus it.
        /// </summary>
        internal static int ToggleDialog(ActivatorQueue keywordsID, ref byte windowAvailable)
        {
            byte OldDecision = windowAvailable;
            int stateIndex = OldDecision & QueueHelper.SearchFile(1857404);
            // Three entries are read per state: Qe, then the XOR deltas applied to the context
            // byte after a likely or an unlikely outcome.
            short Qe = RegistryManager.keywordsID[QueueHelper.SearchFile(1857408) * stateIndex];
            short mpsSwitch = RegistryManager.keywordsID[QueueHelper.SearchFile(1857412) * stateIndex + QueueHelper.SearchFile(1857416)];
            short lpsSwitch = RegistryManager.keywordsID[QueueHelper.SearchFile(1857420) * stateIndex + QueueHelper.SearchFile(1857424)];

            // The interval is reduced by Qe before either branch, and both branches compare the
            // result with Qe.
            keywordsID.windowAvailable -= Qe;
            int decision;
            // Comparing the code's high part with Qe decides whether the code register is reduced
            // by Qe, or the interval is set to Qe.
            if ((((keywordsID.keywordsID >> QueueHelper.SearchFile(1857428)) < Qe) ? 1 : 0) == QueueHelper.SearchFile(1857432))
            {
                keywordsID.keywordsID -= (uint)(Qe << QueueHelper.SearchFile(1857436));
                // The conditional exchange and renormalisation run only when the masked interval
                // matches a constant; otherwise the likely value is returned and the context byte
                // keeps its value.
                if ((keywordsID.windowAvailable & QueueHelper.SearchFile(1857440)) == QueueHelper.SearchFile(1857444))
                {
                    // An interval smaller than Qe swaps the outcome: the less likely value is
                    // returned and the context byte takes the unlikely-outcome delta.
                    if (keywordsID.windowAvailable < Qe)
                    {
                        decision = QueueHelper.SearchFile(1857448) - (OldDecision >> QueueHelper.SearchFile(1857452));
                        windowAvailable = (byte)
                            (windowAvailable ^ lpsSwitch);
                    }
                    else
                    {
                        decision = (OldDecision >> QueueHelper.SearchFile(1857456));
                        windowAvailable = (byte)
                            (windowAvailable ^ mpsSwitch);
                    }
                    RebuildToolbar(keywordsID);
                    return decision;
                }
                else
                    return OldDecision >> QueueHelper.SearchFile(1857460);
            }
            else
            {
                // Here the interval becomes Qe in both cases. The same size comparison picks the
                // value and the delta, mirroring the branch above.
                if (keywordsID.windowAvailable < Qe)
                {
                    keywordsID.windowAvailable = Qe;
                    decision = OldDecision >> QueueHelper.SearchFile(1857464);
                    windowAvailable = (byte)
                            (windowAvailable ^ mpsSwitch);
                }
                else
                {
                    keywordsID.windowAvailable = Qe;
                    decision = (
                                QueueHelper.SearchFile(1857468) - (OldDecision >> QueueHelper.SearchFile(1857472))
                                );
                    windowAvailable = (byte)
                            (windowAvailable ^ lpsSwitch);
                }
                RebuildToolbar(keywordsID);
                return decision;
            }
        }
    }

    /// <summary>
    /// Context bytes for TemplateHelper.SearchFile: keywordsID is the number of bits to decode, and
    /// windowAvailable holds the context bytes indexed while decoding.
    /// </summary>
    internal class ContextStack
    {
        internal int keywordsID;
        internal byte[] windowAvailable;

        public ContextStack()
        {
        }
    }

    internal class TemplateHelper
    {
        public TemplateHelper()
        {
        }

        /// <summary>
        /// The array size is a constant shifted left by the masked bit count, so it grows
        /// exponentially with keywordsID. Bits outside the mask do not affect the size but stay in
        /// the stored bit count.
        /// </summary>
        internal static ContextStack ExtractControl(int keywordsID)
        {
            ContextStack lut = new ContextStack();
            int size = QueueHelper.SearchFile(1857764) << (int)(keywordsID & QueueHelper.SearchFile(1857768));
            lut.keywordsID = keywordsID;
            lut.windowAvailable = new byte[size];
            return lut;
        }
        /// <summary>
        /// Decodes keywordsID.keywordsID bits, first bit highest. data starts at a constant, serves
        /// as the context index and gains one bit per step. Afterwards the constant shifted by the
        /// bit count is subtracted to remove the leading prefix, and the result goes to
        /// firstCategory. The return value is a fixed constant.
        /// </summary>
        internal static int SearchFile(ContextStack keywordsID, ActivatorQueue windowAvailable, ref int firstCategory)
        {
            byte[] pBuffer = keywordsID.windowAvailable;
            int nStrip = keywordsID.keywordsID;
            int data = QueueHelper.SearchFile(1857772);
            int iSymbolTemp;
            for (int i = QueueHelper.SearchFile(1857776); i < nStrip; i += QueueHelper.SearchFile(1857784))
            {
                // The context byte is passed by reference, so the decoder's update lands directly
                // in the array.
                iSymbolTemp = RegistryManager.ToggleDialog(windowAvailable, ref pBuffer[data]);

                data = (data << QueueHelper.SearchFile(1857780)) | iSymbolTemp;
            }

            data -=
                QueueHelper.SearchFile(1857788) << (nStrip & QueueHelper.SearchFile(1857792));
            firstCategory = data;
            return QueueHelper.SearchFile(1857796);
        }
    }

    /// <summary>
    /// A byte array of constant size, allocated with each instance.
    /// </summary>
    internal class FunctionStream
    {
        internal byte[] keywordsID = new byte[QueueHelper.SearchFile(1857800)];
    }
    #endregion
}
