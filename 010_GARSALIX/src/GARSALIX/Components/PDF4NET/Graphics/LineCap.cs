namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Line cap type
	/// </summary>
	public enum LineCap
	{
		/// <summary>
		/// Butt cap
		/// </summary>
		Flat = 0,

		/// <summary>
		/// Round cap
		/// </summary>
		Round = 1,

		/// <summary>
		/// Projecting square cap
		/// </summary>
		Square = 2
	}
}
