/*
 * Compaction modes Text 0, Numeric 1 and Byte 2; a zero value means Text.
 */
using System;

namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
    public enum PDF417DataCompactionMode
    {
        Text,
        Numeric,
        Byte
    }
}
