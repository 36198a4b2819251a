/*
 * Print content flags Page 1, Annotations 2 and FormFields 4; all three together make 7.
 */
using System;

namespace GARSALIX.Components.EvmeLix.Printing
{
    [Flags]
    public enum PDFPrintContent
    {
        Page = 1,
        Annotations,
        FormFields = 4
    }
}
