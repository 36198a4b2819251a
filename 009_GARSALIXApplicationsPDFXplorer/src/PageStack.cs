/*
 * Loads a binary font-style data stream into lists of raw byte records and decoded dictionary
 * objects, then answers lookups against them. EnableMemory reads a four-byte header and several
 * offset-indexed tables through DeleteBookmark, and FindPciture decodes one record into the main
 * SelectionInvoker with a postfix operand stack. It then follows offsets from that dictionary to
 * private data, per-entry dictionaries, subroutine lists, a per-item selector array
 * (ExitAssistant), an item-to-identifier map (DisposeProcess, InsertLine) and a code map
 * (RemoveToolbar). Reads consume the stream in sequence, so the seeks before each read and the
 * order of calls in EnableMemory matter. The lookup methods rely on lists and maps that
 * EnableMemory fills, and several of them stay null until it runs.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Linq;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Parsed table holder built on FormManager; during loading it also fills inherited fields such
    /// as SelectTreeNode, valuesMap, dataPosition and activeWrapper.
    /// </summary>
    internal class PageStack : FormManager
    {
        /// <summary>
        /// Scratch buffer sized in the constructor and passed as the second argument to the
        /// two-argument NodeSet readers; nothing else here reads it.
        /// </summary>
        private byte[] wrapperSet;
        /// <summary>
        /// First table read after the header; it is stored and not decoded further here.
        /// </summary>
        private System.Collections.Generic.List<byte[]> colorInitialized;
        /// <summary>
        /// Second table; one of its records, at a fixed index, is decoded into the main dictionary
        /// syncObjectEnabled.
        /// </summary>
        private System.Collections.Generic.List<byte[]> childCaption;
        /// <summary>
        /// Third table; IncreaseDrive decodes its records as UTF-8 names, and PrintProject reports
        /// its count.
        /// </summary>
        private System.Collections.Generic.List<byte[]> idInstance;
        /// <summary>
        /// Fourth table, read straight after the third; CleanRegistry indexes into it.
        /// </summary>
        private System.Collections.Generic.List<byte[]> currentCategory;
        /// <summary>
        /// Table read at the main dictionary's activeUserData offset; its count is the item count
        /// that sizes the maps and propStoreCount, and FindAssembly returns its records.
        /// </summary>
        private System.Collections.Generic.List<byte[]> containerHandle;
        /// <summary>
        /// Table of per-entry dictionary records, read only on one version branch of EnableMemory.
        /// </summary>
        private System.Collections.Generic.List<byte[]> outputInitialized;
        /// <summary>
        /// Subroutine lists, one per per-entry dictionary that passes the private-range test; the
        /// slot is null when the private data gives no list offset above the threshold. Entries
        /// that fail the range test append nothing, so this list can be shorter than activeCancel.
        /// </summary>
        private System.Collections.Generic.List<System.Collections.Generic.List<byte[]>> rootName;
        /// <summary>
        /// Subroutine list reached through the main dictionary's private data; CleanPartition falls
        /// back to it when the entry index fails its test.
        /// </summary>
        private System.Collections.Generic.List<byte[]> managerID;
        /// <summary>
        /// Per-item selector values from ExitAssistant, read by UncheckDisk; null until that step
        /// runs.
        /// </summary>
        private int[] propStoreCount;
        /// <summary>
        /// Main dictionary. EnableMemory fills this existing object in place, so an instance
        /// assigned through CopyMethod before loading is the one that gets populated.
        /// </summary>
        private SelectionInvoker syncObjectEnabled;
        /// <summary>
        /// Dictionaries decoded from outputInitialized, in record order.
        /// </summary>
        private System.Collections.Generic.List<SelectionInvoker> activeCancel;
        /// <summary>
        /// Private dictionary of the main dictionary, filled in the first private-data block of
        /// EnableMemory.
        /// </summary>
        private ConnectionEventArgs outputHandle;
        private System.Collections.Generic.List<ConnectionEventArgs> captionToken;
        /// <summary>
        /// Item map built by DisposeProcess: colorInitialized maps an item index to an identifier,
        /// and InsertLine adds the reverse array in childCaption and the largest identifier in
        /// idInstance.
        /// </summary>
        private ProcessConverter messageMap;
        /// <summary>
        /// Code map built by RemoveToolbar: currentCategory maps a code to an item index and
        /// idInstance maps a code to an identifier.
        /// </summary>
        private MenuItemHelper valuesCount;
        /// <summary>
        /// Entries built at the end of EnableMemory; the field stays null when that block is
        /// skipped.
        /// </summary>
        private DirectoryType[] queryHeader;

        /// <summary>
        /// Allocates the scratch buffer and empty dictionary objects. Every table list except
        /// rootName stays null until EnableMemory, so PrintProject and the lookups that do not test
        /// for null throw if called before loading.
        /// </summary>
        internal PageStack()
        {
            wrapperSet = new byte[FileStream.ProcessOutline(104021)];
            currentColor = (EmulatorDesigner)FileStream.ProcessOutline(104025);
            syncObjectEnabled = new SelectionInvoker();
            outputHandle = new ConnectionEventArgs();
            activeCancel = new System.Collections.Generic.List<SelectionInvoker>();
            captionToken = new System.Collections.Generic.List<ConnectionEventArgs>();
            rootName = new System.Collections.Generic.List<System.Collections.Generic.List<byte[]>>();
        }

        internal SelectionInvoker CopyMethod
        {
            get
            {
                return syncObjectEnabled;
            }
            set
            {
                syncObjectEnabled = value;
            }
        }

        /// <summary>
        /// Returns the live list rather than a copy; EnableMemory appends to it, and calling
        /// EnableMemory again keeps appending to the same list.
        /// </summary>
        internal System.Collections.Generic.List<SelectionInvoker> FormatMenu
        {
            get
            {
                return activeCancel;
            }
        }

        /// <summary>
        /// DisposeProcess replaces this object whenever the item count is positive, so a value set
        /// before loading survives only when no items are read.
        /// </summary>
        internal ProcessConverter ResolveBookmark
        {
            get
            {
                return messageMap;
            }
            set
            {
                messageMap = value;
            }
        }

        /// <summary>
        /// Only RemoveToolbar or this setter assign the code map, and the last block of
        /// EnableMemory dereferences it. On the branch where RemoveToolbar is skipped, a value must
        /// be supplied here first.
        /// </summary>
        internal MenuItemHelper RegisterPage
        {
            get
            {
                return valuesCount;
            }
            set
            {
                valuesCount = value;
            }
        }

        /// <summary>
        /// Reads idInstance.Count directly, so it throws NullReferenceException before EnableMemory
        /// has read the third table.
        /// </summary>
        internal int PrintProject
        {
            get
            {
                return idInstance.Count;
            }
        }

        /// <summary>
        /// Null until the final block of EnableMemory builds the array, and it stays null on the
        /// branch that skips that block.
        /// </summary>
        internal override DirectoryType[] InsertActivity
        {
            get
            {
                return queryHeader;
            }
        }

        /// <summary>
        /// Runs the whole load. The stream must be positioned at the header and support Seek,
        /// Length and Position. The flag feeds the decision to build the reverse item map, the
        /// default value for the main dictionary's messageMap, and whether queryHeader is built.
        /// Its steps are: header, four tables, main dictionary, private data, item table, per-entry
        /// dictionaries, subroutines, selectors, item map, code map, then the derived metrics.
        /// </summary>
        internal void EnableMemory(System.IO.Stream wrapperSet, bool colorInitialized)
        {
            int major = wrapperSet.ReadByte();
            int minor = wrapperSet.ReadByte();
            int headerSize = wrapperSet.ReadByte();
            int offsetSize = wrapperSet.ReadByte();
            // The header declares its own size, and when that size exceeds the threshold the
            // stream jumps past the extra header bytes, so readers of the next table never see
            // them.
            if (headerSize - FileStream.ProcessOutline(102721) > FileStream.ProcessOutline(102725))
            {
                wrapperSet.Seek(headerSize - FileStream.ProcessOutline(102729), (System.IO.SeekOrigin)FileStream.ProcessOutline(102733));
            }
            // The four tables are read back to back with no seeks between them, so each one must
            // start where the previous one ended; reordering these calls would misread all four.
            this.colorInitialized = DeleteBookmark(wrapperSet);
            childCaption = DeleteBookmark(wrapperSet);
            idInstance = DeleteBookmark(wrapperSet);
            currentCategory = DeleteBookmark(wrapperSet);
            // Passing false sends operators to ViewTextFile, which writes SelectionInvoker fields
            // such as the offsets and the version read below.
            FindPciture(syncObjectEnabled, childCaption[FileStream.ProcessOutline(102737)], FileStream.ProcessOutline(102741) != 0);
            DirectoryType entry;
            // If the version does not match or no private offset is present, the test takes a
            // fixed outcome. Otherwise the private block is read only when its length exceeds the
            // threshold.
            if ((byte)(!((int)syncObjectEnabled.currentVersion == FileStream.ProcessOutline(102745) && syncObjectEnabled.valuesCache != 0u) ?
                   FileStream.ProcessOutline(102753) : syncObjectEnabled.lastReason > (uint)FileStream.ProcessOutline(102749) ? 1 : 0) != 0)
            {
                // valuesCache is the private data's absolute offset and lastReason its length.
                // BoundedLength clamps the length to the bytes left, so a bad length yields a
                // short or empty buffer instead of an oversized allocation.
                wrapperSet.Seek(syncObjectEnabled.valuesCache, (System.IO.SeekOrigin)FileStream.ProcessOutline(102757));
                byte[] privateData = new byte[BoundedLength(wrapperSet, syncObjectEnabled.lastReason)];
                wrapperSet.Read(privateData, FileStream.ProcessOutline(102761), privateData.Length);
                FindPciture(outputHandle, privateData, FileStream.ProcessOutline(102765) != 0);
            }
            // This seek is unconditional, so activeUserData must be a valid absolute offset even
            // when it was never set by the dictionary.
            wrapperSet.Seek(syncObjectEnabled.activeUserData, (System.IO.SeekOrigin)FileStream.ProcessOutline(102769));
            containerHandle = DeleteBookmark(wrapperSet);
            // The per-entry dictionary table, each entry's private data, the subroutine lists and
            // the selector array are read only on this version branch.
            if (((int)syncObjectEnabled.currentVersion == FileStream.ProcessOutline(102773) ? 1 : 0) == FileStream.ProcessOutline(102777))
            {
                wrapperSet.Seek(syncObjectEnabled.wrapperID, (System.IO.SeekOrigin)FileStream.ProcessOutline(102781));
                outputInitialized = DeleteBookmark(wrapperSet);
                for (int index = FileStream.ProcessOutline(102785); index < outputInitialized.Count; index += FileStream.ProcessOutline(102821))
                {
                    SelectionInvoker fontInvoker = new SelectionInvoker();
                    FindPciture(fontInvoker, outputInitialized[index], FileStream.ProcessOutline(102789) != 0);
                    activeCancel.Add(fontInvoker);
                    // A zero private offset takes a fixed outcome. Otherwise the entry's private
                    // data is read only when its length exceeds the threshold.
                    if ((byte)(fontInvoker.valuesCache == 0u ? FileStream.ProcessOutline(102797) : fontInvoker.lastReason > (uint)FileStream.ProcessOutline(102793) ? 1 : 0) != 0)
                    {
                        wrapperSet.Seek(fontInvoker.valuesCache, (System.IO.SeekOrigin)FileStream.ProcessOutline(102801));
                        byte[] privateBytes = new byte[BoundedLength(wrapperSet, fontInvoker.lastReason)];
                        wrapperSet.Read(privateBytes, FileStream.ProcessOutline(102805), privateBytes.Length);
                        ConnectionEventArgs privateArgs = new ConnectionEventArgs();
                        FindPciture(privateArgs, privateBytes, FileStream.ProcessOutline(102809) != 0);
                        if (privateArgs.propStoreAvailable > (uint)FileStream.ProcessOutline(102813))
                        {
                            // The subroutine offset is relative to the start of the private data.
                            // For example, private data at 1000 with a relative offset of 50 means
                            // the list is read from 1050.
                            wrapperSet.Seek(fontInvoker.valuesCache + privateArgs.propStoreAvailable, (System.IO.SeekOrigin)FileStream.ProcessOutline(102817));
                            System.Collections.Generic.List<byte[]> subroutines = DeleteBookmark(wrapperSet);
                            rootName.Add(subroutines);
                        }
                        else
                        {
                            // Adds a null slot so that CleanPartition sees an entry with no
                            // subroutines rather than a missing one.
                            rootName.Add(null);
                        }
                    }
                }
                // ExitAssistant sizes its array from containerHandle, so the item table read at
                // activeUserData must already be loaded, as it is above.
                wrapperSet.Seek(syncObjectEnabled.logList, (System.IO.SeekOrigin)FileStream.ProcessOutline(102825));
                ExitAssistant(wrapperSet);
            }
            // The main private data is read again into a fresh object here, only to locate its
            // subroutine list; outputHandle, filled earlier, is left unchanged.
            if ((byte)(syncObjectEnabled.valuesCache == 0u ? FileStream.ProcessOutline(102833) : syncObjectEnabled.lastReason > (uint)FileStream.ProcessOutline(102829) ? 1 : 0) != 0)
            {
                wrapperSet.Seek(syncObjectEnabled.valuesCache, (System.IO.SeekOrigin)FileStream.ProcessOutline(102837));
                byte[] topPrivateBytes = new byte[BoundedLength(wrapperSet, syncObjectEnabled.lastReason)];
                wrapperSet.Read(topPrivateBytes, FileStream.ProcessOutline(102841), topPrivateBytes.Length);
                ConnectionEventArgs topPrivateArgs = new ConnectionEventArgs();
                FindPciture(topPrivateArgs, topPrivateBytes, FileStream.ProcessOutline(102845) != 0);
                if (topPrivateArgs.propStoreAvailable > (uint)FileStream.ProcessOutline(102849))
                {
                    // As with the per-entry lists, the offset is relative to the private data
                    // start, valuesCache.
                    wrapperSet.Seek(syncObjectEnabled.valuesCache + topPrivateArgs.propStoreAvailable, (System.IO.SeekOrigin)FileStream.ProcessOutline(102853));
                    managerID = DeleteBookmark(wrapperSet);
                }
            }
            // This is a provisional item count. DisposeProcess and RemoveToolbar size and bound
            // their arrays by SelectTreeNode, so it must be set before they run.
            SelectTreeNode = containerHandle.Count;
            if (SelectTreeNode > FileStream.ProcessOutline(102857))
            {
                // activeLog serves both as a stream offset and, when at or below the threshold, as
                // a selector for a predefined table. In that case no seek happens and
                // DisposeProcess copies a built-in table.
                if (syncObjectEnabled.activeLog > (uint)FileStream.ProcessOutline(102861))
                {
                    wrapperSet.Seek(syncObjectEnabled.activeLog, (System.IO.SeekOrigin)FileStream.ProcessOutline(102865));
                }
                // Operator precedence makes this (version test result == constant) & flag, so the
                // reverse map is built only when both hold.
                bool buildMap = ((int)syncObjectEnabled.currentVersion == FileStream.ProcessOutline(102869) ? 1 : 0) == FileStream.ProcessOutline(102873) & colorInitialized;
                DisposeProcess(wrapperSet, (int)syncObjectEnabled.activeLog, buildMap);
                // The code map is read only for one version value. namesToken works like
                // activeLog: it is an offset when it is large and a predefined-table selector when
                // it is small.
                if ((int)syncObjectEnabled.currentVersion == FileStream.ProcessOutline(102877))
                {
                    if (syncObjectEnabled.namesToken > (uint)FileStream.ProcessOutline(102881))
                    {
                        wrapperSet.Seek(syncObjectEnabled.namesToken, (System.IO.SeekOrigin)FileStream.ProcessOutline(102885));
                    }
                    RemoveToolbar(wrapperSet, (int)syncObjectEnabled.namesToken);
                }
            }
            // When the main dictionary carried no six-value layout, one is synthesized from the
            // flag-chosen or inherited scale, with two of its values divided by that scale.
            // Otherwise the scale is derived back from the existing layout's GenerateLine.
            if (syncObjectEnabled.outputHandle == null)
            {
                // This messageMap is the SelectionInvoker's numeric field, not this class's
                // ProcessConverter field of the same name.
                syncObjectEnabled.messageMap = (uint)(colorInitialized ? FileStream.ProcessOutline(102889) : valuesMap);
                syncObjectEnabled.outputHandle = new TextFileLayout(FileStream.AllocateMenu(102893) / syncObjectEnabled.messageMap, FileStream.AllocateMenu(102901), FileStream.AllocateMenu(102909), FileStream.AllocateMenu(102917) / syncObjectEnabled.messageMap, FileStream.AllocateMenu(102925), FileStream.AllocateMenu(102933));
            }
            else
            {
                syncObjectEnabled.messageMap = (uint)(FileStream.AllocateMenu(102941) / syncObjectEnabled.outputHandle.GenerateLine + FileStream.AllocateMenu(102949));
            }
            // On one version branch the item count becomes the largest mapped identifier plus an
            // increment. That value comes from InsertLine, so messageMap must have been built and
            // its reverse map filled on this path.
            if (((int)syncObjectEnabled.currentVersion == FileStream.ProcessOutline(102957) ? 1 : 0) == FileStream.ProcessOutline(102961))
            {
                SelectTreeNode = (int)messageMap.idInstance + FileStream.ProcessOutline(102965);
            }
            else
            {
                SelectTreeNode = containerHandle.Count;
            }
            // The inherited metrics are derived from a new ComponentFactory and the scale; the
            // factory's two values give messageToken and optionsDisposed.
            firstId = new ComponentFactory();
            valuesMap = (ushort)syncObjectEnabled.messageMap;
            messageToken = (short)firstId.idInstance;
            optionsDisposed = (short)firstId.colorInitialized;
            // dataPosition is the scale multiplied and divided by fixed factors, then raised to at
            // least messageToken − optionsDisposed. For example, with 900 and 200 and a scaled
            // value of 600, it becomes 700.
            dataPosition = (short)(valuesMap * FileStream.ProcessOutline(102969) / FileStream.ProcessOutline(102973));
            if (dataPosition < messageToken - optionsDisposed)
            {
                dataPosition = (short)(messageToken - optionsDisposed);
            }
            // These two dictionary values are narrowed to short, so values outside the short range
            // wrap.
            rootFont = (short)syncObjectEnabled.managerID;
            lineCache = (short)syncObjectEnabled.propStoreCount;
            // The then-branch is empty; queryHeader is built only when this test is false, which
            // depends on both the flag and the version.
            if ((byte)(!colorInitialized ? FileStream.ProcessOutline(102985) : ((int)syncObjectEnabled.currentVersion == FileStream.ProcessOutline(102977) ? 1 : 0) == FileStream.ProcessOutline(102981) ? 1 : 0) != 0)
            {
            }
            else
            {
                // The first entry is always written. It also becomes activeWrapper, but only when
                // the inherited field is still unset, so an earlier value wins.
                queryHeader = new DirectoryType[FileStream.ProcessOutline(102989)];
                entry = new DirectoryType();
                entry.NavigateDirectory = (ushort)FileStream.ProcessOutline(102993);
                entry.TestMenu = (ushort)FileStream.ProcessOutline(102997);
                entry.Encoding = (ReferenceQueue)FileStream.ProcessOutline(103001);
                queryHeader[FileStream.ProcessOutline(103005)] = entry;
                if (activeWrapper == null)
                {
                    activeWrapper = entry;
                }
                // A second entry is added only when RemoveToolbar recorded a non-trivial code
                // range. Its TestMenu and Encoding depend on which selector value the code map was
                // loaded with.
                if (valuesCount.childCaption > FileStream.ProcessOutline(103009))
                {
                    entry = new DirectoryType();
                    entry.NavigateDirectory = (ushort)FileStream.ProcessOutline(103013);
                    if (valuesCount.colorInitialized == FileStream.ProcessOutline(103017))
                    {
                        entry.TestMenu = (ushort)FileStream.ProcessOutline(103021);
                        entry.Encoding = (ReferenceQueue)FileStream.ProcessOutline(103025);
                    }
                    else if (valuesCount.colorInitialized == FileStream.ProcessOutline(103029))
                    {
                        entry.TestMenu = (ushort)FileStream.ProcessOutline(103033);
                        entry.Encoding = (ReferenceQueue)FileStream.ProcessOutline(103037);
                    }
                    else
                    {
                        entry.TestMenu = (ushort)FileStream.ProcessOutline(103041);
                        entry.Encoding = (ReferenceQueue)FileStream.ProcessOutline(103045);
                    }
                    queryHeader[FileStream.ProcessOutline(103049)] = entry;
                }
                // Runs only after queryHeader is fully filled, so the inherited step sees both
                // entries.
                BatchBuildClient();
            }
        }

        /// <summary>
        /// Reads one offset-indexed table at the current position. It reads a count; if the count
        /// exceeds the threshold, it reads the width of the offsets, then an offset array, then
        /// each record in turn. Records are read sequentially with no seeks, so the offsets serve
        /// only to work out lengths. When the count is at or below the threshold, the method
        /// returns an empty list and nothing more is consumed.
        /// </summary>
        private System.Collections.Generic.List<byte[]> DeleteBookmark(System.IO.Stream wrapperSet)
        {
            System.Collections.Generic.List<byte[]> items = new System.Collections.Generic.List<byte[]>();
            int count = NodeSet.GenerateLine(wrapperSet, this.wrapperSet);
            if (count > FileStream.ProcessOutline(103053))
            {
                int offsetSize = NodeSet.DisconnectBookmark(wrapperSet);
                // The offset array has more slots than there are records, because each record's
                // length needs a following offset.
                uint[] offsets = new uint[count + FileStream.ProcessOutline(103057)];
                for (int i = FileStream.ProcessOutline(103061); i < count + FileStream.ProcessOutline(103073); i += FileStream.ProcessOutline(103069))
                {
                    // The width selects one of four readers. A width outside those four leaves the
                    // offset at zero, which later produces zero or empty lengths instead of an
                    // error.
                    switch (offsetSize - FileStream.ProcessOutline(103065))
                    {
                        case 0:
                            offsets[i] = (uint)NodeSet.DisconnectBookmark(wrapperSet);
                            break;
                        case 1:
                            offsets[i] = NodeSet.GenerateLine(wrapperSet, this.wrapperSet);
                            break;
                        case 2:
                            offsets[i] = NodeSet.AllocateStub(wrapperSet, this.wrapperSet);
                            break;
                        case 3:
                            offsets[i] = NodeSet.ProcessOutline(wrapperSet, this.wrapperSet);
                            break;
                    }
                }
                for (int i = FileStream.ProcessOutline(103077); i < count; i += FileStream.ProcessOutline(103089))
                {
                    // A record's length is the difference between offsets[i] and a later offset,
                    // taken as long so that a decreasing pair gives a negative length, which
                    // BoundedLength turns into 0.
                    byte[] item = new byte[BoundedLength(wrapperSet, (long)offsets[i + FileStream.ProcessOutline(103081)] - offsets[i])];
                    wrapperSet.Read(item, FileStream.ProcessOutline(103085), item.Length);
                    items.Add(item);
                }
            }
            return items;
        }

        /// <summary>
        /// Clamps a requested length to the bytes left in the stream. It returns 0 for a
        /// non-positive request or when the stream is at or past its end. Example: length 500 in a
        /// 1000-byte stream at position 800 gives 200.
        /// </summary>
        private static int BoundedLength(System.IO.Stream stream, long length)
        {
            long remaining = stream.Length - stream.Position;
            if (length <= 0 || remaining <= 0)
            {
                return 0;
            }
            return (int)System.Math.Min(length, remaining);
        }

        /// <summary>
        /// Decodes a dictionary in postfix form: operand bytes push numbers onto a stack, and
        /// operator bytes hand the stack to a field writer. When the flag is true the target must
        /// be a ConnectionEventArgs, otherwise a SelectionInvoker; a mismatched type reaches the
        /// writer as null and throws when a field is set.
        /// </summary>
        private void FindPciture(object wrapperSet,
                                         byte[] colorInitialized, bool childCaption)
        {
            // One stack is shared for the whole record. Writers pop only what they consume, so
            // operands left behind by an unhandled operator flow into the next operator.
            System.Collections.Generic.Stack<double> operands = new System.Collections.Generic.Stack<double>();
            int b0 = FileStream.ProcessOutline(103093);
            int b1 = FileStream.ProcessOutline(103097);
            int b2 = FileStream.ProcessOutline(103101);
            int b3 = FileStream.ProcessOutline(103105);
            int b4 = FileStream.ProcessOutline(103109);
            double value = FileStream.AllocateMenu(103113);
            // The lookahead bytes b1 to b4 are refreshed only when they lie inside the array. Near
            // the end they keep values from an earlier iteration or their initial constants.
            for (int i = FileStream.ProcessOutline(103121); i < colorInitialized.Length; i += FileStream.ProcessOutline(103397))
            {
                b0 = colorInitialized[i];
                if (i + FileStream.ProcessOutline(103125) < colorInitialized.Length)
                {
                    b1 = colorInitialized[i + FileStream.ProcessOutline(103129)];
                }
                if (i + FileStream.ProcessOutline(103133) < colorInitialized.Length)
                {
                    b2 = colorInitialized[i + FileStream.ProcessOutline(103137)];
                }
                if (i + FileStream.ProcessOutline(103141) < colorInitialized.Length)
                {
                    b3 = colorInitialized[i + FileStream.ProcessOutline(103145)];
                }
                if (i + FileStream.ProcessOutline(103149) < colorInitialized.Length)
                {
                    b4 = colorInitialized[i + FileStream.ProcessOutline(103153)];
                }
                // This branch handles operator lead bytes. One specific lead byte takes its second
                // byte from b1 and skips it, so two-byte operators advance the loop by one extra
                // byte.
                if ((byte)(b0 < FileStream.ProcessOutline(103157) ? FileStream.ProcessOutline(103169) : (b0 > FileStream.ProcessOutline(103161) ? 1 : 0) == FileStream.ProcessOutline(103165) ? 1 : 0) != 0)
                {
                    if (childCaption)
                    {
                        DisconnectForm(wrapperSet as ConnectionEventArgs, operands, b0, b1);
                    }
                    else
                    {
                        ViewTextFile(wrapperSet as SelectionInvoker, operands, b0, b1);
                    }
                    if (b0 == FileStream.ProcessOutline(103173))
                    {
                        i += FileStream.ProcessOutline(103177);
                    }
                }
                else
                {
                    // This range of lead bytes pushes the lead byte minus a bias, with no extra
                    // bytes consumed.
                    if ((byte)(b0 < FileStream.ProcessOutline(103181) ? FileStream.ProcessOutline(103193) : (b0 > FileStream.ProcessOutline(103185) ? 1 : 0) == FileStream.ProcessOutline(103189) ? 1 : 0) != 0)
                    {
                        value = b0 - FileStream.ProcessOutline(103197);
                        operands.Push(value);
                    }
                    else if ((byte)(b0 < FileStream.ProcessOutline(103201) ? FileStream.ProcessOutline(103213) : (b0 > FileStream.ProcessOutline(103205) ? 1 : 0) == FileStream.ProcessOutline(103209) ? 1 : 0) != 0)
                    {
                        // In this two-byte form, the lead byte's distance from a base is scaled
                        // and added to the next byte plus an offset. One extra byte is consumed.
                        value = (b0 - FileStream.ProcessOutline(103217)) * FileStream.ProcessOutline(103221) + b1 + FileStream.ProcessOutline(103225);
                        operands.Push(value);
                        i += FileStream.ProcessOutline(103229);
                    }
                    else if ((byte)(b0 < FileStream.ProcessOutline(103233) ? FileStream.ProcessOutline(103245) : (b0 > FileStream.ProcessOutline(103237) ? 1 : 0) == FileStream.ProcessOutline(103241) ? 1 : 0) != 0)
                    {
                        // This is the mirror of the previous form: the same shape, negated, for a
                        // second range of lead bytes.
                        value = -(b0 - FileStream.ProcessOutline(103249)) * FileStream.ProcessOutline(103253) - b1 - FileStream.ProcessOutline(103257);
                        operands.Push(value);
                        i += FileStream.ProcessOutline(103261);
                    }
                    else if (b0 == FileStream.ProcessOutline(103265))
                    {
                        // The cast to short makes the combined two-byte value signed, so a set
                        // high bit yields a negative operand.
                        value = (short)((b1 << FileStream.ProcessOutline(103269)) + b2);
                        operands.Push(value);
                        i += FileStream.ProcessOutline(103273);
                    }
                    else if (b0 == FileStream.ProcessOutline(103277))
                    {
                        // Four following bytes are combined with shifts in int arithmetic; this
                        // form consumes four extra bytes.
                        value = (b1 << FileStream.ProcessOutline(103281)) + (b2 << FileStream.ProcessOutline(103285)) + (b3 << FileStream.ProcessOutline(103289)) + b4;
                        operands.Push(value);
                        i += FileStream.ProcessOutline(103293);
                    }
                    else if (b0 == FileStream.ProcessOutline(103297))
                    {
                        // Decodes a number packed as nibbles, high nibble first. Digit nibbles
                        // append their digit, certain nibbles append fixed strings, and one nibble
                        // ends the number.
                        bool done = FileStream.ProcessOutline(103301) != 0;
                        string text = "";
                        int pos = i + FileStream.ProcessOutline(103305);
                        // When no terminator nibble appears, pos runs to the end of the record and
                        // the whole remainder is consumed.
                        while ((pos < colorInitialized.Length ? 1 : 0) != FileStream.ProcessOutline(103309))
                        {
                            int nibbleIndex = FileStream.ProcessOutline(103313);
                            while (nibbleIndex < FileStream.ProcessOutline(103373))
                            {
                                int nibble = nibbleIndex == 0 ? colorInitialized[pos] >> FileStream.ProcessOutline(103321) & FileStream.ProcessOutline(103325) : colorInitialized[pos] & FileStream.ProcessOutline(103317);
                                if ((byte)(nibble < FileStream.ProcessOutline(103329) ? FileStream.ProcessOutline(103341) :
                                       (nibble > FileStream.ProcessOutline(103333) ? 1 : 0) == FileStream.ProcessOutline(103337) ? 1 : 0) != 0)
                                {
                                    text += nibble.ToString();
                                }
                                else if (nibble == FileStream.ProcessOutline(103345))
                                {
                                    text += DeploymentProvider.FindCondition(26788);
                                }
                                else if (nibble == FileStream.ProcessOutline(103349))
                                {
                                    text += DeploymentProvider.FindCondition(351924);
                                }
                                else if (nibble == FileStream.ProcessOutline(103353))
                                {
                                    text += DeploymentProvider.FindCondition(351929);
                                }
                                else if (nibble == FileStream.ProcessOutline(103357))
                                {
                                    text += DeploymentProvider.FindCondition(351934);
                                }
                                else if (nibble == FileStream.ProcessOutline(103361))
                                {
                                    // The break leaves the inner loop, and done stops the outer
                                    // one before pos advances, so pos rests on the byte that holds
                                    // the terminator.
                                    done = FileStream.ProcessOutline(103365) != 0;
                                    break;
                                }
                                nibbleIndex += FileStream.ProcessOutline(103369);
                            }
                            if (done)
                            {
                                break;
                            }
                            pos += FileStream.ProcessOutline(103377);
                        }
                        value = FileStream.AllocateMenu(103385);
                        // The text is parsed with the invariant culture so that the decimal
                        // separator does not depend on the machine. On failure TryParse sets value
                        // to 0, and 0 is pushed.
                        double.TryParse(text, (System.Globalization.NumberStyles)FileStream.ProcessOutline(103393), System.Globalization.CultureInfo.InvariantCulture, out value);
                        operands.Push(value);
                        // Setting i to the terminator byte lets the loop increment move to the
                        // byte after it.
                        i = pos;
                    }
                }
            }
        }

        /// <summary>
        /// Writes main or per-entry dictionary fields by operator. Single-value fields take the
        /// most recently pushed operand, and the TestOptions cases take every operand in push
        /// order. Operator bytes not listed leave the stack untouched.
        /// </summary>
        private void ViewTextFile(SelectionInvoker wrapperSet,
                                                     System.Collections.Generic.Stack<double> colorInitialized, int childCaption, int idInstance)
        {
            switch (childCaption)
            {
                case 0:
                    // RemoveDialog throws InvalidOperationException on an empty stack, so each of
                    // these operators needs at least one preceding operand.
                    wrapperSet.wrapperSet = (uint)RemoveDialog(colorInitialized);
                    break;
                case 1:
                    wrapperSet.colorInitialized = (uint)RemoveDialog(colorInitialized);
                    break;
                case 2:
                    wrapperSet.idInstance = (uint)RemoveDialog(colorInitialized);
                    break;
                case 3:
                    wrapperSet.currentCategory = (uint)RemoveDialog(colorInitialized);
                    break;
                case 4:
                    wrapperSet.containerHandle = (uint)RemoveDialog(colorInitialized);
                    break;
                case 5:
                    // TestOptions drains the stack, so anything pushed before this operator but
                    // not consumed ends up in the array as well.
                    wrapperSet.propStoreAvailable = TestOptions(colorInitialized);
                    break;
                case 12:
                    switch (idInstance)
                    {
                        case 0:
                            wrapperSet.childCaption = (uint)RemoveDialog(colorInitialized);
                            break;
                        case 1:
                            // The field is a bool set by comparing the popped value against a
                            // fixed value.
                            wrapperSet.outputInitialized = (RemoveDialog(colorInitialized) == FileStream.AllocateMenu(103401) ? 1 : 0) == FileStream.ProcessOutline(103409);
                            break;
                        case 2:
                            wrapperSet.rootName = RemoveDialog(colorInitialized);
                            break;
                        case 3:
                            wrapperSet.managerID = RemoveDialog(colorInitialized);
                            break;
                        case 4:
                            wrapperSet.propStoreCount = RemoveDialog(colorInitialized);
                            break;
                        case 5:
                            wrapperSet.syncObjectEnabled = (int)RemoveDialog(colorInitialized);
                            break;
                        case 6:
                            wrapperSet.activeCancel = (int)RemoveDialog(colorInitialized);
                            break;
                        case 7:
                            double[] values = TestOptions(colorInitialized);
                            // This case needs at least six operands. With fewer, the array index
                            // throws; with more, the earliest six are used and the rest are
                            // discarded.
                            wrapperSet.outputHandle = new TextFileLayout(values[FileStream.ProcessOutline(103413)], values[FileStream.ProcessOutline(103417)], values[FileStream.ProcessOutline(103421)], values[FileStream.ProcessOutline(103425)], values[FileStream.ProcessOutline(103429)],
                                                                  values[FileStream.ProcessOutline(103433)]);
                            wrapperSet.captionToken = FileStream.ProcessOutline(103437) != 0;
                            break;
                        case 8:
                            wrapperSet.currentColor = RemoveDialog(colorInitialized);
                            break;
                        case 20:
                            wrapperSet.userDataPosition = (int)RemoveDialog(colorInitialized);
                            break;
                        case 21:
                            wrapperSet.fontAvailable = (uint)RemoveDialog(colorInitialized);
                            break;
                        case 22:
                            // These operators only discard their operands.
                            colorInitialized.Clear();
                            break;
                        case 23:
                            colorInitialized.Clear();
                            break;
                        case 30:
                            // Three pops run in reverse push order: the last operand goes to
                            // syncObjectToken, the middle to activeWrapper, and the first to
                            // currentVersion, which EnableMemory compares in its version tests.
                            wrapperSet.syncObjectToken = (int)RemoveDialog(colorInitialized);
                            wrapperSet.activeWrapper = (uint)RemoveDialog(colorInitialized);
                            wrapperSet.currentVersion = (uint)RemoveDialog(colorInitialized);
                            break;
                        case 31:
                            wrapperSet.firstId = (int)RemoveDialog(colorInitialized);
                            break;
                        case 32:
                            wrapperSet.valuesMap = (int)RemoveDialog(colorInitialized);
                            break;
                        case 33:
                            wrapperSet.messageToken = (int)RemoveDialog(colorInitialized);
                            break;
                        case 34:
                            wrapperSet.optionsDisposed = (uint)RemoveDialog(colorInitialized);
                            break;
                        case 35:
                            colorInitialized.Clear();
                            break;
                        case 36:
                            wrapperSet.wrapperID = (uint)RemoveDialog(colorInitialized);
                            break;
                        case 37:
                            wrapperSet.logList = (uint)RemoveDialog(colorInitialized);
                            break;
                        case 38:
                            wrapperSet.rootFont = (uint)RemoveDialog(colorInitialized);
                            break;
                    }
                    break;
                case 13:
                    wrapperSet.queryHeader = (uint)RemoveDialog(colorInitialized);
                    break;
                case 14:
                    colorInitialized.Clear();
                    break;
                case 15:
                    wrapperSet.activeLog = (uint)RemoveDialog(colorInitialized);
                    break;
                case 16:
                    wrapperSet.namesToken = (uint)RemoveDialog(colorInitialized);
                    break;
                case 17:
                    wrapperSet.activeUserData = (uint)RemoveDialog(colorInitialized);
                    break;
                case 18:
                    // For two operands pushed as (length, offset), the first pop gives the offset
                    // in valuesCache and the second the length in lastReason, which is how
                    // EnableMemory uses them.
                    wrapperSet.valuesCache = (uint)RemoveDialog(colorInitialized);
                    wrapperSet.lastReason = (uint)RemoveDialog(colorInitialized);
                    break;
            }
        }

        /// <summary>
        /// The private-data counterpart of ViewTextFile. Operator bytes are shifted by a base
        /// before the switch, and one case dispatches again on the second byte, also shifted by a
        /// base.
        /// </summary>
        private void DisconnectForm(ConnectionEventArgs wrapperSet,
                                             System.Collections.Generic.Stack<double> colorInitialized,
                                                                   int childCaption, int idInstance)
        {
            switch (childCaption - FileStream.ProcessOutline(103441))
            {
                case 0:
                    wrapperSet.wrapperSet = TestOptions(colorInitialized);
                    break;
                case 1:
                    wrapperSet.colorInitialized = TestOptions(colorInitialized);
                    break;
                case 2:
                    wrapperSet.childCaption = TestOptions(colorInitialized);
                    break;
                case 3:
                    wrapperSet.idInstance = TestOptions(colorInitialized);
                    break;
                case 4:
                    wrapperSet.rootName = (int)RemoveDialog(colorInitialized);
                    break;
                case 5:
                    wrapperSet.managerID = (int)RemoveDialog(colorInitialized);
                    break;
                case 6:
                    switch (idInstance - FileStream.ProcessOutline(103445))
                    {
                        case 0:
                            wrapperSet.currentCategory = RemoveDialog(colorInitialized);
                            break;
                        case 1:
                            wrapperSet.containerHandle = (int)RemoveDialog(colorInitialized);
                            break;
                        case 2:
                            wrapperSet.outputInitialized = (int)RemoveDialog(colorInitialized);
                            break;
                        case 3:
                            wrapperSet.propStoreCount = TestOptions(colorInitialized);
                            break;
                        case 4:
                            wrapperSet.syncObjectEnabled = TestOptions(colorInitialized);
                            break;
                        case 5:
                            wrapperSet.activeCancel = RemoveDialog(colorInitialized);
                            break;
                        case 8:
                            wrapperSet.messageMap = (int)RemoveDialog(colorInitialized);
                            break;
                        case 9:
                            wrapperSet.valuesCount = RemoveDialog(colorInitialized);
                            break;
                        case 10:
                            wrapperSet.queryHeader = (int)RemoveDialog(colorInitialized);
                            break;
                    }
                    break;
                case 13:
                    // This is the relative offset of the subroutine list that EnableMemory adds to
                    // the private data start.
                    wrapperSet.propStoreAvailable = (uint)RemoveDialog(colorInitialized);
                    break;
                case 14:
                    wrapperSet.currentColor = (int)RemoveDialog(colorInitialized);
                    break;
                case 15:
                    wrapperSet.activeLog = (int)RemoveDialog(colorInitialized);
                    break;
            }
        }

        /// <summary>
        /// Pops the most recently pushed operand and throws InvalidOperationException when the
        /// stack is empty.
        /// </summary>
        private double RemoveDialog(System.Collections.Generic.Stack<double> wrapperSet)
        {
            return wrapperSet.Pop();
        }

        /// <summary>
        /// Drains the whole stack into an array in push order by filling from the last index
        /// downward. Example: pushes 1, 2, 3 give [1, 2, 3]. An empty stack gives an empty array.
        /// </summary>
        private double[] TestOptions(System.Collections.Generic.Stack<double> wrapperSet)
        {
            double[] values = new double[wrapperSet.Count];
            for (int i = wrapperSet.Count - FileStream.ProcessOutline(103449); (i < FileStream.ProcessOutline(103457) ? 1 : 0) == FileStream.ProcessOutline(103461); i -= FileStream.ProcessOutline(103453))
            {
                values[i] = wrapperSet.Pop();
            }
            return values;
        }

        /// <summary>
        /// Reads one selector per item at the current position. One format lists a value for each
        /// item; the other lists ranges as (count, first start), then for each range a selector and
        /// the next start. Any other format leaves every selector at 0.
        /// </summary>
        private void ExitAssistant(System.IO.Stream wrapperSet)
        {
            propStoreCount = new int[containerHandle.Count];
            int format = NodeSet.DisconnectBookmark(wrapperSet);
            if (format == FileStream.ProcessOutline(103465))
            {
                for (int i = FileStream.ProcessOutline(103469); i < propStoreCount.Length; i += FileStream.ProcessOutline(103473))
                {
                    propStoreCount[i] = NodeSet.DisconnectBookmark(wrapperSet);
                }
            }
            else if (format == FileStream.ProcessOutline(103477))
            {
                // The for-initializer reads rangeCount before first, matching their order in the
                // stream.
                for (int rangeCount = NodeSet.GenerateLine(wrapperSet, this.wrapperSet), first = NodeSet.GenerateLine(wrapperSet, this.wrapperSet), range = FileStream.ProcessOutline(103481); range < rangeCount;
                     range += FileStream.ProcessOutline(103489))
                {
                    int fontIndex = NodeSet.DisconnectBookmark(wrapperSet);
                    int next = NodeSet.GenerateLine(wrapperSet, this.wrapperSet);
                    // Items from first up to next get the range's selector, capped at the array
                    // length. Example: first 0 with ranges (selector 1, next 10) and (selector 0,
                    // next 25) sets items 0–9 to 1 and 10–24 to 0.
                    for (int glyph = first; glyph < next && glyph < propStoreCount.Length; glyph += FileStream.ProcessOutline(103485))
                    {
                        propStoreCount[glyph] = fontIndex;
                    }
                    first = next;
                }
            }
        }

        /// <summary>
        /// Builds the item-to-identifier map with SelectTreeNode slots. The second argument is a
        /// stream offset when large and a predefined-table selector when small, and the flag
        /// requests the reverse map from InsertLine.
        /// </summary>
        private void DisposeProcess(System.IO.Stream wrapperSet, int colorInitialized,
                                                              bool childCaption)
        {
            int glyph = FileStream.ProcessOutline(103493);
            messageMap = new ProcessConverter();
            if (colorInitialized > FileStream.ProcessOutline(103497))
            {
                // A format byte read at the current position decides how the remaining slots are
                // encoded; slot 0 is preset before any are read.
                messageMap.wrapperSet = (uint)NodeSet.DisconnectBookmark(wrapperSet);
                messageMap.colorInitialized = new ushort[SelectTreeNode];
                messageMap.colorInitialized[FileStream.ProcessOutline(103501)] = (ushort)FileStream.ProcessOutline(103505);
                // In this format, each remaining item has its own identifier read from the stream.
                if ((int)messageMap.wrapperSet == FileStream.ProcessOutline(103509))
                {
                    glyph = FileStream.ProcessOutline(103513);
                    for (; glyph < SelectTreeNode; glyph += FileStream.ProcessOutline(103517))
                    {
                        messageMap.colorInitialized[glyph] = NodeSet.GenerateLine(wrapperSet, this.wrapperSet);
                    }
                }
                else if ((byte)((int)messageMap.wrapperSet == FileStream.ProcessOutline(103521) ? FileStream.ProcessOutline(103529) : (int)messageMap.wrapperSet == FileStream.ProcessOutline(103525) ? 1 : 0) != 0)
                {
                    glyph = FileStream.ProcessOutline(103533);
                    while (glyph < SelectTreeNode)
                    {
                        int left, n;
                        // In the range formats, each range gives a starting identifier and a
                        // count, read in one of two widths depending on the format.
                        ushort sid = NodeSet.GenerateLine(wrapperSet, this.wrapperSet);
                        if ((int)messageMap.wrapperSet == FileStream.ProcessOutline(103537))
                        {
                            left = NodeSet.GenerateLine(wrapperSet, this.wrapperSet);
                        }
                        else
                        {
                            left = NodeSet.DisconnectBookmark(wrapperSet);
                        }
                        // The count is reduced when identifier plus count would pass a fixed
                        // limit, so a range cannot run identifiers past it.
                        if ((long)sid > (long)FileStream.ProcessOutline(103541) - left)
                        {
                            left = FileStream.ProcessOutline(103545) - sid;
                        }
                        n = FileStream.ProcessOutline(103549);
                        // Fills consecutive identifiers until either the range count or the end of
                        // the map is reached, so an oversized range cannot write past
                        // SelectTreeNode.
                        for (; (byte)(glyph >= SelectTreeNode ? FileStream.ProcessOutline(103569) : (n > left ? 1 : 0) == FileStream.ProcessOutline(103565) ? 1 : 0) != 0;
                               n += FileStream.ProcessOutline(103553), glyph += FileStream.ProcessOutline(103557), sid = (ushort)(sid + FileStream.ProcessOutline(103561)))
                        {
                            messageMap.colorInitialized[glyph] = sid;
                        }
                    }
                }
            }
            else
            {
                messageMap = new ProcessConverter();
                messageMap.wrapperSet = (uint)colorInitialized;
                messageMap.colorInitialized = new ushort[SelectTreeNode];
                // For a small selector, a built-in table is copied, truncated to the shorter of
                // the two lengths. A selector matching none of the three leaves every slot at 0.
                if (colorInitialized == FileStream.ProcessOutline(103573))
                {
                    System.Array.Copy(CommandInvoker.wrapperSet, FileStream.ProcessOutline(103577), messageMap.colorInitialized,
                                    FileStream.ProcessOutline(103581),
                                    System.Math.Min(SelectTreeNode, CommandInvoker.wrapperSet.Length));
                }
                else if (colorInitialized == FileStream.ProcessOutline(103585))
                {
                    System.Array.Copy(CommandInvoker.colorInitialized, FileStream.ProcessOutline(103589),
                                    messageMap.colorInitialized, FileStream.ProcessOutline(103593),
                                    System.Math.Min(SelectTreeNode, CommandInvoker.colorInitialized.Length));
                }
                else if (colorInitialized == FileStream.ProcessOutline(103597))
                {
                    System.Array.Copy(CommandInvoker.childCaption, FileStream.ProcessOutline(103601), messageMap.colorInitialized,
                                    FileStream.ProcessOutline(103605),
                                    System.Math.Min(SelectTreeNode, CommandInvoker.childCaption.Length));
                }
            }
            if (childCaption)
            {
                InsertLine(messageMap);
            }
        }

        /// <summary>
        /// Finds the largest identifier among the first SelectTreeNode slots, then builds an
        /// identifier-to-item array. Walking downward means that when two items share an
        /// identifier, the lower index is written last and kept. Example: map [0, 5, 5] gives
        /// reverse[5] = 1.
        /// </summary>
        private void InsertLine(ProcessConverter wrapperSet)
        {
            ushort maxSid = (ushort)FileStream.ProcessOutline(103609);
            for (int i = FileStream.ProcessOutline(103613); i < SelectTreeNode; i += FileStream.ProcessOutline(103617))
            {
                if (wrapperSet.colorInitialized[i] > maxSid) maxSid = wrapperSet.colorInitialized[i];
            }
            // The reverse array is sized from the largest identifier, so one very large identifier
            // makes it large.
            wrapperSet.childCaption = new ushort[maxSid + FileStream.ProcessOutline(103621)];
            for (int i = SelectTreeNode - FileStream.ProcessOutline(103625); (i < FileStream.ProcessOutline(103633) ? 1 : 0) == FileStream.ProcessOutline(103637); i -= FileStream.ProcessOutline(103629))
            {
                wrapperSet.childCaption[wrapperSet.colorInitialized[i]] = (ushort)i;
            }
            wrapperSet.idInstance = maxSid;
        }

        /// <summary>
        /// Builds the code map. The second argument is a stream offset when large and a
        /// predefined-table selector when small, and it is stored in valuesCount.colorInitialized
        /// so that EnableMemory can choose queryHeader's second entry. This method reads
        /// messageMap, so DisposeProcess must run first.
        /// </summary>
        private void RemoveToolbar(System.IO.Stream wrapperSet, int colorInitialized)
        {
            int i = FileStream.ProcessOutline(103641);
            valuesCount = new MenuItemHelper();
            valuesCount.colorInitialized = colorInitialized;
            if (colorInitialized > FileStream.ProcessOutline(103645))
            {
                int code = FileStream.ProcessOutline(103649);
                // The format byte is kept whole: its low bits choose the layout, and a separate
                // bit flags extra entries that follow.
                valuesCount.wrapperSet = (short)NodeSet.DisconnectBookmark(wrapperSet);
                int count = NodeSet.DisconnectBookmark(wrapperSet);
                valuesCount.childCaption = count + FileStream.ProcessOutline(103653);
                // The code arrays have a fixed size, so a code read from the stream that is
                // outside that size throws IndexOutOfRangeException.
                valuesCount.currentCategory = new ushort[FileStream.ProcessOutline(103657)];
                valuesCount.idInstance = new ushort[FileStream.ProcessOutline(103661)];
                int format = valuesCount.wrapperSet & FileStream.ProcessOutline(103665);
                if (format == FileStream.ProcessOutline(103669))
                {
                    i = FileStream.ProcessOutline(103673);
                    // In the list layout, the i-th code listed belongs to item i; items at or past
                    // SelectTreeNode are read but not recorded.
                    for (; (i > count ? 1 : 0) == FileStream.ProcessOutline(103681); i += FileStream.ProcessOutline(103677))
                    {
                        code = NodeSet.DisconnectBookmark(wrapperSet);
                        if (i < SelectTreeNode)
                        {
                            valuesCount.currentCategory[code] = (ushort)i;
                            valuesCount.idInstance[code] = messageMap.colorInitialized[i];
                        }
                    }
                }
                else if (format == FileStream.ProcessOutline(103685))
                {
                    int rangeLength = FileStream.ProcessOutline(103689);
                    int glyphStart = FileStream.ProcessOutline(103693);
                    int glyph = FileStream.ProcessOutline(103697);
                    valuesCount.childCaption = FileStream.ProcessOutline(103701);
                    i = FileStream.ProcessOutline(103705);
                    // In the range layout, each range gives a first code and a length, and codes
                    // increase by one as items advance. glyphStart moves on by each range's
                    // length.
                    for (; i < count; i += FileStream.ProcessOutline(103729), glyphStart += rangeLength)
                    {
                        code = NodeSet.DisconnectBookmark(wrapperSet);
                        rangeLength = NodeSet.DisconnectBookmark(wrapperSet);
                        rangeLength += FileStream.ProcessOutline(103709);
                        if (rangeLength > valuesCount.childCaption)
                        {
                            valuesCount.childCaption = rangeLength;
                        }
                        glyph = glyphStart;
                        for (; glyph < rangeLength + glyphStart; glyph += FileStream.ProcessOutline(103721), code += FileStream.ProcessOutline(103725))
                        {
                            // A write happens only while the item is inside the map and the code
                            // is under the bound, so long ranges are cut off instead of
                            // overflowing.
                            if ((byte)(glyph >= SelectTreeNode ? FileStream.ProcessOutline(103717) : code < FileStream.ProcessOutline(103713) ? 1 : 0) != 0)
                            {
                                valuesCount.currentCategory[code] = (ushort)glyph;
                                valuesCount.idInstance[code] = messageMap.colorInitialized[glyph];
                            }
                        }
                    }
                    // childCaption holds the longest range seen, capped to a fixed maximum.
                    if (valuesCount.childCaption > FileStream.ProcessOutline(103733))
                    {
                        valuesCount.childCaption = FileStream.ProcessOutline(103737);
                    }
                }
                // When the flag bit is set, extra (code, identifier) pairs follow. Each one points
                // its code at the first item whose identifier matches, and leaves the item index
                // unchanged if no item matches.
                if ((uint)(valuesCount.wrapperSet & FileStream.ProcessOutline(103741)) > (uint)FileStream.ProcessOutline(103745))
                {
                    count = NodeSet.DisconnectBookmark(wrapperSet);
                    i = FileStream.ProcessOutline(103749);
                    for (; i < count; i += FileStream.ProcessOutline(103761))
                    {
                        code = NodeSet.DisconnectBookmark(wrapperSet);
                        int k;
                        ushort sid = NodeSet.GenerateLine(wrapperSet, this.wrapperSet);
                        valuesCount.idInstance[code] = sid;
                        k = FileStream.ProcessOutline(103753);
                        for (; k < SelectTreeNode; k += FileStream.ProcessOutline(103757))
                        {
                            if (messageMap.colorInitialized[k] == sid)
                            {
                                valuesCount.currentCategory[code] = (ushort)k;
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                // The predefined path copies a fixed-length built-in identifier list and resolves
                // each identifier to an item through the reverse map built by InsertLine just
                // below.
                valuesCount.idInstance = new ushort[FileStream.ProcessOutline(103765)];
                valuesCount.currentCategory = new ushort[FileStream.ProcessOutline(103769)];
                if (colorInitialized == FileStream.ProcessOutline(103773))
                {
                    System.Array.Copy(CommandInvoker.idInstance, FileStream.ProcessOutline(103777), valuesCount.idInstance,
                                    FileStream.ProcessOutline(103781), FileStream.ProcessOutline(103785));
                }
                else if (colorInitialized == FileStream.ProcessOutline(103789))
                {
                    System.Array.Copy(CommandInvoker.currentCategory, FileStream.ProcessOutline(103793),
                                    valuesCount.idInstance, FileStream.ProcessOutline(103797), FileStream.ProcessOutline(103801));
                }
                valuesCount.childCaption = FileStream.ProcessOutline(103805);
                InsertLine(messageMap);
                i = FileStream.ProcessOutline(103809);
                for (; i < FileStream.ProcessOutline(103841); i += FileStream.ProcessOutline(103837))
                {
                    ushort sid = valuesCount.idInstance[i];
                    ushort glyph = (ushort)FileStream.ProcessOutline(103813);
                    // An identifier at or below the threshold skips the lookup. A code whose
                    // identifier resolves to no item has both its entries reset, and childCaption
                    // ends just past the last code that did resolve.
                    if (sid > (uint)FileStream.ProcessOutline(103817))
                    {
                        glyph = messageMap.AllocateStub(sid);
                    }
                    if (glyph > (uint)FileStream.ProcessOutline(103821))
                    {
                        valuesCount.currentCategory[i] = glyph;
                        valuesCount.childCaption = i + FileStream.ProcessOutline(103825);
                    }
                    else
                    {
                        valuesCount.currentCategory[i] = (ushort)FileStream.ProcessOutline(103829);
                        valuesCount.idInstance[i] = (ushort)FileStream.ProcessOutline(103833);
                    }
                }
            }
        }

        /// <summary>
        /// Creates a new ImageSite around this object on each call and returns what it produces for
        /// the given index.
        /// </summary>
        protected override ContextEditor SearchDockingPane(int wrapperSet, double colorInitialized)
        {
            ImageSite site = new ImageSite(this);
            ContextEditor editor = site.DetachSolution(wrapperSet);
            return editor;
        }

        /// <summary>
        /// Returns the selector for an item, or a default value when the selector array was never
        /// read or the index is past its end. A negative index is not caught.
        /// </summary>
        internal int UncheckDisk(int wrapperSet)
        {
            int result = FileStream.ProcessOutline(103845);
            if ((byte)(propStoreCount == null ? FileStream.ProcessOutline(103849) : wrapperSet < propStoreCount.Length ? 1 : 0) != 0)
            {
                result = propStoreCount[wrapperSet];
            }
            return result;
        }

        /// <summary>
        /// Returns an item's raw record from the activeUserData table, or null when the index fails
        /// either bound test.
        /// </summary>
        internal byte[] FindAssembly(int wrapperSet)
        {
            byte[] result = null;
            if ((byte)(wrapperSet < FileStream.ProcessOutline(103853) ? FileStream.ProcessOutline(103857) : wrapperSet < containerHandle.Count ? 1 : 0) != 0)
            {
                result = containerHandle[wrapperSet];
            }
            return result;
        }

        /// <summary>
        /// Returns a record from the fourth table, or null when that table is absent or the index
        /// is out of range. With the flag set, the index is first shifted by one of three amounts
        /// chosen by how many records the table holds.
        /// </summary>
        internal byte[] CleanRegistry(int wrapperSet, bool colorInitialized)
        {
            byte[] result = null;
            if (currentCategory != null)
            {
                if (colorInitialized)
                {
                    if (currentCategory.Count < FileStream.ProcessOutline(103861))
                    {
                        wrapperSet += FileStream.ProcessOutline(103865);
                    }
                    else
                    {
                        if (currentCategory.Count < FileStream.ProcessOutline(103869))
                        {
                            wrapperSet += FileStream.ProcessOutline(103873);
                        }
                        else
                        {
                            wrapperSet += FileStream.ProcessOutline(103877);
                        }
                    }
                }
                if ((byte)(wrapperSet < FileStream.ProcessOutline(103881) ? FileStream.ProcessOutline(103885) : wrapperSet < currentCategory.Count ? 1 : 0) != 0)
                {
                    result = currentCategory[wrapperSet];
                }
            }
            return result;
        }

        /// <summary>
        /// Selects a subroutine record. A passing entry index selects that entry's list, and an
        /// index past the end of rootName is replaced by a fixed index. A failing index falls back
        /// to managerID. The three-tier shift works as in CleanRegistry, and a null list or an
        /// out-of-range record gives null.
        /// </summary>
        public byte[] CleanPartition(int wrapperSet, int colorInitialized, bool childCaption)
        {
            byte[] result = null;
            if ((wrapperSet < FileStream.ProcessOutline(103889) ? 1 : 0) == FileStream.ProcessOutline(103893))
            {
                if ((wrapperSet < rootName.Count ? 1 : 0) == FileStream.ProcessOutline(103897))
                {
                    wrapperSet = FileStream.ProcessOutline(103901);
                }
                System.Collections.Generic.List<byte[]> subroutines =
                    rootName[wrapperSet];
                if (subroutines != null)
                {
                    if (childCaption)
                    {
                        if (subroutines.Count < FileStream.ProcessOutline(103905))
                        {
                            colorInitialized += FileStream.ProcessOutline(103909);
                        }
                        else
                        {
                            if (subroutines.Count < FileStream.ProcessOutline(103913))
                            {
                                colorInitialized += FileStream.ProcessOutline(103917);
                            }
                            else
                            {
                                colorInitialized += FileStream.ProcessOutline(103921);
                            }
                        }
                    }
                    if ((byte)(colorInitialized < FileStream.ProcessOutline(103925) ? FileStream.ProcessOutline(103929) : colorInitialized < subroutines.Count ? 1 : 0) != 0)
                    {
                        result = subroutines[colorInitialized];
                    }
                }
            }
            else
            {
                if (managerID != null)
                {
                    if (childCaption)
                    {
                        if (managerID.Count < FileStream.ProcessOutline(103933))
                        {
                            colorInitialized += FileStream.ProcessOutline(103937);
                        }
                        else
                        {
                            if (managerID.Count < FileStream.ProcessOutline(103941))
                            {
                                colorInitialized += FileStream.ProcessOutline(103945);
                            }
                            else
                            {
                                colorInitialized += FileStream.ProcessOutline(103949);
                            }
                        }
                    }
                    if ((byte)(colorInitialized < FileStream.ProcessOutline(103953) ? FileStream.ProcessOutline(103957) : colorInitialized < managerID.Count ? 1 : 0) != 0)
                    {
                        result = managerID[colorInitialized];
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Maps an item to its name through messageMap. Identifiers above the threshold index the
        /// third table after a base is subtracted and are decoded as UTF-8; lower identifiers come
        /// from a built-in name table.
        /// </summary>
        internal string IncreaseDrive(ushort wrapperSet)
        {
            string name = null;
            ushort sid = messageMap.colorInitialized[wrapperSet];
            if (sid > FileStream.ProcessOutline(103961))
            {
                sid = (ushort)(sid - FileStream.ProcessOutline(103965));
                if (sid < idInstance.Count)
                {
                    // A custom identifier past the end of the third table leaves the name null
                    // instead of throwing.
                    name = System.Text.Encoding.UTF8.GetString(idInstance[sid], FileStream.ProcessOutline(103969),
                                                          idInstance[sid].Length);
                }
            }
            else
            {
                name = CommandInvoker.containerHandle[sid];
            }
            return name;
        }

        /// <summary>
        /// Returns the item index for a code from the code map, or a default value for codes at or
        /// above the bound. A negative code is not caught and throws.
        /// </summary>
        internal override int NavigateDrive(int wrapperSet)
        {
            int result = FileStream.ProcessOutline(103973);
            if (wrapperSet < FileStream.ProcessOutline(103977))
            {
                result = valuesCount.currentCategory[wrapperSet];
            }
            return result;
        }

        /// <summary>
        /// Linear search over every item: each candidate's name is rebuilt through IncreaseDrive,
        /// so every call repeats the UTF-8 decoding. The == comparison is ordinal and returns the
        /// first matching index; with no match, a fixed value is returned.
        /// </summary>
        internal override int ViewOptions(string wrapperSet)
        {
            string name = "";
            for (int i = FileStream.ProcessOutline(103981); i < SelectTreeNode; i += FileStream.ProcessOutline(103985))
            {
                name = IncreaseDrive((ushort)i);
                if (name == wrapperSet)
                {
                    return i;
                }
            }
            return FileStream.ProcessOutline(103989);
        }

        internal int SearchQueue(int wrapperSet)
        {
            // Proceeds only when the item map exists and the code passes both range tests;
            // otherwise the fixed fallback is returned.
            if ((byte)(!(messageMap.colorInitialized != null && wrapperSet >= FileStream.ProcessOutline(103993)) ? FileStream.ProcessOutline(104005) :
                   (wrapperSet > FileStream.ProcessOutline(103997) ? 1 : 0) == FileStream.ProcessOutline(104001) ? 1 : 0) != 0)
            {
                // The code is turned into an identifier through a built-in table, then the map is
                // searched for the first item with that identifier.
                int sid = CommandInvoker.idInstance[wrapperSet];
                for (int i = FileStream.ProcessOutline(104009); i < SelectTreeNode; i += FileStream.ProcessOutline(104013))
                {
                    if (messageMap.colorInitialized[i] == sid)
                    {
                        return i;
                    }
                }
            }
            return FileStream.ProcessOutline(104017);
        }
    }
}
