/*
 * Six single-bit flags plus a zero member and an all-bits mask, combined with bitwise OR and
 * tested with AND.
 */
using System;
using System.Runtime;
using System.ComponentModel.Design;
using System.Security.Cryptography;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using GARSALIX.Components.PDF4NET.FDFFormat.Helpers;
using GARSALIX.Components.PDF4NET.PDFFile.ContentStreamSupport;

namespace GARSALIX.Components.PDF4NET.Win
{
    [Flags()]
    internal enum ConfigStack
    {
        /// <summary>
        /// Zero, so HasFlag(lastHandler) is true for any value; compare with equality instead.
        /// </summary>
        lastHandler = 0x0,
        managerMap = 0x1,
        messageCount = 0x2,
        managerPosition = 0x4,
        activeWindow = 0x8,
        urlDisposed = 0x10,
        propStoreDisposed = 0x20,
        /// <summary>
        /// Equals 0x1|0x2|0x4|0x8|0x10|0x20, with all six bits set at once.
        /// </summary>
        previousAddress = 0x3F
    }
}
