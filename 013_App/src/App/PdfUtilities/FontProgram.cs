using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using App.Fonts;
using Compression.Levels;

namespace App.PdfUtilities
{
	/// <summary>
	/// A CFF font program (a FontFile3 /Type1C or /CIDFontType0C stream, or the CFF table of an
	/// OpenType font): its charstrings, subroutines, charset, encoding and font matrix, read for
	/// the Type 2 charstring interpreter (App.Primitives.CffGlyphSource).
	/// </summary>
	internal class FontProgram
	{
		private Stream stream;

		private double unitsPerEm;

		private byte[] data;

		private byte[][] strings;

		private byte[][] charStrings;

		private byte[][] globalSubrs;

		private byte[][][] localSubrs;

		private byte[] fdSelect;

		private int[] charset;

		private bool isCidFont;

		private Dictionary<string, int> glyphIds;

		private string[] encoding;

		private double[] fontMatrix;

		// defaultWidthX and nominalWidthX of each Private DICT, in font dictionary order.
		private List<double[]> privateWidths = new List<double[]>();

		internal FontProgram(Stream stream, double unitsPerEm)
		{
			this.stream = stream;
			this.unitsPerEm = unitsPerEm;
		}

		/// <summary>The glyph names of codes 0 to 255 (the font's built-in encoding).</summary>
		internal string[] Encoding
		{
			get { return this.encoding; }
		}

		internal double FontMatrixScaleX
		{
			get { return this.fontMatrix[0]; }
		}

		internal double FontMatrixScaleY
		{
			get { return this.fontMatrix[3]; }
		}

		internal int GlyphCount
		{
			get { return this.charStrings.Length; }
		}

		internal void Read()
		{
			MemoryStream buffer = new MemoryStream();
			this.stream.CopyTo(buffer);
			this.data = buffer.ToArray();
			int pos = this.data[2];
			this.ReadIndex(ref pos);
			byte[][] topDicts = this.ReadIndex(ref pos);
			this.strings = this.ReadIndex(ref pos);
			this.globalSubrs = this.ReadIndex(ref pos);
			Dictionary<int, double[]> top = this.ReadDict(topDicts[0], 0, topDicts[0].Length);
			double scale = 1.0 / this.unitsPerEm;
			this.fontMatrix = top.ContainsKey(1207) ? top[1207] : new double[] { scale, 0.0, 0.0, scale, 0.0, 0.0 };
			int offset = (int)top[17][0];
			this.charStrings = this.ReadIndex(ref offset);
			this.isCidFont = top.ContainsKey(1230);
			if (this.isCidFont)
			{
				offset = (int)top[1236][0];
				byte[][] fontDicts = this.ReadIndex(ref offset);
				this.localSubrs = new byte[fontDicts.Length][][];
				for (int i = 0; i < fontDicts.Length; i++)
				{
					this.localSubrs[i] = this.ReadPrivateSubrs(this.ReadDict(fontDicts[i], 0, fontDicts[i].Length));
				}
				this.ReadFdSelect((int)top[1237][0]);
			}
			else
			{
				this.localSubrs = new byte[][][] { this.ReadPrivateSubrs(top) };
			}
			this.ReadCharset(top.ContainsKey(15) ? (int)top[15][0] : 0);
			this.ReadEncoding(top.ContainsKey(16) ? (int)top[16][0] : 0);
		}

		/// <summary>
		/// The charstring of a glyph by name, or by "CID:n" (a CID in a CID-keyed font, else a glyph
		/// index); fontDictIndex is the font dictionary whose subroutines the glyph calls.
		/// </summary>
		internal byte[] GetCharString(string glyphName, out int fontDictIndex)
		{
			fontDictIndex = -1;
			int glyphId = this.GetGlyphId(glyphName);
			if (glyphId < 0 || glyphId >= this.charStrings.Length)
			{
				return null;
			}
			fontDictIndex = this.fdSelect != null ? this.fdSelect[glyphId] : 0;
			return this.charStrings[glyphId];
		}

