using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Character properties PcitureHelper.SearchLine reads for a code point (written from that caller):
    /// the category, whether it is default-ignorable and its combining class. The records are packed
    /// from hidden-table lookups (the left-out SolutionOptions/ConfigCollection), so each member throws.
    /// </summary>
    internal static class DriveDictionary
    {
        internal static int LoadOutline(int code) { throw new NotSupportedException("The character property records are only in the hidden tables, which are absent."); }

        internal static bool ToggleBitmap(int code) { throw new NotSupportedException("The character property records are only in the hidden tables, which are absent."); }

        internal static int OpenNetwork(int code) { throw new NotSupportedException("The character property records are only in the hidden tables, which are absent."); }
    }

    /// <summary>
    /// Tells whether a category from DriveDictionary is a mark (written from PcitureHelper's calls);
    /// the category numbering is hidden, so it throws.
    /// </summary>
    internal static class ReferenceSerializer
    {
        internal static bool SearchLine(int category) { throw new NotSupportedException("The character category numbering is only in the hidden tables, which are absent."); }
    }
}
