namespace GARSALIX.Components.PDF4NET.Actions
{
	/// <summary>
	/// Destination location fitting mode
	/// </summary>
	public enum MagnificationMode
	{
		/// <summary>
		/// Specific location
		/// </summary>
		XYZ = 0,
		
		/// <summary>
		/// Whole page
		/// </summary>
		Fit	= 1,
		
		/// <summary>
		/// Horizontal fitting for the page
		/// </summary>
		FitH = 2,
		
		/// <summary>
		/// Vertical fitting for the page
		/// </summary>
		FitV = 3,
		
		/// <summary>
		/// Bounding box of the page
		/// </summary>
		FitR = 4,
		
		/// <summary>
		/// Bounding box of the page contents
		/// </summary>
		FitB = 5,
		
		/// <summary>
		/// Contents horizontal fitting
		/// </summary>
		FitBH = 6,
		
		/// <summary>
		/// Contents vertical fitting
		/// </summary>
		FitBV = 7
	}
}
