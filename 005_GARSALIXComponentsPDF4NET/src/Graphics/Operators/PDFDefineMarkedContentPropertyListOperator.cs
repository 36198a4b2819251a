using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
	/// <summary>
	/// Defines a marked-content point with an associated property list (DP operator).
	/// </summary>
	public class PDFDefineMarkedContentPropertyListOperator: PDFContentStreamOperator
	{
		private PDFCosName m_tag;
		private PDFCosObject m_properties;

		/// <summary>
		/// Constructs an empty operator.
		/// </summary>
		public PDFDefineMarkedContentPropertyListOperator(): base(PDFContentStreamOperatorType.DefineMarkedContentPropertyList)
		{}

		/// <summary>
		/// Constructs a new operator.
		/// </summary>
		/// <param name="tag">Name of the marked-content.</param>
		/// <param name="properties">Properties of the marked-content, either a PDFCosName referring to a property in resource dictionary, or an inline PDFCosDictionary.</param>
		public PDFDefineMarkedContentPropertyListOperator(PDFCosName tag, PDFCosObject properties): base(PDFContentStreamOperatorType.DefineMarkedContentPropertyList)
		{
			// The constructor does not check that the properties are a name or a dictionary; only
			// the setter does.
			m_tag = tag;
			m_properties = properties;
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

		/// <summary>
		/// Gets or sets the properties of the marked-content tag.
		/// </summary>
		/// <remarks>Properties must be a PDFCosDictionary or a PDFCosName.</remarks>
		/// <exception cref="ArgumentNullException">The value to set is an null reference.</exception>
		public PDFCosObject Properties
		{
			get
			{
				return m_properties;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("Properties");
				}
				if (value.Type != PDFCosObjectType.Name &&
					value.Type != PDFCosObjectType.Dictionary)
				{
					throw new ArgumentOutOfRangeException("Properties", "Properties must be either a COS name or a COS dictionary.");
				}

				m_properties = value;
			}
		}

		internal override void WriteOperator(System.IO.Stream outputStream)
		{
			if (m_tag != null)
			{
				// The tag text is written verbatim and followed by a space; a null tag leaves only
				// the properties and the opcode.
				PDFSyntaxWriter.WriteString(outputStream, m_tag.Value);
				outputStream.WriteByte((byte)' ');
			}

			if (m_properties != null)
			{
				// Writes the properties
				PDFWriteContext context = new PDFWriteContext(0, outputStream, new NetworkConverter(), false);
				// The properties are written inline; a name refers to an entry in the resources,
				// while a dictionary is written in full.
				m_properties.Write(context, 0L);
				outputStream.WriteByte((byte)' ');
			}

			// Writes the operator
			base.WriteOperator(outputStream);
		}
	}
}
