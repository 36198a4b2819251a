using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// keywordsID (0) is the empty set. Only bits 1 and 2 are defined.
    /// </summary>
    [Flags]
    public enum OptionsConverter
    {
        keywordsID = 0,
        windowAvailable = 1,
        firstCategory = 2
    }
}
