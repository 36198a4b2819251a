using GARSALIX.Components.PDF4NET.PDFFunctions;

using System.Security.Cryptography;
using System.Drawing;
using GARSALIX.Components.PDF4NET;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	public partial class PDFPantoneColor: PDFSeparationColor
	{
		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 540.
		/// </summary>
		public static PDFPantoneColor PANTONE540
		{
			// Each read builds a new colour, colour space, tint function and C1 array, so two
			// reads never return the same object. A change made through one returned colour never
			// reaches another. Cache the result if one shared instance is wanted.
			get
			{
				// An exponential tint function gives C0 + t^N × (C1 − C0) for a tint t from 0 to
				// 1. At t = 1 the output equals C1 whatever C0 and N are, so C1 alone fixes the
				// full-strength fallback. Lighter tints also depend on C0 and N, which are left at
				// this function's own settings.
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				// C1 is the CMYK fallback at 100% tint, read as cyan, magenta, yellow, black, each
				// from 0 to 1. Here full-tint PANTONE 540 falls back to C 100%, M 55%, Y 0%, K
				// 55%. The array must keep exactly four entries, one per component of a CMYK
				// alternate space, or the tint transform's output will not fit that space. The f
				// suffix makes each literal a float that is widened to double. 1.00f and 0.00f
				// stay exact, but 0.55f is stored as about 0.5500000119.
				tintT.C1 = new double[] {1.00f,0.55f,0.00f,0.55f};
				// Colorant is the separation name written to the PDF. A device that has an ink of
				// exactly this name prints with it and ignores the CMYK fallback, so spelling,
				// case and the space all count. The names All and None have special meaning for
				// separations in PDF and must not be used for an ink. The object initializer sets
				// Colorant and TintTransform before the colour space is passed to the
				// PDFPantoneColor constructor, so the constructor already sees both.
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 540", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 541.
		/// </summary>
		public static PDFPantoneColor PANTONE541
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				// Entries differ only in the C1 values and the colorant name. The number in the
				// name has to match the property name. Two properties that share one name but have
				// different C1 values would print alike on a device with that ink and differently
				// on one without it.
				tintT.C1 = new double[] {1.00f,0.57f,0.00f,0.38f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 541", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 542.
		/// </summary>
		public static PDFPantoneColor PANTONE542
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.62f,0.22f,0.00f,0.03f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 542", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 543.
		/// </summary>
		public static PDFPantoneColor PANTONE543
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.41f,0.11f,0.00f,0.00f};
				// A last entry of zero means no black in the fallback. At full tint PANTONE 543
				// prints as C 41%, M 11% and nothing else.
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 543", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 544.
		/// </summary>
		public static PDFPantoneColor PANTONE544
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.30f,0.06f,0.00f,0.00f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 544", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 545.
		/// </summary>
		public static PDFPantoneColor PANTONE545
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.22f,0.03f,0.00f,0.00f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 545", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 5395.
		/// </summary>
		public static PDFPantoneColor PANTONE5395
		{
			// Entries are not kept in numeric order (5395 follows 545). Where a property sits in
			// the class has no effect on its colour, so a new one can go anywhere.
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				// A high black value darkens the fallback. At full tint PANTONE 5395 prints as C
				// 100%, M 44%, Y 0%, K 76%.
				tintT.C1 = new double[] {1.00f,0.44f,0.00f,0.76f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 5395", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 5405.
		/// </summary>
		public static PDFPantoneColor PANTONE5405
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.58f,0.17f,0.00f,0.46f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 5405", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 5415.
		/// </summary>
		public static PDFPantoneColor PANTONE5415
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.42f,0.08f,0.00f,0.40f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 5415", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 5425.
		/// </summary>
		public static PDFPantoneColor PANTONE5425
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.30f,0.04f,0.00f,0.31f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 5425", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 5435.
		/// </summary>
		public static PDFPantoneColor PANTONE5435
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.13f,0.03f,0.00f,0.17f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 5435", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 5445.
		/// </summary>
		public static PDFPantoneColor PANTONE5445
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.08f,0.01f,0.00f,0.13f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 5445", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 5455.
		/// </summary>
		public static PDFPantoneColor PANTONE5455
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				// Small values like these give a pale fallback. At full tint PANTONE 5455 prints
				// as only C 6% and K 9%.
				tintT.C1 = new double[] {0.06f,0.00f,0.00f,0.09f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 5455", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 546.
		/// </summary>
		public static PDFPantoneColor PANTONE546
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.95f,0.09f,0.00f,0.83f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 546", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 547.
		/// </summary>
		public static PDFPantoneColor PANTONE547
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {1.00f,0.19f,0.00f,0.75f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 547", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 548.
		/// </summary>
		public static PDFPantoneColor PANTONE548
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {1.00f,0.24f,0.00f,0.64f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 548", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 549.
		/// </summary>
		public static PDFPantoneColor PANTONE549
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.52f,0.06f,0.00f,0.25f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 549", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 550.
		/// </summary>
		public static PDFPantoneColor PANTONE550
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.38f,0.04f,0.00f,0.19f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 550", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 551.
		/// </summary>
		public static PDFPantoneColor PANTONE551
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.27f,0.03f,0.00f,0.13f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 551", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 552.
		/// </summary>
		public static PDFPantoneColor PANTONE552
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.15f,0.00f,0.00f,0.09f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 552", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 5463.
		/// </summary>
		public static PDFPantoneColor PANTONE5463
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				// From here on the second entry (magenta) is zero and the third (yellow) carries
				// the colour. In the entries above it was the other way round. Swapping the two
				// positions would shift the fallback to a different hue while the named ink stays
				// the same.
				tintT.C1 = new double[] {1.00f,0.00f,0.18f,0.83f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 5463", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 5473.
		/// </summary>
		public static PDFPantoneColor PANTONE5473
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.82f,0.00f,0.28f,0.52f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 5473", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 5483.
		/// </summary>
		public static PDFPantoneColor PANTONE5483
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.62f,0.00f,0.21f,0.31f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 5483", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 5493.
		/// </summary>
		public static PDFPantoneColor PANTONE5493
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.43f,0.00f,0.14f,0.21f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 5493", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 5503.
		/// </summary>
		public static PDFPantoneColor PANTONE5503
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.29f,0.00f,0.10f,0.14f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 5503", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 5513.
		/// </summary>
		public static PDFPantoneColor PANTONE5513
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.18f,0.00f,0.07f,0.05f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 5513", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 5523.
		/// </summary>
		public static PDFPantoneColor PANTONE5523
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.11f,0.00f,0.05f,0.03f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 5523", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 5467.
		/// </summary>
		public static PDFPantoneColor PANTONE5467
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				// At full tint PANTONE 5467 prints as C 100%, Y 33%, K 94%. Black is the largest
				// component after cyan, so most of this fallback's darkness comes from the K
				// channel.
				tintT.C1 = new double[] {1.00f,0.00f,0.33f,0.94f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 5467", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 5477.
		/// </summary>
		public static PDFPantoneColor PANTONE5477
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.55f,0.00f,0.27f,0.73f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 5477", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 5487.
		/// </summary>
		public static PDFPantoneColor PANTONE5487
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.35f,0.00f,0.16f,0.54f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 5487", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 5497.
		/// </summary>
		public static PDFPantoneColor PANTONE5497
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.17f,0.00f,0.09f,0.36f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 5497", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 5507.
		/// </summary>
		public static PDFPantoneColor PANTONE5507
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.10f,0.00f,0.06f,0.27f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 5507", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 5517.
		/// </summary>
		public static PDFPantoneColor PANTONE5517
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.08f,0.00f,0.05f,0.17f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 5517", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 5527.
		/// </summary>
		public static PDFPantoneColor PANTONE5527
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.06f,0.00f,0.04f,0.11f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 5527", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 553.
		/// </summary>
		public static PDFPantoneColor PANTONE553
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.59f,0.00f,0.53f,0.80f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 553", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 554.
		/// </summary>
		public static PDFPantoneColor PANTONE554
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.78f,0.00f,0.63f,0.67f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 554", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 555.
		/// </summary>
		public static PDFPantoneColor PANTONE555
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.75f,0.00f,0.60f,0.55f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 555", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 556.
		/// </summary>
		public static PDFPantoneColor PANTONE556
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.42f,0.00f,0.33f,0.27f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 556", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 557.
		/// </summary>
		public static PDFPantoneColor PANTONE557
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.30f,0.00f,0.20f,0.15f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 557", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 558.
		/// </summary>
		public static PDFPantoneColor PANTONE558
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.19f,0.00f,0.14f,0.09f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 558", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 559.
		/// </summary>
		public static PDFPantoneColor PANTONE559
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.14f,0.00f,0.10f,0.06f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 559", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 5535.
		/// </summary>
		public static PDFPantoneColor PANTONE5535
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.66f,0.00f,0.57f,0.82f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 5535", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 5545.
		/// </summary>
		public static PDFPantoneColor PANTONE5545
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.59f,0.00f,0.50f,0.52f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 5545", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 5555.
		/// </summary>
		public static PDFPantoneColor PANTONE5555
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.43f,0.00f,0.34f,0.38f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 5555", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 5565.
		/// </summary>
		public static PDFPantoneColor PANTONE5565
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.30f,0.00f,0.24f,0.26f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 5565", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 5575.
		/// </summary>
		public static PDFPantoneColor PANTONE5575
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.20f,0.00f,0.16f,0.17f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 5575", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 5585.
		/// </summary>
		public static PDFPantoneColor PANTONE5585
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.12f,0.00f,0.11f,0.10f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 5585", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 5595.
		/// </summary>
		public static PDFPantoneColor PANTONE5595
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.07f,0.00f,0.08f,0.07f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 5595", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 560.
		/// </summary>
		public static PDFPantoneColor PANTONE560
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.80f,0.00f,0.63f,0.75f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 560", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 561.
		/// </summary>
		public static PDFPantoneColor PANTONE561
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.85f,0.00f,0.54f,0.52f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 561", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 562.
		/// </summary>
		public static PDFPantoneColor PANTONE562
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.85f,0.00f,0.50f,0.31f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 562", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 563.
		/// </summary>
		public static PDFPantoneColor PANTONE563
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.52f,0.00f,0.32f,0.01f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 563", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 564.
		/// </summary>
		public static PDFPantoneColor PANTONE564
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				// Zero black again: at full tint PANTONE 564 prints as C 37% and Y 20% only.
				tintT.C1 = new double[] {0.37f,0.00f,0.20f,0.00f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 564", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 565.
		/// </summary>
		public static PDFPantoneColor PANTONE565
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.23f,0.00f,0.13f,0.00f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 565", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 566.
		/// </summary>
		public static PDFPantoneColor PANTONE566
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.14f,0.00f,0.10f,0.00f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 566", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 5605.
		/// </summary>
		public static PDFPantoneColor PANTONE5605
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.65f,0.00f,0.56f,0.94f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 5605", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 5615.
		/// </summary>
		public static PDFPantoneColor PANTONE5615
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				tintT.C1 = new double[] {0.49f,0.00f,0.44f,0.64f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 5615", TintTransform = tintT});
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PDFPantoneColor"/> class defining Pantone color 5625.
		/// </summary>
		public static PDFPantoneColor PANTONE5625
		{
			get
			{
				PDFExponentialFunction tintT = new PDFExponentialFunction(true);
				// At full tint PANTONE 5625 prints as C 28%, Y 29%, K 48%. Here yellow slightly
				// exceeds cyan, unlike the other entries in this group, so check the order of the
				// second and third values when copying this block.
				tintT.C1 = new double[] {0.28f,0.00f,0.29f,0.48f};
				return new PDFPantoneColor(new PDFSeparationColorSpace (){Colorant = "PANTONE 5625", TintTransform = tintT});
			}
		}
	}
}
