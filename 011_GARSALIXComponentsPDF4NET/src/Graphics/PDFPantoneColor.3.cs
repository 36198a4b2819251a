/*
 * Supplies ready-made spot colors as static properties, and each getter builds a brand-new
 * separation color every time it is read. Every getter follows the same three steps. It creates a
 * PDFSeparationColorSpace and names its colorant, attaches a PDFExponentialFunction whose C1 holds
 * four output components as the tint transform, and then wraps the color space in a
 * PDFPantoneColor. No field or cache is shared between getters, so two reads of one property give
 * separate objects and changing one leaves the others alone. The colorant string names the ink,
 * and the C1 numbers feed only the tint transform.
 */
using GARSALIX.Components.PDF4NET.PDFFunctions;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	public partial class PDFPantoneColor : PDFSeparationColor
	{
		#region @@Propeties
		/// <summary>
		/// Gets 168 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE168
		{
			// Runs on every read and allocates three new objects each time. Callers that need the
			// same instance again should keep the returned value rather than read the property
			// twice.
			get
			{
				// A fresh color space per call keeps Colorant and TintTransform from being shared
				// with any other property or with an earlier result of this one.
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				// The colorant text follows the pattern "PANTONE <number> C", with the number
				// matching the property name. Renaming or adding a property means the string has
				// to be kept in step by hand, because nothing derives one from the other.
				cs.Colorant = "PANTONE 168 C";
				// Every getter here passes true to this constructor, so a new entry built on this
				// pattern should copy that argument unchanged.
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// C1 always has four components, and every getter here starts it with 0.0. In a
				// PDF exponential function, C1 is the output at tint 1.0, so full-strength 168
				// maps to (0, 0.57, 1.0, 0.59). Float literals widen to double at float precision,
				// so 0.57f is stored as about 0.5699999928 rather than 0.57.
				pdff.C1 = new double[]{.0, 0.57f, 1.0, 0.59f};
				// A PDF separation color space needs a tint transform to turn a tint value into
				// components of its alternate space, so this assignment cannot be dropped.
				cs.TintTransform = pdff;
					
				// Wrapping comes last so the PDFPantoneColor receives a color space whose colorant
				// and transform are already set.
				return new PDFPantoneColor(cs);
			}
		}
		/// <summary>
		/// Gets 1625 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE1625
		{
			// Same construction as 168. Only the colorant string and the C1 numbers differ, which
			// is true of every getter in this region.
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 1625 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// At full tint the output is (0, 0.31, 0.37, 0.0). The last component is 0.0 here,
				// whereas 168 uses 0.59.
				pdff.C1 = new double[]{.0, 0.31f, 0.37f, 0.0};
				cs.TintTransform = pdff;
					
				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 1635 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE1635
		{
			// Builds a new color space, function and color on each access, exactly like 1625. Only
			// the second and third components grow, to 0.39 and 0.48.
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 1635 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// At full tint the output is (0, 0.39, 0.48, 0). 0.39f widens to about
				// 0.3899999857, because the stored value is the double nearest the float, not the
				// nearest double to 0.39.
				pdff.C1 = new double[] { .0, 0.39f, 0.48f, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 1645 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE1645
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 1645 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// At full tint the output is (0, 0.49, 0.66, 0). The first and last components
				// stay 0, as they do for the neighbouring 16x5 entries.
				pdff.C1 = new double[] { .0, 0.49f, 0.66f, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 1655 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE1655
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 1655 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// At full tint the output is (0, 0.63, 0.91, 0). The third component is close to
				// the 1.0 used by 1665.
				pdff.C1 = new double[] { .0, 0.63f, 0.91f, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 1665 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE1665
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 1665 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// 1.0 is a double literal, so it is stored exactly. At full tint the output is (0,
				// 0.68, 1.0, 0).
				pdff.C1 = new double[] { .0, 0.68f, 1.0, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 1675 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE1675
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 1675 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// At full tint the output is (0, 0.67, 1.0, 0.28). This is the first of the 16x5
				// entries with a nonzero fourth component.
				pdff.C1 = new double[] { .0, 0.67f, 1.0, 0.28f };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 1685 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE1685
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 1685 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// At full tint the output is (0, 0.68, 1.0, 0.44). Compared with 1675, only the
				// fourth component rises.
				pdff.C1 = new double[] { .0, 0.68f, 1.0, 0.44f };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 169 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE169
		{
			// Like every getter here, it returns a new instance on each access, so PANTONE169 ==
			// PANTONE169 compares two different objects unless PDFPantoneColor overrides equality.
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 169 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// At full tint the output is (0, 0.2, 0.2, 0). The second and third entries are
				// equal, both 0.2f widened to double.
				pdff.C1 = new double[] { .0, 0.2f, 0.2f, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 170 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE170
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 170 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// At full tint the output is (0, 0.4, 0.44, 0).
				pdff.C1 = new double[] { .0, 0.4f, 0.44f, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 171 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE171
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 171 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				pdff.C1 = new double[] { .0, 0.53f, 0.68f, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 172 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE172
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 172 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// At full tint the output is (0, 0.66, 0.88, 0). The 17x entries raise the second
				// and third components step by step, before 173 reaches 1.0 in the third.
				pdff.C1 = new double[] { .0, 0.66f, 0.88f, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 173 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE173
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 173 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// A small fourth component of 0.04 appears here. At full tint the output is (0,
				// 0.69, 1.0, 0.04).
				pdff.C1 = new double[] { .0, 0.69f, 1.0, 0.04f };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 174 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE174
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 174 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				pdff.C1 = new double[] { .0, 0.7f, 1.0, 0.36f };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 175 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE175
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 175 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// At full tint the output is (0, 0.65, 1.0, 0.6). 0.6f widens to about
				// 0.6000000238 as a double.
				pdff.C1 = new double[] { .0, 0.65f, 1.0, 0.6f };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 176 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE176
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 176 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// 0.25 has no f suffix, so it is a double literal. It is exact either way, since
				// 0.25 is a power of two, so the mix of literal types here changes nothing. At
				// full tint the output is (0, 0.25, 0.18, 0).
				pdff.C1 = new double[] { .0, 0.25, 0.18f, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 177 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE177
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 177 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// At full tint the output is (0, 0.45, 0.4, 0). Here the third component is
				// smaller than the second.
				pdff.C1 = new double[] { .0, 0.45f, 0.4f, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 178 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE178
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 178 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				pdff.C1 = new double[] { .0, 0.59f, 0.56f, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 179 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE179
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 179 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// At full tint the output is (0, 0.79, 1.0, 0). 180 keeps the same first three
				// values and adds 0.11 as the fourth.
				pdff.C1 = new double[] { .0, 0.79f, 1.0, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 180 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE180
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 180 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				pdff.C1 = new double[] { .0, 0.79f, 1.0, 0.11f };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 181 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE181
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 181 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// At full tint the output is (0, 0.74, 1.0, 0.47).
				pdff.C1 = new double[] { .0, 0.74f, 1.0, 0.47f };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 1765 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE1765
		{
			// This getter starts the 17xx entries, which follow the same construction as the
			// three-digit ones. The four-digit number is copied into both the property name and
			// the colorant string.
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 1765 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// At full tint the output is (0, 0.38, 0.21, 0).
				pdff.C1 = new double[] { .0, 0.38f, 0.21f, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 1775 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE1775
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 1775 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				pdff.C1 = new double[] { .0, 0.47f, 0.29f, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 1785 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE1785
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 1785 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// 0.5 is a double literal mixed with float literals in the same initializer. Every
				// element converts implicitly to double, and 0.5 is exact in both types. At full
				// tint the output is (0, 0.67, 0.5, 0).
				pdff.C1 = new double[] { .0, 0.67f, 0.5, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 1788 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE1788
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 1788 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// At full tint the output is (0, 0.84, 0.88, 0).
				pdff.C1 = new double[] { .0, 0.84f, 0.88f, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 1795 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE1795
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 1795 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// At full tint the output is (0, 0.94, 1.0, 0).
				pdff.C1 = new double[] { .0, 0.94f, 1.0, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 1805 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE1805
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 1805 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				pdff.C1 = new double[] { .0, 0.91f, 1.0, 0.23f };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 1815 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE1815
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 1815 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// At full tint the output is (0, 0.9, 1.0, 0.51). 0.9f widens to about
				// 0.8999999762 as a double.
				pdff.C1 = new double[] { .0, 0.9f, 1.0, 0.51f };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 1767 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE1767
		{
			// The 17x7 entries follow the 17x5 ones in declaration order. Order of declaration has
			// no effect, because each property stands alone and reads no other.
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 1767 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// At full tint the output is (0, 0.27, 0.12, 0).
				pdff.C1 = new double[] { .0, 0.27f, 0.12f, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 1777 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE1777
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 1777 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				pdff.C1 = new double[] { .0, 0.58f, 0.36f, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 1787 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE1787
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 1787 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				pdff.C1 = new double[] { .0, 0.76f, 0.6f, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 1797 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE1797
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 1797 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// Here the second component is 1.0 and the third is just below it. At full tint
				// the output is (0, 1.0, 0.99, 0.04).
				pdff.C1 = new double[] { .0, 1.0, 0.99f, 0.04f };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 1807 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE1807
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 1807 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				pdff.C1 = new double[] { .0, 1.0, 0.96f, 0.28f };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 1817 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE1817
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 1817 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// At full tint the output is (0, 0.9, 1.0, 0.66). This is the highest fourth
				// component among the 17x7 entries.
				pdff.C1 = new double[] { .0, 0.9f, 1.0, 0.66f };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 182 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE182
		{
			// Same pattern: a new color space, a new exponential function and a new
			// PDFPantoneColor on every read, with no shared state.
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 182 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// At full tint the output is (0, 0.26, 0.1, 0).
				pdff.C1 = new double[] { .0, 0.26f, 0.1f, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 183 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE183
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 183 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				pdff.C1 = new double[] { .0, 0.46f, 0.21f, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 184 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE184
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 184 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				pdff.C1 = new double[] { .0, 0.68f, 0.41f, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 185 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE185
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 185 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// At full tint the output is (0, 0.91, 0.76, 0).
				pdff.C1 = new double[] { .0, 0.91f, 0.76f, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 186 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE186
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 186 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// At full tint the output is (0, 1.0, 0.81, 0.04).
				pdff.C1 = new double[] { .0, 1.0, 0.81f, 0.04f };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 187 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE187
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 187 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				pdff.C1 = new double[] { .0, 1.0, 0.79f, 0.2f };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 188 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE188
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 188 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// The final 0.5 is a double literal and is exact, whereas 0.97f widens to about
				// 0.9700000286. At full tint the output is (0, 0.97, 1.0, 0.5).
				pdff.C1 = new double[] { .0, 0.97f, 1.0, 0.5 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 189 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE189
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 189 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				pdff.C1 = new double[] { .0, 0.37f, 0.1f, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 190 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE190
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 190 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// At full tint the output is (0, 0.55, 0.22, 0).
				pdff.C1 = new double[] { .0, 0.55f, 0.22f, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 191 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE191
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 191 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				pdff.C1 = new double[] { .0, 0.76f, 0.38f, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 192 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE192
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 192 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// At full tint the output is (0, 1.0, 0.68, 0). 193 to 195 keep the second
				// component at 1.0 and raise the fourth.
				pdff.C1 = new double[] { .0, 1.0, 0.68f, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 193 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE193
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 193 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				pdff.C1 = new double[] { .0, 1.0, 0.66f, 0.13f };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 194 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE194
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 194 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				pdff.C1 = new double[] { .0, 1.0, 0.64f, 0.33f };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 195 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE195
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 195 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// At full tint the output is (0, 1.0, 0.6, 0.55).
				pdff.C1 = new double[] { .0, 1.0, 0.6f, 0.55f };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 1895 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE1895
		{
			// The 18x5 and 19x5 entries use four-digit numbers in both the property name and the
			// colorant string, like the 17xx ones.
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 1895 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// At full tint the output is (0, 0.28, 0.07, 0). This is the smallest nonzero
				// third component among these entries.
				pdff.C1 = new double[] { .0, 0.28f, 0.07f, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 1905 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE1905
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 1905 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				pdff.C1 = new double[] { .0, 0.41f, 0.09f, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 1915 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE1915
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 1915 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// At full tint the output is (0, 0.71, 0.2, 0).
				pdff.C1 = new double[] { .0, 0.71f, 0.2f, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 1925 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE1925
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 1925 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				pdff.C1 = new double[] { .0, 1.0, 0.55f, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 1935 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE1935
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 1935 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// At full tint the output is (0, 1.0, 0.57, 0.05).
				pdff.C1 = new double[] { .0, 1.0, 0.57f, 0.05f };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 1945 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE1945
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 1945 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				pdff.C1 = new double[] { .0, 1.0, 0.56f, 0.19f };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 1955 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE1955
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 1955 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// At full tint the output is (0, 1.0, 0.6, 0.37).
				pdff.C1 = new double[] { .0, 1.0, 0.6f, 0.37f };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 196 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE196
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 196 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// 0.25 is again a double literal next to float literals, and it is exact in both
				// types. At full tint the output is (0, 0.25, 0.04, 0).
				pdff.C1 = new double[] { .0, 0.25, 0.04f, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 197 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE197
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 197 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				pdff.C1 = new double[] { .0, 0.45f, 0.1f, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 198 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE198
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 198 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// At full tint the output is (0, 0.78, 0.33, 0).
				pdff.C1 = new double[] { .0, 0.78f, 0.33f, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 199 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE199
		{
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 199 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// At full tint the output is (0, 1.0, 0.62, 0). 200 keeps the same shape and adds
				// a fourth component of 0.12.
				pdff.C1 = new double[] { .0, 1.0, 0.62f, 0.0 };
				cs.TintTransform = pdff;

				return new PDFPantoneColor(cs);
			}
		}
		
		/// <summary>
		/// Gets 200 C color.
		/// </summary>
		public static PDFPantoneColor PANTONE200
		{
			// The last getter in this region. Any entry added after it must repeat all three
			// steps, because no helper builds the color space, function and color for it.
			get
			{
				PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
				cs.Colorant = "PANTONE 200 C";
				PDFExponentialFunction pdff = new PDFExponentialFunction(true);
				// At full tint the output is (0, 1.0, 0.63, 0.12). 0.12f widens to about
				// 0.1199999973 as a double.
				pdff.C1 = new double[] { .0, 1.0, 0.63f, 0.12f };
				cs.TintTransform = pdff;

				// Each call hands the caller an object no other property holds, so the caller can
				// change it without affecting later reads of PANTONE200.
				return new PDFPantoneColor(cs);
			}
		}
	
		#endregion
	}
}
