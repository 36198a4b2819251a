using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
	/// <summary>
	/// Appends a straight line segment (l operator).
	/// </summary>
	public class PDFLineToOperator: PDFContentStreamOperator
	{
		private double m_x;
		private double m_y;

		/// <summary>
		/// Constructs an empty operator.
		/// </summary>
		public PDFLineToOperator(): base(PDFContentStreamOperatorType.LineTo)
		{}

		/// <summary>
		/// Constructs a new operator.
		/// </summary>
		/// <param name="x">x coordinate of line.</param>
		/// <param name="y">y coordinate of line.</param>
		public PDFLineToOperator(double x, double y): base(PDFContentStreamOperatorType.LineTo)
		{
			m_x = x;
			m_y = y;
		}

		/// <summary>
		/// Gets or sets the x coordinate of the path segment.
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
		/// Gets or sets the y coordinate of the path segment.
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
		/// The operands are written in x y order and become the new current point.
		/// </summary>
		internal override void WriteOperator(System.IO.Stream outputStream)
		{
			// Writes the operands
			PDFSyntaxWriter.WriteNumber(outputStream, new double[] {m_x, m_y});

			// Writes the operator
			base.WriteOperator(outputStream);
		}
	}
}
