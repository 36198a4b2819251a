/*
 * Bit flags combinable with |; CATALOG is zero, no bit, and ALL sets all five.
 */
using System;

namespace GARSALIX.Components.PDF4NET.Win
{
    #region Enum CommandTree

    [Flags()]
    internal enum CommandTree
    {
        CATALOG = 0x00, 
        oXref = 0x01,
        iXref = 0x02, 
        OBJSTM = 0x04, 
        XREF_STREAM = 0x08, 
        FLATEDECODE = 0x10, 
        ALL = 0x1F
    }

    #endregion
}
