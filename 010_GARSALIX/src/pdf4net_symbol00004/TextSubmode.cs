using System;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;
using GARSALIX.Components.PDF4NET;

namespace pdf4net_symbol00004
{
	/// <summary>
	/// Alpha is 0, so an unset submode starts in Alpha. Byte is 4, the last value, and is the only
	/// one that does not switch between character sets.
	/// </summary>
	internal enum TextSubmode
	{
		/// <summary>
		/// Uses switches to latch and shift between Text, Numeric, Byte and Control 
		/// character sets
		/// </summary>
		Alpha = 0,
		/// <summary>
		/// Uses switches to latch and shift between lower case, punctuation, mixed, 
		/// and   control character sets.
		/// </summary>
		Lower = 1,
		/// <summary>
		/// Uses switches to latch and shift between upper case, punctuation, mixed, and 
		/// control character sets.
		/// </summary>
		Mixed = 2,
		/// <summary>
		/// Uses two latch codes to shift between punctuation and control character sets.
		/// </summary>
		Punctuation = 3,
		/// <summary>
		/// Encodes single bytes of data.
		/// </summary>
		Byte = 4
	}
}
