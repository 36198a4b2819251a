/*
 * Groups integer codes and bit-test helpers over a single int value. Every method first masks its
 * argument with a value from AspectSettings, so bits outside that mask never affect the result. It
 * then either tests the remaining bits (range, equality, masked equality or unsigned comparison)
 * or returns them; HideBitmap combines a masked extraction with a second value.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class AspectToken
    {
        /// <summary>
        /// Five consecutive codes from 0 to 4.
        /// </summary>
        internal const int nextValues = 0;
        internal const int keywordsToken = 1;
        internal const int addressPosition = 2;
        internal const int outputCache = 3;
        internal const int parentValues = 4;

        /// <summary>
        /// Both equal 0xF, the low four bits.
        /// </summary>
        internal const int childLock = 0xF;
        internal const int lastHandler = 0xF;

        /// <summary>
        /// Single high-nibble bits; rootAddress 0xF0 is 0x10 | 0x20 | 0x40 | 0x80, the union of the
        /// four non-zero entries, while parentPath 0x0 sets none.
        /// </summary>
        internal const int parentPath = 0x0;
        internal const int outputPosition = 0x10;
        internal const int variableLength = 0x20;
        internal const int urlCache = 0x40;
        internal const int namesEnabled = 0x80;
        internal const int rootAddress = 0xF0;

        /// <summary>
        /// Two-step range test: below the first bound the result is a fixed looked-up flag,
        /// otherwise it is whether the value lies below the second bound.
        /// </summary>
        internal static bool OrderOutline(int nextValues)
        {
            nextValues &= AspectSettings.DisposeTreeNode(84950);
            return nextValues < AspectSettings.DisposeTreeNode(84954) ? AspectSettings.DisposeTreeNode(84962) != 0 : nextValues < AspectSettings.DisposeTreeNode(84958);
        }

        internal static bool DisposeServer(int nextValues)
        {
            nextValues &= AspectSettings.DisposeTreeNode(84966);
            return nextValues < AspectSettings.DisposeTreeNode(84970) ? AspectSettings.DisposeTreeNode(84978) != 0 : nextValues < AspectSettings.DisposeTreeNode(84974);
        }

        /// <summary>
        /// True only when the masked value equals the looked-up code exactly, so any extra bit
        /// inside the mask makes it false.
        /// </summary>
        internal static bool ReplaceRegistry(int nextValues)
        {
            nextValues &= AspectSettings.DisposeTreeNode(84982);
            return nextValues == AspectSettings.DisposeTreeNode(84986);
        }

        internal static bool BatchBuildToolbar(int nextValues)
        {
            nextValues &= AspectSettings.DisposeTreeNode(84990);
            return nextValues == AspectSettings.DisposeTreeNode(84994);
        }

        internal static bool RemovePartition(int nextValues)
        {
            nextValues &= AspectSettings.DisposeTreeNode(84998);
            return nextValues == AspectSettings.DisposeTreeNode(85002);
        }

        /// <summary>
        /// Matches either of two codes: an exact hit on the first gives a fixed looked-up flag,
        /// otherwise the result is equality with the second.
        /// </summary>
        internal static bool AddProject(int nextValues)
        {
            nextValues &= AspectSettings.DisposeTreeNode(85006);
            return nextValues == AspectSettings.DisposeTreeNode(85010) ? AspectSettings.DisposeTreeNode(85018) != 0 : nextValues == AspectSettings.DisposeTreeNode(85014);
        }

        internal static bool IncreaseComponent(int nextValues)
        {
            nextValues &= AspectSettings.DisposeTreeNode(85022);
            return nextValues == AspectSettings.DisposeTreeNode(85026);
        }

        internal static bool AddMethod(int nextValues)
        {
            nextValues &= AspectSettings.DisposeTreeNode(85030);
            return nextValues == AspectSettings.DisposeTreeNode(85034);
        }

        /// <summary>
        /// Masks twice: the second mask selects a field within the first, and the test asks whether
        /// that field equals a given code.
        /// </summary>
        internal static bool RebuildDrive(int nextValues)
        {
            nextValues &= AspectSettings.DisposeTreeNode(85038);
            return (nextValues & AspectSettings.DisposeTreeNode(85042)) == AspectSettings.DisposeTreeNode(85046);
        }

        internal static bool UncheckLine(int nextValues)
        {
            nextValues &= AspectSettings.DisposeTreeNode(85050);
            return (nextValues & AspectSettings.DisposeTreeNode(85054)) == AspectSettings.DisposeTreeNode(85058);
        }

        /// <summary>
        /// The uint casts make a set sign bit count as a large value, so a negative masked result
        /// compares above the bound rather than below it.
        /// </summary>
        internal static bool ClearPciture(int nextValues)
        {
            nextValues &= AspectSettings.DisposeTreeNode(85070);
            return (uint)(nextValues & AspectSettings.DisposeTreeNode(85074)) > (uint)AspectSettings.DisposeTreeNode(85078);
        }

        internal static bool NavigateDockingPane(int nextValues)
        {
            nextValues &= AspectSettings.DisposeTreeNode(85082);
            return (uint)(nextValues & AspectSettings.DisposeTreeNode(85086)) > (uint)AspectSettings.DisposeTreeNode(85090);
        }

        internal static bool CleanBitmap(int nextValues)
        {
            nextValues &= AspectSettings.DisposeTreeNode(85094);
            return (uint)(nextValues & AspectSettings.DisposeTreeNode(85098)) > (uint)AspectSettings.DisposeTreeNode(85102);
        }

        internal static bool CloseBuilder(int nextValues)
        {
            nextValues &= AspectSettings.DisposeTreeNode(85106);
            return (uint)(nextValues & AspectSettings.DisposeTreeNode(85110)) > (uint)AspectSettings.DisposeTreeNode(85114);
        }

        /// <summary>
        /// Returns the masked bits themselves rather than a flag: the argument intersected with
        /// both looked-up masks.
        /// </summary>
        internal static int CloneWindow(int nextValues)
        {
            nextValues &= AspectSettings.DisposeTreeNode(85118);
            return nextValues & AspectSettings.DisposeTreeNode(85122);
        }

        internal static int SplitImage(int nextValues)
        {
            nextValues &= AspectSettings.DisposeTreeNode(85126);
            return nextValues & AspectSettings.DisposeTreeNode(85130);
        }

        internal static int SaveProcess(int nextValues)
        {
            nextValues &= AspectSettings.DisposeTreeNode(85134);
            return nextValues & AspectSettings.DisposeTreeNode(85138);
        }

        /// <summary>
        /// The second argument is ORed in unmasked, so its bits pass through unchanged; a field
        /// already holding 0x10 ORed with 0x10 stays 0x10.
        /// </summary>
        internal static int HideBitmap(int nextValues, int keywordsToken)
        {
            nextValues &= AspectSettings.DisposeTreeNode(85142);
            return AspectToken.SplitImage(nextValues) | keywordsToken;
        }
    }
}
