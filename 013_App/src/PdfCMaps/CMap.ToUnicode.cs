using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using App.Fonts;
using Compression.Levels;
using Compression.Strategies;

namespace PdfCMaps
{
	/// <summary>
	/// A font's ToUnicode CMap: the text of each character code, read from its bfchar and
	/// bfrange entries (a range maps to consecutive values, or to the strings of an array).
	/// </summary>
	internal partial class CMap
	{
		private Dictionary<int, string> unicodeMap;

		internal static CMap Parse(byte[] data)
		{
			CMap cmap = new CMap();
			cmap.unicodeMap = new Dictionary<int, string>();
			string text = Encoding.ASCII.GetString(data);
			foreach (Match section in Regex.Matches(text, @"begin(codespacerange|bfchar|bfrange)(.*?)end\1", RegexOptions.Singleline))
			{
				List<string> tokens = new List<string>();
				foreach (Match token in Regex.Matches(section.Groups[2].Value, @"<[0-9A-Fa-f\s]*>|\[|\]"))
				{
					tokens.Add(token.Value);
				}
				string kind = section.Groups[1].Value;
				for (int i = 0; i + 1 < tokens.Count; )
				{
					int low = HexValue(tokens[i]);
					if (kind == "codespacerange")
					{
						cmap.Codespaces.Add(new CodespaceRange((ushort)HexLength(tokens[i]), (ushort)low, (ushort)HexValue(tokens[i + 1])));
						i += 2;
					}
					else if (kind == "bfchar")
					{
						cmap.unicodeMap[low] = HexText(tokens[i + 1]);
						i += 2;
					}
					else if (i + 2 < tokens.Count)
					{
						int high = HexValue(tokens[i + 1]);
						i += 2;
						if (tokens[i] == "[")
						{
							for (i++; i < tokens.Count && tokens[i] != "]"; i++, low++)
							{
								cmap.unicodeMap[low] = HexText(tokens[i]);
							}
							i++;
							continue;
						}
						string first = HexText(tokens[i++]);
						for (int code = low; code <= high && first.Length > 0; code++)
						{
							cmap.unicodeMap[code] = first.Substring(0, first.Length - 1) + (char)(first[first.Length - 1] + code - low);
						}
					}
					else
					{
						break;
					}
				}
			}
			return cmap;
		}

		/// <summary>The text of the one-byte codes 0 to 255 (null where the map has none).</summary>
		internal string[] GetStringNames()
		{
			string[] names = new string[256];
			for (int code = 0; code < 256; code++)
			{
				this.unicodeMap.TryGetValue(code, out names[code]);
			}
			return names;
		}

		/// <summary>The lowest code whose text is the character, -1 when the map has none.</summary>
		internal int GetCode(char character)
		{
			int code = -1;
			foreach (KeyValuePair<int, string> entry in this.unicodeMap)
			{
				if (entry.Value.Length == 1 && entry.Value[0] == character && (code < 0 || entry.Key < code))
				{
					code = entry.Key;
				}
			}
			return code;
		}

		/// <summary>
		/// The text of a string token (its first byte is the opening delimiter). Codes the map
		/// lacks fall back to the glyph name of the encoding; a map with no entries gives two-byte codes
		/// as they are. correction is the number of characters produced beyond one per code.
		/// </summary>
		internal string Decode(byte[] token, EncodingKind encoding, string[] encodingNames, out int correction)
		{
			StringBuilder text = new StringBuilder();
			bool twoBytes = encoding == EncodingKind.IdentityH || encoding == EncodingKind.IdentityV || encoding == EncodingKind.Ucs2 || encoding == EncodingKind.UniGbUcs2H || encoding == EncodingKind.UniGbUcs2V;
			int codes = 0;
			for (int i = 1; i < token.Length; codes++)
			{
				int length;
				int code = this.ReadCharCode(token, i, out length);
				if (this.Codespaces.Count == 0)
				{
					length = twoBytes && i + 1 < token.Length ? 2 : 1;
					code = length == 2 ? (token[i] << 8) | token[i + 1] : token[i];
				}
				i += length;
				string value;
				if (this.unicodeMap.TryGetValue(code, out value))
				{
					text.Append(value);
				}
				else if (twoBytes && this.unicodeMap.Count == 0)
				{
					text.Append((char)code);
				}
				else if (encodingNames != null && code < encodingNames.Length && encodingNames[code] != null)
				{
					int index = Array.IndexOf(GlyphListTable.GlyphNames, encodingNames[code]);
					if (index != -1)
					{
						text.Append((char)GlyphListTable.GlyphUnicodes[index]);
					}
				}
			}
			correction = Math.Max(0, text.Length - codes);
			return text.ToString();
		}

		private static string Hex(string token)
		{
			return Regex.Replace(token, @"[<>\s]", "");
		}

		private static int HexLength(string token)
		{
			return (Hex(token).Length + 1) / 2;
		}

		private static int HexValue(string token)
		{
			string hex = Hex(token);
			return hex.Length == 0 ? 0 : int.Parse(hex.Length > 8 ? hex.Substring(hex.Length - 8) : hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
		}

		/// <summary>A hex string of UTF-16BE code units as text.</summary>
		private static string HexText(string token)
		{
			string hex = Hex(token);
			StringBuilder text = new StringBuilder();
			for (int i = 0; i + 3 < hex.Length; i += 4)
			{
				text.Append((char)int.Parse(hex.Substring(i, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
			}
			if (hex.Length == 2)
			{
				text.Append((char)int.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture));
			}
			return text.ToString();
		}
	}
}