		internal byte[] GetGlobalSubroutine(int index, bool addBias)
		{
			return GetSubroutine(this.globalSubrs, index, addBias);
		}

		internal byte[] GetLocalSubroutine(int fontDictIndex, int index, bool addBias)
		{
			return GetSubroutine(this.localSubrs[fontDictIndex < 0 ? 0 : fontDictIndex], index, addBias);
		}

		internal int GetGlyphId(string glyphName)
		{
			int glyphId;
			if (glyphName != null && glyphName.StartsWith("CID:") && int.TryParse(glyphName.Substring(4), NumberStyles.Integer, CultureInfo.InvariantCulture, out glyphId))
			{
				return this.isCidFont ? Array.IndexOf(this.charset, glyphId) : glyphId;
			}
			return glyphName != null && this.glyphIds.TryGetValue(glyphName, out glyphId) ? glyphId : -1;
		}

		internal string GetGlyphName(int glyphId)
		{
			return this.isCidFont ? "CID:" + this.charset[glyphId].ToString(CultureInfo.InvariantCulture) : this.GetString(this.charset[glyphId]);
		}

		/// <summary>
		/// The advance width of a glyph in thousandths of an em: the operand that a Type 2 charstring
		/// puts before those of its first hint, move or endchar, plus nominalWidthX; else
		/// defaultWidthX (0 for no glyph).
		/// </summary>
		internal double GetGlyphWidth(int glyphId)
		{
			if (glyphId < 0 || glyphId >= this.charStrings.Length)
			{
				return 0.0;
			}
			int fontDict = this.fdSelect != null ? this.fdSelect[glyphId] : 0;
			double[] widths = fontDict < this.privateWidths.Count ? this.privateWidths[fontDict] : new double[2];
			List<double> operands = new List<double>();
			int op = this.FirstOperator(this.charStrings[glyphId], fontDict, operands, 0);
			// hmoveto and vmoveto take one operand; rmoveto, the stem hints, the masks and endchar even counts.
			bool hasWidth = op == 4 || op == 22 ? operands.Count == 2 : (op == 1 || op == 3 || op == 14 || op == 18 || op == 19 || op == 20 || op == 21 || op == 23) && operands.Count % 2 == 1;
			return (hasWidth ? widths[1] + operands[0] : widths[0]) * this.fontMatrix[0] * 1000.0;
		}

		/// <summary>The first operator of a charstring other than a subroutine call (whose operands it follows), -1 for none.</summary>
		private int FirstOperator(byte[] code, int fontDict, List<double> operands, int depth)
		{
			for (int i = 0; code != null && i < code.Length; i++)
			{
				int b0 = code[i];
				if (b0 == 28)
				{
					operands.Add((short)((code[i + 1] << 8) | code[i + 2]));
					i += 2;
				}
				else if (b0 == 255)
				{
					operands.Add(((code[i + 1] << 24) | (code[i + 2] << 16) | (code[i + 3] << 8) | code[i + 4]) / 65536.0);
					i += 4;
				}
				else if (b0 >= 32 && b0 <= 246)
				{
					operands.Add(b0 - 139);
				}
				else if (b0 >= 247 && b0 <= 250)
				{
					operands.Add((b0 - 247) * 256 + code[++i] + 108);
				}
				else if (b0 >= 251 && b0 <= 254)
				{
					operands.Add(-(b0 - 251) * 256 - code[++i] - 108);
				}
				else if ((b0 == 10 || b0 == 29) && operands.Count > 0 && depth < 10)
				{
					int index = (int)operands[operands.Count - 1];
					operands.RemoveAt(operands.Count - 1);
					int op = this.FirstOperator(b0 == 10 ? this.GetLocalSubroutine(fontDict, index, true) : this.GetGlobalSubroutine(index, true), fontDict, operands, depth + 1);
					// A subroutine that returns (11) hands its operands back to the caller.
					if (op != 11 && op != -1)
					{
						return op;
					}
				}
				else
				{
					return b0;
				}
			}
			return -1;
		}

