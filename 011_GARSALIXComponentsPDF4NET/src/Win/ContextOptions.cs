/*
 * Parses the header and the script, feature and lookup lists of a layout table laid out like the
 * one AssistantScope reads, and it sets the same tag value. Unlike AssistantScope, it collects no
 * feature lookup indices and has no methods to apply lookups. SortDevice reads five header values,
 * then seeks to each list at an offset from the table start.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ContextOptions : OtfTable
    {
        private ushort majorVersion;
        private ushort minorVersion;
        private ushort scriptListOffset;
        private ushort featureListOffset;
        private ushort lookupListOffset;
        private ActionProvider scriptList;
        private EmulatorSerializer featureList;
        private XmlFileCollection lookupList;

        internal ContextOptions()
        {
            this.tag = 1196643650;
        }

        internal ushort PrintDatabase { get { return majorVersion; } set { majorVersion = value; } }

        internal ushort RemoveForm { get { return minorVersion; } set { minorVersion = value; } }

        internal ushort BatchBuildCondition { get { return scriptListOffset; } set { scriptListOffset = value; } }

        internal ushort RegisterVector { get { return featureListOffset; } set { featureListOffset = value; } }

        internal ushort JoinLine { get { return lookupListOffset; } set { lookupListOffset = value; } }

        internal ActionProvider RemoveAddin { get { return scriptList; } set { scriptList = value; } }

        internal EmulatorSerializer DetachDockingPane { get { return featureList; } set { featureList = value; } }

        internal XmlFileCollection RegisterNetwork { get { return lookupList; } set { lookupList = value; } }

        internal static ContextOptions SortDevice(System.IO.Stream lastHandler, uint managerMap, PDFTrueTypeFontFeatures messageCount)
        {
            long startPos = lastHandler.Position;
            ContextOptions outputSnapshot = new ContextOptions();

            if (managerMap > 0)
            {
                outputSnapshot.IsValid = (startPos + managerMap <= lastHandler.Length);
            }

            outputSnapshot.majorVersion = OtfTable.LoadResource(lastHandler, ref outputSnapshot.isValid);
            outputSnapshot.minorVersion = OtfTable.LoadResource(lastHandler, ref outputSnapshot.isValid);
            outputSnapshot.scriptListOffset = OtfTable.LoadResource(lastHandler, ref outputSnapshot.isValid);
            outputSnapshot.featureListOffset = OtfTable.LoadResource(lastHandler, ref outputSnapshot.isValid);
            outputSnapshot.lookupListOffset = OtfTable.LoadResource(lastHandler, ref outputSnapshot.isValid);

            // Offsets count from startPos, the table start. For example, an offset of 26 in a
            // table starting at byte 400 means byte 426.
            lastHandler.Seek(startPos + outputSnapshot.scriptListOffset, SeekOrigin.Begin);
            outputSnapshot.scriptList = ActionProvider.SortDevice(lastHandler, 0);

            lastHandler.Seek(startPos + outputSnapshot.featureListOffset, SeekOrigin.Begin);
            outputSnapshot.featureList = EmulatorSerializer.SortDevice(lastHandler, 0, messageCount);

            lastHandler.Seek(startPos + outputSnapshot.lookupListOffset, SeekOrigin.Begin);
            // The third argument is null and this instance goes in the fourth, the reverse of the
            // call in AssistantScope.
            outputSnapshot.lookupList = XmlFileCollection.SortDevice(lastHandler, 0, null, outputSnapshot);

            return outputSnapshot;
        }
    }
}
