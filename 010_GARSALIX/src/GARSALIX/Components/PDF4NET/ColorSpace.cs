namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// Color space
	/// </summary>
	public enum ColorSpace
	{
		/// <summary>
		/// RGB is 0, so an unset ColorSpace field means RGB.
		/// </summary>
		RGB = 0,
		CMYK = 1,
		Grayscale = 2
	}
}
