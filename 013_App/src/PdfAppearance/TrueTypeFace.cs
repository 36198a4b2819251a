/*
 * Builds static lookup tables that map glyph names such as "A", "Euro" or "Ydieresis" to small
 * integer codes for TrueTypeFace, a partial class derived from FontProgram. Three static
 * initializers each assign a new Dictionary to their field and then fill it with the same 223
 * assignments, numbered 0 through 222 in one unbroken run. They write through the indexer, so a
 * name set a second time overwrites its earlier code instead of throwing. All dictionaries, int
 * arrays and jagged byte arrays here are static and shared by every TrueTypeFace. Only the last
 * three fields belong to a single instance.
 */
using Fonts.Parsing;
using PageModel;
using System.Collections.Generic;

namespace PdfAppearance
{
	internal partial class TrueTypeFace:FontProgram
	{
		/// <summary>
		/// Glyph-name-to-code table filled by InitPrimaryGlyphCodes. It is static, so every
		/// TrueTypeFace reads the same object. It stays null until that method runs, and reading it
		/// before then throws NullReferenceException.
		/// </summary>
		private static Dictionary<string,int> primaryGlyphCodes;

		/// <summary>
		/// Static int array declared next to primaryGlyphCodes. The fields come in sets that share
		/// one prefix: a name table, an int array and a jagged byte array. Like every static
		/// reference field, it starts as null.
		/// </summary>
		private static int[] primaryGlyphOffsets;

		/// <summary>
		/// Jagged byte array in the primary set. Each element is its own byte[] of independent
		/// length, and each element starts as null until it is assigned.
		/// </summary>
		private static byte[][] primaryEncodedBlocks;

		/// <summary>
		/// Filled by InitSecondaryGlyphCodes with the same name and code pairs as
		/// primaryGlyphCodes. It is a separate Dictionary object, so a change to one table leaves
		/// the other unchanged.
		/// </summary>
		private static Dictionary<string,int> secondaryGlyphCodes;

		private static int[] secondaryGlyphOffsets;

		private static byte[][] secondaryEncodedBlocks;

		/// <summary>
		/// Filled by InitTertiaryGlyphCodes, again with the same pairs as the primary and secondary
		/// tables, each in its own Dictionary instance.
		/// </summary>
		private static Dictionary<string,int> tertiaryGlyphCodes;

		private static int[] tertiaryGlyphOffsets;

		private static byte[][] tertiaryEncodedBlocks;

		private static Dictionary<string,int> quaternaryGlyphCodes;

		private static int[] quaternaryGlyphOffsets;

		private static byte[][] quaternaryEncodedBlocks;

		/// <summary>
		/// Static jagged string array. Each inner array is a separate string[] whose length can
		/// differ from the others.
		/// </summary>
		private static string[][] glyphNameGroups;

		/// <summary>
		/// Per-instance name-to-code table. Unlike the static tables above, each TrueTypeFace
		/// object holds its own reference here, so it can differ between objects.
		/// </summary>
		private Dictionary<string,int> instanceGlyphCodes;

		/// <summary>
		/// Per-instance jagged byte array, held for each object the same way instanceGlyphCodes is.
		/// </summary>
		private byte[][] instanceEncodedBlocks;

		/// <summary>
		/// Per-instance array of CharMap values, one reference for each TrueTypeFace object.
		/// </summary>
		private CharMap[] encodingSegments;

		/// <summary>
		/// Static set under the "sextenary" prefix. The prefixes run up to "quindenary", but the
		/// naming breaks in places, as noted on the fields below.
		/// </summary>
		private static Dictionary<string,int> sextenaryGlyphCodes;

		private static int[] sextenaryGlyphOffsets;

		private static byte[][] sextenaryEncodedBlocks;

		private static Dictionary<string,int> septenaryGlyphCodes;

		private static int[] septenaryGlyphOffsets;

		private static byte[][] septenaryEncodedBlocks;

		private static Dictionary<string,int> octonaryGlyphCodes;

		private static int[] octonaryGlyphOffsets;

		private static byte[][] octonaryEncodedBlocks;

		/// <summary>
		/// In the "nonary" set the name table is called fontGlyphCodes rather than following the
		/// prefix pattern. Only its int array and byte array fields carry the "nonary" name.
		/// </summary>
		private static Dictionary<string,int> fontGlyphCodes;

		private static int[] nonaryGlyphOffsets;

		private static byte[][] nonaryEncodedBlocks;


		/// <summary>
		/// The "denary" set declares only an int array and a byte array, with no name table beside
		/// them. The "undenary" set below has the same layout.
		/// </summary>
		private static int[] denaryGlyphOffsets;

		private static byte[][] denaryEncodedBlocks;


		private static int[] undenaryGlyphOffsets;

		private static byte[][] undenaryEncodedBlocks;

		private static Dictionary<string,int> duodenaryGlyphCodes;

		private static int[] duodenaryGlyphOffsets;

		private static byte[][] duodenaryEncodedBlocks;

		/// <summary>
		/// Name table declared just before the "tredenary" arrays but named glyphIndexSecond rather
		/// than after that prefix.
		/// </summary>
		private static Dictionary<string,int> glyphIndexSecond;

		private static int[] tredenaryGlyphOffsets;

		private static byte[][] tredenaryEncodedBlocks;

		/// <summary>
		/// Name table declared just before the "quattuordenary" arrays, named glyphIndexThird.
		/// </summary>
		private static Dictionary<string,int> glyphIndexThird;

		private static int[] quattuordenaryGlyphOffsets;

		private static byte[][] quattuordenaryEncodedBlocks;

		private static Dictionary<string,int> quindenaryGlyphCodes;

		private static int[] quindenaryGlyphOffsets;

		private static byte[][] quindenaryEncodedBlocks;

