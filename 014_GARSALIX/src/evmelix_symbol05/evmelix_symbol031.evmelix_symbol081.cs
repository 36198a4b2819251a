/*
 * Base for color values. By default a color converts to a System.Drawing.Color whose alpha is the
 * given fraction and whose channels are zero, and evmelix_symbol03(double) formats that color as
 * #AARRGGBB hex. Static helpers convert between 8-bit RGB and four-component CMYK-style arrays.
 */
using System.Drawing;

namespace evmelix_symbol05
{
	abstract class evmelix_symbol081
	{
		#region (public) Method(s)

		public virtual System.Drawing.Color evmelix_symbol00()
		{
			return this.evmelix_symbol01(1.0);
		}
		public virtual System.Drawing.Color evmelix_symbol01(double b)
		{
			int c;
			// Rounds the 0–1 fraction to 0–255; for example, 0.5 gives (int)128.0 = 128.
			c = (int)(255 * b + 0.5);
			return System.Drawing.Color.FromArgb(c, 0, 0, 0);
		}
		internal string evmelix_symbol03(double value)
		{
			System.Drawing.Color color;
			color = evmelix_symbol01(value);
			return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", color.A, color.R, color.G, color.B);
		}
		internal virtual global::evmelix_symbol05.evmelix_symbol081 evmelix_symbol02()
		{
			return this;
		}
		#endregion
		#region (internal) Static Method(s)
		internal static double[] evmelix_symbol03(byte r, byte g, byte b)
		{
			double red = 1 - (r/255F);
			double green = 1 - (g/255F);
			double blue = 1 - (b/255F);
			double alpha = 1.0;
			double minCMY = 1.0;
			if (red < minCMY)	minCMY = red;
			if (green < minCMY)	minCMY = green;
			if (blue < minCMY)	minCMY = blue;
			// When every inverted channel is 1, 1 − minCMY would be zero, so the channels are set
			// to 0 instead of being divided.
			if (minCMY == 1.0)
			{
				red = 0;
				green = 0;
				blue = 0;
			} 
			else 
			{
				red = (red - minCMY) / (1 - minCMY);
				green = (green - minCMY) / (1 - minCMY);
				blue = (blue - minCMY) / (1 - minCMY);
			}
			alpha = minCMY;
			double[] cmyk = new double[] { red, green, blue, alpha };
			return cmyk;
		}
		internal static byte[] evmelix_symbol03(double c, double y, double m, double k)
		{
			// Folds k into each component before inverting. For example, c=0.2 and k=0.5 give 0.6,
			// so r = (0.4·255 + 0.5) → 102.
			c = c * (1.0 - k) + k;
			y = y * (1.0 - k) + k;
			m = m * (1.0 - k) + k;
			
			byte r = (byte)((1.0 - c) * 255 + 0.5);
			byte g = (byte)((1.0 - y) * 255 + 0.5);
			byte b = (byte)((1.0 - m) * 255 + 0.5);

			return new byte[] { r,g,b};
		}
		#endregion		
	}
}
