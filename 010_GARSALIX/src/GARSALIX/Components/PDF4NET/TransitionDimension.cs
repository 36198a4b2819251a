namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// Transition dimension
	/// </summary>
	public enum TransitionDimension
	{
		/// <summary>
		/// Horizontal
		/// </summary>
		Horizontal = 0,
		/// <summary>
		/// Vertical
		/// </summary>
		Vertical = 1
	}
}
