/*
 * Four single-bit flags, 1 through 8, which combine to any value from 0 to 15.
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
    internal enum EmulatorCollection
    {
        /// <summary>
        /// No member is zero, so the default value (no bits set) has no name and ToString returns
        /// "0".
        /// </summary>
        lastHandler = 0x1,
        managerMap = 0x2,
        messageCount = 0x4,
        managerPosition = 0x8
    }
}
