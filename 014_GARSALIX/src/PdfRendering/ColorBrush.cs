/*
 * Holds one PDF color used as a fill. When no color or source brush is given, it starts as RGB
 * white (255, 255, 255).
 */
namespace PdfRendering
{
	internal class ColorBrush
	{
		protected GARSALIX.Components.EvmeLix.Graphics.PDFColor color;
		
		public ColorBrush():this(new GARSALIX.Components.EvmeLix.Graphics.PDFRgbColor(255, 255, 255)){}
		
		public ColorBrush(ColorBrush brush)
		{
			// A null source brush falls back to white. Otherwise the new brush keeps the same
			// color object that brush.Color returns, with no copy made here.
			GARSALIX.Components.EvmeLix.Graphics.PDFColor c = brush != null ? brush.Color : new GARSALIX.Components.EvmeLix.Graphics.PDFRgbColor(255, 255, 255);
			this.color = c;
		}
		
		public ColorBrush(GARSALIX.Components.EvmeLix.Graphics.PDFColor color)
		{
			this.color = color;
		}
		
		public virtual GARSALIX.Components.EvmeLix.Graphics.PDFColor Color
		{
			get
			{
				return this.color;
			}
			set
			{
				this.color = value;
			}
		}
	}
}
