/*
 * Bit-flag enum with a zero member, five single bits from 1 to 32, and one member that unites them
 * all.
 */
using System;
namespace GARSALIX.Components.PDF4NET.Win
{
    [Flags]
    enum DeploymentSerializer : int
    {
        currentSession = 0,
        valuesDisposed = 1,
        urlDisposed = 2,
        messageInitialized = 4,
        nextNames = 8,
        wrapperLength = 16,
        urlCache = 32,
        /// <summary>
        /// 63 is 1|2|4|8|16|32, with every single-bit member set at once.
        /// </summary>
        variableHeader = 63,
    }
}
