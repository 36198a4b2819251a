namespace GARSALIX.Components.PDF4NET.Annotations
{
	/// <summary>
	/// Border style
	/// </summary>
	public enum PDFAnnotationBorderStyle
	{
		/// <summary>
		/// Solid border
		/// </summary>
		Solid = 0,
		
		/// <summary>
		/// Dashed border
		/// </summary>
		Dashed = 1,
		
		/// <summary>
		/// Beveled border
		/// </summary>
		Beveled = 2,
		
		/// <summary>
		/// Inset border
		/// </summary>
		Inset = 3,
		
		/// <summary>
		/// Underline border
		/// </summary>
		Underline = 4
	}
}
