/*
 * Three sequential int constants, 0 to 2, with no Flags attribute; a field of this type defaults
 * to lastHandler because its value is zero.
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
    internal enum ComponentManager
    {
        lastHandler = 0x0,
        managerMap = 0x1,
        messageCount = 0x2
    }
}