		/// <summary>
		/// Replaces primaryGlyphCodes with a freshly built table, so calling it again discards the
		/// previous dictionary and any entries added to it since. The table is case-sensitive, so
		/// "A" (33) and "a" (65) are different keys. Its values come from one ordered run of codes
		/// from 0 to 222. Because "bullet" and "hyphen" are assigned more than once, only their
		/// last codes survive. That leaves 216 distinct keys from 223 assignments.
		/// </summary>
		private static void InitPrimaryGlyphCodes()
		{
			// The field is assigned the empty dictionary first, and the entries are added to it
			// afterwards. Anything that reads primaryGlyphCodes while this method runs sees only
			// the entries written so far.
			TrueTypeFace.primaryGlyphCodes = new Dictionary<string,int>();
			// Codes start at 0 with "space". For the printable ASCII names, the code is the
			// character's ASCII value minus 32: space is 32 − 32 = 0.
			TrueTypeFace.primaryGlyphCodes["space"] = 0;
			TrueTypeFace.primaryGlyphCodes["exclam"] = 1;
			TrueTypeFace.primaryGlyphCodes["quotedbl"] = 2;
			TrueTypeFace.primaryGlyphCodes["numbersign"] = 3;
			TrueTypeFace.primaryGlyphCodes["dollar"] = 4;
			TrueTypeFace.primaryGlyphCodes["percent"] = 5;
			TrueTypeFace.primaryGlyphCodes["ampersand"] = 6;
			TrueTypeFace.primaryGlyphCodes["quotesingle"] = 7;
			TrueTypeFace.primaryGlyphCodes["parenleft"] = 8;
			TrueTypeFace.primaryGlyphCodes["parenright"] = 9;
			TrueTypeFace.primaryGlyphCodes["asterisk"] = 10;
			TrueTypeFace.primaryGlyphCodes["plus"] = 11;
			TrueTypeFace.primaryGlyphCodes["comma"] = 12;
			// "hyphen" gets 13 here, but a later assignment in this method sets it to 140. After
			// the method returns, looking up "hyphen" yields 140, not 13.
			TrueTypeFace.primaryGlyphCodes["hyphen"] = 13;
			TrueTypeFace.primaryGlyphCodes["period"] = 14;
			TrueTypeFace.primaryGlyphCodes["slash"] = 15;
			TrueTypeFace.primaryGlyphCodes["zero"] = 16;
			TrueTypeFace.primaryGlyphCodes["one"] = 17;
			TrueTypeFace.primaryGlyphCodes["two"] = 18;
			TrueTypeFace.primaryGlyphCodes["three"] = 19;
			TrueTypeFace.primaryGlyphCodes["four"] = 20;
			TrueTypeFace.primaryGlyphCodes["five"] = 21;
			TrueTypeFace.primaryGlyphCodes["six"] = 22;
			TrueTypeFace.primaryGlyphCodes["seven"] = 23;
			TrueTypeFace.primaryGlyphCodes["eight"] = 24;
			TrueTypeFace.primaryGlyphCodes["nine"] = 25;
			TrueTypeFace.primaryGlyphCodes["colon"] = 26;
			TrueTypeFace.primaryGlyphCodes["semicolon"] = 27;
			TrueTypeFace.primaryGlyphCodes["less"] = 28;
			TrueTypeFace.primaryGlyphCodes["equal"] = 29;
			TrueTypeFace.primaryGlyphCodes["greater"] = 30;
			TrueTypeFace.primaryGlyphCodes["question"] = 31;
			TrueTypeFace.primaryGlyphCodes["at"] = 32;
			// Same offset for letters: ASCII 'A' is 65, so 65 − 32 = 33. Lowercase 'a' at 97 gives
			// the 65 set further down.
			TrueTypeFace.primaryGlyphCodes["A"] = 33;
			TrueTypeFace.primaryGlyphCodes["B"] = 34;
			TrueTypeFace.primaryGlyphCodes["C"] = 35;
			TrueTypeFace.primaryGlyphCodes["D"] = 36;
			TrueTypeFace.primaryGlyphCodes["E"] = 37;
			TrueTypeFace.primaryGlyphCodes["F"] = 38;
			TrueTypeFace.primaryGlyphCodes["G"] = 39;
			TrueTypeFace.primaryGlyphCodes["H"] = 40;
			TrueTypeFace.primaryGlyphCodes["I"] = 41;
			TrueTypeFace.primaryGlyphCodes["J"] = 42;
			TrueTypeFace.primaryGlyphCodes["K"] = 43;
			TrueTypeFace.primaryGlyphCodes["L"] = 44;
			TrueTypeFace.primaryGlyphCodes["M"] = 45;
			TrueTypeFace.primaryGlyphCodes["N"] = 46;
			TrueTypeFace.primaryGlyphCodes["O"] = 47;
			TrueTypeFace.primaryGlyphCodes["P"] = 48;
			TrueTypeFace.primaryGlyphCodes["Q"] = 49;
			TrueTypeFace.primaryGlyphCodes["R"] = 50;
			TrueTypeFace.primaryGlyphCodes["S"] = 51;
			TrueTypeFace.primaryGlyphCodes["T"] = 52;
			TrueTypeFace.primaryGlyphCodes["U"] = 53;
			TrueTypeFace.primaryGlyphCodes["V"] = 54;
			TrueTypeFace.primaryGlyphCodes["W"] = 55;
			TrueTypeFace.primaryGlyphCodes["X"] = 56;
			TrueTypeFace.primaryGlyphCodes["Y"] = 57;
			TrueTypeFace.primaryGlyphCodes["Z"] = 58;
			TrueTypeFace.primaryGlyphCodes["bracketleft"] = 59;
			TrueTypeFace.primaryGlyphCodes["backslash"] = 60;
			TrueTypeFace.primaryGlyphCodes["bracketright"] = 61;
			TrueTypeFace.primaryGlyphCodes["asciicircum"] = 62;
			TrueTypeFace.primaryGlyphCodes["underscore"] = 63;
			TrueTypeFace.primaryGlyphCodes["grave"] = 64;
			// Lowercase letters run from 65 for "a" to 90 for "z", 32 above their uppercase forms.
			// That gap matches the distance between the two ranges in ASCII.
			TrueTypeFace.primaryGlyphCodes["a"] = 65;
			TrueTypeFace.primaryGlyphCodes["b"] = 66;
			TrueTypeFace.primaryGlyphCodes["c"] = 67;
			TrueTypeFace.primaryGlyphCodes["d"] = 68;
			TrueTypeFace.primaryGlyphCodes["e"] = 69;
			TrueTypeFace.primaryGlyphCodes["f"] = 70;
			TrueTypeFace.primaryGlyphCodes["g"] = 71;
			TrueTypeFace.primaryGlyphCodes["h"] = 72;
			TrueTypeFace.primaryGlyphCodes["i"] = 73;
			TrueTypeFace.primaryGlyphCodes["j"] = 74;
			TrueTypeFace.primaryGlyphCodes["k"] = 75;
			TrueTypeFace.primaryGlyphCodes["l"] = 76;
			TrueTypeFace.primaryGlyphCodes["m"] = 77;
			TrueTypeFace.primaryGlyphCodes["n"] = 78;
			TrueTypeFace.primaryGlyphCodes["o"] = 79;
			TrueTypeFace.primaryGlyphCodes["p"] = 80;
			TrueTypeFace.primaryGlyphCodes["q"] = 81;
			TrueTypeFace.primaryGlyphCodes["r"] = 82;
			TrueTypeFace.primaryGlyphCodes["s"] = 83;
			TrueTypeFace.primaryGlyphCodes["t"] = 84;
			TrueTypeFace.primaryGlyphCodes["u"] = 85;
			TrueTypeFace.primaryGlyphCodes["v"] = 86;
			TrueTypeFace.primaryGlyphCodes["w"] = 87;
			TrueTypeFace.primaryGlyphCodes["x"] = 88;
			TrueTypeFace.primaryGlyphCodes["y"] = 89;
			TrueTypeFace.primaryGlyphCodes["z"] = 90;
			TrueTypeFace.primaryGlyphCodes["braceleft"] = 91;
			TrueTypeFace.primaryGlyphCodes["bar"] = 92;
			TrueTypeFace.primaryGlyphCodes["braceright"] = 93;
			// "asciitilde" ends the ASCII run at 94 (126 − 32). From here on, codes simply keep
			// counting upward with no gaps, so the minus-32 rule no longer describes them.
			TrueTypeFace.primaryGlyphCodes["asciitilde"] = 94;
			// First of seven "bullet" assignments, at 95, 97, 109, 111, 112, 117 and 125. Each one
			// replaces the last through the indexer, so the table ends with "bullet" mapped to
			// 125. No lookup by name can produce codes 95, 97, 109, 111, 112 or 117.
			TrueTypeFace.primaryGlyphCodes["bullet"] = 95;
			// "Euro" comes right after the first bullet, at 96. With TryGetValue("Euro") a caller
			// gets 96.
			TrueTypeFace.primaryGlyphCodes["Euro"] = 96;
			TrueTypeFace.primaryGlyphCodes["bullet"] = 97;
			TrueTypeFace.primaryGlyphCodes["quotesinglbase"] = 98;
			TrueTypeFace.primaryGlyphCodes["florin"] = 99;
			TrueTypeFace.primaryGlyphCodes["quotedblbase"] = 100;
			TrueTypeFace.primaryGlyphCodes["ellipsis"] = 101;
			TrueTypeFace.primaryGlyphCodes["dagger"] = 102;
			TrueTypeFace.primaryGlyphCodes["daggerdbl"] = 103;
			TrueTypeFace.primaryGlyphCodes["circumflex"] = 104;
			TrueTypeFace.primaryGlyphCodes["perthousand"] = 105;
			TrueTypeFace.primaryGlyphCodes["Scaron"] = 106;
			TrueTypeFace.primaryGlyphCodes["guilsinglleft"] = 107;
			TrueTypeFace.primaryGlyphCodes["OE"] = 108;
			// Another bullet write. It is overwritten in turn by the assignments at 112, 117 and
			// 125.
			TrueTypeFace.primaryGlyphCodes["bullet"] = 109;
			TrueTypeFace.primaryGlyphCodes["Zcaron"] = 110;
			TrueTypeFace.primaryGlyphCodes["bullet"] = 111;
			TrueTypeFace.primaryGlyphCodes["bullet"] = 112;
			TrueTypeFace.primaryGlyphCodes["quoteleft"] = 113;
			TrueTypeFace.primaryGlyphCodes["quoteright"] = 114;
			TrueTypeFace.primaryGlyphCodes["quotedblleft"] = 115;
			TrueTypeFace.primaryGlyphCodes["quotedblright"] = 116;
			TrueTypeFace.primaryGlyphCodes["bullet"] = 117;
			TrueTypeFace.primaryGlyphCodes["endash"] = 118;
			TrueTypeFace.primaryGlyphCodes["emdash"] = 119;
			TrueTypeFace.primaryGlyphCodes["tilde"] = 120;
			TrueTypeFace.primaryGlyphCodes["trademark"] = 121;
			TrueTypeFace.primaryGlyphCodes["scaron"] = 122;
			TrueTypeFace.primaryGlyphCodes["guilsinglright"] = 123;
			TrueTypeFace.primaryGlyphCodes["oe"] = 124;
			// Last "bullet" assignment, so 125 is the value that stays in the table for that name.
			TrueTypeFace.primaryGlyphCodes["bullet"] = 125;
			TrueTypeFace.primaryGlyphCodes["zcaron"] = 126;
			// "Ydieresis" at 127 and "ydieresis" at 222 are separate keys, because the default
			// string comparer is case-sensitive.
			TrueTypeFace.primaryGlyphCodes["Ydieresis"] = 127;
			// "exclamdown" directly follows at 128. No name in this method takes a code between
			// 127 and 128, so the sequence has no hole there.
			TrueTypeFace.primaryGlyphCodes["exclamdown"] = 128;
			TrueTypeFace.primaryGlyphCodes["cent"] = 129;
			TrueTypeFace.primaryGlyphCodes["sterling"] = 130;
			TrueTypeFace.primaryGlyphCodes["currency"] = 131;
			TrueTypeFace.primaryGlyphCodes["yen"] = 132;
			TrueTypeFace.primaryGlyphCodes["brokenbar"] = 133;
			TrueTypeFace.primaryGlyphCodes["section"] = 134;
			TrueTypeFace.primaryGlyphCodes["dieresis"] = 135;
			TrueTypeFace.primaryGlyphCodes["copyright"] = 136;
			TrueTypeFace.primaryGlyphCodes["ordfeminine"] = 137;
			TrueTypeFace.primaryGlyphCodes["guillemotleft"] = 138;
			TrueTypeFace.primaryGlyphCodes["logicalnot"] = 139;
			// Second "hyphen" assignment. It overwrites the 13 set earlier, so 140 is the code a
			// lookup returns.
			TrueTypeFace.primaryGlyphCodes["hyphen"] = 140;
			TrueTypeFace.primaryGlyphCodes["registered"] = 141;
			TrueTypeFace.primaryGlyphCodes["macron"] = 142;
			TrueTypeFace.primaryGlyphCodes["degree"] = 143;
			TrueTypeFace.primaryGlyphCodes["plusminus"] = 144;
			TrueTypeFace.primaryGlyphCodes["twosuperior"] = 145;
			TrueTypeFace.primaryGlyphCodes["threesuperior"] = 146;
			TrueTypeFace.primaryGlyphCodes["acute"] = 147;
			TrueTypeFace.primaryGlyphCodes["mu"] = 148;
			TrueTypeFace.primaryGlyphCodes["paragraph"] = 149;
			TrueTypeFace.primaryGlyphCodes["periodcentered"] = 150;
			TrueTypeFace.primaryGlyphCodes["cedilla"] = 151;
			TrueTypeFace.primaryGlyphCodes["onesuperior"] = 152;
			TrueTypeFace.primaryGlyphCodes["ordmasculine"] = 153;
			TrueTypeFace.primaryGlyphCodes["guillemotright"] = 154;
			TrueTypeFace.primaryGlyphCodes["onequarter"] = 155;
			TrueTypeFace.primaryGlyphCodes["onehalf"] = 156;
			TrueTypeFace.primaryGlyphCodes["threequarters"] = 157;
			TrueTypeFace.primaryGlyphCodes["questiondown"] = 158;
			// The accented capitals start here, at 159 for "Agrave". Their lowercase forms are 32
			// codes higher: "agrave" is 191 = 159 + 32.
			TrueTypeFace.primaryGlyphCodes["Agrave"] = 159;
			TrueTypeFace.primaryGlyphCodes["Aacute"] = 160;
			TrueTypeFace.primaryGlyphCodes["Acircumflex"] = 161;
			TrueTypeFace.primaryGlyphCodes["Atilde"] = 162;
			TrueTypeFace.primaryGlyphCodes["Adieresis"] = 163;
			TrueTypeFace.primaryGlyphCodes["Aring"] = 164;
			TrueTypeFace.primaryGlyphCodes["AE"] = 165;
			TrueTypeFace.primaryGlyphCodes["Ccedilla"] = 166;
			TrueTypeFace.primaryGlyphCodes["Egrave"] = 167;
			TrueTypeFace.primaryGlyphCodes["Eacute"] = 168;
			TrueTypeFace.primaryGlyphCodes["Ecircumflex"] = 169;
			TrueTypeFace.primaryGlyphCodes["Edieresis"] = 170;
			TrueTypeFace.primaryGlyphCodes["Igrave"] = 171;
			TrueTypeFace.primaryGlyphCodes["Iacute"] = 172;
			TrueTypeFace.primaryGlyphCodes["Icircumflex"] = 173;
			TrueTypeFace.primaryGlyphCodes["Idieresis"] = 174;
			// "Eth" (175) and "eth" (207) differ only in case and are kept as separate entries.
			// They too are 32 apart.
			TrueTypeFace.primaryGlyphCodes["Eth"] = 175;
			TrueTypeFace.primaryGlyphCodes["Ntilde"] = 176;
			TrueTypeFace.primaryGlyphCodes["Ograve"] = 177;
			TrueTypeFace.primaryGlyphCodes["Oacute"] = 178;
			TrueTypeFace.primaryGlyphCodes["Ocircumflex"] = 179;
			TrueTypeFace.primaryGlyphCodes["Otilde"] = 180;
			TrueTypeFace.primaryGlyphCodes["Odieresis"] = 181;
			TrueTypeFace.primaryGlyphCodes["multiply"] = 182;
			TrueTypeFace.primaryGlyphCodes["Oslash"] = 183;
			TrueTypeFace.primaryGlyphCodes["Ugrave"] = 184;
			TrueTypeFace.primaryGlyphCodes["Uacute"] = 185;
			TrueTypeFace.primaryGlyphCodes["Ucircumflex"] = 186;
			TrueTypeFace.primaryGlyphCodes["Udieresis"] = 187;
			TrueTypeFace.primaryGlyphCodes["Yacute"] = 188;
			TrueTypeFace.primaryGlyphCodes["Thorn"] = 189;
			TrueTypeFace.primaryGlyphCodes["germandbls"] = 190;
			TrueTypeFace.primaryGlyphCodes["agrave"] = 191;
			TrueTypeFace.primaryGlyphCodes["aacute"] = 192;
			TrueTypeFace.primaryGlyphCodes["acircumflex"] = 193;
			TrueTypeFace.primaryGlyphCodes["atilde"] = 194;
			TrueTypeFace.primaryGlyphCodes["adieresis"] = 195;
			TrueTypeFace.primaryGlyphCodes["aring"] = 196;
			TrueTypeFace.primaryGlyphCodes["ae"] = 197;
			TrueTypeFace.primaryGlyphCodes["ccedilla"] = 198;
			TrueTypeFace.primaryGlyphCodes["egrave"] = 199;
			TrueTypeFace.primaryGlyphCodes["eacute"] = 200;
			TrueTypeFace.primaryGlyphCodes["ecircumflex"] = 201;
			TrueTypeFace.primaryGlyphCodes["edieresis"] = 202;
			TrueTypeFace.primaryGlyphCodes["igrave"] = 203;
			TrueTypeFace.primaryGlyphCodes["iacute"] = 204;
			TrueTypeFace.primaryGlyphCodes["icircumflex"] = 205;
			TrueTypeFace.primaryGlyphCodes["idieresis"] = 206;
			TrueTypeFace.primaryGlyphCodes["eth"] = 207;
			TrueTypeFace.primaryGlyphCodes["ntilde"] = 208;
			TrueTypeFace.primaryGlyphCodes["ograve"] = 209;
			TrueTypeFace.primaryGlyphCodes["oacute"] = 210;
			TrueTypeFace.primaryGlyphCodes["ocircumflex"] = 211;
			TrueTypeFace.primaryGlyphCodes["otilde"] = 212;
			TrueTypeFace.primaryGlyphCodes["odieresis"] = 213;
			TrueTypeFace.primaryGlyphCodes["divide"] = 214;
			TrueTypeFace.primaryGlyphCodes["oslash"] = 215;
			TrueTypeFace.primaryGlyphCodes["ugrave"] = 216;
			TrueTypeFace.primaryGlyphCodes["uacute"] = 217;
			TrueTypeFace.primaryGlyphCodes["ucircumflex"] = 218;
			TrueTypeFace.primaryGlyphCodes["udieresis"] = 219;
			TrueTypeFace.primaryGlyphCodes["yacute"] = 220;
			TrueTypeFace.primaryGlyphCodes["thorn"] = 221;
			// Final entry, so 222 is the largest code in the table. A name never added here, such
			// as "nbspace", is absent. Reading it with the indexer throws KeyNotFoundException,
			// while TryGetValue returns false.
			TrueTypeFace.primaryGlyphCodes["ydieresis"] = 222;
		}

