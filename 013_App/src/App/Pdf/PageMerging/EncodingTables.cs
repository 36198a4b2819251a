using UglyToad.PdfPig.Fonts.Encodings;

namespace App.Pdf.PageMerging
{
	/// <summary>
	/// The standard PDF simple-font encodings as 256 glyph names each (written from the uses in
	/// FontLoader and TrueTypeFont; the encoding data comes from the PdfPig package).
	/// </summary>
	internal static class EncodingTables
	{
		/// <summary>MacRomanEncoding, by code; FontLoader maps names to codes of a Mac (platform 1) cmap with it.</summary>
		internal static readonly string[] MacRomanNames = ToNames(MacRomanEncoding.Instance);

		/// <summary>WinAnsiEncoding, by code; FontLoader names a code the font has no name for with it.</summary>
		internal static readonly string[] WinAnsiNames = ToNames(WinAnsiEncoding.Instance);

		/// <summary>The 258 standard Macintosh glyph names that a version 2.0 'post' table indexes below 258.</summary>
		internal static readonly string[] MacGlyphNames = (".notdef .null nonmarkingreturn space exclam quotedbl numbersign dollar percent ampersand quotesingle parenleft parenright asterisk plus comma hyphen period slash zero one two three four five six seven eight nine colon semicolon less equal greater question at A B C D E F G H I J K L M N O P Q R S T U V W X Y Z bracketleft backslash bracketright asciicircum underscore grave a b c d e f g h i j k l m n o p q r s t u v w x y z braceleft bar braceright asciitilde Adieresis Aring Ccedilla Eacute Ntilde Odieresis Udieresis aacute agrave acircumflex adieresis atilde aring ccedilla eacute egrave ecircumflex edieresis iacute igrave icircumflex idieresis ntilde oacute ograve ocircumflex odieresis otilde uacute ugrave ucircumflex udieresis dagger degree cent sterling section bullet paragraph germandbls registered copyright trademark acute dieresis notequal AE Oslash infinity plusminus lessequal greaterequal yen mu partialdiff summation product pi integral ordfeminine ordmasculine Omega ae oslash questiondown exclamdown logicalnot radical florin approxequal Delta guillemotleft guillemotright ellipsis nonbreakingspace Agrave Atilde Otilde OE oe endash emdash quotedblleft quotedblright quoteleft quoteright divide lozenge ydieresis Ydieresis fraction currency guilsinglleft guilsinglright fi fl daggerdbl periodcentered quotesinglbase quotedblbase perthousand Acircumflex Ecircumflex Aacute Edieresis Egrave Iacute Icircumflex Idieresis Igrave Oacute Ocircumflex apple Ograve Uacute Ucircumflex Ugrave dotlessi circumflex tilde macron breve dotaccent ring cedilla hungarumlaut ogonek caron Lslash lslash Scaron scaron Zcaron zcaron brokenbar Eth eth Yacute yacute Thorn thorn minus multiply onesuperior twosuperior threesuperior onehalf onequarter threequarters franc Gbreve gbreve Idotaccent Scedilla scedilla Cacute cacute Ccaron ccaron dcroat").Split(' ');

		/// <summary>
		/// Returns a new 256-entry array of the glyph names of the named encoding ("/WinAnsiEncoding",
		/// "/Symbol", ...), which the caller may change; an unknown name gives an array of nulls.
		/// </summary>
		internal static string[] GetGlyphNames(string encodingName)
		{
			switch (encodingName)
			{
				case "/StandardEncoding": return ToNames(StandardEncoding.Instance);
				case "/WinAnsiEncoding": return ToNames(WinAnsiEncoding.Instance);
				case "/MacRomanEncoding": return ToNames(MacRomanEncoding.Instance);
				case "/PDFDocEncoding": return ToNames(PdfDocEncoding.Instance);
				case "/Symbol": case "/SymbolEncoding": return ToNames(SymbolEncoding.Instance);
				case "/ZapfDingbats": case "/ZapfDingbatsEncoding": return ToNames(ZapfDingbatsEncoding.Instance);
				default: return new string[256];
			}
		}

		internal static string[] ToNames(Encoding encoding)
		{
			string[] names = new string[256];
			foreach (var entry in encoding.CodeToNameMap)
			{
				if (entry.Key >= 0 && entry.Key < 256)
				{
					names[entry.Key] = entry.Value;
				}
			}
			return names;
		}
	}
}
