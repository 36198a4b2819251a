using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
	/// <summary>
	/// Begins an inline image data (BI operator).
	/// </summary>
	public class PDFBeginImageDataOperator: PDFContentStreamOperator
	{
		/// <summary>
		/// Null until a dictionary is passed to the constructor or set; while it is null
		/// WriteOperator writes nothing at all.
		/// </summary>
		private PDFCosDictionary m_imageDictionary;
		private PDFCosName m_originalColorSpaceId;
		private PDFCosObject m_originalColorSpace;
		private byte[] m_imageData;

		/// <summary>
		/// Constructs an empty operator.
		/// </summary>
		public PDFBeginImageDataOperator(): base(PDFContentStreamOperatorType.BeginImageData)
		{}

		/// <summary>
		/// Constructs a new operator.
		/// </summary>
		/// <param name="imageDictionary">Image dictionary</param>
		/// <param name="imageData">Image data</param>
		public PDFBeginImageDataOperator(PDFCosDictionary imageDictionary, byte[] imageData): base(PDFContentStreamOperatorType.BeginImageData)
		{
			m_imageDictionary = imageDictionary;
			m_imageData = imageData;
		}

		/// <summary>
		/// Gets or sets the inline image dictionary.
		/// </summary>
		/// <exception cref="ArgumentNullException">The value to set is an null reference.</exception>
		public PDFCosDictionary ImageDictionary
		{
			get
			{
				return m_imageDictionary;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("ImageDictionary");
				}

				m_imageDictionary = value;
			}
		}

		/// <summary>
		/// Gets or sets the original colorspace identifier.
		/// This colorspace identifier is written back in place of the original colorspace object when the operator is written.
		/// Default value is null.
		/// </summary>
		/// <remarks>This property is used exclusively to allow a colorspace patch.</remarks>
		public PDFCosName OriginalColorSpaceID
		{
			get
			{
				return m_originalColorSpaceId;
			}
			set
			{
				m_originalColorSpaceId = value;
			}
		}

		/// <summary>
		/// Gets or sets the original colorspace object.
		/// When the image dictionary still holds this colorspace, it is replaced by the original colorspace identifier when the operator is written.
		/// Default value is null.
		/// </summary>
		/// <remarks>This property is used exclusively to allow a colorspace patch.</remarks>
		public PDFCosObject OriginalColorSpace
		{
			get
			{
				return m_originalColorSpace;
			}
			set
			{
				m_originalColorSpace = value;
			}
		}

		/// <summary>
		/// Gets or sets the image data.
		/// </summary>
		public byte[] ImageData
		{
			get
			{
				return m_imageData;
			}
			set
			{
				m_imageData = value;
			}
		}

		internal override void WriteOperator(System.IO.Stream outputStream)
		{
			if (m_imageDictionary != null)
			{
				// Reference comparison, not value equality: the swap back to the identifier
				// happens only when the entry is still the very object recorded in
				// OriginalColorSpace.
				if (m_imageDictionary[PDFNames.ColorSpace] == m_originalColorSpace)
				{
					if (m_originalColorSpaceId != null)
					{
						// This replaces the entry in the live dictionary, so the swap persists
						// after writing and is not undone.
						m_imageDictionary[PDFNames.ColorSpace] = m_originalColorSpaceId;
					}
				}

				// Writes the BI operator
				PDFSyntaxWriter.WriteString(outputStream, "BI\n");

				// One context serves every entry; the zero arguments mean values are written
				// without an owning object number.
				PDFWriteContext writeContext = new PDFWriteContext(0, outputStream, new NetworkConverter(), false);

				foreach (System.Collections.Generic.KeyValuePair<PDFCosName, PDFCosObject> keyPair in m_imageDictionary.EntryList)
				{
					PDFSyntaxWriter.WriteString(outputStream, keyPair.Key.Value);
					outputStream.WriteByte((byte)' ');

					// Container values are written as an indirect reference with generation 0,
					// never inlined, so the referenced object has to be written elsewhere with
					// that object number.
					PDFCosDictionaryContainer dictionaryContainer = keyPair.Value as PDFCosDictionaryContainer;
					if (dictionaryContainer != null)
					{
						PDFSyntax.SaveInteger(outputStream, new long[] {dictionaryContainer.ObjectNumber});
						PDFSyntaxWriter.WriteString(outputStream, "0 R");
					}
					else
					{
						// All other values, names and arrays included, are written inline through
						// their own Write method.
						keyPair.Value.Write(writeContext, 0L);
					}
					outputStream.WriteByte((byte)'\n');
				}

				// Writes the ID operator
				PDFSyntaxWriter.WriteString(outputStream, "ID\n");

				// The raw bytes go out unchanged between ID and EI; a null ImageData throws here
				// once the dictionary has already been written.
				outputStream.Write(m_imageData, 0, m_imageData.Length);
				outputStream.WriteByte((byte)'\n');

				// Writes the EI operator
				PDFSyntaxWriter.WriteString(outputStream, "EI\n");
			}
		}
	}
}
