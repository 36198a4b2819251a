using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
	/// <summary>
	/// Appends a curved segment (c operator).
	/// </summary>
	public class PDFCCurveToOperator: PDFContentStreamOperator
	{
		private double m_x1;
		private double m_y1;
		private double m_x2;
		private double m_y2;
		private double m_x3;
		/// <summary>
		/// The endpoint becomes the new current point after the segment is appended.
		/// </summary>
		private double m_y3;

		/// <summary>
		/// Constructs an empty operator.
		/// </summary>
		public PDFCCurveToOperator(): base(PDFContentStreamOperatorType.CCurveTo)
		{}

		/// <summary>
		/// Constructs a new operator.
		/// </summary>
		/// <param name="x1">x coordinate of the first control point.</param>
		/// <param name="y1">y coordinate of the first control point.</param>
		/// <param name="x2">x coordinate of the second control point.</param>
		/// <param name="y2">y coordinate of the second control point.</param>
		/// <param name="x3">x coordinate of the final endpoint of the path segment.</param>
		/// <param name="y3">y coordinate of the final endpoint of the path segment.</param>
		public PDFCCurveToOperator(double x1, double y1, double x2, double y2, double x3, double y3): base(PDFContentStreamOperatorType.CCurveTo)
		{
			m_x1 = x1;
			m_y1 = y1;
			m_x2 = x2;
			m_y2 = y2;
			m_x3 = x3;
			m_y3 = y3;
		}

		/// <summary>
		/// Gets or sets the x coordinate of the first control point.
		/// </summary>
		public double X1
		{
			get
			{
				return m_x1;
			}
			set
			{
				m_x1 = value;
			}
		}

		/// <summary>
		/// Gets or sets the y coordinate of the first control point.
		/// </summary>
		public double Y1
		{
			get
			{
				return m_y1;
			}
			set
			{
				m_y1 = value;
			}
		}

		/// <summary>
		/// Gets or sets the x coordinate of the second control point.
		/// </summary>
		public double X2
		{
			get
			{
				return m_x2;
			}
			set
			{
				m_x2 = value;
			}
		}

		/// <summary>
		/// Gets or sets the y coordinate of the second control point.
		/// </summary>
		public double Y2
		{
			get
			{
				return m_y2;
			}
			set
			{
				m_y2 = value;
			}
		}

		/// <summary>
		/// Gets or sets the x coordinate of the final endpoint of the path segment.
		/// </summary>
		public double X3
		{
			get
			{
				return m_x3;
			}
			set
			{
				m_x3 = value;
			}
		}

		/// <summary>
		/// Gets or sets the y coordinate of the final endpoint of the path segment.
		/// </summary>
		public double Y3
		{
			get
			{
				return m_y3;
			}
			set
			{
				m_y3 = value;
			}
		}

		/// <summary>
		/// The order is x1 y1 x2 y2 x3 y3, with both control points before the endpoint; changing
		/// the array order would change the curve.
		/// </summary>
		internal override void WriteOperator(System.IO.Stream outputStream)
		{
			// Writes the operands
			PDFSyntaxWriter.WriteNumber(outputStream, new double[] {m_x1, m_y1, m_x2, m_y2, m_x3, m_y3});

			// Writes the operator
			base.WriteOperator(outputStream);
		}
	}
}
