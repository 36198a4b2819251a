namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// Transition motion direction
	/// </summary>
	public enum TransitionMotionDirection
	{
		/// <summary>
		/// Inward from the edges of the page
		/// </summary>
		Inward = 0,
		/// <summary>
		/// Outward from the center of the page
		/// </summary>
		Outward = 1
	}
}
