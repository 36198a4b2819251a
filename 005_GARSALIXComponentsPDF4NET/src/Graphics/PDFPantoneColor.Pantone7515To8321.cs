using GARSALIX.Components.PDF4NET.PDFFunctions;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Provides predefined pantone separation colors.
	/// </summary>
	public partial class PDFPantoneColor : PDFSeparationColor
	{
		/// <summary>
		/// Gets a pantone color with 7515 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7515
		{
			// Each read builds new function, color space and color objects, so changing a returned
			// color never affects later reads of this property.
			get
			{
				// The tint transform maps the one tint input to the four-value fallback used where
				// the named ink is not available.
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				// C1 is the fallback at full tint, in cyan, magenta, yellow, black order, each
				// from 0 to 1. The float literals widen to double, so 0.35f is stored as about
				// 0.3499999940, not exactly 0.35.
				func.C1 = new double[] { 0, 0.35f, 0.5f, 0.12f};

				// The colorant name is the ink name written into the document. It must match the
				// ink name exactly, letter case and the trailing " C" included, or the named ink
				// is not used.
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7515 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 7516 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7516
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				// A full-tint value of 1f is exactly 1.0 after widening, unlike fractions such as
				// 0.52f.
				func.C1 = new double[] { 0, 0.52f, 1f, 0.35f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7516 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 7517 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7517
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0, 0.6f, 1, 0.44f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7517 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 7518 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7518
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0, 0.4f, 0.55f, 0.6f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7518 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 7519 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7519
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				// This is one of the few entries here whose cyan at full tint is not zero.
				func.C1 = new double[] { 0.5f, 0.6f, 1, 0.48f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7519 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 7520 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7520
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0, 0.16f, 0.19f, 0};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7520 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 7521 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7521
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0, 0.25f, 0.2f, 0.1f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7521 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 7522 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7522
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0, 0.4f, 0.3f, 0.16f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7522 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 7523 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7523
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0, 0.4f, 0.35f, 0.2f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7523 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 7524 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7524
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0, 0.55f, 0.6f, 0.27f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7524 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 7525 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7525
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0, 0.45f, 0.5f, 0.3f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7525 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 7526 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7526
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0, 0.65f, 1, 0.35f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7526 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 7527 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7527
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0, 0.02f, 0.06f, 0.07f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7527 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 7528 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7528
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0, 0.03f, 0.1f, 0.1f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7528 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 7529 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7529
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0, 0.04f, 0.12f, 0.17f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7529 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 7530 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7530
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0, 0.08f, 0.21f, 0.32f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7530 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 7531 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7531
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0, 0.1f, 0.27f, 0.5f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7531 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 7532 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7532
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0, 0.17f, 0.5f, 0.65f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7532 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 7533 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7533
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0, 0.22f, 0.85f, 0.85f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7533 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 7534 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7534
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0, 0.02f, 0.08f, 0.1f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7534 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 7535 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7535
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0, 0.03f, 0.15f, 0.2f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7535 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 7536 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7536
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0, 0.04f, 0.22f, 0.32f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7536 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 7537 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7537
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				// From this entry through 7547, the fallback carries cyan and little or no
				// magenta. This gives the cyan-leaning grays and blue-grays of this range.
				func.C1 = new double[] { 0.03f, 0, 0.1f, 0.2f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7537 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 7538 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7538
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0.09f, 0, 0.13f, 0.3f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7538 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 7539 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7539
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0.02f, 0, 0.09f, 0.36f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7539 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 7540 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7540
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				// The fallback uses black only, so devices without the named ink render this as a
				// plain gray at 72 percent black at full tint.
				func.C1 = new double[] { 0, 0, 0, 0.72f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7540 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 7541 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7541
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0.02f, 0, 0, 0.05f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7541 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 7542 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7542
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0.1f, 0, 0.03f, 0.16f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7542 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 7543 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7543
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0.07f, 0, 0, 0.3f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7543 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 7544 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7544
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0.1f, 0.01f, 0, 0.4f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7544 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 7545 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7545
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0.23f, 0.02f, 0, 0.63f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7545 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 7546 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7546
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0.33f, 0.04f, 0, 0.72f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7546 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 7547 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE7547
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0.35f, 0.04f, 0, 0.94f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7547 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 801 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE801
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				// From 801 through 814 the black value is always 0, so their fallbacks never mix
				// in black.
				func.C1 = new double[] { 0.9f, 0.05f, 0.05f, 0};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 801 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 802 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE802
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0.35f, 0, 0.6f, 0};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 802 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 803 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE803
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0, 0, 0.7f, 0};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 803 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 804 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE804
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0, 0.2f, 0.35f, 0};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 804 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 805 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE805
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0, 0.4f, 0.25f, 0};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 805 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 806 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE806
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				// Magenta is the only nonzero value here.
				func.C1 = new double[] { 0, 0.5f, 0, 0};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 806 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 807 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE807
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0.15f, 0.75f, 0, 0};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 807 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 808 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE808
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0.8f, 0, 0.4f, 0};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 808 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 809 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE809
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0.1f, 0, 1f, 0};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 809 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 810 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE810
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0, 0.1f, 0.35f, 0};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 810 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 811 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE811
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0, 0.25f, 0.25f, 0};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 811 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 812 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE812
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0, 0.5f, 0.15f, 0};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 812 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 813 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE813
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				// Magenta is again the only nonzero value, at 0.7 instead of 0.5 for 806.
				func.C1 = new double[] { 0, 0.7f, 0, 0};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 813 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 814 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE814
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0.55f, 0.6f, 0, 0};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 814 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 871 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE871
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				// From 871 through 876 the fallback mixes all of cyan, magenta and yellow,
				// sometimes with black. This keeps these entries apart from the plain-ink
				// fallbacks above.
				func.C1 = new double[] { 0.2f, 0.25f, 0.6f, 0.25f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 871 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 872 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE872
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0.2f, 0.3f, 0.7f, 0.15f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
					Colorant = "PANTONE 872 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 873 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE873
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0.3f, 0.3f, 0.6f, 0.1f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 873 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 874 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE874
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0, 0.2f, 0.5f, 0.3f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 874 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 875 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE875
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0.3f, 0.4f, 0.7f, 0};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
					{
					Colorant = "PANTONE 875 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 876 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE876
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0.3f, 0.5f, 0.85f, 0};

                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
					Colorant = "PANTONE 876 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 877 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE877
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				// The fallback is black only, at 40 percent at full tint, like the 7540 entry at
				// 72 percent.
				func.C1 = new double[] { 0, 0, 0, 0.4f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 877 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 8003 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE8003
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0.3f, 0.25f, 0.4f, 0.2f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 8003 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 8021 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE8021
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0, 0.2f, 0.3f, 0.25f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 8021 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 8062 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE8062
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0.05f, 0.35f, 0.15f, 0.25f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 8062 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 8100 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE8100
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0.1f, 0.15f, 0.05f, 0.2f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 8100 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 8201 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE8201
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				// Cyan and black are equal, at 0.25 each, with no magenta or yellow.
				func.C1 = new double[] { 0.25f, 0, 0, 0.25f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 8201 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 8281 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE8281
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0.35f, 0, 0.2f, 0.25f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 8281 C",					
					 TintTransform = func 
				});
			}
		}
		/// <summary>
		/// Gets a pantone color with 8321 color name.
		/// </summary>
		public static PDFPantoneColor PANTONE8321
		{
			get
			{
				PDFExponentialFunction func = new PDFExponentialFunction(true);
				func.C1 = new double[] { 0.2f, 0, 0.3f, 0.25f};

				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 8321 C",					
					 TintTransform = func 
				});
			}
		}
	}
}
