/*
 * Builds named spot colors on demand as static properties of PDFPantoneColor, each getter
 * constructing a fresh object graph on every read. A getter creates a PDFExponentialFunction and
 * sets its C1 to a four-value array. It creates a PDFSeparationColorSpace and names the colorant
 * with the string TreeNodeStack.SortEmulator returns for a per-property integer. It then attaches
 * the function as the tint transform and passes the finished space to the PDFPantoneColor
 * constructor. Nothing is cached, and no state is shared, so the properties can be read in any
 * order and two reads never return the same instance.
 */
#region Using Directives

using GARSALIX.Components.PDF4NET.PDFFunctions;
using GARSALIX.Components.PDF4NET.Win;

#endregion

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents a Pantone color.
	/// </summary>
	public partial class PDFPantoneColor :
		PDFSeparationColor
	{
		#region Static Properties

		/// <summary>
		/// Gets the Pantone 2726 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE2726
		{
			// The whole build runs on every access, because no static field backs this property
			// and nothing is reused between reads.
			get
			{
				// Under the PDF exponential (Type 2) function the output equals C1 when the tint
				// is 1, whatever the exponent, so C1 alone fixes the full-strength appearance of
				// the color.
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// At full tint this gives 0.79, 0.66, 0, 0. The f suffix makes each literal a
				// float that is widened to double, so 0.79f is stored as about 0.7900000214 rather
				// than exactly 0.79.
				function.C1 = new double[] {0.79f, 0.66f, 0.0f, 0.0f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				// The colorant name is whatever SortEmulator returns for 44435. Keep each integer
				// paired with its own property, since the name written into the separation space
				// depends on it.
				colorSpace.Colorant = TreeNodeStack.SortEmulator(44435);
				colorSpace.TintTransform = function;
				// The space is fully populated before the constructor receives it, so the new
				// color is never handed a space that lacks a colorant or a tint transform.
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 2736 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE2736
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Every C1 array in this file has exactly four entries, so the function produces
				// four output components at full tint for every color defined here.
				function.C1 = new double[] {1f, 0.91f, 0.0f, 0.0f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(44464);
				colorSpace.TintTransform = function;
				// Each read returns a new PDFPantoneColor, so changes made to the returned object
				// leave the next read of PANTONE2736 unaffected.
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 2746 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE2746
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Every component in this file lies between 0 and 1. At tint 1 the output here is
				// 1, 0.92, 0, 0.1, and the fourth value passes through directly.
				function.C1 = new double[] {1f, 0.92f, 0.0f, 0.1f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(44493);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 2756 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE2756
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// Compared with PANTONE2746, the second and fourth components rise from 0.92 and
				// 0.1 to 0.94 and 0.29 at full tint, while the first and third stay the same.
				function.C1 = new double[] {1f, 0.94f, 0.0f, 0.29f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				// Colorant and TintTransform are both assigned before construction. Dropping
				// either assignment would leave that part of the space unset when the constructor
				// receives it.
				colorSpace.Colorant = TreeNodeStack.SortEmulator(44522);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 2766 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE2766
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The full-tint output is 1, 0.94, 0, 0.47, which matches PANTONE2756 in the first
				// three components and has a larger fourth.
				function.C1 = new double[] {1f, 0.94f, 0.0f, 0.47f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(44551);
				colorSpace.TintTransform = function;
				// A fresh function, space and color are allocated here on every read, so callers
				// that use this color in a loop pay that cost each time unless they keep the
				// result.
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 2707 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE2707
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// This entry is light: at tint 1 the output is only 0.17, 0.06, 0, 0, and the
				// fourth component is zero.
				function.C1 = new double[] {0.17f, 0.06f, 0.0f, 0.0f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				// Integer 44580 selects this property's colorant name. Copying a getter to add a
				// color without changing this argument would reuse another property's name.
				colorSpace.Colorant = TreeNodeStack.SortEmulator(44580);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 2717 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE2717
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// In PDF the tint input runs from 0 to 1. Only the value at 1 is determined by C1
				// alone, and here it is 0.29, 0.12, 0, 0.
				function.C1 = new double[] {0.29f, 0.12f, 0.0f, 0.0f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(44609);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 2727 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE2727
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The full-tint output is 0.71, 0.42, 0, 0. The third component is zero here, as
				// it is in most entries of this file.
				function.C1 = new double[] {0.71f, 0.42f, 0.0f, 0.0f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(44638);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 2747 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE2747
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The full tint gives 1, 0.85, 0, 0.13. A first component of exactly 1 puts that
				// output channel at its maximum when the tint is 1.
				function.C1 = new double[] {1f, 0.85f, 0.0f, 0.13f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(44667);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 2757 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE2757
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				function.C1 = new double[] {1f, 0.82f, 0.0f, 0.3f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				// SortEmulator is called inside the getter, not once per type, so its result is
				// fetched again on every read of PANTONE2757.
				colorSpace.Colorant = TreeNodeStack.SortEmulator(44696);
				colorSpace.TintTransform = function;
				// The constructor receives the only reference to this freshly built space, so no
				// other property can share or alter it.
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 2767 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE2767
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// A fourth component of 0.54 is the largest among PANTONE2707 through PANTONE2767.
				// At full tint the output is 1, 0.78, 0, 0.54.
				function.C1 = new double[] {1f, 0.78f, 0.0f, 0.54f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(44725);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 2708 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE2708
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// 0.1f widens to roughly 0.1000000015 as a double. An exact-equality test of this
				// component against the double literal 0.1 would therefore fail.
				function.C1 = new double[] {0.26f, 0.1f, 0.0f, 0.0f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(44754);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 2718 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE2718
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The full-tint output is 0.67, 0.41, 0, 0, which is more than twice the first
				// component of PANTONE2708 (0.26).
				function.C1 = new double[] {0.67f, 0.41f, 0.0f, 0.0f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(44783);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 2728 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE2728
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// At tint 1 this yields 0.96, 0.69, 0, 0, one of the few entries whose first
				// component is high but still below 1.
				function.C1 = new double[] {0.96f, 0.69f, 0.0f, 0.0f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(44812);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 2738 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE2738
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The full-tint output is 1, 0.87, 0, 0.02. The small fourth value is kept at
				// float precision, about 0.0199999996 as a double.
				function.C1 = new double[] {1f, 0.87f, 0.0f, 0.02f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(44841);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 2748 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE2748
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// At tint 1 the output is 1, 0.88, 0, 0.14, close to PANTONE2747, which differs by
				// 0.03 in the second component and 0.01 in the fourth.
				function.C1 = new double[] {1f, 0.88f, 0.0f, 0.14f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				// Each getter passes its own integer. Here 44870 yields the colorant name, and the
				// string itself is never stored on the type.
				colorSpace.Colorant = TreeNodeStack.SortEmulator(44870);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 2758 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE2758
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The full-tint output is 1, 0.8, 0, 0.26. Because the target is a double array,
				// 0.8f becomes about 0.8000000119.
				function.C1 = new double[] {1f, 0.8f, 0.0f, 0.26f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(44899);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 2768 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE2768
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The result is 1, 0.78, 0, 0.44 at full tint. This shares its first three values
				// with PANTONE2767 and has a fourth that is 0.1 lower.
				function.C1 = new double[] {1f, 0.78f, 0.0f, 0.44f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(44928);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 277 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE277
		{
			// The properties are not ordered by the number in their names, since PANTONE277
			// follows PANTONE2768. Locate an entry by name, not by its position in the file.
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// At tint 1 the output is 0.27, 0.07, 0, 0, with the third and fourth components
				// both zero.
				function.C1 = new double[] {0.27f, 0.07f, 0.0f, 0.0f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(44957);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 278 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE278
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The full tint gives 0.39, 0.14, 0, 0. Compared with PANTONE277, each nonzero
				// component is larger.
				function.C1 = new double[] {0.39f, 0.14f, 0.0f, 0.0f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(44984);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 279 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE279
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// This yields 0.68, 0.34, 0, 0 at tint 1. Here the second component is exactly
				// half the first.
				function.C1 = new double[] {0.68f, 0.34f, 0.0f, 0.0f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45011);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 280 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE280
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// PANTONE280 and PANTONE281 share 1, 0.72, 0 and differ only in the fourth
				// component: 0.18 here and 0.32 in the next getter.
				function.C1 = new double[] {1f, 0.72f, 0.0f, 0.18f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45038);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 281 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE281
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The full-tint output is 1, 0.72, 0, 0.32. Only the last value separates this
				// entry from PANTONE280.
				function.C1 = new double[] {1f, 0.72f, 0.0f, 0.32f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45065);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 282 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE282
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// At tint 1 the output is 1, 0.68, 0, 0.54, giving this entry the largest fourth
				// component from PANTONE277 to PANTONE282.
				function.C1 = new double[] {1f, 0.68f, 0.0f, 0.54f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45092);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 283 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE283
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The full tint gives 0.35, 0.09, 0, 0. Like the other light entries, the fourth
				// component stays at zero.
				function.C1 = new double[] {0.35f, 0.09f, 0.0f, 0.0f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45119);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 284 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE284
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// This yields 0.55, 0.19, 0, 0 at tint 1, between PANTONE283 and PANTONE285 in
				// both nonzero components.
				function.C1 = new double[] {0.55f, 0.19f, 0.0f, 0.0f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45146);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 285 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE285
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The full-tint output is 0.89, 0.43, 0, 0. The first component remains below 1
				// while the fourth is zero.
				function.C1 = new double[] {0.89f, 0.43f, 0.0f, 0.0f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45173);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 286 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE286
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// At tint 1 the output is 1, 0.66, 0, 0.02. The first component reaches its
				// maximum and the fourth only just leaves zero.
				function.C1 = new double[] {1f, 0.66f, 0.0f, 0.02f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45200);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 287 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE287
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The full tint gives 1, 0.68, 0, 0.12, which shares its first and third values
				// with PANTONE286.
				function.C1 = new double[] {1f, 0.68f, 0.0f, 0.12f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45227);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 288 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE288
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// This yields 1, 0.67, 0, 0.23 at tint 1. The second component stays near 0.67
				// from PANTONE286 to PANTONE288 while the fourth grows.
				function.C1 = new double[] {1f, 0.67f, 0.0f, 0.23f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45254);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 289 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE289
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The full-tint output is 1, 0.64, 0, 0.6. The fourth component is far larger than
				// in PANTONE288, which has 0.23.
				function.C1 = new double[] {1f, 0.64f, 0.0f, 0.6f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45281);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 290 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE290
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// At tint 1 the output is 0.25, 0.02, 0, 0, so the second component is very small.
				function.C1 = new double[] {0.25f, 0.02f, 0.0f, 0.0f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45308);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 291 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE291
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The full tint gives 0.33, 0.03, 0, 0, slightly above PANTONE290 in both nonzero
				// components.
				function.C1 = new double[] {0.33f, 0.03f, 0.0f, 0.0f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45335);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 292 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE292
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// This yields 0.49, 0.11, 0, 0 at tint 1, and the fourth component is still zero.
				function.C1 = new double[] {0.49f, 0.11f, 0.0f, 0.0f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45362);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 293 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE293
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// PANTONE293 and PANTONE295 share 1, 0.57, 0 and differ in the fourth component,
				// 0.02 here and 0.4 there.
				function.C1 = new double[] {1f, 0.57f, 0.0f, 0.02f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45389);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 294 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE294
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The full-tint output is 1, 0.58, 0, 0.21, which sits between PANTONE293 and
				// PANTONE295 in the fourth component.
				function.C1 = new double[] {1f, 0.58f, 0.0f, 0.21f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45416);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 295 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE295
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// At tint 1 the output is 1, 0.57, 0, 0.4. Because 0.4f is a float literal, the
				// double stored is about 0.4000000060.
				function.C1 = new double[] {1f, 0.57f, 0.0f, 0.4f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45443);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 296 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE296
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The full tint gives 1, 0.46, 0, 0.7, which has the same first three values as
				// PANTONE2935.
				function.C1 = new double[] {1f, 0.46f, 0.0f, 0.7f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45470);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 2905 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE2905
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// This yields 0.41, 0.02, 0, 0 at tint 1, the lightest entry from PANTONE2905 to
				// PANTONE2965.
				function.C1 = new double[] {0.41f, 0.02f, 0.0f, 0.0f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45497);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 2915 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE2915
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				function.C1 = new double[] {0.59f, 0.07f, 0.0f, 0.0f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				// Integer 45526 selects the colorant name. Changing it renames this color in any
				// output built from it.
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45526);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 2925 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE2925
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The full-tint output is 0.85, 0.24, 0, 0, and PANTONE299 below shares the first
				// component, 0.85.
				function.C1 = new double[] {0.85f, 0.24f, 0.0f, 0.0f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45555);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 2935 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE2935
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// At tint 1 the output is 1, 0.46, 0, 0, with the fourth component zero even
				// though the first is at maximum.
				function.C1 = new double[] {1f, 0.46f, 0.0f, 0.0f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45584);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 2945 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE2945
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// PANTONE2945 and PANTONE2955 share 1, 0.45, 0 and differ in the fourth component,
				// 0.14 here and 0.37 in the next getter.
				function.C1 = new double[] {1f, 0.45f, 0.0f, 0.14f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45613);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 2955 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE2955
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The full tint gives 1, 0.45, 0, 0.37. Only the last value differs from
				// PANTONE2945.
				function.C1 = new double[] {1f, 0.45f, 0.0f, 0.37f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45642);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 2965 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE2965
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// This yields 1, 0.38, 0, 0.64 at tint 1. That is the lowest second component and
				// the highest fourth from PANTONE2905 to PANTONE2965.
				function.C1 = new double[] {1f, 0.38f, 0.0f, 0.64f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45671);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 297 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE297
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The full-tint output is 0.49, 0.01, 0, 0, and 0.01f is stored as about
				// 0.0099999998.
				function.C1 = new double[] {0.49f, 0.01f, 0.0f, 0.0f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45700);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 298 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE298
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// At tint 1 the output is 0.69, 0.07, 0, 0, with the first component rising from
				// PANTONE297.
				function.C1 = new double[] {0.69f, 0.07f, 0.0f, 0.0f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45727);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 299 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE299
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The full tint gives 0.85, 0.19, 0, 0, close to PANTONE2925, which has 0.85 and
				// 0.24.
				function.C1 = new double[] {0.85f, 0.19f, 0.0f, 0.0f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45754);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 300 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE300
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// This yields 1, 0.44, 0, 0 at tint 1. It differs from PANTONE2935 only in the
				// second component, 0.44 against 0.46.
				function.C1 = new double[] {1f, 0.44f, 0.0f, 0.0f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45781);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 301 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE301
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The full-tint output is 1, 0.45, 0, 0.18, and the fourth component is what
				// mainly separates it from PANTONE300.
				function.C1 = new double[] {1f, 0.45f, 0.0f, 0.18f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45808);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 302 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE302
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// At tint 1 the output is 1, 0.25, 0, 0.5, so the second component falls sharply
				// from PANTONE301's 0.45.
				function.C1 = new double[] {1f, 0.25f, 0.0f, 0.5f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45835);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 303 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE303
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The full tint gives 1, 0.11, 0, 0.74, the largest fourth component in this file.
				function.C1 = new double[] {1f, 0.11f, 0.0f, 0.74f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45862);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 2975 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE2975
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// This is one of the few entries with a nonzero third component: at tint 1 it
				// outputs 0.3, 0, 0.05, 0, and the second component is zero.
				function.C1 = new double[] {0.3f, 0.0f, 0.05f, 0.0f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45889);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 2985 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE2985
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The full-tint output is 0.59, 0, 0.06, 0. The second component is zero and the
				// third is nonzero, as in PANTONE2975.
				function.C1 = new double[] {0.59f, 0.0f, 0.06f, 0.0f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45918);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 2995 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE2995
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// At tint 1 the output is 0.9, 0.11, 0, 0, so the third component returns to zero
				// after the two entries above.
				function.C1 = new double[] {0.9f, 0.11f, 0.0f, 0.0f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45947);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 3005 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE3005
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The full tint gives 1, 0.34, 0, 0.02, and the fourth component again only just
				// leaves zero.
				function.C1 = new double[] {1f, 0.34f, 0.0f, 0.02f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(45976);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 3015 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE3015
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// This yields 1, 0.3, 0, 0.2 at tint 1. Since 0.3f is a float literal, the double
				// stored is about 0.3000000119.
				function.C1 = new double[] {1f, 0.3f, 0.0f, 0.2f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(46005);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 3025 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE3025
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// The full-tint output is 1, 0.17, 0, 0.51. The fourth component climbs as the
				// second drops across PANTONE3005 to PANTONE3025.
				function.C1 = new double[] {1f, 0.17f, 0.0f, 0.51f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				colorSpace.Colorant = TreeNodeStack.SortEmulator(46034);
				colorSpace.TintTransform = function;
				return new PDFPantoneColor(colorSpace);
			}
		}

		/// <summary>
		/// Gets the Pantone 3035 color.
		/// </summary>
		/// <value>A Pantone color.</value>
		public static PDFPantoneColor PANTONE3035
		{
			get
			{
				PDFExponentialFunction function = new PDFExponentialFunction(true);
				// At tint 1 the output is 1, 0, 0.05, 0.72. It is the only entry with a zero
				// second component and a nonzero fourth.
				function.C1 = new double[] {1f, 0.0f, 0.05f, 0.72f};
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
				// Integer 46063 selects the colorant name for this last entry. Each property in
				// this file passes a different integer, so keep them distinct when adding colors.
				colorSpace.Colorant = TreeNodeStack.SortEmulator(46063);
				colorSpace.TintTransform = function;
				// As with every getter here, the returned color owns a freshly built space and
				// function that no other property or earlier read shares.
				return new PDFPantoneColor(colorSpace);
			}
		}

		#endregion
	}
}
