using System;
using System.ComponentModel;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Enables the creation of a PDF tiling pattern
	/// </summary>
	public abstract class PDFTilingPattern : PDFPattern
	{
		protected PDFFormXObject patternContainer;

		/// <summary>
		/// Constructs a new instance of the class
		/// </summary>
		/// <param name="width">the width of a single instance of the pattern</param>
		/// <param name="height">the height of a single instance of the pattern</param>
		public PDFTilingPattern(double width, double height)
		{
			patternContainer = new PDFFormXObject(width, height);

			patternContainer.ContentStreamContainer[PDFNames.Type] = PDFNames.Pattern;
			// The pattern stream reuses a form container, but a pattern has no form Subtype, so
			// that key is cleared.
			patternContainer.ContentStreamContainer[PDFNames.Subtype] = null;
			patternContainer.ContentStreamContainer[PDFNames.PatternType] = new PDFCosNumber(1); // It is always 1 for tiling patterns
			patternContainer.ContentStreamContainer[PDFNames.TilingType] = new PDFCosNumber(1); // constant spacing
			// The steps default to the tile size, so tiles touch without gaps or overlap. They can
			// be changed later without resizing the tile.
			patternContainer.ContentStreamContainer[PDFNames.XStep] = new PDFCosNumber(width);
			patternContainer.ContentStreamContainer[PDFNames.YStep] = new PDFCosNumber(height);
		}


		/// <summary>
		/// Gets or sets the pattern container
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PDFFormXObject PatternContainer
		{
			get
			{
				return patternContainer;
			}
			set
			{
				// Replacing the container drops every entry set by the constructor, including the
				// step values and PaintType. Only the new stream's own entries remain.
				patternContainer = value;
			}
		}

		internal override PDFCosDictionaryContainer AddAddin => patternContainer.ContentStreamContainer;

	    /// <summary>
		/// Gets the canvas associated to the tiling pattern
		/// </summary>
		public PDFCanvas Canvas
		{
			get
			{
				return patternContainer.Canvas;
			}
		}

		/// <summary>
		/// Gets the width of a single instance of the pattern
		/// </summary>
		public double Width
		{
			get
			{
				return patternContainer.Width;
			}
		}


		/// <summary>
		/// Gets the height of a single instance of the pattern
		/// </summary>
		public double Height
		{
			get
			{
				return patternContainer.Height;
			}
		}

		/// <summary>
		/// Gets or sets the horizontal spacing between the pattern tiles, measured in pattern space coordinates.
		/// </summary>
		public double XStep
		{
			get
			{
				// A missing step reads as 0.
				return patternContainer.ContentStreamContainer.ProcessStub("/XStep", 0.0);
			}
			set
			{
				patternContainer.ContentStreamContainer[PDFNames.XStep] = new PDFCosNumber(value);
			}
		}

		/// <summary>
		/// Gets or sets the vertical spacing between the pattern tiles, measured in pattern space coordinates.  
		/// </summary>
		public double YStep
		{
			get
			{
				return patternContainer.ContentStreamContainer.ProcessStub("/YStep", 0.0);
			}
			set
			{
				patternContainer.ContentStreamContainer[PDFNames.YStep] = new PDFCosNumber(value);
			}
		}

		/// <summary>
		/// Gets or sets the pattern matrix
		/// </summary>
		public PDFMatrix Matrix
		{
			get
			{
				PDFMatrix matrix = null;

				PDFCosArray matrixArray = patternContainer.ContentStreamContainer[PDFNames.Matrix] as PDFCosArray;
				if(matrixArray != null)
					matrix = new PDFMatrix(matrixArray.AllocateBuilder());

				return matrix;
			}
			set
			{
				PDFCosArray matrixArray = null;
				if(value != null)
				{
					matrixArray = new PDFCosArray(new double[]{value.M11, value.M12, value.M21, value.M22, value.TX, value.TY});
				}
				patternContainer.ContentStreamContainer[PDFNames.Matrix] = matrixArray;
			}
		}
	}
}
