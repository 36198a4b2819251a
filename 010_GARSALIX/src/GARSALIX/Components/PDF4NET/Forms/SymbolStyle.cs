/*
 * Form field symbol styles numbered 0 to 8, with Custom at 0.
 */
namespace GARSALIX.Components.PDF4NET.Forms
{
	public enum SymbolStyle
	{
		Custom = 0,
		Check = 1,
		Circle = 2,
		Cross = 3,
		Cross2 = 4,
		Cross3 = 5,
		Diamond = 6,
		Square = 7,
		Star = 8
	}
}
