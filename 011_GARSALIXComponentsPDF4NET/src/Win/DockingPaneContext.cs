/*
 * Fourteen names share ten distinct int values, 0 to 9; four pairs hold the same number, so those
 * names are interchangeable aliases.
 */
using System.Runtime;
using System.ComponentModel.Design;
using System.Security.Cryptography;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using GARSALIX.Components.PDF4NET.FDFFormat.Helpers;
using GARSALIX.Components.PDF4NET.PDFFile.ContentStreamSupport;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal enum DockingPaneContext
    {
        lastHandler = 0x0,
        /// <summary>
        /// Same value as lastHandler, so the two compare equal, cannot both be case labels in one
        /// switch, and ToString may print either name.
        /// </summary>
        managerMap = 0x0,
        messageCount = 0x1,
        managerPosition = 0x1,
        activeWindow = 0x2,
        urlDisposed = 0x3,
        propStoreDisposed = 0x4,
        previousAddress = 0x5,
        variableID = 0x6,
        currentManager = 0x6,
        dataList = 0x7,
        dataHeader = 0x8,
        filterAvailable = 0x9,
        outputHandle = 0x9
    }
}
