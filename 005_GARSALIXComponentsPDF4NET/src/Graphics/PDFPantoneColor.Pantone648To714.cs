/*
 * Supplies the named spot colors 648 through 714 as static read-only properties of the partial
 * PDFPantoneColor class. Every getter does the same three steps. It builds a
 * PDFExponentialFunction, stores a four-entry C1 array in it, and then wraps a
 * PDFSeparationColorSpace, which pairs a colorant name with that function, in a new
 * PDFPantoneColor. The properties share no state and cache nothing, so each read allocates fresh
 * objects and they can be read in any order. Only the colorant string and the C1 array change from
 * one property to the next.
 */
using GARSALIX.Components.PDF4NET.PDFFunctions;


namespace GARSALIX.Components.PDF4NET.Graphics
{
	public partial class PDFPantoneColor : PDFSeparationColor
	{
		/// <summary>
		/// PANTONE648.
		/// </summary>
		public static PDFPantoneColor PANTONE648
		{
			// The getter runs on every access and has no backing field. Two reads of PANTONE648
			// therefore give two distinct PDFPantoneColor instances, so reference equality between
			// them is false. Changing one returned instance cannot affect what a later read
			// returns.
			get 
			{ 
				// A new function object is made on each call, so the C1 array set next belongs to
				// this color alone. Every getter in this set passes the same true argument.
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// C1 has four entries here, as in every property of this set. The long decimals
				// are the nearest single-precision values widened to double. For example, 0.62f
				// becomes 0.6200000047683716 and 0.52f becomes 0.5199999809265137, so a test that
				// compares an entry with == against 0.62 fails and needs a tolerance.
				tintTransform.C1 = new double[]{1, 0.6200000047683716, 0, 0.5199999809265137};
				// The colorant string follows the form "PANTONE <number> C", with the same number
				// as the property name. In PDF a Separation color space names its ink by this
				// string, so a typo here gives a different ink even when C1 is right. The object
				// initializer sets both Colorant and TintTransform before the space reaches the
				// constructor.
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 648 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE649.
		/// </summary>
		public static PDFPantoneColor PANTONE649
		{
			// This starts a run from 649 to 652 in which every nonzero entry of C1 grows from one
			// color to the next. For example, the first entry goes 0.1, 0.24, 0.38, 0.5, and the
			// third entry stays 0 throughout.
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The first entry is 0.1f widened, which gives 0.10000000149011612, and the last
				// is 0.01f, which gives 0.009999999776482582. Both print with long tails because
				// neither value is an exact binary fraction.
				tintTransform.C1 = new double[]{0.10000000149011612, 0.03999999910593033, 0, 0.009999999776482582};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 649 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE650.
		/// </summary>
		public static PDFPantoneColor PANTONE650
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The fourth entry here, 0.02, doubles to about 0.06 in PANTONE651 and reaches 0.1
				// in PANTONE652, while the third entry stays 0.
				tintTransform.C1 = new double[]{0.23999999463558197, 0.09000000357627869, 0, 0.019999999552965164};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 650 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE651.
		/// </summary>
		public static PDFPantoneColor PANTONE651
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The middle of the 649–652 run: 0.38, 0.18, 0 and 0.06 all lie between the
				// neighbouring values of PANTONE650 and PANTONE652.
				tintTransform.C1 = new double[]{0.3799999952316284, 0.18000000715255737, 0, 0.05999999865889549};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 651 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE652.
		/// </summary>
		public static PDFPantoneColor PANTONE652
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The values 0.5 and 0.25 are exact binary fractions, so they carry no long
				// decimal tail. Only the fourth entry, 0.1, shows the single-precision rounding.
				tintTransform.C1 = new double[]{0.5, 0.25, 0, 0.10000000149011612};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 652 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE653.
		/// </summary>
		public static PDFPantoneColor PANTONE653
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// This C1 matches PANTONE648 in its first three entries (1, 0.62, 0) and differs
				// only in the fourth, 0.2 against 0.52. Editing one of these arrays does not
				// change the other, because each getter builds its own.
				tintTransform.C1 = new double[]{1, 0.6200000047683716, 0, 0.20000000298023224};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 653 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE654.
		/// </summary>
		public static PDFPantoneColor PANTONE654
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The first entry is exactly 1 here, as it is for 648, 653, 655, 661 and 662. Only
				// the second and fourth entries tell these colors apart.
				tintTransform.C1 = new double[]{1, 0.6700000166893005, 0, 0.3799999952316284};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 654 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE655.
		/// </summary>
		public static PDFPantoneColor PANTONE655
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// This fourth entry, 0.52, has the same value as PANTONE648's. The second entry is
				// 0.68 against 0.62, which is the only difference between the two arrays.
				tintTransform.C1 = new double[]{1, 0.6800000071525574, 0, 0.5199999809265137};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 655 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE656.
		/// </summary>
		public static PDFPantoneColor PANTONE656
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// This starts a run from 656 to 660 in which both the third and fourth entries are
				// 0. Only the first two entries vary, for example 0.14 and 0.03 here.
				tintTransform.C1 = new double[]{0.14000000059604645, 0.029999999329447746, 0, 0};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 656 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE657.
		/// </summary>
		public static PDFPantoneColor PANTONE657
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// Within the 656–660 run, the first entry rises 0.14, 0.24, 0.3, 0.55, 0.9, and
				// the second rises 0.03, 0.07, 0.15, 0.3, 0.57.
				tintTransform.C1 = new double[]{0.23999999463558197, 0.07000000029802322, 0, 0};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 657 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE658.
		/// </summary>
		public static PDFPantoneColor PANTONE658
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// Both 0.3 and 0.15 print with long tails (0.30000001192092896 and
				// 0.15000000596046448) because they are single-precision values widened to double.
				tintTransform.C1 = new double[]{0.30000001192092896, 0.15000000596046448, 0, 0};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 658 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE659.
		/// </summary>
		public static PDFPantoneColor PANTONE659
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The values 0.55 and 0.3 sit between PANTONE658's 0.3 and 0.15 and PANTONE660's
				// 0.9 and 0.57, so the 656–660 order holds.
				tintTransform.C1 = new double[]{0.550000011920929, 0.30000001192092896, 0, 0};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 659 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE660.
		/// </summary>
		public static PDFPantoneColor PANTONE660
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// This is the last color of the run with a zero fourth entry; the next two colors
				// have a first entry of exactly 1 again.
				tintTransform.C1 = new double[]{0.8999999761581421, 0.5699999928474426, 0, 0};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 660 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE661.
		/// </summary>
		public static PDFPantoneColor PANTONE661
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// As in PANTONE648 and PANTONE653, the first entry is 1 and the third is 0. The
				// fourth entry, 0.09, is smaller here than in any of those.
				tintTransform.C1 = new double[]{1, 0.6899999976158142, 0, 0.09000000357627869};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 661 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE662.
		/// </summary>
		public static PDFPantoneColor PANTONE662
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The fourth entry doubles from 0.09 in PANTONE661 to 0.18 here. The second entry
				// moves only from 0.69 to 0.71.
				tintTransform.C1 = new double[]{1, 0.7099999785423279, 0, 0.18000000715255737};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 662 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE663.
		/// </summary>
		public static PDFPantoneColor PANTONE663
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// This starts a run from 663 to 669 in which the first two entries stay close to
				// each other. Here they are 0.07 and 0.06.
				tintTransform.C1 = new double[]{0.07000000029802322, 0.05999999865889549, 0, 0};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 663 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE664.
		/// </summary>
		public static PDFPantoneColor PANTONE664
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The third and fourth entries are both 0 here, as in PANTONE663. From PANTONE665
				// on, the fourth entry becomes nonzero.
				tintTransform.C1 = new double[]{0.10999999940395355, 0.09000000357627869, 0, 0};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 664 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE665.
		/// </summary>
		public static PDFPantoneColor PANTONE665
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The fourth entry turns nonzero here at 0.02, which prints as
				// 0.019999999552965164 after widening from single precision.
				tintTransform.C1 = new double[]{0.20000000298023224, 0.17000000178813934, 0, 0.019999999552965164};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 665 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE666.
		/// </summary>
		public static PDFPantoneColor PANTONE666
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The first two entries differ by only 0.01 here (0.31 against 0.3), and the
				// fourth has risen to 0.07.
				tintTransform.C1 = new double[]{0.3100000023841858, 0.30000001192092896, 0, 0.07000000029802322};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 666 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE667.
		/// </summary>
		public static PDFPantoneColor PANTONE667
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// Within the 663–669 run, the first entry still exceeds the second, 0.52 against
				// 0.49, and the fourth has doubled to 0.14.
				tintTransform.C1 = new double[]{0.5199999809265137, 0.49000000953674316, 0, 0.14000000059604645};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 667 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE668.
		/// </summary>
		public static PDFPantoneColor PANTONE668
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The fourth entry, 0.3, is about twice PANTONE667's 0.14. The first two entries
				// stay 0.01 apart.
				tintTransform.C1 = new double[]{0.6499999761581421, 0.6399999856948853, 0, 0.30000001192092896};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 668 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE669.
		/// </summary>
		public static PDFPantoneColor PANTONE669
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// Unlike the earlier colors of the 663–669 run, the second entry (0.78) exceeds
				// the first (0.76) here. The fourth entry, 0.47, is the largest in that run.
				tintTransform.C1 = new double[]{0.7599999904632568, 0.7799999713897705, 0, 0.4699999988079071};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 669 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE670.
		/// </summary>
		public static PDFPantoneColor PANTONE670
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// Three of the four entries are 0, and only the second, 0.13, is set. A render
				// that shows any nonzero value in the other entries does not come from this array.
				tintTransform.C1 = new double[]{0, 0.12999999523162842, 0, 0};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 670 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE671.
		/// </summary>
		public static PDFPantoneColor PANTONE671
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// This starts a run from 671 to 674 in which the third and fourth entries stay 0.
				// The second entry grows 0.2, 0.34, 0.49, 0.67.
				tintTransform.C1 = new double[]{0.009999999776482582, 0.20000000298023224, 0, 0};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 671 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE672.
		/// </summary>
		public static PDFPantoneColor PANTONE672
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The first entry here, 0.03, prints as 0.029999999329447746, which is just below
				// 0.03 after single-precision rounding.
				tintTransform.C1 = new double[]{0.029999999329447746, 0.3400000035762787, 0, 0};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 672 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE673.
		/// </summary>
		public static PDFPantoneColor PANTONE673
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The second entry, 0.49, shares its widened value 0.49000000953674316 with the
				// second entry of PANTONE667.
				tintTransform.C1 = new double[]{0.05999999865889549, 0.49000000953674316, 0, 0};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 673 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE674.
		/// </summary>
		public static PDFPantoneColor PANTONE674
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// This is the end of the 671–674 run. The first entry has reached 0.09 and the
				// second 0.67.
				tintTransform.C1 = new double[]{0.09000000357627869, 0.6700000166893005, 0, 0};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 674 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE675.
		/// </summary>
		public static PDFPantoneColor PANTONE675
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The second entry is exactly 1. The small first and fourth entries, 0.17 and
				// 0.03, are the only other nonzero values.
				tintTransform.C1 = new double[]{0.17000000178813934, 1, 0, 0.029999999329447746};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 675 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE676.
		/// </summary>
		public static PDFPantoneColor PANTONE676
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The second entry is exactly 1, as in PANTONE675. The fourth entry, 0.22, is
				// larger than the first, 0.06, which is the reverse of PANTONE675.
				tintTransform.C1 = new double[]{0.05999999865889549, 1, 0, 0.2199999988079071};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 676 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE677.
		/// </summary>
		public static PDFPantoneColor PANTONE677
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// This starts a run from 677 to 682 in which the second entry grows 0.13, 0.21,
				// 0.27, 0.43, 0.61, 0.79, and the third entry stays 0.
				tintTransform.C1 = new double[]{0.019999999552965164, 0.12999999523162842, 0, 0};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 677 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE678.
		/// </summary>
		public static PDFPantoneColor PANTONE678
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The third and fourth entries are 0. Only the first two entries change from
				// PANTONE677, to 0.03 and 0.21.
				tintTransform.C1 = new double[]{0.029999999329447746, 0.20999999344348907, 0, 0};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 678 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE679.
		/// </summary>
		public static PDFPantoneColor PANTONE679
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The first entry, 0.05, prints as 0.05000000074505806, which is slightly above
				// 0.05 after widening, unlike 0.03, which lands slightly below.
				tintTransform.C1 = new double[]{0.05000000074505806, 0.27000001072883606, 0, 0};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 679 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE680.
		/// </summary>
		public static PDFPantoneColor PANTONE680
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The fourth entry becomes nonzero here at 0.02 and keeps rising through
				// PANTONE682.
				tintTransform.C1 = new double[]{0.10000000149011612, 0.4300000071525574, 0, 0.019999999552965164};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 680 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE681.
		/// </summary>
		public static PDFPantoneColor PANTONE681
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The entries are 0.21, 0.61, 0 and 0.04. The fourth entry has doubled from
				// PANTONE680's 0.02.
				tintTransform.C1 = new double[]{0.20999999344348907, 0.6100000143051147, 0, 0.03999999910593033};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 681 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE682.
		/// </summary>
		public static PDFPantoneColor PANTONE682
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The first entry, 0.25, is an exact binary fraction and has no tail, while 0.79
				// and 0.12 show single-precision rounding.
				tintTransform.C1 = new double[]{0.25, 0.7900000214576721, 0, 0.11999999731779099};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 682 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE683.
		/// </summary>
		public static PDFPantoneColor PANTONE683
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The second entry is exactly 1 again, as in PANTONE675 and PANTONE676. The fourth
				// entry, 0.43, is the largest of those three.
				tintTransform.C1 = new double[]{0.10999999940395355, 1, 0, 0.4300000071525574};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 683 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE684.
		/// </summary>
		public static PDFPantoneColor PANTONE684
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// This starts a run from 684 to 686 in which the first and third entries are both
				// 0. Only the second and fourth entries are set.
				tintTransform.C1 = new double[]{0, 0.17000000178813934, 0, 0.019999999552965164};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 684 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE685.
		/// </summary>
		public static PDFPantoneColor PANTONE685
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The second entry, 0.25, is exact, and the fourth is 0.03. Both grow slightly
				// from PANTONE684.
				tintTransform.C1 = new double[]{0, 0.25, 0, 0.029999999329447746};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 685 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE686.
		/// </summary>
		public static PDFPantoneColor PANTONE686
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The entries are 0, 0.3, 0 and 0.05, which ends the run with a zero first entry
				// before PANTONE687 sets the first entry to 0.02.
				tintTransform.C1 = new double[]{0, 0.30000001192092896, 0, 0.05000000074505806};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 686 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE687.
		/// </summary>
		public static PDFPantoneColor PANTONE687
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// This starts a run from 687 to 689 in which the first entry is small and grows
				// 0.02, 0.05, 0.07, while the third entry stays 0.
				tintTransform.C1 = new double[]{0.019999999552965164, 0.4399999976158142, 0, 0.11999999731779099};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 687 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE688.
		/// </summary>
		public static PDFPantoneColor PANTONE688
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The fourth entry, 0.19, prints as 0.1899999976158142. The second entry is 0.57,
				// the same single-precision value that PANTONE660 uses.
				tintTransform.C1 = new double[]{0.05000000074505806, 0.5699999928474426, 0, 0.1899999976158142};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 688 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE689.
		/// </summary>
		public static PDFPantoneColor PANTONE689
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The second entry, 0.77, is the largest before PANTONE690's 0.97. The fourth
				// entry has risen to 0.34.
				tintTransform.C1 = new double[]{0.07000000029802322, 0.7699999809265137, 0, 0.3400000035762787};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 689 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE690.
		/// </summary>
		public static PDFPantoneColor PANTONE690
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The first and third entries are 0. The second entry is close to 1 at 0.97, and
				// the fourth, 0.59, is the largest fourth entry in this set.
				tintTransform.C1 = new double[]{0, 0.9700000286102295, 0, 0.5899999737739563};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 690 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE691.
		/// </summary>
		public static PDFPantoneColor PANTONE691
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// This is the first color in this set with a nonzero third entry, 0.08. From here
				// through PANTONE714 the first entry is 0 in every array.
				tintTransform.C1 = new double[]{0, 0.15000000596046448, 0.07999999821186066, 0.009999999776482582};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 691 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE692.
		/// </summary>
		public static PDFPantoneColor PANTONE692
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// This is part of a run from 691 to 697 in which all three nonzero entries grow
				// together. Here they are 0.23, 0.1 and 0.02.
				tintTransform.C1 = new double[]{0, 0.23000000417232513, 0.10000000149011612, 0.019999999552965164};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 692 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE693.
		/// </summary>
		public static PDFPantoneColor PANTONE693
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The entries are 0, 0.3, 0.12 and 0.06. The third and fourth entries keep their
				// order, with the third larger.
				tintTransform.C1 = new double[]{0, 0.30000001192092896, 0.11999999731779099, 0.05999999865889549};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 693 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE694.
		/// </summary>
		public static PDFPantoneColor PANTONE694
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The third entry, 0.21, is about twice PANTONE693's 0.12, while the second entry
				// moves only from 0.3 to 0.36.
				tintTransform.C1 = new double[]{0, 0.36000001430511475, 0.20999999344348907, 0.10000000149011612};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 694 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE695.
		/// </summary>
		public static PDFPantoneColor PANTONE695
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The second entry, 0.5, is exact. The third and fourth entries, 0.28 and 0.2,
				// show single-precision tails.
				tintTransform.C1 = new double[]{0, 0.5, 0.2800000011920929, 0.20000000298023224};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 695 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE696.
		/// </summary>
		public static PDFPantoneColor PANTONE696
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The fourth entry, 0.32, comes close to the third entry, 0.36, in this array.
				tintTransform.C1 = new double[]{0, 0.6000000238418579, 0.36000001430511475, 0.3199999928474426};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 696 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE697.
		/// </summary>
		public static PDFPantoneColor PANTONE697
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The end of the 691–697 run: 0.68, 0.47 and 0.42 are its largest values.
				tintTransform.C1 = new double[]{0, 0.6800000071525574, 0.4699999988079071, 0.41999998688697815};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 697 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE698.
		/// </summary>
		public static PDFPantoneColor PANTONE698
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// This starts a run from 698 to 701 in which the fourth entry is 0. Only the
				// second and third entries grow, here 0.16 and 0.08.
				tintTransform.C1 = new double[]{0, 0.1599999964237213, 0.07999999821186066, 0};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 698 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE699.
		/// </summary>
		public static PDFPantoneColor PANTONE699
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The third entry, 0.1, matches PANTONE692's third entry, but the fourth entry
				// here is 0 instead of 0.02.
				tintTransform.C1 = new double[]{0, 0.23999999463558197, 0.10000000149011612, 0};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 699 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE700.
		/// </summary>
		public static PDFPantoneColor PANTONE700
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The entries are 0, 0.36, 0.14 and 0. The second entry matches PANTONE694's, and
				// the third matches PANTONE656's first entry.
				tintTransform.C1 = new double[]{0, 0.36000001430511475, 0.14000000059604645, 0};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 700 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE701.
		/// </summary>
		public static PDFPantoneColor PANTONE701
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The second entry, 0.45, prints as 0.44999998807907104, which is below 0.45 after
				// widening.
				tintTransform.C1 = new double[]{0, 0.44999998807907104, 0.20000000298023224, 0};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 701 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE702.
		/// </summary>
		public static PDFPantoneColor PANTONE702
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The fourth entry becomes nonzero again at 0.05 and grows to 0.16 and 0.29 in
				// PANTONE703 and PANTONE704.
				tintTransform.C1 = new double[]{0, 0.6899999976158142, 0.3400000035762787, 0.05000000074505806};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 702 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE703.
		/// </summary>
		public static PDFPantoneColor PANTONE703
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The third entry, 0.54, prints as 0.5400000214576721 after single-precision
				// rounding.
				tintTransform.C1 = new double[]{0, 0.8299999833106995, 0.5400000214576721, 0.1599999964237213};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 703 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE704.
		/// </summary>
		public static PDFPantoneColor PANTONE704
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The end of the 702–704 run. The second and third entries, 0.9 and 0.72, are its
				// largest values.
				tintTransform.C1 = new double[]{0, 0.8999999761581421, 0.7200000286102295, 0.28999999165534973};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 704 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE705.
		/// </summary>
		public static PDFPantoneColor PANTONE705
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// This starts a run from 705 to 711 that has a zero fourth entry up to PANTONE710.
				// Here the set values are 0.09 and 0.06.
				tintTransform.C1 = new double[]{0, 0.09000000357627869, 0.05999999865889549, 0};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 705 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE706.
		/// </summary>
		public static PDFPantoneColor PANTONE706
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The values 0.17 and 0.1 roughly double PANTONE705's 0.09 and 0.06.
				tintTransform.C1 = new double[]{0, 0.17000000178813934, 0.10000000149011612, 0};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 706 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE707.
		/// </summary>
		public static PDFPantoneColor PANTONE707
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// This C1 is identical to PANTONE707's neighbour PANTONE700 except for its second
				// entry, 0.3 against 0.36.
				tintTransform.C1 = new double[]{0, 0.30000001192092896, 0.14000000059604645, 0};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 707 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE708.
		/// </summary>
		public static PDFPantoneColor PANTONE708
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The entries are 0, 0.46, 0.22 and 0, which keep the third entry at roughly half
				// of the second.
				tintTransform.C1 = new double[]{0, 0.46000000834465027, 0.2199999988079071, 0};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 708 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE709.
		/// </summary>
		public static PDFPantoneColor PANTONE709
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The second entry, 0.66, exceeds PANTONE708's 0.46, and the third entry rises to
				// 0.38.
				tintTransform.C1 = new double[]{0, 0.6600000262260437, 0.3799999952316284, 0};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 709 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE710.
		/// </summary>
		public static PDFPantoneColor PANTONE710
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The values 0.79 and 0.58 are the largest in the 705–710 run, and the fourth
				// entry is still 0.
				tintTransform.C1 = new double[]{0, 0.7900000214576721, 0.5799999833106995, 0};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 710 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE711.
		/// </summary>
		public static PDFPantoneColor PANTONE711
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The second entry is exactly 1 and the third is 0.8. A small fourth entry of 0.02
				// closes the 705–711 run.
				tintTransform.C1 = new double[]{0, 1, 0.800000011920929, 0.019999999552965164};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 711 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE712.
		/// </summary>
		public static PDFPantoneColor PANTONE712
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// This starts a run from 712 to 714 in which the third entry exceeds the second,
				// here 0.31 against 0.14, and the first and fourth entries are 0.
				tintTransform.C1 = new double[]{0, 0.14000000059604645, 0.3100000023841858, 0};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 712 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE713.
		/// </summary>
		public static PDFPantoneColor PANTONE713
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The third entry, 0.41, is about twice the second, 0.19.
				tintTransform.C1 = new double[]{0, 0.1899999976158142, 0.4099999964237213, 0};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 713 C", TintTransform = tintTransform } );
			}

		}


		/// <summary>
		/// PANTONE714.
		/// </summary>
		public static PDFPantoneColor PANTONE714
		{
			get 
			{ 
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// This is the last color in this part of the class. Its third entry, 0.55, prints
				// as 0.550000011920929, and its second entry, 0.27, matches PANTONE679's.
				tintTransform.C1 = new double[]{0, 0.27000001072883606, 0.550000011920929, 0};
				return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 714 C", TintTransform = tintTransform } );
			}

		}


	}
}
