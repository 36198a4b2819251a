/*
 * An internal flags enum whose only member is the single bit 1. Zero has no name.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    [Flags]
    internal enum LineList
    {
        keywordsID = 1
    }
}
