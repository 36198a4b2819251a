using System.Drawing;
using System.Collections.Generic;
using System.Text;
using GARSALIX.Components.PDF4NET;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Expands each ASCII character into one or two base Code 93 symbols before encoding. Space,
	/// digits and uppercase letters map to themselves. Every other character maps to a shift symbol
	/// followed by a letter.
	/// </summary>
	public class PDFCode93ExtendedBarcode : PDFCode93Barcode
	{
		// keeps the names of the chars
		private Dictionary<char, char[]> extendedCodes;
		#region PDFCode93ExtendedBarcode
		/// <summary>
		/// PDFCode93ExtendedBarcode constructor
		/// </summary>
		public PDFCode93ExtendedBarcode()
		{
		}

		/// <summary>
		/// PDFCode93ExtendedBarcode constructor with data
		/// </summary>
		public PDFCode93ExtendedBarcode(string data) : base(data)
		{
		}
		#endregion
		
		#region Initialize

		/// <summary>
		/// Initializes the barcode settings
		/// </summary>
		protected override void Initialize()
		{
			// Must stay first. The base sets up its own state, and the assignments below must come
			// after it so that they are the ones left in effect.
			base.Initialize();

			// initialize all allowed charset
			allowedSymbols = "\0\x0001\x0002\x0003\x0004\x0005\x0006"
							+ "\a\b\t\n\v\f\r\x000e\x000f\x0010\x0011\x0012"
							+ "\x0013\x0014\x0015\x0016\x0017\x0018\x0019\x001a"
							+ "\x001b\x001c\x001d\x001e\x001f !\"#$%&'()*+,-./"
							+ "0123456789:;<=>?@ABCDEFGHIJKLMNO"
							+ "PQRSTUVWXYZ[\\]^_`abcdefghijklmno"
							+ "pqrstuvwxyz{|}~\x007f";

			// The table is rebuilt on every Initialize call. Its keys must cover every character
			// in allowedSymbols (0x00 to 0x7F), because GetDataToEncode looks each input character
			// up with no fallback. Each value has one or two entries, so a message encodes to
			// between n and 2n symbols.
			extendedCodes = new Dictionary<char, char[]>();
			// NUL: %U: null
			extendedCodes[(char)0] = new char[] { '\xfc', 'U' };
			// SOH: $A: ctrl-A
			extendedCodes[(char)1] = new char[] { '\xfb', 'A' };
			// STX: $B: ctrl-B
			extendedCodes[(char)2] = new char[] { '\xfb', 'B' };
			// ETX: $C: ctrl-C
			extendedCodes[(char)3] = new char[] { '\xfb', 'C' };
			// EOT: $D: ctrl-D
			extendedCodes[(char)4] = new char[] { '\xfb', 'D' };
			// ENQ: $E: ctrl-E
			extendedCodes[(char)5] = new char[] { '\xfb', 'E' };
			// ACK: $F: ctrl-F
			extendedCodes[(char)6] = new char[] { '\xfb', 'F' };
			// BEL: $G: ctrl-G
			extendedCodes[(char)7] = new char[] { '\xfb', 'G' };
			// BS: $H: ctrl-H
			extendedCodes[(char)8] = new char[] { '\xfb', 'H' };
			// HT: $I: ctrl-I
			extendedCodes['\t'] = new char[] { '\xfb', 'I' };
			// LF: $J: ctrl-J
			extendedCodes['\x000a'] = new char[] { '\xfb', 'J' };
			// VT: $K: ctrl-K
			extendedCodes['\v'] = new char[] { '\xfb', 'K' };
			// FF: $L: ctrl-L
			extendedCodes['\f'] = new char[] { '\xfb', 'L' };
			// CR: $M: ctrl-M
			extendedCodes['\r'] = new char[] { '\xfb', 'M' };
			// SO: $N: ctrl-N
			extendedCodes['\x000e'] = new char[] { '\xfb', 'N' };
			// SI: $O: ctrl-O
			extendedCodes['\x000f'] = new char[] { '\xfb', 'O' };
			// DLE: $P: ctrl-P
			extendedCodes['\x0010'] = new char[] { '\xfb', 'P' };
			// DC1: $Q: ctrl-Q
			extendedCodes['\x0011'] = new char[] { '\xfb', 'Q' };
			// DC2: $R: ctrl-R
			extendedCodes['\x0012'] = new char[] { '\xfb', 'R' };
			// DC3: $S: ctrl-S
			extendedCodes['\x0013'] = new char[] { '\xfb', 'S' };
			// DC4: $T: ctrl-T
			extendedCodes['\x0014'] = new char[] { '\xfb', 'T' };
			// NAK: $U: ctrl-U
			extendedCodes['\x0015'] = new char[] { '\xfb', 'U' };
			// SYN: $V: ctrl-V
			extendedCodes['\x0016'] = new char[] { '\xfb', 'V' };
			// ETB: $W: ctrl-W
			extendedCodes['\x0017'] = new char[] { '\xfb', 'W' };
			// CAN: $X: ctrl-X
			extendedCodes['\x0018'] = new char[] { '\xfb', 'X' };
			// EM: $Y: ctrl-Y
			extendedCodes['\x0019'] = new char[] { '\xfb', 'Y' };
			// SUB: $Z: ctrl-Z
			extendedCodes['\x001a'] = new char[] { '\xfb', 'Z' };
			// ESC: %A: ctrl-[
			extendedCodes['\x001b'] = new char[] { '\xfc', 'A' };
			// FS: %B: ctrl-|
			extendedCodes['\x001c'] = new char[] { '\xfc', 'B' };
			// GS: %C: ctrl-]
			extendedCodes['\x001d'] = new char[] { '\xfc', 'C' };
			// RS: %D: ctrl-^
			extendedCodes['\x001e'] = new char[] { '\xfc', 'D' };
			// US: %E: ctrl-_
			extendedCodes['\x001f'] = new char[] { '\xfc', 'E' };
			// SP: (Space)
			extendedCodes['\x0020'] = new char[] { ' ' };
			// !: /A
			extendedCodes['!'] = new char[] { '\xfd', 'A' };
			// ": /B
			extendedCodes['\"'] = new char[] { '\xfd', 'B' };
			// #: /C
			extendedCodes['#'] = new char[] { '\xfd', 'C' };
			// $: /D
			extendedCodes['$'] = new char[] { '\xfd', 'D' };
			// %: /E
			extendedCodes['%'] = new char[] { '\xfd', 'E' };
			// &: /F
			extendedCodes['&'] = new char[] { '\xfd', 'F' };
			// ': /G
			extendedCodes['\''] = new char[] { '\xfd', 'G' };
			// (: /H
			extendedCodes['('] = new char[] { '\xfd', 'H' };
			// ): /I
			extendedCodes[')'] = new char[] { '\xfd', 'I' };
			// *: /J
			extendedCodes['*'] = new char[] { '\xfd', 'J' };
			// +: /K
			extendedCodes['+'] = new char[] { '\xfd', 'K' };
			// ,: /L
			extendedCodes[','] = new char[] { '\xfd', 'L' };
			// -: /M
			extendedCodes['-'] = new char[] { '\xfd', 'M' };
			// .: /N
			extendedCodes['.'] = new char[] { '\xfd', 'N' };
			// /: /O
			extendedCodes['/'] = new char[] { '\xfd', 'O' };
			// 0: 0
			extendedCodes['0'] = new char[] { '0' };
			// 1: 1
			extendedCodes['1'] = new char[] { '1' };
			// 2: 2
			extendedCodes['2'] = new char[] { '2' };
			// 3: 3
			extendedCodes['3'] = new char[] { '3' };
			// 4: 4
			extendedCodes['4'] = new char[] { '4' };
			// 5: 5
			extendedCodes['5'] = new char[] { '5' };
			// 6: 6
			extendedCodes['6'] = new char[] { '6' };
			// 7: 7
			extendedCodes['7'] = new char[] { '7' };
			// 8: 8
			extendedCodes['8'] = new char[] { '8' };
			// 9: 9
			extendedCodes['9'] = new char[] { '9' };
			// :: /Z
			extendedCodes[':'] = new char[] { '\xfd', 'Z' };
			// ;: %F
			extendedCodes[';'] = new char[] { '\xfc', 'F' };
			// <: %G
			extendedCodes['<'] = new char[] { '\xfc', 'G' };
			// =: %H
			extendedCodes['='] = new char[] { '\xfc', 'H' };
			// >: %I
			extendedCodes['>'] = new char[] { '\xfc', 'I' };
			// ?: %J
			extendedCodes['?'] = new char[] { '\xfc', 'J' };
			// @: %V
			extendedCodes['@'] = new char[] { '\xfc', 'V' };
			// A: A
			extendedCodes['A'] = new char[] { 'A' };
			// B: B
			extendedCodes['B'] = new char[] { 'B' };
			// C: C
			extendedCodes['C'] = new char[] { 'C' };
			// D: D
			extendedCodes['D'] = new char[] { 'D' };
			// E: E
			extendedCodes['E'] = new char[] { 'E' };
			// F: F
			extendedCodes['F'] = new char[] { 'F' };
			// G: G
			extendedCodes['G'] = new char[] { 'G' };
			// H: H
			extendedCodes['H'] = new char[] { 'H' };
			// I: I
			extendedCodes['I'] = new char[] { 'I' };
			// J: J
			extendedCodes['J'] = new char[] { 'J' };
			// K: K
			extendedCodes['K'] = new char[] { 'K' };
			// L: L
			extendedCodes['L'] = new char[] { 'L' };
			// M: M
			extendedCodes['M'] = new char[] { 'M' };
			// N: N
			extendedCodes['N'] = new char[] { 'N' };
			// O: O
			extendedCodes['O'] = new char[] { 'O' };
			// P: P
			extendedCodes['P'] = new char[] { 'P' };
			// Q: Q
			extendedCodes['Q'] = new char[] { 'Q' };
			// R: R
			extendedCodes['R'] = new char[] { 'R' };
			// S: S
			extendedCodes['S'] = new char[] { 'S' };
			// T: T
			extendedCodes['T'] = new char[] { 'T' };
			// U: U
			extendedCodes['U'] = new char[] { 'U' };
			// V: V
			extendedCodes['V'] = new char[] { 'V' };
			// W: W
			extendedCodes['W'] = new char[] { 'W' };
			// X: X
			extendedCodes['X'] = new char[] { 'X' };
			// Y: Y
			extendedCodes['Y'] = new char[] { 'Y' };
			// Z: Z
			extendedCodes['Z'] = new char[] { 'Z' };
			// [: %K
			extendedCodes['['] = new char[] { '\xfc', 'K' };
			// \: %L
			extendedCodes['\\'] = new char[] { '\xfc', 'L' };
			// ]: %M
			extendedCodes[']'] = new char[] { '\xfc', 'M' };
			// ^: %N
			extendedCodes['^'] = new char[] { '\xfc', 'N' };
			// _: %O
			extendedCodes['_'] = new char[] { '\xfc', 'O' };
			// `: %W
			extendedCodes['`'] = new char[] { '\xfc', 'W' };
			// a: +A
			extendedCodes['a'] = new char[] { '\xfe', 'A' };
			// b: +B
			extendedCodes['b'] = new char[] { '\xfe', 'B' };
			// c: +C
			extendedCodes['c'] = new char[] { '\xfe', 'C' };
			// d: +D
			extendedCodes['d'] = new char[] { '\xfe', 'D' };
			// e: +E
			extendedCodes['e'] = new char[] { '\xfe', 'E' };
			// f: +F
			extendedCodes['f'] = new char[] { '\xfe', 'F' };
			// g: +G
			extendedCodes['g'] = new char[] { '\xfe', 'G' };
			// h: +H
			extendedCodes['h'] = new char[] { '\xfe', 'H' };
			// i: +I
			extendedCodes['i'] = new char[] { '\xfe', 'I' };
			// j: +J
			extendedCodes['j'] = new char[] { '\xfe', 'J' };
			// k: +K
			extendedCodes['k'] = new char[] { '\xfe', 'K' };
			// l: +L
			extendedCodes['l'] = new char[] { '\xfe', 'L' };
			// m: +M
			extendedCodes['m'] = new char[] { '\xfe', 'M' };
			// n: +N
			extendedCodes['n'] = new char[] { '\xfe', 'N' };
			// o: +O
			extendedCodes['o'] = new char[] { '\xfe', 'O' };
			// p: +P
			extendedCodes['p'] = new char[] { '\xfe', 'P' };
			// q: +Q
			extendedCodes['q'] = new char[] { '\xfe', 'Q' };
			// r: +R
			extendedCodes['r'] = new char[] { '\xfe', 'R' };
			// s: +S
			extendedCodes['s'] = new char[] { '\xfe', 'S' };
			// t: +T
			extendedCodes['t'] = new char[] { '\xfe', 'T' };
			// u: +U
			extendedCodes['u'] = new char[] { '\xfe', 'U' };
			// v: +V
			extendedCodes['v'] = new char[] { '\xfe', 'V' };
			// w: +W
			extendedCodes['w'] = new char[] { '\xfe', 'W' };
			// x: +X
			extendedCodes['x'] = new char[] { '\xfe', 'X' };
			// y: +Y
			extendedCodes['y'] = new char[] { '\xfe', 'Y' };
			// z: +Z
			extendedCodes['z'] = new char[] { '\xfe', 'Z' };
			// {: %P
			extendedCodes['{'] = new char[] { '\xfc', 'P' };
			// |: %Q
			extendedCodes['|'] = new char[] { '\xfc', 'Q' };
			// }: %R
			extendedCodes['}'] = new char[] { '\xfc', 'R' };
			// ~: %S
			extendedCodes['~'] = new char[] { '\xfc', 'S' };
			// DEL: %T: ctrl-?
			extendedCodes['\x007f'] = new char[] { '\xfc', 'T' };
		}
		#endregion

		#region GetDataToEncode implementation
		/// <summary>
		/// Returns the original data with all the control symbols in a specific format
		/// </summary>
		protected override string GetDataToEncode(string originalData)
		{
			// The result length depends on the mix of characters. For example, "Ab1" becomes 'A',
			// the two-symbol pair for 'b', then '1', which is four symbols. An empty input returns
			// an empty string.
			StringBuilder sb = new StringBuilder();
			// computes the long string to encode based on the data to encode
			for (int i = 0; i < originalData.Length; i++)
			{
				// The Dictionary indexer throws KeyNotFoundException for a character that has no
				// entry, such as anything above 0x7F. The null check below never sees a missing
				// key. It only guards against a null array value.
				char[] names = extendedCodes[originalData[i]];
				if (names != null)
				{
					// Copies all entries in order, so a shift pair always stays adjacent and keeps
					// its shift symbol first.
					for (int j = 0; j < names.Length; j++)
					{
						sb.Append(names[j]);
					}
				}
			}
			return sb.ToString();
		}

		#endregion

	}
}
