/*
 * Converts between gray levels, RGB bytes and CMYK fractions; derived color spaces may override
 * the gray mapping or OptimizeColorSpace, and the static CMYK helpers invert each other up to
 * rounding.
 */
namespace GARSALIX.Components.PDF4NET.Compression.CCITT
{
	using System;
    using System.Drawing;

	internal abstract class ColorSpace
	{
		public virtual Color ConvertGrayToColor() 
		{
			return ConvertGrayToColor(1.0f);
		}

		public virtual Color ConvertGrayToColor(float grayComponent) 
		{
			int nGrayscaleValue = (int)Math.Round(255 * grayComponent);
			// Gray becomes the alpha of black, so 0.5 gives alpha 128.
			return Color.FromArgb(nGrayscaleValue, 0, 0, 0);
		}

		public virtual ColorSpace OptimizeColorSpace() 
		{
			return this;
		}

		public static double[] ConvertColorToCmyk(byte red, byte green, byte blue)
		{
			double c = 1 - (red / 255F);
			double m = 1- (green / 255F);
			double y = 1 - (blue / 255F);
			double k = 1.0;

			if (c < k) k = c;
			if (m < k) k = m;
			if (y < k) k = y;
        
			// Only pure black gives k of 1, and zeroing avoids dividing by zero; red (255,0,0)
			// gives 0,1,1,0.
			if (k == 1)
			{
				c = 0;
				m = 0;
				y = 0;
			}
			else 
			{
				c = (c - k) / (1 - k);
				m = (m - k) / (1 - k);
				y = (y - k) / (1 - k);
			}

			return new double[]{c, m, y, k};
		}

		public static byte[] ConvertCmykToColor(double c, double m, double y, double k)
		{
			// Blend with black ink
			c = (c * (1 - k)) + k;
			m = (m * (1 - k)) + k; 
			y = (y * (1 - k)) + k;

			// Adding 0.5 rounds before the truncating cast.
			byte r = (byte)( (1-c) * 255 + 0.5 );
			byte g = (byte)( (1-m) * 255 + 0.5 );
			byte b = (byte)( (1-y) * 255 + 0.5 );
			return new byte[]{r, g, b};
		}
	}
}
