namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// Page transition effect type
	/// </summary>
	public enum PageTransitionEffect
	{
		/// <summary>
		/// Two lines sweeping across the screen, revealing the new page
		/// </summary>
		Split = 0,

		/// <summary>
		/// Multiple lines sweeping across the screen, revealing the new page
		/// </summary>
		Blinds = 1,

		/// <summary>
		/// A rectange expanding or contracting, revealing the new page
		/// </summary>
		Box = 2,

		/// <summary>
		/// A single line sweeping across the screen, revealing the new page
		/// </summary>
		Wipe = 3,

		/// <summary>
		/// The old page gradually dissolves, revealing the page underneath
		/// </summary>
		Dissolve = 4,

		/// <summary>
		/// Similar to Dissolve, except that the effect sweeps across the page in a wide band
		/// </summary>
		Glitter = 5,

		/// <summary>
		/// Abrupt change of the content without any graphics driven transition effect.
		/// </summary>
		NoEffect = 6
	}
}
