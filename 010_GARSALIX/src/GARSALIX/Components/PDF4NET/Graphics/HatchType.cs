/*
 * Hatch patterns. The declaration order differs from the values, which run from Horizontal at 0 to
 * DiagonalCross at 5.
 */
namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Hach type
	/// </summary>
	public enum HatchType
	{
		BackwardDiagonal = 3,
		ForwardDiagonal = 2,
		Cross = 4,
		DiagonalCross = 5,
		Horizontal = 0,
		Vertical = 1
	}
}
