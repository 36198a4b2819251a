using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.PDFFunctions;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// PDF Function-based shading.
	/// </summary>
	public class PDFFunctionShading : PDFShading
	{
		PDFFunction function;
			
		/// <summary>
		/// Initializes a new instance of the <see cref="PDFFunctionShading"/> class.
		/// </summary>
		public PDFFunctionShading() : base()
		{
			// Shading type 1 marks this dictionary as a function-based shading. No Function is set
			// by default, so Function stays null until it is assigned.
			CleanMemory[PDFNames.ShadingType] = new PDFCosNumber( 1 );
		}

		/// <summary>
		/// A Function entry that is not a dictionary leaves function null.
		/// </summary>
		internal PDFFunctionShading(PDFCosDictionary dictionary) : base(dictionary)
		{
			PDFCosDictionary func = dictionary[PDFNames.Function] as PDFCosDictionary;
			if(func != null)
			{
				this.function = PDFFunction.CreateFromCosFunction(func);
			}
		}

		/// <summary>
		/// Function defining the shading.
		/// </summary>
		public PDFFunction Function
		{
			get
			{
				return function;
			}
			set
			{
				if(value == null)
				{
					throw new ArgumentNullException("value", PDFResources.GetString("ERT_Value"));
				}
				function = value;
				// The function's dictionary is stored directly, so later edits made through the
				// function object are reflected in this shading.
				CleanMemory[PDFNames.Function] = (PDFCosObject)function.CleanMemory;
			}
		}

		/// <summary>
		/// Gets or sets domain of the function.
		/// </summary>
		public double[] Domain
		{
			get
			{
				double[] domain = null;

				PDFCosArray coords = CleanMemory[PDFNames.Domain] as PDFCosArray;
				if(coords != null)
				{
					domain = coords.Search();
				}

				return domain;
			}
			set
			{
				if(value != null)
				{
					// The domain is xmin, xmax, ymin, ymax; any rectangle is valid, e.g.
					// { 0, 600, 0, 800 }, so the four values are written as given.
					if(value.Length != 4)
					{
						throw new ArgumentOutOfRangeException("value", PDFResources.GetString("ERT_InvalidFunctionDomain"));
					}

					CleanMemory[PDFNames.Domain] = new PDFCosArray( value );
				}
				else
				{
					CleanMemory[PDFNames.Domain] = null;
				}
			}
		}

		/// <summary>
		/// Gets or sets transformation matrix that maps the shading's coordinate space to the target coordinate space.
		/// </summary>
		public double[] Matrix
		{
			get
			{
				double[] matrix = null;

				PDFCosArray coords = CleanMemory[PDFNames.Matrix] as PDFCosArray;
				if(coords != null)
				{
					matrix = coords.Search();
				}

				return matrix;
			}
			set
			{
				if(value != null)
				{
					// The matrix is a standard six-number PDF matrix a b c d e f. Its values are
					// not validated beyond the count, and null removes the entry.
					if(value.Length != 6)
					{
						throw new ArgumentOutOfRangeException("value", PDFResources.GetString("ERT_InvalidTransformationMatrix"));
					}

					CleanMemory[PDFNames.Matrix] = new PDFCosArray( value );
				}
				else
				{
					CleanMemory[PDFNames.Matrix] = null;
				}
			}
		}
	}
}
