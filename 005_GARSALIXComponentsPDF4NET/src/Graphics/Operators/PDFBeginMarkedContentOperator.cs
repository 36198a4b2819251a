using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
	/// <summary>
	/// Begins a marked-content section (BMC operator).
	/// </summary>
	public class PDFBeginMarkedContentOperator: PDFContentStreamOperator
	{
		/// <summary>
		/// A null tag writes the opcode with no operand; the property setter cannot restore null
		/// once a tag is set.
		/// </summary>
		private PDFCosName m_tag;

		/// <summary>
		/// Constructs an empty operator.
		/// </summary>
		public PDFBeginMarkedContentOperator(): base(PDFContentStreamOperatorType.BeginMarkedContent)
		{}

		/// <summary>
		/// Constructs a new operator.
		/// </summary>
		/// <param name="tag">Name of the marked-content.</param>
		public PDFBeginMarkedContentOperator(PDFCosName tag): base(PDFContentStreamOperatorType.BeginMarkedContent)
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
			// Tag.Value is written exactly as stored, followed by a single space, so it has to
			// already be in PDF name syntax.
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
