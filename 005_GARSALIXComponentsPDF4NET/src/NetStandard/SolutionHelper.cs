/*
 * Internal flags enumeration of single-bit values plus one composite member.
 */
using System;

namespace GARSALIX.Components.PDF4NET.NetStandard {
    [Flags]
    internal enum SolutionHelper {
        activeManager = 0,
        parentSyncObject = 1,
        currentHandler = 2,
        variableInstance = 4,
        parentUri = 8,
        filterMap = 16,
        valuesPosition = 32,
        /// <summary>
        /// 63 is 1|2|4|8|16|32, the union of every other member.
        /// </summary>
        lastCaption = 63,
    }
}
