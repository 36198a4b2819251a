namespace GARSALIX.Components.PDF4NET.Forms
{
	/// <summary>
	/// Field visibility status
	/// </summary>
	public enum FieldVisibilityStatus
	{
		/// <summary>
		/// Visible, printable
		/// </summary>
		Visible = 4,

		/// <summary>
		/// Hidden, not printable
		/// </summary>
		Hidden = 6,

		/// <summary>
		/// Visible, not printable
		/// </summary>
		VisibleNonPrintable = 0,

		/// <summary>
		/// Hidden, printable
		/// </summary>
		HiddenPrintable	= 36
	}
}
