/*
 * Vertical axis direction: top to bottom at 0, bottom to top at 1.
 */
namespace GARSALIX.Components.PDF4NET
{
	public enum YAxisDirection
	{
		TopToBottom = 0,
		BottomToTop = 1
	}
}
