/*
 * Supplies ready-made spot colours for one numbered block of PANTONE shades. Each static property
 * getter builds a new exponential tint-transform function and fills its C1 array with four fixed
 * output values. It then wraps that function and a colorant name in a PDFSeparationColorSpace and
 * hands the space to the PDFPantoneColor constructor. Nothing is cached or shared between
 * properties, so every read allocates a new function, colour space and colour, and no call order
 * is needed. The colorant string names the separation ink, and the tint transform gives the
 * alternate-space values a PDF consumer uses when it cannot render that ink.
 */
namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Predefined Pantone Color.
	/// </summary>
	public partial class PDFPantoneColor: PDFSeparationColor
	{
		#region PANTONE Pallete
		
		/// <summary>
		/// Returns PANTONE 223 C, whose full-tint outputs are 0, 0.46, 0 and 0, so only the second
		/// of the four components carries colour.
		/// </summary>
		public static PDFPantoneColor PANTONE223
		{
			// Builds the whole object graph on every access instead of holding a static instance.
			// A caller that changes the returned colour or its function therefore cannot alter
			// what later reads of this property return, and two reads give two distinct objects.
			get
			{
				// Every property in this list passes true here, so the returned colours differ
				// only in their C1 arrays and colorant names.
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				// C1 holds four values, one per output component. Under the PDF Type 2 function
				// f(t) = C0 + t^N × (C1 − C0), C1 is the output at tint 1.0. If C0 were all zeros
				// and N were 1, a tint of 0.5 would map this array to {0, 0.23, 0, 0}.
				pdfFunction.C1 = new double[]{0d,0.46000000834465027d,0d,0d};
				// Colorant is the separation name a PDF consumer matches against its inks, so its
				// spelling matters exactly. In every entry the number in the string matches the
				// property name and ends in " C". The property name and this string are set
				// separately, so renaming one does not change the other.
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 223 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 224 C uses the same construction as 223 but with a larger second component of
		/// 0.63 and a small first component of 0.01 at full tint.
		/// </summary>
		public static PDFPantoneColor PANTONE224
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.009999999776482582d, 0.6299999952316284d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 224 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 225 C reaches 0.01 and 0.83 in its first two components at full tint, with the
		/// last two at zero.
		/// </summary>
		public static PDFPantoneColor PANTONE225
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.009999999776482582d, 0.8299999833106995d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 225 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 226 C continues the rise of the second component from 0.46 in 223, through 0.63
		/// and 0.83, to 0.99 here, still just short of 1.
		/// </summary>
		public static PDFPantoneColor PANTONE226
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0d, 0.9900000095367432d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 226 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 227 C has a second component that saturates at 1 and a fourth of 0.19. It is
		/// also the first entry with a nonzero third component, 0.07.
		/// </summary>
		public static PDFPantoneColor PANTONE227
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				// In this list only 227, 228 and 229 have a nonzero third value; every other C1
				// array keeps its third slot at 0.
				pdfFunction.C1 = new double[] { 0d, 1d, 0.07000000029802322d, 0.1899999976158142d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 227 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 228 C has a third component of 0.04 and a fourth of 0.41. The fourth value
		/// climbs across 227 to 229 from 0.19 to 0.41 to 0.6.
		/// </summary>
		public static PDFPantoneColor PANTONE228
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0d, 1d, 0.03999999910593033d, 0.4099999964237213d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 228 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 229 C ends that run with a third value of 0.15 and a fourth of 0.6, the largest
		/// fourth value until 262.
		/// </summary>
		public static PDFPantoneColor PANTONE229
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0d, 1d, 0.15000000596046448d, 0.6000000238418579d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 229 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 230 C starts a lighter run in which only the second output is nonzero, at 0.34.
		/// </summary>
		public static PDFPantoneColor PANTONE230
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0d, 0.3400000035762787d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 230 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 231 C adds 0.01 in the first component to a second of 0.52.
		/// </summary>
		public static PDFPantoneColor PANTONE231
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.009999999776482582d, 0.5199999809265137d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 231 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 232 C has full-tint outputs of 0.03 and 0.67 in the first two slots.
		/// </summary>
		public static PDFPantoneColor PANTONE232
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.029999999329447746d, 0.6700000166893005d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 232 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 233 C has a first component of 0.11 and a second that saturates at 1.
		/// </summary>
		public static PDFPantoneColor PANTONE233
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.10999999940395355d, 1d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 233 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 234 C keeps the second component at 1 and adds a fourth of 0.26, with a first of
		/// 0.06.
		/// </summary>
		public static PDFPantoneColor PANTONE234
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.05999999865889549d, 1d, 0d, 0.25999999046325684d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 234 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 235 C raises the fourth component to 0.4, with a first of 0.05 and a saturated
		/// second.
		/// </summary>
		public static PDFPantoneColor PANTONE235
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.05000000074505806d, 1d, 0d, 0.4000000059604645d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 235 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 236 C begins the next light run with outputs of 0.01 and 0.3.
		/// </summary>
		public static PDFPantoneColor PANTONE236
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.009999999776482582d, 0.30000001192092896d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 236 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 237 C has full-tint outputs of 0.03 and 0.49 in the first two components.
		/// </summary>
		public static PDFPantoneColor PANTONE237
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.029999999329447746d, 0.49000000953674316d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 237 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 238 C pairs a first component of 0.06 with a second of 0.63.
		/// </summary>
		public static PDFPantoneColor PANTONE238
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.05999999865889549d, 0.6299999952316284d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 238 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 239 C has full-tint outputs of 0.11 and 0.79.
		/// </summary>
		public static PDFPantoneColor PANTONE239
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.10999999940395355d, 0.7900000214576721d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 239 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 240 C has a first component of 0.18 and a second of 0.94.
		/// </summary>
		public static PDFPantoneColor PANTONE240
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.18000000715255737d, 0.9399999976158142d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 240 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 241 C saturates the second component and sets a small fourth of 0.02 beside a
		/// first of 0.27.
		/// </summary>
		public static PDFPantoneColor PANTONE241
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.27000001072883606d, 1d, 0d, 0.019999999552965164d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 241 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 242 C has a fourth component of 0.49, with a first of 0.1 and a saturated
		/// second.
		/// </summary>
		public static PDFPantoneColor PANTONE242
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.10000000149011612d, 1d, 0d, 0.49000000953674316d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 242 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// Four-digit entries such as 2365 sit between 242 and 243 rather than in numeric order.
		/// Each property is independent, so its place in the file has no effect on what it returns.
		/// </summary>
		public static PDFPantoneColor PANTONE2365
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				// PANTONE 2365 C has outputs of 0.02 and 0.27 at full tint, the lightest of the
				// 2365 to 2425 run.
				pdfFunction.C1 = new double[] { 0.019999999552965164d, 0.27000001072883606d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 2365 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 2375 C has a first component of 0.1 and a second of 0.57.
		/// </summary>
		public static PDFPantoneColor PANTONE2375
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.10000000149011612d, 0.5699999928474426d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 2375 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 2385 C has full-tint outputs of 0.19 and 0.79.
		/// </summary>
		public static PDFPantoneColor PANTONE2385
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.1899999976158142d, 0.7900000214576721d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 2385 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 2395 C has a first component of 0.27 and a second of 0.95.
		/// </summary>
		public static PDFPantoneColor PANTONE2395
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.27000001072883606d, 0.949999988079071d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 2395 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 2405 C has a first component of 0.34 and a second that saturates at 1.
		/// </summary>
		public static PDFPantoneColor PANTONE2405
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.3400000035762787d, 1d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 2405 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 2415 C adds a fourth component of 0.08 to a first of 0.33 and a saturated
		/// second.
		/// </summary>
		public static PDFPantoneColor PANTONE2415
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.33000001311302185d, 1d, 0d, 0.07999999821186066d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 2415 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 2425 C ends that run with a first of 0.37 and a fourth of 0.26.
		/// </summary>
		public static PDFPantoneColor PANTONE2425
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.3700000047683716d, 1d, 0d, 0.25999999046325684d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 2425 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 243 C resumes the three-digit numbers with light outputs of 0.05 and 0.29.
		/// </summary>
		public static PDFPantoneColor PANTONE243
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.05000000074505806d, 0.28999999165534973d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 243 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 244 C has full-tint outputs of 0.09 and 0.38.
		/// </summary>
		public static PDFPantoneColor PANTONE244
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.09000000357627869d, 0.3799999952316284d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 244 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 245 C has a first component of 0.14 and a second of 0.53.
		/// </summary>
		public static PDFPantoneColor PANTONE245
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.14000000059604645d, 0.5299999713897705d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 245 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 246 C has full-tint outputs of 0.29 and 0.9.
		/// </summary>
		public static PDFPantoneColor PANTONE246
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.28999999165534973d, 0.8999999761581421d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 246 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 247 C has a first component of 0.36 and a saturated second.
		/// </summary>
		public static PDFPantoneColor PANTONE247
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.36000001430511475d, 1d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 247 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 248 C has a first component of 0.4, a saturated second and a fourth of 0.02.
		/// </summary>
		public static PDFPantoneColor PANTONE248
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.4000000059604645d, 1d, 0d, 0.019999999552965164d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 248 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 249 C keeps the first component of 248 at 0.4 and raises the fourth to 0.28.
		/// </summary>
		public static PDFPantoneColor PANTONE249
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.4000000059604645d, 1d, 0d, 0.2800000011920929d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 249 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 250 C has outputs of 0.05 and 0.18, the smallest second component in this list.
		/// </summary>
		public static PDFPantoneColor PANTONE250
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.05000000074505806d, 0.18000000715255737d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 250 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 251 C has full-tint outputs of 0.13 and 0.39.
		/// </summary>
		public static PDFPantoneColor PANTONE251
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.12999999523162842d, 0.38999998569488525d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 251 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 252 C has a first component of 0.24 and a second of 0.56.
		/// </summary>
		public static PDFPantoneColor PANTONE252
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.23999999463558197d, 0.5600000023841858d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 252 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 253 C has full-tint outputs of 0.43 and 0.95.
		/// </summary>
		public static PDFPantoneColor PANTONE253
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.4300000071525574d, 0.949999988079071d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 253 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 254 C has a first component of exactly 0.5 and a saturated second.
		/// </summary>
		public static PDFPantoneColor PANTONE254
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				// 0.5 is exact in binary floating point, so this literal carries no trailing
				// digits, and the same holds for the 0.25 in 255.
				pdfFunction.C1 = new double[] { 0.5d, 1d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 254 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 255 C has a first component of 0.51, a saturated second and a fourth of 0.25.
		/// </summary>
		public static PDFPantoneColor PANTONE255
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.5099999904632568d, 1d, 0d, 0.25d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 255 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 256 C starts another light run with outputs of 0.07 and 0.2.
		/// </summary>
		public static PDFPantoneColor PANTONE256
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.07000000029802322d, 0.20000000298023224d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 256 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 257 C has full-tint outputs of 0.14 and 0.34.
		/// </summary>
		public static PDFPantoneColor PANTONE257
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.14000000059604645d, 0.3400000035762787d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 257 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 258 C has a first component of 0.43 and a second of 0.76.
		/// </summary>
		public static PDFPantoneColor PANTONE258
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.4300000071525574d, 0.7599999904632568d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 258 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 259 C has a first component of 0.55, a saturated second and a fourth of 0.15.
		/// </summary>
		public static PDFPantoneColor PANTONE259
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.550000011920929d, 1d, 0d, 0.15000000596046448d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 259 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 260 C has a first component of 0.52, a saturated second and a fourth of 0.26.
		/// </summary>
		public static PDFPantoneColor PANTONE260
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.5199999809265137d, 1d, 0d, 0.25999999046325684d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 260 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 261 C has a first component of 0.48 and a fourth of 0.4.
		/// </summary>
		public static PDFPantoneColor PANTONE261
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.47999998927116394d, 1d, 0d, 0.4000000059604645d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 261 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 262 C has the largest fourth component in this list, 0.55, with a first of 0.45.
		/// </summary>
		public static PDFPantoneColor PANTONE262
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.44999998807907104d, 1d, 0d, 0.550000011920929d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 262 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 2562 C begins the 2562 to 2622 run with outputs of 0.19 and 0.35.
		/// </summary>
		public static PDFPantoneColor PANTONE2562
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.1899999976158142d, 0.3499999940395355d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 2562 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 2572 C has full-tint outputs of 0.3 and 0.47.
		/// </summary>
		public static PDFPantoneColor PANTONE2572
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.30000001192092896d, 0.4699999988079071d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 2572 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 2582 C has a first component of 0.46 and a second of 0.72.
		/// </summary>
		public static PDFPantoneColor PANTONE2582
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.46000000834465027d, 0.7200000286102295d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 2582 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 2592 C has full-tint outputs of 0.6 and 0.9.
		/// </summary>
		public static PDFPantoneColor PANTONE2592
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.6000000238418579d, 0.8999999761581421d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 2592 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 2602 C has a first component of 0.63, a saturated second and a fourth of 0.03.
		/// </summary>
		public static PDFPantoneColor PANTONE2602
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.6299999952316284d, 1d, 0d, 0.029999999329447746d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 2602 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 2612 C has a first component of 0.64 and a fourth of 0.14.
		/// </summary>
		public static PDFPantoneColor PANTONE2612
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.6399999856948853d, 1d, 0d, 0.14000000059604645d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 2612 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 2622 C stops the second component at 0.98 and sets the fourth to 0.46. Among the
		/// entries with a nonzero fourth value, it is the only one whose second value is not 1.
		/// </summary>
		public static PDFPantoneColor PANTONE2622
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.5699999928474426d, 0.9800000190734863d, 0d, 0.46000000834465027d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 2622 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 2563 C begins the 2563 to 2623 run with outputs of 0.22 and 0.33.
		/// </summary>
		public static PDFPantoneColor PANTONE2563
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.2199999988079071d, 0.33000001311302185d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 2563 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 2573 C has the same first component as 2572, 0.3, but a lower second of 0.43.
		/// </summary>
		public static PDFPantoneColor PANTONE2573
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.30000001192092896d, 0.4300000071525574d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 2573 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 2583 C shares its first component of 0.46 with 2582 but has a second of 0.63.
		/// </summary>
		public static PDFPantoneColor PANTONE2583
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.46000000834465027d, 0.6299999952316284d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 2583 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 2593 C has full-tint outputs of 0.61 and 0.89.
		/// </summary>
		public static PDFPantoneColor PANTONE2593
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.6100000143051147d, 0.8899999856948853d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 2593 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 2603 C has a first component of 0.69, a saturated second and a fourth of 0.02.
		/// </summary>
		public static PDFPantoneColor PANTONE2603
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.6899999976158142d, 1d, 0d, 0.019999999552965164d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 2603 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 2613 C has a first component of 0.63 and a fourth of 0.15.
		/// </summary>
		public static PDFPantoneColor PANTONE2613
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.6299999952316284d, 1d, 0d, 0.15000000596046448d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 2613 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 2623 C ends that run with a first component of 0.59 and a fourth of 0.32.
		/// </summary>
		public static PDFPantoneColor PANTONE2623
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.5899999737739563d, 1d, 0d, 0.3199999928474426d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 2623 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 2567 C begins the last run, 2567 to 2617, with outputs of 0.29 and 0.36.
		/// </summary>
		public static PDFPantoneColor PANTONE2567
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.28999999165534973d, 0.36000001430511475d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 2567 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 2577 C has full-tint outputs of 0.4 and 0.45.
		/// </summary>
		public static PDFPantoneColor PANTONE2577
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.4000000059604645d, 0.44999998807907104d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 2577 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 2587 C has a first component of 0.59 and a second of 0.66.
		/// </summary>
		public static PDFPantoneColor PANTONE2587
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.5899999737739563d, 0.6600000262260437d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 2587 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 2597 C has a first component of 0.85, the largest first value in this list, with
		/// a saturated second.
		/// </summary>
		public static PDFPantoneColor PANTONE2597
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.8500000238418579d, 1d, 0d, 0d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 2597 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 2607 C has a first component of 0.81, a saturated second and a fourth of 0.07.
		/// </summary>
		public static PDFPantoneColor PANTONE2607
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.8100000023841858d, 1d, 0d, 0.07000000029802322d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 2607 C", TintTransform = pdfFunction});
			}
		}
		/// <summary>
		/// PANTONE 2617 C closes the region with a first component of 0.79, a saturated second and
		/// a fourth of 0.15, built the same way as every entry above.
		/// </summary>
		public static PDFPantoneColor PANTONE2617
		{
			get
			{
				PDFFunctions.PDFExponentialFunction pdfFunction = new PDFFunctions.PDFExponentialFunction(true);
				pdfFunction.C1 = new double[] { 0.7900000214576721d, 1d, 0d, 0.15000000596046448d };
				return new PDFPantoneColor( new PDFSeparationColorSpace(){ Colorant = "PANTONE 2617 C", TintTransform = pdfFunction});
			}
		}
		#endregion
	}
}
