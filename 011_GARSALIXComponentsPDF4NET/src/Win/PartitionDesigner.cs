/*
 * Numeric helpers: an integer product scaled by 1/255, a linear remap between ranges, and a
 * bounding box of points.
 */
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class PartitionDesigner
	{
		/// <summary>
		/// Gives first*second/255 rounded to nearest for values 0 to 255 without division. Example:
		/// 255*255 gives t = 65153, and (65153 + 254) &gt;&gt; 8 = 255.
		/// </summary>
		internal static int MultiplyDiv255(int first, int second)
		{
			return ((((first*second) + 128) + ((((first*second) + 128) >> 8))) >> 8);
		}

		/// <summary>
		/// No clamping, so values outside min..max extrapolate; equal min and max return newMin
		/// rather than divide by zero. Example: 5 from 0..10 to 100..200 gives 150.
		/// </summary>
		internal static double MapRange(double value, double min, double max, double newMin, double newMax)
		{
			if(min == max)
				return newMin;
			if(newMin == newMax)
				return newMin;
			else
				return newMin + (value - min)*(newMax - newMin)/(max - min);
		}

		internal static PDFDisplayRectangle GetBoundingRectangle(PDFPoint[] points)
		{
			// With an empty array the sentinels remain, giving negative width and height.
			double minLeft = 999999999;
			double maxRight = - 999999999;
			double minTop = 999999999;
			double maxBottom = - 999999999;
			for(int i = 0; i < points.Length ; i++)
			{
				if(points[i].X < minLeft)
					minLeft = points[i].X;
				if(points[i].X > maxRight)
					maxRight = points[i].X;
				if(points[i].Y < minTop)
					minTop = points[i].Y;
				if(points[i].Y > maxBottom)
					maxBottom = points[i].Y;
			}
			return new PDFDisplayRectangle(minLeft, minTop, maxRight - minLeft, maxBottom - minTop);
		}
	}
}
