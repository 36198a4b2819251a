/*
 * Bit-flag enum whose first five members are single bits 1 to 16 and whose last member covers a
 * higher bit range.
 */
using System;
namespace GARSALIX.Components.PDF4NET.Win
{
    [Flags]
    enum ClientSite : int
    {
        currentSession = 1,
        valuesDisposed = 2,
        urlDisposed = 4,
        messageInitialized = 8,
        nextNames = 16,
        /// <summary>
        /// 65280 is 0xFF00, bits 8 through 15, so it never overlaps the single-bit members above
        /// it.
        /// </summary>
        wrapperLength = 65280,
    }
}
