namespace App.Pdf.PageMerging
{
	/// <summary>
	/// A page rectangle (MediaBox, CropBox) in PDF units: lower-left and upper-right corners.
	/// </summary>
	internal class PageBox
	{
		internal PageBox(double[] coordinates) : this(coordinates[0], coordinates[1], coordinates[2], coordinates[3])
		{
		}

		internal PageBox(double left, double bottom, double right, double top)
		{
			this.Left = System.Math.Min(left, right);
			this.Bottom = System.Math.Min(bottom, top);
			this.Right = System.Math.Max(left, right);
			this.Top = System.Math.Max(bottom, top);
		}

		internal double Left { get; set; }

		internal double Bottom { get; set; }

		internal double Right { get; set; }

		internal double Top { get; set; }

		internal double Width
		{
			get { return this.Right - this.Left; }
		}

		internal double Height
		{
			get { return this.Top - this.Bottom; }
		}
	}
}
