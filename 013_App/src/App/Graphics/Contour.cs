namespace App.Graphics
{
	/// <summary>
	/// A glyph outline path: the charstring interpreters and the TrueType loader build it with
	/// absolute or relative steps from a current point.
	/// </summary>
	internal class Contour : Compression.Filters.PathData
	{
		private double x;
		private double y;
		private double offsetX;
		private double offsetY;

		internal Contour(PathElement start) : base(start)
		{
		}

		/// <summary>Sets the current point (and an unused start point) to the side bearing, plus any accent offset.</summary>
		internal void SetSideBearing(double sideBearingX, double sideBearingY)
		{
			this.x = this.offsetX + sideBearingX;
			this.y = this.offsetY + sideBearingY;
			if (this.Start.Next == null && this.Start.ItemCommand == 1 && this.Start.Points.Length == 2)
			{
				this.Start.Points[0] = sideBearingX;
				this.Start.Points[1] = sideBearingY;
			}
		}

		/// <summary>Sets the offset of the part that follows (a seac accent), applied from its side bearing on.</summary>
		internal void SetOffset(double dx, double dy)
		{
			this.offsetX = dx;
			this.offsetY = dy;
		}

		internal void RelativeMoveTo(double dx, double dy)
		{
			this.MoveTo(this.x + dx, this.y + dy);
		}

		internal void RelativeLineTo(double dx, double dy)
		{
			this.LineTo(this.x + dx, this.y + dy);
		}

		internal void RelativeCurveTo(double dx1, double dy1, double dx2, double dy2, double dx3, double dy3)
		{
			double x1 = this.x + dx1, y1 = this.y + dy1;
			double x2 = x1 + dx2, y2 = y1 + dy2;
			this.CurveTo(x1, y1, x2, y2, x2 + dx3, y2 + dy3);
		}

		internal void ClosePath()
		{
			this.Append(6);
		}

		/// <summary>Drops a leading marker step, so the path begins with its first move.</summary>
		internal void DropLeadingMarker()
		{
			if (this.Start != null && this.Start.ItemCommand == 0xff && this.Start.Next != null)
			{
				this.Start = this.Start.Next;
			}
		}

		internal void MoveTo(double px, double py)
		{
			this.x = px;
			this.y = py;
			this.Append(1, px, py);
		}

		internal void LineTo(double px, double py)
		{
			this.x = px;
			this.y = py;
			this.Append(2, px, py);
		}

		internal void CurveTo(double x1, double y1, double x2, double y2, double x3, double y3)
		{
			this.x = x3;
			this.y = y3;
			this.Append(3, x1, y1, x2, y2, x3, y3);
		}

		/// <summary>Quadratic curve, appended as the equal cubic.</summary>
		internal void QuadraticCurveTo(double cx, double cy, double x3, double y3)
		{
			this.CurveTo(this.x + 2.0 * (cx - this.x) / 3.0, this.y + 2.0 * (cy - this.y) / 3.0, x3 + 2.0 * (cx - x3) / 3.0, y3 + 2.0 * (cy - y3) / 3.0, x3, y3);
		}
	}
}