		private static byte[] GetSubroutine(byte[][] subrs, int index, bool addBias)
		{
			if (subrs == null)
			{
				return null;
			}
			if (addBias)
			{
				index += subrs.Length < 1240 ? 107 : (subrs.Length < 33900 ? 1131 : 32768);
			}
			return index >= 0 && index < subrs.Length ? subrs[index] : null;
		}

		private byte[][] ReadPrivateSubrs(Dictionary<int, double[]> dict)
		{
			if (!dict.ContainsKey(18))
			{
				this.privateWidths.Add(new double[2]);
				return null;
			}
			int size = (int)dict[18][0];
			int offset = (int)dict[18][1];
			Dictionary<int, double[]> privateDict = this.ReadDict(this.data, offset, offset + size);
			this.privateWidths.Add(new double[] { privateDict.ContainsKey(20) ? privateDict[20][0] : 0.0, privateDict.ContainsKey(21) ? privateDict[21][0] : 0.0 });
			if (!privateDict.ContainsKey(19))
			{
				return null;
			}
			int subrsOffset = offset + (int)privateDict[19][0];
			return this.ReadIndex(ref subrsOffset);
		}

		private void ReadFdSelect(int pos)
		{
			int count = this.charStrings.Length;
			this.fdSelect = new byte[count];
			if (this.data[pos] == 0)
			{
				Array.Copy(this.data, pos + 1, this.fdSelect, 0, count);
				return;
			}
			int ranges = this.Card16(pos + 1);
			for (int i = 0; i < ranges; i++)
			{
				int start = pos + 3 + i * 3;
				int first = this.Card16(start);
				int next = this.Card16(start + 3);
				for (int glyph = first; glyph < next && glyph < count; glyph++)
				{
					this.fdSelect[glyph] = this.data[start + 2];
				}
			}
		}

		/// <summary>Charset: the SID (or CID) of each glyph; offset 0 is the ISOAdobe charset (glyph i has SID i).</summary>
		private void ReadCharset(int pos)
		{
			int count = this.charStrings.Length;
			this.charset = new int[count];
			if (pos < 3)
			{
				for (int i = 0; i < count; i++)
				{
					this.charset[i] = i;
				}
			}
			else
			{
				int format = this.data[pos++];
				int glyph = 1;
				while (glyph < count)
				{
					if (format == 0)
					{
						this.charset[glyph++] = this.Card16(pos);
						pos += 2;
						continue;
					}
					int first = this.Card16(pos);
					int left = format == 1 ? this.data[pos + 2] : this.Card16(pos + 2);
					pos += format == 1 ? 3 : 4;
					for (int i = 0; i <= left && glyph < count; i++)
					{
						this.charset[glyph++] = first + i;
					}
				}
			}
			this.glyphIds = new Dictionary<string, int>();
			for (int i = count - 1; i >= 0; i--)
			{
				this.glyphIds[this.GetGlyphName(i)] = i;
			}
		}

		/// <summary>Encoding: offset 0 is StandardEncoding; a custom one maps codes to glyph indexes, plus supplements by SID.</summary>
		private void ReadEncoding(int pos)
		{
			if (pos < 2 || this.isCidFont)
			{
				this.encoding = GlyphListTable.GetEncodingNames(EncodingKind.Standard);
				return;
			}
			this.encoding = new string[256];
			int format = this.data[pos++];
			int count = this.data[pos++];
			int glyph = 1;
			for (int i = 0; i < count; i++)
			{
				if ((format & 0x7f) == 0)
				{
					this.SetCode(this.data[pos++], glyph++);
					continue;
				}
				int first = this.data[pos];
				int left = this.data[pos + 1];
				pos += 2;
				for (int j = 0; j <= left; j++)
				{
					this.SetCode(first + j, glyph++);
				}
			}
			if ((format & 0x80) != 0)
			{
				int supplements = this.data[pos++];
				for (int i = 0; i < supplements; i++, pos += 3)
				{
					this.encoding[this.data[pos]] = this.GetString(this.Card16(pos + 1));
				}
			}
		}

