/*
 * Builds three static lookup tables, each a Dictionary from glyph-name strings such as "space",
 * "A" or "Aacute" to integer codes. Each table is filled by the same list of 223 indexer
 * assignments, with values running from 0 to 222 in order. InitializeGlyphIndexFirst fills
 * duodenaryGlyphCodes, InitializeGlyphIndexSecond fills glyphIndexSecond and
 * InitializeGlyphIndexThird fills glyphIndexThird. Each method creates a fresh dictionary and
 * stores it in its field before adding entries, so the table should be read only after its method
 * returns. Because the indexer overwrites repeated names, "bullet" ends at 125, "hyphen" ends at
 * 140, and each table holds 216 entries. The methods touch separate fields, so they can run in any
 * order.
 */
using System.Collections.Generic;
using Fonts.Parsing;
namespace PdfAppearance
{
	internal partial class TrueTypeFace : FontProgram
	{
		// Methods
		private static void InitializeGlyphIndexFirst()
		{
			// A new dictionary replaces whatever the field held, so calling this method again
			// discards the earlier table and builds it from scratch. The default string comparer
			// is ordinal and case-sensitive, so "A" and "a", or "Scaron" and "scaron", are
			// separate keys. The field points at the empty dictionary from this statement on,
			// while entries are still being added below.
			TrueTypeFace.duodenaryGlyphCodes = new Dictionary<string, int>();
			// Values start at 0 and rise by one with each assignment. The value a name receives
			// equals the number of assignments above it in this method, so "A" gets 33 because 33
			// assignments come before it.
			TrueTypeFace.duodenaryGlyphCodes["space"] = 0;
			TrueTypeFace.duodenaryGlyphCodes["exclam"] = 1;
			TrueTypeFace.duodenaryGlyphCodes["quotedbl"] = 2;
			TrueTypeFace.duodenaryGlyphCodes["numbersign"] = 3;
			TrueTypeFace.duodenaryGlyphCodes["dollar"] = 4;
			TrueTypeFace.duodenaryGlyphCodes["percent"] = 5;
			TrueTypeFace.duodenaryGlyphCodes["ampersand"] = 6;
			TrueTypeFace.duodenaryGlyphCodes["quotesingle"] = 7;
			TrueTypeFace.duodenaryGlyphCodes["parenleft"] = 8;
			TrueTypeFace.duodenaryGlyphCodes["parenright"] = 9;
			TrueTypeFace.duodenaryGlyphCodes["asterisk"] = 10;
			TrueTypeFace.duodenaryGlyphCodes["plus"] = 11;
			TrueTypeFace.duodenaryGlyphCodes["comma"] = 12;
			// "hyphen" gets 13 here, but it is assigned again further down with 140. Since the
			// indexer replaces the stored value, the table reads 140 for "hyphen" after the method
			// returns, and no key is left holding 13.
			TrueTypeFace.duodenaryGlyphCodes["hyphen"] = 13;
			TrueTypeFace.duodenaryGlyphCodes["period"] = 14;
			TrueTypeFace.duodenaryGlyphCodes["slash"] = 15;
			// The ten digit names "zero" through "nine" form one unbroken run, 16 to 25. The digit
			// named d therefore maps to 16 + d; for example, "seven" is 16 + 7 = 23.
			TrueTypeFace.duodenaryGlyphCodes["zero"] = 16;
			TrueTypeFace.duodenaryGlyphCodes["one"] = 17;
			TrueTypeFace.duodenaryGlyphCodes["two"] = 18;
			TrueTypeFace.duodenaryGlyphCodes["three"] = 19;
			TrueTypeFace.duodenaryGlyphCodes["four"] = 20;
			TrueTypeFace.duodenaryGlyphCodes["five"] = 21;
			TrueTypeFace.duodenaryGlyphCodes["six"] = 22;
			TrueTypeFace.duodenaryGlyphCodes["seven"] = 23;
			TrueTypeFace.duodenaryGlyphCodes["eight"] = 24;
			TrueTypeFace.duodenaryGlyphCodes["nine"] = 25;
			TrueTypeFace.duodenaryGlyphCodes["colon"] = 26;
			TrueTypeFace.duodenaryGlyphCodes["semicolon"] = 27;
			TrueTypeFace.duodenaryGlyphCodes["less"] = 28;
			TrueTypeFace.duodenaryGlyphCodes["equal"] = 29;
			TrueTypeFace.duodenaryGlyphCodes["greater"] = 30;
			TrueTypeFace.duodenaryGlyphCodes["question"] = 31;
			TrueTypeFace.duodenaryGlyphCodes["at"] = 32;
			// The capital letters "A" through "Z" take 33 to 58 in alphabet order. A letter at
			// zero-based position p maps to 33 + p; for example, "M" (p = 12) gives 45 and "Z" (p
			// = 25) gives 58.
			TrueTypeFace.duodenaryGlyphCodes["A"] = 33;
			TrueTypeFace.duodenaryGlyphCodes["B"] = 34;
			TrueTypeFace.duodenaryGlyphCodes["C"] = 35;
			TrueTypeFace.duodenaryGlyphCodes["D"] = 36;
			TrueTypeFace.duodenaryGlyphCodes["E"] = 37;
			TrueTypeFace.duodenaryGlyphCodes["F"] = 38;
			TrueTypeFace.duodenaryGlyphCodes["G"] = 39;
			TrueTypeFace.duodenaryGlyphCodes["H"] = 40;
			TrueTypeFace.duodenaryGlyphCodes["I"] = 41;
			TrueTypeFace.duodenaryGlyphCodes["J"] = 42;
			TrueTypeFace.duodenaryGlyphCodes["K"] = 43;
			TrueTypeFace.duodenaryGlyphCodes["L"] = 44;
			TrueTypeFace.duodenaryGlyphCodes["M"] = 45;
			TrueTypeFace.duodenaryGlyphCodes["N"] = 46;
			TrueTypeFace.duodenaryGlyphCodes["O"] = 47;
			TrueTypeFace.duodenaryGlyphCodes["P"] = 48;
			TrueTypeFace.duodenaryGlyphCodes["Q"] = 49;
			TrueTypeFace.duodenaryGlyphCodes["R"] = 50;
			TrueTypeFace.duodenaryGlyphCodes["S"] = 51;
			TrueTypeFace.duodenaryGlyphCodes["T"] = 52;
			TrueTypeFace.duodenaryGlyphCodes["U"] = 53;
			TrueTypeFace.duodenaryGlyphCodes["V"] = 54;
			TrueTypeFace.duodenaryGlyphCodes["W"] = 55;
			TrueTypeFace.duodenaryGlyphCodes["X"] = 56;
			TrueTypeFace.duodenaryGlyphCodes["Y"] = 57;
			TrueTypeFace.duodenaryGlyphCodes["Z"] = 58;
			TrueTypeFace.duodenaryGlyphCodes["bracketleft"] = 59;
			TrueTypeFace.duodenaryGlyphCodes["backslash"] = 60;
			TrueTypeFace.duodenaryGlyphCodes["bracketright"] = 61;
			TrueTypeFace.duodenaryGlyphCodes["asciicircum"] = 62;
			TrueTypeFace.duodenaryGlyphCodes["underscore"] = 63;
			TrueTypeFace.duodenaryGlyphCodes["grave"] = 64;
			// The lowercase letters "a" through "z" take 65 to 90, which is exactly 32 above their
			// capitals: "q" is 81 and "Q" is 49. With the case-sensitive comparer, each of the 52
			// single-letter names has its own entry.
			TrueTypeFace.duodenaryGlyphCodes["a"] = 65;
			TrueTypeFace.duodenaryGlyphCodes["b"] = 66;
			TrueTypeFace.duodenaryGlyphCodes["c"] = 67;
			TrueTypeFace.duodenaryGlyphCodes["d"] = 68;
			TrueTypeFace.duodenaryGlyphCodes["e"] = 69;
			TrueTypeFace.duodenaryGlyphCodes["f"] = 70;
			TrueTypeFace.duodenaryGlyphCodes["g"] = 71;
			TrueTypeFace.duodenaryGlyphCodes["h"] = 72;
			TrueTypeFace.duodenaryGlyphCodes["i"] = 73;
			TrueTypeFace.duodenaryGlyphCodes["j"] = 74;
			TrueTypeFace.duodenaryGlyphCodes["k"] = 75;
			TrueTypeFace.duodenaryGlyphCodes["l"] = 76;
			TrueTypeFace.duodenaryGlyphCodes["m"] = 77;
			TrueTypeFace.duodenaryGlyphCodes["n"] = 78;
			TrueTypeFace.duodenaryGlyphCodes["o"] = 79;
			TrueTypeFace.duodenaryGlyphCodes["p"] = 80;
			TrueTypeFace.duodenaryGlyphCodes["q"] = 81;
			TrueTypeFace.duodenaryGlyphCodes["r"] = 82;
			TrueTypeFace.duodenaryGlyphCodes["s"] = 83;
			TrueTypeFace.duodenaryGlyphCodes["t"] = 84;
			TrueTypeFace.duodenaryGlyphCodes["u"] = 85;
			TrueTypeFace.duodenaryGlyphCodes["v"] = 86;
			TrueTypeFace.duodenaryGlyphCodes["w"] = 87;
			TrueTypeFace.duodenaryGlyphCodes["x"] = 88;
			TrueTypeFace.duodenaryGlyphCodes["y"] = 89;
			TrueTypeFace.duodenaryGlyphCodes["z"] = 90;
			// The four names from "braceleft" to "asciitilde" close the first unbroken run of
			// distinct names, which starts at "space". Up to "asciitilde" (94), every value except
			// 13 is still held by its key when the method returns.
			TrueTypeFace.duodenaryGlyphCodes["braceleft"] = 91;
			TrueTypeFace.duodenaryGlyphCodes["bar"] = 92;
			TrueTypeFace.duodenaryGlyphCodes["braceright"] = 93;
			TrueTypeFace.duodenaryGlyphCodes["asciitilde"] = 94;
			// This is the first of seven assignments to "bullet", with 95, 97, 109, 111, 112, 117
			// and 125. The indexer setter adds the key if it is missing and otherwise replaces its
			// value, so the repeats raise no ArgumentException and only the last write, 125,
			// remains.
			TrueTypeFace.duodenaryGlyphCodes["bullet"] = 95;
			// "Euro" is assigned once, so its 96 survives even though the "bullet" writes on
			// either side of it are overwritten.
			TrueTypeFace.duodenaryGlyphCodes["Euro"] = 96;
			// This second "bullet" write changes the stored value from 95 to 97. After the method
			// returns, neither 95 nor 97 is the value of any key.
			TrueTypeFace.duodenaryGlyphCodes["bullet"] = 97;
			TrueTypeFace.duodenaryGlyphCodes["quotesinglbase"] = 98;
			TrueTypeFace.duodenaryGlyphCodes["florin"] = 99;
			TrueTypeFace.duodenaryGlyphCodes["quotedblbase"] = 100;
			TrueTypeFace.duodenaryGlyphCodes["ellipsis"] = 101;
			TrueTypeFace.duodenaryGlyphCodes["dagger"] = 102;
			TrueTypeFace.duodenaryGlyphCodes["daggerdbl"] = 103;
			TrueTypeFace.duodenaryGlyphCodes["circumflex"] = 104;
			TrueTypeFace.duodenaryGlyphCodes["perthousand"] = 105;
			// "Scaron" (106) and, further down, "scaron" (122) differ only in case, so both
			// remain. The same holds for "OE"/"oe" (108/124) and "Zcaron"/"zcaron" (110/126).
			TrueTypeFace.duodenaryGlyphCodes["Scaron"] = 106;
			TrueTypeFace.duodenaryGlyphCodes["guilsinglleft"] = 107;
			TrueTypeFace.duodenaryGlyphCodes["OE"] = 108;
			// The "bullet" writes here and on the two lines after the next one move its value
			// through 109, 111 and 112. The intervening "Zcaron" keeps 110 because it is never
			// reassigned.
			TrueTypeFace.duodenaryGlyphCodes["bullet"] = 109;
			TrueTypeFace.duodenaryGlyphCodes["Zcaron"] = 110;
			TrueTypeFace.duodenaryGlyphCodes["bullet"] = 111;
			TrueTypeFace.duodenaryGlyphCodes["bullet"] = 112;
			TrueTypeFace.duodenaryGlyphCodes["quoteleft"] = 113;
			TrueTypeFace.duodenaryGlyphCodes["quoteright"] = 114;
			TrueTypeFace.duodenaryGlyphCodes["quotedblleft"] = 115;
			TrueTypeFace.duodenaryGlyphCodes["quotedblright"] = 116;
			// This "bullet" write sets 117 and is itself replaced a few lines later. The quote and
			// dash names around it keep their values 113 to 116 and 118 to 119.
			TrueTypeFace.duodenaryGlyphCodes["bullet"] = 117;
			TrueTypeFace.duodenaryGlyphCodes["endash"] = 118;
			TrueTypeFace.duodenaryGlyphCodes["emdash"] = 119;
			TrueTypeFace.duodenaryGlyphCodes["tilde"] = 120;
			TrueTypeFace.duodenaryGlyphCodes["trademark"] = 121;
			TrueTypeFace.duodenaryGlyphCodes["scaron"] = 122;
			TrueTypeFace.duodenaryGlyphCodes["guilsinglright"] = 123;
			TrueTypeFace.duodenaryGlyphCodes["oe"] = 124;
			// This is the last "bullet" write, so 125 is its final value. After this line,
			// "hyphen" is the only name that appears twice in the rest of the list.
			TrueTypeFace.duodenaryGlyphCodes["bullet"] = 125;
			TrueTypeFace.duodenaryGlyphCodes["zcaron"] = 126;
			TrueTypeFace.duodenaryGlyphCodes["Ydieresis"] = 127;
			// From "exclamdown" (128) onward, values keep rising by one per line with no gaps, up
			// to the final 222.
			TrueTypeFace.duodenaryGlyphCodes["exclamdown"] = 128;
			TrueTypeFace.duodenaryGlyphCodes["cent"] = 129;
			TrueTypeFace.duodenaryGlyphCodes["sterling"] = 130;
			TrueTypeFace.duodenaryGlyphCodes["currency"] = 131;
			TrueTypeFace.duodenaryGlyphCodes["yen"] = 132;
			TrueTypeFace.duodenaryGlyphCodes["brokenbar"] = 133;
			TrueTypeFace.duodenaryGlyphCodes["section"] = 134;
			TrueTypeFace.duodenaryGlyphCodes["dieresis"] = 135;
			TrueTypeFace.duodenaryGlyphCodes["copyright"] = 136;
			TrueTypeFace.duodenaryGlyphCodes["ordfeminine"] = 137;
			TrueTypeFace.duodenaryGlyphCodes["guillemotleft"] = 138;
			TrueTypeFace.duodenaryGlyphCodes["logicalnot"] = 139;
			// "hyphen" is written a second time, and its 140 replaces the 13 set near the top. A
			// reader asking for "hyphen" therefore gets 140, and the table's Count does not grow.
			TrueTypeFace.duodenaryGlyphCodes["hyphen"] = 140;
			TrueTypeFace.duodenaryGlyphCodes["registered"] = 141;
			TrueTypeFace.duodenaryGlyphCodes["macron"] = 142;
			TrueTypeFace.duodenaryGlyphCodes["degree"] = 143;
			TrueTypeFace.duodenaryGlyphCodes["plusminus"] = 144;
			TrueTypeFace.duodenaryGlyphCodes["twosuperior"] = 145;
			TrueTypeFace.duodenaryGlyphCodes["threesuperior"] = 146;
			TrueTypeFace.duodenaryGlyphCodes["acute"] = 147;
			TrueTypeFace.duodenaryGlyphCodes["mu"] = 148;
			TrueTypeFace.duodenaryGlyphCodes["paragraph"] = 149;
			TrueTypeFace.duodenaryGlyphCodes["periodcentered"] = 150;
			TrueTypeFace.duodenaryGlyphCodes["cedilla"] = 151;
			TrueTypeFace.duodenaryGlyphCodes["onesuperior"] = 152;
			TrueTypeFace.duodenaryGlyphCodes["ordmasculine"] = 153;
			TrueTypeFace.duodenaryGlyphCodes["guillemotright"] = 154;
			TrueTypeFace.duodenaryGlyphCodes["onequarter"] = 155;
			TrueTypeFace.duodenaryGlyphCodes["onehalf"] = 156;
			TrueTypeFace.duodenaryGlyphCodes["threequarters"] = 157;
			TrueTypeFace.duodenaryGlyphCodes["questiondown"] = 158;
			// The accented capitals from "Agrave" (159) to "Thorn" (189) form a consecutive run.
			// "multiply" sits inside it at 182, so "Oslash" is 183 rather than 182.
			TrueTypeFace.duodenaryGlyphCodes["Agrave"] = 159;
			TrueTypeFace.duodenaryGlyphCodes["Aacute"] = 160;
			TrueTypeFace.duodenaryGlyphCodes["Acircumflex"] = 161;
			TrueTypeFace.duodenaryGlyphCodes["Atilde"] = 162;
			TrueTypeFace.duodenaryGlyphCodes["Adieresis"] = 163;
			TrueTypeFace.duodenaryGlyphCodes["Aring"] = 164;
			TrueTypeFace.duodenaryGlyphCodes["AE"] = 165;
			TrueTypeFace.duodenaryGlyphCodes["Ccedilla"] = 166;
			TrueTypeFace.duodenaryGlyphCodes["Egrave"] = 167;
			TrueTypeFace.duodenaryGlyphCodes["Eacute"] = 168;
			TrueTypeFace.duodenaryGlyphCodes["Ecircumflex"] = 169;
			TrueTypeFace.duodenaryGlyphCodes["Edieresis"] = 170;
			TrueTypeFace.duodenaryGlyphCodes["Igrave"] = 171;
			TrueTypeFace.duodenaryGlyphCodes["Iacute"] = 172;
			TrueTypeFace.duodenaryGlyphCodes["Icircumflex"] = 173;
			TrueTypeFace.duodenaryGlyphCodes["Idieresis"] = 174;
			TrueTypeFace.duodenaryGlyphCodes["Eth"] = 175;
			TrueTypeFace.duodenaryGlyphCodes["Ntilde"] = 176;
			TrueTypeFace.duodenaryGlyphCodes["Ograve"] = 177;
			TrueTypeFace.duodenaryGlyphCodes["Oacute"] = 178;
			TrueTypeFace.duodenaryGlyphCodes["Ocircumflex"] = 179;
			TrueTypeFace.duodenaryGlyphCodes["Otilde"] = 180;
			TrueTypeFace.duodenaryGlyphCodes["Odieresis"] = 181;
			TrueTypeFace.duodenaryGlyphCodes["multiply"] = 182;
			TrueTypeFace.duodenaryGlyphCodes["Oslash"] = 183;
			TrueTypeFace.duodenaryGlyphCodes["Ugrave"] = 184;
			TrueTypeFace.duodenaryGlyphCodes["Uacute"] = 185;
			TrueTypeFace.duodenaryGlyphCodes["Ucircumflex"] = 186;
			TrueTypeFace.duodenaryGlyphCodes["Udieresis"] = 187;
			TrueTypeFace.duodenaryGlyphCodes["Yacute"] = 188;
			TrueTypeFace.duodenaryGlyphCodes["Thorn"] = 189;
			TrueTypeFace.duodenaryGlyphCodes["germandbls"] = 190;
			// Each lowercase accented name here is 32 above its capital counterpart: "Agrave" 159
			// becomes "agrave" 191, and "Ntilde" 176 becomes "ntilde" 208. "divide" (214) likewise
			// sits 32 above "multiply" (182).
			TrueTypeFace.duodenaryGlyphCodes["agrave"] = 191;
			TrueTypeFace.duodenaryGlyphCodes["aacute"] = 192;
			TrueTypeFace.duodenaryGlyphCodes["acircumflex"] = 193;
			TrueTypeFace.duodenaryGlyphCodes["atilde"] = 194;
			TrueTypeFace.duodenaryGlyphCodes["adieresis"] = 195;
			TrueTypeFace.duodenaryGlyphCodes["aring"] = 196;
			TrueTypeFace.duodenaryGlyphCodes["ae"] = 197;
			TrueTypeFace.duodenaryGlyphCodes["ccedilla"] = 198;
			TrueTypeFace.duodenaryGlyphCodes["egrave"] = 199;
			TrueTypeFace.duodenaryGlyphCodes["eacute"] = 200;
			TrueTypeFace.duodenaryGlyphCodes["ecircumflex"] = 201;
			TrueTypeFace.duodenaryGlyphCodes["edieresis"] = 202;
			TrueTypeFace.duodenaryGlyphCodes["igrave"] = 203;
			TrueTypeFace.duodenaryGlyphCodes["iacute"] = 204;
			TrueTypeFace.duodenaryGlyphCodes["icircumflex"] = 205;
			TrueTypeFace.duodenaryGlyphCodes["idieresis"] = 206;
			TrueTypeFace.duodenaryGlyphCodes["eth"] = 207;
			TrueTypeFace.duodenaryGlyphCodes["ntilde"] = 208;
			TrueTypeFace.duodenaryGlyphCodes["ograve"] = 209;
			TrueTypeFace.duodenaryGlyphCodes["oacute"] = 210;
			TrueTypeFace.duodenaryGlyphCodes["ocircumflex"] = 211;
			TrueTypeFace.duodenaryGlyphCodes["otilde"] = 212;
			TrueTypeFace.duodenaryGlyphCodes["odieresis"] = 213;
			TrueTypeFace.duodenaryGlyphCodes["divide"] = 214;
			TrueTypeFace.duodenaryGlyphCodes["oslash"] = 215;
			TrueTypeFace.duodenaryGlyphCodes["ugrave"] = 216;
			TrueTypeFace.duodenaryGlyphCodes["uacute"] = 217;
			TrueTypeFace.duodenaryGlyphCodes["ucircumflex"] = 218;
			TrueTypeFace.duodenaryGlyphCodes["udieresis"] = 219;
			TrueTypeFace.duodenaryGlyphCodes["yacute"] = 220;
			TrueTypeFace.duodenaryGlyphCodes["thorn"] = 221;
			// This last write gives the highest value, 222. The table ends with 216 keys: 223
			// assignments minus six repeated "bullet" writes and one repeated "hyphen". A name not
			// in the list has no entry, so reading it through the indexer throws
			// KeyNotFoundException, while TryGetValue returns false.
			TrueTypeFace.duodenaryGlyphCodes["ydieresis"] = 222;
		}

