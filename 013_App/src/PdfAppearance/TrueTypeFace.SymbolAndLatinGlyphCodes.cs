/*
 * Builds two static lookup tables that map glyph names to small integer codes for TrueTypeFace.
 * InitSymbolGlyphCodes fills denaryGlyphCodes. In that table most codes are reachable under two
 * names, a symbol or Greek name and a Latin name written to the same value.
 * InitStandardGlyphCodes2 fills standardGlyphCodes with Latin names only. Both fields are static
 * and start out null, so the matching init method has to run before a table is read, and each call
 * builds a fresh dictionary that replaces the old one. Entries are written with the indexer, so
 * when a name is written twice its later line sets the final code.
 */
using Fonts.Parsing;
using System.Collections.Generic;
namespace PdfAppearance
{
	internal partial class TrueTypeFace : FontProgram
	{
		/// <summary>
		/// Table built by InitSymbolGlyphCodes. No comparer is passed, so keys are compared
		/// case-sensitively: "Alpha" (33) and "alpha" (65) are separate keys. Its codes run from 0
		/// to 94 and then from 129 to 222, and no name maps to 95 through 128. Null until that
		/// method has run.
		/// </summary>
		private static Dictionary<string, int> denaryGlyphCodes;
		/// <summary>
		/// Table built by InitStandardGlyphCodes2, with codes from 0 to 222. A Latin name coded 94
		/// or less has the same code in both tables. Above that, most shared names sit one lower
		/// here, e.g. "exclamdown" is 128 here and 129 in denaryGlyphCodes. Names that the symbol
		/// table also uses as symbol names differ by more: "florin" is 99 here and 134 there, and
		/// "logicalnot" is 139 here and 184 there. Null until that method has run.
		/// </summary>
		private static Dictionary<string, int> standardGlyphCodes;
		/// <summary>
		/// Creates denaryGlyphCodes and fills it line by line. Most codes get two lines, a symbol
		/// or Greek name followed by a Latin name, so a lookup under either spelling yields the
		/// same number. Five keys are written twice and keep their second value: "hyphen" (13 then
		/// 141), "mu" (77 then 149), "multiply" (148 then 183), "logicalnot" (140 then 184) and
		/// "divide" (152 then 215). Nothing here checks for duplicates, and the indexer never
		/// throws on them.
		/// </summary>
		private static void InitSymbolGlyphCodes()
		{
			// A new dictionary is assigned instead of clearing the old one, so a second call
			// discards every entry from the first.
			TrueTypeFace.denaryGlyphCodes = new Dictionary<string, int>();
			// Codes such as 0 and 1 get a single line and are reachable under one name only.
			TrueTypeFace.denaryGlyphCodes["space"] = 0;
			TrueTypeFace.denaryGlyphCodes["exclam"] = 1;
			// Here a symbol name and a punctuation name share one code: both "universal" and
			// "quotedbl" give 2. The same pattern repeats at 4, 7, 10, 13, 32, 60, 62, 64 and 94.
			TrueTypeFace.denaryGlyphCodes["universal"] = 2;
			TrueTypeFace.denaryGlyphCodes["quotedbl"] = 2;
			TrueTypeFace.denaryGlyphCodes["numbersign"] = 3;
			TrueTypeFace.denaryGlyphCodes["existential"] = 4;
			TrueTypeFace.denaryGlyphCodes["dollar"] = 4;
			TrueTypeFace.denaryGlyphCodes["percent"] = 5;
			TrueTypeFace.denaryGlyphCodes["ampersand"] = 6;
			TrueTypeFace.denaryGlyphCodes["suchthat"] = 7;
			TrueTypeFace.denaryGlyphCodes["quotesingle"] = 7;
			TrueTypeFace.denaryGlyphCodes["parenleft"] = 8;
			TrueTypeFace.denaryGlyphCodes["parenright"] = 9;
			TrueTypeFace.denaryGlyphCodes["asteriskmath"] = 10;
			TrueTypeFace.denaryGlyphCodes["asterisk"] = 10;
			TrueTypeFace.denaryGlyphCodes["plus"] = 11;
			TrueTypeFace.denaryGlyphCodes["comma"] = 12;
			TrueTypeFace.denaryGlyphCodes["minus"] = 13;
			// This first write of "hyphen" is overwritten near code 141. After the method
			// finishes, "hyphen" reads 141 and code 13 is reachable only through "minus".
			TrueTypeFace.denaryGlyphCodes["hyphen"] = 13;
			TrueTypeFace.denaryGlyphCodes["period"] = 14;
			TrueTypeFace.denaryGlyphCodes["slash"] = 15;
			TrueTypeFace.denaryGlyphCodes["zero"] = 16;
			TrueTypeFace.denaryGlyphCodes["one"] = 17;
			TrueTypeFace.denaryGlyphCodes["two"] = 18;
			TrueTypeFace.denaryGlyphCodes["three"] = 19;
			TrueTypeFace.denaryGlyphCodes["four"] = 20;
			TrueTypeFace.denaryGlyphCodes["five"] = 21;
			TrueTypeFace.denaryGlyphCodes["six"] = 22;
			TrueTypeFace.denaryGlyphCodes["seven"] = 23;
			TrueTypeFace.denaryGlyphCodes["eight"] = 24;
			TrueTypeFace.denaryGlyphCodes["nine"] = 25;
			TrueTypeFace.denaryGlyphCodes["colon"] = 26;
			TrueTypeFace.denaryGlyphCodes["semicolon"] = 27;
			TrueTypeFace.denaryGlyphCodes["less"] = 28;
			TrueTypeFace.denaryGlyphCodes["equal"] = 29;
			TrueTypeFace.denaryGlyphCodes["greater"] = 30;
			TrueTypeFace.denaryGlyphCodes["question"] = 31;
			TrueTypeFace.denaryGlyphCodes["congruent"] = 32;
			TrueTypeFace.denaryGlyphCodes["at"] = 32;
			// From 33 to 58, each capital Greek or symbol name shares its code with the Latin
			// capital on the next line. This includes "theta1" with "J" at 42 and "sigma1" with
			// "V" at 54.
			TrueTypeFace.denaryGlyphCodes["Alpha"] = 33;
			TrueTypeFace.denaryGlyphCodes["A"] = 33;
			TrueTypeFace.denaryGlyphCodes["Beta"] = 34;
			TrueTypeFace.denaryGlyphCodes["B"] = 34;
			TrueTypeFace.denaryGlyphCodes["Chi"] = 35;
			TrueTypeFace.denaryGlyphCodes["C"] = 35;
			TrueTypeFace.denaryGlyphCodes["Delta"] = 36;
			TrueTypeFace.denaryGlyphCodes["D"] = 36;
			TrueTypeFace.denaryGlyphCodes["Epsilon"] = 37;
			TrueTypeFace.denaryGlyphCodes["E"] = 37;
			TrueTypeFace.denaryGlyphCodes["Phi"] = 38;
			TrueTypeFace.denaryGlyphCodes["F"] = 38;
			TrueTypeFace.denaryGlyphCodes["Gamma"] = 39;
			TrueTypeFace.denaryGlyphCodes["G"] = 39;
			TrueTypeFace.denaryGlyphCodes["Eta"] = 40;
			TrueTypeFace.denaryGlyphCodes["H"] = 40;
			TrueTypeFace.denaryGlyphCodes["Iota"] = 41;
			TrueTypeFace.denaryGlyphCodes["I"] = 41;
			TrueTypeFace.denaryGlyphCodes["theta1"] = 42;
			TrueTypeFace.denaryGlyphCodes["J"] = 42;
			TrueTypeFace.denaryGlyphCodes["Kappa"] = 43;
			TrueTypeFace.denaryGlyphCodes["K"] = 43;
			TrueTypeFace.denaryGlyphCodes["Lambda"] = 44;
			TrueTypeFace.denaryGlyphCodes["L"] = 44;
			TrueTypeFace.denaryGlyphCodes["Mu"] = 45;
			TrueTypeFace.denaryGlyphCodes["M"] = 45;
			TrueTypeFace.denaryGlyphCodes["Nu"] = 46;
			TrueTypeFace.denaryGlyphCodes["N"] = 46;
			TrueTypeFace.denaryGlyphCodes["Omicron"] = 47;
			TrueTypeFace.denaryGlyphCodes["O"] = 47;
			TrueTypeFace.denaryGlyphCodes["Pi"] = 48;
			TrueTypeFace.denaryGlyphCodes["P"] = 48;
			TrueTypeFace.denaryGlyphCodes["Theta"] = 49;
			TrueTypeFace.denaryGlyphCodes["Q"] = 49;
			TrueTypeFace.denaryGlyphCodes["Rho"] = 50;
			TrueTypeFace.denaryGlyphCodes["R"] = 50;
			TrueTypeFace.denaryGlyphCodes["Sigma"] = 51;
			TrueTypeFace.denaryGlyphCodes["S"] = 51;
			TrueTypeFace.denaryGlyphCodes["Tau"] = 52;
			TrueTypeFace.denaryGlyphCodes["T"] = 52;
			TrueTypeFace.denaryGlyphCodes["Upsilon"] = 53;
			TrueTypeFace.denaryGlyphCodes["U"] = 53;
			TrueTypeFace.denaryGlyphCodes["sigma1"] = 54;
			TrueTypeFace.denaryGlyphCodes["V"] = 54;
			TrueTypeFace.denaryGlyphCodes["Omega"] = 55;
			TrueTypeFace.denaryGlyphCodes["W"] = 55;
			TrueTypeFace.denaryGlyphCodes["Xi"] = 56;
			TrueTypeFace.denaryGlyphCodes["X"] = 56;
			TrueTypeFace.denaryGlyphCodes["Psi"] = 57;
			TrueTypeFace.denaryGlyphCodes["Y"] = 57;
			TrueTypeFace.denaryGlyphCodes["Zeta"] = 58;
			TrueTypeFace.denaryGlyphCodes["Z"] = 58;
			// "bracketleft" at 59, "bracketright" at 61 and "underscore" at 63 have no partner
			// name. Codes 60 and 62 pair "therefore" with "backslash" and "perpendicular" with
			// "asciicircum".
			TrueTypeFace.denaryGlyphCodes["bracketleft"] = 59;
			TrueTypeFace.denaryGlyphCodes["therefore"] = 60;
			TrueTypeFace.denaryGlyphCodes["backslash"] = 60;
			TrueTypeFace.denaryGlyphCodes["bracketright"] = 61;
			TrueTypeFace.denaryGlyphCodes["perpendicular"] = 62;
			TrueTypeFace.denaryGlyphCodes["asciicircum"] = 62;
			TrueTypeFace.denaryGlyphCodes["underscore"] = 63;
			TrueTypeFace.denaryGlyphCodes["radicalex"] = 64;
			TrueTypeFace.denaryGlyphCodes["grave"] = 64;
			// Lowercase names from 65 to 90 pair the same way as the capitals. Because matching is
			// case-sensitive, "alpha" gives 65 while "Alpha" gives 33.
			TrueTypeFace.denaryGlyphCodes["alpha"] = 65;
			TrueTypeFace.denaryGlyphCodes["a"] = 65;
			TrueTypeFace.denaryGlyphCodes["beta"] = 66;
			TrueTypeFace.denaryGlyphCodes["b"] = 66;
			TrueTypeFace.denaryGlyphCodes["chi"] = 67;
			TrueTypeFace.denaryGlyphCodes["c"] = 67;
			TrueTypeFace.denaryGlyphCodes["delta"] = 68;
			TrueTypeFace.denaryGlyphCodes["d"] = 68;
			TrueTypeFace.denaryGlyphCodes["epsilon"] = 69;
			TrueTypeFace.denaryGlyphCodes["e"] = 69;
			TrueTypeFace.denaryGlyphCodes["phi"] = 70;
			TrueTypeFace.denaryGlyphCodes["f"] = 70;
			TrueTypeFace.denaryGlyphCodes["gamma"] = 71;
			TrueTypeFace.denaryGlyphCodes["g"] = 71;
			TrueTypeFace.denaryGlyphCodes["eta"] = 72;
			TrueTypeFace.denaryGlyphCodes["h"] = 72;
			TrueTypeFace.denaryGlyphCodes["iota"] = 73;
			TrueTypeFace.denaryGlyphCodes["i"] = 73;
			TrueTypeFace.denaryGlyphCodes["phi1"] = 74;
			TrueTypeFace.denaryGlyphCodes["j"] = 74;
			TrueTypeFace.denaryGlyphCodes["kappa"] = 75;
			TrueTypeFace.denaryGlyphCodes["k"] = 75;
			TrueTypeFace.denaryGlyphCodes["lambda"] = 76;
			TrueTypeFace.denaryGlyphCodes["l"] = 76;
			// "mu" is written again with 149 further down, so after the method "m" is the only key
			// left for 77.
			TrueTypeFace.denaryGlyphCodes["mu"] = 77;
			TrueTypeFace.denaryGlyphCodes["m"] = 77;
			TrueTypeFace.denaryGlyphCodes["nu"] = 78;
			TrueTypeFace.denaryGlyphCodes["n"] = 78;
			TrueTypeFace.denaryGlyphCodes["omicron"] = 79;
			TrueTypeFace.denaryGlyphCodes["o"] = 79;
			TrueTypeFace.denaryGlyphCodes["pi"] = 80;
			TrueTypeFace.denaryGlyphCodes["p"] = 80;
			TrueTypeFace.denaryGlyphCodes["theta"] = 81;
			TrueTypeFace.denaryGlyphCodes["q"] = 81;
			TrueTypeFace.denaryGlyphCodes["rho"] = 82;
			TrueTypeFace.denaryGlyphCodes["r"] = 82;
			TrueTypeFace.denaryGlyphCodes["sigma"] = 83;
			TrueTypeFace.denaryGlyphCodes["s"] = 83;
			TrueTypeFace.denaryGlyphCodes["tau"] = 84;
			TrueTypeFace.denaryGlyphCodes["t"] = 84;
			TrueTypeFace.denaryGlyphCodes["upsilon"] = 85;
			TrueTypeFace.denaryGlyphCodes["u"] = 85;
			TrueTypeFace.denaryGlyphCodes["omega1"] = 86;
			TrueTypeFace.denaryGlyphCodes["v"] = 86;
			TrueTypeFace.denaryGlyphCodes["omega"] = 87;
			TrueTypeFace.denaryGlyphCodes["w"] = 87;
			TrueTypeFace.denaryGlyphCodes["xi"] = 88;
			TrueTypeFace.denaryGlyphCodes["x"] = 88;
			TrueTypeFace.denaryGlyphCodes["psi"] = 89;
			TrueTypeFace.denaryGlyphCodes["y"] = 89;
			TrueTypeFace.denaryGlyphCodes["zeta"] = 90;
			TrueTypeFace.denaryGlyphCodes["z"] = 90;
			// The braces and "bar" at 91 to 93 are single names. "similar" and "asciitilde" then
			// close the low range at 94.
			TrueTypeFace.denaryGlyphCodes["braceleft"] = 91;
			TrueTypeFace.denaryGlyphCodes["bar"] = 92;
			TrueTypeFace.denaryGlyphCodes["braceright"] = 93;
			TrueTypeFace.denaryGlyphCodes["similar"] = 94;
			TrueTypeFace.denaryGlyphCodes["asciitilde"] = 94;
			// The codes jump from 94 straight to 129. From here to 222 a symbol name is paired
			// with an accented-letter or other Latin name on the following line.
			TrueTypeFace.denaryGlyphCodes["Upsilon1"] = 129;
			TrueTypeFace.denaryGlyphCodes["exclamdown"] = 129;
			TrueTypeFace.denaryGlyphCodes["minute"] = 130;
			TrueTypeFace.denaryGlyphCodes["cent"] = 130;
			TrueTypeFace.denaryGlyphCodes["lessequal"] = 131;
			TrueTypeFace.denaryGlyphCodes["sterling"] = 131;
			TrueTypeFace.denaryGlyphCodes["fraction"] = 132;
			TrueTypeFace.denaryGlyphCodes["currency"] = 132;
			TrueTypeFace.denaryGlyphCodes["infinity"] = 133;
			TrueTypeFace.denaryGlyphCodes["yen"] = 133;
			TrueTypeFace.denaryGlyphCodes["florin"] = 134;
			TrueTypeFace.denaryGlyphCodes["brokenbar"] = 134;
			TrueTypeFace.denaryGlyphCodes["club"] = 135;
			TrueTypeFace.denaryGlyphCodes["section"] = 135;
			TrueTypeFace.denaryGlyphCodes["diamond"] = 136;
			TrueTypeFace.denaryGlyphCodes["dieresis"] = 136;
			TrueTypeFace.denaryGlyphCodes["heart"] = 137;
			TrueTypeFace.denaryGlyphCodes["copyright"] = 137;
			TrueTypeFace.denaryGlyphCodes["spade"] = 138;
			TrueTypeFace.denaryGlyphCodes["ordfeminine"] = 138;
			TrueTypeFace.denaryGlyphCodes["arrowboth"] = 139;
			TrueTypeFace.denaryGlyphCodes["guillemotleft"] = 139;
			TrueTypeFace.denaryGlyphCodes["arrowleft"] = 140;
			// This "logicalnot" write is replaced by 184 further down, leaving "arrowleft" as the
			// only key for 140.
			TrueTypeFace.denaryGlyphCodes["logicalnot"] = 140;
			TrueTypeFace.denaryGlyphCodes["arrowup"] = 141;
			// Second write of "hyphen". It replaces the 13 set earlier, so every lookup of
			// "hyphen" in this table returns 141.
			TrueTypeFace.denaryGlyphCodes["hyphen"] = 141;
			TrueTypeFace.denaryGlyphCodes["arrowright"] = 142;
			TrueTypeFace.denaryGlyphCodes["registered"] = 142;
			TrueTypeFace.denaryGlyphCodes["arrowdown"] = 143;
			TrueTypeFace.denaryGlyphCodes["macron"] = 143;
			// "degree" at 144 and "plusminus" at 145 have no partner line, so each of these codes
			// has one name.
			TrueTypeFace.denaryGlyphCodes["degree"] = 144;
			TrueTypeFace.denaryGlyphCodes["plusminus"] = 145;
			TrueTypeFace.denaryGlyphCodes["second"] = 146;
			TrueTypeFace.denaryGlyphCodes["twosuperior"] = 146;
			TrueTypeFace.denaryGlyphCodes["greaterequal"] = 147;
			TrueTypeFace.denaryGlyphCodes["threesuperior"] = 147;
			// "multiply" is rewritten to 183 further down, so after the method only "acute" keeps
			// 148.
			TrueTypeFace.denaryGlyphCodes["multiply"] = 148;
			TrueTypeFace.denaryGlyphCodes["acute"] = 148;
			TrueTypeFace.denaryGlyphCodes["proportional"] = 149;
			// Second write of "mu". It replaces 77 with 149, which it shares with "proportional".
			TrueTypeFace.denaryGlyphCodes["mu"] = 149;
			TrueTypeFace.denaryGlyphCodes["partialdiff"] = 150;
			TrueTypeFace.denaryGlyphCodes["paragraph"] = 150;
			TrueTypeFace.denaryGlyphCodes["bullet"] = 151;
			TrueTypeFace.denaryGlyphCodes["periodcentered"] = 151;
			// "divide" is rewritten to 215 further down, leaving "cedilla" as the only key for
			// 152.
			TrueTypeFace.denaryGlyphCodes["divide"] = 152;
			TrueTypeFace.denaryGlyphCodes["cedilla"] = 152;
			TrueTypeFace.denaryGlyphCodes["notequal"] = 153;
			TrueTypeFace.denaryGlyphCodes["onesuperior"] = 153;
			TrueTypeFace.denaryGlyphCodes["equivalence"] = 154;
			TrueTypeFace.denaryGlyphCodes["ordmasculine"] = 154;
			TrueTypeFace.denaryGlyphCodes["approxequal"] = 155;
			TrueTypeFace.denaryGlyphCodes["guillemotright"] = 155;
			TrueTypeFace.denaryGlyphCodes["ellipsis"] = 156;
			TrueTypeFace.denaryGlyphCodes["onequarter"] = 156;
			TrueTypeFace.denaryGlyphCodes["arrowvertex"] = 157;
			TrueTypeFace.denaryGlyphCodes["onehalf"] = 157;
			TrueTypeFace.denaryGlyphCodes["arrowhorizex"] = 158;
			TrueTypeFace.denaryGlyphCodes["threequarters"] = 158;
			TrueTypeFace.denaryGlyphCodes["carriagereturn"] = 159;
			TrueTypeFace.denaryGlyphCodes["questiondown"] = 159;
			// From 160 onward each symbol name is followed by an accented Latin letter in order,
			// starting with "Agrave" at 160. The same names appear in standardGlyphCodes one code
			// lower.
			TrueTypeFace.denaryGlyphCodes["aleph"] = 160;
			TrueTypeFace.denaryGlyphCodes["Agrave"] = 160;
			TrueTypeFace.denaryGlyphCodes["Ifraktur"] = 161;
			TrueTypeFace.denaryGlyphCodes["Aacute"] = 161;
			TrueTypeFace.denaryGlyphCodes["Rfraktur"] = 162;
			TrueTypeFace.denaryGlyphCodes["Acircumflex"] = 162;
			TrueTypeFace.denaryGlyphCodes["weierstrass"] = 163;
			TrueTypeFace.denaryGlyphCodes["Atilde"] = 163;
			TrueTypeFace.denaryGlyphCodes["circlemultiply"] = 164;
			TrueTypeFace.denaryGlyphCodes["Adieresis"] = 164;
			TrueTypeFace.denaryGlyphCodes["circleplus"] = 165;
			TrueTypeFace.denaryGlyphCodes["Aring"] = 165;
			TrueTypeFace.denaryGlyphCodes["emptyset"] = 166;
			TrueTypeFace.denaryGlyphCodes["AE"] = 166;
			TrueTypeFace.denaryGlyphCodes["intersection"] = 167;
			TrueTypeFace.denaryGlyphCodes["Ccedilla"] = 167;
			TrueTypeFace.denaryGlyphCodes["union"] = 168;
			TrueTypeFace.denaryGlyphCodes["Egrave"] = 168;
			TrueTypeFace.denaryGlyphCodes["propersuperset"] = 169;
			TrueTypeFace.denaryGlyphCodes["Eacute"] = 169;
			TrueTypeFace.denaryGlyphCodes["reflexsuperset"] = 170;
			TrueTypeFace.denaryGlyphCodes["Ecircumflex"] = 170;
			TrueTypeFace.denaryGlyphCodes["notsubset"] = 171;
			TrueTypeFace.denaryGlyphCodes["Edieresis"] = 171;
			TrueTypeFace.denaryGlyphCodes["propersubset"] = 172;
			TrueTypeFace.denaryGlyphCodes["Igrave"] = 172;
			TrueTypeFace.denaryGlyphCodes["reflexsubset"] = 173;
			TrueTypeFace.denaryGlyphCodes["Iacute"] = 173;
			TrueTypeFace.denaryGlyphCodes["element"] = 174;
			TrueTypeFace.denaryGlyphCodes["Icircumflex"] = 174;
			TrueTypeFace.denaryGlyphCodes["notelement"] = 175;
			TrueTypeFace.denaryGlyphCodes["Idieresis"] = 175;
			TrueTypeFace.denaryGlyphCodes["angle"] = 176;
			TrueTypeFace.denaryGlyphCodes["Eth"] = 176;
			TrueTypeFace.denaryGlyphCodes["gradient"] = 177;
			TrueTypeFace.denaryGlyphCodes["Ntilde"] = 177;
			TrueTypeFace.denaryGlyphCodes["registerserif"] = 178;
			TrueTypeFace.denaryGlyphCodes["Ograve"] = 178;
			TrueTypeFace.denaryGlyphCodes["copyrightserif"] = 179;
			TrueTypeFace.denaryGlyphCodes["Oacute"] = 179;
			TrueTypeFace.denaryGlyphCodes["trademarkserif"] = 180;
			TrueTypeFace.denaryGlyphCodes["Ocircumflex"] = 180;
			TrueTypeFace.denaryGlyphCodes["product"] = 181;
			TrueTypeFace.denaryGlyphCodes["Otilde"] = 181;
			TrueTypeFace.denaryGlyphCodes["radical"] = 182;
			TrueTypeFace.denaryGlyphCodes["Odieresis"] = 182;
			TrueTypeFace.denaryGlyphCodes["dotmath"] = 183;
			// Second write of "multiply". Its final code is 183, shared with "dotmath" rather than
			// "acute".
			TrueTypeFace.denaryGlyphCodes["multiply"] = 183;
			// Second write of "logicalnot". Its final code is 184, shared with "Oslash", and it is
			// far from its 139 in standardGlyphCodes.
			TrueTypeFace.denaryGlyphCodes["logicalnot"] = 184;
			TrueTypeFace.denaryGlyphCodes["Oslash"] = 184;
			TrueTypeFace.denaryGlyphCodes["logicaland"] = 185;
			TrueTypeFace.denaryGlyphCodes["Ugrave"] = 185;
			TrueTypeFace.denaryGlyphCodes["logicalor"] = 186;
			TrueTypeFace.denaryGlyphCodes["Uacute"] = 186;
			TrueTypeFace.denaryGlyphCodes["arrowdblboth"] = 187;
			TrueTypeFace.denaryGlyphCodes["Ucircumflex"] = 187;
			TrueTypeFace.denaryGlyphCodes["arrowdblleft"] = 188;
			TrueTypeFace.denaryGlyphCodes["Udieresis"] = 188;
			TrueTypeFace.denaryGlyphCodes["arrowdblup"] = 189;
			TrueTypeFace.denaryGlyphCodes["Yacute"] = 189;
			TrueTypeFace.denaryGlyphCodes["arrowdblright"] = 190;
			TrueTypeFace.denaryGlyphCodes["Thorn"] = 190;
			TrueTypeFace.denaryGlyphCodes["arrowdbldown"] = 191;
			TrueTypeFace.denaryGlyphCodes["germandbls"] = 191;
			TrueTypeFace.denaryGlyphCodes["lozenge"] = 192;
			TrueTypeFace.denaryGlyphCodes["agrave"] = 192;
			TrueTypeFace.denaryGlyphCodes["angleleft"] = 193;
			TrueTypeFace.denaryGlyphCodes["aacute"] = 193;
			TrueTypeFace.denaryGlyphCodes["registersans"] = 194;
			TrueTypeFace.denaryGlyphCodes["acircumflex"] = 194;
			TrueTypeFace.denaryGlyphCodes["copyrightsans"] = 195;
			TrueTypeFace.denaryGlyphCodes["atilde"] = 195;
			TrueTypeFace.denaryGlyphCodes["trademarksans"] = 196;
			TrueTypeFace.denaryGlyphCodes["adieresis"] = 196;
			TrueTypeFace.denaryGlyphCodes["summation"] = 197;
			TrueTypeFace.denaryGlyphCodes["aring"] = 197;
			TrueTypeFace.denaryGlyphCodes["parenlefttp"] = 198;
			TrueTypeFace.denaryGlyphCodes["ae"] = 198;
			TrueTypeFace.denaryGlyphCodes["parenleftex"] = 199;
			TrueTypeFace.denaryGlyphCodes["ccedilla"] = 199;
			TrueTypeFace.denaryGlyphCodes["parenleftbt"] = 200;
			TrueTypeFace.denaryGlyphCodes["egrave"] = 200;
			TrueTypeFace.denaryGlyphCodes["bracketlefttp"] = 201;
			TrueTypeFace.denaryGlyphCodes["eacute"] = 201;
			TrueTypeFace.denaryGlyphCodes["bracketleftex"] = 202;
			TrueTypeFace.denaryGlyphCodes["ecircumflex"] = 202;
			TrueTypeFace.denaryGlyphCodes["bracketleftbt"] = 203;
			TrueTypeFace.denaryGlyphCodes["edieresis"] = 203;
			TrueTypeFace.denaryGlyphCodes["bracelefttp"] = 204;
			TrueTypeFace.denaryGlyphCodes["igrave"] = 204;
			TrueTypeFace.denaryGlyphCodes["braceleftmid"] = 205;
			TrueTypeFace.denaryGlyphCodes["iacute"] = 205;
			TrueTypeFace.denaryGlyphCodes["braceleftbt"] = 206;
			TrueTypeFace.denaryGlyphCodes["icircumflex"] = 206;
			TrueTypeFace.denaryGlyphCodes["braceex"] = 207;
			TrueTypeFace.denaryGlyphCodes["idieresis"] = 207;
			// "eth" is the only name written for 208; no symbol name is paired with this code.
			TrueTypeFace.denaryGlyphCodes["eth"] = 208;
			TrueTypeFace.denaryGlyphCodes["angleright"] = 209;
			TrueTypeFace.denaryGlyphCodes["ntilde"] = 209;
			TrueTypeFace.denaryGlyphCodes["integral"] = 210;
			TrueTypeFace.denaryGlyphCodes["ograve"] = 210;
			TrueTypeFace.denaryGlyphCodes["integraltp"] = 211;
			TrueTypeFace.denaryGlyphCodes["oacute"] = 211;
			TrueTypeFace.denaryGlyphCodes["integralex"] = 212;
			TrueTypeFace.denaryGlyphCodes["ocircumflex"] = 212;
			TrueTypeFace.denaryGlyphCodes["integralbt"] = 213;
			TrueTypeFace.denaryGlyphCodes["otilde"] = 213;
			TrueTypeFace.denaryGlyphCodes["parenrighttp"] = 214;
			TrueTypeFace.denaryGlyphCodes["odieresis"] = 214;
			TrueTypeFace.denaryGlyphCodes["parenrightex"] = 215;
			// Second write of "divide". Its final code is 215, shared with "parenrightex".
			TrueTypeFace.denaryGlyphCodes["divide"] = 215;
			TrueTypeFace.denaryGlyphCodes["parenrightbt"] = 216;
			TrueTypeFace.denaryGlyphCodes["oslash"] = 216;
			TrueTypeFace.denaryGlyphCodes["bracketrighttp"] = 217;
			TrueTypeFace.denaryGlyphCodes["ugrave"] = 217;
			TrueTypeFace.denaryGlyphCodes["bracketrightex"] = 218;
			TrueTypeFace.denaryGlyphCodes["uacute"] = 218;
			TrueTypeFace.denaryGlyphCodes["bracketrightbt"] = 219;
			TrueTypeFace.denaryGlyphCodes["ucircumflex"] = 219;
			TrueTypeFace.denaryGlyphCodes["bracerighttp"] = 220;
			TrueTypeFace.denaryGlyphCodes["udieresis"] = 220;
			TrueTypeFace.denaryGlyphCodes["bracerightmid"] = 221;
			TrueTypeFace.denaryGlyphCodes["yacute"] = 221;
			TrueTypeFace.denaryGlyphCodes["bracerightbt"] = 222;
			// Last and highest code in this table. "ydieresis" has no line here, so a lookup for
			// it finds nothing, while standardGlyphCodes gives it 222.
			TrueTypeFace.denaryGlyphCodes["thorn"] = 222;
		}
		/// <summary>
		/// Creates standardGlyphCodes and fills it with one Latin name per line, in rising code
		/// order from 0 to 222. Repeated names keep their last code: "bullet" is written seven
		/// times and ends at 125, and "hyphen" ends at 140. No other key points to codes 13, 95,
		/// 97, 109, 111, 112 and 117, so after the method no name maps to them.
		/// </summary>
		private static void InitStandardGlyphCodes2()
		{
			// A fresh dictionary replaces any table from an earlier call.
			TrueTypeFace.standardGlyphCodes = new Dictionary<string, int>();
			// Up to 94 these lines match the Latin names of denaryGlyphCodes code for code. For
			// example, "A" is 33 and "a" is 65 in both tables.
			TrueTypeFace.standardGlyphCodes["space"] = 0;
			TrueTypeFace.standardGlyphCodes["exclam"] = 1;
			TrueTypeFace.standardGlyphCodes["quotedbl"] = 2;
			TrueTypeFace.standardGlyphCodes["numbersign"] = 3;
			TrueTypeFace.standardGlyphCodes["dollar"] = 4;
			TrueTypeFace.standardGlyphCodes["percent"] = 5;
			TrueTypeFace.standardGlyphCodes["ampersand"] = 6;
			TrueTypeFace.standardGlyphCodes["quotesingle"] = 7;
			TrueTypeFace.standardGlyphCodes["parenleft"] = 8;
			TrueTypeFace.standardGlyphCodes["parenright"] = 9;
			TrueTypeFace.standardGlyphCodes["asterisk"] = 10;
			TrueTypeFace.standardGlyphCodes["plus"] = 11;
			TrueTypeFace.standardGlyphCodes["comma"] = 12;
			// First write of "hyphen". It is overwritten with 140 below, so no name maps to 13
			// once the method ends.
			TrueTypeFace.standardGlyphCodes["hyphen"] = 13;
			TrueTypeFace.standardGlyphCodes["period"] = 14;
			TrueTypeFace.standardGlyphCodes["slash"] = 15;
			TrueTypeFace.standardGlyphCodes["zero"] = 16;
			TrueTypeFace.standardGlyphCodes["one"] = 17;
			TrueTypeFace.standardGlyphCodes["two"] = 18;
			TrueTypeFace.standardGlyphCodes["three"] = 19;
			TrueTypeFace.standardGlyphCodes["four"] = 20;
			TrueTypeFace.standardGlyphCodes["five"] = 21;
			TrueTypeFace.standardGlyphCodes["six"] = 22;
			TrueTypeFace.standardGlyphCodes["seven"] = 23;
			TrueTypeFace.standardGlyphCodes["eight"] = 24;
			TrueTypeFace.standardGlyphCodes["nine"] = 25;
			TrueTypeFace.standardGlyphCodes["colon"] = 26;
			TrueTypeFace.standardGlyphCodes["semicolon"] = 27;
			TrueTypeFace.standardGlyphCodes["less"] = 28;
			TrueTypeFace.standardGlyphCodes["equal"] = 29;
			TrueTypeFace.standardGlyphCodes["greater"] = 30;
			TrueTypeFace.standardGlyphCodes["question"] = 31;
			TrueTypeFace.standardGlyphCodes["at"] = 32;
			TrueTypeFace.standardGlyphCodes["A"] = 33;
			TrueTypeFace.standardGlyphCodes["B"] = 34;
			TrueTypeFace.standardGlyphCodes["C"] = 35;
			TrueTypeFace.standardGlyphCodes["D"] = 36;
			TrueTypeFace.standardGlyphCodes["E"] = 37;
			TrueTypeFace.standardGlyphCodes["F"] = 38;
			TrueTypeFace.standardGlyphCodes["G"] = 39;
			TrueTypeFace.standardGlyphCodes["H"] = 40;
			TrueTypeFace.standardGlyphCodes["I"] = 41;
			TrueTypeFace.standardGlyphCodes["J"] = 42;
			TrueTypeFace.standardGlyphCodes["K"] = 43;
			TrueTypeFace.standardGlyphCodes["L"] = 44;
			TrueTypeFace.standardGlyphCodes["M"] = 45;
			TrueTypeFace.standardGlyphCodes["N"] = 46;
			TrueTypeFace.standardGlyphCodes["O"] = 47;
			TrueTypeFace.standardGlyphCodes["P"] = 48;
			TrueTypeFace.standardGlyphCodes["Q"] = 49;
			TrueTypeFace.standardGlyphCodes["R"] = 50;
			TrueTypeFace.standardGlyphCodes["S"] = 51;
			TrueTypeFace.standardGlyphCodes["T"] = 52;
			TrueTypeFace.standardGlyphCodes["U"] = 53;
			TrueTypeFace.standardGlyphCodes["V"] = 54;
			TrueTypeFace.standardGlyphCodes["W"] = 55;
			TrueTypeFace.standardGlyphCodes["X"] = 56;
			TrueTypeFace.standardGlyphCodes["Y"] = 57;
			TrueTypeFace.standardGlyphCodes["Z"] = 58;
			TrueTypeFace.standardGlyphCodes["bracketleft"] = 59;
			TrueTypeFace.standardGlyphCodes["backslash"] = 60;
			TrueTypeFace.standardGlyphCodes["bracketright"] = 61;
			TrueTypeFace.standardGlyphCodes["asciicircum"] = 62;
			TrueTypeFace.standardGlyphCodes["underscore"] = 63;
			TrueTypeFace.standardGlyphCodes["grave"] = 64;
			TrueTypeFace.standardGlyphCodes["a"] = 65;
			TrueTypeFace.standardGlyphCodes["b"] = 66;
			TrueTypeFace.standardGlyphCodes["c"] = 67;
			TrueTypeFace.standardGlyphCodes["d"] = 68;
			TrueTypeFace.standardGlyphCodes["e"] = 69;
			TrueTypeFace.standardGlyphCodes["f"] = 70;
			TrueTypeFace.standardGlyphCodes["g"] = 71;
			TrueTypeFace.standardGlyphCodes["h"] = 72;
			TrueTypeFace.standardGlyphCodes["i"] = 73;
			TrueTypeFace.standardGlyphCodes["j"] = 74;
			TrueTypeFace.standardGlyphCodes["k"] = 75;
			TrueTypeFace.standardGlyphCodes["l"] = 76;
			TrueTypeFace.standardGlyphCodes["m"] = 77;
			TrueTypeFace.standardGlyphCodes["n"] = 78;
			TrueTypeFace.standardGlyphCodes["o"] = 79;
			TrueTypeFace.standardGlyphCodes["p"] = 80;
			TrueTypeFace.standardGlyphCodes["q"] = 81;
			TrueTypeFace.standardGlyphCodes["r"] = 82;
			TrueTypeFace.standardGlyphCodes["s"] = 83;
			TrueTypeFace.standardGlyphCodes["t"] = 84;
			TrueTypeFace.standardGlyphCodes["u"] = 85;
			TrueTypeFace.standardGlyphCodes["v"] = 86;
			TrueTypeFace.standardGlyphCodes["w"] = 87;
			TrueTypeFace.standardGlyphCodes["x"] = 88;
			TrueTypeFace.standardGlyphCodes["y"] = 89;
			TrueTypeFace.standardGlyphCodes["z"] = 90;
			TrueTypeFace.standardGlyphCodes["braceleft"] = 91;
			TrueTypeFace.standardGlyphCodes["bar"] = 92;
			TrueTypeFace.standardGlyphCodes["braceright"] = 93;
			TrueTypeFace.standardGlyphCodes["asciitilde"] = 94;
			// First of seven writes of "bullet". Each later write replaces the previous one, and
			// only the 125 write survives.
			TrueTypeFace.standardGlyphCodes["bullet"] = 95;
			// Names such as "Euro", "dagger", "daggerdbl" and "trademark" in the 95 to 127 range
			// have no key in denaryGlyphCodes.
			TrueTypeFace.standardGlyphCodes["Euro"] = 96;
			TrueTypeFace.standardGlyphCodes["bullet"] = 97;
			TrueTypeFace.standardGlyphCodes["quotesinglbase"] = 98;
			// "florin" and "ellipsis" exist in both tables but at unrelated codes: 99 and 101
			// here, 134 and 156 in denaryGlyphCodes.
			TrueTypeFace.standardGlyphCodes["florin"] = 99;
			TrueTypeFace.standardGlyphCodes["quotedblbase"] = 100;
			TrueTypeFace.standardGlyphCodes["ellipsis"] = 101;
			TrueTypeFace.standardGlyphCodes["dagger"] = 102;
			TrueTypeFace.standardGlyphCodes["daggerdbl"] = 103;
			TrueTypeFace.standardGlyphCodes["circumflex"] = 104;
			TrueTypeFace.standardGlyphCodes["perthousand"] = 105;
			TrueTypeFace.standardGlyphCodes["Scaron"] = 106;
			TrueTypeFace.standardGlyphCodes["guilsinglleft"] = 107;
			TrueTypeFace.standardGlyphCodes["OE"] = 108;
			// Another overwritten "bullet" write. Code 109 ends without a key, as do 111, 112 and
			// 117 below.
			TrueTypeFace.standardGlyphCodes["bullet"] = 109;
			TrueTypeFace.standardGlyphCodes["Zcaron"] = 110;
			TrueTypeFace.standardGlyphCodes["bullet"] = 111;
			TrueTypeFace.standardGlyphCodes["bullet"] = 112;
			TrueTypeFace.standardGlyphCodes["quoteleft"] = 113;
			TrueTypeFace.standardGlyphCodes["quoteright"] = 114;
			TrueTypeFace.standardGlyphCodes["quotedblleft"] = 115;
			TrueTypeFace.standardGlyphCodes["quotedblright"] = 116;
			TrueTypeFace.standardGlyphCodes["bullet"] = 117;
			TrueTypeFace.standardGlyphCodes["endash"] = 118;
			TrueTypeFace.standardGlyphCodes["emdash"] = 119;
			TrueTypeFace.standardGlyphCodes["tilde"] = 120;
			TrueTypeFace.standardGlyphCodes["trademark"] = 121;
			TrueTypeFace.standardGlyphCodes["scaron"] = 122;
			TrueTypeFace.standardGlyphCodes["guilsinglright"] = 123;
			TrueTypeFace.standardGlyphCodes["oe"] = 124;
			// Final write of "bullet", so lookups return 125. In denaryGlyphCodes the same name
			// gives 151.
			TrueTypeFace.standardGlyphCodes["bullet"] = 125;
			TrueTypeFace.standardGlyphCodes["zcaron"] = 126;
			// "Ydieresis" at 127 is the top of the range that has no counterpart in the symbol
			// table.
			TrueTypeFace.standardGlyphCodes["Ydieresis"] = 127;
			// From "exclamdown" at 128 up, most names sit one code below the same name in
			// denaryGlyphCodes. For example, "cent" is 129 here and 130 there, and "Agrave" is 159
			// here and 160 there.
			TrueTypeFace.standardGlyphCodes["exclamdown"] = 128;
			TrueTypeFace.standardGlyphCodes["cent"] = 129;
			TrueTypeFace.standardGlyphCodes["sterling"] = 130;
			TrueTypeFace.standardGlyphCodes["currency"] = 131;
			TrueTypeFace.standardGlyphCodes["yen"] = 132;
			TrueTypeFace.standardGlyphCodes["brokenbar"] = 133;
			TrueTypeFace.standardGlyphCodes["section"] = 134;
			TrueTypeFace.standardGlyphCodes["dieresis"] = 135;
			TrueTypeFace.standardGlyphCodes["copyright"] = 136;
			TrueTypeFace.standardGlyphCodes["ordfeminine"] = 137;
			TrueTypeFace.standardGlyphCodes["guillemotleft"] = 138;
			// "logicalnot" is 139 here but 184 in denaryGlyphCodes, where a later pairing with
			// "Oslash" overwrote its first value.
			TrueTypeFace.standardGlyphCodes["logicalnot"] = 139;
			// Second write of "hyphen". It replaces 13 with 140, one below the 141 that the symbol
			// table ends with.
			TrueTypeFace.standardGlyphCodes["hyphen"] = 140;
			TrueTypeFace.standardGlyphCodes["registered"] = 141;
			TrueTypeFace.standardGlyphCodes["macron"] = 142;
			TrueTypeFace.standardGlyphCodes["degree"] = 143;
			TrueTypeFace.standardGlyphCodes["plusminus"] = 144;
			TrueTypeFace.standardGlyphCodes["twosuperior"] = 145;
			TrueTypeFace.standardGlyphCodes["threesuperior"] = 146;
			TrueTypeFace.standardGlyphCodes["acute"] = 147;
			// "mu" is 148 here and 149 in denaryGlyphCodes, which follows the usual offset of one.
			TrueTypeFace.standardGlyphCodes["mu"] = 148;
			TrueTypeFace.standardGlyphCodes["paragraph"] = 149;
			TrueTypeFace.standardGlyphCodes["periodcentered"] = 150;
			TrueTypeFace.standardGlyphCodes["cedilla"] = 151;
			TrueTypeFace.standardGlyphCodes["onesuperior"] = 152;
			TrueTypeFace.standardGlyphCodes["ordmasculine"] = 153;
			TrueTypeFace.standardGlyphCodes["guillemotright"] = 154;
			TrueTypeFace.standardGlyphCodes["onequarter"] = 155;
			TrueTypeFace.standardGlyphCodes["onehalf"] = 156;
			TrueTypeFace.standardGlyphCodes["threequarters"] = 157;
			TrueTypeFace.standardGlyphCodes["questiondown"] = 158;
			TrueTypeFace.standardGlyphCodes["Agrave"] = 159;
			TrueTypeFace.standardGlyphCodes["Aacute"] = 160;
			TrueTypeFace.standardGlyphCodes["Acircumflex"] = 161;
			TrueTypeFace.standardGlyphCodes["Atilde"] = 162;
			TrueTypeFace.standardGlyphCodes["Adieresis"] = 163;
			TrueTypeFace.standardGlyphCodes["Aring"] = 164;
			TrueTypeFace.standardGlyphCodes["AE"] = 165;
			TrueTypeFace.standardGlyphCodes["Ccedilla"] = 166;
			TrueTypeFace.standardGlyphCodes["Egrave"] = 167;
			TrueTypeFace.standardGlyphCodes["Eacute"] = 168;
			TrueTypeFace.standardGlyphCodes["Ecircumflex"] = 169;
			TrueTypeFace.standardGlyphCodes["Edieresis"] = 170;
			TrueTypeFace.standardGlyphCodes["Igrave"] = 171;
			TrueTypeFace.standardGlyphCodes["Iacute"] = 172;
			TrueTypeFace.standardGlyphCodes["Icircumflex"] = 173;
			TrueTypeFace.standardGlyphCodes["Idieresis"] = 174;
			TrueTypeFace.standardGlyphCodes["Eth"] = 175;
			TrueTypeFace.standardGlyphCodes["Ntilde"] = 176;
			TrueTypeFace.standardGlyphCodes["Ograve"] = 177;
			TrueTypeFace.standardGlyphCodes["Oacute"] = 178;
			TrueTypeFace.standardGlyphCodes["Ocircumflex"] = 179;
			TrueTypeFace.standardGlyphCodes["Otilde"] = 180;
			TrueTypeFace.standardGlyphCodes["Odieresis"] = 181;
			// "multiply" is 182 here and 183 in denaryGlyphCodes. "divide" below follows suit with
			// 214 against 215.
			TrueTypeFace.standardGlyphCodes["multiply"] = 182;
			TrueTypeFace.standardGlyphCodes["Oslash"] = 183;
			TrueTypeFace.standardGlyphCodes["Ugrave"] = 184;
			TrueTypeFace.standardGlyphCodes["Uacute"] = 185;
			TrueTypeFace.standardGlyphCodes["Ucircumflex"] = 186;
			TrueTypeFace.standardGlyphCodes["Udieresis"] = 187;
			TrueTypeFace.standardGlyphCodes["Yacute"] = 188;
			TrueTypeFace.standardGlyphCodes["Thorn"] = 189;
			TrueTypeFace.standardGlyphCodes["germandbls"] = 190;
			TrueTypeFace.standardGlyphCodes["agrave"] = 191;
			TrueTypeFace.standardGlyphCodes["aacute"] = 192;
			TrueTypeFace.standardGlyphCodes["acircumflex"] = 193;
			TrueTypeFace.standardGlyphCodes["atilde"] = 194;
			TrueTypeFace.standardGlyphCodes["adieresis"] = 195;
			TrueTypeFace.standardGlyphCodes["aring"] = 196;
			TrueTypeFace.standardGlyphCodes["ae"] = 197;
			TrueTypeFace.standardGlyphCodes["ccedilla"] = 198;
			TrueTypeFace.standardGlyphCodes["egrave"] = 199;
			TrueTypeFace.standardGlyphCodes["eacute"] = 200;
			TrueTypeFace.standardGlyphCodes["ecircumflex"] = 201;
			TrueTypeFace.standardGlyphCodes["edieresis"] = 202;
			TrueTypeFace.standardGlyphCodes["igrave"] = 203;
			TrueTypeFace.standardGlyphCodes["iacute"] = 204;
			TrueTypeFace.standardGlyphCodes["icircumflex"] = 205;
			TrueTypeFace.standardGlyphCodes["idieresis"] = 206;
			// "eth" is 207 here and 208 in the symbol table, where it is the only name at that
			// code.
			TrueTypeFace.standardGlyphCodes["eth"] = 207;
			TrueTypeFace.standardGlyphCodes["ntilde"] = 208;
			TrueTypeFace.standardGlyphCodes["ograve"] = 209;
			TrueTypeFace.standardGlyphCodes["oacute"] = 210;
			TrueTypeFace.standardGlyphCodes["ocircumflex"] = 211;
			TrueTypeFace.standardGlyphCodes["otilde"] = 212;
			TrueTypeFace.standardGlyphCodes["odieresis"] = 213;
			TrueTypeFace.standardGlyphCodes["divide"] = 214;
			TrueTypeFace.standardGlyphCodes["oslash"] = 215;
			TrueTypeFace.standardGlyphCodes["ugrave"] = 216;
			TrueTypeFace.standardGlyphCodes["uacute"] = 217;
			TrueTypeFace.standardGlyphCodes["ucircumflex"] = 218;
			TrueTypeFace.standardGlyphCodes["udieresis"] = 219;
			TrueTypeFace.standardGlyphCodes["yacute"] = 220;
			TrueTypeFace.standardGlyphCodes["thorn"] = 221;
			// Highest code in this table. "ydieresis" has no key in denaryGlyphCodes, whose top
			// code 222 belongs to "thorn" and "bracerightbt" instead.
			TrueTypeFace.standardGlyphCodes["ydieresis"] = 222;
		}
	}
}
