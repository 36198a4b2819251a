/*
 * Delegate type for any method that takes one byte array and returns another; whether the result
 * reuses the input depends on the target.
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
    internal delegate byte[] IconType(byte[] scanLine);
}
