/*
 * Internal flags enumeration whose members are single powers of two, meant to be combined with
 * bitwise OR.
 */
using System;

namespace GARSALIX.Components.PDF4NET.NetStandard {
    [Flags]
    internal enum ProcessProvider {
        activeManager = 1,
        parentSyncObject = 2,
        currentHandler = 4,
        variableInstance = 16384,
        parentUri = 32768,
        filterMap = 65536,
        /// <summary>
        /// firstColor has the same value, 33554432, so HasFlag on either member is true whenever
        /// that bit is set.
        /// </summary>
        valuesPosition = 33554432,
        lastCaption = 4096,
        addressInitialized = 8192,
        generatorHeader = 1048576,
        fontSet = 4194304,
        reason = 8388608,
        containerToken = 16777216,
        firstColor = 33554432,
        wrapperHeader = 131072,
        keywordsAvailable = 262144,
        colorPosition = 524288,
        rootFilter = 2097152,
        nameSet = 67108864,
    }
}
