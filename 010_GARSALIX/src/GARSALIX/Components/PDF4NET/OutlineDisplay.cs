using System;

namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// Outline display flags
	/// </summary>
	[Flags]
	public enum OutlineDisplay
	{
		/// <summary>
		/// Normal appearance with black color and normal font
		/// </summary>
		Regular =	0,
		/// <summary>
		/// Italic font style
		/// </summary>
		Italic =	1,
		/// <summary>
		/// Bold font style
		/// </summary>
		Bold =		2
	}
}
