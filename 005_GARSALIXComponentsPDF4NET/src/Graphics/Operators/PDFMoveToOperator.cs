using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
	/// <summary>
	/// Begins a new subpath (m operator).
	/// </summary>
	public class PDFMoveToOperator: PDFContentStreamOperator
	{
		private double m_x;
		private double m_y;

		/// <summary>
		/// Constructs an empty operator.
		/// </summary>
		public PDFMoveToOperator(): base(PDFContentStreamOperatorType.MoveTo)
		{}

		/// <summary>
		/// Constructs a new operator.
		/// </summary>
		/// <param name="x">x coordinate of line.</param>
		/// <param name="y">y coordinate of line.</param>
		public PDFMoveToOperator(double x, double y): base(PDFContentStreamOperatorType.MoveTo)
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
		/// This starts a new subpath at (x, y); later segments continue from this point.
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
