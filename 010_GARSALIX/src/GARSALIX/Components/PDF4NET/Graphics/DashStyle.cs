namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Dash style of a line
	/// </summary>
	public enum DashStyle
	{
		/// <summary>
		/// Unknown dash style. Assign this value if you want to use <see cref="PDFPen.CustomDashPattern"/>
		/// property
		/// </summary>
		Custom	 = 7,
		
		/// <summary>
		/// Dashed line
		/// </summary>
		Dash	= 1,
	
		/// <summary>
		/// Dash-dot line
		/// </summary>
		DashDot	= 3,
	
		/// <summary>
		/// Dash-dot-dot line
		/// </summary>
		DashDotDot	= 4,
	
		/// <summary>
		/// Dotted line
		/// </summary>
		Dot		= 2,

		/// <summary>
		/// Solid line
		/// </summary>
		Solid = 0
	}
}
