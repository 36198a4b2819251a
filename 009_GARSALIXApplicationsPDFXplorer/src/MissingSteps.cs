using System;

namespace GARSALIX.Applications.PDFXplorer
{
    internal partial class EditorDictionary
    {
        /// <summary>The step run for each looked-up glyph index of a text run.</summary>
        private void SplitBookmark(ConditionFactory windowId, int glyph)
        {
            throw new NotSupportedException("EditorDictionary.SplitBookmark: the per-glyph step is in no file.");
        }
    }

    partial class DatabaseLoader
    {
        /// <summary>Resolves one range (start, end) of the list on the given text.</summary>
        private void DeleteDomain(ServerEditor keywordsID, int windowAvailable, int firstCategory)
        {
            throw new NotSupportedException("DatabaseLoader.DeleteDomain: the range rule needs class values that only the hidden tables hold.");
        }
    }

    public partial class Assistant
    {
        /// <summary>
        /// The object dictionary after an "obj" token of the rescan, its stream data skipped; takes the two
        /// trailer entries of a cross-reference stream into the refs.
        /// </summary>
        private PdfDictionary ClearDomain(ref PdfObject keywordsEntry, ref PdfObject outputEntry)
        {
            throw new NotSupportedException("Assistant.ClearDomain: the stream-skip step needs token kinds under lost names and a key only the hidden name table holds.");
        }
    }

    public partial class MemoryLoader
    {
        /// <summary>Refreshes what depends on the vertical and broken flags after either changes.</summary>
        private void NavigateTextFile()
        {
            throw new NotSupportedException("MemoryLoader.NavigateTextFile: the refresh step is in no file.");
        }
    }

    public partial class ConfigSite
    {
        /// <summary>The extra character codes of the set option flags.</summary>
        internal Int32[] ExitProject()
        {
            // Its value is only in the hidden tables, which are absent.
            return new Int32[0];
        }
    }
}
