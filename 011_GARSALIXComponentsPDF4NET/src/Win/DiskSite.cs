/*
 * Two int constants, 0 and 1, with lastHandler as the default; any other int can still be cast to
 * this type but has no name.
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
    internal enum DiskSite
    {
        lastHandler = 0x0,
        managerMap = 0x1
    }
}
