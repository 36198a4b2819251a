using System.IO;
using App.Fonts;
using App.Primitives;
using Compression.Filters;
using Compression.Options;
using PageModel;

namespace App.Rendering
{
	/// <summary>
	/// The face that stands in for a font that is neither embedded nor installed: the
	/// metric-compatible standard face among the machine's fonts (fonts-urw-base35), chosen by
	/// the font's name; glyphs, maps and names come from that font program.
	/// </summary>
	internal class SubstituteFont : global::Fonts.Parsing.FontProgram
	{
		private global::Fonts.Parsing.FontProgram face;

		/// <summary>How the face maps codes to glyphs: by glyph name (Horizontal) or by cmap (None).</summary>
		internal FilterKind FaceType
		{
			get { return this.face != null ? this.face.Type : FilterKind.Horizontal; }
		}

		internal override CharMap[] CharMaps
		{
			get { return this.face != null ? this.face.CharMaps : base.CharMaps; }
		}

		internal override CharMap DefaultEncoding
		{
			get { return this.face != null ? this.face.DefaultEncoding : base.DefaultEncoding; }
			set
			{
				if (this.face != null)
				{
					this.face.DefaultEncoding = value;
				}
				base.DefaultEncoding = value;
			}
		}

		internal override string[] CharNames
		{
			get { return this.face != null ? this.face.CharNames : base.CharNames; }
			set
			{
				if (this.face != null)
				{
					this.face.CharNames = value;
				}
				base.CharNames = value;
			}
		}

		internal void LoadStandardFont(string fontName)
		{
			OptionFlags options;
			string name = fontName.StartsWith("/") ? fontName.Substring(1) : fontName;
			Stream stream = GlyphListTable.GetStandardFontStream(GlyphListTable.FindSubstituteFont(name, 0, "", out options), 0);
			if (stream == null)
			{
				return;
			}
			using (stream)
			{
				this.face = LoadFont(stream, "", name, 0, true, false);
			}
			this.UnitsPerEm = this.face.UnitsPerEm;
			this.NumberOfGlyphs = this.face.NumberOfGlyphs;
			this.FaceFlags = this.face.FaceFlags;
			this.Bbox = this.face.Bbox;
		}

		internal override int GetGlyphIdByName(string glyphName)
		{
			return this.face != null ? this.face.GetGlyphIdByName(glyphName) : 0;
		}

		internal override int LookupCharCode(int charCode)
		{
			return this.face != null ? this.face.LookupCharCode(charCode) : 0;
		}

		protected override GlyphOutline CreateGlyph(int glyphId, double size)
		{
			return this.face != null ? this.face.GetGlyph(glyphId, this.Font, size) : null;
		}
	}
}
