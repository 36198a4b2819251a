using System.IO;
using System.Text;

namespace GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf
{
    /// <summary>
    /// The 'post' table: italic angle, fixed pitch flag and glyph names (written from its uses;
    /// 011's copy is left out because it calls a hidden-string decoder that no part holds).
    /// </summary>
    public class OtfPostTable : OtfTable
    {
        // The 258 standard Macintosh glyph names that version 2.0 indexes below 258.
        private const string MacGlyphNames = ".notdef .null nonmarkingreturn space exclam quotedbl numbersign dollar percent ampersand quotesingle parenleft parenright asterisk plus comma hyphen period slash zero one two three four five six seven eight nine colon semicolon less equal greater question at A B C D E F G H I J K L M N O P Q R S T U V W X Y Z bracketleft backslash bracketright asciicircum underscore grave a b c d e f g h i j k l m n o p q r s t u v w x y z braceleft bar braceright asciitilde Adieresis Aring Ccedilla Eacute Ntilde Odieresis Udieresis aacute agrave acircumflex adieresis atilde aring ccedilla eacute egrave ecircumflex edieresis iacute igrave icircumflex idieresis ntilde oacute ograve ocircumflex odieresis otilde uacute ugrave ucircumflex udieresis dagger degree cent sterling section bullet paragraph germandbls registered copyright trademark acute dieresis notequal AE Oslash infinity plusminus lessequal greaterequal yen mu partialdiff summation product pi integral ordfeminine ordmasculine Omega ae oslash questiondown exclamdown logicalnot radical florin approxequal Delta guillemotleft guillemotright ellipsis nonbreakingspace Agrave Atilde Otilde OE oe endash emdash quotedblleft quotedblright quoteleft quoteright divide lozenge ydieresis Ydieresis fraction currency guilsinglleft guilsinglright fi fl daggerdbl periodcentered quotesinglbase quotedblbase perthousand Acircumflex Ecircumflex Aacute Edieresis Egrave Iacute Icircumflex Idieresis Igrave Oacute Ocircumflex apple Ograve Uacute Ucircumflex Ugrave dotlessi circumflex tilde macron breve dotaccent ring cedilla hungarumlaut ogonek caron Lslash lslash Scaron scaron Zcaron zcaron brokenbar Eth eth Yacute yacute Thorn thorn minus multiply onesuperior twosuperior threesuperior onehalf onequarter threequarters franc Gbreve gbreve Idotaccent Scedilla scedilla Cacute cacute Ccaron ccaron dcroat";

        private double italicAngle;
        private uint isFixedPitch;
        private string[] glyphNames = new string[0];

        internal OtfPostTable()
        {
            tag = OtfTableTag.Post;
        }

        /// <summary>Italic angle in degrees.</summary>
        internal double ResolveConnection { get { return italicAngle; } }

        /// <summary>Non-zero for a fixed pitch font.</summary>
        internal uint ReplacePciture { get { return isFixedPitch; } }

        /// <summary>Glyph names by glyph index (null where the table names none).</summary>
        internal string[] GlyphNames { get { return glyphNames; } }

        internal static OtfPostTable Read(Stream stream, uint length, int numGlyphs)
        {
            long start = stream.Position;
            OtfPostTable table = new OtfPostTable();
            if (length > 0) table.IsValid = start + length <= stream.Length;
            uint version = SaveFunction(stream, ref table.isValid);
            table.italicAngle = (int)SaveFunction(stream, ref table.isValid) / 65536.0;
            QuoteView(stream, ref table.isValid);       // underlinePosition
            QuoteView(stream, ref table.isValid);       // underlineThickness
            table.isFixedPitch = SaveFunction(stream, ref table.isValid);
            for (int i = 0; i < 4; i++) SaveFunction(stream, ref table.isValid);   // memory usage hints
            if (version == 0x00020000 && table.isValid)
            {
                string[] mac = MacGlyphNames.Split(' ');
                int count = QuoteComponent(stream, ref table.isValid);
                ushort[] index = new ushort[count];
                for (int i = 0; i < count; i++) index[i] = QuoteComponent(stream, ref table.isValid);
                System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
                long end = start + length;
                while (stream.Position < end && table.isValid)
                {
                    int len = DisableSymbol(stream, ref table.isValid);
                    byte[] buffer = new byte[len];
                    EnableRegistry(stream, buffer, ref table.isValid);
                    names.Add(Encoding.ASCII.GetString(buffer));
                }
                table.glyphNames = new string[System.Math.Max(count, numGlyphs)];
                for (int i = 0; i < count; i++)
                {
                    int n = index[i];
                    table.glyphNames[i] = n < 258 ? mac[n] : (n - 258 < names.Count ? names[n - 258] : null);
                }
            }
            else if (version == 0x00010000)
            {
                table.glyphNames = MacGlyphNames.Split(' ');
            }
            return table;
        }
    }
}
