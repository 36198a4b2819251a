/*
 * Assembles a new binary output from the tables of a ReferenceContext, optionally keeping only
 * some of the records in its data table. The constructor records every table key and the keys that
 * pass a filter, reads a format value and a record count from the source, and keeps the caller's
 * dictionary of record ids as lastHandler. UncheckTextFile drives the work. When subsetting is on,
 * BatchBuildToolbar first extends lastHandler with every id that kept records refer to, then
 * copies only those records into a new block with a matching offset table, and BuildDevice builds
 * a bit mask. IncreaseForm then writes the header before SaveComponent and NavigateAssembly add
 * the rest.
 */
using System;

using System.Collections.Generic;

using System.IO;

namespace GARSALIX.Applications.PDFXplorer {
    /// <summary>
    /// A holder of four ints and four doubles with no behavior, hidden from editor completion by
    /// EditorBrowsableState.Never.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class RegistryStack {
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public int   keywordsID;
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public int   windowAvailable;
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public int   firstCategory;
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public int   lastHandler;
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public double previousLock;
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public double uriSet;
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public double urlCollection;
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public double urlLength;
    }

    internal partial class ResourceEventArgs {
        private ReferenceContext keywordsID;

        private int[] windowAvailable;

        private int[] firstCategory;

        /// <summary>
        /// This is the caller's dictionary itself, not a copy, so ids added while following
        /// references are visible to the caller too.
        /// </summary>
        private Dictionary<int,int[]> lastHandler;

        /// <summary>
        /// IncreaseForm indexes this table by the table count, so it must be longer than any count
        /// written.
        /// </summary>
        private int[] previousLock;

        /// <summary>
        /// Each of these constants is a distinct power of two.
        /// </summary>
        private const int uriSet          = 1;

        private const int urlCollection   = 8;

        private const int urlLength       = 32;

        private const int firstPropStore  = 64;

        private const int linePosition    = 128;

        /// <summary>
        /// managerCache picks between the two offset encodings in BatchBuildToolbar, and
        /// activeWrapper is the record count that sizes the offset table and the mask.
        /// </summary>
        private int managerCache;

        private int activeWrapper;

        private byte[] nextUrl;

        private byte[] activePropStore;

        private bool rootVariable;

        private BitmapEventArgs versionMap;

        internal ResourceEventArgs(ReferenceContext font, Dictionary<int,int[]> glyphs) {
            int[] keptTags = new int[QueueHelper.SearchFile(1660547)];
            QueueHelper.BuildFile(keptTags, 1660551);
            // firstCategory first holds a built-in list to test against; below it is replaced by
            // the source's own keys that pass that test.
            firstCategory = keptTags;
            int[] log2Table = new int[QueueHelper.SearchFile(1660592)];
            QueueHelper.BuildFile(log2Table, 1660596);
            previousLock = log2Table;
            List<int> allTags = new List<int>();
            List<int> selectedTags = new List<int>();
            foreach (KeyValuePair<int,ViewFactory> table in font.NavigateAssembly) {
                allTags.Add(table.Key);
                // A key is selected according to whether Array.IndexOf finds it in the built-in
                // list, compared against a constant.
                if ((Array.IndexOf(firstCategory, table.Key) < QueueHelper.SearchFile(1660730) ? 1 : 0) == QueueHelper.SearchFile(1660734)) {
                    selectedTags.Add(table.Key);
                }
            }
            this.windowAvailable = allTags.ToArray();
            firstCategory = selectedTags.ToArray();
            this.keywordsID = font;
            managerCache = font.SearchLine.RemoveMenu;
            // The as cast yields null if that table has another type, and reading OrderImage would
            // then throw NullReferenceException.
            NetworkConverter profile = this.keywordsID.NavigateAssembly[QueueHelper.SearchFile(1660738)] as NetworkConverter;
            activeWrapper = profile.OrderImage;
            if (glyphs.ContainsKey(QueueHelper.SearchFile(1660742))) {
                glyphs.Remove(QueueHelper.SearchFile(1660746));
            }
            lastHandler = glyphs;
            rootVariable = QueueHelper.SearchFile(1660750) != 0;
        }

        internal bool CheckBookmark {
            get { return rootVariable;  }
            set { rootVariable = value; }
        }

        internal BitmapEventArgs ResolvePane {
            get { return versionMap; }
        }

        /// <summary>
        /// Writes two bytes: value shifted right, then its low byte. Bits above those two bytes are
        /// dropped by the casts.
        /// </summary>
        private void OpenOutline(Stream output,Int32 value) {
            output.WriteByte(( byte) (value >> QueueHelper.SearchFile(1660043)));
            output.WriteByte(( byte)  value       );
        }

        /// <summary>
        /// Writes four bytes built from right shifts of value, ending with its low byte.
        /// </summary>
        private void JoinStub(Stream output,Int32 value) {
            output.WriteByte(( byte) (value >> QueueHelper.SearchFile(1660047)));
            output.WriteByte(( byte) (value >> QueueHelper.SearchFile(1660051)));
            output.WriteByte(( byte) (value >> QueueHelper.SearchFile(1660055)));
            output.WriteByte(( byte)  value       );
        }

        private void FormatTextFile(Stream output,String text) {
            byte[] bytes = StreamInfo.SortEmulator.ResolvePane(text);
            output.Write(bytes, QueueHelper.SearchFile(1660059), bytes.Length);
        }

        /// <summary>
        /// Adds masked bytes into four running sums, stepping through data one word at a time, then
        /// merges the sums with left shifts into one int.
        /// </summary>
        private int DisableOutline(byte[] data) {
            int   words       = data.Length / QueueHelper.SearchFile(1660063);
            int
                byte3     = QueueHelper.SearchFile(1660067),
                byte2     = QueueHelper.SearchFile(1660071),
                byte1     = QueueHelper.SearchFile(1660075),
                byte0     = QueueHelper.SearchFile(1660079),
                position  = QueueHelper.SearchFile(1660083);

            for (int i = QueueHelper.SearchFile(1660087); i < words; i += QueueHelper.SearchFile(1660123)) {
                byte0 += data[position] & QueueHelper.SearchFile(1660095);
                position += QueueHelper.SearchFile(1660091);
                byte1 += data[position] & QueueHelper.SearchFile(1660103);
                position += QueueHelper.SearchFile(1660099);
                byte2 += data[position] & QueueHelper.SearchFile(1660111);
                position += QueueHelper.SearchFile(1660107);
                byte3 += data[position] & QueueHelper.SearchFile(1660119);
                position += QueueHelper.SearchFile(1660115);
            }

            return byte3 + (byte2 << QueueHelper.SearchFile(1660127)) + (byte1 << QueueHelper.SearchFile(1660131)) + (byte0 << QueueHelper.SearchFile(1660135));
        }

        /// <summary>
        /// Repeats passes over lastHandler until a pass adds no ids. Ids added during a pass are
        /// only scanned in the next pass, so a chain of references one record deep per pass is
        /// followed to the end.
        /// </summary>
        private void SortEmulator(UInt32[] offsets) {
            StoreCollection glyphData = this.keywordsID.ReplaceFunction(QueueHelper.SearchFile(1660139)) as StoreCollection;
            int scanned;
            do {
                scanned = lastHandler.Count;
                int[] glyphIds = new int[lastHandler.Count];
                // Keys are copied out first because PublishReference adds to lastHandler, and
                // changing a Dictionary while enumerating its keys throws
                // InvalidOperationException.
                lastHandler.Keys.CopyTo(glyphIds, QueueHelper.SearchFile(1660143));

                for (int i = QueueHelper.SearchFile(1660147); i < glyphIds.Length; i += QueueHelper.SearchFile(1660151)) {
                    PublishReference(glyphIds[i], glyphData.LoadQueue, offsets);
                }
            } while (scanned != lastHandler.Count);
        }

        /// <summary>
        /// Reads the record for one id and adds every id it refers to. It returns early for ids
        /// rejected by the first test, for empty records whose start equals the next offset, and
        /// for records whose leading signed count fails the sign test.
        /// </summary>
        private void PublishReference(int glyph, byte[] data, UInt32[] offsets) {
            if ((byte)(glyph == QueueHelper.SearchFile(1660155) ? QueueHelper.SearchFile(1660163) : ((glyph < offsets.Length ? 1 : 0) == QueueHelper.SearchFile(1660159) ? 1 : 0)) != 0) {
                return;
            }
            uint start = offsets[glyph];
            if (start == offsets[glyph + QueueHelper.SearchFile(1660167)]) {
                return;
            }
            uint position = start;
            // Two bytes are combined, the first shifted left, and the result is cast to short so
            // that it can be negative.
            int contours = (short)((data[(int)position] << QueueHelper.SearchFile(1660171)) + data[(int)position + QueueHelper.SearchFile(1660175)]);
            if ((contours < QueueHelper.SearchFile(1660179) ? 1 : 0) == QueueHelper.SearchFile(1660183)) {
                return;
            }
            position = position + (uint)QueueHelper.SearchFile(1660187) + (uint)QueueHelper.SearchFile(1660191);
            for (;;) {
                // Each iteration reads a flags word and then a referenced id.
                int flags = (ushort)((data[(int)position] << QueueHelper.SearchFile(1660195)) + data[(int)position + QueueHelper.SearchFile(1660199)]);
                position += (uint)QueueHelper.SearchFile(1660203);
                int component = (ushort)((data[(int)position] << QueueHelper.SearchFile(1660207)) + data[(int)position + QueueHelper.SearchFile(1660211)]);
                position += (uint)QueueHelper.SearchFile(1660215);
                // New ids get a fresh entry with one slot set; ids already present keep their
                // existing entries.
                if ((lastHandler.ContainsKey(component) ? 1 : 0) == QueueHelper.SearchFile(1660219)) {
                    int[] entry = new int[QueueHelper.SearchFile(1660223)];
                    entry[QueueHelper.SearchFile(1660227)] = QueueHelper.SearchFile(1660231);
                    lastHandler.Add(component, entry);
                }
                // The walk ends when the flags test matches. Otherwise the size of the remaining
                // fields is worked out from flag bits: one of two base sizes, then at most one of
                // two extras (the first checked wins), then a third extra added independently.
                if ((flags & QueueHelper.SearchFile(1660235)) == QueueHelper.SearchFile(1660239)) {
                    break;
                }
                uint skip;
                if ((uint)(flags & QueueHelper.SearchFile(1660243)) > (uint)QueueHelper.SearchFile(1660247)) {
                    skip = (uint)QueueHelper.SearchFile(1660251);
                } else {
                    skip = (uint)QueueHelper.SearchFile(1660255);
                }
                if ((uint)(flags & QueueHelper.SearchFile(1660259)) > (uint)QueueHelper.SearchFile(1660263)) {
                    skip += (uint)QueueHelper.SearchFile(1660267);
                } else if ((uint)(flags & QueueHelper.SearchFile(1660271)) > (uint)QueueHelper.SearchFile(1660275)) {
                    skip += (uint)QueueHelper.SearchFile(1660279);
                }
                if ((uint)(flags & QueueHelper.SearchFile(1660283)) > (uint)QueueHelper.SearchFile(1660287)) {
                    skip += (uint)QueueHelper.SearchFile(1660291);
                }
                position += skip;
            }
        }

        private void BatchBuildToolbar() {
            int[] newOffsets = new int[activeWrapper + QueueHelper.SearchFile(1660295)];
            Menu offsetTable = keywordsID.ReplaceFunction(QueueHelper.SearchFile(1660299)) as Menu;
            uint[] offsets = offsetTable.BuildProcess;
            SortEmulator(offsets);

            int[] glyphIds = new int[lastHandler.Count];
            lastHandler.Keys.CopyTo(glyphIds, QueueHelper.SearchFile(1660303));
            // Sorting lets the copy loop walk glyphIds with a single index that advances in step
            // with the ascending slot number.
            System.Array.Sort(glyphIds);
            BuildDevice(glyphIds);
            StoreCollection glyphTable = keywordsID.ReplaceFunction(QueueHelper.SearchFile(1660307)) as StoreCollection;
            byte[] glyphData = glyphTable.LoadQueue;
            MemoryStream glyphStream = new MemoryStream();
            uint currentOffset = (uint)QueueHelper.SearchFile(1660311);
            int listIndex = QueueHelper.SearchFile(1660315);
            // Each slot gets the current offset before any copying, so a record that is not kept,
            // or is too short to copy, shares its offset with the next slot and takes no bytes.
            // Example: keeping ids 0 and 2 with lengths 10 and 6 gives 0, 10, 10, 16.
            for (int glyph = QueueHelper.SearchFile(1660319); glyph < newOffsets.Length; glyph += QueueHelper.SearchFile(1660339)) {
                newOffsets[glyph] = (int)currentOffset;
                if ((byte)(listIndex >= glyphIds.Length ? QueueHelper.SearchFile(1660323) : (glyphIds[listIndex] == glyph ? 1 : 0)) != 0) {

                    listIndex += QueueHelper.SearchFile(1660327);
                    uint start = offsets[glyph];
                    uint length = offsets[glyph + QueueHelper.SearchFile(1660331)] - start;
                    if (length > (uint)QueueHelper.SearchFile(1660335)) {
                        glyphStream.Write(glyphData, (Int32)start, (Int32)length);
                        currentOffset += length;
                    }
                }
            }
            activePropStore = glyphStream.ToArray();
            glyphStream = null;
            MemoryStream offsetStream = new MemoryStream();

            for (int glyph = QueueHelper.SearchFile(1660343); glyph < newOffsets.Length; glyph += QueueHelper.SearchFile(1660355)) {
                // Depending on managerCache, each offset is written either divided by a constant
                // as two bytes, or unchanged as four bytes.
                if (managerCache == QueueHelper.SearchFile(1660347)) OpenOutline(offsetStream, newOffsets[glyph] / QueueHelper.SearchFile(1660351));
                else JoinStub(offsetStream, newOffsets[glyph]);
            }
            nextUrl = offsetStream.ToArray();
            offsetStream = null;
        }

        private void BuildDevice(Int32[] glyphIds) {
            // The mask length comes from activeWrapper. In the loop, bits is capped by what
            // remains, so the last byte can hold a partial pattern, shifted by the masked
            // difference.
            int   size  = (activeWrapper + QueueHelper.SearchFile(1660359)) / QueueHelper.SearchFile(1660363);
            byte[] mask = new byte[size];
            int remaining  = activeWrapper,
                     bits = QueueHelper.SearchFile(1660367),
                     pattern  = QueueHelper.SearchFile(1660371);

            for (int i = QueueHelper.SearchFile(1660375); i < mask.Length; i += QueueHelper.SearchFile(1660395)) {
                bits = Math.Min(QueueHelper.SearchFile(1660379), remaining);
                mask[i] = ( byte) (pattern << (QueueHelper.SearchFile(1660383) - bits & QueueHelper.SearchFile(1660387)));
                remaining -= QueueHelper.SearchFile(1660391);
            }

            versionMap = new BitmapEventArgs();

            versionMap.Write(mask, QueueHelper.SearchFile(1660399), mask.Length);
        }

        private void IncreaseForm(Stream output) {
            if (this.keywordsID.NavigateAssembly.ContainsKey(QueueHelper.SearchFile(1660403))) {
                JoinStub(output, QueueHelper.SearchFile(1660407));
            } else {
                JoinStub(output, QueueHelper.SearchFile(1660411));
            }

            // number of tables, followed by the binary search fields derived from it
            int tableCount = rootVariable ? firstCategory.Length : windowAvailable.Length;
            OpenOutline(output, tableCount);

            // The selector is looked up in previousLock by table count rather than computed, so
            // tableCount must be a valid index.
            int selector = previousLock[tableCount];
            OpenOutline(output, (QueueHelper.SearchFile(1660415) << (selector & QueueHelper.SearchFile(1660419))) * QueueHelper.SearchFile(1660423));
            OpenOutline(output, selector);

            OpenOutline(output, (tableCount - (QueueHelper.SearchFile(1660427) << (selector & QueueHelper.SearchFile(1660431)))) * QueueHelper.SearchFile(1660435));
        }

        internal BitmapEventArgs UncheckTextFile() {
            BitmapEventArgs result = new BitmapEventArgs();
            // If this key is present, rootVariable is forced to a constant, overriding anything
            // set through CheckBookmark.
            if (keywordsID.NavigateAssembly.ContainsKey(QueueHelper.SearchFile(1660539))) {
                rootVariable = QueueHelper.SearchFile(1660543) != 0;
            }
            if (rootVariable) {
                BatchBuildToolbar();
            }
            // The header is written first so that it starts the output. IncreaseForm reads
            // rootVariable to choose the table count, so it must follow the override above.
            IncreaseForm(result);
            SaveComponent(result);
            NavigateAssembly(result);
            return result;
        }
    }
}