		private void SetCode(int code, int glyph)
		{
			if (code < 256 && glyph < this.charset.Length)
			{
				this.encoding[code] = this.GetString(this.charset[glyph]);
			}
		}

		private string GetString(int sid)
		{
			if (sid < StandardStrings.Length)
			{
				return StandardStrings[sid];
			}
			sid -= StandardStrings.Length;
			return sid < this.strings.Length ? System.Text.Encoding.ASCII.GetString(this.strings[sid]) : ".notdef";
		}

		private int Card16(int pos)
		{
			return (this.data[pos] << 8) | this.data[pos + 1];
		}

		private byte[][] ReadIndex(ref int pos)
		{
			int count = this.Card16(pos);
			pos += 2;
			if (count == 0)
			{
				return new byte[0][];
			}
			int offSize = this.data[pos++];
			int[] offsets = new int[count + 1];
			for (int i = 0; i <= count; i++)
			{
				for (int j = 0; j < offSize; j++)
				{
					offsets[i] = (offsets[i] << 8) | this.data[pos++];
				}
			}
			int start = pos - 1;
			byte[][] items = new byte[count][];
			for (int i = 0; i < count; i++)
			{
				items[i] = new byte[offsets[i + 1] - offsets[i]];
				Array.Copy(this.data, start + offsets[i], items[i], 0, items[i].Length);
			}
			pos = start + offsets[count];
			return items;
		}

		/// <summary>A DICT: operands by operator; an escaped operator 12 x is keyed 1200 + x.</summary>
		private Dictionary<int, double[]> ReadDict(byte[] bytes, int pos, int end)
		{
			Dictionary<int, double[]> dict = new Dictionary<int, double[]>();
			List<double> operands = new List<double>();
			while (pos < end)
			{
				int b0 = bytes[pos++];
				if (b0 <= 21)
				{
					int op = b0 == 12 ? 1200 + bytes[pos++] : b0;
					dict[op] = operands.ToArray();
					operands.Clear();
				}
				else if (b0 == 28)
				{
					operands.Add((short)((bytes[pos] << 8) | bytes[pos + 1]));
					pos += 2;
				}
				else if (b0 == 29)
				{
					operands.Add((bytes[pos] << 24) | (bytes[pos + 1] << 16) | (bytes[pos + 2] << 8) | bytes[pos + 3]);
					pos += 4;
				}
				else if (b0 == 30)
				{
					operands.Add(ReadReal(bytes, ref pos));
				}
				else if (b0 >= 32 && b0 <= 246)
				{
					operands.Add(b0 - 139);
				}
				else if (b0 >= 247 && b0 <= 250)
				{
					operands.Add((b0 - 247) * 256 + bytes[pos++] + 108);
				}
				else if (b0 >= 251 && b0 <= 254)
				{
					operands.Add(-(b0 - 251) * 256 - bytes[pos++] - 108);
				}
			}
			return dict;
		}

