namespace GARSALIX.Components.PDF4NET.Graphics.Shapes
{
	/// <summary>
	/// Fill mode for compound path
	/// </summary>
	public enum FillMode
	{
		/// <summary>
		/// Non-zero rule
		/// </summary>
		NonZeroWinding = 2,

		/// <summary>
		/// Even odd rule
		/// </summary>
		EvenOdd = 1
	}
}
