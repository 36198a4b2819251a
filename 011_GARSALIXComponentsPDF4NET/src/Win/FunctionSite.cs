/*
 * Four sequential int constants, 0 to 3, with no Flags attribute; zero-initialized fields and
 * default(FunctionSite) both read as lastHandler.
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
    internal enum FunctionSite
    {
        lastHandler = 0x0,
        managerMap = 0x1,
        messageCount = 0x2,
        managerPosition = 0x3
    }
}
