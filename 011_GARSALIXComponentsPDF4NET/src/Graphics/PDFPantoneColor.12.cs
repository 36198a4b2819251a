using GARSALIX.Components.PDF4NET.PDFFunctions;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Special separation color from standard pantone library
	/// </summary>
	public partial class PDFPantoneColor : PDFSeparationColor
	{
		#region "Predefined common colors"

		/// <summary>
		/// Pantone color designated by code PANTONE613
		/// </summary>
		public static PDFPantoneColor PANTONE613
		{
			// Every read builds a new color, a new tint function and a new color space, so two
			// reads of PANTONE613 never share an object, and changing one returned instance leaves
			// later reads untouched. The same holds for every property in this region. It also
			// means each read allocates, so a caller that applies one shade many times can read it
			// once and keep the instance.
			get
			{
				// The tint transform maps the single tint value of the separation to amounts of
				// the four process inks. It is only used on output that has no ink matching the
				// colorant name. A device that has that ink prints it directly and ignores this
				// function.
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				// C1 is the output at full tint. For an exponential interpolation function, x = 1
				// gives C0 + 1^N·(C1 − C0) = C1 whatever C0 and N are. Full-strength 613 therefore
				// becomes 0, 0.04, 1 and 0.3 of the four process components, that is 0%, 4%, 100%
				// and 30% ink. There must be exactly four entries, one per process ink, and each
				// stays within 0 to 1. The f-suffixed literals are floats widened to double, so
				// 0.04f is stored as about 0.0399999991 and 0.3f as about 0.3000000119. The plain
				// literals 0 and 1 are exact.
				tint.C1 = new double[] { 0, 0.04f, 1, 0.3f };
				// The object initializer sets Colorant and TintTransform before the constructor
				// receives the space, so the color never wraps a space that lacks them. Colorant
				// is the separation name written into the document, and output devices look the
				// ink up by this exact text, including the space and the trailing "C". Changing
				// the string changes which ink is matched. The property name drops the space and
				// the suffix, so the two are kept in step by hand.
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 613 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE614
		/// </summary>
		public static PDFPantoneColor PANTONE614
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				// Here no component reaches 1. At full tint 614 is 0, 0, 0.2 and 0.04, so even
				// 100% tint lays at most 20% of any process ink.
				tint.C1 = new double[] { 0, 0, 0.2f, 0.04f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 614 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE615
		/// </summary>
		public static PDFPantoneColor PANTONE615
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0, 0.01f, 0.27f, 0.06f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 615 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE616
		/// </summary>
		public static PDFPantoneColor PANTONE616
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0, 0.02f, 0.35f, 0.09f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 616 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE617
		/// </summary>
		public static PDFPantoneColor PANTONE617
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0, 0.02f, 0.48f, 0.17f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 617 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE618
		/// </summary>
		public static PDFPantoneColor PANTONE618
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0, 0.03f, 0.87f, 0.3f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 618 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE619
		/// </summary>
		public static PDFPantoneColor PANTONE619
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0, 0.04f, 1, 0.43f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 619 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE620
		/// </summary>
		public static PDFPantoneColor PANTONE620
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0, 0.05f, 1, 0.53f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 620 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE621
		/// </summary>
		public static PDFPantoneColor PANTONE621
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				// From this shade on, the first component carries the largest share and the second
				// is zero. For 621 at full tint that is 13% of the first ink and 10% of the third.
				tint.C1 = new double[] { 0.13f, 0, 0.1f, 0.02f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 621 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE622
		/// </summary>
		public static PDFPantoneColor PANTONE622
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0.24f, 0, 0.19f, 0.04f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 622 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE623
		/// </summary>
		public static PDFPantoneColor PANTONE623
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0.32f, 0, 0.24f, 0.1f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 623 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE624
		/// </summary>
		public static PDFPantoneColor PANTONE624
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0.44f, 0, 0.35f, 0.2f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 624 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE625
		/// </summary>
		public static PDFPantoneColor PANTONE625
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0.56f, 0, 0.44f, 0.33f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 625 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE626
		/// </summary>
		public static PDFPantoneColor PANTONE626
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0.76f, 0, 0.64f, 0.62f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 626 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE627
		/// </summary>
		public static PDFPantoneColor PANTONE627
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				// 0.75 has no f suffix, so it is stored as the exact double 0.75. Its neighbours
				// carry float rounding: 0.9f widens to about 0.8999999762 and 0.83f to about
				// 0.8299999833.
				tint.C1 = new double[] { 0.9f, 0, 0.75, 0.83f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 627 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE628
		/// </summary>
		public static PDFPantoneColor PANTONE628
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				// The last component is zero, so at full tint this shade lays none of the fourth
				// ink. The same holds for 629, 630 and 635 to 638.
				tint.C1 = new double[] { 0.19f, 0, 0.06f, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 628 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE629
		/// </summary>
		public static PDFPantoneColor PANTONE629
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0.34f, 0, 0.09f, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 629 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE630
		/// </summary>
		public static PDFPantoneColor PANTONE630
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0.47f, 0, 0.11f, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 630 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE631
		/// </summary>
		public static PDFPantoneColor PANTONE631
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0.67f, 0, 0.12f, 0.02f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 631 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE632
		/// </summary>
		public static PDFPantoneColor PANTONE632
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0.92f, 0, 0.15f, 0.05f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 632 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE633
		/// </summary>
		public static PDFPantoneColor PANTONE633
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				// 1 and 0.25 are exact doubles, while 0.1f widens to about 0.1000000015. 1 means
				// 100% of the first ink at full tint.
				tint.C1 = new double[] { 1, 0, 0.1f, 0.25 };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 633 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE634
		/// </summary>
		public static PDFPantoneColor PANTONE634
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 1, 0, 0.09f, 0.4f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 634 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE635
		/// </summary>
		public static PDFPantoneColor PANTONE635
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0.32f, 0, 0.08f, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 635 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE636
		/// </summary>
		public static PDFPantoneColor PANTONE636
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0.45f, 0, 0.09f, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 636 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE637
		/// </summary>
		public static PDFPantoneColor PANTONE637
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0.55f, 0, 0.09f, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 637 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE638
		/// </summary>
		public static PDFPantoneColor PANTONE638
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0.83f, 0, 0.1f, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 638 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE639
		/// </summary>
		public static PDFPantoneColor PANTONE639
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 1, 0, 0.05f, 0.05f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 639 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE640
		/// </summary>
		public static PDFPantoneColor PANTONE640
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				// Two components are zero, so at full tint only the first and fourth inks are
				// used: 100% and 22%.
				tint.C1 = new double[] { 1, 0, 0, 0.22f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 640 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE641
		/// </summary>
		public static PDFPantoneColor PANTONE641
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 1, 0.04f, 0, 0.3f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 641 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE642
		/// </summary>
		public static PDFPantoneColor PANTONE642
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0.16f, 0.04f, 0, 0.02f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 642 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE643
		/// </summary>
		public static PDFPantoneColor PANTONE643
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				// 0.25 has no f suffix and is an exact double, whereas 0.07f widens to about
				// 0.0700000003 and 0.04f to about 0.0399999991.
				tint.C1 = new double[] { 0.25, 0.07f, 0, 0.04f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 643 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE644
		/// </summary>
		public static PDFPantoneColor PANTONE644
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0.42f, 0.15f, 0, 0.06f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 644 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE645
		/// </summary>
		public static PDFPantoneColor PANTONE645
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0.55f, 0.24f, 0, 0.09f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 645 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE646
		/// </summary>
		public static PDFPantoneColor PANTONE646
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0.65f, 0.3f, 0, 0.11f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 646 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE647
		/// </summary>
		public static PDFPantoneColor PANTONE647
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 1, 0.56f, 0, 0.23f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 647 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE648
		/// </summary>
		public static PDFPantoneColor PANTONE648
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 1, 0.62f, 0, 0.52f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 648 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE649
		/// </summary>
		public static PDFPantoneColor PANTONE649
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0.1f, 0.04f, 0, 0.01f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 649 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE650
		/// </summary>
		public static PDFPantoneColor PANTONE650
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0.24f, 0.09f, 0, 0.02f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 650 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE651
		/// </summary>
		public static PDFPantoneColor PANTONE651
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0.38f, 0.18f, 0, 0.06f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 651 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE652
		/// </summary>
		public static PDFPantoneColor PANTONE652
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				// Only 0.1f goes through float here. 0.5 and 0.25 are written as doubles and
				// stored exactly, so full-tint output is 0.5, 0.25, 0 and about 0.1000000015.
				tint.C1 = new double[] { 0.5, 0.25, 0, 0.1f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 652 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE653
		/// </summary>
		public static PDFPantoneColor PANTONE653
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 1, 0.62f, 0, 0.2f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 653 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE654
		/// </summary>
		public static PDFPantoneColor PANTONE654
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 1, 0.67f, 0, 0.38f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 654 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE655
		/// </summary>
		public static PDFPantoneColor PANTONE655
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 1, 0.68f, 0, 0.52f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 655 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE656
		/// </summary>
		public static PDFPantoneColor PANTONE656
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				// Only the first two components are non-zero at full tint: 14% and 3%. The third
				// and fourth inks stay at zero.
				tint.C1 = new double[] { 0.14f, 0.03f, 0, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 656 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE657
		/// </summary>
		public static PDFPantoneColor PANTONE657
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0.24f, 0.07f, 0, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 657 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE658
		/// </summary>
		public static PDFPantoneColor PANTONE658
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0.3f, 0.15f, 0, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 658 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE659
		/// </summary>
		public static PDFPantoneColor PANTONE659
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0.55f, 0.3f, 0, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 659 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE660
		/// </summary>
		public static PDFPantoneColor PANTONE660
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0.9f, 0.57f, 0, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 660 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE661
		/// </summary>
		public static PDFPantoneColor PANTONE661
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 1, 0.69f, 0, 0.09f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 661 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE662
		/// </summary>
		public static PDFPantoneColor PANTONE662
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 1, 0.71f, 0, 0.18f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 662 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE663
		/// </summary>
		public static PDFPantoneColor PANTONE663
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0.07f, 0.06f, 0, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 663 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE664
		/// </summary>
		public static PDFPantoneColor PANTONE664
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0.11f, 0.09f, 0, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 664 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE665
		/// </summary>
		public static PDFPantoneColor PANTONE665
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0.2f, 0.17f, 0, 0.02f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 665 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE666
		/// </summary>
		public static PDFPantoneColor PANTONE666
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0.31f, 0.3f, 0, 0.07f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 666 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE667
		/// </summary>
		public static PDFPantoneColor PANTONE667
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0.52f, 0.49f, 0, 0.14f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 667 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE668
		/// </summary>
		public static PDFPantoneColor PANTONE668
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0.65f, 0.64f, 0, 0.3f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 668 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE669
		/// </summary>
		public static PDFPantoneColor PANTONE669
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0.76f, 0.78f, 0, 0.47f };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 669 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE670
		/// </summary>
		public static PDFPantoneColor PANTONE670
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				// A single non-zero component: full-tint 670 becomes 13% of the second ink and
				// nothing of the others.
				tint.C1 = new double[] { 0, 0.13f, 0, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 670 C",
								TintTransform = tint
							}
						);
			}
		}

		/// <summary>
		/// Pantone color designated by code PANTONE671
		/// </summary>
		public static PDFPantoneColor PANTONE671
		{
			get
			{
				PDFExponentialFunction tint = new PDFExponentialFunction(true);
				tint.C1 = new double[] { 0.01f, 0.2f, 0, 0 };
				return new PDFPantoneColor(new PDFSeparationColorSpace()
							{
								Colorant = "PANTONE 671 C",
								TintTransform = tint
							}
						);
			}
		}
		#endregion
	}
}
