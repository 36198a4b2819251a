/*
 * Base font type whose virtual members for drawing text, building text or glyph paths, finding
 * fonts and measuring widths return empty defaults (null, 0, nothing drawn) until a subclass
 * overrides them. Callers set the graphic state and encoding; a subclass may change the font
 * matrix scaling, which outside code can only read. Cached glyph paths are disposed once by
 * Dispose.
 */
namespace evmelix_symbol091
{

	using System;
	using System.Drawing;
	using System.Collections;
	using evmelix_symbol04;



	internal class PdfFontBase : IDisposable
	{

		/// <summary>
		/// Dispose disposes every value, so each entry must be a GraphicsPath.
		/// </summary>
		protected Hashtable glyphPaths;

		protected Hashtable glyphWidths;

		protected Hashtable glyphFonts;

		protected bool disposed;

		protected evmelix_symbol081.evmelix_symbol071 graphicState;

		protected double fontMatrixScaling;

		protected global::evmelix_symbol061.evmelix_symbol001 encoding;

		public PdfFontBase()
		{
			// Defaults to 1; subclasses may overwrite the protected field.
			fontMatrixScaling = 1;
		}

		public virtual void DrawString(Graphics graphics, double x, double y, string text)
		{
		}

		public virtual System.Drawing.Drawing2D.GraphicsPath GetTextPath(string text)
		{
			return null;
		}

		public virtual global::evmelix_symbol04.evmelix_symbol031 GetTextFont(string text)
		{
			return null;
		}

		public virtual global::evmelix_symbol04.evmelix_symbol031 GetFallbackFont(string text)
		{
			return null;
		}

		public virtual double GetCodeWidth(int code)
		{
			return 0;
		}

		public virtual double GetCharWidth(char character)
		{
			return 0;
		}

		public virtual System.Drawing.Drawing2D.GraphicsPath GetGlyphPath(char character)
		{
			return null;
		}

		public virtual global::evmelix_symbol04.evmelix_symbol031 GetGlyphFont(char character)
		{
			return null;
		}

		public evmelix_symbol081.evmelix_symbol071 GraphicState
		{
			get
			{
				return graphicState;
			}
			set
			{
				graphicState = value;
			}
		}

		public double FontMatrixScaling
		{
			get
			{
				return fontMatrixScaling;
			}
		}

		public global::evmelix_symbol061.evmelix_symbol001 Encoding
		{
			get
			{
				return encoding;
			}
			set
			{
				encoding = value;
			}
		}

		public virtual double ScaleFactor
		{
			get
			{
				return 1;
			}
		}

		public void Dispose()
		{
			Dispose(true);
		}

		protected virtual void Dispose(bool disposing)
		{
			// The flag makes repeated Dispose calls do nothing.
			if (!disposed)
			{
				// glyphPaths must be assigned before disposal, or the loop throws.
				foreach (DictionaryEntry pair in glyphPaths)
				{
					var path = pair.Value as System.Drawing.Drawing2D.GraphicsPath;
					path.Dispose();
				}
				glyphPaths.Clear();
				disposed = true;
			}
		}

	}
}
