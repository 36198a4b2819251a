/*
 * Reads a font's table directory from a stream into a map from key to entry, and keeps an ordered
 * list of keys. LoadOutline reads from the stream's current position. If the first value equals a
 * particular lookup value, it reads two counts, checks the font index against the second, reads
 * that many offsets and jumps to the one at the font index before reading a new first value. It
 * then reads the header fields and one four-value record per table, fills the map and order list,
 * calls AttachView when every read succeeded, and copies each entry's second value into matching
 * NavigateAssembly items. ToggleBitmap and IncreaseXmlFile serve later lookups from the same map,
 * so LoadOutline must run before them.
 */
using GARSALIX.Components.PDF4NET;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Loads the table directory from a font stream
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class TemplateInfo : ProjectLoader
    {
        /// <summary>
        /// Index of the font to read; it is used only when the stream holds a list of offsets, and
        /// LoadOutline throws if the index falls outside the accepted range.
        /// </summary>
        private int urlLength;
        /// <summary>
        /// Directory entries keyed by the first value of each record; filled by LoadOutline and
        /// read by ToggleBitmap and IncreaseXmlFile.
        /// </summary>
        private Dictionary<int, ResourceTree> firstPropStore;

        /// <summary>
        /// Uses a lookup value as the font index and ProjectLoader.lastHandler as the order list.
        /// </summary>
        internal TemplateInfo(Stream keywordsID) : this(keywordsID, QueueHelper.SearchFile(1664427), ProjectLoader.lastHandler)
        {

        }

        /// <summary>
        /// Creates a new instance of the class
        /// </summary>
        /// <param name="keywordsID">The stream</param>
        /// <param name="windowAvailable">The index of the font in the stream</param>
        internal TemplateInfo(Stream keywordsID, int windowAvailable)
            : this(keywordsID, windowAvailable, ProjectLoader.lastHandler)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="TemplateInfo"/> class
        /// </summary>
        /// <param name="keywordsID">The stream</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TemplateInfo(Stream keywordsID, int windowAvailable, params int[] firstCategory) : base(firstCategory)
        {
            // The stream is only stored here; LoadOutline starts reading from wherever its
            // position is when called, without seeking first.
            this.uriSet = keywordsID;
            this.urlLength = windowAvailable;
            this.firstPropStore = new Dictionary<int, ResourceTree>();
        }

        /// <summary>
        /// Loads the table directory
        /// </summary>
        /// <param name="keywordsID">Target to load</param>
        internal override void LoadOutline(ConfigSite keywordsID)
        {
            bool windowAvailable = (QueueHelper.SearchFile(1664279) != 0);
            // The first value decides the layout: on a match, the directory is preceded by a list
            // of offsets, and a font index is needed to choose one.
            uint firstCategory = ViewFactory.UnregisterAction(this.uriSet, ref windowAvailable);
            if (firstCategory == QueueHelper.SearchFile(1664283))
            {
                uint numberTables = ViewFactory.UnregisterAction(this.uriSet, ref windowAvailable);
                uint nbrReferences = ViewFactory.UnregisterAction(this.uriSet, ref windowAvailable);
                // Rejects the font index when it fails the lower-bound test or the comparison with
                // nbrReferences, before it is used to index objectReferences at 991.
                if (((this.urlLength < QueueHelper.SearchFile(1664287)) ? QueueHelper.SearchFile(1664295) :
                    ((((this.urlLength < nbrReferences) ? 1 : 0) == QueueHelper.SearchFile(1664291)) ? 1 : 0)) != 0)
                {
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(494394), LineManager.ExtractControl(494413));
                }

                uint[] objectReferences = new uint[nbrReferences];
                for (int index = QueueHelper.SearchFile(1664299); index < nbrReferences; index += QueueHelper.SearchFile(1664303))
                {
                    objectReferences[index] = ViewFactory.UnregisterAction(this.uriSet, ref windowAvailable);
                }

                // Jumps to the selected font; the value read at 993 replaces the first value, so
                // the layout test below sees that font's own header.
                long tablePos = this.uriSet.Seek(objectReferences[this.urlLength], SeekOrigin.Begin);

                firstCategory = ViewFactory.UnregisterAction(this.uriSet, ref windowAvailable);
            }
            uint twoNumberTables = firstCategory / (uint)QueueHelper.SearchFile(1664311);
            // The value is tested three ways against lookup values. When none applies, no entries
            // are read and the flag is set at 1050 from a lookup value, so whether AttachView runs
            // then depends on that value.
            if ((((twoNumberTables == QueueHelper.SearchFile(1664315)) || (firstCategory == QueueHelper.SearchFile(1664319)))
                ? QueueHelper.SearchFile(1664327) : ((firstCategory == QueueHelper.SearchFile(1664323)) ? 1 : 0)) != 0)
            {
                // The four header fields are read in order even though only numberRepeats is used
                // below; skipping any of them would misalign the entries that follow.
                ushort numberRepeats = ViewFactory.AllocateOptions(this.uriSet, ref windowAvailable);
                ushort majorVersion = ViewFactory.AllocateOptions(this.uriSet, ref windowAvailable);
                ushort minorVersion = ViewFactory.AllocateOptions(this.uriSet, ref windowAvailable);
                ushort maxTotalDomainTableOffsets = ViewFactory.AllocateOptions(this.uriSet, ref windowAvailable);
                int previousId = QueueHelper.SearchFile(1664331);
                bool firstPass = (QueueHelper.SearchFile(1664335) != 0);

                // A caller-supplied order list is kept as it stands. Only when none exists is one
                // sized to numberRepeats, with three slots preset and the write position and
                // first-pass flag switched.
                if (this.previousLock == null)
                {
                    this.previousLock = new int[numberRepeats];

                    // Set the default order
                    this.previousLock[QueueHelper.SearchFile(1664339)] = QueueHelper.SearchFile(1664343);
                    this.previousLock[QueueHelper.SearchFile(1664347)] = QueueHelper.SearchFile(1664351);
                    this.previousLock[QueueHelper.SearchFile(1664355)] = QueueHelper.SearchFile(1664359);

                    previousId = QueueHelper.SearchFile(1664363);
                    firstPass = (QueueHelper.SearchFile(1664367) != 0);
                }

                for (int index = QueueHelper.SearchFile(1664371); index < numberRepeats;
                    index += QueueHelper.SearchFile(1664415))
                {
                    ResourceTree table = new ResourceTree();
                    // Each entry is four values in a row: the first is the key, the third is the
                    // stream position ToggleBitmap seeks to, and the fourth is the value it
                    // returns.
                    table.keywordsID = (int)ViewFactory.UnregisterAction(this.uriSet, ref windowAvailable);
                    table.windowAvailable = ViewFactory.UnregisterAction(this.uriSet, ref windowAvailable);
                    table.firstCategory = ViewFactory.UnregisterAction(this.uriSet, ref windowAvailable);
                    table.lastHandler = ViewFactory.UnregisterAction(this.uriSet, ref windowAvailable);

                    // The indexer replaces an earlier entry with the same key instead of throwing
                    // as Add would.
                    this.firstPropStore[table.keywordsID] = table;

                    int addToOrder = QueueHelper.SearchFile(1664407);
                    // An entry can reach the order list only when the write position exceeds a
                    // bound and its key is none of the three excluded keys; in every other case
                    // the value set at 1030 decides.
                    if ((previousId > QueueHelper.SearchFile(1664375)) && (table.keywordsID != QueueHelper.SearchFile(1664379)) &&
                        (table.keywordsID != QueueHelper.SearchFile(1664383)) && (table.keywordsID != QueueHelper.SearchFile(1664387)))
                    {
                        if ((firstPass) || (table.keywordsID != QueueHelper.SearchFile(1664391)))
                        {
                            // On the first pass a lookup value decides; otherwise the result
                            // depends only on whether the key equals one particular key.
                            addToOrder = firstPass ? QueueHelper.SearchFile(1664403) : ((((table.keywordsID == QueueHelper.SearchFile(1664395))
                                ? 1 : 0) == QueueHelper.SearchFile(1664399)) ? 1 : 0);
                        }
                    }

                    if (addToOrder != 0)
                    {
                        // Each accepted key takes the next slot, so the order list keeps the
                        // accepted entries in stream order.
                        this.previousLock[previousId] = table.keywordsID;
                        previousId += QueueHelper.SearchFile(1664411);
                    }
                }
            }
            else
            {
                windowAvailable = QueueHelper.SearchFile(1664419) != 0;
            }

            // AttachView runs only when the flag survived every read; the copy loop below still
            // runs either way, over whatever entries were stored.
            if (windowAvailable) { this.AttachView(keywordsID); }

            foreach (KeyValuePair<int, ResourceTree> entry in this.firstPropStore)
            {
                if (this.urlCollection.NavigateAssembly.ContainsKey(entry.Key))
                {
                    // Only keys already present in NavigateAssembly get the entry's second value
                    // as their TogglePane; all other keys are skipped.
                    this.urlCollection.NavigateAssembly[entry.Key].TogglePane = entry.Value.windowAvailable;
                }
            }
        }

        /// <summary>
        /// Moves the stream to the table with the given key
        /// </summary>
        /// <param name="keywordsID">Key used to identify the item to retrieve</param>
        /// <returns>The last value stored for the table</returns>
        protected override uint ToggleBitmap(int keywordsID)
        {
            // The indexer throws KeyNotFoundException for an unknown key, so check IncreaseXmlFile
            // before calling this.
            ResourceTree table = this.firstPropStore[keywordsID];

            // Moves the shared stream to the entry's stored position; the returned value is the
            // entry's fourth field.
            long offset = this.uriSet.Seek(table.firstCategory, SeekOrigin.Begin);

            return table.lastHandler;
        }

        /// <summary>
        /// Checks whether a table with the given key exists.
        /// </summary>
        /// <param name="keywordsID">Key used to identify the item to retrieve</param>
        /// <returns>True if the table exists, else false</returns>
        protected override bool IncreaseXmlFile(int keywordsID)
        {
            return this.firstPropStore.ContainsKey(keywordsID);
        }

        /// <summary>
        /// Holds a table directory entry.
        /// </summary>
        private class ResourceTree
        {
            /// <summary>
            /// The four fields hold one directory record in read order, and keywordsID is also its
            /// map key.
            /// </summary>
            internal int keywordsID;
            internal uint windowAvailable;
            internal uint firstCategory;
            internal uint lastHandler;

            public ResourceTree()
            {
            }

            internal string ToggleDialog
            {
                get
                {
                    // Each of the four chars is a shifted and masked slice of keywordsID, placed
                    // into the pattern returned by LineManager.
                    string xmpTag = LineManager.ExtractControl(678600);

                    return string.Format(xmpTag,
                        (char)((keywordsID >> QueueHelper.SearchFile(2676879)) & QueueHelper.SearchFile(2676883)),
                        (char)((keywordsID >> QueueHelper.SearchFile(2676891)) & QueueHelper.SearchFile(2676895)),
                        (char)((keywordsID >> QueueHelper.SearchFile(2676903)) & QueueHelper.SearchFile(2676907)),
                        (char)(keywordsID & QueueHelper.SearchFile(2676915)));
                }
            }

            public override string ToString()
            {
                // Invariant culture keeps the numbers formatted the same whatever the current
                // culture is.
                CultureInfo culture = System.Globalization.CultureInfo.InvariantCulture;
                string xmpTag = LineManager.ExtractControl(678625);
                return string.Format(culture, xmpTag, ToggleDialog, keywordsID,
                    firstCategory, lastHandler);
            }
        }
    }
}
