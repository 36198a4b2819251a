/*
 * Blend modes with consecutive values. None at 0 stands apart from Normal at 1, which is the first
 * named mode.
 */
namespace GARSALIX.Components.PDF4NET.Graphics.Shapes
{
	public enum BlendMode
	{
		None = 0,
		Normal = 1,
		Multiply = 2,
		Screen = 3,
		Overlay = 4,
		Darken = 5,
		Lighten = 6,
		ColorDodge = 7,
		ColorBurn = 8,
		HardLight = 9,
		SoftLight = 10,
		Difference = 11,
		Exclusion = 12,
		Hue = 13,
		Saturation = 14,
		Color = 15,
		Luminosity = 16
	}
}
