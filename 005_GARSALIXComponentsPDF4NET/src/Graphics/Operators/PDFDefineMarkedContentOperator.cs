using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
	/// <summary>
	/// Defines a marked-content point (MP operator).
	/// </summary>
	public class PDFDefineMarkedContentOperator: PDFContentStreamOperator
	{
		private PDFCosName m_tag;

		/// <summary>
		/// Constructs an empty operator.
		/// </summary>
		public PDFDefineMarkedContentOperator(): base(PDFContentStreamOperatorType.DefineMarkedContent)
		{}

		/// <summary>
		/// Constructs a new operator.
		/// </summary>
		/// <param name="tag">Name of the marked-content.</param>
		public PDFDefineMarkedContentOperator(PDFCosName tag): base(PDFContentStreamOperatorType.DefineMarkedContent)
		{
			m_tag = tag;
		}

		/// <summary>
		/// Gets or sets the name of the marked-content tag.
		/// </summary>
		/// <exception cref="ArgumentNullException">The value to set is an null reference.</exception>
		public PDFCosName Tag
		{
			get
			{
				return m_tag;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("Tag");
				}

				m_tag = value;
			}
		}

		internal override void WriteOperator(System.IO.Stream outputStream)
		{
			// Both operands are optional when writing, but the setters never let them return to
			// null.
			if (m_tag != null)
			{
				PDFSyntaxWriter.WriteString(outputStream, m_tag.Value);
				outputStream.WriteByte((byte)' ');
			}

			// Writes the operator
			base.WriteOperator(outputStream);
		}
	}
}
