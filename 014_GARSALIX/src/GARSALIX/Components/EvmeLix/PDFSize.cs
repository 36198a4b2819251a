namespace GARSALIX.Components.EvmeLix
{
	/// <summary>
	/// A width and height in PDF units (page sizes, icon sizes).
	/// </summary>
	public class PDFSize
	{
		private double width;

		private double height;

		public PDFSize()
		{
		}

		public PDFSize(double width, double height)
		{
			this.width = width;
			this.height = height;
		}

		public double Width
		{
			get { return this.width; }
			set { this.width = value; }
		}

		public double Height
		{
			get { return this.height; }
			set { this.height = value; }
		}
	}
}