		/// <summary>
		/// Builds glyphIndexSecond with the same 223 name and value assignments, in the same order,
		/// as the duodenaryGlyphCodes table. It ends with the same 216 keys and the same final
		/// values, including "bullet" at 125 and "hyphen" at 140.
		/// </summary>
		private static void InitializeGlyphIndexSecond()
		{
			// This is a separate Dictionary instance from the other two tables, so changing an
			// entry here leaves them untouched. It is stored in the field before it is filled, so
			// reads should wait until this method returns.
			TrueTypeFace.glyphIndexSecond = new Dictionary<string, int>();
			// Values again start at 0 and rise by one per assignment, so a name's value is its
			// count of predecessors in this method. For example, "period" has 14 assignments above
			// it and gets 14.
			TrueTypeFace.glyphIndexSecond["space"] = 0;
			TrueTypeFace.glyphIndexSecond["exclam"] = 1;
			TrueTypeFace.glyphIndexSecond["quotedbl"] = 2;
			TrueTypeFace.glyphIndexSecond["numbersign"] = 3;
			TrueTypeFace.glyphIndexSecond["dollar"] = 4;
			TrueTypeFace.glyphIndexSecond["percent"] = 5;
			TrueTypeFace.glyphIndexSecond["ampersand"] = 6;
			TrueTypeFace.glyphIndexSecond["quotesingle"] = 7;
			TrueTypeFace.glyphIndexSecond["parenleft"] = 8;
			TrueTypeFace.glyphIndexSecond["parenright"] = 9;
			TrueTypeFace.glyphIndexSecond["asterisk"] = 10;
			TrueTypeFace.glyphIndexSecond["plus"] = 11;
			TrueTypeFace.glyphIndexSecond["comma"] = 12;
			// As in the first table, the 13 assigned to "hyphen" here is later replaced by 140,
			// and no key holds 13 once the method finishes.
			TrueTypeFace.glyphIndexSecond["hyphen"] = 13;
			TrueTypeFace.glyphIndexSecond["period"] = 14;
			TrueTypeFace.glyphIndexSecond["slash"] = 15;
			TrueTypeFace.glyphIndexSecond["zero"] = 16;
			TrueTypeFace.glyphIndexSecond["one"] = 17;
			TrueTypeFace.glyphIndexSecond["two"] = 18;
			TrueTypeFace.glyphIndexSecond["three"] = 19;
			TrueTypeFace.glyphIndexSecond["four"] = 20;
			TrueTypeFace.glyphIndexSecond["five"] = 21;
			TrueTypeFace.glyphIndexSecond["six"] = 22;
			TrueTypeFace.glyphIndexSecond["seven"] = 23;
			TrueTypeFace.glyphIndexSecond["eight"] = 24;
			TrueTypeFace.glyphIndexSecond["nine"] = 25;
			TrueTypeFace.glyphIndexSecond["colon"] = 26;
			TrueTypeFace.glyphIndexSecond["semicolon"] = 27;
			TrueTypeFace.glyphIndexSecond["less"] = 28;
			TrueTypeFace.glyphIndexSecond["equal"] = 29;
			TrueTypeFace.glyphIndexSecond["greater"] = 30;
			TrueTypeFace.glyphIndexSecond["question"] = 31;
			TrueTypeFace.glyphIndexSecond["at"] = 32;
			TrueTypeFace.glyphIndexSecond["A"] = 33;
			TrueTypeFace.glyphIndexSecond["B"] = 34;
			TrueTypeFace.glyphIndexSecond["C"] = 35;
			TrueTypeFace.glyphIndexSecond["D"] = 36;
			TrueTypeFace.glyphIndexSecond["E"] = 37;
			TrueTypeFace.glyphIndexSecond["F"] = 38;
			TrueTypeFace.glyphIndexSecond["G"] = 39;
			TrueTypeFace.glyphIndexSecond["H"] = 40;
			TrueTypeFace.glyphIndexSecond["I"] = 41;
			TrueTypeFace.glyphIndexSecond["J"] = 42;
			TrueTypeFace.glyphIndexSecond["K"] = 43;
			TrueTypeFace.glyphIndexSecond["L"] = 44;
			TrueTypeFace.glyphIndexSecond["M"] = 45;
			TrueTypeFace.glyphIndexSecond["N"] = 46;
			TrueTypeFace.glyphIndexSecond["O"] = 47;
			TrueTypeFace.glyphIndexSecond["P"] = 48;
			TrueTypeFace.glyphIndexSecond["Q"] = 49;
			TrueTypeFace.glyphIndexSecond["R"] = 50;
			TrueTypeFace.glyphIndexSecond["S"] = 51;
			TrueTypeFace.glyphIndexSecond["T"] = 52;
			TrueTypeFace.glyphIndexSecond["U"] = 53;
			TrueTypeFace.glyphIndexSecond["V"] = 54;
			TrueTypeFace.glyphIndexSecond["W"] = 55;
			TrueTypeFace.glyphIndexSecond["X"] = 56;
			TrueTypeFace.glyphIndexSecond["Y"] = 57;
			TrueTypeFace.glyphIndexSecond["Z"] = 58;
			TrueTypeFace.glyphIndexSecond["bracketleft"] = 59;
			TrueTypeFace.glyphIndexSecond["backslash"] = 60;
			TrueTypeFace.glyphIndexSecond["bracketright"] = 61;
			TrueTypeFace.glyphIndexSecond["asciicircum"] = 62;
			TrueTypeFace.glyphIndexSecond["underscore"] = 63;
			TrueTypeFace.glyphIndexSecond["grave"] = 64;
			TrueTypeFace.glyphIndexSecond["a"] = 65;
			TrueTypeFace.glyphIndexSecond["b"] = 66;
			TrueTypeFace.glyphIndexSecond["c"] = 67;
			TrueTypeFace.glyphIndexSecond["d"] = 68;
			TrueTypeFace.glyphIndexSecond["e"] = 69;
			TrueTypeFace.glyphIndexSecond["f"] = 70;
			TrueTypeFace.glyphIndexSecond["g"] = 71;
			TrueTypeFace.glyphIndexSecond["h"] = 72;
			TrueTypeFace.glyphIndexSecond["i"] = 73;
			TrueTypeFace.glyphIndexSecond["j"] = 74;
			TrueTypeFace.glyphIndexSecond["k"] = 75;
			TrueTypeFace.glyphIndexSecond["l"] = 76;
			TrueTypeFace.glyphIndexSecond["m"] = 77;
			TrueTypeFace.glyphIndexSecond["n"] = 78;
			TrueTypeFace.glyphIndexSecond["o"] = 79;
			TrueTypeFace.glyphIndexSecond["p"] = 80;
			TrueTypeFace.glyphIndexSecond["q"] = 81;
			TrueTypeFace.glyphIndexSecond["r"] = 82;
			TrueTypeFace.glyphIndexSecond["s"] = 83;
			TrueTypeFace.glyphIndexSecond["t"] = 84;
			TrueTypeFace.glyphIndexSecond["u"] = 85;
			TrueTypeFace.glyphIndexSecond["v"] = 86;
			TrueTypeFace.glyphIndexSecond["w"] = 87;
			TrueTypeFace.glyphIndexSecond["x"] = 88;
			TrueTypeFace.glyphIndexSecond["y"] = 89;
			TrueTypeFace.glyphIndexSecond["z"] = 90;
			TrueTypeFace.glyphIndexSecond["braceleft"] = 91;
			TrueTypeFace.glyphIndexSecond["bar"] = 92;
			TrueTypeFace.glyphIndexSecond["braceright"] = 93;
			TrueTypeFace.glyphIndexSecond["asciitilde"] = 94;
			// This starts the same chain of seven "bullet" writes (95 through 125). The indexer
			// replaces the value each time, so glyphIndexSecond["bullet"] reads 125 when the
			// method returns, and 95, 97, 109, 111, 112 and 117 are left without a key.
			TrueTypeFace.glyphIndexSecond["bullet"] = 95;
			TrueTypeFace.glyphIndexSecond["Euro"] = 96;
			TrueTypeFace.glyphIndexSecond["bullet"] = 97;
			TrueTypeFace.glyphIndexSecond["quotesinglbase"] = 98;
			TrueTypeFace.glyphIndexSecond["florin"] = 99;
			TrueTypeFace.glyphIndexSecond["quotedblbase"] = 100;
			TrueTypeFace.glyphIndexSecond["ellipsis"] = 101;
			TrueTypeFace.glyphIndexSecond["dagger"] = 102;
			TrueTypeFace.glyphIndexSecond["daggerdbl"] = 103;
			TrueTypeFace.glyphIndexSecond["circumflex"] = 104;
			TrueTypeFace.glyphIndexSecond["perthousand"] = 105;
			TrueTypeFace.glyphIndexSecond["Scaron"] = 106;
			TrueTypeFace.glyphIndexSecond["guilsinglleft"] = 107;
			TrueTypeFace.glyphIndexSecond["OE"] = 108;
			TrueTypeFace.glyphIndexSecond["bullet"] = 109;
			TrueTypeFace.glyphIndexSecond["Zcaron"] = 110;
			TrueTypeFace.glyphIndexSecond["bullet"] = 111;
			TrueTypeFace.glyphIndexSecond["bullet"] = 112;
			TrueTypeFace.glyphIndexSecond["quoteleft"] = 113;
			TrueTypeFace.glyphIndexSecond["quoteright"] = 114;
			TrueTypeFace.glyphIndexSecond["quotedblleft"] = 115;
			TrueTypeFace.glyphIndexSecond["quotedblright"] = 116;
			TrueTypeFace.glyphIndexSecond["bullet"] = 117;
			TrueTypeFace.glyphIndexSecond["endash"] = 118;
			TrueTypeFace.glyphIndexSecond["emdash"] = 119;
			TrueTypeFace.glyphIndexSecond["tilde"] = 120;
			TrueTypeFace.glyphIndexSecond["trademark"] = 121;
			TrueTypeFace.glyphIndexSecond["scaron"] = 122;
			TrueTypeFace.glyphIndexSecond["guilsinglright"] = 123;
			TrueTypeFace.glyphIndexSecond["oe"] = 124;
			// This final "bullet" write fixes the value at 125. The following "zcaron" (126) and
			// "Ydieresis" (127) are single writes and keep their values.
			TrueTypeFace.glyphIndexSecond["bullet"] = 125;
			TrueTypeFace.glyphIndexSecond["zcaron"] = 126;
			TrueTypeFace.glyphIndexSecond["Ydieresis"] = 127;
			TrueTypeFace.glyphIndexSecond["exclamdown"] = 128;
			TrueTypeFace.glyphIndexSecond["cent"] = 129;
			TrueTypeFace.glyphIndexSecond["sterling"] = 130;
			TrueTypeFace.glyphIndexSecond["currency"] = 131;
			TrueTypeFace.glyphIndexSecond["yen"] = 132;
			TrueTypeFace.glyphIndexSecond["brokenbar"] = 133;
			TrueTypeFace.glyphIndexSecond["section"] = 134;
			TrueTypeFace.glyphIndexSecond["dieresis"] = 135;
			TrueTypeFace.glyphIndexSecond["copyright"] = 136;
			TrueTypeFace.glyphIndexSecond["ordfeminine"] = 137;
			TrueTypeFace.glyphIndexSecond["guillemotleft"] = 138;
			TrueTypeFace.glyphIndexSecond["logicalnot"] = 139;
			// The second "hyphen" write overwrites 13 with 140, leaving Count unchanged.
			TrueTypeFace.glyphIndexSecond["hyphen"] = 140;
			TrueTypeFace.glyphIndexSecond["registered"] = 141;
			TrueTypeFace.glyphIndexSecond["macron"] = 142;
			TrueTypeFace.glyphIndexSecond["degree"] = 143;
			TrueTypeFace.glyphIndexSecond["plusminus"] = 144;
			TrueTypeFace.glyphIndexSecond["twosuperior"] = 145;
			TrueTypeFace.glyphIndexSecond["threesuperior"] = 146;
			TrueTypeFace.glyphIndexSecond["acute"] = 147;
			TrueTypeFace.glyphIndexSecond["mu"] = 148;
			TrueTypeFace.glyphIndexSecond["paragraph"] = 149;
			TrueTypeFace.glyphIndexSecond["periodcentered"] = 150;
			TrueTypeFace.glyphIndexSecond["cedilla"] = 151;
			TrueTypeFace.glyphIndexSecond["onesuperior"] = 152;
			TrueTypeFace.glyphIndexSecond["ordmasculine"] = 153;
			TrueTypeFace.glyphIndexSecond["guillemotright"] = 154;
			TrueTypeFace.glyphIndexSecond["onequarter"] = 155;
			TrueTypeFace.glyphIndexSecond["onehalf"] = 156;
			TrueTypeFace.glyphIndexSecond["threequarters"] = 157;
			TrueTypeFace.glyphIndexSecond["questiondown"] = 158;
			// The accented capitals begin here at 159. Looking up "Agrave" returns 159, and its
			// lowercase form "agrave" returns 191, since the comparer keeps the two apart.
			TrueTypeFace.glyphIndexSecond["Agrave"] = 159;
			TrueTypeFace.glyphIndexSecond["Aacute"] = 160;
			TrueTypeFace.glyphIndexSecond["Acircumflex"] = 161;
			TrueTypeFace.glyphIndexSecond["Atilde"] = 162;
			TrueTypeFace.glyphIndexSecond["Adieresis"] = 163;
			TrueTypeFace.glyphIndexSecond["Aring"] = 164;
			TrueTypeFace.glyphIndexSecond["AE"] = 165;
			TrueTypeFace.glyphIndexSecond["Ccedilla"] = 166;
			TrueTypeFace.glyphIndexSecond["Egrave"] = 167;
			TrueTypeFace.glyphIndexSecond["Eacute"] = 168;
			TrueTypeFace.glyphIndexSecond["Ecircumflex"] = 169;
			TrueTypeFace.glyphIndexSecond["Edieresis"] = 170;
			TrueTypeFace.glyphIndexSecond["Igrave"] = 171;
			TrueTypeFace.glyphIndexSecond["Iacute"] = 172;
			TrueTypeFace.glyphIndexSecond["Icircumflex"] = 173;
			TrueTypeFace.glyphIndexSecond["Idieresis"] = 174;
			TrueTypeFace.glyphIndexSecond["Eth"] = 175;
			TrueTypeFace.glyphIndexSecond["Ntilde"] = 176;
			TrueTypeFace.glyphIndexSecond["Ograve"] = 177;
			TrueTypeFace.glyphIndexSecond["Oacute"] = 178;
			TrueTypeFace.glyphIndexSecond["Ocircumflex"] = 179;
			TrueTypeFace.glyphIndexSecond["Otilde"] = 180;
			TrueTypeFace.glyphIndexSecond["Odieresis"] = 181;
			TrueTypeFace.glyphIndexSecond["multiply"] = 182;
			TrueTypeFace.glyphIndexSecond["Oslash"] = 183;
			TrueTypeFace.glyphIndexSecond["Ugrave"] = 184;
			TrueTypeFace.glyphIndexSecond["Uacute"] = 185;
			TrueTypeFace.glyphIndexSecond["Ucircumflex"] = 186;
			TrueTypeFace.glyphIndexSecond["Udieresis"] = 187;
			TrueTypeFace.glyphIndexSecond["Yacute"] = 188;
			TrueTypeFace.glyphIndexSecond["Thorn"] = 189;
			TrueTypeFace.glyphIndexSecond["germandbls"] = 190;
			TrueTypeFace.glyphIndexSecond["agrave"] = 191;
			TrueTypeFace.glyphIndexSecond["aacute"] = 192;
			TrueTypeFace.glyphIndexSecond["acircumflex"] = 193;
			TrueTypeFace.glyphIndexSecond["atilde"] = 194;
			TrueTypeFace.glyphIndexSecond["adieresis"] = 195;
			TrueTypeFace.glyphIndexSecond["aring"] = 196;
			TrueTypeFace.glyphIndexSecond["ae"] = 197;
			TrueTypeFace.glyphIndexSecond["ccedilla"] = 198;
			TrueTypeFace.glyphIndexSecond["egrave"] = 199;
			TrueTypeFace.glyphIndexSecond["eacute"] = 200;
			TrueTypeFace.glyphIndexSecond["ecircumflex"] = 201;
			TrueTypeFace.glyphIndexSecond["edieresis"] = 202;
			TrueTypeFace.glyphIndexSecond["igrave"] = 203;
			TrueTypeFace.glyphIndexSecond["iacute"] = 204;
			TrueTypeFace.glyphIndexSecond["icircumflex"] = 205;
			TrueTypeFace.glyphIndexSecond["idieresis"] = 206;
			TrueTypeFace.glyphIndexSecond["eth"] = 207;
			TrueTypeFace.glyphIndexSecond["ntilde"] = 208;
			TrueTypeFace.glyphIndexSecond["ograve"] = 209;
			TrueTypeFace.glyphIndexSecond["oacute"] = 210;
			TrueTypeFace.glyphIndexSecond["ocircumflex"] = 211;
			TrueTypeFace.glyphIndexSecond["otilde"] = 212;
			TrueTypeFace.glyphIndexSecond["odieresis"] = 213;
			TrueTypeFace.glyphIndexSecond["divide"] = 214;
			TrueTypeFace.glyphIndexSecond["oslash"] = 215;
			TrueTypeFace.glyphIndexSecond["ugrave"] = 216;
			TrueTypeFace.glyphIndexSecond["uacute"] = 217;
			TrueTypeFace.glyphIndexSecond["ucircumflex"] = 218;
			TrueTypeFace.glyphIndexSecond["udieresis"] = 219;
			TrueTypeFace.glyphIndexSecond["yacute"] = 220;
			TrueTypeFace.glyphIndexSecond["thorn"] = 221;
			// The final assignment gives "ydieresis" 222, distinct from "Ydieresis" at 127. As
			// with the first table, 216 keys remain, and the largest value stored is 222.
			TrueTypeFace.glyphIndexSecond["ydieresis"] = 222;
		}

