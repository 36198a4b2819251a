namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Line join type
	/// </summary>
	public enum LineJoin
	{
		/// <summary>
		/// Miter join
		/// </summary>
		Miter = 0,

		/// <summary>
		/// Round join
		/// </summary>
		Round = 1,

		/// <summary>
		/// Bevel join
		/// </summary>
		Bevel = 2
	}
}
