namespace GARSALIX.Applications.PDFXplorer
{
	public abstract partial class OptionsTree
	{
		/// <summary>
		/// Width of a text in this font: the glyph widths (BuildDevice, in thousandths of the text
		/// size) times the width multiplier SaveComponent. Written from its callers, which lay out
		/// field text, fit lines and size cells with it (OptionsTree.cs, ComponentCollection,
		/// ConditionSite, SymbolTree and others).
		/// </summary>
		internal double DisconnectBitmap(string text)
		{
			double width = 0;
			foreach (char c in text)
			{
				width += BuildDevice(c);
			}
			return width * SaveComponent / 1000;
		}
	}
}
