/*
 * Holds one static lookup from string keys to single characters.
 */
using System.Collections.Generic;

namespace App.Fonts
{
	internal partial class CharacterTable
	{
		/// <summary>
		/// Static, so every CharacterTable instance shares this one map.
		/// </summary>
		private static Dictionary<string, char> glyphTable;
	}
}
