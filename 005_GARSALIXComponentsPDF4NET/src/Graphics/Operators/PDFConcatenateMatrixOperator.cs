using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
	/// <summary>
	/// Modifies the current transformation matrix (cm operator).
	/// </summary>
	public class PDFConcatenateMatrixOperator: PDFContentStreamOperator
	{
		/// <summary>
		/// The empty constructor leaves every element at zero, which gives a degenerate matrix that
		/// collapses everything drawn afterwards.
		/// </summary>
		private double m_m11;
		private double m_m12;
		private double m_m21;
		private double m_m22;
		private double m_dx;
		private double m_dy;

		/// <summary>
		/// Constructs an empty operator.
		/// </summary>
		public PDFConcatenateMatrixOperator(): base(PDFContentStreamOperatorType.ConcatenateMatrix)
		{}

		/// <summary>
		/// Constructs a new operator.
		/// </summary>
		/// <param name="m11">M11 value.</param>
		/// <param name="m12">M12 value.</param>
		/// <param name="m21">M21 value.</param>
		/// <param name="m22">M22 value.</param>
		/// <param name="dx">Dx value.</param>
		/// <param name="dy">Dy value.</param>
		public PDFConcatenateMatrixOperator(double m11, double m12, double m21, double m22, double dx, double dy): base(PDFContentStreamOperatorType.ConcatenateMatrix)
		{
			m_m11 = m11;
			m_m12 = m12;
			m_m21 = m21;
			m_m22 = m22;
			m_dx = dx;
			m_dy = dy;
		}

		/// <summary>
		/// Gets or sets the M11 value.
		/// </summary>
		public double M11
		{
			get
			{
				return m_m11;
			}
			set
			{
				m_m11 = value;
			}
		}

		/// <summary>
		/// Gets or sets the M12 value.
		/// </summary>
		public double M12
		{
			get
			{
				return m_m12;
			}
			set
			{
				m_m12 = value;
			}
		}

		/// <summary>
		/// Gets or sets the M21 value.
		/// </summary>
		public double M21
		{
			get
			{
				return m_m21;
			}
			set
			{
				m_m21 = value;
			}
		}

		/// <summary>
		/// Gets or sets the M22 value.
		/// </summary>
		public double M22
		{
			get
			{
				return m_m22;
			}
			set
			{
				m_m22 = value;
			}
		}

		/// <summary>
		/// Gets or sets the Dx value.
		/// </summary>
		public double DX
		{
			get
			{
				return m_dx;
			}
			set
			{
				m_dx = value;
			}
		}

		/// <summary>
		/// Gets or sets the Dy value.
		/// </summary>
		public double DY
		{
			get
			{
				return m_dy;
			}
			set
			{
				m_dy = value;
			}
		}

		/// <summary>
		/// The operand order a b c d e f is fixed by the cm operator: M11 M12 M21 M22 Dx Dy.
		/// </summary>
		internal override void WriteOperator(System.IO.Stream outputStream)
		{
			// Writes the operands
			PDFSyntaxWriter.WriteNumber(outputStream, new double[] {m_m11, m_m12, m_m21, m_m22, m_dx, m_dy});

			// Writes the operator
			base.WriteOperator(outputStream);
		}
	}
}