		/// <summary>
		/// Builds glyphIndexThird with the same assignment list as the other two methods, so it
		/// yields the same 216 final pairs in its own dictionary.
		/// </summary>
		private static void InitializeGlyphIndexThird()
		{
			// The fresh dictionary replaces any earlier glyphIndexThird table. It uses the
			// case-sensitive default comparer, so "Eth" (175) and "eth" (207) stay distinct keys.
			TrueTypeFace.glyphIndexThird = new Dictionary<string, int>();
			// Values rise by one per assignment from 0 here. For example, "question" has 31 names
			// above it and so maps to 31, and "at" follows with 32.
			TrueTypeFace.glyphIndexThird["space"] = 0;
			TrueTypeFace.glyphIndexThird["exclam"] = 1;
			TrueTypeFace.glyphIndexThird["quotedbl"] = 2;
			TrueTypeFace.glyphIndexThird["numbersign"] = 3;
			TrueTypeFace.glyphIndexThird["dollar"] = 4;
			TrueTypeFace.glyphIndexThird["percent"] = 5;
			TrueTypeFace.glyphIndexThird["ampersand"] = 6;
			TrueTypeFace.glyphIndexThird["quotesingle"] = 7;
			TrueTypeFace.glyphIndexThird["parenleft"] = 8;
			TrueTypeFace.glyphIndexThird["parenright"] = 9;
			TrueTypeFace.glyphIndexThird["asterisk"] = 10;
			TrueTypeFace.glyphIndexThird["plus"] = 11;
			TrueTypeFace.glyphIndexThird["comma"] = 12;
			// The "hyphen" value of 13 set here does not survive; the later write of 140 takes its
			// place.
			TrueTypeFace.glyphIndexThird["hyphen"] = 13;
			TrueTypeFace.glyphIndexThird["period"] = 14;
			TrueTypeFace.glyphIndexThird["slash"] = 15;
			TrueTypeFace.glyphIndexThird["zero"] = 16;
			TrueTypeFace.glyphIndexThird["one"] = 17;
			TrueTypeFace.glyphIndexThird["two"] = 18;
			TrueTypeFace.glyphIndexThird["three"] = 19;
			TrueTypeFace.glyphIndexThird["four"] = 20;
			TrueTypeFace.glyphIndexThird["five"] = 21;
			TrueTypeFace.glyphIndexThird["six"] = 22;
			TrueTypeFace.glyphIndexThird["seven"] = 23;
			TrueTypeFace.glyphIndexThird["eight"] = 24;
			TrueTypeFace.glyphIndexThird["nine"] = 25;
			TrueTypeFace.glyphIndexThird["colon"] = 26;
			TrueTypeFace.glyphIndexThird["semicolon"] = 27;
			TrueTypeFace.glyphIndexThird["less"] = 28;
			TrueTypeFace.glyphIndexThird["equal"] = 29;
			TrueTypeFace.glyphIndexThird["greater"] = 30;
			TrueTypeFace.glyphIndexThird["question"] = 31;
			TrueTypeFace.glyphIndexThird["at"] = 32;
			TrueTypeFace.glyphIndexThird["A"] = 33;
			TrueTypeFace.glyphIndexThird["B"] = 34;
			TrueTypeFace.glyphIndexThird["C"] = 35;
			TrueTypeFace.glyphIndexThird["D"] = 36;
			TrueTypeFace.glyphIndexThird["E"] = 37;
			TrueTypeFace.glyphIndexThird["F"] = 38;
			TrueTypeFace.glyphIndexThird["G"] = 39;
			TrueTypeFace.glyphIndexThird["H"] = 40;
			TrueTypeFace.glyphIndexThird["I"] = 41;
			TrueTypeFace.glyphIndexThird["J"] = 42;
			TrueTypeFace.glyphIndexThird["K"] = 43;
			TrueTypeFace.glyphIndexThird["L"] = 44;
			TrueTypeFace.glyphIndexThird["M"] = 45;
			TrueTypeFace.glyphIndexThird["N"] = 46;
			TrueTypeFace.glyphIndexThird["O"] = 47;
			TrueTypeFace.glyphIndexThird["P"] = 48;
			TrueTypeFace.glyphIndexThird["Q"] = 49;
			TrueTypeFace.glyphIndexThird["R"] = 50;
			TrueTypeFace.glyphIndexThird["S"] = 51;
			TrueTypeFace.glyphIndexThird["T"] = 52;
			TrueTypeFace.glyphIndexThird["U"] = 53;
			TrueTypeFace.glyphIndexThird["V"] = 54;
			TrueTypeFace.glyphIndexThird["W"] = 55;
			TrueTypeFace.glyphIndexThird["X"] = 56;
			TrueTypeFace.glyphIndexThird["Y"] = 57;
			TrueTypeFace.glyphIndexThird["Z"] = 58;
			TrueTypeFace.glyphIndexThird["bracketleft"] = 59;
			TrueTypeFace.glyphIndexThird["backslash"] = 60;
			TrueTypeFace.glyphIndexThird["bracketright"] = 61;
			TrueTypeFace.glyphIndexThird["asciicircum"] = 62;
			TrueTypeFace.glyphIndexThird["underscore"] = 63;
			TrueTypeFace.glyphIndexThird["grave"] = 64;
			TrueTypeFace.glyphIndexThird["a"] = 65;
			TrueTypeFace.glyphIndexThird["b"] = 66;
			TrueTypeFace.glyphIndexThird["c"] = 67;
			TrueTypeFace.glyphIndexThird["d"] = 68;
			TrueTypeFace.glyphIndexThird["e"] = 69;
			TrueTypeFace.glyphIndexThird["f"] = 70;
			TrueTypeFace.glyphIndexThird["g"] = 71;
			TrueTypeFace.glyphIndexThird["h"] = 72;
			TrueTypeFace.glyphIndexThird["i"] = 73;
			TrueTypeFace.glyphIndexThird["j"] = 74;
			TrueTypeFace.glyphIndexThird["k"] = 75;
			TrueTypeFace.glyphIndexThird["l"] = 76;
			TrueTypeFace.glyphIndexThird["m"] = 77;
			TrueTypeFace.glyphIndexThird["n"] = 78;
			TrueTypeFace.glyphIndexThird["o"] = 79;
			TrueTypeFace.glyphIndexThird["p"] = 80;
			TrueTypeFace.glyphIndexThird["q"] = 81;
			TrueTypeFace.glyphIndexThird["r"] = 82;
			TrueTypeFace.glyphIndexThird["s"] = 83;
			TrueTypeFace.glyphIndexThird["t"] = 84;
			TrueTypeFace.glyphIndexThird["u"] = 85;
			TrueTypeFace.glyphIndexThird["v"] = 86;
			TrueTypeFace.glyphIndexThird["w"] = 87;
			TrueTypeFace.glyphIndexThird["x"] = 88;
			TrueTypeFace.glyphIndexThird["y"] = 89;
			TrueTypeFace.glyphIndexThird["z"] = 90;
			TrueTypeFace.glyphIndexThird["braceleft"] = 91;
			TrueTypeFace.glyphIndexThird["bar"] = 92;
			TrueTypeFace.glyphIndexThird["braceright"] = 93;
			TrueTypeFace.glyphIndexThird["asciitilde"] = 94;
			// The seven "bullet" writes in this table follow the same order as in the others. Only
			// the last one, 125, is kept, so reverse reasoning from a value such as 95 or 117 back
			// to a name finds no key.
			TrueTypeFace.glyphIndexThird["bullet"] = 95;
			TrueTypeFace.glyphIndexThird["Euro"] = 96;
			TrueTypeFace.glyphIndexThird["bullet"] = 97;
			TrueTypeFace.glyphIndexThird["quotesinglbase"] = 98;
			TrueTypeFace.glyphIndexThird["florin"] = 99;
			TrueTypeFace.glyphIndexThird["quotedblbase"] = 100;
			TrueTypeFace.glyphIndexThird["ellipsis"] = 101;
			TrueTypeFace.glyphIndexThird["dagger"] = 102;
			TrueTypeFace.glyphIndexThird["daggerdbl"] = 103;
			TrueTypeFace.glyphIndexThird["circumflex"] = 104;
			TrueTypeFace.glyphIndexThird["perthousand"] = 105;
			TrueTypeFace.glyphIndexThird["Scaron"] = 106;
			TrueTypeFace.glyphIndexThird["guilsinglleft"] = 107;
			TrueTypeFace.glyphIndexThird["OE"] = 108;
			TrueTypeFace.glyphIndexThird["bullet"] = 109;
			TrueTypeFace.glyphIndexThird["Zcaron"] = 110;
			TrueTypeFace.glyphIndexThird["bullet"] = 111;
			TrueTypeFace.glyphIndexThird["bullet"] = 112;
			TrueTypeFace.glyphIndexThird["quoteleft"] = 113;
			TrueTypeFace.glyphIndexThird["quoteright"] = 114;
			TrueTypeFace.glyphIndexThird["quotedblleft"] = 115;
			TrueTypeFace.glyphIndexThird["quotedblright"] = 116;
			TrueTypeFace.glyphIndexThird["bullet"] = 117;
			TrueTypeFace.glyphIndexThird["endash"] = 118;
			TrueTypeFace.glyphIndexThird["emdash"] = 119;
			TrueTypeFace.glyphIndexThird["tilde"] = 120;
			TrueTypeFace.glyphIndexThird["trademark"] = 121;
			TrueTypeFace.glyphIndexThird["scaron"] = 122;
			TrueTypeFace.glyphIndexThird["guilsinglright"] = 123;
			TrueTypeFace.glyphIndexThird["oe"] = 124;
			TrueTypeFace.glyphIndexThird["bullet"] = 125;
			TrueTypeFace.glyphIndexThird["zcaron"] = 126;
			TrueTypeFace.glyphIndexThird["Ydieresis"] = 127;
			TrueTypeFace.glyphIndexThird["exclamdown"] = 128;
			TrueTypeFace.glyphIndexThird["cent"] = 129;
			TrueTypeFace.glyphIndexThird["sterling"] = 130;
			TrueTypeFace.glyphIndexThird["currency"] = 131;
			TrueTypeFace.glyphIndexThird["yen"] = 132;
			TrueTypeFace.glyphIndexThird["brokenbar"] = 133;
			TrueTypeFace.glyphIndexThird["section"] = 134;
			TrueTypeFace.glyphIndexThird["dieresis"] = 135;
			TrueTypeFace.glyphIndexThird["copyright"] = 136;
			TrueTypeFace.glyphIndexThird["ordfeminine"] = 137;
			TrueTypeFace.glyphIndexThird["guillemotleft"] = 138;
			TrueTypeFace.glyphIndexThird["logicalnot"] = 139;
			// The repeated "hyphen" write sets its final value to 140.
			TrueTypeFace.glyphIndexThird["hyphen"] = 140;
			TrueTypeFace.glyphIndexThird["registered"] = 141;
			TrueTypeFace.glyphIndexThird["macron"] = 142;
			TrueTypeFace.glyphIndexThird["degree"] = 143;
			TrueTypeFace.glyphIndexThird["plusminus"] = 144;
			TrueTypeFace.glyphIndexThird["twosuperior"] = 145;
			TrueTypeFace.glyphIndexThird["threesuperior"] = 146;
			TrueTypeFace.glyphIndexThird["acute"] = 147;
			TrueTypeFace.glyphIndexThird["mu"] = 148;
			TrueTypeFace.glyphIndexThird["paragraph"] = 149;
			TrueTypeFace.glyphIndexThird["periodcentered"] = 150;
			TrueTypeFace.glyphIndexThird["cedilla"] = 151;
			TrueTypeFace.glyphIndexThird["onesuperior"] = 152;
			TrueTypeFace.glyphIndexThird["ordmasculine"] = 153;
			TrueTypeFace.glyphIndexThird["guillemotright"] = 154;
			TrueTypeFace.glyphIndexThird["onequarter"] = 155;
			TrueTypeFace.glyphIndexThird["onehalf"] = 156;
			TrueTypeFace.glyphIndexThird["threequarters"] = 157;
			TrueTypeFace.glyphIndexThird["questiondown"] = 158;
			TrueTypeFace.glyphIndexThird["Agrave"] = 159;
			TrueTypeFace.glyphIndexThird["Aacute"] = 160;
			TrueTypeFace.glyphIndexThird["Acircumflex"] = 161;
			TrueTypeFace.glyphIndexThird["Atilde"] = 162;
			TrueTypeFace.glyphIndexThird["Adieresis"] = 163;
			TrueTypeFace.glyphIndexThird["Aring"] = 164;
			TrueTypeFace.glyphIndexThird["AE"] = 165;
			TrueTypeFace.glyphIndexThird["Ccedilla"] = 166;
			TrueTypeFace.glyphIndexThird["Egrave"] = 167;
			TrueTypeFace.glyphIndexThird["Eacute"] = 168;
			TrueTypeFace.glyphIndexThird["Ecircumflex"] = 169;
			TrueTypeFace.glyphIndexThird["Edieresis"] = 170;
			TrueTypeFace.glyphIndexThird["Igrave"] = 171;
			TrueTypeFace.glyphIndexThird["Iacute"] = 172;
			TrueTypeFace.glyphIndexThird["Icircumflex"] = 173;
			TrueTypeFace.glyphIndexThird["Idieresis"] = 174;
			TrueTypeFace.glyphIndexThird["Eth"] = 175;
			TrueTypeFace.glyphIndexThird["Ntilde"] = 176;
			TrueTypeFace.glyphIndexThird["Ograve"] = 177;
			TrueTypeFace.glyphIndexThird["Oacute"] = 178;
			TrueTypeFace.glyphIndexThird["Ocircumflex"] = 179;
			TrueTypeFace.glyphIndexThird["Otilde"] = 180;
			TrueTypeFace.glyphIndexThird["Odieresis"] = 181;
			TrueTypeFace.glyphIndexThird["multiply"] = 182;
			TrueTypeFace.glyphIndexThird["Oslash"] = 183;
			TrueTypeFace.glyphIndexThird["Ugrave"] = 184;
			TrueTypeFace.glyphIndexThird["Uacute"] = 185;
			TrueTypeFace.glyphIndexThird["Ucircumflex"] = 186;
			TrueTypeFace.glyphIndexThird["Udieresis"] = 187;
			TrueTypeFace.glyphIndexThird["Yacute"] = 188;
			TrueTypeFace.glyphIndexThird["Thorn"] = 189;
			TrueTypeFace.glyphIndexThird["germandbls"] = 190;
			// The lowercase accented run begins at 191, and each name sits 32 above its capital.
			// For example, "eacute" is 200 and "Eacute" is 168, and 200 − 168 = 32.
			TrueTypeFace.glyphIndexThird["agrave"] = 191;
			TrueTypeFace.glyphIndexThird["aacute"] = 192;
			TrueTypeFace.glyphIndexThird["acircumflex"] = 193;
			TrueTypeFace.glyphIndexThird["atilde"] = 194;
			TrueTypeFace.glyphIndexThird["adieresis"] = 195;
			TrueTypeFace.glyphIndexThird["aring"] = 196;
			TrueTypeFace.glyphIndexThird["ae"] = 197;
			TrueTypeFace.glyphIndexThird["ccedilla"] = 198;
			TrueTypeFace.glyphIndexThird["egrave"] = 199;
			TrueTypeFace.glyphIndexThird["eacute"] = 200;
			TrueTypeFace.glyphIndexThird["ecircumflex"] = 201;
			TrueTypeFace.glyphIndexThird["edieresis"] = 202;
			TrueTypeFace.glyphIndexThird["igrave"] = 203;
			TrueTypeFace.glyphIndexThird["iacute"] = 204;
			TrueTypeFace.glyphIndexThird["icircumflex"] = 205;
			TrueTypeFace.glyphIndexThird["idieresis"] = 206;
			TrueTypeFace.glyphIndexThird["eth"] = 207;
			TrueTypeFace.glyphIndexThird["ntilde"] = 208;
			TrueTypeFace.glyphIndexThird["ograve"] = 209;
			TrueTypeFace.glyphIndexThird["oacute"] = 210;
			TrueTypeFace.glyphIndexThird["ocircumflex"] = 211;
			TrueTypeFace.glyphIndexThird["otilde"] = 212;
			TrueTypeFace.glyphIndexThird["odieresis"] = 213;
			TrueTypeFace.glyphIndexThird["divide"] = 214;
			TrueTypeFace.glyphIndexThird["oslash"] = 215;
			TrueTypeFace.glyphIndexThird["ugrave"] = 216;
			TrueTypeFace.glyphIndexThird["uacute"] = 217;
			TrueTypeFace.glyphIndexThird["ucircumflex"] = 218;
			TrueTypeFace.glyphIndexThird["udieresis"] = 219;
			TrueTypeFace.glyphIndexThird["yacute"] = 220;
			TrueTypeFace.glyphIndexThird["thorn"] = 221;
			// This last write leaves the table at 216 keys and a top value of 222, matching the
			// other two tables pair for pair.
			TrueTypeFace.glyphIndexThird["ydieresis"] = 222;
		}
	}
}
