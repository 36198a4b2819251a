using System;
using System.Globalization;

namespace GARSALIX.Components.EvmeLix
{
	/// <summary>
	/// A point in PDF user space (written from its callers: X, Y and the constructors).
	/// </summary>
	public class PDFPoint
	{
		private double x;

		private double y;

		public PDFPoint()
		{
		}

		public PDFPoint(double x, double y)
		{
			this.x = x;
			this.y = y;
		}

		public PDFPoint(System.Drawing.PointF point) : this(point.X, point.Y)
		{
		}

		public PDFPoint(System.Drawing.Point point) : this(point.X, point.Y)
		{
		}

		public PDFPoint(PDFPoint point)
		{
			if (point == null)
			{
				throw new ArgumentNullException("point");
			}
			this.x = point.x;
			this.y = point.y;
		}

		public double X
		{
			get { return this.x; }
			set { this.x = value; }
		}

		public double Y
		{
			get { return this.y; }
			set { this.y = value; }
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "X: {0:0.########}; Y: {1:0.########}", this.x, this.y);
		}
	}
}
