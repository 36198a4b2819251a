using System.Collections.Generic;
using System.IO;

namespace Fonts.Parsing
{
	/// <summary>
	/// A Type 1 font program (PFA or PFB) as a font face: its charstrings and subroutines, read by
	/// the Type 1 parser, give the glyphs through the charstring interpreter.
	/// </summary>
	internal class Type1Font : Fonts.Parsing.FontProgram
	{
		private static string[] standardEncoding;
		private PdfFonts.Type1FontParser parser;

		/// <summary>A Type 1 font starts with "%!" (PFA) or with the PFB segment marker 0x80.</summary>
		internal static bool IsType1Header(Stream stream)
		{
			int first = stream.ReadByte();
			int second = stream.ReadByte();
			return (first == '%' && second == '!') || first == 0x80;
		}

		internal void ParseFontData(Stream stream)
		{
			this.parser = new PdfFonts.Type1FontParser(stream);
			this.parser.Parse();
			this.charNameTable = this.parser.EncodingVector;
			this.emUnits = 1000;
		}

		internal byte[] GetCharStringByCode(int code)
		{
			string[] names = this.parser.EncodingVector;
			return code >= 0 && code < names.Length ? this.parser.GetCharString(names[code]) : null;
		}

		/// <summary>Looks the code up through StandardEncoding (seac components).</summary>
		internal byte[] GetCharStringByStandardCode(int code)
		{
			if (standardEncoding == null)
			{
				string[] names = new string[256];
				foreach (string entry in App.PdfUtilities.Type1GlyphSource.GlyphNameTable.Split('|'))
				{
					string[] parts = entry.Split('*');
					if (parts.Length == 2)
					{
						names[int.Parse(parts[1])] = parts[0];
					}
				}
				standardEncoding = names;
			}
			return code >= 0 && code < 256 && standardEncoding[code] != null ? this.parser.GetCharString(standardEncoding[code]) : null;
		}

		internal byte[] GetSubroutine(int index)
		{
			return this.parser.GetSubroutine(index);
		}

		protected override App.Primitives.GlyphOutline CreateGlyph(int glyphId, double size)
		{
			return new Compression.Options.CharStringInterpreter(this).BuildGlyph(glyphId);
		}
	}
}
