/*
 * Supplies named spot colors as static properties. Each getter builds a tint transform from a
 * fixed four-entry C1 array, pairs it with a colorant name in a new separation color space, and
 * passes that space to the PDFPantoneColor constructor. Nothing is cached or shared between
 * properties, so every read returns fresh objects. A caller may change a returned color or its
 * function without affecting later reads. The properties need no call order and read no instance
 * state.
 */
namespace GARSALIX.Components.PDF4NET.Graphics
{
    using GARSALIX.Components.PDF4NET;
    using GARSALIX.Components.PDF4NET.PDFFunctions;
    using System.Runtime.CompilerServices;

    public partial class PDFPantoneColor : PDFSeparationColor
    {
        /// <summary>
        /// Four C1 entries give the tint transform four outputs per tint value. Every C1 entry in
        /// these properties lies between 0 and 1 inclusive. In this entry all four values are
        /// nonzero.
        /// </summary>
        public static PDFPantoneColor PANTONE464
        {
            // Builds the color anew on every read, so ReferenceEquals on two reads of this
            // property is false even though their colorant names and C1 arrays match. Cache the
            // result if one shared instance is wanted.
            get
            {
                // In a PDF Type 2 exponential function the output for tint t is C0 + t^N × (C1 −
                // C0). With C0 all zeros and N equal to 1, tint 0.5 here gives 0.05, 0.245, 0.5
                // and 0.175, and tint 1 gives C1 itself.
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.10000000149011612, 0.49000000953674316, 1.0, 0.34999999403953552 }
                };
                // The Colorant string, with its space and trailing " C", is the separation name
                // written for this color. The property name drops both, so code that looks colors
                // up by colorant must use the string form.
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 464 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// A zero fourth entry means that output does not change with tint under the Type 2 formula
        /// when C0 is zero, because C1 − C0 is then zero for that component.
        /// </summary>
        public static PDFPantoneColor PANTONE465
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.20000000298023224, 0.31999999284744263, 0.57999998331069946, 0.0 }
                };
                // The separation space is created inline and handed straight to the constructor,
                // so no other code holds a reference to it when the constructor runs.
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 465 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// From 465 to 468 the fourth entry stays zero while the other three shrink at each step.
        /// For example, the first entry goes 0.20, 0.12, 0.09, 0.06.
        /// </summary>
        public static PDFPantoneColor PANTONE466
        {
            get
            {
                // Worked case, assuming C0 zeros and N of 1: tint 0.25 gives 0.03, 0.055, 0.1075
                // and 0. Each output is a quarter of its C1 entry.
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.11999999731779099, 0.2199999988079071, 0.4300000071525574, 0.0 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 466 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Keeps the pattern of its neighbours: a fresh function, a fresh four-entry array and a
        /// matching "PANTONE 467 C" name. Editing one property's numbers leaves the others
        /// untouched.
        /// </summary>
        public static PDFPantoneColor PANTONE467
        {
            get
            {
                // 0.09000000357627869 is the double value of the single-precision number nearest
                // 0.09. An exact == test against the literal 0.09 is false, so compare these
                // entries with a tolerance.
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.09000000357627869, 0.15000000596046448, 0.3400000035762787, 0.0 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 467 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// The lightest step of the 465–468 run. Each of its nonzero entries is the smallest in
        /// that run.
        /// </summary>
        public static PDFPantoneColor PANTONE468
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.05999999865889549, 0.09000000357627869, 0.23000000417232513, 0.0 }
                };
                // The Colorant and TintTransform are set by object initializer before the space
                // reaches the constructor, so the constructor sees both already filled in.
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 468 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// From 4625 to 4685 the first entry is zero, and the other three fall at every step. For
        /// example, the second entry goes 0.60, 0.48, 0.37, 0.26, 0.18, 0.11, 0.07, so full-tint
        /// output shrinks along the run.
        /// </summary>
        public static PDFPantoneColor PANTONE4625
        {
            get
            {
                // 0.60000002384185791 is the nearest single-precision value to 0.6, held as a
                // double. Round it or use a tolerance before matching it against two-decimal
                // figures.
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.60000002384185791, 1.0, 0.79000002145767212 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 4625 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Second step of the 4625 run; its third entry 0.96 is the only one in that run between
        /// 0.68 and 1.0.
        /// </summary>
        public static PDFPantoneColor PANTONE4635
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.47999998927116394, 0.9599999785423279, 0.43999999761581421 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 4635 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Third step of the 4625 run, with second, third and fourth entries of 0.37, 0.68 and
        /// 0.28.
        /// </summary>
        public static PDFPantoneColor PANTONE4645
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.37000000476837158, 0.68000000715255737, 0.2800000011920929 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 4645 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Worked case: at tint 1 the Type 2 formula returns C1 exactly, here 0, 0.26, 0.45 and
        /// 0.18, whatever C0 and N are.
        /// </summary>
        public static PDFPantoneColor PANTONE4655
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.25999999046325684, 0.44999998807907104, 0.18000000715255737 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 4655 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Fifth step of the 4625 run; its fourth entry 0.10 carries the same long single-precision
        /// tail as the 0.10 entries elsewhere.
        /// </summary>
        public static PDFPantoneColor PANTONE4665
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.18000000715255737, 0.31999999284744263, 0.10000000149011612 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 4665 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Sixth step of the 4625 run, with second, third and fourth entries of 0.11, 0.21 and
        /// 0.06.
        /// </summary>
        public static PDFPantoneColor PANTONE4675
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.10999999940395355, 0.20999999344348907, 0.05999999865889549 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 4675 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Last step of the 4625 run. Its entries of 0.07, 0.14 and 0.04 are the smallest in that
        /// run.
        /// </summary>
        public static PDFPantoneColor PANTONE4685
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.07000000029802322, 0.14000000059604645, 0.03999999910593033 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 4685 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// A third entry of exactly 1.0 means that output reaches 1 at full tint. When C0 is zero
        /// and N is 1, that output equals the tint itself.
        /// </summary>
        public static PDFPantoneColor PANTONE469
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.51999998092651367, 1.0, 0.62000000476837158 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 469 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Like 469, this entry has a zero first entry and 1.0 third entry, but a smaller fourth
        /// entry: 0.33 against 0.62.
        /// </summary>
        public static PDFPantoneColor PANTONE470
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.57999998331069946, 1.0, 0.33000001311302185 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 470 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Last of the 469–471 group with a third entry of 1.0. Its fourth entry, 0.18, is the
        /// smallest of the three.
        /// </summary>
        public static PDFPantoneColor PANTONE471
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.5899999737739563, 1.0, 0.18000000715255737 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 471 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// From 472 to 475 both the first and fourth entries are zero, so only the middle two
        /// outputs vary with tint. Those two fall at each step.
        /// </summary>
        public static PDFPantoneColor PANTONE472
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.34000000357627869, 0.5199999809265137, 0.0 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 472 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// The second and third entries here are 0.23 and 0.36, between those of 472 and 474.
        /// </summary>
        public static PDFPantoneColor PANTONE473
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.23000000417232513, 0.36000001430511475, 0.0 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 473 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Only two outputs of this color change with tint; at tint 0.5 under C0 zeros and N of 1
        /// they are 0.075 and 0.13.
        /// </summary>
        public static PDFPantoneColor PANTONE474
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.15000000596046448, 0.25999999046325684, 0.0 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 474 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Lightest of the 472–475 run, with middle entries of 0.11 and 0.20.
        /// </summary>
        public static PDFPantoneColor PANTONE475
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.10999999940395355, 0.20000000298023224, 0.0 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 475 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// From 4695 to 4755 the first entry is zero and the other three fall at each step. The
        /// second entry goes 0.81, 0.62, 0.42, 0.32, 0.22, 0.17, 0.10.
        /// </summary>
        public static PDFPantoneColor PANTONE4695
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.81000000238418579, 1.0, 0.76999998092651367 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 4695 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Second step of the 4695 run; its third entry 0.71 is the first in that run below 1.0.
        /// </summary>
        public static PDFPantoneColor PANTONE4705
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.62000000476837158, 0.70999997854232788, 0.49000000953674316 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 4705 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Third step of the 4695 run, with entries 0.42, 0.45 and 0.34 after the leading zero.
        /// </summary>
        public static PDFPantoneColor PANTONE4715
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.41999998688697815, 0.44999998807907104, 0.34000000357627869 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 4715 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// The fourth entry 0.25 is exactly representable in binary, so unlike its neighbours it
        /// has no long tail and compares equal to the literal 0.25.
        /// </summary>
        public static PDFPantoneColor PANTONE4725
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.31999999284744263, 0.34999999403953552, 0.25 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 4725 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Fifth step of the 4695 run, with entries 0.22, 0.23 and 0.15 after the leading zero.
        /// </summary>
        public static PDFPantoneColor PANTONE4735
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.2199999988079071, 0.23000000417232513, 0.15000000596046448 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 4735 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Sixth step of the 4695 run, with entries 0.17, 0.18 and 0.10 after the leading zero.
        /// </summary>
        public static PDFPantoneColor PANTONE4745
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.17000000178813934, 0.18000000715255737, 0.10000000149011612 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 4745 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Last step of the 4695 run, with the smallest entries in that run: 0.10, 0.12 and 0.06.
        /// </summary>
        public static PDFPantoneColor PANTONE4755
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.10000000149011612, 0.11999999731779099, 0.05999999865889549 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 4755 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// From 476 to 478 all four entries are nonzero and the third is 1.0. The first entry falls
        /// from 0.57 to 0.50 to 0.40.
        /// </summary>
        public static PDFPantoneColor PANTONE476
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.5699999928474426, 0.800000011920929, 1.0, 0.44999998807907104 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 476 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Worked case under C0 zeros and N of 1: tint 0.2 gives 0.1, 0.17, 0.2 and 0.07.
        /// </summary>
        public static PDFPantoneColor PANTONE477
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.5, 0.85000002384185791, 1.0, 0.34999999403953552 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 477 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Last of the 476–478 group; its second entry, 0.86, is the largest of the three.
        /// </summary>
        public static PDFPantoneColor PANTONE478
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.40000000596046448, 0.86000001430511475, 1.0, 0.30000001192092896 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 478 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// From 479 to 482 the first entry is nonzero and the fourth is zero. The other three
        /// entries fall at each step, e.g. the first goes 0.30, 0.15, 0.09, 0.05.
        /// </summary>
        public static PDFPantoneColor PANTONE479
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.30000001192092896, 0.47999998927116394, 0.56999999284744263, 0.0 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 479 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Second step of the 479 run, with entries 0.15, 0.29 and 0.33 before the zero fourth
        /// entry.
        /// </summary>
        public static PDFPantoneColor PANTONE480
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.15000000596046448, 0.28999999165534973, 0.33000001311302185, 0.0 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 480 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Third step of the 479 run, with entries 0.09, 0.19 and 0.23 before the zero fourth
        /// entry.
        /// </summary>
        public static PDFPantoneColor PANTONE481
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.09000000357627869, 0.18999999761581421, 0.23000000417232513, 0.0 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 481 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Lightest of the 479–482 run, with entries 0.05, 0.11 and 0.15 before the zero fourth
        /// entry.
        /// </summary>
        public static PDFPantoneColor PANTONE482
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.05000000074505806, 0.10999999940395355, 0.15000000596046448, 0.0 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 482 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// From 483 to 485 the first entry is zero and the third is 1.0. The fourth entry falls
        /// from 0.60 to 0.29 to 0.
        /// </summary>
        public static PDFPantoneColor PANTONE483
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.91000002622604370, 1.0, 0.60000002384185791 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 483 C", TintTransform = tintTransform });
            }
        }

        public static PDFPantoneColor PANTONE484
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.949999988079071, 1.0, 0.28999999165534973 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 484 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// With both first and fourth entries zero, only two outputs respond to tint. At tint 0.5,
        /// with C0 zeros and N of 1, they are 0.475 and 0.5.
        /// </summary>
        public static PDFPantoneColor PANTONE485
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.949999988079071, 1.0, 0.0 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 485 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// From 486 to 489 the third entry is below the second, unlike most of the colors above.
        /// Both entries fall at each step while the outer two stay zero.
        /// </summary>
        public static PDFPantoneColor PANTONE486
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.46999999880790710, 0.40999999642372131, 0.0 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 486 C", TintTransform = tintTransform });
            }
        }

        public static PDFPantoneColor PANTONE487
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.34999999403953552, 0.28000000119209290, 0.0 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 487 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Third step of the 486 run, with middle entries of 0.26 and 0.19.
        /// </summary>
        public static PDFPantoneColor PANTONE488
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.25999999046325684, 0.18999999761581421, 0.0 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 488 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Lightest of the 486–489 run, with middle entries of 0.15 and 0.11.
        /// </summary>
        public static PDFPantoneColor PANTONE489
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.15000000596046448, 0.10999999940395355, 0.0 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 489 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// From 490 to 492 the first entry is zero and the fourth falls from 0.72 to 0.52 to 0.30.
        /// The third entry is 1.0 for the first two.
        /// </summary>
        public static PDFPantoneColor PANTONE490
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.74000000953674316, 1.0, 0.72000002861022949 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 490 C", TintTransform = tintTransform });
            }
        }

        public static PDFPantoneColor PANTONE491
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.79000002145767212, 1.0, 0.51999998092651367 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 491 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Here the third entry drops to 0.66, just below the second entry of 0.70.
        /// </summary>
        public static PDFPantoneColor PANTONE492
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.69999998807907104, 0.6600000262260437, 0.30000001192092896 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 492 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// From 493 to 496 the third entry is well below the second, and only 493 has a nonzero
        /// fourth entry (0.05).
        /// </summary>
        public static PDFPantoneColor PANTONE493
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.46000000834465027, 0.23000000417232513, 0.05000000074505806 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 493 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// The outer entries are zero, so only the middle pair, 0.33 and 0.13, varies with tint.
        /// </summary>
        public static PDFPantoneColor PANTONE494
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.33000001311302185, 0.12999999523162842, 0.0 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 494 C", TintTransform = tintTransform });
            }
        }

        public static PDFPantoneColor PANTONE495
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.23999999463558197, 0.10999999940395355, 0.0 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 495 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Lightest of the 493–496 run, with middle entries of 0.16 and 0.09.
        /// </summary>
        public static PDFPantoneColor PANTONE496
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.15999999642372131, 0.09000000357627869, 0.0 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 496 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// From 497 to 499 the first entry is zero and the third is 1.0. The second and fourth
        /// entries fall at each step: 0.70, 0.64, 0.58 and 0.78, 0.60, 0.49.
        /// </summary>
        public static PDFPantoneColor PANTONE497
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.699999988079071, 1.0, 0.77999997138977051 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 497 C", TintTransform = tintTransform });
            }
        }

        public static PDFPantoneColor PANTONE498
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.63999998569488525, 1.0, 0.60000002384185791 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 498 C", TintTransform = tintTransform });
            }
        }

        public static PDFPantoneColor PANTONE499
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.57999998331069946, 1.0, 0.49000000953674316 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 499 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// From 500 to 503 the fourth entry goes 0.11, 0.03, 0.01, 0. The first entry stays zero
        /// throughout.
        /// </summary>
        public static PDFPantoneColor PANTONE500
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.37999999523162842, 0.20999999344348907, 0.10999999940395355 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 500 C", TintTransform = tintTransform });
            }
        }

        public static PDFPantoneColor PANTONE501
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.27000001072883606, 0.12999999523162842, 0.029999999329447746 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 501 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// A fourth entry as small as 0.01 still gives a nonzero output at any positive tint, so it
        /// is not the same as the zero used in 503.
        /// </summary>
        public static PDFPantoneColor PANTONE502
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.18000000715255737, 0.10000000149011612, 0.009999999776482582 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 502 C", TintTransform = tintTransform });
            }
        }

        public static PDFPantoneColor PANTONE503
        {
            get
            {
                // 0.079999998211860660 is the same double as 0.07999999821186066; the extra
                // trailing zero in the literal does not change the stored value.
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.10999999940395355, 0.079999998211860660, 0.0 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 503 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// From 4975 to 5015 the first entry is zero and the others fall at each step. The second
        /// entry goes 0.73, 0.59, 0.48, 0.38, 0.25.
        /// </summary>
        public static PDFPantoneColor PANTONE4975
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.730000019073486300, 1.0, 0.800000011920929 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 4975 C", TintTransform = tintTransform });
            }
        }

        public static PDFPantoneColor PANTONE4985
        {
            get
            {
                // The third and fourth entries are the same literal, so those two outputs are
                // equal at every tint under the Type 2 formula when their C0 entries match.
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.5899999737739563, 0.47999998927116394, 0.47999998927116394 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 4985 C", TintTransform = tintTransform });
            }
        }

        public static PDFPantoneColor PANTONE4995
        {
            get
            {
                // Third step of the 4975 run, with entries 0.48, 0.38 and 0.34 after the leading
                // zero.
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.47999998927116394, 0.37999999523162842, 0.34000000357627869 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 4995 C", TintTransform = tintTransform });
            }
        }

        public static PDFPantoneColor PANTONE5005
        {
            get
            {
                // 0.230000004172325130 equals the double written elsewhere as 0.23000000417232513;
                // the extra trailing zero does not change the value.
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.37999999523162842, 0.27000001072883606, 0.230000004172325130 }
                };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 5005 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// The second entry 0.25 is exact in binary, while 0.150000005960464480 carries the
        /// single-precision tail of 0.15.
        /// </summary>
        public static PDFPantoneColor PANTONE5015
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true) {
                    C1 = new double[] { 0.0, 0.25, 0.150000005960464480, 0.10999999940395355 }
                };
                // As in every getter here, the returned color owns a fresh space and function, so
                // changing its C1 array after the call affects only this one instance.
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = "PANTONE 5015 C", TintTransform = tintTransform });
            }
        }
    }
}
