/*
 * Reads the GSUB and GPOS tables, which share one layout: a header of two version numbers and
 * three 16-bit offsets, each counted from the table's first byte. Read records that start
 * position, parses the header, then seeks to each offset to load the script list, the feature list
 * and the lookup list. For GSUB, each enabled shaping option fills one of eight lookup-index lists
 * between loading the feature list and loading the lookup list. Six glyph methods run a list's
 * lookups on a single glyph, and two run them on glyph arrays. In every case each lookup's output
 * becomes the next lookup's input.
 */
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    #region [ OtfGsubTable ]
    /// <summary>
    /// OpenType font gsub table class.
    /// </summary>
    /// <description>
    /// "gsub" (Glyph Substitution) table.
    /// </description>
    internal class OtfGsubTable : GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf.OtfTable
    {
        #region [ Fields ]
        /// <summary>
        /// The major verion.
        /// </summary>
        private ushort majorVersion;

        /// <summary>
        /// The minor version.
        /// </summary>
        private ushort minorVersion;

        /// <summary>
        /// The offset to the script table, from the beginning of the GSUB table.
        /// </summary>
        private ushort scriptListOffset;

        /// <summary>
        /// The offset to the feature list table, from the beginning of the GSUB table.
        /// </summary>
        private ushort featureListOffset;

        /// <summary>
        /// The offset to the lookup list, from the beginning of teh GSUB table.
        /// </summary>
        private ushort lookupListOffset;

        /// <summary>
        /// The script table object.
        /// </summary>
        private DatabaseTree scriptList;

        /// <summary>
        /// The feature list table object.
        /// </summary>
        private ToolbarManager featureList;

        /// <summary>
        /// The lookup list table object.
        /// </summary>
        private ActivityStack lookupList;

        /// <summary>
        /// Each list holds the lookup indices for one shaping option, sorted ascending. Read fills
        /// a list only when its option is on, so a disabled option leaves the list empty, and the
        /// matching glyph method then returns its input unchanged.
        /// </summary>
        private List<int> firstFeatureLookups;
        private List<int> secondFeatureLookups;
        private List<int> thirdFeatureLookups;
        private List<int> fourthFeatureLookups;
        private List<int> fifthFeatureLookups;
        private List<int> sixthFeatureLookups;
        private List<int> seventhFeatureLookups;
        private List<int> eighthFeatureLookups;
        #endregion

        #region [ Constructors ]
        /// <summary>
        /// The eight lists are created here, so they are never null, even when Read skips filling
        /// some of them.
        /// </summary>
        internal OtfGsubTable()
        {
            this.tag = Graphics.Fonts.Otf.OtfTableTag.Gsub;
            this.firstFeatureLookups = new List<int>();
            this.secondFeatureLookups = new List<int>();
            this.thirdFeatureLookups = new List<int>();
            this.fourthFeatureLookups = new List<int>();
            this.fifthFeatureLookups = new List<int>();
            this.sixthFeatureLookups = new List<int>();
            this.seventhFeatureLookups = new List<int>();
            this.eighthFeatureLookups = new List<int>();
        }
        #endregion

        #region [ Properties ]

        internal ushort ViewCommand
        {
            get { return this.majorVersion; }
            set { this.majorVersion = value; }
        }

        internal ushort NavigateQueue
        {
            get { return this.minorVersion; }
            set { this.minorVersion = value; }
        }

        /// <summary>
        /// The value is added to the table's start position to find the script list; for example, a
        /// start of 1000 and an offset of 10 seek to 1010. The same holds for the other two
        /// offsets.
        /// </summary>
        internal ushort UpdateActivator
        {
            get { return this.scriptListOffset; }
            set { this.scriptListOffset = value; }
        }

        internal ushort UnregisterDrive
        {
            get { return this.featureListOffset; }
            set { this.featureListOffset = value; }
        }

        internal ushort CloseConfig
        {
            get { return this.lookupListOffset; }
            set { this.lookupListOffset = value; }
        }

        internal DatabaseTree TestAssembly
        {
            get { return this.scriptList; }
            set { this.scriptList = value; }
        }

        internal ToolbarManager FindPath
        {
            get { return this.featureList; }
            set { this.featureList = value; }
        }

        internal ActivityStack CheckConnection
        {
            get { return this.lookupList; }
            set { this.lookupList = value; }
        }
        #endregion

        #region [ Methods ]
        /// <summary>
        /// Sets the GSUB table object from the stream.
        /// </summary>
        /// <param name="stream">The true type font stream object.</param>
        /// <param name="length">The seek byte counts.</param>
        /// <param name="options">The enabled feature options.</param>
        /// <returns>The GSUB table object from the stream.</returns>
        internal static OtfGsubTable Read(System.IO.Stream stream, uint length, FontShapingOptions options)
        {
            // The start must be taken before any header field is read, because every offset in the
            // header is relative to this position, not to the current one.
            long start = stream.Position;
            OtfGsubTable table = new OtfGsubTable();
            // When length is zero, the bounds check is skipped and IsValid keeps its current
            // value.
            if (length > 0)
            {
                table.IsValid = ((start + length) <= stream.Length);
            }

            // The header fields are read in the order they sit in the table, and each call shares
            // the table's validity flag by reference.
            table.majorVersion = QuoteComponent(stream, ref table.isValid);
            table.minorVersion = QuoteComponent(stream, ref table.isValid);
            table.scriptListOffset = QuoteComponent(stream, ref table.isValid);
            table.featureListOffset = QuoteComponent(stream, ref table.isValid);
            table.lookupListOffset = QuoteComponent(stream, ref table.isValid);
            // The seeks are absolute, from the stream's beginning, so the order in which the three
            // sub-tables are visited does not depend on where the previous read stopped.
            long position = stream.Seek(start + table.scriptListOffset, System.IO.SeekOrigin.Begin);
            table.scriptList = DatabaseTree.Read(stream, 0);
            position = stream.Seek(start + table.featureListOffset, System.IO.SeekOrigin.Begin);
            // The options go to the feature-list reader as well as controlling which lookup lists
            // are built below.
            table.featureList = ToolbarManager.Read(stream, 0, options);
            // These calls must come after the feature list is loaded, because ReplaceResource
            // walks featureList; each enabled option maps to one feature type and one list.
            if (options.ResolveContext)
            {
                table.ReplaceResource(table.firstFeatureLookups, StoreConverter.valuesList);
            }

            if (options.ChangeMemory)
            {
                table.ReplaceResource(table.secondFeatureLookups, StoreConverter.generatorList);
            }

            if (options.UnregisterDisk)
            {
                table.ReplaceResource(table.thirdFeatureLookups, StoreConverter.lockLength);
            }

            if (options.CleanProject)
            {
                table.ReplaceResource(table.fourthFeatureLookups, StoreConverter.syncObjectID);
            }

            if (options.FindTreeNode)
            {
                table.ReplaceResource(table.fifthFeatureLookups, StoreConverter.uriInstance);
            }

            if (options.IncreaseDirectory)
            {
                table.ReplaceResource(table.sixthFeatureLookups, StoreConverter.rootUri);
            }

            if (options.InsertQueue)
            {
                table.ReplaceResource(table.seventhFeatureLookups, StoreConverter.nodePosition);
            }

            if (options.SaveEditor)
            {
                table.ReplaceResource(table.eighthFeatureLookups, StoreConverter.sessionEnabled);
            }

            // The lookup list is read last, after all eight index lists are filled. This table
            // goes in the third argument and null in the fourth, the reverse of the GPOS reader.
            position = stream.Seek(start + table.lookupListOffset, System.IO.SeekOrigin.Begin);
            table.lookupList = ActivityStack.Read(stream, 0, table, null);
            return table;
        }

        /// <summary>
        /// Sets the feature records from the feature type.
        /// </summary>
        /// <param name="records">The records to be set.</param>
        /// <param name="featureType">The feature type.</param>
        internal void JoinIcon(List<FileScope> records, StoreConverter featureType)
        {
            // Appends, in feature-list order, every feature record whose type matches. Records is
            // not cleared first, so calling this twice with the same list adds the matches again.
            for (int i = 0; i < this.featureList.SplitTreeNode.Count; i++)
            {
                if (this.featureList.SplitTreeNode[i].BuildAddin == featureType)
                {
                    records.Add(this.featureList.SplitTreeNode[i]);
                }
            }
        }

        /// <summary>
        /// Gathers the lookup indices of every feature record of the given type into a set, so an
        /// index shared by several matching features is kept once. For example, features listing
        /// [3, 1] and [1, 5] give {3, 1, 5}, which are appended and sorted to [1, 3, 5].
        /// </summary>
        internal void ReplaceResource(List<int> lookupIndices, StoreConverter featureType)
        {
            HashSet<int> list = new HashSet<int>();

            for (int i = 0; i < this.featureList.SplitTreeNode.Count; i++)
            {
                if (this.featureList.SplitTreeNode[i].BuildAddin == featureType)
                {
                    for (int j = 0; j < this.featureList.SplitTreeNode[i].UpdateServer.HideBuilder.Length; j++)
                    {
                        // A false result means the index was already present; the duplicate is
                        // simply dropped.
                        bool added = list.Add(this.featureList.SplitTreeNode[i].UpdateServer.HideBuilder[j]);
                    }
                }
            }

            // A HashSet gives no order guarantee, so sorting fixes the order in which the glyph
            // methods apply the lookups. The sort covers the whole list, including any entries it
            // already held.
            lookupIndices.AddRange(list);
            lookupIndices.Sort();
        }

        /// <summary>
        /// Runs each lookup of the first list on the glyph in ascending index order, feeding each
        /// result to the next. For example, if glyph 20 becomes 35 under lookup 1 and 35 becomes 40
        /// under lookup 3, the method returns 40.
        /// </summary>
        internal int CloneDialog(int glyph)
        {
            int offset = glyph;
            for (int i = 0; i < this.firstFeatureLookups.Count; i++)
            {
                int feat = this.firstFeatureLookups[i];
                // Indices that are negative or past the end of the lookup array are skipped rather
                // than failing. An entry that is not a GsubLookupTable makes the cast throw
                // InvalidCastException.
                if (feat >= 0)
                {
                    if (feat < this.lookupList.CopyTextFile.Length)
                    {
                        offset = ((GsubLookupTable)this.lookupList.CopyTextFile[feat]).OpenStream(offset);
                    }
                }
            }

            return offset;
        }

        /// <summary>
        /// Same chaining as CloneDialog, over the second list, which is filled when ChangeMemory is
        /// set.
        /// </summary>
        internal int EnableBuilder(int glyph)
        {
            int offset = glyph;
            for (int i = 0; i < this.secondFeatureLookups.Count; i++)
            {
                int feat = this.secondFeatureLookups[i];
                if (feat >= 0)
                {
                    if (feat < this.lookupList.CopyTextFile.Length)
                    {
                        offset = ((GsubLookupTable)this.lookupList.CopyTextFile[feat]).OpenStream(offset);
                    }
                }
            }

            return offset;
        }

        /// <summary>
        /// Same chaining over the third list, which is filled when UnregisterDisk is set.
        /// </summary>
        internal int SearchNetwork(int glyph)
        {
            int offset = glyph;
            for (int i = 0; i < this.thirdFeatureLookups.Count; i++)
            {
                int feat = this.thirdFeatureLookups[i];
                if (feat >= 0)
                {
                    if (feat < this.lookupList.CopyTextFile.Length)
                    {
                        offset = ((GsubLookupTable)this.lookupList.CopyTextFile[feat]).OpenStream(offset);
                    }
                }
            }

            return offset;
        }

        /// <summary>
        /// Same chaining over the fourth list, which is filled when CleanProject is set.
        /// </summary>
        internal int DisposeXmlFile(int glyph)
        {
            int offset = glyph;
            for (int i = 0; i < this.fourthFeatureLookups.Count; i++)
            {
                int feat = this.fourthFeatureLookups[i];
                if (feat >= 0)
                {
                    if (feat < this.lookupList.CopyTextFile.Length)
                    {
                        offset = ((GsubLookupTable)this.lookupList.CopyTextFile[feat]).OpenStream(offset);
                    }
                }
            }

            return offset;
        }

        /// <summary>
        /// Same chaining over the fifth list, which is filled when FindTreeNode is set.
        /// </summary>
        internal int ToggleActivator(int glyph)
        {
            int offset = glyph;
            for (int i = 0; i < this.fifthFeatureLookups.Count; i++)
            {
                int feat = this.fifthFeatureLookups[i];
                if (feat >= 0)
                {
                    if (feat < this.lookupList.CopyTextFile.Length)
                    {
                        offset = ((GsubLookupTable)this.lookupList.CopyTextFile[feat]).OpenStream(offset);
                    }
                }
            }

            return offset;
        }

        /// <summary>
        /// Same chaining over the sixth list, which is filled when IncreaseDirectory is set.
        /// </summary>
        internal int DisableEmulator(int glyph)
        {
            int offset = glyph;
            for (int i = 0; i < this.sixthFeatureLookups.Count; i++)
            {
                int feat = this.sixthFeatureLookups[i];
                if (feat >= 0)
                {
                    if (feat < this.lookupList.CopyTextFile.Length)
                    {
                        offset = ((GsubLookupTable)this.lookupList.CopyTextFile[feat]).OpenStream(offset);
                    }
                }
            }

            return offset;
        }

        /// <summary>
        /// Runs each lookup of the seventh list on the whole glyph sequence. The array one lookup
        /// returns is what the next receives. With an empty list, the caller's own array reference
        /// comes back.
        /// </summary>
        internal ushort[] DeleteOutline(ushort[] glyphs)
        {
            ushort[] glyphIndex = glyphs;
            for (int i = 0; i < this.seventhFeatureLookups.Count; i++)
            {
                int feat = this.seventhFeatureLookups[i];
                if (feat >= 0)
                {
                    if (feat < this.lookupList.CopyTextFile.Length)
                    {
                        // Out-of-range or negative indices are skipped here as well, so only the
                        // lookups that exist in the array touch the sequence.
                        glyphIndex = ((GsubLookupTable)this.lookupList.CopyTextFile[feat]).ClearMenu(glyphIndex);
                    }
                }
            }

            return glyphIndex;
        }

        /// <summary>
        /// Same sequence chaining as DeleteOutline, over the eighth list, which is filled when
        /// SaveEditor is set.
        /// </summary>
        internal ushort[] PrintConnection(ushort[] glyphs)
        {
            ushort[] glyphIndex = glyphs;
            for (int i = 0; i < this.eighthFeatureLookups.Count; i++)
            {
                int feat = this.eighthFeatureLookups[i];
                if (feat >= 0)
                {
                    if (feat < this.lookupList.CopyTextFile.Length)
                    {
                        glyphIndex = ((GsubLookupTable)this.lookupList.CopyTextFile[feat]).ClearMenu(glyphIndex);
                    }
                }
            }

            return glyphIndex;
        }
        #endregion
    }
    #endregion

    #region [ OtfGposTable ]
    /// <summary>
    /// OpenType font gpos table class.
    /// </summary>
    /// <description>
    /// "gpos" (Glyph Position) table.
    /// </description>
    internal class OtfGposTable : GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf.OtfTable
    {
        #region [ Fields ]
        /// <summary>
        /// The major verion.
        /// </summary>
        private ushort majorVersion;

        /// <summary>
        /// The minor version.
        /// </summary>
        private ushort minorVersion;

        /// <summary>
        /// The offset to the script table, from the beginning of the GPOS table.
        /// </summary>
        private ushort scriptListOffset;

        /// <summary>
        /// The offset to the feature list table, from the beginning of the GPOS table.
        /// </summary>
        private ushort featureListOffset;

        /// <summary>
        /// The offset to the lookup list, from the beginning of teh GPOS table.
        /// </summary>
        private ushort lookupListOffset;

        /// <summary>
        /// The script table object.
        /// </summary>
        private DatabaseTree scriptList;

        /// <summary>
        /// The feature list table object.
        /// </summary>
        private ToolbarManager featureList;

        /// <summary>
        /// The lookup list table object.
        /// </summary>
        private ActivityStack lookupList;
        #endregion

        #region [ Constructors ]
        /// <summary>
        /// Unlike the GSUB constructor, no lookup-index lists are created, because this class
        /// builds none and offers no glyph methods.
        /// </summary>
        internal OtfGposTable()
        {
            this.tag = Graphics.Fonts.Otf.OtfTableTag.Gsub;
         }
        #endregion

        #region [ Properties ]

        internal ushort ViewCommand
        {
            get { return this.majorVersion; }
            set { this.majorVersion = value; }
        }

        internal ushort NavigateQueue
        {
            get { return this.minorVersion; }
            set { this.minorVersion = value; }
        }

        internal ushort UpdateActivator
        {
            get { return this.scriptListOffset; }
            set { this.scriptListOffset = value; }
        }

        internal ushort UnregisterDrive
        {
            get { return this.featureListOffset; }
            set { this.featureListOffset = value; }
        }

        internal ushort CloseConfig
        {
            get { return this.lookupListOffset; }
            set { this.lookupListOffset = value; }
        }

        internal DatabaseTree TestAssembly
        {
            get { return this.scriptList; }
            set { this.scriptList = value; }
        }

        internal ToolbarManager FindPath
        {
            get { return this.featureList; }
            set { this.featureList = value; }
        }

        internal ActivityStack CheckConnection
        {
            get { return this.lookupList; }
            set { this.lookupList = value; }
        }
        #endregion

        #region [ Methods ]
        /// <summary>
        /// Sets the GPOS table object from the stream.
        /// </summary>
        /// <param name="stream">The true type font stream object.</param>
        /// <param name="length">The seek byte counts.</param>
        /// <param name="options">The enabled feature options.</param>
        /// <returns>The GPOS table object from the stream.</returns>
        internal static OtfGposTable Read(System.IO.Stream stream, uint length, FontShapingOptions options)
        {
            // The header is parsed exactly as in the GSUB reader, with every offset taken relative
            // to this start position.
            long start = stream.Position;
            OtfGposTable table = new OtfGposTable();
            if (length > 0)
            {
                table.IsValid = ((start + length) <= stream.Length);
            }

            table.majorVersion = QuoteComponent(stream, ref table.isValid);
            table.minorVersion = QuoteComponent(stream, ref table.isValid);
            table.scriptListOffset = QuoteComponent(stream, ref table.isValid);
            table.featureListOffset = QuoteComponent(stream, ref table.isValid);
            table.lookupListOffset = QuoteComponent(stream, ref table.isValid);
            long position = stream.Seek(start + table.scriptListOffset, System.IO.SeekOrigin.Begin);
            table.scriptList = DatabaseTree.Read(stream, 0);
            position = stream.Seek(start + table.featureListOffset, System.IO.SeekOrigin.Begin);
            // The options reach only the feature-list reader here; no per-option lookup lists are
            // collected from them.
            table.featureList = ToolbarManager.Read(stream, 0, options);
            position = stream.Seek(start + table.lookupListOffset, System.IO.SeekOrigin.Begin);
            // This table goes in the fourth argument and null in the third, mirroring the GSUB
            // reader, which fills the third.
            table.lookupList = ActivityStack.Read(stream, 0, null, table);
            return table;
        }
        #endregion
    }
    #endregion
}
