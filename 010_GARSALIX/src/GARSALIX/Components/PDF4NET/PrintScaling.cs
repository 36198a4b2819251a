namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// Print scaling
	/// </summary>
	public enum PrintScaling
	{
		/// <summary>
		/// No page scaling
		/// </summary>
		None = 0,

		/// <summary>
		/// Reader’s default print scaling
		/// </summary>
		AppDefault = 1
	}
}
