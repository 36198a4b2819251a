using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Enables the creation of a shading pattern
	/// </summary>
	public class PDFShadingPattern : PDFPattern
	{
		PDFCosDictionaryContainer contentStreamContainer;

		/// <summary>
		/// Constructs a new instance of the object.
		/// </summary>
		public PDFShadingPattern()
		{
			contentStreamContainer = new PDFCosDictionaryContainer();

			contentStreamContainer[PDFNames.Type] = PDFNames.Pattern;
			// PatternType 2 marks a shading pattern. It is fixed here, and only the Shading and
			// Matrix entries vary.
			contentStreamContainer[PDFNames.PatternType] = new PDFCosNumber(2);
			
		}

		/// <summary>
		/// Constructs a new instance of the object
		/// </summary>
		/// <param name="shading">the shading object</param>
		public PDFShadingPattern(PDFShading shading)
			:this()
		{
			Shading = shading;
		}
		

		/// <summary>
		/// Gets or sets the shading object
		/// </summary>
		public PDFShading Shading
		{
			get
			{
				return shading;
			}
			set
			{
				shading = value;
				// The dictionary entry follows the property, and null removes it.
				if(shading != null)
					contentStreamContainer[PDFNames.Shading] = shading.ClearEditor;
				else
					contentStreamContainer[PDFNames.Shading] = null;
			}
		}

		/// <summary>
		/// Gets or sets the optional matrix
		/// </summary>
		public PDFMatrix Matrix
		{
			get
			{
				PDFMatrix matrix = null;

				PDFCosArray matrixArray = contentStreamContainer[PDFNames.Matrix] as PDFCosArray;
				if(matrixArray != null)
					matrix = new PDFMatrix(matrixArray.AllocateBuilder());

				return matrix;
			}
			set
			{
				// A null matrix removes the entry, so the getter then returns null, not an
				// identity matrix.
				PDFCosArray matrixArray = null;
				if(value != null)
				{
					matrixArray = new PDFCosArray(new double[]{value.M11, value.M12, value.M21, value.M22, value.TX, value.TY});
				}
				contentStreamContainer[PDFNames.Matrix] = matrixArray;
			}
		}

		internal override PDFCosDictionaryContainer AddAddin => contentStreamContainer;

	    private PDFShading shading = null;
	}
}
