/*
 * Builds a set of named spot colors as static read-only properties that all follow one recipe.
 * Each getter creates a PDFExponentialFunction, puts four output values in its C1 array, attaches
 * that function as the TintTransform of a new PDFSeparationColorSpace whose Colorant string names
 * the ink, and passes the space to the PDFPantoneColor constructor. Nothing is cached or shared
 * between properties or between calls. Every read therefore returns a new color, space and
 * function, and changing one result leaves later reads untouched. In every property here the third
 * C1 value is 0.00, and all values lie between 0.00 and 1.00.
 */
using GARSALIX.Components.PDF4NET.PDFFunctions;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	public partial class PDFPantoneColor : PDFSeparationColor
	{
		/// <summary>
		/// This is a getter-only property, so each access runs the whole body again and allocates
		/// three new objects. Two reads of PANTONE2627 therefore give distinct instances rather
		/// than one shared value.
		/// </summary>
		public static PDFPantoneColor PANTONE2627
		{
			get
			{
				// Every property in this file passes the same boolean, true. A new entry should
				// pass true as well to match how the rest are built.
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// C1 has four entries. In the PDF exponential function form, the output at input
				// 1.0 equals C1 whatever the exponent or C0. Full tint of this ink therefore gives
				// 0.77, 1.00, 0.00, 0.31. The f suffix makes each literal a float that is widened
				// to double, so stored values carry float rounding: 0.77f becomes about
				// 0.76999998, not 0.77.
				function.C1 = new double[]
				{
						0.77f, 1.00f, 0.00f, 0.31f
				};

				// A new space per call means setting Colorant and TintTransform here cannot affect
				// the result of any other property or any earlier read.
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				// The Colorant string follows one pattern: PANTONE, the number, then C, separated
				// by single spaces. The number matches the property name, so 2627 here pairs with
				// PANTONE2627, and the two must be kept in step when editing.
				colorSpace.Colorant = "PANTONE 2627 C";
				// In a PDF Separation space, the tint transform maps a single tint value to the
				// alternate color components. It is set here, together with the ink name, before
				// the space is passed on.
				colorSpace.TintTransform = function;
				// The finished space goes to the PDFPantoneColor constructor. After this getter
				// returns, the function object is reachable only through the space's
				// TintTransform.
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE263
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// This is the smallest first value of any entry here. At tint 1.0 the function
				// yields 0.10, 0.14, 0.00, 0.00, with both trailing outputs at zero.
				function.C1 = new double[]
				{
						0.10f, 0.14f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 263 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE264
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Same pattern as PANTONE263 with larger outputs: full tint gives 0.26, 0.28,
				// 0.00, 0.00.
				function.C1 = new double[]
				{
						0.26f, 0.28f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 264 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE265
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Full tint yields 0.54 and 0.56 in the first two slots, roughly double the 264
				// entry's 0.26 and 0.28.
				function.C1 = new double[]
				{
						0.54f, 0.56f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 265 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE266
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The second output reaches 0.90 here, while the third and fourth stay at 0.00.
				function.C1 = new double[]
				{
						0.79f, 0.90f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 266 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE267
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// This is the first entry of the 263 to 269 run whose second output is 1.00; full
				// tint gives 0.89, 1.00, 0.00, 0.00.
				function.C1 = new double[]
				{
						0.89f, 1.00f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 267 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE268
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// From here the run puts weight into the fourth slot: 0.12 at full tint, with the
				// second still at 1.00.
				function.C1 = new double[]
				{
						0.82f, 1.00f, 0.00f, 0.12f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 268 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE269
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The fourth output climbs to 0.33, the largest in the 263 to 269 run, while the
				// first drops to 0.78 from the 268 entry's 0.82.
				function.C1 = new double[]
				{
						0.78f, 1.00f, 0.00f, 0.33f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 269 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2635
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Entries 2635 to 2695 are declared after 269, so member order follows no numeric
				// sort and does not change what any getter returns. Full tint here gives 0.28,
				// 0.27, 0.00, 0.00.
				function.C1 = new double[]
				{
						0.28f, 0.27f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				// The Colorant here is four digits, PANTONE 2635 C, matching the four-digit
				// property name exactly.
				colorSpace.Colorant = "PANTONE 2635 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2645
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Full tint gives 0.40, 0.36, 0.00, 0.00; as in 2635, the first output slightly
				// exceeds the second.
				function.C1 = new double[]
				{
						0.40f, 0.36f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 2645 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2655
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The output pair at tint 1.0 is 0.54 and 0.49, and both trailing slots stay at
				// zero.
				function.C1 = new double[]
				{
						0.54f, 0.49f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 2655 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2665
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Full tint yields 0.62, 0.60, 0.00, 0.00.
				function.C1 = new double[]
				{
						0.62f, 0.60f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 2665 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2685
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The fourth output becomes nonzero for this group at 0.10, with the second at
				// 1.00 and the first at 0.96.
				function.C1 = new double[]
				{
						0.96f, 1.00f, 0.00f, 0.10f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 2685 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2695
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// This is the largest fourth value in the 2635 to 2695 group, 0.49; at full tint
				// the outputs are 0.91, 1.00, 0.00, 0.49.
				function.C1 = new double[]
				{
						0.91f, 1.00f, 0.00f, 0.49f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 2695 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE270
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Full tint gives 0.31, 0.27, 0.00, 0.00. The colorant below is PANTONE 270 C,
				// three digits like its property name.
				function.C1 = new double[]
				{
						0.31f, 0.27f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 270 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE271
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Outputs at tint 1.0 are 0.43, 0.37, 0.00, 0.00.
				function.C1 = new double[]
				{
						0.43f, 0.37f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 271 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE272
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Full tint yields 0.58 and 0.48, followed by two zeros.
				function.C1 = new double[]
				{
						0.58f, 0.48f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 272 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE273
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The first output reaches 1.00 here, with a small fourth of 0.08. Because 0.96f
				// is stored as the nearest float and then widened, an exact equality test against
				// the double 0.96 is false.
				function.C1 = new double[]
				{
						1.00f, 0.96f, 0.00f, 0.08f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 273 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE274
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Both leading outputs are 1.00 and the fourth is 0.28.
				function.C1 = new double[]
				{
						1.00f, 1.00f, 0.00f, 0.28f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 274 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE275
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Full tint gives 0.98, 1.00, 0.00, 0.43.
				function.C1 = new double[]
				{
						0.98f, 1.00f, 0.00f, 0.43f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 275 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE276
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// This is the largest fourth output of the 273 to 276 run, 0.58, with both leading
				// slots at 1.00.
				function.C1 = new double[]
				{
						1.00f, 1.00f, 0.00f, 0.58f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 276 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2705
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Outputs at tint 1.0 are 0.40, 0.30, 0.00, 0.00. This entry opens the 2705 to
				// 2765 run, whose names step by ten.
				function.C1 = new double[]
				{
						0.40f, 0.30f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				// The Colorant PANTONE 2705 C differs from PANTONE 270 C only by the added digit,
				// so a typo here would silently name a different ink.
				colorSpace.Colorant = "PANTONE 2705 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2715
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Full tint yields 0.57 and 0.45, with zero trailing slots.
				function.C1 = new double[]
				{
						0.57f, 0.45f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 2715 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2725
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Full tint gives 0.77, 0.68, 0.00, 0.00.
				function.C1 = new double[]
				{
						0.77f, 0.68f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 2725 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2735
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The first output reaches 1.00 here; 0.95 and 0.03 fill the second and fourth
				// slots.
				function.C1 = new double[]
				{
						1.00f, 0.95f, 0.00f, 0.03f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 2735 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2745
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The first two outputs are the same as in 2735, 1.00 and 0.95; only the fourth
				// differs, 0.15 instead of 0.03.
				function.C1 = new double[]
				{
						1.00f, 0.95f, 0.00f, 0.15f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 2745 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2755
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Full tint gives 1.00, 0.97, 0.00, 0.30.
				function.C1 = new double[]
				{
						1.00f, 0.97f, 0.00f, 0.30f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 2755 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2765
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// This shares 1.00 and 0.97 with 2755, while the fourth output rises from 0.30 to
				// 0.45.
				function.C1 = new double[]
				{
						1.00f, 0.97f, 0.00f, 0.45f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 2765 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2706
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// This opens the 2706 to 2766 run; full tint gives 0.19, 0.09, 0.00, 0.00.
				function.C1 = new double[]
				{
						0.19f, 0.09f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				// Each run's entries share a last digit that the Colorant must keep, so this one
				// ends in 6, as PANTONE 2706 C.
				colorSpace.Colorant = "PANTONE 2706 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2716
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Outputs at tint 1.0 are 0.45, 0.29, 0.00, 0.00.
				function.C1 = new double[]
				{
						0.45f, 0.29f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 2716 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2726
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Full tint yields 0.79 and 0.66, ahead of two zeros.
				function.C1 = new double[]
				{
						0.79f, 0.66f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 2726 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2736
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The first output is 1.00 and the fourth is zero, with 0.91 in the second slot.
				function.C1 = new double[]
				{
						1.00f, 0.91f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 2736 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2746
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Full tint gives 1.00, 0.92, 0.00, 0.10.
				function.C1 = new double[]
				{
						1.00f, 0.92f, 0.00f, 0.10f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 2746 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2756
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The fourth output is 0.29 at full tint, with 1.00 and 0.94 leading.
				function.C1 = new double[]
				{
						1.00f, 0.94f, 0.00f, 0.29f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 2756 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2766
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The leading pair is the same as in 2756, 1.00 and 0.94, with the fourth raised
				// to 0.47.
				function.C1 = new double[]
				{
						1.00f, 0.94f, 0.00f, 0.47f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 2766 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2707
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// This opens the run ending in 7; full tint yields 0.17, 0.06, 0.00, 0.00.
				function.C1 = new double[]
				{
						0.17f, 0.06f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 2707 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2717
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Outputs at tint 1.0 are 0.29, 0.12, 0.00, 0.00.
				function.C1 = new double[]
				{
						0.29f, 0.12f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 2717 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2727
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Full tint gives 0.71 and 0.42, followed by two zeros.
				function.C1 = new double[]
				{
						0.71f, 0.42f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 2727 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2747
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Full tint yields 1.00, 0.85, 0.00, 0.13.
				function.C1 = new double[]
				{
						1.00f, 0.85f, 0.00f, 0.13f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 2747 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2757
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Outputs at tint 1.0 are 1.00, 0.82, 0.00, 0.30.
				function.C1 = new double[]
				{
						1.00f, 0.82f, 0.00f, 0.30f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 2757 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2767
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Its fourth output, 0.54, matches that of PANTONE282, and it follows 1.00 and
				// 0.78.
				function.C1 = new double[]
				{
						1.00f, 0.78f, 0.00f, 0.54f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 2767 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2708
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// This opens the run ending in 8; full tint gives 0.26, 0.10, 0.00, 0.00.
				function.C1 = new double[]
				{
						0.26f, 0.10f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 2708 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2718
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Outputs at tint 1.0 are 0.67, 0.41, 0.00, 0.00.
				function.C1 = new double[]
				{
						0.67f, 0.41f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 2718 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2728
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Full tint yields 0.96 and 0.69, ahead of two zeros.
				function.C1 = new double[]
				{
						0.96f, 0.69f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 2728 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2738
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The first output is 1.00 and the fourth only 0.02, with 0.87 in the second slot.
				function.C1 = new double[]
				{
						1.00f, 0.87f, 0.00f, 0.02f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 2738 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2748
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Full tint gives 1.00, 0.88, 0.00, 0.14.
				function.C1 = new double[]
				{
						1.00f, 0.88f, 0.00f, 0.14f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 2748 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2758
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Outputs at tint 1.0 are 1.00, 0.80, 0.00, 0.26.
				function.C1 = new double[]
				{
						1.00f, 0.80f, 0.00f, 0.26f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 2758 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2768
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The leading pair is the same as in PANTONE2767, 1.00 and 0.78, but the fourth is
				// 0.44 instead of 0.54.
				function.C1 = new double[]
				{
						1.00f, 0.78f, 0.00f, 0.44f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 2768 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE277
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Three-digit names resume here; full tint gives 0.27, 0.07, 0.00, 0.00.
				function.C1 = new double[]
				{
						0.27f, 0.07f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				// The Colorant PANTONE 277 C keeps the three-digit form, matching the property
				// name PANTONE277.
				colorSpace.Colorant = "PANTONE 277 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE278
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Outputs at tint 1.0 are 0.39, 0.14, 0.00, 0.00.
				function.C1 = new double[]
				{
						0.39f, 0.14f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 278 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE279
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Full tint yields 0.68 and 0.34, followed by two zeros.
				function.C1 = new double[]
				{
						0.68f, 0.34f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 279 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE280
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The first output is 1.00 and the fourth 0.18, with 0.72 in the second slot.
				function.C1 = new double[]
				{
						1.00f, 0.72f, 0.00f, 0.18f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 280 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE281
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The leading pair is the same as in PANTONE280, 1.00 and 0.72, while the fourth
				// rises to 0.32.
				function.C1 = new double[]
				{
						1.00f, 0.72f, 0.00f, 0.32f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 281 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE282
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Full tint gives 1.00, 0.68, 0.00, 0.54.
				function.C1 = new double[]
				{
						1.00f, 0.68f, 0.00f, 0.54f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 282 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE283
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Outputs at tint 1.0 are 0.35, 0.09, 0.00, 0.00.
				function.C1 = new double[]
				{
						0.35f, 0.09f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 283 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE284
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Full tint yields 0.55 and 0.19, with zero trailing slots.
				function.C1 = new double[]
				{
						0.55f, 0.19f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 284 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE285
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Full tint gives 0.89, 0.43, 0.00, 0.00.
				function.C1 = new double[]
				{
						0.89f, 0.43f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 285 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE286
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The first output is 1.00, the second 0.66 and the fourth 0.02.
				function.C1 = new double[]
				{
						1.00f, 0.66f, 0.00f, 0.02f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 286 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE287
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Outputs at tint 1.0 are 1.00, 0.68, 0.00, 0.12.
				function.C1 = new double[]
				{
						1.00f, 0.68f, 0.00f, 0.12f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 287 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE288
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Full tint gives 1.00, 0.67, 0.00, 0.23.
				function.C1 = new double[]
				{
						1.00f, 0.67f, 0.00f, 0.23f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 288 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE289
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// This is the largest fourth output in this file, 0.60, after 1.00 and 0.64.
				function.C1 = new double[]
				{
						1.00f, 0.64f, 0.00f, 0.60f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 289 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE290
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// This is the smallest second output in this file, 0.02; full tint yields 0.25,
				// 0.02, 0.00, 0.00.
				function.C1 = new double[]
				{
						0.25f, 0.02f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 290 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE291
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Outputs at tint 1.0 are 0.33, 0.03, 0.00, 0.00.
				function.C1 = new double[]
				{
						0.33f, 0.03f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 291 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE292
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Full tint yields 0.49 and 0.11, with two zeros after.
				function.C1 = new double[]
				{
						0.49f, 0.11f, 0.00f, 0.00f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 292 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE293
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The first output is 1.00 and the fourth 0.02, with 0.57 second.
				function.C1 = new double[]
				{
						1.00f, 0.57f, 0.00f, 0.02f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 293 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE294
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Full tint gives 1.00, 0.58, 0.00, 0.21.
				function.C1 = new double[]
				{
						1.00f, 0.58f, 0.00f, 0.21f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 294 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE295
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// This repeats PANTONE293's leading 1.00 and 0.57 but with a fourth of 0.40. A
				// color added after it would follow the same steps: function, C1, a separation
				// space with Colorant and TintTransform, then the constructor.
				function.C1 = new double[]
				{
						1.00f, 0.57f, 0.00f, 0.40f
				};

				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = "PANTONE 295 C";
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}
	}
}
