namespace GARSALIX.Applications.PDFXplorer
{
	public partial class ReferenceContext
	{
		/// <summary>
		/// Glyph for a character code through the font's character map (EnableWindow). The
		/// subtables are scanned from the end, so later ones win over earlier ones, and the first
		/// that holds the code gives the glyph; 0, the missing glyph, when none does.
		/// </summary>
		internal int IncreaseDomain(int code, ConfigSite site)
		{
			if (emulators != null && emulators.DisposeImage != null)
			{
				for (int i = emulators.DisposeImage.Length - 1; i >= 0; i--)
				{
					int glyph;
					if (emulators.DisposeImage[i] != null && emulators.DisposeImage[i].QuoteActivator.TryGetValue(code, out glyph))
					{
						return glyph;
					}
				}
			}
			return 0;
		}
	}
}
