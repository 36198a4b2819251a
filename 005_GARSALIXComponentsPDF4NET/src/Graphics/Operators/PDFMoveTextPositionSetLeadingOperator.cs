using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
	/// <summary>
	/// Moves to the start of the next line, offset from the start of the current line (TD operator).
	/// </summary>
	public class PDFMoveTextPositionSetLeadingOperator: PDFContentStreamOperator
	{
		private double m_tx;
		private double m_ty;

		/// <summary>
		/// Constructs an empty operator.
		/// </summary>
		public PDFMoveTextPositionSetLeadingOperator(): base(PDFContentStreamOperatorType.MoveTextPositionSetLeading)
		{}

		/// <summary>
		/// Constructs a new operator.
		/// </summary>
		/// <param name="tx">Horizontal displacement.</param>
		/// <param name="ty">Vertical displacement.</param>
		public PDFMoveTextPositionSetLeadingOperator(double tx, double ty): base(PDFContentStreamOperatorType.MoveTextPositionSetLeading)
		{
			m_tx = tx;
			m_ty = ty;
		}

		/// <summary>
		/// Gets or sets the Tx value.
		/// </summary>
		public double TX
		{
			get
			{
				return m_tx;
			}
			set
			{
				m_tx = value;
			}
		}

		/// <summary>
		/// Gets or sets the Ty value.
		/// </summary>
		public double TY
		{
			get
			{
				return m_ty;
			}
			set
			{
				m_ty = value;
			}
		}

		/// <summary>
		/// TD also sets the leading to -ty, so changing ty changes the spacing used by later T*
		/// operators.
		/// </summary>
		internal override void WriteOperator(System.IO.Stream outputStream)
		{
			// Writes the operands
			PDFSyntaxWriter.WriteNumber(outputStream, new double[] {m_tx, m_ty});

			// Writes the operator
			base.WriteOperator(outputStream);
		}
	}
}
