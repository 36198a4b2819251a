/*
 * Declares transform modes that start at Identity 1, so a default-initialized value of 0 matches
 * no member. Also declares script languages Chinese through Western at 0 to 3.
 */
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Shapes;
using GARSALIX.Components.PDF4NET.ColorSpaces;
using GARSALIX.Components.PDF4NET.PDFFile.Resources;
using GARSALIX.Components.PDF4NET.PDFFile;

namespace pdf4net_symbol00010
{
	internal enum TransformMode
	{
		Identity = 1,
		LeftMultiply = 2,
		RightMultiply = 3
	}

    internal enum ScriptLanguage
    {
        Chinese = 0,
        Japanese,
        Korean,
        Western
    }
}
