/*
 * Declares an internal enumeration with six members numbered consecutively from zero through five.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
	using System.Resources;
	using GARSALIX.Components.PDF4NET.Core.Cos;

	#region Enumerators

	/// <summary>
	/// Site
	/// </summary>
	internal enum DeviceSite
	{
		pathDisposed = 0,
		dataHeader = 1,
		uriHeader = 2,
		fontEnabled = 3,
		childWrapper = 4,
		variableHeader = 5
	}
	#endregion
}
