using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Imaging;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
	/// <summary>
	/// Paints the specified XObject (Do operator for image XObject).
	/// </summary>
	public class PDFDisplayImageXObjectOperator: PDFContentStreamOperator
	{
		/// <summary>
		/// This covers the same Do opcode as the form operator; which class applies depends on the
		/// XObject that the name resolves to.
		/// </summary>
		private PDFCosName m_imageId;
		private PDFCosStream m_cosImage;
		private PDFVisualImage m_image;

		/// <summary>
		/// Constructs an empty operator.
		/// </summary>
		public PDFDisplayImageXObjectOperator(): base(PDFContentStreamOperatorType.DisplayXObject)
		{}

		/// <summary>
		/// Constructs a new operator.
		/// </summary>
		/// <param name="imageID">Image identifier.</param>
		public PDFDisplayImageXObjectOperator(PDFCosName imageID): this(imageID, null)
		{
		}

		internal PDFDisplayImageXObjectOperator(PDFCosName imageID, PDFCosStream cosObject): base(PDFContentStreamOperatorType.DisplayXObject)
		{
			m_imageId = imageID;
			m_cosImage = cosObject;
		}

		/// <summary>
		/// Gets or sets the image identifier.
		/// </summary>
		/// <exception cref="ArgumentNullException">The value to set is an null reference.</exception>
		public PDFCosName ImageID
		{
			get
			{
				return m_imageId;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("ImageID");
				}

				m_imageId = value;
			}
		}

		/// <summary>
		/// Gets the image of the operator.
		/// <para>The image is decoded from the image XObject stream the operator was created with.</para>
		/// </summary>
		public PDFVisualImage Image
		{
			get
			{
				// The image is decoded lazily once and then cached; without a stream it stays
				// null, because the ImageID alone is never resolved.
				if (m_image == null)
				{
					if (m_cosImage != null)
					{
						m_image = PDFImageDecoder.DecodeImage(m_cosImage);
					}
				}

				return m_image;
			}
		}

		internal override void WriteOperator(System.IO.Stream outputStream)
		{
			// With no ImageID, WriteOperator writes nothing, not even the Do opcode.
			if (m_imageId != null)
			{
				// Writes the name of the object
				PDFSyntaxWriter.WriteString(outputStream, m_imageId.Value);
				outputStream.WriteByte((byte)' ');

				// Writes the operator
				base.WriteOperator(outputStream);
			}
		}
	}
}
