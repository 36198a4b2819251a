using System;
using GARSALIX.Components.PDF4NET.PDFFunctions;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents a radial shading. A radial shading smoothly blends color between two circles.
	/// Colors outside the circles are either held constant or are left undefined,
	/// creating the result of either a conical or a cylindrical shape.
	/// </summary>
	public class PDFRadialShading : PDFShading
	{
		private PDFFunction function;
		private PDFColor startColor;
		private PDFColor endColor;

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFRadialShading">PDFRadialShading</see> class.
		/// </summary>
		public PDFRadialShading()
		{
			// Type 3 marks the shading dictionary as radial; the base class dispatch on load maps
			// this value back to PDFRadialShading.
			UriProperty[PDFNames.ShadingType] = new PDFCosNumber(3.0);
			PDFExponentialFunction exponentialFunction = new PDFExponentialFunction();
			exponentialFunction.Domain = new double[] {0,1};
			exponentialFunction.Exponent = 1;
			// The function must be set before the colors, because the StartColor and EndColor
			// setters write C0 and C1 into it and throw if it is not an exponential function.
			this.Function = exponentialFunction;
			// Setting the colors also sets ColorSpace from each color, so the shading's color
			// space follows whichever color was assigned last.
			this.StartColor = new PDFRgbColor(0,0,0); //black
			this.EndColor = new PDFRgbColor(255,255,255);
			// Six zeros hold the start center x, y, start radius, end center x, y and end radius;
			// the circle properties read and write these fixed slots.
			UriProperty[PDFNames.Coords] = new PDFCosArray(new double[6]);
		}

		/// <summary>
		/// Loads an existing shading dictionary; the colors are recovered only when both a color
		/// space and an exponential function are present, otherwise StartColor and EndColor stay
		/// null.
		/// </summary>
		internal PDFRadialShading(PDFCosDictionary value) : base (value)
		{
			PDFCosDictionary functionDictionary = value[PDFNames.Function] as PDFCosDictionary;
			if (functionDictionary != null)
			{
				this.function = PDFFunction.CreateFromCosFunction(functionDictionary);
			}
			// ColorSpace is null here when the dictionary had no color space entry, because the
			// loading base constructor does not assign a default.
			if (this.ColorSpace != null && this.function != null)
			{
				PDFExponentialFunction exponentialFunction = this.function as PDFExponentialFunction;
				if (exponentialFunction != null)
				{
					startColor = this.ColorSpace.CleanProject(exponentialFunction.C0);
					endColor = this.ColorSpace.CleanProject(exponentialFunction.C1);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value representing the radial interpolation function.
		/// </summary>
		/// <exception cref="ArgumentNullException">The Function value is null.</exception>
		/// <remarks>It is only supported the use of a <see cref="PDFExponentialFunction">PDFExponentialFunction</see> </remarks>
		public PDFFunction Function
		{
			get
			{
				return function;
			}
			set 
			{
				if (value == null)
				{
					throw new ArgumentNullException("Function", "Function cannot be null.");
				}
				function = value;
				// The dictionary keeps the function's own object, so later edits to C0 and C1
				// through the colors affect the stored function.
				UriProperty[PDFNames.Function] = function.ClearEditor;
			}
		}

		/// <summary>
		/// Gets or sets the center at which the starting circle lies (x,y).
		/// </summary>
		/// <exception cref="ArgumentNullException">The StartCircleCenter value is null.</exception>
		/// <remarks>You can use the coordinates system to specify any point on a PDF page.</remarks>
		public PDFPoint StartCircleCenter
		{
			get
			{
				PDFPoint startCircleCenter = null;
				PDFCosArray coords = UriProperty[PDFNames.Coords] as PDFCosArray;
				if (coords != null)
				{
					// Index 1 is read without a length check, so a loaded Coords array shorter
					// than 2 entries makes this getter throw.
					double[] xycoords = coords.AllocateBuilder();
					startCircleCenter = new PDFPoint(xycoords[0],xycoords[1]);
				}
				return startCircleCenter;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("StartCircleCenter cannot be null.");
				}
				// Unlike the getter, this assumes Coords exists; a loaded dictionary without a
				// Coords array makes the indexer call fail on null.
				PDFCosArray coords = UriProperty[PDFNames.Coords] as PDFCosArray;
				// x element
				coords[0] = new PDFCosNumber(value.X);
				// y element
				coords[1] = new PDFCosNumber(value.Y);
			}
		}

		/// <summary>
		/// Gets or sets the value of the starting circle radius.
		/// </summary>
		public double StartCircleRadius
		{
			get
			{
				double radius = 0;
				PDFCosArray coords = UriProperty[PDFNames.Coords] as PDFCosArray;
				if(coords != null)
				{
					double[] xycoords = coords.AllocateBuilder();
					radius = xycoords[2];
				}
				return radius;
			}
			set
			{
				// A negative radius is clamped to 0 instead of rejected, so setting -5 stores 0.
				if(value < 0)
				{
					value = 0;
				}
				PDFCosArray coords = UriProperty[PDFNames.Coords] as PDFCosArray;
				coords[2] = new PDFCosNumber(value);
			}
		}

		/// <summary>
		/// Gets or sets the value of the ending circle center (x,y).
		/// </summary>
		/// <exception cref="ArgumentNullException">The EndCircleCenter value is null.</exception>
		public PDFPoint EndCircleCenter
		{
			get
			{
				PDFPoint endCircleCenter = null;
				PDFCosArray coords = UriProperty[PDFNames.Coords] as PDFCosArray;
				if (coords != null)
				{
					double[] xycoords = coords.AllocateBuilder();
					endCircleCenter = new PDFPoint(xycoords[3],xycoords[4]);
				}
				return endCircleCenter;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("EndCircleCenter cannot be null.");
				}
				PDFCosArray coords = UriProperty[PDFNames.Coords] as PDFCosArray;
				// x element
				coords[3] = new PDFCosNumber(value.X);
				// y element
				coords[4] = new PDFCosNumber(value.Y);
			}
		}

		/// <summary>
		/// Gets or sets the value of the ending circle radius.
		/// </summary>
		public double EndCircleRadius
		{
			get
			{
				double radius = 0;
				PDFCosArray coords = UriProperty[PDFNames.Coords] as PDFCosArray;
				if(coords != null)
				{
					double[] xycoords = coords.AllocateBuilder();
					radius = xycoords[5];
				}
				return radius;
			}
			set
			{
				if(value < 0)
				{
					value = 0;
				}
				PDFCosArray coords = UriProperty[PDFNames.Coords] as PDFCosArray;
				coords[5] = new PDFCosNumber(value);
			}
		}

		/// <summary>
		/// Gets or sets the domain of the shading.
		/// </summary>
		/// <remarks>The value must be an array of 2 floating point numbers. 
		/// Each number is limited to the range 0.0 to 1.0.</remarks>
		public double[] Domain
		{
			get
			{
				double [] domain = null;
				PDFCosArray domainArray = UriProperty[PDFNames.Domain] as PDFCosArray;
				if (domainArray != null)
				{
					domain = domainArray.AllocateBuilder();
				}
				return domain;
			}
			set
			{
				if (value != null)
				{
					if (value.Length != 2)
					{
						throw new ArgumentOutOfRangeException("Domain",
							"Domain array must have 2 elements.");
					}
					// Each bound is clamped into 0 to 1 in the caller's array itself, so {-0.5, 2}
					// becomes {0, 1} and the caller sees the change.
					if (value[0] < 0)
					{
						value[0] = 0;
					}
					if (value[0] > 1)
					{
						value[0] = 1;
					}
					if (value[1] < 0)
					{
						value[1] = 0;
					}
					if (value[1] > 1)
					{
						value[1] = 1;
					}
					UriProperty[PDFNames.Domain] = new PDFCosArray(value);
				}
				else
				{
					// Null removes the domain entry rather than throwing, which leaves the reader
					// to apply its default.
					UriProperty[PDFNames.Domain] = null;
				}
			}
		}

		/// <summary>
		/// Gets or sets the values representing the starting color.
		/// </summary>
		/// <exception cref="ArgumentNullException">The StartColor value is null.</exception>
		/// <remarks>You can use the <see cref="PDFRgbColor">PDFRgbColor</see> which represents
		/// a 24-bit color value, or the <see cref="PDFGrayColor">PDFGrayColor</see> which represents 
		/// a 8-bit color value.</remarks> 
		public PDFColor StartColor
		{
			get
			{
				return startColor;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("StartColor", "StartColor cannot be null.");
				}
				startColor = value;
				// The color space is replaced before the function type check, so a failing set
				// still changes ColorSpace and the stored color.
				this.ColorSpace = startColor.ColorSpace;
				PDFExponentialFunction exponentialFunction = this.Function as PDFExponentialFunction;
				if(exponentialFunction == null)
				{
					throw new ArgumentException("StartColor can be set only" +
						" when the shading function is a PDFExponentialFunction object.");
				}
				exponentialFunction.C0 = startColor.InsertQueue;
			}
		}

		/// <summary>
		/// Gets or sets the values representing the ending color.
		/// </summary>
		/// <exception cref="ArgumentNullException">The EndColor value is null.</exception>
		/// <remarks>You can use the <see cref="PDFRgbColor">PDFRgbColor</see> with represents
		/// a 24-bit color space, or the <see cref="PDFGrayColor">PDFGrayColor</see> which represents
		/// a 8-bit color space.</remarks>
		public PDFColor EndColor
		{
			get
			{
				return endColor;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("EndColor", "EndColor cannot be null.");
				}
				endColor = value;
				// As with StartColor, the color and color space are assigned before the
				// exponential function check can throw.
				this.ColorSpace = endColor.ColorSpace;
				PDFExponentialFunction exponentialFunction = this.Function as PDFExponentialFunction;
				if(exponentialFunction == null)
				{
					throw new ArgumentException("EndColor can be set only" +
						" when the shading function is a PDFExponentialFunction object.");
				}
				exponentialFunction.C1 = endColor.InsertQueue;
			}
		}

		/// <summary>
		/// Gets or sets a value that determines whether to extend the start of the shading.
		/// </summary>
		public bool ExtendStart
		{
			get
			{
				bool extendStart = false;
				PDFCosArray extendArray = UriProperty[PDFNames.Extend] as PDFCosArray;
				if (extendArray != null)
				{
					// A single-element Extend array reads as false for both ends, even if its
					// first entry is true.
					if (extendArray.Length >= 2)
					{
						PDFCosBoolean extendStartBoolean = extendArray[0] as PDFCosBoolean;
						if (extendStartBoolean != null)
						{
							extendStart = extendStartBoolean.Value;
						}
					}
				}
				return extendStart;
			}
			set
			{
				PDFCosArray extendArray = UriProperty[PDFNames.Extend] as PDFCosArray;
				if (extendArray == null)
				{
					extendArray = new PDFCosArray();
					extendArray.Add(new PDFCosBoolean(false));
					extendArray.Add(new PDFCosBoolean(false));
					UriProperty[PDFNames.Extend] = extendArray;
				}
				// A one-entry array is padded to two so that index 1 exists and the pair stays
				// well formed.
				if (extendArray.Length == 1)
				{
					extendArray.Add(new PDFCosBoolean(false));
				}
				if (extendArray != null)
				{
					extendArray[0] = new PDFCosBoolean(value);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value that determines whether to extend the end of the shading.
		/// </summary>
		public bool ExtendEnd
		{
			get
			{
				bool extendEnd = false;
				PDFCosArray extendArray = UriProperty[PDFNames.Extend] as PDFCosArray;
				if (extendArray != null)
				{
					if (extendArray.Length >= 2)
					{
						PDFCosBoolean extendEndBoolean = extendArray[1] as PDFCosBoolean;
						if (extendEndBoolean != null)
						{
							extendEnd = extendEndBoolean.Value;
						}
					}
				}
				return extendEnd;
			}
			set
			{
				PDFCosArray extendArray = UriProperty[PDFNames.Extend] as PDFCosArray;
				if (extendArray == null)
				{
					extendArray = new PDFCosArray();
					extendArray.Add(new PDFCosBoolean(false));
					extendArray.Add(new PDFCosBoolean(false));
					UriProperty[PDFNames.Extend] = extendArray;
				}
				// Padding keeps index 1 addressable before it is written.
				if (extendArray.Length == 1)
				{
					extendArray.Add(new PDFCosBoolean(false));
				}
				if (extendArray != null)
				{
					extendArray[1] = new PDFCosBoolean(value);
				}
			}
		}

		/// <summary>
		/// For an RGB shading, the function is converted with the current color space first and the
		/// shading then switches to gray; reversing the order would hand the function the gray
		/// space.
		/// </summary>
		internal override void ResolveDisk() 
		{
			// This dereferences ColorSpace, which can be null for a loaded shading that had no
			// color space entry.
			if (ColorSpace.Type == PDFColorSpaceType.Rgb && function != null)
			{
				function.ResolveDisk(ColorSpace);
				ColorSpace = new PDFGrayColorSpace();
			}
		}
	}
}
