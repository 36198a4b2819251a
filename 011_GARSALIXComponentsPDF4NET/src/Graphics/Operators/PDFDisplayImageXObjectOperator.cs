using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Imaging;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
	/// <summary>
	/// Emit an external object into the current page.
	/// </summary>
	/// <remarks>Either image or form can be referred.</remarks>
	public class PDFDisplayImageXObjectOperator : PDFContentStreamOperator
	{
		#region Constructors
		/// <summary>
		/// Default constructor.
		/// </summary>
		public PDFDisplayImageXObjectOperator() : base(PDFContentStreamOperatorType.DisplayXObject)
		{
		}
		/// <summary>
		/// Constructor not initializing optional fields.
		/// </summary>
		/// <param name="imageID">The ID of the image object.</param>
		public PDFDisplayImageXObjectOperator(PDFCosName imageID) : this(imageID, null)
		{
		}
		/// <summary>
		/// Keeps the source stream so Image can decode it later; unlike the ImageID setter, this
		/// accepts a null ID.
		/// </summary>
		internal PDFDisplayImageXObjectOperator(PDFCosName aImageID, PDFCosStream aImageStream) : base(PDFContentStreamOperatorType.DisplayXObject)
		{
			m_imageID = aImageID;
			m_imageStream = aImageStream;
		}
		#endregion

		#region Properties
		/// <summary>
		/// The name used to retrieve this image from the Resources.XObjectDictionary.
		/// </summary>
		/// <exception cref="ArgumentNullException">'value' is a null reference.</exception>
		public PDFCosName ImageID
		{
			get
			{
				return m_imageID;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException(SR.GetString(SR.ARGUMENTNULL_ARGUMENTNAME, "value"));
				}
				m_imageID = value;
			}
		}
		/// <summary>
		/// Gets the image emitted into the content stream.
		/// </summary>
		public PDFVisualImage Image
		{
			get
			{
				// Decoded on first read and cached. With no source stream this stays null, and a
				// null decode result is tried again on the next read.
				if (m_image == null)
				{
					if (m_imageStream != null)
					{
						m_image = PDFImageDecoder.DecodeImage(m_imageStream);
					}
				}
				return m_image;
			}
		}
		#endregion

		#region Methods
		internal override void Serialize(Stream aStream)
		{
			// With no name the operator writes nothing at all, not even its keyword.
			if (m_imageID != null)
			{
				PDFSerializer.SerializeName(aStream, m_imageID.Value);
				// PDF puts operands before the operator, so the name goes first and a space
				// separates it from the keyword.
				aStream.WriteByte((byte)' ');
				base.Serialize(aStream);
			}
		}
		#endregion

		#region Fields
		private PDFCosStream m_imageStream = null;
		private PDFCosName m_imageID = null;
		private GARSALIX.Components.PDF4NET.Content.PDFVisualImage m_image = null;
		#endregion
	}
}
