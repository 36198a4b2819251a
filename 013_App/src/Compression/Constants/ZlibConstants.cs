/*
 * Integer constants and a flags enum used by compression code.
 */
using System;

namespace Compression.Constants
{
    internal static class ZlibConstants
    {
        //    Fields
        internal const int MaxWindowBits = 15;
        /// <summary>
        /// The default equals the maximum of 15.
        /// </summary>
        internal const int DefaultWindowBits = 15;
        internal const int ZeroValue = 0;
        internal const int OneValue = 1;
        internal const int TwoValue = 2;
        internal const int RawWindowBitsMin = -2;
        internal const int GzipWindowBitsOffset = -3;
        internal const int ErrorStreamEnd = -5;
        /// <summary>
        /// 16384 is sixteen times DefaultBlockSize of 1024.
        /// </summary>
        internal const int MaxBlockBits = 16384;
        internal const int DefaultBlockSize = 1024;
    }

    /// <summary>
    /// Only Enabled, 1, is named, so zero means no option set.
    /// </summary>
    [Flags()]
    internal enum ParseOptions : int
    {
        Enabled = 1
    }
}
