using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
	/// <summary>
	/// Begins a marked-content section (BDC operator).
	/// </summary>
	public class PDFBeginMarkedContentPropertyListOperator: PDFContentStreamOperator
	{
		/// <summary>
		/// Both operands may be null from the constructors, although the setters reject null.
		/// </summary>
		private PDFCosName m_tag;
		private PDFCosObject m_properties;

		/// <summary>
		/// Constructs an empty operator.
		/// </summary>
		public PDFBeginMarkedContentPropertyListOperator(): base(PDFContentStreamOperatorType.BeginMarkedContentPropertyList)
		{}

		/// <summary>
		/// Constructs a new operator.
		/// </summary>
		/// <param name="tag">Name of the marked-content.</param>
		/// <param name="properties">Properties of the marked-content, either a PDFCosName referring to a property in resource dictionary, or an inline PDFCosDictionary.</param>
		public PDFBeginMarkedContentPropertyListOperator(PDFCosName tag, PDFCosObject properties): base(PDFContentStreamOperatorType.BeginMarkedContentPropertyList)
		{
			m_tag = tag;
			// The constructor skips the name-or-dictionary type check that the Properties setter
			// applies.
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
				// Only a name (a key into the resources) or an inline dictionary is a valid BDC
				// operand.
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
			// The tag and the properties are written through their Write methods; no separator is
			// added here, so spacing between the tag, the properties and the opcode depends on
			// what Write emits.
			PDFWriteContext context = new PDFWriteContext(0, outputStream, new NetworkConverter(), false);

			if (m_tag != null)
			{
				m_tag.Write(context, 0L);
			}
			if (m_properties != null)
			{
				m_properties.Write(context, 0L);
			}

			// Writes the operator
			base.WriteOperator(outputStream);
		}
	}
}
