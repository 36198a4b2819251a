/*
 * Flags with a single member, FormData 1; 0 has no name.
 */
using System;

namespace GARSALIX.Components.EvmeLix.Forms
{
    [Flags]
    public enum PDFExportDataOptions
    {
        FormData = 1
    }
}
