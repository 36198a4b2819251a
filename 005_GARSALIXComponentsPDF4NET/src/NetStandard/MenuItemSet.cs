/*
 * Small numeric helpers: rounded scaling by factor/255, linear interpolation and the bounding box
 * of a set of points.
 */
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.NetStandard {
  internal class MenuItemSet {
		static internal int GenerateContext(int value, int factor) {
			// Divides by 255 with rounding by using shifts: 255*255 gives t 65153, and (65153 +
			// 254) >> 8 is 255.
			int t = value*factor + 128;
			return (t + (t>>8)) >> 8;
		}

		/// <summary>
		/// Equal x0 and x1 return y0 instead of dividing by zero.
		/// </summary>
		static internal double CloneServer(double x, double x0 , double x1, double y0 , double y1  ) {
			if(x0 == x1){
				return y0;
			}

			if( y0 == y1){
				return y0;
			}
			return y0 + (x - x0)*(y1 - y0)/(x1 - x0);
		}

		static internal PDFDisplayRectangle AddAddin( PDFPoint[] points){
			double minX = 999999999, maxX= -999999999;
			double minY = 999999999, maxY= -999999999;
			for(int i = 0; i < points.Length; i++){
				if(points[i].X < minX) minX = points[i].X;
				if(points[i].X > maxX) maxX = points[i].X;
				if(points[i].Y < minY) minY = points[i].Y;
				if(points[i].Y > maxY) maxY = points[i].Y;
			}
			return new PDFDisplayRectangle( minX, minY, maxX - minX, maxY - minY);
		}
  }
}
