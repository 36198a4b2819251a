/*
 * Internal flags enumeration with one bit, 1; a zero value matches no named member.
 */
using System;

namespace GARSALIX.Components.PDF4NET.NetStandard {
    [Flags]
    internal enum ProcessOptions {
        activeManager = 1,
    }
}
