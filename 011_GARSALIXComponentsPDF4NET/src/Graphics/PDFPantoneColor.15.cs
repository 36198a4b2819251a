using GARSALIX.Components.PDF4NET.PDFFunctions;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// PDF Pantone color wrapper.
	/// </summary>
	public partial class PDFPantoneColor : PDFSeparationColor
	{
		/// <summary>
		/// Spot color with Pantone 7458 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7458
		{
			// Each read of this property builds a fresh colour, colour space and tint function, so
			// callers never share one instance. Changing a returned object's colorant or
			// components does not affect later reads or other callers. Repeated reads in a loop
			// allocate again each time, so cache the result if a hot path needs it.
			get
			{
				// The Colorant string is the separation name written into the PDF, and an output
				// device matches it against its installed inks. Changing even its spelling or
				// spacing produces a different ink. The C1 array is the four-component process
				// equivalent that is used when that ink is absent.
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7458 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.4F, 0.0F, 0.05F, 0.06F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7459 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7459
		{
			// Like every entry in this range, this one uses the same pattern: a new separation
			// colour space, a named colorant, and a four-value C1 array in one fixed component
			// order. Additions to the catalogue should keep that order and that array length.
			get
			{
				// The literals in C1 are float values widened into a double array. 0.57F becomes
				// about 0.5699999928474426 rather than exactly 0.57. Rewriting them as double
				// literals would shift the written numbers slightly.
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7459 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.57F, 0.0F, 0.06F, 0.13F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7460 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7460
		{
			// Components in C1 stay within 0 to 1. A value of 1F here means full coverage of that
			// process component at full tint.
			get
			{
				// In a PDF exponential (Type 2) function, an input tint of 1.0 always yields C1,
				// whatever the exponent. So this array is the colour of the solid ink, and lighter
				// tints are interpolated from it.
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7460 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 1F, 0.0F, 0.0F, 0.05F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7461 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7461
		{
			get
			{
				// This entry has a nonzero second component and zero third and fourth components.
				// The position of each value in the array, not just its size, decides the
				// resulting colour.
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7461 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.78F, 0.28F, 0.0F, 0.0F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7462 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7462
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7462 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 1F, 0.5F, 0.0F, 0.1F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7463 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7463
		{
			get
			{
				// A large fourth component (0.65) darkens the fallback. A value above 1 would
				// leave the range an exponential function's output is expected to stay in.
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7463 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 1F, 0.43F, 0.0F, 0.65F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7464 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7464
		{
			get
			{
				// Small components such as 0.25 and 0.1 give a pale fallback. A tint below 1
				// lightens it further toward the function's starting output.
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7464 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.25F, 0.0F, 0.1F, 0.0F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7465 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7465
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7465 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.5F, 0.0F, 0.25F, 0.0F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7466 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7466
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7466 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.7F, 0.0F, 0.23F, 0.0F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7467 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7467
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7467 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.95F, 0.0F, 0.25F, 0.0F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7468 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7468
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7468 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 1F, 0.1F, 0.0F, 0.28F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7469 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7469
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7469 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 1F, 0.2F, 0.0F, 0.4F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7470 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7470
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7470 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.8F, 0.15F, 0.0F, 0.45F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7471 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7471
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7471 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.28F, 0.0F, 0.14F, 0.0F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7472 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7472
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7472 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.52F, 0.0F, 0.25F, 0.0F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7473 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7473
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7473 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.7F, 0.0F, 0.38F, 0.08F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7474 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7474
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7474 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.9F, 0.0F, 0.28F, 0.22F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7475 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7475
		{
			get
			{
				// Entries 7471 to 7475 follow the same layout. Only the colorant name and the four
				// C1 values differ, so a copied entry must have both updated together.
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7475 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.5F, 0.0F, 0.25F, 0.3F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7476 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7476
		{
			get
			{
				// A nonzero fourth component combined with full first coverage, as in 1F and 0.6F
				// here, gives a dark fallback even at moderate tints.
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7476 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 1F, 0.0F, 0.43F, 0.6F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7477 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7477
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7477 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.8F, 0.0F, 0.1F, 0.68F }
					}
				});
			}
		}

		/// <summary>
		///  Spot color with Pantone 7478 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7478
		{
			get
			{
				// The summary text carries an extra leading space compared with its neighbours.
				// Only the Colorant string and C1 affect the output.
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7478 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.18F, 0.0F, 0.14F, 0.0F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7479 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7479
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7479 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.55F, 0.0F, 0.5F, 0.0F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7480 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7480
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7480 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.6F, 0.0F, 0.5F, 0.0F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7481 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7481
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7481 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.6F, 0.0F, 0.55F, 0.0F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7482 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7482
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7482 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.8F, 0.0F, 0.75F, 0.0F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7483 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7483
		{
			get
			{
				// Two components at or near full coverage, as in 0.85F and 1.0F here, push the
				// combined fallback coverage well above any single component's maximum.
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7483 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.85F, 0.0F, 1.0F, 0.55F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7484 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7484
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7484 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 1F, 0.0F, 0.85F, 0.5F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7485 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7485
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7485 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.06F, 0.0F, 0.1F, 0.0F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7486 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7486
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7486 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.2F, 0.0F, 0.3F, 0.0F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7487 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7487
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7487 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.3F, 0.0F, 0.45F, 0.0F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7488 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7488
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7488 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.43F, 0.0F, 0.6F, 0.0F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7489 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7489
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7489 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.6F, 0.0F, 0.8F, 0.07F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7490 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7490
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7490 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.45F, 0.0F, 0.8F, 0.35F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7491 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7491
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7491 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.32F, 0.0F, 1.0F, 0.4F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7492 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7492
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7492 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.12F, 0.0F, 0.5F, 0.07F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7493 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7493
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7493 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.14F, 0.0F, 0.36F, 0.1F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7494 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7494
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7494 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.25F, 0.0F, 0.4F, 0.15F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7495 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7495
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7495 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.25F, 0.0F, 0.8F, 0.3F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7496 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7496
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7496 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.4F, 0.0F, 1.0F, 0.38F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7497 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7497
		{
			get
			{
				// This is one of the few entries in this range with nonzero values in all four
				// positions. Every component contributes to the fallback colour.
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7497 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.4F, 0.3F, 0.7F, 0.25F }
					}
				});
			}
		}

		/// <summary>
		///  Spot color with Pantone 7498 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7498
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7498 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.25F, 0.0F, 1.0F, 0.8F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7499 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7499
		{
			get
			{
				// The first component is zero from here to the end of this range. The fallback is
				// built from the remaining three positions only.
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7499 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.0F, 0.02F, 0.15F, 0.0F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7500 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7500
		{
			get
			{
				// This entry differs from 7499 only in the last component (0.03 against 0.0). Two
				// inks can share a near-identical fallback while keeping distinct colorant names.
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7500 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.0F, 0.02F, 0.15F, 0.03F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7501 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7501
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7501 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.0F, 0.04F, 0.2F, 0.06F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7502 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7502
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7502 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.0F, 0.08F, 0.35F, 0.1F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7503 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7503
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7503 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.0F, 0.12F, 0.35F, 0.25F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7504 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7504
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7504 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.0F, 0.25F, 0.45F, 0.4F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7505 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7505
		{
			get
			{
				// The property name, the number in the summary and the number inside the Colorant
				// string must agree. A mismatch would write one ink's name with another's fallback
				// values.
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7505 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.0F, 0.3F, 0.7F, 0.55F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7506 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7506
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7506 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.0F, 0.05F, 0.15F, 0.0F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7507 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7507
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7507 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.0F, 0.1F, 0.3F, 0.0F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7508 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7508
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7508 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.0F, 0.15F, 0.4F, 0.04F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7509 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7509
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7509 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.0F, 0.2F, 0.5F, 0.05F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7510 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7510
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7510 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.0F, 0.3F, 0.72F, 0.11F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7511 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7511
		{
			get
			{
				// A third component of 1.0 is the upper bound of the range. Raising it further has
				// no meaning for a fallback component.
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7511 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.0F, 0.45F, 1.0F, 0.25F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7512 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7512
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7512 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.0F, 0.46F, 1.0F, 0.33F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7513 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7513
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7513 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.0F, 0.18F, 0.28F, 0.03F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7514 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7514
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7514 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.0F, 0.24F, 0.38F, 0.05F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7515 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7515
		{
			get
			{
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7515 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.0F, 0.35F, 0.5F, 0.12F }
					}
				});
			}
		}

		/// <summary>
		/// Spot color with Pantone 7516 C error of diffusion output.
		/// </summary>
		public static PDFPantoneColor PANTONE7516
		{
			get
			{
				// This is the last entry in this numbered range. New colours belong in the
				// matching partial file for their range, since every part of this partial class
				// shares one set of static property names, and a duplicate name would not compile.
				return new PDFPantoneColor(new PDFSeparationColorSpace()
				{
					Colorant = "PANTONE 7516 CVC",
					TintTransform = new PDFExponentialFunction(true)
					{
						C1 = new double[] { 0.0F, 0.52F, 1.0F, 0.35F }
					}
				});
			}
		}
	}
}