		private static double ReadReal(byte[] bytes, ref int pos)
		{
			System.Text.StringBuilder text = new System.Text.StringBuilder();
			while (true)
			{
				int b = bytes[pos++];
				for (int shift = 4; shift >= 0; shift -= 4)
				{
					int nibble = (b >> shift) & 0xf;
					if (nibble == 0xf)
					{
						double value;
						double.TryParse(text.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
						return value;
					}
					text.Append(nibble < 10 ? nibble.ToString(CultureInfo.InvariantCulture) : (nibble == 0xa ? "." : (nibble == 0xb ? "E" : (nibble == 0xc ? "E-" : (nibble == 0xe ? "-" : "")))));
				}
			}
		}

		/// <summary>The 391 standard strings of the CFF format (SIDs 0 to 390).</summary>
		private static readonly string[] StandardStrings = (".notdef space exclam quotedbl numbersign dollar percent ampersand quoteright parenleft parenright asterisk plus comma hyphen period slash " +
			"zero one two three four five six seven eight nine colon semicolon less equal greater question at " +
			"A B C D E F G H I J K L M N O P Q R S T U V W X Y Z bracketleft backslash bracketright asciicircum underscore quoteleft " +
			"a b c d e f g h i j k l m n o p q r s t u v w x y z braceleft bar braceright asciitilde " +
			"exclamdown cent sterling fraction yen florin section currency quotesingle quotedblleft guillemotleft guilsinglleft guilsinglright fi fl " +
			"endash dagger daggerdbl periodcentered paragraph bullet quotesinglbase quotedblbase quotedblright guillemotright ellipsis perthousand questiondown " +
			"grave acute circumflex tilde macron breve dotaccent dieresis ring cedilla hungarumlaut ogonek caron emdash AE ordfeminine Lslash Oslash OE ordmasculine " +
			"ae dotlessi lslash oslash oe germandbls onesuperior logicalnot mu trademark Eth onehalf plusminus Thorn onequarter divide brokenbar degree thorn " +
			"threequarters twosuperior registered minus eth multiply threesuperior copyright Aacute Acircumflex Adieresis Agrave Aring Atilde Ccedilla Eacute " +
			"Ecircumflex Edieresis Egrave Iacute Icircumflex Idieresis Igrave Ntilde Oacute Ocircumflex Odieresis Ograve Otilde Scaron Uacute Ucircumflex Udieresis " +
			"Ugrave Yacute Ydieresis Zcaron aacute acircumflex adieresis agrave aring atilde ccedilla eacute ecircumflex edieresis egrave iacute icircumflex idieresis " +
			"igrave ntilde oacute ocircumflex odieresis ograve otilde scaron uacute ucircumflex udieresis ugrave yacute ydieresis zcaron exclamsmall Hungarumlautsmall " +
			"dollaroldstyle dollarsuperior ampersandsmall Acutesmall parenleftsuperior parenrightsuperior twodotenleader onedotenleader zerooldstyle oneoldstyle " +
			"twooldstyle threeoldstyle fouroldstyle fiveoldstyle sixoldstyle sevenoldstyle eightoldstyle nineoldstyle commasuperior threequartersemdash periodsuperior " +
			"questionsmall asuperior bsuperior centsuperior dsuperior esuperior isuperior lsuperior msuperior nsuperior osuperior rsuperior ssuperior tsuperior ff ffi ffl " +
			"parenleftinferior parenrightinferior Circumflexsmall hyphensuperior Gravesmall Asmall Bsmall Csmall Dsmall Esmall Fsmall Gsmall Hsmall Ismall Jsmall Ksmall " +
			"Lsmall Msmall Nsmall Osmall Psmall Qsmall Rsmall Ssmall Tsmall Usmall Vsmall Wsmall Xsmall Ysmall Zsmall colonmonetary onefitted rupiah Tildesmall " +
			"exclamdownsmall centoldstyle Lslashsmall Scaronsmall Zcaronsmall Dieresissmall Brevesmall Caronsmall Dotaccentsmall Macronsmall figuredash hypheninferior " +
			"Ogoneksmall Ringsmall Cedillasmall questiondownsmall oneeighth threeeighths fiveeighths seveneighths onethird twothirds zerosuperior foursuperior fivesuperior " +
			"sixsuperior sevensuperior eightsuperior ninesuperior zeroinferior oneinferior twoinferior threeinferior fourinferior fiveinferior sixinferior seveninferior " +
			"eightinferior nineinferior centinferior dollarinferior periodinferior commainferior Agravesmall Aacutesmall Acircumflexsmall Atildesmall Adieresissmall " +
			"Aringsmall AEsmall Ccedillasmall Egravesmall Eacutesmall Ecircumflexsmall Edieresissmall Igravesmall Iacutesmall Icircumflexsmall Idieresissmall Ethsmall " +
			"Ntildesmall Ogravesmall Oacutesmall Ocircumflexsmall Otildesmall Odieresissmall OEsmall Oslashsmall Ugravesmall Uacutesmall Ucircumflexsmall Udieresissmall " +
			"Yacutesmall Thornsmall Ydieresissmall 001.000 001.001 001.002 001.003 Black Bold Book Light Medium Regular Roman Semibold").Split(' ');
	}
}
