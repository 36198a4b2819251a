/*
 * Holds a width and a height as doubles; the parameterless constructor leaves both at zero until
 * they are set.
 */
namespace GARSALIX.Components.PDFRender4NET
{
	public class PDFSize
	{
		private double width;

		private double height;

		public double Width
		{
			get
			{
				return this.width;
			}
			set
			{
				this.width = value;
			}
		}

		public double Height
		{
			get
			{
				return this.height;
			}
			set
			{
				this.height = value;
			}
		}

		public PDFSize()
		{
		}

		public PDFSize(double width, double height)
		{
			this.width = width;
			this.height = height;
		}
	}
}
