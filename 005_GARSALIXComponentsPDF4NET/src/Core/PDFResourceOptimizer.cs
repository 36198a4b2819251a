using GARSALIX.Components.PDF4NET.NetStandard;
using System;

namespace GARSALIX.Components.PDF4NET.Core
{
	/// <summary>
	/// Optimizes the size of resources, which may be further used to reduce the size of PDF
	/// </summary>
	public class PDFResourceOptimizer
	{
		/// <summary>
		/// Exactly one of document and file is set, depending on which constructor was used; every
		/// Merge method branches on that.
		/// </summary>
		private PDFFixedDocument document;

		private PDFFileEx file;

		/// <summary>
		/// Constructs a new instance of <see cref="T:GARSALIX.Components.PDF4NET.Core.PDFResourceOptimizer" /> class
		/// </summary>
		/// <param name="document">The document which resources should be optimized</param>
		public PDFResourceOptimizer(PDFFixedDocument document)
		{
			if (document == null)
			{
				throw new ArgumentNullException("document");
			}
			this.document = document;
		}

		/// <summary>
		/// Constructs a new instance of <see cref="T:GARSALIX.Components.PDF4NET.Core.PDFResourceOptimizer" /> class
		/// </summary>
		/// <param name="file">The <see cref="T:GARSALIX.Components.PDF4NET.Core.PDFFileEx" /> which resources should be optimized</param>
		public PDFResourceOptimizer(PDFFileEx file)
		{
			// Null is rejected here so the Merge methods can dereference file without checking it.
			if (file == null)
			{
				throw new ArgumentNullException("file");
			}
			this.file = file;
		}

		/// <summary>
		/// Merges fonts, which are detected to be identical. This allows to reduce the file size when document content is saved
		/// </summary>
		public void MergeFonts()
		{
			// Each merge dispatches to the same helper, giving it the whole document or the file's
			// page tree.
			if (document != null)
			{
				FontMerger.Merge(document);
			}
			else
			{
				FontMerger.Merge(file.Reader);
			}
		}

		/// <summary>
		/// Merges images, which are detected to be identical. This allows to reduce the file size when document content is saved
		/// </summary>
		public void MergeImages()
		{
			if (document != null)
			{
				ImageMerger.Merge(document);
			}
			else
			{
				ImageMerger.Merge(file.Reader);
			}
		}

		/// <summary>
		/// Merges colorspaces, which are detected to be identical. This allows to reduce the file size when document content is saved
		/// </summary>
		public void MergeColorspaces()
		{
			if (document != null)
			{
				ColorSpaceMerger.Merge(document);
			}
			else
			{
				ColorSpaceMerger.Merge(file.Reader);
			}
		}

		/// <summary>
		/// Merges graphic states, which are detected to be identical. This allows to reduce the file size when document content is saved
		/// </summary>
		public void MergeGraphicsStates()
		{
			if (document != null)
			{
				GraphicsStateMerger.Merge(document);
			}
			else
			{
				GraphicsStateMerger.Merge(file.Reader);
			}
		}
	}
}
