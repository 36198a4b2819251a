using System;
using System.ComponentModel;
using System.Drawing;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents a color utilities
	/// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PDFColorUtility
	{
		/// <summary>
		/// Initializes a new instance of the color utilities
		/// </summary>
		public PDFColorUtility()
		{
		}



		/// <summary>
		/// Device-independent CMYK to RGB conversion
		/// </summary>
		/// <param name="cmyk">The CMYK input color</param>
		/// <param name="cmykOffset">The offset array of cmyk</param>
		/// <param name="rgb">The RGB output color</param>
		/// <param name="rgbOffset">The offset array of rgb</param>
		public static void ConvertCmykToRgb(byte[] cmyk,int cmykOffset,byte[] rgb,int rgbOffset)
		{
			// Each channel is inverted so that 0 means full ink and 255 means no ink before the
			// polynomial is applied.
			double c = 255 - cmyk[cmykOffset];
			double m = 255 - cmyk[cmykOffset + 1];
			double y = 255 - cmyk[cmykOffset + 2];
			double k = 255 - cmyk[cmykOffset + 3];

			// The polynomial estimates RGB from the inverted C, M and Y; black is applied
			// afterwards as a scale factor.
			double r = 80 + 0.5882 * c  - 0.3529 * m  - 0.1373 * y + 0.00185 * c * m  + 0.00046 * c * y;
			double g = 66 - 0.1961 * c  + 0.2745 * m  - 0.0627 * y + 0.00215 * c * m  + 0.00008 * c * y + 0.00062 * m * y;
			double b = 86 - 0.3255 * c  - 0.1569 * m  + 0.1647 * y + 0.00046 * c * m  + 0.00123 * c * y + 0.00215 * m * y;
			
			// Scaling by k/255 darkens with black, and adding 0.5 rounds when the cast truncates.
			// For example, no ink anywhere gives r = 80 + 150 - 90 - 35 + 120.3 + 29.9, about
			// 255.2, which is clamped to 255.
			r = r * k / 255 + .5;
			if(r > 255)
				r = 255;
			if(r < 0)
				r = 0;
			g = g * k / 255 + .5;
			if(g > 255)
				g = 255;
			if(g < 0)
				g = 0;
			b = b * k / 255 + .5;
			if(b > 255)
				b = 255;
			if(b < 0)
				b = 0;
			// All three channels were clamped to 0 to 255 above, so these casts never wrap.
			rgb[rgbOffset] = (byte)r;
			rgb[rgbOffset+1] = (byte)g;
			rgb[rgbOffset+2] = (byte)b;
		}





		/// <summary>
		/// Device-independent conversion for CMYK colorspace
		/// </summary>
		/// <param name="cmyk">The CMYK input color</param>
		/// <param name="cmykOffset">The offset array of cmyk</param>
		/// <param name="r">The red output component</param>
		/// <param name="g">The green output component</param>
		/// <param name="b">The blue output component</param>
		public static void ConvertCmykToRgb(double[] cmyk,int cmykOffset,ref double r,ref double g,ref double b)
		{
			// Inputs are expected in 0 to 1. Each term below weights one corner of the CMYK cube
			// by the product of the components, or of their complements, that select that corner.
			double cyan  = (double)(1 - (cmyk[cmykOffset  ]));
			double magent  = (double)(1 - (cmyk[cmykOffset+1]));
			double yellow = (double)(1 - (cmyk[cmykOffset+2]));
			double blackkey   = (double)(1 - (cmyk[cmykOffset+3]));
						
			// This corner has no ink at all and maps to white, weight 1 in every channel.
			double wb = cyan      * magent      * yellow      * blackkey;
			r = g = b = wb;
			
			// Corners that are missing a channel add nothing to that channel. With pure black
			// (0,0,0,1), only this term is non-zero and it gives about (0.137, 0.122, 0.126).
			wb = cyan * magent * yellow * cmyk[cmykOffset+3];
			r = r + (.1373 * wb);
			g = g + (.1216 * wb);
			b = b + (.1255 * wb);

			wb = cyan * magent * cmyk[cmykOffset+2]   * blackkey;
			r = r + wb;
			g = g + (.9490 * wb);


			wb = cyan * magent * cmyk[cmykOffset+2]   * cmyk[cmykOffset+3];
			r = r + (.1098 * wb);
			g = g + (.1020 * wb);


			wb = cyan * cmyk[cmykOffset+1] * yellow      * blackkey;
			r = r + (.9255 * wb);
			b = b + (.5490 * wb);

			wb = cyan * cmyk[cmykOffset+1] * yellow      * cmyk[cmykOffset+3];
			r = r + (.1412 * wb);

			wb = cyan * cmyk[cmykOffset+1] * cmyk[cmykOffset+2]  * blackkey;
			r = r + (.9294 * wb);
			g = g + (.1098 * wb);
			b = b + (.1412 * wb);

			wb = cyan * cmyk[cmykOffset+1] * cmyk[cmykOffset+2]  * cmyk[cmykOffset+3];
			r = r + (.1333 * wb);


			wb = cmyk[cmykOffset] * magent * yellow * blackkey;
			g = g + (.6784 * wb);
			b = b + (.9373 * wb);

			wb = cmyk[cmykOffset] * magent * yellow      * cmyk[cmykOffset+3];
			g = g + (.0588 * wb);
			b = b + (.1412 * wb);

			wb = cmyk[cmykOffset] * magent * cmyk[cmykOffset+2]   * blackkey;
			g = g + (.6510 * wb);
			b = b + (.3137 * wb);

			wb = cmyk[cmykOffset] * magent * cmyk[cmykOffset+2]   * cmyk[cmykOffset+3];
			g = g + (.0745 * wb);

			wb = cmyk[cmykOffset] * cmyk[cmykOffset+1] * yellow      * blackkey;
			r = r + (.1804 * wb);
			g = g + (.1922 * wb);
			b = b + (.5725 * wb);

			wb = cmyk[cmykOffset] * cmyk[cmykOffset+1] * yellow      * cmyk[cmykOffset+3];
			b = b + (.0078 * wb);

			wb = cmyk[cmykOffset] * cmyk[cmykOffset+1] * cmyk[cmykOffset+2]  * blackkey;
			r = r + (.2118 * wb);
			g = g + (.2119 * wb);
			b = b + (.2235 * wb);
		}


		/// <summary>
		/// Computes four color components from three color components
		/// </summary>
		/// <param name="c">The first input component</param>
		/// <param name="m">The second input component</param>
		/// <param name="y">The third input component</param>
		/// <param name="cp">The first output component</param>
		/// <param name="mp">The second output component</param>
		/// <param name="yp">The third output component</param>
		/// <param name="kp">The fourth output component</param>
		internal static void CmykToRgb1(double c,double m,double y,out double cp,out double mp,out double yp,out double kp)
		{
			// Zero input is handled on its own because otherwise kp would be 1 and every division
			// by (1 - kp) would divide by zero.
			if (c == 0.0f && m == 0.0f && y == 0.0f)
			{
				cp = mp = yp = 0.0f;
				kp = 1.0f;
			}
			else
			{
				// kp is one minus the largest input. For example, (0.2, 0.5, 0.8) gives kp 0.2 and
				// cp (1 - 0.2 - 0.2)/0.8 = 0.75.
				kp = 1.0f - System.Math.Max(c,System.Math.Max(m,y));
				cp = (1.0f - c - kp)/(1 - kp);
				mp = (1.0f - m - kp)/(1 - kp);
				yp = (1.0f - y - kp)/(1 - kp);
			}
		}
	}
}
