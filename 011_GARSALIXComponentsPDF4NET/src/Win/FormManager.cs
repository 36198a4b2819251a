/*
 * Declares an internal enumeration whose first eight members run from 0x1 through 0x8, followed by
 * two large hexadecimal values, 0x80B2 and 0x8005, outside that sequence.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
	using System.Resources;
	using GARSALIX.Components.PDF4NET.Core;
	using GARSALIX.Components.PDF4NET.Core.Cos;
	using GARSALIX.Components.PDF4NET.Content;
	using GARSALIX.Components.PDF4NET.Graphics;

	#region Enumerators

	/// <summary>
	/// Form
	/// </summary>
	internal enum FormManager
	{
		pathDisposed = 0x1,
		dataHeader = 0x2,
		uriHeader = 0x3,
		fontEnabled = 0x4,
		childWrapper = 0x5,
		variableHeader = 0x6,
		firstColor = 0x7,
		syncObjectEnabled = 0x8,
		nextTimer = 0x80B2,
		nameHeader = 0x8005
	}
	#endregion
}
