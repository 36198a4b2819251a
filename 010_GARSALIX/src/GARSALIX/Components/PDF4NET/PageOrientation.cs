namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// Page orientations
	/// </summary>
	public enum PageOrientation
	{
		/// <summary>
		/// Portrait orientation: width is smaller than height
		/// </summary>
		Portrait = 0,
		
		/// <summary>
		/// Landscape orientation: width is greater than height
		/// </summary>
		Landscape = 1
	}
}
