/*
 * Horizontal axis direction: left to right at 0, right to left at 1.
 */
namespace GARSALIX.Components.PDF4NET
{
	public enum XAxisDirection
	{
		LeftToRight = 0,
		RightToLeft = 1
	}
}
