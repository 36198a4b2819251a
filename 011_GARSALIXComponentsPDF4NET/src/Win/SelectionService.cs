/*
 * Declares an internal enumeration with nine members numbered 0 through 8 and a final member set
 * to -2.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
	using System.Resources;

	#region enum SelectionService

	/// <summary>
	/// Selection
	/// </summary>
	internal enum SelectionService
	{
		pathDisposed = 0,

		dataHeader = 1,

		uriHeader = 2,

		fontEnabled = 3,

		childWrapper = 4,

		variableHeader = 5,

		firstColor = 6,

		syncObjectEnabled = 7,

		nextTimer = 8,

		nameHeader = -2
	}
	#endregion
}
