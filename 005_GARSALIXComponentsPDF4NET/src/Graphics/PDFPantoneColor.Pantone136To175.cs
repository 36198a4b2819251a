/*
 * Supplies named spot colors as static properties, and each one builds and returns a new
 * PDFPantoneColor every time it is read. Every getter takes the same three steps. It creates an
 * exponential function and sets its C1 array to four fixed values. It then makes that function the
 * tint transform of a new separation color space whose colorant string is "PANTONE <number> C",
 * and passes the color space to the PDFPantoneColor constructor. No state is shared between
 * properties or between two reads of one property, so a caller can change a returned color without
 * affecting later reads.
 */
using GARSALIX.Components.PDF4NET.PDFFunctions;

namespace GARSALIX.Components.PDF4NET.Graphics
{   
    /// <summary>
    /// Represents PANTONE colors.
    /// </summary>
    public partial class PDFPantoneColor : PDFSeparationColor
    {
		#region Pantone Colors

		/// <summary>
		/// Because this is a getter and not a cached field, each access allocates a new function,
		/// color space and color. Two reads of PANTONE136 therefore never return the same
		/// reference, so code that compares them must not rely on reference equality.
		/// </summary>
		public static PDFPantoneColor PANTONE136
		{
			get 
			{ 
				// A new function on each read means the tint transform of one returned color is
				// never shared with, or altered through, another returned color.
				PDFExponentialFunction pANTONE136Function = new PDFExponentialFunction(true);                
					// Under the PDF exponential (Type 2) form y = C0 + t^N × (C1 − C0), a full
					// tint t = 1 gives y = C1 whatever C0 is, so these four numbers are the output
					// at 100% tint. The literals carry the F suffix, so each is rounded to float
					// first and then widened to double. For example, 0.27000001072883606F is the
					// float nearest 0.27, so full tint here gives about 0, 0.27, 0.76, 0.
					pANTONE136Function.C1 = new double[] { 0.0F, 0.27000001072883606F, 0.7599999904632568F, 0.0F };

				// The separation color space ties a single tint component to the named colorant.
				// Like the function, it is created new here, so no two returned colors hold the
				// same space.
				PDFSeparationColorSpace  pANTONE136ColorSpace = new PDFSeparationColorSpace();
				// The colorant string repeats the property's number followed by " C". Every
				// property in this region keeps the name and the string in step, and no two share
				// a string, so a new entry must do the same.
				pANTONE136ColorSpace.Colorant = "PANTONE 136 C";
				// The function's output length comes from C1, which has four entries here. That is
				// the number of components this tint transform produces for each tint value.
				pANTONE136ColorSpace.TintTransform = pANTONE136Function;				

				// The constructor receives the color space only after its colorant and tint
				// transform are both set, so the color is complete when the getter returns it.
				return new PDFPantoneColor(pANTONE136ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE137
		{
			get 
			{
				PDFExponentialFunction pANTONE137Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.35, 0.90, 0. The second and third values are higher
				// than PANTONE136's 0.27 and 0.76, while the first and last stay at zero.
				pANTONE137Function.C1 = new double[] { 0.0F, 0.3499999940395355F, 0.8999999761581421F, 0.0F };

				PDFSeparationColorSpace  pANTONE137ColorSpace = new PDFSeparationColorSpace();
				pANTONE137ColorSpace.Colorant = "PANTONE 137 C";
				pANTONE137ColorSpace.TintTransform = pANTONE137Function;

				return new PDFPantoneColor(pANTONE137ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE138
		{
			get 
			{
				PDFExponentialFunction pANTONE138Function = new PDFExponentialFunction(true);

				// Here the fourth value is no longer zero: 0.009999999776482582F is the float
				// nearest 0.01. The third value is exactly 1.0, which float stores without
				// rounding, so full tint gives about 0, 0.42, 1.0, 0.01.
				pANTONE138Function.C1 = new double[] { 0.0F, 0.41999998688697815F, 1.0F, 0.009999999776482582F };

				PDFSeparationColorSpace  pANTONE138ColorSpace = new PDFSeparationColorSpace();
				pANTONE138ColorSpace.Colorant = "PANTONE 138 C";
				pANTONE138ColorSpace.TintTransform = pANTONE138Function;

				return new PDFPantoneColor(pANTONE138ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE139
		{
			get 
			{ 
				PDFExponentialFunction pANTONE139Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.37, 1.0, 0.23. Compared with PANTONE138, the fourth
				// value rises from 0.01 to 0.23 while the third stays at 1.0.
				pANTONE139Function.C1 = new double[] { 0.0F, 0.3700000047683716F, 1.0F, 0.23000000417232513F };

				PDFSeparationColorSpace  pANTONE139ColorSpace = new PDFSeparationColorSpace();
				pANTONE139ColorSpace.Colorant = "PANTONE 139 C";
				pANTONE139ColorSpace.TintTransform = pANTONE139Function;

				return new PDFPantoneColor(pANTONE139ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE140
		{
			get 
			{ 
				PDFExponentialFunction pANTONE140Function = new PDFExponentialFunction(true);

				// The last element has no F suffix, so it is a double literal. Its digits are
				// already the widened float nearest 0.54, so the stored double equals what 0.54F
				// would give, and full tint is about 0, 0.27, 1.0, 0.54.
				pANTONE140Function.C1 = new double[] { 0.0F, 0.27000001072883606F, 1.0F, 0.5400000214576721 };

				PDFSeparationColorSpace  pANTONE140ColorSpace = new PDFSeparationColorSpace();
				pANTONE140ColorSpace.Colorant = "PANTONE 140 C";
				pANTONE140ColorSpace.TintTransform = pANTONE140Function;

				return new PDFPantoneColor(pANTONE140ColorSpace);
			}
		}

		/// <summary>
		/// The four-digit colorants are declared between runs of three-digit ones, so declaration
		/// order in this region is not numeric order.
		/// </summary>
		public static PDFPantoneColor PANTONE1345
		{
			get 
			{ 
				PDFExponentialFunction pANTONE1345Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.14, 0.47, 0. Both outer values are zero, as in
				// PANTONE136.
				pANTONE1345Function.C1 = new double[] { 0.0F, 0.14000000059604645F, 0.4699999988079071F, 0.0F };

				PDFSeparationColorSpace  pANTONE1345ColorSpace = new PDFSeparationColorSpace();
				pANTONE1345ColorSpace.Colorant = "PANTONE 1345 C";
				pANTONE1345ColorSpace.TintTransform = pANTONE1345Function;

				return new PDFPantoneColor(pANTONE1345ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE1355
		{
			get 
			{ 
				PDFExponentialFunction pANTONE1355Function = new PDFExponentialFunction(true);

				// 0.20000000298023224F is the float nearest 0.2, which rounds slightly above 0.2
				// when widened. Full tint gives about 0, 0.20, 0.56, 0.
				pANTONE1355Function.C1 = new double[] { 0.0F, 0.20000000298023224F, 0.5600000023841858F, 0.0F };

				PDFSeparationColorSpace  pANTONE1355ColorSpace = new PDFSeparationColorSpace();
				pANTONE1355ColorSpace.Colorant = "PANTONE 1355 C";
				pANTONE1355ColorSpace.TintTransform = pANTONE1355Function;

				return new PDFPantoneColor(pANTONE1355ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE1365
		{
			get 
			{ 
				PDFExponentialFunction pANTONE1365Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.29, 0.72, 0. Here 0.28999999165534973 shows float
				// rounding that falls just below 0.29 instead of above it.
				pANTONE1365Function.C1 = new double[] { 0.0F, 0.28999999165534973F, 0.7200000286102295F, 0.0F };

				PDFSeparationColorSpace  pANTONE1365ColorSpace = new PDFSeparationColorSpace();
				pANTONE1365ColorSpace.Colorant = "PANTONE 1365 C";
				pANTONE1365ColorSpace.TintTransform = pANTONE1365Function;

				return new PDFPantoneColor(pANTONE1365ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE1375
		{
			get 
			{ 
				PDFExponentialFunction pANTONE1375Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.40, 0.90, 0. 0.8999999761581421 is the same widened
				// float that PANTONE137 uses for its third value.
				pANTONE1375Function.C1 = new double[] { 0.0F, 0.4000000059604645F, 0.8999999761581421F, 0.0F };

				PDFSeparationColorSpace  pANTONE1375ColorSpace = new PDFSeparationColorSpace();
				pANTONE1375ColorSpace.Colorant = "PANTONE 1375 C";
				pANTONE1375ColorSpace.TintTransform = pANTONE1375Function;

				return new PDFPantoneColor(pANTONE1375ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE1385
		{
			get 
			{ 
				PDFExponentialFunction pANTONE1385Function = new PDFExponentialFunction(true);

				// The third value reaches 1.0 and the fourth becomes non-zero, so full tint gives
				// about 0, 0.44, 1.0, 0.07.
				pANTONE1385Function.C1 = new double[] { 0.0F, 0.4399999976158142F, 1.0F, 0.07000000029802322F };

				PDFSeparationColorSpace  pANTONE1385ColorSpace = new PDFSeparationColorSpace();
				pANTONE1385ColorSpace.Colorant = "PANTONE 1385 C";
				pANTONE1385ColorSpace.TintTransform = pANTONE1385Function;

				return new PDFPantoneColor(pANTONE1385ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE1395
		{
			get 
			{ 
				PDFExponentialFunction pANTONE1395Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.41, 1.0, 0.37. Each C1 is a new array, so even where
				// values repeat across colors, no two functions share one array instance.
				pANTONE1395Function.C1 = new double[] { 0.0F, 0.4099999964237213F, 1.0F, 0.3700000047683716F };

				PDFSeparationColorSpace  pANTONE1395ColorSpace = new PDFSeparationColorSpace();
				pANTONE1395ColorSpace.Colorant = "PANTONE 1395 C";
				pANTONE1395ColorSpace.TintTransform = pANTONE1395Function;

				return new PDFPantoneColor(pANTONE1395ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE1405
		{
			get 
			{ 
				PDFExponentialFunction pANTONE1405Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.36, 1.0, 0.63. That is the largest fourth value among
				// the 1345 to 1405 entries declared above, which rise 0, 0, 0, 0, 0.07, 0.37,
				// 0.63.
				pANTONE1405Function.C1 = new double[] { 0.0F, 0.36000001430511475F, 1.0F, 0.6299999952316284F };

				PDFSeparationColorSpace  pANTONE1405ColorSpace = new PDFSeparationColorSpace();
				pANTONE1405ColorSpace.Colorant = "PANTONE 1405 C";
				pANTONE1405ColorSpace.TintTransform = pANTONE1405Function;

				return new PDFPantoneColor(pANTONE1405ColorSpace);
			}
		}

		/// <summary>
		/// The three-digit run resumes here, from 141 through 154, after the four-digit block.
		/// </summary>
		public static PDFPantoneColor PANTONE141
		{
			get 
			{ 
				PDFExponentialFunction pANTONE141Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.19, 0.51, 0. 0.1899999976158142 is another case of
				// float rounding landing just below its decimal.
				pANTONE141Function.C1 = new double[] { 0.0F, 0.1899999976158142F, 0.5099999904632568F, 0.0F };

				PDFSeparationColorSpace  pANTONE141ColorSpace = new PDFSeparationColorSpace();
				pANTONE141ColorSpace.Colorant = "PANTONE 141 C";
				pANTONE141ColorSpace.TintTransform = pANTONE141Function;

				return new PDFPantoneColor(pANTONE141ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE142
		{
			get 
			{ 
				PDFExponentialFunction pANTONE142Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.28, 0.76, 0. The third value is the same widened
				// float as PANTONE136's.
				pANTONE142Function.C1 = new double[] { 0.0F, 0.2800000011920929F, 0.7599999904632568F, 0.0F };

				PDFSeparationColorSpace  pANTONE142ColorSpace = new PDFSeparationColorSpace();
				pANTONE142ColorSpace.Colorant = "PANTONE 142 C";
				pANTONE142ColorSpace.TintTransform = pANTONE142Function;

				return new PDFPantoneColor(pANTONE142ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE143
		{
			get 
			{ 
				PDFExponentialFunction pANTONE143Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.35, 0.85, 0. 0.3499999940395355 is the float nearest
				// 0.35, which PANTONE137 and PANTONE150 also use.
				pANTONE143Function.C1 = new double[] { 0.0F, 0.3499999940395355F, 0.8500000238418579F, 0.0F };

				PDFSeparationColorSpace  pANTONE143ColorSpace = new PDFSeparationColorSpace();
				pANTONE143ColorSpace.Colorant = "PANTONE 143 C";
				pANTONE143ColorSpace.TintTransform = pANTONE143Function;

				return new PDFPantoneColor(pANTONE143ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE144
		{
			get 
			{ 
				PDFExponentialFunction pANTONE144Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.48, 1.0, 0. The third value is 1.0 while the fourth
				// is still zero.
				pANTONE144Function.C1 = new double[] { 0.0F, 0.47999998927116394F, 1.0F, 0.0F };

				PDFSeparationColorSpace  pANTONE144ColorSpace = new PDFSeparationColorSpace();
				pANTONE144ColorSpace.Colorant = "PANTONE 144 C";
				pANTONE144ColorSpace.TintTransform = pANTONE144Function;

				return new PDFPantoneColor(pANTONE144ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE145
		{
			get 
			{ 
				PDFExponentialFunction pANTONE145Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.47, 1.0, 0.08. 0.07999999821186066 is the float
				// nearest 0.08, which falls just below it.
				pANTONE145Function.C1 = new double[] { 0.0F, 0.4699999988079071F, 1.0F, 0.07999999821186066F };

				PDFSeparationColorSpace  pANTONE145ColorSpace = new PDFSeparationColorSpace();
				pANTONE145ColorSpace.Colorant = "PANTONE 145 C";
				pANTONE145ColorSpace.TintTransform = pANTONE145Function;

				return new PDFPantoneColor(pANTONE145ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE146
		{
			get 
			{ 
				PDFExponentialFunction pANTONE146Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.43, 1.0, 0.33. 0.33000001311302185 is the float
				// nearest 0.33, which PANTONE1495 also uses.
				pANTONE146Function.C1 = new double[] { 0.0F, 0.4300000071525574F, 1.0F, 0.33000001311302185F };

				PDFSeparationColorSpace  pANTONE146ColorSpace = new PDFSeparationColorSpace();
				pANTONE146ColorSpace.Colorant = "PANTONE 146 C";
				pANTONE146ColorSpace.TintTransform = pANTONE146Function;

				return new PDFPantoneColor(pANTONE146ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE147
		{
			get 
			{ 
				PDFExponentialFunction pANTONE147Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.28, 1.0, 0.56. 0.2800000011920929 is the same widened
				// float as PANTONE142's second value.
				pANTONE147Function.C1 = new double[] { 0.0F, 0.2800000011920929F, 1.0F, 0.5600000023841858F };

				PDFSeparationColorSpace  pANTONE147ColorSpace = new PDFSeparationColorSpace();
				pANTONE147ColorSpace.Colorant = "PANTONE 147 C";
				pANTONE147ColorSpace.TintTransform = pANTONE147Function;

				return new PDFPantoneColor(pANTONE147ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE148
		{
			get 
			{ 
				PDFExponentialFunction pANTONE148Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.16, 0.37, 0. Every C1 array in this region has 0.0 as
				// its first element.
				pANTONE148Function.C1 = new double[] { 0.0F, 0.1599999964237213F, 0.3700000047683716F, 0.0F };

				PDFSeparationColorSpace  pANTONE148ColorSpace = new PDFSeparationColorSpace();
				pANTONE148ColorSpace.Colorant = "PANTONE 148 C";
				pANTONE148ColorSpace.TintTransform = pANTONE148Function;

				return new PDFPantoneColor(pANTONE148ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE149
		{
			get 
			{ 
				PDFExponentialFunction pANTONE149Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.23, 0.47, 0. 0.4699999988079071 matches PANTONE1345's
				// third value.
				pANTONE149Function.C1 = new double[] { 0.0F, 0.23000000417232513F, 0.4699999988079071F, 0.0F };

				PDFSeparationColorSpace  pANTONE149ColorSpace = new PDFSeparationColorSpace();
				pANTONE149ColorSpace.Colorant = "PANTONE 149 C";
				pANTONE149ColorSpace.TintTransform = pANTONE149Function;

				return new PDFPantoneColor(pANTONE149ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE150
		{
			get 
			{ 
				PDFExponentialFunction pANTONE150Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.35, 0.70, 0. 0.699999988079071 is the float nearest
				// 0.7, written in its shortest round-trip double form.
				pANTONE150Function.C1 = new double[] { 0.0F, 0.3499999940395355F, 0.699999988079071F, 0.0F };

				PDFSeparationColorSpace  pANTONE150ColorSpace = new PDFSeparationColorSpace();
				pANTONE150ColorSpace.Colorant = "PANTONE 150 C";
				pANTONE150ColorSpace.TintTransform = pANTONE150Function;

				return new PDFPantoneColor(pANTONE150ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE151
		{
			get 
			{ 
				PDFExponentialFunction pANTONE151Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.48, 0.95, 0. This is one of the few arrays whose
				// third value is close to 1.0 but not at it.
				pANTONE151Function.C1 = new double[] { 0.0F, 0.47999998927116394F, 0.949999988079071F, 0.0F };

				PDFSeparationColorSpace  pANTONE151ColorSpace = new PDFSeparationColorSpace();
				pANTONE151ColorSpace.Colorant = "PANTONE 151 C";
				pANTONE151ColorSpace.TintTransform = pANTONE151Function;

				return new PDFPantoneColor(pANTONE151ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE152
		{
			get 
			{ 
				PDFExponentialFunction pANTONE152Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.51, 1.0, 0.01. The fourth value is the same widened
				// float as PANTONE138's.
				pANTONE152Function.C1 = new double[] { 0.0F, 0.5099999904632568F, 1.0F, 0.009999999776482582F };

				PDFSeparationColorSpace  pANTONE152ColorSpace = new PDFSeparationColorSpace();
				pANTONE152ColorSpace.Colorant = "PANTONE 152 C";
				pANTONE152ColorSpace.TintTransform = pANTONE152Function;

				return new PDFPantoneColor(pANTONE152ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE153
		{
			get 
			{ 
				PDFExponentialFunction pANTONE153Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.46, 1.0, 0.18. 0.18000000715255737 is the float
				// nearest 0.18, which falls just above it.
				pANTONE153Function.C1 = new double[] { 0.0F, 0.46000000834465027F, 1.0F, 0.18000000715255737F };

				PDFSeparationColorSpace  pANTONE153ColorSpace = new PDFSeparationColorSpace();
				pANTONE153ColorSpace.Colorant = "PANTONE 153 C";
				pANTONE153ColorSpace.TintTransform = pANTONE153Function;

				return new PDFPantoneColor(pANTONE153ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE154
		{
			get 
			{ 
				PDFExponentialFunction pANTONE154Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.46, 1.0, 0.34. The first three values match
				// PANTONE153, so only the fourth differs.
				pANTONE154Function.C1 = new double[] { 0.0F, 0.46000000834465027F, 1.0F, 0.3400000035762787F };

				PDFSeparationColorSpace  pANTONE154ColorSpace = new PDFSeparationColorSpace();
				pANTONE154ColorSpace.Colorant = "PANTONE 154 C";
				pANTONE154ColorSpace.TintTransform = pANTONE154Function;

				return new PDFPantoneColor(pANTONE154ColorSpace);
			}
		}

		/// <summary>
		/// A second four-digit block, from 1485 through 1545, is declared here. It skips 1515, so
		/// no property by that number exists in this region.
		/// </summary>
		public static PDFPantoneColor PANTONE1485
		{
			get 
			{ 
				PDFExponentialFunction pANTONE1485Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.27, 0.54, 0. 0.5400000214576721F carries an F suffix,
				// unlike the same digits in PANTONE140, yet both store the same double.
				pANTONE1485Function.C1 = new double[] { 0.0F, 0.27000001072883606F, 0.5400000214576721F, 0.0F };

				PDFSeparationColorSpace  pANTONE1485ColorSpace = new PDFSeparationColorSpace();
				pANTONE1485ColorSpace.Colorant = "PANTONE 1485 C";
				pANTONE1485ColorSpace.TintTransform = pANTONE1485Function;

				return new PDFPantoneColor(pANTONE1485ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE1495
		{
			get 
			{
				PDFExponentialFunction pANTONE1495Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.33, 0.67, 0. 0.6700000166893005 is the float nearest
				// 0.67, which PANTONE1675 also uses.
				pANTONE1495Function.C1 = new double[] { 0.0F, 0.33000001311302185F, 0.6700000166893005F, 0.0F };

				PDFSeparationColorSpace  pANTONE1495ColorSpace = new PDFSeparationColorSpace();
				pANTONE1495ColorSpace.Colorant = "PANTONE 1495 C";
				pANTONE1495ColorSpace.TintTransform = pANTONE1495Function;

				return new PDFPantoneColor(pANTONE1495ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE1505
		{
			get 
			{ 
				PDFExponentialFunction pANTONE1505Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.42, 0.77, 0. The second value matches PANTONE138's
				// 0.41999998688697815.
				pANTONE1505Function.C1 = new double[] { 0.0F, 0.41999998688697815F, 0.7699999809265137F, 0.0F };

				PDFSeparationColorSpace  pANTONE1505ColorSpace = new PDFSeparationColorSpace();
				pANTONE1505ColorSpace.Colorant = "PANTONE 1505 C";
				pANTONE1505ColorSpace.TintTransform = pANTONE1505Function;

				return new PDFPantoneColor(pANTONE1505ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE1525
		{
			get 
			{ 
				PDFExponentialFunction pANTONE1525Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.58, 1.0, 0.10. 0.10000000149011612 is the float
				// nearest 0.1, which binary floating point cannot hold exactly.
				pANTONE1525Function.C1 = new double[] { 0.0F, 0.5799999833106995F, 1.0F, 0.10000000149011612F };

				PDFSeparationColorSpace  pANTONE1525ColorSpace = new PDFSeparationColorSpace();
				pANTONE1525ColorSpace.Colorant = "PANTONE 1525 C";
				pANTONE1525ColorSpace.TintTransform = pANTONE1525Function;

				return new PDFPantoneColor(pANTONE1525ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE1535
		{
			get 
			{ 
				PDFExponentialFunction pANTONE1535Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.53, 1.0, 0.38. 0.5299999713897705 falls just below
				// 0.53 after float rounding.
				pANTONE1535Function.C1 = new double[] { 0.0F, 0.5299999713897705F, 1.0F, 0.3799999952316284F };

				PDFSeparationColorSpace  pANTONE1535ColorSpace = new PDFSeparationColorSpace();
				pANTONE1535ColorSpace.Colorant = "PANTONE 1535 C";
				pANTONE1535ColorSpace.TintTransform = pANTONE1535Function;

				return new PDFPantoneColor(pANTONE1535ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE1545
		{
			get 
			{ 
				PDFExponentialFunction pANTONE1545Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.53, 1.0, 0.72. This differs from PANTONE1535 only in
				// the fourth value.
				pANTONE1545Function.C1 = new double[] { 0.0F, 0.5299999713897705F, 1.0F, 0.7200000286102295F };

				PDFSeparationColorSpace  pANTONE1545ColorSpace = new PDFSeparationColorSpace();
				pANTONE1545ColorSpace.Colorant = "PANTONE 1545 C";
				pANTONE1545ColorSpace.TintTransform = pANTONE1545Function;

				return new PDFPantoneColor(pANTONE1545ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE155
		{
			get 
			{ 
				PDFExponentialFunction pANTONE155Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.12, 0.28, 0. 0.12 is the smallest second value of any
				// array in this region.
				pANTONE155Function.C1 = new double[] { 0.0F, 0.11999999731779099F, 0.2800000011920929F, 0.0F };

				PDFSeparationColorSpace  pANTONE155ColorSpace = new PDFSeparationColorSpace();
				pANTONE155ColorSpace.Colorant = "PANTONE 155 C";
				pANTONE155ColorSpace.TintTransform = pANTONE155Function;

				return new PDFPantoneColor(pANTONE155ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE156
		{
			get 
			{ 
				PDFExponentialFunction pANTONE156Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.22, 0.42, 0. Both inner values fall just below their
				// decimals after float rounding.
				pANTONE156Function.C1 = new double[] { 0.0F, 0.2199999988079071F, 0.41999998688697815F, 0.0F };

				PDFSeparationColorSpace  pANTONE156ColorSpace = new PDFSeparationColorSpace();
				pANTONE156ColorSpace.Colorant = "PANTONE 156 C";
				pANTONE156ColorSpace.TintTransform = pANTONE156Function;

				return new PDFPantoneColor(pANTONE156ColorSpace);
			}
		}
    
		public static PDFPantoneColor PANTONE157
		{
			get 
			{ 
				PDFExponentialFunction pANTONE157Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.43, 0.70, 0. The third value is the same widened
				// float as PANTONE150's.
				pANTONE157Function.C1 = new double[] { 0.0F, 0.4300000071525574F, 0.699999988079071F, 0.0F };

				PDFSeparationColorSpace  pANTONE157ColorSpace = new PDFSeparationColorSpace();
				pANTONE157ColorSpace.Colorant = "PANTONE 157 C";
				pANTONE157ColorSpace.TintTransform = pANTONE157Function;

				return new PDFPantoneColor(pANTONE157ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE158
		{
			get 
			{ 
				PDFExponentialFunction pANTONE158Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.61, 0.97, 0. The third value is close to 1.0 but not
				// at it, and the fourth stays at zero.
				pANTONE158Function.C1 = new double[] { 0.0F, 0.6100000143051147F, 0.9700000286102295F, 0.0F };

				PDFSeparationColorSpace  pANTONE158ColorSpace = new PDFSeparationColorSpace();
				pANTONE158ColorSpace.Colorant = "PANTONE 158 C";
				pANTONE158ColorSpace.TintTransform = pANTONE158Function;

				return new PDFPantoneColor(pANTONE158ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE159
		{
			get 
			{ 
				PDFExponentialFunction pANTONE159Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.66, 1.0, 0.07. The fourth value matches PANTONE1385's
				// 0.07000000029802322.
				pANTONE159Function.C1 = new double[] { 0.0F, 0.6600000262260437F, 1.0F, 0.07000000029802322F };

				PDFSeparationColorSpace  pANTONE159ColorSpace = new PDFSeparationColorSpace();
				pANTONE159ColorSpace.Colorant = "PANTONE 159 C";
				pANTONE159ColorSpace.TintTransform = pANTONE159Function;

				return new PDFPantoneColor(pANTONE159ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE160
		{
			get 
			{ 
				PDFExponentialFunction pANTONE160Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.62, 1.0, 0.32. 0.3199999928474426 falls just below
				// 0.32.
				pANTONE160Function.C1 = new double[] { 0.0F, 0.6200000047683716F, 1.0F, 0.3199999928474426F };

				PDFSeparationColorSpace  pANTONE160ColorSpace = new PDFSeparationColorSpace();
				pANTONE160ColorSpace.Colorant = "PANTONE 160 C";
				pANTONE160ColorSpace.TintTransform = pANTONE160Function;

				return new PDFPantoneColor(pANTONE160ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE161
		{
			get 
			{ 
				PDFExponentialFunction pANTONE161Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.52, 1.0, 0.64. This closes the 155 to 161 run, in
				// which the fourth value rises from zero.
				pANTONE161Function.C1 = new double[] { 0.0F, 0.5199999809265137F, 1.0F, 0.6399999856948853F };

				PDFSeparationColorSpace  pANTONE161ColorSpace = new PDFSeparationColorSpace();
				pANTONE161ColorSpace.Colorant = "PANTONE 161 C";
				pANTONE161ColorSpace.TintTransform = pANTONE161Function;

				return new PDFPantoneColor(pANTONE161ColorSpace);
			}
		}

		/// <summary>
		/// A third four-digit block, from 1555 through 1615, is declared here, again between
		/// three-digit runs.
		/// </summary>
		public static PDFPantoneColor PANTONE1555
		{
			get 
			{ 
				PDFExponentialFunction pANTONE1555Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.22, 0.34, 0. The third value is the same widened
				// float as PANTONE154's fourth.
				pANTONE1555Function.C1 = new double[] { 0.0F, 0.2199999988079071F, 0.3400000035762787F, 0.0F };

				PDFSeparationColorSpace  pANTONE1555ColorSpace = new PDFSeparationColorSpace();
				pANTONE1555ColorSpace.Colorant = "PANTONE 1555 C";
				pANTONE1555ColorSpace.TintTransform = pANTONE1555Function;

				return new PDFPantoneColor(pANTONE1555ColorSpace);
			}
		}
    
		public static PDFPantoneColor PANTONE1565
		{
			get 
			{ 
				PDFExponentialFunction pANTONE1565Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.34, 0.49, 0. 0.49000000953674316 is the float nearest
				// 0.49, which falls just above it.
				pANTONE1565Function.C1 = new double[] { 0.0F, 0.3400000035762787F, 0.49000000953674316F, 0.0F };

				PDFSeparationColorSpace  pANTONE1565ColorSpace = new PDFSeparationColorSpace();
				pANTONE1565ColorSpace.Colorant = "PANTONE 1565 C";
				pANTONE1565ColorSpace.TintTransform = pANTONE1565Function;

				return new PDFPantoneColor(pANTONE1565ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE1575
		{
			get 
			{ 
				PDFExponentialFunction pANTONE1575Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.45, 0.72, 0. 0.44999998807907104 shows 0.45 rounding
				// down in float.
				pANTONE1575Function.C1 = new double[] { 0.0F, 0.44999998807907104F, 0.7200000286102295F, 0.0F };

				PDFSeparationColorSpace  pANTONE1575ColorSpace = new PDFSeparationColorSpace();
				pANTONE1575ColorSpace.Colorant = "PANTONE 1575 C";
				pANTONE1575ColorSpace.TintTransform = pANTONE1575Function;

				return new PDFPantoneColor(pANTONE1575ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE1585
		{
			get 
			{ 
				PDFExponentialFunction pANTONE1585Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.56, 0.90, 0. 0.5600000023841858 also appears in
				// PANTONE1605 and PANTONE1615.
				pANTONE1585Function.C1 = new double[] { 0.0F, 0.5600000023841858F, 0.8999999761581421F, 0.0F };

				PDFSeparationColorSpace  pANTONE1585ColorSpace = new PDFSeparationColorSpace();
				pANTONE1585ColorSpace.Colorant = "PANTONE 1585 C";
				pANTONE1585ColorSpace.TintTransform = pANTONE1585Function;

				return new PDFPantoneColor(pANTONE1585ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE1595
		{
			get 
			{ 
				PDFExponentialFunction pANTONE1595Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.59, 1.0, 0.05. 0.05000000074505806 is the float
				// nearest 0.05.
				pANTONE1595Function.C1 = new double[] { 0.0F, 0.5899999737739563F, 1.0F, 0.05000000074505806F };

				PDFSeparationColorSpace  pANTONE1595ColorSpace = new PDFSeparationColorSpace();
				pANTONE1595ColorSpace.Colorant = "PANTONE 1595 C";
				pANTONE1595ColorSpace.TintTransform = pANTONE1595Function;

				return new PDFPantoneColor(pANTONE1595ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE1605
		{
			get 
			{ 
				PDFExponentialFunction pANTONE1605Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.56, 1.0, 0.30. 0.30000001192092896 is the float
				// nearest 0.3, which falls just above it.
				pANTONE1605Function.C1 = new double[] { 0.0F, 0.5600000023841858F, 1.0F, 0.30000001192092896F };

				PDFSeparationColorSpace  pANTONE1605ColorSpace = new PDFSeparationColorSpace();
				pANTONE1605ColorSpace.Colorant = "PANTONE 1605 C";
				pANTONE1605ColorSpace.TintTransform = pANTONE1605Function;

				return new PDFPantoneColor(pANTONE1605ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE1615
		{
			get 
			{ 
				PDFExponentialFunction pANTONE1615Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.56, 1.0, 0.43. This differs from PANTONE1605 only in
				// the fourth value.
				pANTONE1615Function.C1 = new double[] { 0.0F, 0.5600000023841858F, 1.0F, 0.4300000071525574F };

				PDFSeparationColorSpace  pANTONE1615ColorSpace = new PDFSeparationColorSpace();
				pANTONE1615ColorSpace.Colorant = "PANTONE 1615 C";
				pANTONE1615ColorSpace.TintTransform = pANTONE1615Function;

				return new PDFPantoneColor(pANTONE1615ColorSpace);
			}
		}
    
		public static PDFPantoneColor PANTONE162
		{
			get 
			{ 
				PDFExponentialFunction pANTONE162Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.15, 0.22, 0. 0.15000000596046448 is the float nearest
				// 0.15.
				pANTONE162Function.C1 = new double[] { 0.0F, 0.15000000596046448F, 0.2199999988079071F, 0.0F };

				PDFSeparationColorSpace  pANTONE162ColorSpace = new PDFSeparationColorSpace();
				pANTONE162ColorSpace.Colorant = "PANTONE 162 C";
				pANTONE162ColorSpace.TintTransform = pANTONE162Function;

				return new PDFPantoneColor(pANTONE162ColorSpace);
			}
		}
    
		public static PDFPantoneColor PANTONE163
		{
			get 
			{ 
				PDFExponentialFunction pANTONE163Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.31, 0.44, 0. 0.3100000023841858 also appears in
				// PANTONE1625.
				pANTONE163Function.C1 = new double[] { 0.0F, 0.3100000023841858F, 0.4399999976158142F, 0.0F };

				PDFSeparationColorSpace  pANTONE163ColorSpace = new PDFSeparationColorSpace();
				pANTONE163ColorSpace.Colorant = "PANTONE 163 C";
				pANTONE163ColorSpace.TintTransform = pANTONE163Function;

				return new PDFPantoneColor(pANTONE163ColorSpace);
			}
		}
    
		public static PDFPantoneColor PANTONE164
		{
			get 
			{ 
				PDFExponentialFunction pANTONE164Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.46, 0.73, 0. The second value matches PANTONE153's
				// 0.46000000834465027.
				pANTONE164Function.C1 = new double[] { 0.0F, 0.46000000834465027F, 0.7300000190734863F, 0.0F };

				PDFSeparationColorSpace  pANTONE164ColorSpace = new PDFSeparationColorSpace();
				pANTONE164ColorSpace.Colorant = "PANTONE 164 C";
				pANTONE164ColorSpace.TintTransform = pANTONE164Function;

				return new PDFPantoneColor(pANTONE164ColorSpace);
			}
		}
    
		public static PDFPantoneColor PANTONE165
		{
			get 
			{ 
				PDFExponentialFunction pANTONE165Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.59, 0.96, 0. 0.5899999737739563 is the same widened
				// float as PANTONE1595's second value.
				pANTONE165Function.C1 = new double[] { 0.0F, 0.5899999737739563F, 0.9599999785423279F, 0.0F };

				PDFSeparationColorSpace  pANTONE165ColorSpace = new PDFSeparationColorSpace();
				pANTONE165ColorSpace.Colorant = "PANTONE 165 C";
				pANTONE165ColorSpace.TintTransform = pANTONE165Function;

				return new PDFPantoneColor(pANTONE165ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE166
		{
			get 
			{ 
				PDFExponentialFunction pANTONE166Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.64, 1.0, 0. The third value is 1.0 with a zero
				// fourth, as in PANTONE144.
				pANTONE166Function.C1 = new double[] { 0.0F, 0.6399999856948853F, 1.0F, 0.0F };

				PDFSeparationColorSpace  pANTONE166ColorSpace = new PDFSeparationColorSpace();
				pANTONE166ColorSpace.Colorant = "PANTONE 166 C";
				pANTONE166ColorSpace.TintTransform = pANTONE166Function;

				return new PDFPantoneColor(pANTONE166ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE167
		{
			get 
			{
				PDFExponentialFunction pANTONE167Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.60, 1.0, 0.17. 0.6000000238418579 is the float
				// nearest 0.6, which PANTONE175 also uses.
				pANTONE167Function.C1 = new double[] { 0.0F, 0.6000000238418579F, 1.0F, 0.17000000178813934F };

				PDFSeparationColorSpace  pANTONE167ColorSpace = new PDFSeparationColorSpace();
				pANTONE167ColorSpace.Colorant = "PANTONE 167 C";
				pANTONE167ColorSpace.TintTransform = pANTONE167Function;

				return new PDFPantoneColor(pANTONE167ColorSpace);
			}
		}

		public static PDFPantoneColor PANTONE168
		{
			get 
			{ 
				PDFExponentialFunction pANTONE168Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.57, 1.0, 0.59. 0.5699999928474426 falls just below
				// 0.57.
				pANTONE168Function.C1 = new double[] { 0.0F, 0.5699999928474426F, 1.0F, 0.5899999737739563F };

				PDFSeparationColorSpace  pANTONE168ColorSpace = new PDFSeparationColorSpace();
				pANTONE168ColorSpace.Colorant = "PANTONE 168 C";
				pANTONE168ColorSpace.TintTransform = pANTONE168Function;

				return new PDFPantoneColor(pANTONE168ColorSpace);
			}
		}
    
		/// <summary>
		/// The last four-digit block, from 1625 through 1685, is declared here before the final
		/// three-digit run.
		/// </summary>
		public static PDFPantoneColor PANTONE1625
		{
			get 
			{ 
				PDFExponentialFunction pANTONE1625Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.31, 0.37, 0. The third value matches PANTONE139's
				// second.
				pANTONE1625Function.C1 = new double[] { 0.0F, 0.3100000023841858F, 0.3700000047683716F, 0.0F };

				PDFSeparationColorSpace  pANTONE1625ColorSpace = new PDFSeparationColorSpace();
				pANTONE1625ColorSpace.Colorant = "PANTONE 1625 C";
				pANTONE1625ColorSpace.TintTransform = pANTONE1625Function;

				return new PDFPantoneColor(pANTONE1625ColorSpace);
			}
		}
    
		public static PDFPantoneColor PANTONE1635
		{
			get 
			{ 
				PDFExponentialFunction pANTONE1635Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.39, 0.48, 0. 0.38999998569488525 falls just below
				// 0.39.
				pANTONE1635Function.C1 = new double[] { 0.0F, 0.38999998569488525F, 0.47999998927116394F, 0.0F };

				PDFSeparationColorSpace  pANTONE1635ColorSpace = new PDFSeparationColorSpace();
				pANTONE1635ColorSpace.Colorant = "PANTONE 1635 C";
				pANTONE1635ColorSpace.TintTransform = pANTONE1635Function;

				return new PDFPantoneColor(pANTONE1635ColorSpace);
			}
		}
    
		public static PDFPantoneColor PANTONE1645
		{
			get 
			{ 
				PDFExponentialFunction pANTONE1645Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.49, 0.66, 0. The third value is the same widened
				// float as PANTONE159's second.
				pANTONE1645Function.C1 = new double[] { 0.0F, 0.49000000953674316F, 0.6600000262260437F, 0.0F };

				PDFSeparationColorSpace  pANTONE1645ColorSpace = new PDFSeparationColorSpace();
				pANTONE1645ColorSpace.Colorant = "PANTONE 1645 C";
				pANTONE1645ColorSpace.TintTransform = pANTONE1645Function;

				return new PDFPantoneColor(pANTONE1645ColorSpace);
			}
		}
    
		public static PDFPantoneColor PANTONE1655
		{
			get 
			{ 
				PDFExponentialFunction pANTONE1655Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.63, 0.91, 0. 0.9100000262260437 is the float nearest
				// 0.91.
				pANTONE1655Function.C1 = new double[] { 0.0F, 0.6299999952316284F, 0.9100000262260437F, 0.0F };

				PDFSeparationColorSpace  pANTONE1655ColorSpace = new PDFSeparationColorSpace();
				pANTONE1655ColorSpace.Colorant = "PANTONE 1655 C";
				pANTONE1655ColorSpace.TintTransform = pANTONE1655Function;

				return new PDFPantoneColor(pANTONE1655ColorSpace);
			}
		}
    
		public static PDFPantoneColor PANTONE1665
		{
			get 
			{ 
				PDFExponentialFunction pANTONE1665Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.68, 1.0, 0. 0.6800000071525574 also appears in
				// PANTONE1685 and PANTONE171.
				pANTONE1665Function.C1 = new double[] { 0.0F, 0.6800000071525574F, 1.0F, 0.0F };

				PDFSeparationColorSpace  pANTONE1665ColorSpace = new PDFSeparationColorSpace();
				pANTONE1665ColorSpace.Colorant = "PANTONE 1665 C";
				pANTONE1665ColorSpace.TintTransform = pANTONE1665Function;

				return new PDFPantoneColor(pANTONE1665ColorSpace);
			}
		}
    
		public static PDFPantoneColor PANTONE1675
		{
			get 
			{ 
				PDFExponentialFunction pANTONE1675Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.67, 1.0, 0.28. The fourth value matches PANTONE142's
				// second.
				pANTONE1675Function.C1 = new double[] { 0.0F, 0.6700000166893005F, 1.0F, 0.2800000011920929F };

				PDFSeparationColorSpace  pANTONE1675ColorSpace = new PDFSeparationColorSpace();
				pANTONE1675ColorSpace.Colorant = "PANTONE 1675 C";
				pANTONE1675ColorSpace.TintTransform = pANTONE1675Function;

				return new PDFPantoneColor(pANTONE1675ColorSpace);
			}
		}
    
		public static PDFPantoneColor PANTONE1685
		{
			get 
			{ 
				PDFExponentialFunction pANTONE1685Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.68, 1.0, 0.44. The first three values match
				// PANTONE1665, so only the fourth differs.
				pANTONE1685Function.C1 = new double[] { 0.0F, 0.6800000071525574F, 1.0F, 0.4399999976158142F };

				PDFSeparationColorSpace  pANTONE1685ColorSpace = new PDFSeparationColorSpace();
				pANTONE1685ColorSpace.Colorant = "PANTONE 1685 C";
				pANTONE1685ColorSpace.TintTransform = pANTONE1685Function;

				return new PDFPantoneColor(pANTONE1685ColorSpace);
			}
		}
    
		public static PDFPantoneColor PANTONE169
		{
			get 
			{ 
				PDFExponentialFunction pANTONE169Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.20, 0.20, 0. This is the only array in this region
				// whose second and third values are equal.
				pANTONE169Function.C1 = new double[] { 0.0F, 0.20000000298023224F, 0.20000000298023224F, 0.0F };

				PDFSeparationColorSpace  pANTONE169ColorSpace = new PDFSeparationColorSpace();
				pANTONE169ColorSpace.Colorant = "PANTONE 169 C";
				pANTONE169ColorSpace.TintTransform = pANTONE169Function;

				return new PDFPantoneColor(pANTONE169ColorSpace);
			}
		}
    
		public static PDFPantoneColor PANTONE170
		{
			get 
			{ 
				PDFExponentialFunction pANTONE170Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.40, 0.44, 0. The second value is the same widened
				// float as PANTONE1375's.
				pANTONE170Function.C1 = new double[] { 0.0F, 0.4000000059604645F, 0.4399999976158142F, 0.0F };

				PDFSeparationColorSpace  pANTONE170ColorSpace = new PDFSeparationColorSpace();
				pANTONE170ColorSpace.Colorant = "PANTONE 170 C";
				pANTONE170ColorSpace.TintTransform = pANTONE170Function;

				return new PDFPantoneColor(pANTONE170ColorSpace);
			}
		}
    
		public static PDFPantoneColor PANTONE171
		{
			get 
			{ 
				PDFExponentialFunction pANTONE171Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.53, 0.68, 0. The second value matches PANTONE1535's
				// 0.5299999713897705.
				pANTONE171Function.C1 = new double[] { 0.0F, 0.5299999713897705F, 0.6800000071525574F, 0.0F };

				PDFSeparationColorSpace  pANTONE171ColorSpace = new PDFSeparationColorSpace();
				pANTONE171ColorSpace.Colorant = "PANTONE 171 C";
				pANTONE171ColorSpace.TintTransform = pANTONE171Function;

				return new PDFPantoneColor(pANTONE171ColorSpace);
			}
		}
    
		public static PDFPantoneColor PANTONE172
		{
			get 
			{ 
				PDFExponentialFunction pANTONE172Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.66, 0.88, 0. 0.8799999952316284 falls just below
				// 0.88.
				pANTONE172Function.C1 = new double[] { 0.0F, 0.6600000262260437F, 0.8799999952316284F, 0.0F };

				PDFSeparationColorSpace  pANTONE172ColorSpace = new PDFSeparationColorSpace();
				pANTONE172ColorSpace.Colorant = "PANTONE 172 C";
				pANTONE172ColorSpace.TintTransform = pANTONE172Function;

				return new PDFPantoneColor(pANTONE172ColorSpace);
			}
		}
    
		public static PDFPantoneColor PANTONE173
		{
			get 
			{ 
				PDFExponentialFunction pANTONE173Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.69, 1.0, 0.04. 0.03999999910593033 is the float
				// nearest 0.04.
				pANTONE173Function.C1 = new double[] { 0.0F, 0.6899999976158142F, 1.0F, 0.03999999910593033F };

				PDFSeparationColorSpace  pANTONE173ColorSpace = new PDFSeparationColorSpace();
				pANTONE173ColorSpace.Colorant = "PANTONE 173 C";
				pANTONE173ColorSpace.TintTransform = pANTONE173Function;

				return new PDFPantoneColor(pANTONE173ColorSpace);
			}
		}
    
		public static PDFPantoneColor PANTONE174
		{
			get 
			{ 
				PDFExponentialFunction pANTONE174Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.70, 1.0, 0.36. The second value is the same widened
				// float as PANTONE150's third.
				pANTONE174Function.C1 = new double[] { 0.0F, 0.699999988079071F, 1.0F, 0.36000001430511475F };

				PDFSeparationColorSpace  pANTONE174ColorSpace = new PDFSeparationColorSpace();
				pANTONE174ColorSpace.Colorant = "PANTONE 174 C";
				pANTONE174ColorSpace.TintTransform = pANTONE174Function;

				return new PDFPantoneColor(pANTONE174ColorSpace);
			}
		}
    
		public static PDFPantoneColor PANTONE175
		{
			get 
			{ 
				PDFExponentialFunction pANTONE175Function = new PDFExponentialFunction(true);

				// Full tint gives about 0, 0.65, 1.0, 0.60. This is the last entry in the region
				// and, like the others, is built new on each read.
				pANTONE175Function.C1 = new double[] { 0.0F, 0.6499999761581421F, 1.0F, 0.6000000238418579F };

				PDFSeparationColorSpace  pANTONE175ColorSpace = new PDFSeparationColorSpace();
				pANTONE175ColorSpace.Colorant = "PANTONE 175 C";
				pANTONE175ColorSpace.TintTransform = pANTONE175Function;

				return new PDFPantoneColor(pANTONE175ColorSpace);
			}
		}


        #endregion Pantone Colors

    }
    
}
