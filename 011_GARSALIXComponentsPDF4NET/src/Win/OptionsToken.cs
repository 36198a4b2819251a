/*
 * Bit-flag enum whose values are each a single bit, listed out of numeric order, with one bit
 * appearing under two names.
 */
using System;
namespace GARSALIX.Components.PDF4NET.Win
{
    [Flags]
    enum OptionsToken : int
    {
        currentSession = 1,
        valuesDisposed = 2,
        urlDisposed = 4,
        messageInitialized = 16384,
        nextNames = 32768,
        wrapperLength = 65536,
        urlCache = 33554432,
        variableHeader = 4096,
        sessionID = 8192,
        nameCount = 1048576,
        childQuery = 4194304,
        lastName = 8388608,
        lineID = 16777216,
        /// <summary>
        /// Same bit as urlCache (33554432), so setting either sets both and HasFlag cannot tell
        /// them apart.
        /// </summary>
        nameInstance = 33554432,
        currentData = 131072,
        idToken = 262144,
        cancelInstance = 524288,
        versionLength = 2097152,
        lastOptions = 67108864,
    }
}
