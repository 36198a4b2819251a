namespace PdfAppearance
{
	/// <summary>One component record of a composite TrueType glyph, as GlyphLoader.ReadCompositeGlyph reads it.</summary>
	internal class CompositeComponent
	{
		/// <summary>Component flags.</summary>
		internal int Flags;
		/// <summary>Glyph index of the component.</summary>
		internal int GlyphIndex;
		/// <summary>X and y offset (argument 1 and 2).</summary>
		internal int OffsetX;
		internal int OffsetY;
		/// <summary>Transform: x scale, y scale, xy and yx.</summary>
		internal double ScaleX;
		internal double ScaleY;
		internal double Scale01;
		internal double Scale10;
	}
}
