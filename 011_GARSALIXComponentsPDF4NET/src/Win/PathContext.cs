/*
 * Flags enum whose only named member is the single bit 1.
 */
using System;
namespace GARSALIX.Components.PDF4NET.Win
{
    [Flags]
    enum PathContext : int
    {
        currentSession = 1,
    }
}
