/*
 * Builds a catalogue of named spot colors as static read-only properties on PDFPantoneColor, each
 * one a PDF Separation color made on demand. Every getter takes the same three steps. It creates a
 * PDFExponentialFunction and sets a four-value C1 array on it. It then makes that function the
 * TintTransform of a new PDFSeparationColorSpace whose Colorant is the ink name, and passes that
 * space to the PDFPantoneColor constructor. No field or static state is shared, so each read
 * allocates a fresh function, color space and color, and a caller can change the returned object
 * without affecting later reads.
 */
using GARSALIX.Components.PDF4NET.Graphics.ColorSpaces;
using GARSALIX.Components.PDF4NET.Graphics.Resources;
using GARSALIX.Components.PDF4NET.PDFFunctions;
using GARSALIX.Components.PDF4NET.PDFObjects;
using GARSALIX.Components.PDF4NET;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents pre-defined colors available in Pantone Formula Guide widely used by graphic designer.
	/// </summary>
	public partial class PDFPantoneColor:PDFSeparationColor
	{
		/// <summary>
		/// Gets a Pantone 5025 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE5025
		{
			get 
			{
				// A new exponential function is created on every read. The constructor argument is
				// passed as given, and the C1 array set below replaces whatever C1 the constructor
				// left.
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// In a PDF Type 2 exponential function the output is C0 + x^N × (C1 − C0), so at
				// full tint (x = 1) the result equals C1 for any N and C0. Here full tint yields
				// 0, 0.18, 0.12 and 0.07.
				fun.C1 = new double[4] { 0, 0.180000007152557373, 0.119999997317790985, 0.0700000002980232239 };
				// The object initializer fills Colorant and TintTransform after the parameterless
				// PDFSeparationColorSpace constructor runs, so both are in place by the time the
				// PDFPantoneColor constructor receives the space.
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5025 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 5035 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE5035
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// C1 has four entries, and in a Separation space the number of tint transform
				// outputs must equal the number of components in the alternate space, so any edit
				// here must keep exactly four values.
				fun.C1 = new double[4] { 0, 0.100000001490116119, 0.0900000035762786865, 0.0299999993294477463 };
				// The Colorant string becomes the separation name in the PDF, and the ink is
				// identified by that name; changing its spelling or spacing, for example dropping
				// the trailing CV, names a different ink.
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5035 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 504 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE504
		{
			get
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// Every entry in this file lies between 0 and 1 inclusive; here the second and
				// third entries are exactly 1, so those outputs reach the top of that range at
				// full tint.
				fun.C1 = new double[4] { 0.649999976158142090, 1, 1, 0.349999994039535522 };
				// Because a new PDFPantoneColor is returned each time, a reference comparison
				// between two reads of this property sees two distinct objects.
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 504 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 505 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE505
		{
			get
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// Worked example: with a zero C0 and N of 1, a tint of 0.5 gives 0.25, 0.5, 0.5
				// and 0.125, halfway to these full-tint values.
				fun.C1 = new double[4] { 0.5, 1, 1, 0.25 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 505 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 506 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE506
		{
			get
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// These literals carry many decimal digits, such as 0.449999988079071045, and are
				// stored as doubles with that precision, so shortening one to 0.45 would store a
				// slightly different value.
				fun.C1 = new double[4] { 0.449999988079071045, 1, 1, 0.150000005960464478 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 506 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 507 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE507
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// The fourth entry is 0, so the fourth output is 0 at full tint; with a zero C0 it
				// stays 0 at every tint.
				fun.C1 = new double[4] { 0.109999999403953552, 0.449999988079071045, 0.219999998807907104, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 507 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 508 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE508
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// Entries map to the alternate space's components by position, so swapping two of
				// them changes the color even though the set of numbers is the same.
				fun.C1 = new double[4] { 0.0399999991059303284, 0.340000003576278687, 0.109999999403953552, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 508 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 509 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE509
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// A leading 0 makes the first output 0 at full tint, so only positions two and
				// three carry any value here.
				fun.C1 = new double[4] { 0, 0.239999994635581970, 0.0700000002980232239, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 509 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 510 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE510
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// Same shape as 509 but with smaller second and third entries, 0.17 and 0.06, so
				// the full-tint outputs in those positions are lower.
				fun.C1 = new double[4] { 0, 0.170000001788139343, 0.0599999986588954926, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 510 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 511 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE511
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// The size is fixed by new double[4], so giving five initializers, or fewer than
				// four, fails to compile.
				fun.C1 = new double[4] { 0.600000023841857910, 1, 0.449999988079071045, 0.300000011920928955 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 511 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 512 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE512
		{
			// This is a static get-only property: it is read as PDFPantoneColor.PANTONE512 with no
			// instance, and assigning to it fails to compile.
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				fun.C1 = new double[4] { 0.5, 1, 0.150000005960464478, 0.100000001490116119 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 512 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 513 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE513
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// The last two entries are 0, so at full tint only the first two outputs are
				// nonzero.
				fun.C1 = new double[4] { 0.439999997615814209, 0.829999983310699463, 0, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 513 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 514 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE514
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// With a zero C0 and N of 1, a tint of 0.4 gives 0.06 and 0.2 in the first two
				// outputs and 0 in the rest.
				fun.C1 = new double[4] { 0.150000005960464478, 0.5, 0, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 514 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 515 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE515
		{
			// No argument reaches this getter, so there is no null, empty or out-of-range input to
			// handle; every value comes from the literals below.
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				fun.C1 = new double[4] { 0.0700000002980232239, 0.379999995231628418, 0, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 515 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 516 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE516
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// At tint 0 a Type 2 function returns C0 rather than this array, so the lightest
				// tint depends on C0, not on the 0.03 and 0.27 set here.
				fun.C1 = new double[4] { 0.0299999993294477463, 0.270000010728836066, 0, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 516 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 517 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE517
		{
			get 
			{ 
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// Only the second entry is nonzero here, 0.18, the smallest in that position
				// across 513 to 517, which step down 0.83, 0.5, 0.38, 0.27, 0.18.
				fun.C1 = new double[4] { 0, 0.180000007152557373, 0, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 517 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 5115 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE5115
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// Each read allocates a function, a color space and a color, so code that uses
				// this color many times can read the property once and reuse the result.
				fun.C1 = new double[4] { 0.75, 1, 0.699999988079071045, 0.150000005960464478 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5115 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 5125 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE5125
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// The fourth entry is 0 and the others lie between 0.49 and 0.86.
				fun.C1 = new double[4] { 0.649999976158142090, 0.860000014305114746, 0.490000009536743164, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5125 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 5135 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE5135
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// Worked example with a zero C0 and N of 1: tint 0.25 gives about 0.1175, 0.16,
				// 0.07 and 0.
				fun.C1 = new double[4] { 0.469999998807907104, 0.639999985694885254, 0.280000001192092896, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5135 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 5145 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE5145
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// From 5115 through 5175 the first entry falls 0.75, 0.65, 0.47, 0.30, 0.17, 0.08,
				// 0.05, and the other entries mostly fall with it.
				fun.C1 = new double[4] { 0.300000011920928955, 0.439999997615814209, 0.129999995231628418, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5145 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 5155 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE5155
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// The Colorant literal here is never null or empty, so the separation always
				// carries a name; a new property must supply one the same way.
				fun.C1 = new double[4] { 0.170000001788139343, 0.289999991655349731, 0.0799999982118606567, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5155 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 5165 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE5165
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// With a zero C0 and N of 1, half tint gives 0.04, 0.085, 0.025 and 0.
				fun.C1 = new double[4] { 0.0799999982118606567, 0.170000001788139343, 0.0500000007450580597, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5165 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 5175 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE5175
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// C1 is replaced as a whole array rather than filled element by element, so the
				// function ends up with exactly these four values whatever it held before.
				fun.C1 = new double[4] { 0.0500000007450580597, 0.100000001490116119, 0.0299999993294477463, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5175 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 518 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE518
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				fun.C1 = new double[4] { 0.699999988079071045, 1, 0.550000011920929, 0.25 };
				// A new ink follows this same shape: a fresh function, a four-entry C1, and a
				// Colorant literal whose number matches the property name.
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 518 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 519 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE519
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// With N of 1 and a zero C0, the second output rises linearly from 0 to 1 as the
				// tint goes from 0 to 1, reaching 0.5 at half tint.
				fun.C1 = new double[4] { 0.670000016689300537, 1, 0.300000011920928955, 0.100000001490116119 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 519 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 520 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE520
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// Property names must be unique across every part of this partial class, so a
				// second PANTONE520 in another part fails to compile.
				fun.C1 = new double[4] { 0.639999985694885254, 1, 0.119999997317790985, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 520 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 521 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE521
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// The last two entries are 0; the group from 521 to 524 keeps that shape while
				// both nonzero values fall.
				fun.C1 = new double[4] { 0.270000010728836066, 0.469999998807907104, 0, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 521 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 522 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE522
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// With a zero C0 and N of 1, half tint gives 0.085 and 0.185, then 0 and 0.
				fun.C1 = new double[4] { 0.170000001788139343, 0.370000004768371582, 0, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 522 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 523 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE523
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// The function is built before the color space because the space's initializer
				// needs the finished function as its TintTransform.
				fun.C1 = new double[4] { 0.100000001490116119, 0.259999990463256836, 0, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 523 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 524 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE524
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// With entries this low, a tint of 0.1 with a zero C0 and N of 1 would give 0.006
				// and 0.015 in the first two outputs.
				fun.C1 = new double[4] { 0.0599999986588954926, 0.150000005960464478, 0, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 524 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 5185 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE5185
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				fun.C1 = new double[4] { 0.800000011920929, 1, 0.850000023841857910, 0.25 };
				// The color space is created inline and handed straight to the constructor, so no
				// variable in this getter keeps another reference to it.
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5185 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 5195 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE5195
		{
			get
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// With a zero C0 and N of 1, half tint gives 0.36, 0.45, 0.375 and 0.075.
				fun.C1 = new double[4] { 0.720000028610229492, 0.899999976158142090, 0.75, 0.150000005960464478 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5195 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 5205 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE5205
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// The first and third entries are both 0.5, so with a zero C0 those two outputs
				// stay equal at every tint.
				fun.C1 = new double[4] { 0.5, 0.579999983310699463, 0.5, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5205 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 5215 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE5215
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// Tint 0.2 with a zero C0 and N of 1 gives about 0.056, 0.07, 0.048 and 0.
				fun.C1 = new double[4] { 0.280000001192092896, 0.349999994039535522, 0.239999994635581971, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5215 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 5225 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE5225
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// Only the fourth entry is 0, as in each property from 5205 to 5245; the other
				// three here are all below 0.26.
				fun.C1 = new double[4] { 0.170000001788139343, 0.25, 0.150000005960464478, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5225 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 5235 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE5235
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// Repeated values are allowed: the first and third entries are both 0.1, and the
				// function treats each position independently.
				fun.C1 = new double[4] { 0.100000001490116119, 0.150000005960464478, 0.100000001490116119, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5235 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 5245 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE5245
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// No entry here is above 0.08, the smallest in the 5205 to 5245 run, so even full
				// tint gives small outputs.
				fun.C1 = new double[4] { 0.0599999986588954926, 0.0799999982118606567, 0.0700000002980232239, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5245 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 525 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE525
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// The second entry is 1 in each of 525 to 527, while the first falls from 0.84 to
				// 0.76 to 0.73 across that run.
				fun.C1 = new double[4] { 0.839999973773956299, 1, 0.449999988079071045, 0.0500000007450580597 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 525 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 526 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE526
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// With a zero C0 and N of 1, half tint gives 0.38, 0.5, 0.035 and 0.
				fun.C1 = new double[4] { 0.7599999904632568359, 1, 0.0700000002980232239, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 526 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 527 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE527
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// Only two outputs are nonzero at full tint, and the same holds for 528 through
				// 531, where both entries fall step by step.
				fun.C1 = new double[4] { 0.730000019073486328, 1, 0, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 527 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 528 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE528
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// No try or catch surrounds these steps, so an exception from any constructor here
				// propagates straight to the caller reading the property.
				fun.C1 = new double[4] { 0.409999996423721313, 0.550000011920929, 0, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 528 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 529 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE529
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// With a zero C0 and N of 1, half tint gives 0.13 and 0.2, then 0 and 0.
				fun.C1 = new double[4] { 0.259999990463256836, 0.400000005960464478, 0, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 529 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 530 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE530
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// The getter takes no lock and reads no shared field, so concurrent reads each
				// build their own objects without interacting.
				fun.C1 = new double[4] { 0.180000007152557373, 0.310000002384185791, 0, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 530 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 531 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE531
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// At tint 0.75 with a zero C0 and N of 1, the outputs are 0.075 and 0.15, then 0
				// and 0.
				fun.C1 = new double[4] { 0.100000001490116119, 0.200000002980232239, 0, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 531 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 5255 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE5255
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// The third entry is 0 and the fourth is nonzero in every property from 5255
				// through 5315.
				fun.C1 = new double[4] { 1, 0.800000011920929, 0, 0.550000011920929 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5255 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 5265 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE5265
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// With a zero C0 and N of 1, half tint gives 0.385, 0.35, 0 and 0.2.
				fun.C1 = new double[4] { 0.769999980926513672, 0.699999988079071045, 0, 0.400000005960464478 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5265 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 5275 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE5275
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// The fourth entry falls by 0.1 per step from 5265 to 5295 (0.4, 0.3, 0.2, 0.1),
				// along with the first two entries.
				fun.C1 = new double[4] { 0.600000023841857910, 0.469999998807907104, 0, 0.300000011920928955 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5275 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 5285 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE5285
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// With a zero C0 and N of 1, half tint gives 0.155, 0.135, 0 and 0.1.
				fun.C1 = new double[4] { 0.310000002384185791, 0.270000010728836066, 0, 0.200000002980232239 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5285 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 5295 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE5295
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// With a zero C0, every output is the same multiple of its C1 entry at a given
				// tint, so the ratios stay fixed: here the first output is always twice the
				// fourth.
				fun.C1 = new double[4] { 0.200000002980232239, 0.150000005960464478, 0, 0.100000001490116119 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5295 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 5305 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE5305
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// Nothing is cached or lazily stored, so a change to these literals takes effect
				// on the next read without any reset.
				fun.C1 = new double[4] { 0.140000000596046448, 0.100000001490116119, 0, 0.0599999986588954926 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5305 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 5315 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE5315
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// The first two entries are both 0.06, so with a zero C0 those outputs match at
				// every tint.
				fun.C1 = new double[4] { 0.0599999986588954926, 0.0599999986588954926, 0, 0.0500000007450580597 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5315 CV", TintTransform = fun });
			}
		}

		/// <summary>
		/// Gets a Pantone 532 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE532
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// The first entry is 1 in each of 532 to 534, while the third falls 0.7, 0.46, 0.3
				// across them.
				fun.C1 = new double[4] { 1, 0.800000011920929, 0.699999988079071045, 0.25 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 532 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 533 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE533
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// With a zero C0 and N of 1, half tint gives 0.5, 0.415, 0.23 and 0.065.
				fun.C1 = new double[4] { 1, 0.829999983310699463, 0.460000008344650269, 0.129999995231628418 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 533 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 534 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE534
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// Tint 0.1 with a zero C0 and N of 1 gives 0.1, 0.08, 0.03 and 0.005.
				fun.C1 = new double[4] { 1, 0.800000011920929, 0.300000011920928955, 0.0500000007450580597 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 534 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 535 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE535
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// From 535 to 538 the fourth entry is 0 and each of the first three shrinks, the
				// first going 0.42, 0.31, 0.22, 0.12.
				fun.C1 = new double[4] { 0.419999986886978149, 0.270000010728836066, 0.0700000002980232239, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 535 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 536 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE536
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// With a zero C0 and N of 1, half tint gives 0.155, 0.1, 0.025 and 0.
				fun.C1 = new double[4] { 0.310000002384185791, 0.200000002980232239, 0.0500000007450580597, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 536 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 537 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE537
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// For a Type 2 function with N above 1, the outputs grow slowly at low tint and
				// faster near 1, yet full tint still returns exactly this array.
				fun.C1 = new double[4] { 0.219999998807907104, 0.119999997317790985, 0.029999999329447746, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 537 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 538 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE538
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// At 0.12 the first entry is the largest here, so full tint gives no output higher
				// than 0.12.
				fun.C1 = new double[4] { 0.119999997317790985, 0.0700000002980232239, 0.0199999995529651642, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 538 CV", TintTransform = fun });
			}
		}
		/// <summary>
		/// Gets a Pantone 539 PDFPantoneColor object;
		/// </summary>
		public static PDFPantoneColor PANTONE539
		{
			get 
			{
				PDFExponentialFunction fun = new PDFExponentialFunction(true);
				// At 0.7 the fourth entry is the largest fourth value of any property here; with a
				// zero C0 and N of 1, half tint gives 0.5, 0.245, 0 and 0.35.
				fun.C1 = new double[4] { 1, 0.490000009536743164, 0, 0.699999988079071045 };
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 539 CV", TintTransform = fun });
			}
		}
	}
}
