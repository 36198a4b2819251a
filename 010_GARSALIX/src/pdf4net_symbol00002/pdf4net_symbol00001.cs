using GARSALIX.Components.PDF4NET;

namespace pdf4net_symbol00002
{
	/// <summary>
	/// AssignIfAnyPage is 0, so it is the default mode.
	/// </summary>
	internal enum PageAssignMode
	{
		/// <summary>
		/// Assign only if this is the first page
		/// </summary>
		AssignIfPrimaryPage = 1,
		/// <summary>
		/// Assign only if this is the rest pages (not first page)
		/// </summary>
		AssignIfSecondaryPage = 2,
		/// <summary>
		/// Assign regardless of page number
		/// </summary>
		AssignIfAnyPage = 0
	}

	internal enum PenEndCap
	{
		/// <summary>
		/// Square is 0x100 and Flat is 0x200. Round is 0, so it is the case where neither bit is
		/// set.
		/// </summary>
		Round = 0,
		Square = 256,
		Flat = 512
	}
}
