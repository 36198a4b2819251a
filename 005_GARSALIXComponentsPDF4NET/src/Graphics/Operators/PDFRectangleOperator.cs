using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
	/// <summary>
	/// Appends a rectangle to the current path as a complete subpath, with lower-left corner (x, y) and dimensions width and height in user space.
	/// </summary>
	public class PDFRectangleOperator: PDFContentStreamOperator
	{
		private double m_x;
		private double m_y;
		private double m_width;
		private double m_height;

		/// <summary>
		/// Constructs an empty operator.
		/// </summary>
		public PDFRectangleOperator(): base(PDFContentStreamOperatorType.Rectangle)
		{}

		/// <summary>
		/// Constructs a new operator.
		/// </summary>
		/// <param name="x">x coordinate of the lower-left corner of the rectangle.</param>
		/// <param name="y">y coordinate of the lower-left corner of the rectangle.</param>
		/// <param name="width">width of the rectangle.</param>
		/// <param name="height">height of the rectangle.</param>
		public PDFRectangleOperator(double x, double y, double width, double height): base(PDFContentStreamOperatorType.Rectangle)
		{
			m_x = x;
			m_y = y;
			m_width = width;
			m_height = height;
		}

		/// <summary>
		/// Gets or sets the x coordinate of the lower-left corner of the rectangle.
		/// </summary>
		public double X
		{
			get
			{
				return m_x;
			}
			set
			{
				m_x = value;
			}
		}

		/// <summary>
		/// Gets or sets the y coordinate of the lower-left corner of the rectangle.
		/// </summary>
		public double Y
		{
			get
			{
				return m_y;
			}
			set
			{
				m_y = value;
			}
		}

		/// <summary>
		/// Gets or sets the width of the rectangle.
		/// </summary>
		public double Width
		{
			get
			{
				return m_width;
			}
			set
			{
				m_width = value;
			}
		}

		/// <summary>
		/// Gets or sets the height of the rectangle.
		/// </summary>
		public double Height
		{
			get
			{
				return m_height;
			}
			set
			{
				m_height = value;
			}
		}

		/// <summary>
		/// The order x y width height is fixed. A negative width or height is written as given and
		/// flips the corner.
		/// </summary>
		internal override void WriteOperator(System.IO.Stream outputStream)
		{
			// Writes the operands
			PDFSyntaxWriter.WriteNumber(outputStream, new double[] {m_x, m_y, m_width, m_height});

			// Writes the operator
			base.WriteOperator(outputStream);
		}
	}
}
