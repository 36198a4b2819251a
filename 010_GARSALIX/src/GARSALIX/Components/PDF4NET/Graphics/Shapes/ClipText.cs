/*
 * Text clipping modes: no clipping at 0, glyphs at 1 and words at 2.
 */
namespace GARSALIX.Components.PDF4NET.Graphics.Shapes
{
	public enum ClipText
	{
		ClipNone = 0,
		ClipGlyphs = 1,
		ClipWords = 2
	}
}
