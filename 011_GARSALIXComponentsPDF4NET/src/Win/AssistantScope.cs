/*
 * Parses an OpenType layout table whose header gives offsets to a script list, a feature list and
 * a lookup list, and applies its lookups to glyph ids. SortDevice reads the header and seeks to
 * each list relative to the table start. For every feature switched on in the given
 * PDFTrueTypeFontFeatures, it collects the matching lookup indices into a sorted list, and it
 * parses the lookup list last. The single-glyph methods and the array methods then run the lookups
 * of one list in ascending index order, each feeding its output to the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class AssistantScope : OtfTable
    {
        private ushort majorVersion;
        private ushort minorVersion;
        private ushort scriptListOffset;
        private ushort featureListOffset;
        private ushort lookupListOffset;
        private ActionProvider scriptList;
        private EmulatorSerializer featureList;
        private XmlFileCollection lookupList;

        // lookup indices for each optional feature
        private List<int> verticalLookups;
        private List<int> smallCapsUpperLookups;
        private List<int> smallCapsLowerLookups;
        private List<int> oldStyleFigureLookups;
        private List<int> additionalLookups;
        private List<int> auxiliaryLookups;
        private List<int> ligatureLookups;
        private List<int> extraSequenceLookups;

        /// <summary>
        /// All eight lists start empty, so an apply method returns its input unchanged when its
        /// list was never filled.
        /// </summary>
        internal AssistantScope()
        {
            this.tag = 1196643650;
            verticalLookups = new List<int>();
            smallCapsUpperLookups = new List<int>();
            smallCapsLowerLookups = new List<int>();
            oldStyleFigureLookups = new List<int>();
            additionalLookups = new List<int>();
            auxiliaryLookups = new List<int>();
            ligatureLookups = new List<int>();
            extraSequenceLookups = new List<int>();
        }

        internal ushort PrintDatabase { get { return majorVersion; } set { majorVersion = value; } }

        internal ushort RemoveForm { get { return minorVersion; } set { minorVersion = value; } }

        internal ushort BatchBuildCondition { get { return scriptListOffset; } set { scriptListOffset = value; } }

        internal ushort RegisterVector { get { return featureListOffset; } set { featureListOffset = value; } }

        internal ushort JoinLine { get { return lookupListOffset; } set { lookupListOffset = value; } }

        internal ActionProvider RemoveAddin { get { return scriptList; } set { scriptList = value; } }

        internal EmulatorSerializer DetachDockingPane { get { return featureList; } set { featureList = value; } }

        internal XmlFileCollection RegisterNetwork { get { return lookupList; } set { lookupList = value; } }

        internal static AssistantScope SortDevice(System.IO.Stream lastHandler, uint managerMap, PDFTrueTypeFontFeatures messageCount)
        {
            long startPos = lastHandler.Position;
            AssistantScope outputSnapshot = new AssistantScope();

            if (managerMap > 0)
            {
                outputSnapshot.IsValid = (startPos + managerMap <= lastHandler.Length);
            }

            // The five header values are read in stored order. The three offsets are later added
            // to startPos, so they count from the table start, not from the end of the header.
            outputSnapshot.majorVersion = OtfTable.LoadResource(lastHandler, ref outputSnapshot.isValid);
            outputSnapshot.minorVersion = OtfTable.LoadResource(lastHandler, ref outputSnapshot.isValid);
            outputSnapshot.scriptListOffset = OtfTable.LoadResource(lastHandler, ref outputSnapshot.isValid);
            outputSnapshot.featureListOffset = OtfTable.LoadResource(lastHandler, ref outputSnapshot.isValid);
            outputSnapshot.lookupListOffset = OtfTable.LoadResource(lastHandler, ref outputSnapshot.isValid);

            // Example: a table starting at byte 1000 with a script list offset of 10 is read from
            // byte 1010.
            lastHandler.Seek(startPos + outputSnapshot.scriptListOffset, SeekOrigin.Begin);
            outputSnapshot.scriptList = ActionProvider.SortDevice(lastHandler, 0);

            lastHandler.Seek(startPos + outputSnapshot.featureListOffset, SeekOrigin.Begin);
            outputSnapshot.featureList = EmulatorSerializer.SortDevice(lastHandler, 0, messageCount);

            // RegisterAspect reads featureList, so the feature list must be parsed before these
            // calls. Each enabled option fills one list with the lookup indices of the features
            // whose IncreaseDomain equals the given DockingPaneManager value.
            if (messageCount.EnableVerticalGlyphs)
            {
                outputSnapshot.RegisterAspect(outputSnapshot.verticalLookups, DockingPaneManager.currentVariable);
            }
            if (messageCount.EnableSmallCapsForUppercase)
            {
                outputSnapshot.RegisterAspect(outputSnapshot.smallCapsUpperLookups, DockingPaneManager.versionMap);
            }
            if (messageCount.EnableSmallCapsForLowercase)
            {
                outputSnapshot.RegisterAspect(outputSnapshot.smallCapsLowerLookups, DockingPaneManager.lineCache);
            }
            if (messageCount.EnableOldStyleFigures)
            {
                outputSnapshot.RegisterAspect(outputSnapshot.oldStyleFigureLookups, DockingPaneManager.wrapperID);
            }
            if (messageCount.EnableStandardLigatures)
            {
                outputSnapshot.RegisterAspect(outputSnapshot.ligatureLookups, DockingPaneManager.parentSyncObject);
            }

            // The lookup list is parsed after the index lists are filled. It receives this
            // instance as the third argument, whereas ContextOptions passes itself as the fourth.
            lastHandler.Seek(startPos + outputSnapshot.lookupListOffset, SeekOrigin.Begin);
            outputSnapshot.lookupList = XmlFileCollection.SortDevice(lastHandler, 0, outputSnapshot, null);

            return outputSnapshot;
        }

        /// <summary>
        /// Appends every feature record whose IncreaseDomain equals managerMap, keeping duplicates
        /// and the record order of featureList. featureList must already have been set by
        /// SortDevice.
        /// </summary>
        internal void CheckMemory(List<ResourceSettings> lastHandler, DockingPaneManager managerMap)
        {
            for (int i = 0; i < featureList.DeleteDevice.Count; i++)
            {
                if (featureList.DeleteDevice[i].IncreaseDomain == managerMap)
                {
                    lastHandler.Add(featureList.DeleteDevice[i]);
                }
            }
        }

        /// <summary>
        /// Gathers the lookup indices of every matching feature record and drops repeats through
        /// the HashSet. It then sorts the whole target list in ascending order, so lookups run in
        /// index order. Example: matching records listing 3, 1 and 1, 5 add 1, 3, 5. Entries
        /// already in the list before the call are sorted together with the new ones but not
        /// deduplicated against them.
        /// </summary>
        internal void RegisterAspect(List<int> lastHandler, DockingPaneManager managerMap)
        {
            HashSet<int> lookupIndices = new HashSet<int>();
            for (int i = 0; i < featureList.DeleteDevice.Count; i++)
            {
                if (featureList.DeleteDevice[i].IncreaseDomain == managerMap)
                {
                    for (int j = 0; j < featureList.DeleteDevice[i].PublishDeployment.SaveSymbol.Length; j++)
                    {
                        lookupIndices.Add(featureList.DeleteDevice[i].PublishDeployment.SaveSymbol[j]);
                    }
                }
            }
            lastHandler.AddRange(lookupIndices);
            lastHandler.Sort();
        }

        /// <summary>
        /// Runs each vertical lookup on the glyph id in turn, passing every result on to the next
        /// lookup. Example: with lookups 2 and 7, if lookup 2 maps 36 to 40 and lookup 7 maps 40 to
        /// 41, the result is 41. An empty list returns the input unchanged.
        /// </summary>
        internal int EditProject(int lastHandler)
        {
            int glyph = lastHandler;
            for (int i = 0; i < verticalLookups.Count; i++)
            {
                int lookupIndex = verticalLookups[i];
                // Indices outside the lookup array are skipped instead of failing. The as cast
                // gives null for any entry that is not a TextFileLayout, so every entry reached
                // here must be of that type.
                if (lookupIndex >= 0 && lookupIndex < lookupList.AllocateSolution.Length)
                {
                    glyph = (lookupList.AllocateSolution[lookupIndex] as TextFileLayout).EnableClient(glyph);
                }
            }
            return glyph;
        }

        /// <summary>
        /// Applies the lookups collected for uppercase small capitals, chained in the same way as
        /// in EditProject.
        /// </summary>
        internal int RebuildMenuItem(int lastHandler)
        {
            int glyph = lastHandler;
            for (int i = 0; i < smallCapsUpperLookups.Count; i++)
            {
                int lookupIndex = smallCapsUpperLookups[i];
                if (lookupIndex >= 0 && lookupIndex < lookupList.AllocateSolution.Length)
                {
                    glyph = (lookupList.AllocateSolution[lookupIndex] as TextFileLayout).EnableClient(glyph);
                }
            }
            return glyph;
        }

        /// <summary>
        /// Chains the lookups collected for lowercase small capitals, in the same way as
        /// EditProject.
        /// </summary>
        internal int BatchBuildView(int lastHandler)
        {
            int glyph = lastHandler;
            for (int i = 0; i < smallCapsLowerLookups.Count; i++)
            {
                int lookupIndex = smallCapsLowerLookups[i];
                if (lookupIndex >= 0 && lookupIndex < lookupList.AllocateSolution.Length)
                {
                    glyph = (lookupList.AllocateSolution[lookupIndex] as TextFileLayout).EnableClient(glyph);
                }
            }
            return glyph;
        }

        /// <summary>
        /// Chains the lookups collected for old-style figures, in the same way as EditProject.
        /// </summary>
        internal int ReduceNode(int lastHandler)
        {
            int glyph = lastHandler;
            for (int i = 0; i < oldStyleFigureLookups.Count; i++)
            {
                int lookupIndex = oldStyleFigureLookups[i];
                if (lookupIndex >= 0 && lookupIndex < lookupList.AllocateSolution.Length)
                {
                    glyph = (lookupList.AllocateSolution[lookupIndex] as TextFileLayout).EnableClient(glyph);
                }
            }
            return glyph;
        }

        /// <summary>
        /// Chains the lookups held in additionalLookups, in the same way as EditProject.
        /// </summary>
        internal int SortToolbox(int lastHandler)
        {
            int glyph = lastHandler;
            for (int i = 0; i < additionalLookups.Count; i++)
            {
                int lookupIndex = additionalLookups[i];
                if (lookupIndex >= 0 && lookupIndex < lookupList.AllocateSolution.Length)
                {
                    glyph = (lookupList.AllocateSolution[lookupIndex] as TextFileLayout).EnableClient(glyph);
                }
            }
            return glyph;
        }

        /// <summary>
        /// Chains the lookups held in auxiliaryLookups, in the same way as EditProject.
        /// </summary>
        internal int CleanContext(int lastHandler)
        {
            int glyph = lastHandler;
            for (int i = 0; i < auxiliaryLookups.Count; i++)
            {
                int lookupIndex = auxiliaryLookups[i];
                if (lookupIndex >= 0 && lookupIndex < lookupList.AllocateSolution.Length)
                {
                    glyph = (lookupList.AllocateSolution[lookupIndex] as TextFileLayout).EnableClient(glyph);
                }
            }
            return glyph;
        }

        /// <summary>
        /// Applies the ligature lookups to a whole glyph array. The array each lookup returns
        /// becomes the next lookup's input, so the result may be a different array from the one
        /// passed in.
        /// </summary>
        internal ushort[] ChangeStub(ushort[] lastHandler)
        {
            ushort[] glyphs = lastHandler;
            for (int i = 0; i < ligatureLookups.Count; i++)
            {
                int lookupIndex = ligatureLookups[i];
                if (lookupIndex >= 0 && lookupIndex < lookupList.AllocateSolution.Length)
                {
                    glyphs = (lookupList.AllocateSolution[lookupIndex] as TextFileLayout).PublishView(glyphs);
                }
            }
            return glyphs;
        }

        /// <summary>
        /// Chains the lookups held in extraSequenceLookups over a glyph array, in the same way as
        /// ChangeStub.
        /// </summary>
        internal ushort[] CleanPage(ushort[] lastHandler)
        {
            ushort[] glyphs = lastHandler;
            for (int i = 0; i < extraSequenceLookups.Count; i++)
            {
                int lookupIndex = extraSequenceLookups[i];
                if (lookupIndex >= 0 && lookupIndex < lookupList.AllocateSolution.Length)
                {
                    glyphs = (lookupList.AllocateSolution[lookupIndex] as TextFileLayout).PublishView(glyphs);
                }
            }
            return glyphs;
        }
    }
}
