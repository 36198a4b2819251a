/*
 * Form field highlight modes, numbered 0 to 3, with None at 0.
 */
namespace GARSALIX.Components.PDF4NET.Forms
{
	public enum HighlightMode
	{
		None = 0,
		Invert = 1,
		Outline = 2,
		Push = 3
	}
}
