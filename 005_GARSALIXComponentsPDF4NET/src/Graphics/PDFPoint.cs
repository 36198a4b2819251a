/*
 * A mutable pair of double coordinates. Being a class, it is shared by reference, so PDFMatrix
 * methods that transform in place change it for every holder.
 */
using System;
using System.Globalization;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	public class PDFPoint
	{
		internal double x;

		internal double y;
		// The coordinates under the names the text and glyph code uses.
		internal double activeManager { get { return x; } set { x = value; } }
		internal double parentSyncObject { get { return y; } set { y = value; } }

		public double X
		{
			get
			{
				return x;
			}
			set
			{
				x = value;
			}
		}

		public double Y
		{
			get
			{
				return y;
			}
			set
			{
				y = value;
			}
		}

		public PDFPoint()
		{
			x = 0.0;
			y = 0.0;
		}

		public PDFPoint(double x, double y)
		{
			this.x = x;
			this.y = y;
		}

		public PDFPoint(PDFPoint point)
		{
			if (point == null)
			{
				throw new ArgumentNullException("point");
			}
			x = point.x;
			y = point.y;
		}

		public override string ToString()
		{
			// Uses the invariant culture and up to eight decimals, so (1.5, 0) prints as X: 1.5;
			// Y: 0.
			return string.Format(CultureInfo.InvariantCulture, "X: {0:0.########}; Y: {1:0.########}", x, y);
		}
	}
}
