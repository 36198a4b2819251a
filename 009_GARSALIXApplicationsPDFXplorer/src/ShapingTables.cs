using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Tables of ComponentQueue's syllable state machine (Headlines.cs). Element types are those the
    /// callers assign the entries to.
    /// </summary>
    internal static class ConnectionManager
    {
        // Its value is only in the hidden tables, which are absent.
        internal static readonly byte[] rootReason, keywordsList, activeLog, propStoreInitialized, dataMap;
        // Its value is only in the hidden tables, which are absent.
        internal static readonly int[] lineID, wrapperInitialized, captionPosition, handlerEnabled;
    }

    /// <summary>
    /// Character category lookup of ToolbarAttribute's script (FormatControl).
    /// </summary>
    internal static class DockingPaneTable
    {
        internal static int HideNode(int code)
        {
            throw new NotSupportedException("The character categories are only in the hidden tables, which are absent.");
        }
    }

    /// <summary>
    /// The reordering pause ToolbarAttribute registers after its first two features.
    /// </summary>
    internal class PaneInfo : PaneManager
    {
        public bool ExtractControl(IconProvider keywordsID, ReferenceContext windowAvailable, GlyphBuffer firstCategory)
        {
            throw new NotSupportedException("The reordering works on character categories and syllable marks that only the hidden tables hold.");
        }
    }
}
