/*
 * Supplies two font helpers: BookmarkScope, font metrics with a replaceable code-to-value map, and
 * TreeNodeLayout, which parses the offset table and table directory at the head of a
 * TrueType-style font stream. OpenTemplate reads the stream given to the constructor. When the
 * stream is a collection, it first jumps to the font chosen by SelectPciture. It records each
 * directory entry under its tag name, so FormatConfig can look tables up by name.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.TrueType;
using System;
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class BookmarkScope : PDFFontMetrics
    {
        private int[] codeMap;
        internal BookmarkScope(string fontName, double metric1, double metric2, double metric3, double metric4, double metric5, double metric6, double metric7, double metric8, double metric9, double[] bbox) : base(fontName, metric1, metric2, metric3, metric4, metric5, metric6, metric7, metric8, metric9, bbox)
        {
            // Starts as 256 zeros; ChangeForm may replace it with an array of any length.
            this.codeMap = new int[256];
        }
        internal int[] ChangeForm
        {
            get
            {
                return codeMap;
            }
            set
            {
                codeMap = value;
            }
        }
        /// <summary>
        /// Codes below zero or past the current map length give 0 instead of throwing.
        /// </summary>
        internal override int OpenDirectory(int code)
        {
            int result = 0;
            if (code >= 0)
            {
                if (code < this.codeMap.Length)
                {
                    result = this.codeMap[code];
                }
            }
            return result;
        }
    }

    internal class TreeNodeLayout : FunctionContext
    {
        private int fontIndex;

        internal TreeNodeLayout(Stream stream)
        {
            lineDisposed = stream;
        }

        internal int SelectPciture
        {
            get
            {
                return fontIndex;
            }
            set
            {
                fontIndex = value;
            }
        }

        protected override void OpenTemplate()
        {
            bool success = true;
            if (lineDisposed != null)
            {
                variableDisposed = new BinaryReader(lineDisposed);

                uint trueTag = 1953658213u;
                uint openTypeTag = 1330926671u;
                uint collectionTag = 1953784678u;
                uint version = ShowTextFile(variableDisposed);
                // Collection case: the version value is followed by the font count and one
                // absolute offset per font. The reader seeks to the offset of font SelectPciture
                // and rereads the version there, so SelectPciture must be set before OpenTemplate
                // runs and lie between 0 and count - 1.
                if (version == collectionTag)
                {
                    uint collectionVersion = ShowTextFile(variableDisposed);
                    uint fontCount = ShowTextFile(variableDisposed);
                    if (fontIndex < 0 || fontIndex >= (long)((ulong)fontCount))
                    {
                        throw new ArgumentOutOfRangeException(BookmarkSet.UnregisterPartition(75215), BookmarkSet.UnregisterPartition(75234));
                    }
                    uint[] offsets = new uint[fontCount];
                    for (int i = 0; i < (long)((ulong)fontCount); i++)
                    {
                        offsets[i] = ShowTextFile(variableDisposed);
                    }
                    variableDisposed.BaseStream.Seek((long)offsets[fontIndex], SeekOrigin.Begin);
                    version = ShowTextFile(variableDisposed);
                }
                namesAvailable = new OffsetTable();
                // The version is 16.16 fixed point: 65536 becomes 1.0, which is accepted alongside
                // the two tag values.
                namesAvailable.SfntVersion = (float)version / 65536f;
                if (namesAvailable.SfntVersion == 1d || version == trueTag || version == openTypeTag)
                {
                    namesAvailable.NumTables = CleanPage(variableDisposed);
                    namesAvailable.SearchRange = CleanPage(variableDisposed);
                    namesAvailable.EntryRange = CleanPage(variableDisposed);
                    namesAvailable.RangeShift = CleanPage(variableDisposed);
                    idAvailable = new Dictionary<string, DirectoryEntry>();
                    for (int k = 0; k < namesAvailable.NumTables; k++)
                    {
                        DirectoryEntry entry = new DirectoryEntry();
                        entry.Tag = ShowTextFile(variableDisposed);
                        entry.CheckSum = ShowTextFile(variableDisposed);
                        entry.Offset = ShowTextFile(variableDisposed);
                        entry.Length = ShowTextFile(variableDisposed);
                        // Each entry's tag, checksum, offset and length are read in that order and
                        // stored under its TagName.
                        SaveClient[entry.TagName] = entry;
                    }
                }
                else
                {
                    success = false;
                }
            }
            // An unrecognised version skips ClearQueue and leaves the reader in place; with no
            // stream at all, success stays true and ClearQueue still runs.
            if (success)
            {
                ClearQueue();
                variableDisposed = null;
            }
        }

        protected override DirectoryEntry FormatConfig(string tableName)
        {
            // Returns null when the directory holds no table of that name.
            DirectoryEntry entry = null;
            if (SaveClient.ContainsKey(tableName))
            {
                entry = SaveClient[tableName];
            }
            return entry;
        }
    }
}
