using GARSALIX.Components.PDF4NET.Core.Encodings;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// The plain single-byte encoding the library creates and fills (written from its uses);
    /// FindTreeNode is the shared instance used to encode text.
    /// </summary>
    internal class MenuItemEditor : PDFEncoding
    {
        internal static readonly MenuItemEditor FindTreeNode = new MenuItemEditor();
    }
}
