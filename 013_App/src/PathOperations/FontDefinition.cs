namespace PathOperations
{
	/// <summary>
	/// A PDF font as the renderer uses it: the loaded font program, its encoding CMaps, the widths
	/// and the font descriptor's metrics.
	/// </summary>
	internal class FontDefinition
	{
		internal CMapMapping.FontFile FontFile { get; set; }

		internal bool IsEmbedded { get; set; }

		internal PdfCMaps.CMap Encoding { get; set; }

		internal PdfCMaps.CMap ToTtfCmap { get; set; }

		internal bool Horizontal { get; set; }

		internal ushort[] CidToGid { get; set; }

		/// <summary>Triplets: first code, last code, width.</summary>
		internal int[] HMetrics { get; set; }

		internal int[] VMetrics { get; set; }

		internal int[] DefaultHMetrics { get; set; }

		internal int Flags { get; set; }

		internal double MissingWidth { get; set; }

		internal double Ascent { get; set; }

		internal double Descent { get; set; }

		internal double CapHeight { get; set; }

		internal double XHeight { get; set; }

		internal double ItalicAngle { get; set; }
	}
}