		/// <summary>
		/// Builds secondaryGlyphCodes with the same 223 name and code assignments, in the same
		/// order, as InitPrimaryGlyphCodes. The duplicate names resolve the same way: "bullet" ends
		/// at 125 and "hyphen" at 140. Calling it replaces the field with a new object and leaves
		/// primaryGlyphCodes untouched.
		/// </summary>
		private static void InitSecondaryGlyphCodes()
		{
			// The new empty dictionary is visible through the field before any entry is added, as
			// in the primary initializer.
			TrueTypeFace.secondaryGlyphCodes = new Dictionary<string,int>();
			// Same start as the primary table: "space" is 0, and printable ASCII names sit at
			// their character value minus 32.
			TrueTypeFace.secondaryGlyphCodes["space"] = 0;
			TrueTypeFace.secondaryGlyphCodes["exclam"] = 1;
			TrueTypeFace.secondaryGlyphCodes["quotedbl"] = 2;
			TrueTypeFace.secondaryGlyphCodes["numbersign"] = 3;
			TrueTypeFace.secondaryGlyphCodes["dollar"] = 4;
			TrueTypeFace.secondaryGlyphCodes["percent"] = 5;
			TrueTypeFace.secondaryGlyphCodes["ampersand"] = 6;
			TrueTypeFace.secondaryGlyphCodes["quotesingle"] = 7;
			TrueTypeFace.secondaryGlyphCodes["parenleft"] = 8;
			TrueTypeFace.secondaryGlyphCodes["parenright"] = 9;
			TrueTypeFace.secondaryGlyphCodes["asterisk"] = 10;
			TrueTypeFace.secondaryGlyphCodes["plus"] = 11;
			TrueTypeFace.secondaryGlyphCodes["comma"] = 12;
			// This 13 is temporary, because the later "hyphen" write replaces it with 140.
			TrueTypeFace.secondaryGlyphCodes["hyphen"] = 13;
			TrueTypeFace.secondaryGlyphCodes["period"] = 14;
			TrueTypeFace.secondaryGlyphCodes["slash"] = 15;
			TrueTypeFace.secondaryGlyphCodes["zero"] = 16;
			TrueTypeFace.secondaryGlyphCodes["one"] = 17;
			TrueTypeFace.secondaryGlyphCodes["two"] = 18;
			TrueTypeFace.secondaryGlyphCodes["three"] = 19;
			TrueTypeFace.secondaryGlyphCodes["four"] = 20;
			TrueTypeFace.secondaryGlyphCodes["five"] = 21;
			TrueTypeFace.secondaryGlyphCodes["six"] = 22;
			TrueTypeFace.secondaryGlyphCodes["seven"] = 23;
			TrueTypeFace.secondaryGlyphCodes["eight"] = 24;
			TrueTypeFace.secondaryGlyphCodes["nine"] = 25;
			TrueTypeFace.secondaryGlyphCodes["colon"] = 26;
			TrueTypeFace.secondaryGlyphCodes["semicolon"] = 27;
			TrueTypeFace.secondaryGlyphCodes["less"] = 28;
			TrueTypeFace.secondaryGlyphCodes["equal"] = 29;
			TrueTypeFace.secondaryGlyphCodes["greater"] = 30;
			TrueTypeFace.secondaryGlyphCodes["question"] = 31;
			TrueTypeFace.secondaryGlyphCodes["at"] = 32;
			// Example of the offset: 'A' is ASCII 65, giving 33. A lookup of "A" in this table and
			// in the primary one returns the same number.
			TrueTypeFace.secondaryGlyphCodes["A"] = 33;
			TrueTypeFace.secondaryGlyphCodes["B"] = 34;
			TrueTypeFace.secondaryGlyphCodes["C"] = 35;
			TrueTypeFace.secondaryGlyphCodes["D"] = 36;
			TrueTypeFace.secondaryGlyphCodes["E"] = 37;
			TrueTypeFace.secondaryGlyphCodes["F"] = 38;
			TrueTypeFace.secondaryGlyphCodes["G"] = 39;
			TrueTypeFace.secondaryGlyphCodes["H"] = 40;
			TrueTypeFace.secondaryGlyphCodes["I"] = 41;
			TrueTypeFace.secondaryGlyphCodes["J"] = 42;
			TrueTypeFace.secondaryGlyphCodes["K"] = 43;
			TrueTypeFace.secondaryGlyphCodes["L"] = 44;
			TrueTypeFace.secondaryGlyphCodes["M"] = 45;
			TrueTypeFace.secondaryGlyphCodes["N"] = 46;
			TrueTypeFace.secondaryGlyphCodes["O"] = 47;
			TrueTypeFace.secondaryGlyphCodes["P"] = 48;
			TrueTypeFace.secondaryGlyphCodes["Q"] = 49;
			TrueTypeFace.secondaryGlyphCodes["R"] = 50;
			TrueTypeFace.secondaryGlyphCodes["S"] = 51;
			TrueTypeFace.secondaryGlyphCodes["T"] = 52;
			TrueTypeFace.secondaryGlyphCodes["U"] = 53;
			TrueTypeFace.secondaryGlyphCodes["V"] = 54;
			TrueTypeFace.secondaryGlyphCodes["W"] = 55;
			TrueTypeFace.secondaryGlyphCodes["X"] = 56;
			TrueTypeFace.secondaryGlyphCodes["Y"] = 57;
			TrueTypeFace.secondaryGlyphCodes["Z"] = 58;
			TrueTypeFace.secondaryGlyphCodes["bracketleft"] = 59;
			TrueTypeFace.secondaryGlyphCodes["backslash"] = 60;
			TrueTypeFace.secondaryGlyphCodes["bracketright"] = 61;
			TrueTypeFace.secondaryGlyphCodes["asciicircum"] = 62;
			TrueTypeFace.secondaryGlyphCodes["underscore"] = 63;
			TrueTypeFace.secondaryGlyphCodes["grave"] = 64;
			TrueTypeFace.secondaryGlyphCodes["a"] = 65;
			TrueTypeFace.secondaryGlyphCodes["b"] = 66;
			TrueTypeFace.secondaryGlyphCodes["c"] = 67;
			TrueTypeFace.secondaryGlyphCodes["d"] = 68;
			TrueTypeFace.secondaryGlyphCodes["e"] = 69;
			TrueTypeFace.secondaryGlyphCodes["f"] = 70;
			TrueTypeFace.secondaryGlyphCodes["g"] = 71;
			TrueTypeFace.secondaryGlyphCodes["h"] = 72;
			TrueTypeFace.secondaryGlyphCodes["i"] = 73;
			TrueTypeFace.secondaryGlyphCodes["j"] = 74;
			TrueTypeFace.secondaryGlyphCodes["k"] = 75;
			TrueTypeFace.secondaryGlyphCodes["l"] = 76;
			TrueTypeFace.secondaryGlyphCodes["m"] = 77;
			TrueTypeFace.secondaryGlyphCodes["n"] = 78;
			TrueTypeFace.secondaryGlyphCodes["o"] = 79;
			TrueTypeFace.secondaryGlyphCodes["p"] = 80;
			TrueTypeFace.secondaryGlyphCodes["q"] = 81;
			TrueTypeFace.secondaryGlyphCodes["r"] = 82;
			TrueTypeFace.secondaryGlyphCodes["s"] = 83;
			TrueTypeFace.secondaryGlyphCodes["t"] = 84;
			TrueTypeFace.secondaryGlyphCodes["u"] = 85;
			TrueTypeFace.secondaryGlyphCodes["v"] = 86;
			TrueTypeFace.secondaryGlyphCodes["w"] = 87;
			TrueTypeFace.secondaryGlyphCodes["x"] = 88;
			TrueTypeFace.secondaryGlyphCodes["y"] = 89;
			TrueTypeFace.secondaryGlyphCodes["z"] = 90;
			TrueTypeFace.secondaryGlyphCodes["braceleft"] = 91;
			TrueTypeFace.secondaryGlyphCodes["bar"] = 92;
			TrueTypeFace.secondaryGlyphCodes["braceright"] = 93;
			TrueTypeFace.secondaryGlyphCodes["asciitilde"] = 94;
			// First of the seven "bullet" writes in this table. Only the final one, at 125, is
			// still in the dictionary when the method returns.
			TrueTypeFace.secondaryGlyphCodes["bullet"] = 95;
			// "Euro" keeps 96 here as well, since no other line sets that name.
			TrueTypeFace.secondaryGlyphCodes["Euro"] = 96;
			TrueTypeFace.secondaryGlyphCodes["bullet"] = 97;
			TrueTypeFace.secondaryGlyphCodes["quotesinglbase"] = 98;
			TrueTypeFace.secondaryGlyphCodes["florin"] = 99;
			TrueTypeFace.secondaryGlyphCodes["quotedblbase"] = 100;
			TrueTypeFace.secondaryGlyphCodes["ellipsis"] = 101;
			TrueTypeFace.secondaryGlyphCodes["dagger"] = 102;
			TrueTypeFace.secondaryGlyphCodes["daggerdbl"] = 103;
			TrueTypeFace.secondaryGlyphCodes["circumflex"] = 104;
			TrueTypeFace.secondaryGlyphCodes["perthousand"] = 105;
			TrueTypeFace.secondaryGlyphCodes["Scaron"] = 106;
			TrueTypeFace.secondaryGlyphCodes["guilsinglleft"] = 107;
			TrueTypeFace.secondaryGlyphCodes["OE"] = 108;
			TrueTypeFace.secondaryGlyphCodes["bullet"] = 109;
			TrueTypeFace.secondaryGlyphCodes["Zcaron"] = 110;
			TrueTypeFace.secondaryGlyphCodes["bullet"] = 111;
			TrueTypeFace.secondaryGlyphCodes["bullet"] = 112;
			TrueTypeFace.secondaryGlyphCodes["quoteleft"] = 113;
			TrueTypeFace.secondaryGlyphCodes["quoteright"] = 114;
			TrueTypeFace.secondaryGlyphCodes["quotedblleft"] = 115;
			TrueTypeFace.secondaryGlyphCodes["quotedblright"] = 116;
			TrueTypeFace.secondaryGlyphCodes["bullet"] = 117;
			TrueTypeFace.secondaryGlyphCodes["endash"] = 118;
			TrueTypeFace.secondaryGlyphCodes["emdash"] = 119;
			TrueTypeFace.secondaryGlyphCodes["tilde"] = 120;
			TrueTypeFace.secondaryGlyphCodes["trademark"] = 121;
			TrueTypeFace.secondaryGlyphCodes["scaron"] = 122;
			TrueTypeFace.secondaryGlyphCodes["guilsinglright"] = 123;
			TrueTypeFace.secondaryGlyphCodes["oe"] = 124;
			// Final "bullet" write, fixing its code at 125.
			TrueTypeFace.secondaryGlyphCodes["bullet"] = 125;
			TrueTypeFace.secondaryGlyphCodes["zcaron"] = 126;
			TrueTypeFace.secondaryGlyphCodes["Ydieresis"] = 127;
			TrueTypeFace.secondaryGlyphCodes["exclamdown"] = 128;
			TrueTypeFace.secondaryGlyphCodes["cent"] = 129;
			TrueTypeFace.secondaryGlyphCodes["sterling"] = 130;
			TrueTypeFace.secondaryGlyphCodes["currency"] = 131;
			TrueTypeFace.secondaryGlyphCodes["yen"] = 132;
			TrueTypeFace.secondaryGlyphCodes["brokenbar"] = 133;
			TrueTypeFace.secondaryGlyphCodes["section"] = 134;
			TrueTypeFace.secondaryGlyphCodes["dieresis"] = 135;
			TrueTypeFace.secondaryGlyphCodes["copyright"] = 136;
			TrueTypeFace.secondaryGlyphCodes["ordfeminine"] = 137;
			TrueTypeFace.secondaryGlyphCodes["guillemotleft"] = 138;
			TrueTypeFace.secondaryGlyphCodes["logicalnot"] = 139;
			// Second "hyphen" write, leaving 140 as its code.
			TrueTypeFace.secondaryGlyphCodes["hyphen"] = 140;
			TrueTypeFace.secondaryGlyphCodes["registered"] = 141;
			TrueTypeFace.secondaryGlyphCodes["macron"] = 142;
			TrueTypeFace.secondaryGlyphCodes["degree"] = 143;
			TrueTypeFace.secondaryGlyphCodes["plusminus"] = 144;
			TrueTypeFace.secondaryGlyphCodes["twosuperior"] = 145;
			TrueTypeFace.secondaryGlyphCodes["threesuperior"] = 146;
			TrueTypeFace.secondaryGlyphCodes["acute"] = 147;
			TrueTypeFace.secondaryGlyphCodes["mu"] = 148;
			TrueTypeFace.secondaryGlyphCodes["paragraph"] = 149;
			TrueTypeFace.secondaryGlyphCodes["periodcentered"] = 150;
			TrueTypeFace.secondaryGlyphCodes["cedilla"] = 151;
			TrueTypeFace.secondaryGlyphCodes["onesuperior"] = 152;
			TrueTypeFace.secondaryGlyphCodes["ordmasculine"] = 153;
			TrueTypeFace.secondaryGlyphCodes["guillemotright"] = 154;
			TrueTypeFace.secondaryGlyphCodes["onequarter"] = 155;
			TrueTypeFace.secondaryGlyphCodes["onehalf"] = 156;
			TrueTypeFace.secondaryGlyphCodes["threequarters"] = 157;
			TrueTypeFace.secondaryGlyphCodes["questiondown"] = 158;
			// Capital "Agrave" at 159 pairs with "agrave" at 191, the same 32-code spacing used
			// for the ASCII letters.
			TrueTypeFace.secondaryGlyphCodes["Agrave"] = 159;
			TrueTypeFace.secondaryGlyphCodes["Aacute"] = 160;
			TrueTypeFace.secondaryGlyphCodes["Acircumflex"] = 161;
			TrueTypeFace.secondaryGlyphCodes["Atilde"] = 162;
			TrueTypeFace.secondaryGlyphCodes["Adieresis"] = 163;
			TrueTypeFace.secondaryGlyphCodes["Aring"] = 164;
			TrueTypeFace.secondaryGlyphCodes["AE"] = 165;
			TrueTypeFace.secondaryGlyphCodes["Ccedilla"] = 166;
			TrueTypeFace.secondaryGlyphCodes["Egrave"] = 167;
			TrueTypeFace.secondaryGlyphCodes["Eacute"] = 168;
			TrueTypeFace.secondaryGlyphCodes["Ecircumflex"] = 169;
			TrueTypeFace.secondaryGlyphCodes["Edieresis"] = 170;
			TrueTypeFace.secondaryGlyphCodes["Igrave"] = 171;
			TrueTypeFace.secondaryGlyphCodes["Iacute"] = 172;
			TrueTypeFace.secondaryGlyphCodes["Icircumflex"] = 173;
			TrueTypeFace.secondaryGlyphCodes["Idieresis"] = 174;
			TrueTypeFace.secondaryGlyphCodes["Eth"] = 175;
			TrueTypeFace.secondaryGlyphCodes["Ntilde"] = 176;
			TrueTypeFace.secondaryGlyphCodes["Ograve"] = 177;
			TrueTypeFace.secondaryGlyphCodes["Oacute"] = 178;
			TrueTypeFace.secondaryGlyphCodes["Ocircumflex"] = 179;
			TrueTypeFace.secondaryGlyphCodes["Otilde"] = 180;
			TrueTypeFace.secondaryGlyphCodes["Odieresis"] = 181;
			TrueTypeFace.secondaryGlyphCodes["multiply"] = 182;
			TrueTypeFace.secondaryGlyphCodes["Oslash"] = 183;
			TrueTypeFace.secondaryGlyphCodes["Ugrave"] = 184;
			TrueTypeFace.secondaryGlyphCodes["Uacute"] = 185;
			TrueTypeFace.secondaryGlyphCodes["Ucircumflex"] = 186;
			TrueTypeFace.secondaryGlyphCodes["Udieresis"] = 187;
			TrueTypeFace.secondaryGlyphCodes["Yacute"] = 188;
			TrueTypeFace.secondaryGlyphCodes["Thorn"] = 189;
			TrueTypeFace.secondaryGlyphCodes["germandbls"] = 190;
			TrueTypeFace.secondaryGlyphCodes["agrave"] = 191;
			TrueTypeFace.secondaryGlyphCodes["aacute"] = 192;
			TrueTypeFace.secondaryGlyphCodes["acircumflex"] = 193;
			TrueTypeFace.secondaryGlyphCodes["atilde"] = 194;
			TrueTypeFace.secondaryGlyphCodes["adieresis"] = 195;
			TrueTypeFace.secondaryGlyphCodes["aring"] = 196;
			TrueTypeFace.secondaryGlyphCodes["ae"] = 197;
			TrueTypeFace.secondaryGlyphCodes["ccedilla"] = 198;
			TrueTypeFace.secondaryGlyphCodes["egrave"] = 199;
			TrueTypeFace.secondaryGlyphCodes["eacute"] = 200;
			TrueTypeFace.secondaryGlyphCodes["ecircumflex"] = 201;
			TrueTypeFace.secondaryGlyphCodes["edieresis"] = 202;
			TrueTypeFace.secondaryGlyphCodes["igrave"] = 203;
			TrueTypeFace.secondaryGlyphCodes["iacute"] = 204;
			TrueTypeFace.secondaryGlyphCodes["icircumflex"] = 205;
			TrueTypeFace.secondaryGlyphCodes["idieresis"] = 206;
			TrueTypeFace.secondaryGlyphCodes["eth"] = 207;
			TrueTypeFace.secondaryGlyphCodes["ntilde"] = 208;
			TrueTypeFace.secondaryGlyphCodes["ograve"] = 209;
			TrueTypeFace.secondaryGlyphCodes["oacute"] = 210;
			TrueTypeFace.secondaryGlyphCodes["ocircumflex"] = 211;
			TrueTypeFace.secondaryGlyphCodes["otilde"] = 212;
			TrueTypeFace.secondaryGlyphCodes["odieresis"] = 213;
			TrueTypeFace.secondaryGlyphCodes["divide"] = 214;
			TrueTypeFace.secondaryGlyphCodes["oslash"] = 215;
			TrueTypeFace.secondaryGlyphCodes["ugrave"] = 216;
			TrueTypeFace.secondaryGlyphCodes["uacute"] = 217;
			TrueTypeFace.secondaryGlyphCodes["ucircumflex"] = 218;
			TrueTypeFace.secondaryGlyphCodes["udieresis"] = 219;
			TrueTypeFace.secondaryGlyphCodes["yacute"] = 220;
			TrueTypeFace.secondaryGlyphCodes["thorn"] = 221;
			// Last entry, at 222. After this method returns, the table holds 216 distinct names.
			TrueTypeFace.secondaryGlyphCodes["ydieresis"] = 222;
		}

