namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// Transition motion direction/angle
	/// </summary>
	public enum TransitionAngleDirection
	{
		/// <summary>
		/// Left to right (0°)
		/// </summary>
		A0 = 0,

		/// <summary>
		/// Bottom to top (90°)
		/// </summary>
		A90 = 1,

		/// <summary>
		/// Right to left (180°)
		/// </summary>
		A180 = 2,

		/// <summary>
		/// Top to bottom (270°)
		/// </summary>
		A270 = 3,

		/// <summary>
		/// Top-left to bottom-right (315°)
		/// </summary>
		A315 = 4
	}
}
