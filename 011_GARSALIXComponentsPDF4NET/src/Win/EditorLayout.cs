/*
 * Six sequential int constants from 0 to 5 with no gaps, so an int v has a name exactly when 0 <=
 * v <= 5.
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
    internal enum EditorLayout
    {
        lastHandler = 0x0,
        managerMap = 0x1,
        messageCount = 0x2,
        managerPosition = 0x3,
        activeWindow = 0x4,
        urlDisposed = 0x5
    }
}
