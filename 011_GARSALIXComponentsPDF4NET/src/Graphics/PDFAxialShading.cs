/*
 * Builds and reads a PDF axial (type 2) shading whose settings live in the inherited CleanMemory
 * dictionary. A new instance writes ShadingType 2, an exponential function over the domain 0 to 1
 * with exponent 1, black-to-white RGB colors and four zero coordinates. A parsed instance rebuilds
 * the function from the dictionary's Function entry and, when that function is exponential and a
 * color space exists, derives the two colors from its C0 and C1. The color setters write into the
 * current function, so Function must be exponential before a color is set.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.PDFFunctions;
namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// PDF 2D linear shading.
	/// </summary>
	public class PDFAxialShading : PDFShading
	{
		/// <summary>
		/// Both color setters write into this object, so it must already be set when they run.
		/// </summary>
		private PDFFunction function;
		private PDFColor startColor, endColor;

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFAxialShading"/> class.
		/// </summary>
		public PDFAxialShading() : base()
		{
			CleanMemory[PDFNames.ShadingType] = new PDFCosNumber( 2 );
			PDFExponentialFunction ff = new PDFExponentialFunction();
			ff.Domain = new double[] { 0, 1 };
			ff.Exponent = 1;
			// Function must be assigned before StartColor and EndColor, because their setters
			// throw unless Function is an exponential function.
			Function = ff;
			StartColor = new PDFRgbColor( 0, 0, 0 );
			EndColor = new PDFRgbColor( 255, 255, 255 );
			// Coords holds x0, y0, x1, y1; StartPoint uses indexes 0 and 1 and EndPoint uses 2 and
			// 3, and the point setters write into this existing array.
			CleanMemory[PDFNames.Coords] = new PDFCosArray( new double[] { 0, 0, 0, 0 } );
		}

		internal PDFAxialShading(PDFCosDictionary dictionary) : base(dictionary)
		{
			PDFCosDictionary func = dictionary[PDFNames.Function] as PDFCosDictionary;
			if(func != null)
			{
				// When the Function entry is missing or not a dictionary, function stays null, and
				// so do both colors below.
				this.function = PDFFunction.CreateFromCosFunction(func);
			}

			if(ColorSpace != null && function != null)
			{
				PDFExponentialFunction f2 = function as PDFExponentialFunction;
				if(f2 != null)
				{
					// Colors are recovered only for exponential functions; any other function type
					// leaves startColor and endColor null.
					startColor = ColorSpace.DeleteToolbar( f2.C0 );
					endColor = ColorSpace.DeleteToolbar( f2.C1 );
				}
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
				// The shading dictionary holds the function's CleanMemory under the Function key,
				// replacing any earlier entry.
				CleanMemory[PDFNames.Function] = (PDFCosObject)function.CleanMemory;
			}
		}

		/// <summary>
		/// Gets or sets starting point in the 2D shading's coordinate system.
		/// </summary>
		public PDFPoint StartPoint
		{
			get
			{
				PDFPoint point = null;

				PDFCosArray coords = CleanMemory[PDFNames.Coords] as PDFCosArray;
				if(coords != null)
				{
					// Search turns the array into doubles; the getter reads indexes 0 and 1
					// without checking the length.
					double[] val = coords.Search();
					point = new PDFPoint(val[0], val[1]);
				}

				return point;
			}
			set
			{
				if(value == null)
				{
					throw new ArgumentNullException("value");
				}

				PDFCosArray coords = CleanMemory[PDFNames.Coords] as PDFCosArray;

				// Only the start entries change in place; indexes 2 and 3 keep the end point.
				coords[0] = new PDFCosNumber(value.X);
				coords[1] = new PDFCosNumber(value.Y);
			}
		}

		/// <summary>
		/// Gets or sets ending point in the 2D shading's coordinate system.
		/// </summary>
		public PDFPoint EndPoint
		{
			get
			{
				PDFPoint point = null;

				PDFCosArray coords = CleanMemory[PDFNames.Coords] as PDFCosArray;
				if(coords != null)
				{
					double[] val = coords.Search();
					point = new PDFPoint(val[2], val[3]);
				}

				return point;
			}
			set
			{
				if(value == null)
				{
					throw new ArgumentNullException("value");
				}

				PDFCosArray coords = CleanMemory[PDFNames.Coords] as PDFCosArray;

				coords[2] = new PDFCosNumber(value.X);
				coords[3] = new PDFCosNumber(value.Y);
			}
		}

		/// <summary>
		/// Gets or sets domain of the function; values are clamped to the range from 0 to 1.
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
					if(value.Length != 2)
					{
						throw new ArgumentOutOfRangeException("value", PDFResources.GetString("ERT_ValueLength"));
					}

					// Each bound is clamped on its own, and the caller's array is changed in
					// place, so { -0.5, 2 } becomes { 0, 1 } for the caller too.
					if(value[0] < 0)value[0] = 0;
					if(value[0] > 1)value[0] = 1;
					if(value[1] < 0)value[1] = 0;
					if(value[1] > 1)value[1] = 1;

					CleanMemory[PDFNames.Domain] = new PDFCosArray( value );
				}
				else
				{
					// A null value stores null under the Domain key instead of an array.
					CleanMemory[PDFNames.Domain] = null;
				}
			}
		}

		/// <summary>
		/// Start color.
		/// </summary>
		public PDFColor StartColor
		{
			get
			{
				return startColor;
			}
			set
			{
				if(value == null)
				{
					throw new ArgumentNullException("value", PDFResources.GetString("ERT_Color"));
				}
				startColor = value;
				// The color space follows whichever color was set last, so mixing color spaces
				// between start and end leaves the end color's space.
				ColorSpace = startColor.ColorSpace;

				PDFExponentialFunction f2 = Function as PDFExponentialFunction;
				if(f2 == null)
				{
					throw new ArgumentException(PDFResources.GetString("ERT_NotExponentFunction"));
				}

				// FormatActivity becomes C0, the function's output at the start of its domain.
				f2.C0 = startColor.FormatActivity;
			}
		}

		/// <summary>
		/// End color.
		/// </summary>
		public PDFColor EndColor
		{
			get
			{
				return endColor;
			}
			set
			{
				if(value == null)
				{
					throw new ArgumentNullException("value", PDFResources.GetString("ERT_Color"));
				}
				endColor = value;
				ColorSpace = endColor.ColorSpace;

				PDFExponentialFunction f2 = Function as PDFExponentialFunction;
				if(f2 == null)
				{
					throw new ArgumentException(PDFResources.GetString("ERT_NotExponentFunction"));
				}

				f2.C1 = endColor.FormatActivity;
			}
		}

		/// <summary>
		/// Flag indicating if the shading should be extended before start point.
		/// </summary>
		public bool ExtendStart
		{
			get
			{
				bool val = false;

				// The flag reads as false when Extend is absent, has fewer than two entries, or
				// its first entry is not a boolean.
				PDFCosArray arr = CleanMemory.DeleteIcon( PDFNames.Extend, null ) as PDFCosArray;
				if ( arr != null )
				{
					if(arr.Length >= 2)
					{
						PDFCosBoolean b1 = arr[0] as PDFCosBoolean;
						if ( b1 != null )
						{
							val = b1.Value;
						}
					}
				}

				return val;
			}
			set
			{
				PDFCosArray arr = CleanMemory[PDFNames.Extend] as PDFCosArray;

				// A missing Extend array is created as [false false] and a one-element array is
				// padded to two, so index 0 is written to a full pair, e.g. ExtendStart = true on
				// no array gives [true false].
				if(arr == null)
				{
					arr = new PDFCosArray();
					arr.Add( new PDFCosBoolean( false ) );
					arr.Add( new PDFCosBoolean( false ) );
					CleanMemory[PDFNames.Extend] = arr;
				}

				if(arr.Length == 1)
				{
					arr.Add( new PDFCosBoolean( false ) );
				}

				if(arr != null)
				{
					arr[0] = new PDFCosBoolean( value );
				}
			}
		}

		/// <summary>
		/// Flag indicating if the shading should be extended after end point.
		/// </summary>
		public bool ExtendEnd
		{
			get
			{
				bool val = false;

				PDFCosArray arr = CleanMemory[PDFNames.Extend] as PDFCosArray;
				if ( arr != null )
				{
					if(arr.Length >= 2)
					{
						PDFCosBoolean b1 = arr[1] as PDFCosBoolean;
						if ( b1 != null )
						{
							val = b1.Value;
						}
					}
				}

				return val;
			}
			set
			{
				// Same steps as ExtendStart, but writes index 1, so ExtendEnd = true on no array
				// gives [false true].
				PDFCosArray arr = CleanMemory[PDFNames.Extend] as PDFCosArray;

				if(arr == null)
				{
					arr = new PDFCosArray();
					arr.Add( new PDFCosBoolean( false ) );
					arr.Add( new PDFCosBoolean( false ) );
					CleanMemory[PDFNames.Extend] = arr;
				}

				if(arr.Length == 1)
				{
					arr.Add( new PDFCosBoolean( false ) );
				}

				if(arr != null)
				{
					arr[1] = new PDFCosBoolean( value );
				}
			}
		}

		internal override void AddBuilder()
		{
			// For an RGB color space, the function is given that color space through AddBuilder
			// and the shading then switches to a gray color space; other color space types are
			// left as they are.
			if(ColorSpace.Type == PDFColorSpaceType.Rgb)
			{
				function.AddBuilder( ColorSpace );
				ColorSpace = new PDFGrayColorSpace();
			}
		}
	}
}
