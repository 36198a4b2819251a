/*
 * A mutable width and height pair of doubles, zero by default.
 */
namespace GARSALIX.Components.PDF4NET.Graphics
{
	public class PDFSize
	{
		private double width;

		private double height;

		public double Width
		{
			get
			{
				return width;
			}
			set
			{
				width = value;
			}
		}

		public double Height
		{
			get
			{
				return height;
			}
			set
			{
				height = value;
			}
		}

		public PDFSize()
		{
			width = 0.0;
			height = 0.0;
		}

		public PDFSize(double width, double height)
		{
			this.width = width;
			this.height = height;
		}

		public override string ToString()
		{
			// The interpolation formats with the current culture, unlike PDFPoint.ToString, so the
			// decimal separator can vary; (2.5, 10) may print as [2.5, 10].
			return $"[{width:0.########}, {height:0.########}]";
		}
	}
}
