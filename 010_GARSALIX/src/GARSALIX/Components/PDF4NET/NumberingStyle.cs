using System;

namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// Numbering style
	/// </summary>
	public enum NumberingStyle
	{
		/// <summary>
		/// Uppercase roman numerlas
		/// </summary>
		UpperCaseRoman = 0,

		/// <summary>
		/// Lowercase ronan numerals
		/// </summary>
		LowerCaseRoman = 1,

		/// <summary>
		/// Uppercase letters
		/// </summary>
		UpperCaseLetter	= 2,

		/// <summary>
		/// Lowercase letters
		/// </summary>
		LowerCaseLetter	= 3,

		/// <summary>
		/// Decimal arabic numerals
		/// </summary>
		Arabic = 4
	}
}