		/// <summary>
		/// Builds tertiaryGlyphCodes with the same ordered assignments as the primary and secondary
		/// initializers, so all three tables end up with equal contents. Each is a distinct
		/// Dictionary, so adding to or changing one does not affect the others.
		/// </summary>
		private static void InitTertiaryGlyphCodes()
		{
			// As in the other two initializers, the field holds an empty dictionary until the
			// lines below fill it.
			TrueTypeFace.tertiaryGlyphCodes = new Dictionary<string,int>();
			// Codes begin at 0 for "space", and the ASCII part follows the character-minus-32
			// pattern: "zero" is 48 − 32 = 16.
			TrueTypeFace.tertiaryGlyphCodes["space"] = 0;
			TrueTypeFace.tertiaryGlyphCodes["exclam"] = 1;
			TrueTypeFace.tertiaryGlyphCodes["quotedbl"] = 2;
			TrueTypeFace.tertiaryGlyphCodes["numbersign"] = 3;
			TrueTypeFace.tertiaryGlyphCodes["dollar"] = 4;
			TrueTypeFace.tertiaryGlyphCodes["percent"] = 5;
			TrueTypeFace.tertiaryGlyphCodes["ampersand"] = 6;
			TrueTypeFace.tertiaryGlyphCodes["quotesingle"] = 7;
			TrueTypeFace.tertiaryGlyphCodes["parenleft"] = 8;
			TrueTypeFace.tertiaryGlyphCodes["parenright"] = 9;
			TrueTypeFace.tertiaryGlyphCodes["asterisk"] = 10;
			TrueTypeFace.tertiaryGlyphCodes["plus"] = 11;
			TrueTypeFace.tertiaryGlyphCodes["comma"] = 12;
			// Overwritten later by the "hyphen" assignment to 140, so 13 cannot be reached by name
			// in this table.
			TrueTypeFace.tertiaryGlyphCodes["hyphen"] = 13;
			TrueTypeFace.tertiaryGlyphCodes["period"] = 14;
			TrueTypeFace.tertiaryGlyphCodes["slash"] = 15;
			TrueTypeFace.tertiaryGlyphCodes["zero"] = 16;
			TrueTypeFace.tertiaryGlyphCodes["one"] = 17;
			TrueTypeFace.tertiaryGlyphCodes["two"] = 18;
			TrueTypeFace.tertiaryGlyphCodes["three"] = 19;
			TrueTypeFace.tertiaryGlyphCodes["four"] = 20;
			TrueTypeFace.tertiaryGlyphCodes["five"] = 21;
			TrueTypeFace.tertiaryGlyphCodes["six"] = 22;
			TrueTypeFace.tertiaryGlyphCodes["seven"] = 23;
			TrueTypeFace.tertiaryGlyphCodes["eight"] = 24;
			TrueTypeFace.tertiaryGlyphCodes["nine"] = 25;
			TrueTypeFace.tertiaryGlyphCodes["colon"] = 26;
			TrueTypeFace.tertiaryGlyphCodes["semicolon"] = 27;
			TrueTypeFace.tertiaryGlyphCodes["less"] = 28;
			TrueTypeFace.tertiaryGlyphCodes["equal"] = 29;
			TrueTypeFace.tertiaryGlyphCodes["greater"] = 30;
			TrueTypeFace.tertiaryGlyphCodes["question"] = 31;
			TrueTypeFace.tertiaryGlyphCodes["at"] = 32;
			// 'A' is 65 in ASCII, and minus 32 gives 33, matching the other two tables.
			TrueTypeFace.tertiaryGlyphCodes["A"] = 33;
			TrueTypeFace.tertiaryGlyphCodes["B"] = 34;
			TrueTypeFace.tertiaryGlyphCodes["C"] = 35;
			TrueTypeFace.tertiaryGlyphCodes["D"] = 36;
			TrueTypeFace.tertiaryGlyphCodes["E"] = 37;
			TrueTypeFace.tertiaryGlyphCodes["F"] = 38;
			TrueTypeFace.tertiaryGlyphCodes["G"] = 39;
			TrueTypeFace.tertiaryGlyphCodes["H"] = 40;
			TrueTypeFace.tertiaryGlyphCodes["I"] = 41;
			TrueTypeFace.tertiaryGlyphCodes["J"] = 42;
			TrueTypeFace.tertiaryGlyphCodes["K"] = 43;
			TrueTypeFace.tertiaryGlyphCodes["L"] = 44;
			TrueTypeFace.tertiaryGlyphCodes["M"] = 45;
			TrueTypeFace.tertiaryGlyphCodes["N"] = 46;
			TrueTypeFace.tertiaryGlyphCodes["O"] = 47;
			TrueTypeFace.tertiaryGlyphCodes["P"] = 48;
			TrueTypeFace.tertiaryGlyphCodes["Q"] = 49;
			TrueTypeFace.tertiaryGlyphCodes["R"] = 50;
			TrueTypeFace.tertiaryGlyphCodes["S"] = 51;
			TrueTypeFace.tertiaryGlyphCodes["T"] = 52;
			TrueTypeFace.tertiaryGlyphCodes["U"] = 53;
			TrueTypeFace.tertiaryGlyphCodes["V"] = 54;
			TrueTypeFace.tertiaryGlyphCodes["W"] = 55;
			TrueTypeFace.tertiaryGlyphCodes["X"] = 56;
			TrueTypeFace.tertiaryGlyphCodes["Y"] = 57;
			TrueTypeFace.tertiaryGlyphCodes["Z"] = 58;
			TrueTypeFace.tertiaryGlyphCodes["bracketleft"] = 59;
			TrueTypeFace.tertiaryGlyphCodes["backslash"] = 60;
			TrueTypeFace.tertiaryGlyphCodes["bracketright"] = 61;
			TrueTypeFace.tertiaryGlyphCodes["asciicircum"] = 62;
			TrueTypeFace.tertiaryGlyphCodes["underscore"] = 63;
			TrueTypeFace.tertiaryGlyphCodes["grave"] = 64;
			TrueTypeFace.tertiaryGlyphCodes["a"] = 65;
			TrueTypeFace.tertiaryGlyphCodes["b"] = 66;
			TrueTypeFace.tertiaryGlyphCodes["c"] = 67;
			TrueTypeFace.tertiaryGlyphCodes["d"] = 68;
			TrueTypeFace.tertiaryGlyphCodes["e"] = 69;
			TrueTypeFace.tertiaryGlyphCodes["f"] = 70;
			TrueTypeFace.tertiaryGlyphCodes["g"] = 71;
			TrueTypeFace.tertiaryGlyphCodes["h"] = 72;
			TrueTypeFace.tertiaryGlyphCodes["i"] = 73;
			TrueTypeFace.tertiaryGlyphCodes["j"] = 74;
			TrueTypeFace.tertiaryGlyphCodes["k"] = 75;
			TrueTypeFace.tertiaryGlyphCodes["l"] = 76;
			TrueTypeFace.tertiaryGlyphCodes["m"] = 77;
			TrueTypeFace.tertiaryGlyphCodes["n"] = 78;
			TrueTypeFace.tertiaryGlyphCodes["o"] = 79;
			TrueTypeFace.tertiaryGlyphCodes["p"] = 80;
			TrueTypeFace.tertiaryGlyphCodes["q"] = 81;
			TrueTypeFace.tertiaryGlyphCodes["r"] = 82;
			TrueTypeFace.tertiaryGlyphCodes["s"] = 83;
			TrueTypeFace.tertiaryGlyphCodes["t"] = 84;
			TrueTypeFace.tertiaryGlyphCodes["u"] = 85;
			TrueTypeFace.tertiaryGlyphCodes["v"] = 86;
			TrueTypeFace.tertiaryGlyphCodes["w"] = 87;
			TrueTypeFace.tertiaryGlyphCodes["x"] = 88;
			TrueTypeFace.tertiaryGlyphCodes["y"] = 89;
			TrueTypeFace.tertiaryGlyphCodes["z"] = 90;
			TrueTypeFace.tertiaryGlyphCodes["braceleft"] = 91;
			TrueTypeFace.tertiaryGlyphCodes["bar"] = 92;
			TrueTypeFace.tertiaryGlyphCodes["braceright"] = 93;
			TrueTypeFace.tertiaryGlyphCodes["asciitilde"] = 94;
			// Start of the repeated "bullet" writes, at 95, 97, 109, 111, 112, 117 and 125. The
			// dictionary keeps only the value from the last one.
			TrueTypeFace.tertiaryGlyphCodes["bullet"] = 95;
			// "Euro" appears only once, so its code of 96 is kept.
			TrueTypeFace.tertiaryGlyphCodes["Euro"] = 96;
			TrueTypeFace.tertiaryGlyphCodes["bullet"] = 97;
			TrueTypeFace.tertiaryGlyphCodes["quotesinglbase"] = 98;
			TrueTypeFace.tertiaryGlyphCodes["florin"] = 99;
			TrueTypeFace.tertiaryGlyphCodes["quotedblbase"] = 100;
			TrueTypeFace.tertiaryGlyphCodes["ellipsis"] = 101;
			TrueTypeFace.tertiaryGlyphCodes["dagger"] = 102;
			TrueTypeFace.tertiaryGlyphCodes["daggerdbl"] = 103;
			TrueTypeFace.tertiaryGlyphCodes["circumflex"] = 104;
			TrueTypeFace.tertiaryGlyphCodes["perthousand"] = 105;
			TrueTypeFace.tertiaryGlyphCodes["Scaron"] = 106;
			TrueTypeFace.tertiaryGlyphCodes["guilsinglleft"] = 107;
			TrueTypeFace.tertiaryGlyphCodes["OE"] = 108;
			TrueTypeFace.tertiaryGlyphCodes["bullet"] = 109;
			TrueTypeFace.tertiaryGlyphCodes["Zcaron"] = 110;
			TrueTypeFace.tertiaryGlyphCodes["bullet"] = 111;
			TrueTypeFace.tertiaryGlyphCodes["bullet"] = 112;
			TrueTypeFace.tertiaryGlyphCodes["quoteleft"] = 113;
			TrueTypeFace.tertiaryGlyphCodes["quoteright"] = 114;
			TrueTypeFace.tertiaryGlyphCodes["quotedblleft"] = 115;
			TrueTypeFace.tertiaryGlyphCodes["quotedblright"] = 116;
			TrueTypeFace.tertiaryGlyphCodes["bullet"] = 117;
			TrueTypeFace.tertiaryGlyphCodes["endash"] = 118;
			TrueTypeFace.tertiaryGlyphCodes["emdash"] = 119;
			TrueTypeFace.tertiaryGlyphCodes["tilde"] = 120;
			TrueTypeFace.tertiaryGlyphCodes["trademark"] = 121;
			TrueTypeFace.tertiaryGlyphCodes["scaron"] = 122;
			TrueTypeFace.tertiaryGlyphCodes["guilsinglright"] = 123;
			TrueTypeFace.tertiaryGlyphCodes["oe"] = 124;
			// Last "bullet" assignment, so 125 is the code a lookup of "bullet" returns from this
			// table.
			TrueTypeFace.tertiaryGlyphCodes["bullet"] = 125;
			TrueTypeFace.tertiaryGlyphCodes["zcaron"] = 126;
			TrueTypeFace.tertiaryGlyphCodes["Ydieresis"] = 127;
			TrueTypeFace.tertiaryGlyphCodes["exclamdown"] = 128;
			TrueTypeFace.tertiaryGlyphCodes["cent"] = 129;
			TrueTypeFace.tertiaryGlyphCodes["sterling"] = 130;
			TrueTypeFace.tertiaryGlyphCodes["currency"] = 131;
			TrueTypeFace.tertiaryGlyphCodes["yen"] = 132;
			TrueTypeFace.tertiaryGlyphCodes["brokenbar"] = 133;
			TrueTypeFace.tertiaryGlyphCodes["section"] = 134;
			TrueTypeFace.tertiaryGlyphCodes["dieresis"] = 135;
			TrueTypeFace.tertiaryGlyphCodes["copyright"] = 136;
			TrueTypeFace.tertiaryGlyphCodes["ordfeminine"] = 137;
			TrueTypeFace.tertiaryGlyphCodes["guillemotleft"] = 138;
			TrueTypeFace.tertiaryGlyphCodes["logicalnot"] = 139;
			// Replaces the earlier 13 for "hyphen", which leaves 140 in the table.
			TrueTypeFace.tertiaryGlyphCodes["hyphen"] = 140;
			TrueTypeFace.tertiaryGlyphCodes["registered"] = 141;
			TrueTypeFace.tertiaryGlyphCodes["macron"] = 142;
			TrueTypeFace.tertiaryGlyphCodes["degree"] = 143;
			TrueTypeFace.tertiaryGlyphCodes["plusminus"] = 144;
			TrueTypeFace.tertiaryGlyphCodes["twosuperior"] = 145;
			TrueTypeFace.tertiaryGlyphCodes["threesuperior"] = 146;
			TrueTypeFace.tertiaryGlyphCodes["acute"] = 147;
			TrueTypeFace.tertiaryGlyphCodes["mu"] = 148;
			TrueTypeFace.tertiaryGlyphCodes["paragraph"] = 149;
			TrueTypeFace.tertiaryGlyphCodes["periodcentered"] = 150;
			TrueTypeFace.tertiaryGlyphCodes["cedilla"] = 151;
			TrueTypeFace.tertiaryGlyphCodes["onesuperior"] = 152;
			TrueTypeFace.tertiaryGlyphCodes["ordmasculine"] = 153;
			TrueTypeFace.tertiaryGlyphCodes["guillemotright"] = 154;
			TrueTypeFace.tertiaryGlyphCodes["onequarter"] = 155;
			TrueTypeFace.tertiaryGlyphCodes["onehalf"] = 156;
			TrueTypeFace.tertiaryGlyphCodes["threequarters"] = 157;
			TrueTypeFace.tertiaryGlyphCodes["questiondown"] = 158;
			// "Agrave" starts the accented capitals at 159, and "agrave" at 191 is 32 higher.
			TrueTypeFace.tertiaryGlyphCodes["Agrave"] = 159;
			TrueTypeFace.tertiaryGlyphCodes["Aacute"] = 160;
			TrueTypeFace.tertiaryGlyphCodes["Acircumflex"] = 161;
			TrueTypeFace.tertiaryGlyphCodes["Atilde"] = 162;
			TrueTypeFace.tertiaryGlyphCodes["Adieresis"] = 163;
			TrueTypeFace.tertiaryGlyphCodes["Aring"] = 164;
			TrueTypeFace.tertiaryGlyphCodes["AE"] = 165;
			TrueTypeFace.tertiaryGlyphCodes["Ccedilla"] = 166;
			TrueTypeFace.tertiaryGlyphCodes["Egrave"] = 167;
			TrueTypeFace.tertiaryGlyphCodes["Eacute"] = 168;
			TrueTypeFace.tertiaryGlyphCodes["Ecircumflex"] = 169;
			TrueTypeFace.tertiaryGlyphCodes["Edieresis"] = 170;
			TrueTypeFace.tertiaryGlyphCodes["Igrave"] = 171;
			TrueTypeFace.tertiaryGlyphCodes["Iacute"] = 172;
			TrueTypeFace.tertiaryGlyphCodes["Icircumflex"] = 173;
			TrueTypeFace.tertiaryGlyphCodes["Idieresis"] = 174;
			TrueTypeFace.tertiaryGlyphCodes["Eth"] = 175;
			TrueTypeFace.tertiaryGlyphCodes["Ntilde"] = 176;
			TrueTypeFace.tertiaryGlyphCodes["Ograve"] = 177;
			TrueTypeFace.tertiaryGlyphCodes["Oacute"] = 178;
			TrueTypeFace.tertiaryGlyphCodes["Ocircumflex"] = 179;
			TrueTypeFace.tertiaryGlyphCodes["Otilde"] = 180;
			TrueTypeFace.tertiaryGlyphCodes["Odieresis"] = 181;
			TrueTypeFace.tertiaryGlyphCodes["multiply"] = 182;
			TrueTypeFace.tertiaryGlyphCodes["Oslash"] = 183;
			TrueTypeFace.tertiaryGlyphCodes["Ugrave"] = 184;
			TrueTypeFace.tertiaryGlyphCodes["Uacute"] = 185;
			TrueTypeFace.tertiaryGlyphCodes["Ucircumflex"] = 186;
			TrueTypeFace.tertiaryGlyphCodes["Udieresis"] = 187;
			TrueTypeFace.tertiaryGlyphCodes["Yacute"] = 188;
			TrueTypeFace.tertiaryGlyphCodes["Thorn"] = 189;
			TrueTypeFace.tertiaryGlyphCodes["germandbls"] = 190;
			TrueTypeFace.tertiaryGlyphCodes["agrave"] = 191;
			TrueTypeFace.tertiaryGlyphCodes["aacute"] = 192;
			TrueTypeFace.tertiaryGlyphCodes["acircumflex"] = 193;
			TrueTypeFace.tertiaryGlyphCodes["atilde"] = 194;
			TrueTypeFace.tertiaryGlyphCodes["adieresis"] = 195;
			TrueTypeFace.tertiaryGlyphCodes["aring"] = 196;
			TrueTypeFace.tertiaryGlyphCodes["ae"] = 197;
			TrueTypeFace.tertiaryGlyphCodes["ccedilla"] = 198;
			TrueTypeFace.tertiaryGlyphCodes["egrave"] = 199;
			TrueTypeFace.tertiaryGlyphCodes["eacute"] = 200;
			TrueTypeFace.tertiaryGlyphCodes["ecircumflex"] = 201;
			TrueTypeFace.tertiaryGlyphCodes["edieresis"] = 202;
			TrueTypeFace.tertiaryGlyphCodes["igrave"] = 203;
			TrueTypeFace.tertiaryGlyphCodes["iacute"] = 204;
			TrueTypeFace.tertiaryGlyphCodes["icircumflex"] = 205;
			TrueTypeFace.tertiaryGlyphCodes["idieresis"] = 206;
			TrueTypeFace.tertiaryGlyphCodes["eth"] = 207;
			TrueTypeFace.tertiaryGlyphCodes["ntilde"] = 208;
			TrueTypeFace.tertiaryGlyphCodes["ograve"] = 209;
			TrueTypeFace.tertiaryGlyphCodes["oacute"] = 210;
			TrueTypeFace.tertiaryGlyphCodes["ocircumflex"] = 211;
			TrueTypeFace.tertiaryGlyphCodes["otilde"] = 212;
			TrueTypeFace.tertiaryGlyphCodes["odieresis"] = 213;
			TrueTypeFace.tertiaryGlyphCodes["divide"] = 214;
			TrueTypeFace.tertiaryGlyphCodes["oslash"] = 215;
			TrueTypeFace.tertiaryGlyphCodes["ugrave"] = 216;
			TrueTypeFace.tertiaryGlyphCodes["uacute"] = 217;
			TrueTypeFace.tertiaryGlyphCodes["ucircumflex"] = 218;
			TrueTypeFace.tertiaryGlyphCodes["udieresis"] = 219;
			TrueTypeFace.tertiaryGlyphCodes["yacute"] = 220;
			TrueTypeFace.tertiaryGlyphCodes["thorn"] = 221;
			// Closing entry at 222. The method ends with 216 distinct keys, the same count as the
			// primary and secondary tables.
			TrueTypeFace.tertiaryGlyphCodes["ydieresis"] = 222;
		}
	}
}
