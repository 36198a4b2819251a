/*
 * Builds a fixed set of named spot colors as static properties on PDFPantoneColor, and no property
 * caches its result: each read constructs new objects. Each getter takes three steps: it creates a
 * PDFExponentialFunction, sets its C1 array to four component values, and wraps that function as
 * the TintTransform of a new PDFSeparationColorSpace whose Colorant carries the ink name, which is
 * then passed to the PDFPantoneColor constructor. Under the PDF Type 2 function rule f(t) = C0 +
 * t^N·(C1 − C0), the output at full tint t = 1 is exactly C1. So each array is the alternate-space
 * value of its color at 100 percent. Properties come in blocks such as 129–140, 1345–1405 and
 * 141–154 rather than in plain numeric order, and nothing here depends on that order.
 */
using GARSALIX.Components.PDF4NET.PDFFunctions;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    public partial class PDFPantoneColor : PDFSeparationColor
    {
        #region Static Methods
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 129)
        /// </summary>
        public static PDFPantoneColor PANTONE129
        {
            // The getter runs all construction on each access, so two reads of PANTONE129 yield
            // distinct objects, and changing one leaves the other and later reads untouched.
            get
            {
                // Each preset passes true to this constructor; what the flag selects is decided
                // inside PDFExponentialFunction, not here.
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Four entries are needed because a tint transform's output count must match the
                // component count of the separation's alternate color space. The F suffix makes
                // each literal a float that is widened to double, so 0.16F is stored as the
                // nearest float value rather than exactly 0.16.
                function.C1 = new double[] { 0, 0.16F, 0.77F, 0 };
                // The object initializer sets Colorant and TintTransform before the space reaches
                // the PDFPantoneColor constructor, so that constructor sees both already filled
                // in. Colorant is the separation name, and for each preset here it reads "PANTONE
                // " plus the number in the property name.
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 129",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 130)
        /// </summary>
        public static PDFPantoneColor PANTONE130
        {
            // As with every preset here, a new function, space and color are built per read.
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Compared with 129's {0, 0.16, 0.77, 0}, this array raises the second and third
                // entries to 0.30 and 1. An entry of 1 is the highest value any preset in this set
                // uses.
                function.C1 = new double[] { 0, 0.30F, 1, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 130",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 131)
        /// </summary>
        public static PDFPantoneColor PANTONE131
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Differs from 130 in the second entry (0.32 against 0.30) and in a fourth entry
                // of 0.09, the first nonzero last component in this run.
                function.C1 = new double[] { 0, 0.32F, 1, 0.09F };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 131",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 132)
        /// </summary>
        public static PDFPantoneColor PANTONE132
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The fourth entry climbs through the 131–133 run from 0.09 to 0.30 and then to
                // 0.56, while the third stays at 1 and the second falls from 0.32 to 0.20.
                function.C1 = new double[] { 0, 0.28F, 1, 0.30F };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 132",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 133)
        /// </summary>
        public static PDFPantoneColor PANTONE133
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Assuming a C0 of all zeros and an exponent N of 1, a half tint t = 0.5 would
                // give {0, 0.10, 0.5, 0.28}, half of each entry here.
                function.C1 = new double[] { 0, 0.20F, 1, 0.56F };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 133",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 134)
        /// </summary>
        public static PDFPantoneColor PANTONE134
        {
            get
            {
                // Each preset creates its own function instance, so setting C1 here cannot affect
                // any other color's transform.
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Starts a block, 134 to 137, whose fourth entry stays 0 while the third rises
                // through 0.45, 0.60, 0.76 and 0.90.
                function.C1 = new double[] { 0, 0.11F, 0.45F, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 134",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 135)
        /// </summary>
        public static PDFPantoneColor PANTONE135
        {
            get
            {
                // As in every array in this set, the first component is 0. The color varies only
                // in the other three channels of the alternate space.
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Sits between 134 and 136: the second entry goes 0.11, 0.19, 0.27 across the
                // three and the third goes 0.45, 0.60, 0.76.
                function.C1 = new double[] { 0, 0.19F, 0.60F, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 135",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 136)
        /// </summary>
        public static PDFPantoneColor PANTONE136
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // At full tint this preset outputs {0, 0.27, 0.76, 0}. Lower tints move from the
                // function's C0 toward these values along the t^N curve.
                function.C1 = new double[] { 0, 0.27F, 0.76F, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 136",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 137)
        /// </summary>
        public static PDFPantoneColor PANTONE137
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Last of the zero-fourth block: 0.35 and 0.90 are its highest second and third
                // entries before 138 switches to a third entry of 1.
                function.C1 = new double[] { 0, 0.35F, 0.90F, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 137",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 138)
        /// </summary>
        public static PDFPantoneColor PANTONE138
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // From 138 to 140 the third entry holds at 1 while the second falls from 0.42 to
                // 0.27 and the fourth rises from 0.01 to 0.54.
                function.C1 = new double[] { 0, 0.42F, 1, 0.01F };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 138",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 139)
        /// </summary>
        public static PDFPantoneColor PANTONE139
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Lies midway in the 138–140 run, with a fourth entry of 0.23 between 0.01 and
                // 0.54.
                function.C1 = new double[] { 0, 0.37F, 1, 0.23F };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 139",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 140)
        /// </summary>
        public static PDFPantoneColor PANTONE140
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Shares the fourth entry 0.54 with 133. The two differ only in the second entry,
                // 0.27 here against 0.20.
                function.C1 = new double[] { 0, 0.27F, 1, 0.54F };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 140",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 1345)
        /// </summary>
        public static PDFPantoneColor PANTONE1345
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Opens the four-digit 1345–1405 block, which repeats the 134–140 pattern: the
                // third entry rises to 1, and only then does the fourth turn nonzero.
                function.C1 = new double[] { 0, 0.14F, 0.47F, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 1345",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 1355)
        /// </summary>
        public static PDFPantoneColor PANTONE1355
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Each of the 1345–1375 presets keeps a fourth entry of 0. Here the second and
                // third are 0.20 and 0.56, both higher than 1345's 0.14 and 0.47.
                function.C1 = new double[] { 0, 0.20F, 0.56F, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 1355",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 1365)
        /// </summary>
        public static PDFPantoneColor PANTONE1365
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Under C0 all zeros and N = 1, a 0.25 tint would give {0, 0.0725, 0.18, 0}, one
                // quarter of each entry.
                function.C1 = new double[] { 0, 0.29F, 0.72F, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 1365",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 1375)
        /// </summary>
        public static PDFPantoneColor PANTONE1375
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Last preset of this block below a third entry of 1. It uses 0.40 and 0.90,
                // against 1385's 0.44 and 1.
                function.C1 = new double[] { 0, 0.40F, 0.90F, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 1375",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 1385)
        /// </summary>
        public static PDFPantoneColor PANTONE1385
        {
            get
            {
                // A separate function per preset is required because TintTransform holds a
                // reference to it, and sharing one instance would let a C1 change leak into other
                // colors.
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // First preset of the block to reach 1 in the third entry, with a small fourth
                // entry of 0.07.
                function.C1 = new double[] { 0, 0.44F, 1, 0.07F };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 1385",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 1395)
        /// </summary>
        public static PDFPantoneColor PANTONE1395
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The second entry falls slightly from 1385's 0.44 to 0.41, while the fourth jumps
                // from 0.07 to 0.37.
                function.C1 = new double[] { 0, 0.41F, 1, 0.37F };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 1395",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 1405)
        /// </summary>
        public static PDFPantoneColor PANTONE1405
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Ends the 1345–1405 block with the block's largest fourth entry, 0.63, and a
                // second entry of 0.36.
                function.C1 = new double[] { 0, 0.36F, 1, 0.63F };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 1405",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 141)
        /// </summary>
        public static PDFPantoneColor PANTONE141
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Returns to three-digit names. The 141–147 run follows the same order as before:
                // rising second and third entries at zero fourth, then a third of 1 with a growing
                // fourth.
                function.C1 = new double[] { 0, 0.19F, 0.51F, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 141",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 142)
        /// </summary>
        public static PDFPantoneColor PANTONE142
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Has the same second entry as 132, 0.28, but a third of 0.76 and a fourth of 0,
                // where 132 has 1 and 0.30.
                function.C1 = new double[] { 0, 0.28F, 0.76F, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 142",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 143)
        /// </summary>
        public static PDFPantoneColor PANTONE143
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Under C0 all zeros and N = 1, a tint of 0.4 would yield {0, 0.14, 0.34, 0}, each
                // entry scaled by 0.4.
                function.C1 = new double[] { 0, 0.35F, 0.85F, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 143",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 144)
        /// </summary>
        public static PDFPantoneColor PANTONE144
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Reaches a third entry of 1 with the fourth still 0, like 130. Its second entry
                // is 0.48, against 130's 0.30.
                function.C1 = new double[] { 0, 0.48F, 1, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 144",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 145)
        /// </summary>
        public static PDFPantoneColor PANTONE145
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Nearly repeats 144: the second entry drops by 0.01 to 0.47, and the fourth
                // becomes 0.08.
                function.C1 = new double[] { 0, 0.47F, 1, 0.08F };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 145",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 146)
        /// </summary>
        public static PDFPantoneColor PANTONE146
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The fourth entry rises from 145's 0.08 to 0.33, and the second eases to 0.43.
                function.C1 = new double[] { 0, 0.43F, 1, 0.33F };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 146",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 147)
        /// </summary>
        public static PDFPantoneColor PANTONE147
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Equals 133's fourth entry pattern in spirit but not in value: {0, 0.28, 1, 0.56}
                // against {0, 0.20, 1, 0.56}, so the two differ only in the second entry.
                function.C1 = new double[] { 0, 0.28F, 1, 0.56F };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 147",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 148)
        /// </summary>
        public static PDFPantoneColor PANTONE148
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Starts the 148–154 run at its lightest values, 0.16 and 0.37, with a zero fourth
                // entry.
                function.C1 = new double[] { 0, 0.16F, 0.37F, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 148",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 149)
        /// </summary>
        public static PDFPantoneColor PANTONE149
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Raises 148's second and third entries by 0.07 and 0.10, to 0.23 and 0.47.
                function.C1 = new double[] { 0, 0.23F, 0.47F, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 149",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 150)
        /// </summary>
        public static PDFPantoneColor PANTONE150
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The values given here become the full-tint output. The Colorant string set below
                // decides under which separation name a reader sees them.
                function.C1 = new double[] { 0, 0.35F, 0.70F, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 150",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 151)
        /// </summary>
        public static PDFPantoneColor PANTONE151
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Shares the second entry 0.48 with 144, but its third is 0.95 rather than 1.
                function.C1 = new double[] { 0, 0.48F, 0.95F, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 151",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 152)
        /// </summary>
        public static PDFPantoneColor PANTONE152
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Fourth entry 0.01 matches 138, while the second is 0.51 against 138's 0.42.
                function.C1 = new double[] { 0, 0.51F, 1, 0.01F };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 152",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 153)
        /// </summary>
        public static PDFPantoneColor PANTONE153
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // From here to 154 the second entry holds at 0.46. Only the fourth changes, 0.18
                // here and 0.34 next.
                function.C1 = new double[] { 0, 0.46F, 1, 0.18F };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 153",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 154)
        /// </summary>
        public static PDFPantoneColor PANTONE154
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Differs from 153 only in the fourth entry, 0.34 against 0.18, so at full tint
                // only that channel of the two colors differs.
                function.C1 = new double[] { 0, 0.46F, 1, 0.34F };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 154",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 1485)
        /// </summary>
        public static PDFPantoneColor PANTONE1485
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Opens the 1485–1545 block with entries 0.27 and 0.54 and a zero fourth.
                function.C1 = new double[] { 0, 0.27F, 0.54F, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 1485",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 1495)
        /// </summary>
        public static PDFPantoneColor PANTONE1495
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Under C0 all zeros and N = 1, full tint t = 1 gives this array exactly, and t =
                // 0.2 gives {0, 0.066, 0.134, 0}.
                function.C1 = new double[] { 0, 0.33F, 0.67F, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 1495",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 1505)
        /// </summary>
        public static PDFPantoneColor PANTONE1505
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Highest zero-fourth preset of this block, with 0.42 and 0.77. The next preset,
                // 1525, jumps to a third entry of 1.
                function.C1 = new double[] { 0, 0.42F, 0.77F, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 1505",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 1525)
        /// </summary>
        public static PDFPantoneColor PANTONE1525
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Second entry 0.58 is the highest in the 1485–1545 block. The fourth starts at
                // 0.10.
                function.C1 = new double[] { 0, 0.58F, 1, 0.10F };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 1525",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 1535)
        /// </summary>
        public static PDFPantoneColor PANTONE1535
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The 1535 and 1545 presets share {0, 0.53, 1} and differ only in the fourth
                // entry, 0.38 here.
                function.C1 = new double[] { 0, 0.53F, 1, 0.38F };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 1535",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 1545)
        /// </summary>
        public static PDFPantoneColor PANTONE1545
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The fourth entry of 0.72 is the largest value in that slot across every preset
                // in this set.
                function.C1 = new double[] { 0, 0.53F, 1, 0.72F };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 1545",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 155)
        /// </summary>
        public static PDFPantoneColor PANTONE155
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Begins the 155–161 run with its smallest entries, 0.12 and 0.28.
                function.C1 = new double[] { 0, 0.12F, 0.28F, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 155",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 156)
        /// </summary>
        public static PDFPantoneColor PANTONE156
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Nearly doubles 155's second entry, from 0.12 to 0.22, and raises the third from
                // 0.28 to 0.42.
                function.C1 = new double[] { 0, 0.22F, 0.42F, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 156",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 157)
        /// </summary>
        public static PDFPantoneColor PANTONE157
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Shares the third entry 0.70 with 150. Its second is 0.43 against 150's 0.35.
                function.C1 = new double[] { 0, 0.43F, 0.70F, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 157",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 158)
        /// </summary>
        public static PDFPantoneColor PANTONE158
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The third entry of 0.97 stays just below 1, so 159 is the first in this run to
                // hold 1.
                function.C1 = new double[] { 0, 0.61F, 0.97F, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 158",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 159)
        /// </summary>
        public static PDFPantoneColor PANTONE159
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The second entry of 0.66 is the highest value in that slot across every preset
                // in this set. The fourth is a small 0.07.
                function.C1 = new double[] { 0, 0.66F, 1, 0.07F };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 159",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 160)
        /// </summary>
        public static PDFPantoneColor PANTONE160
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The second entry eases from 159's 0.66 to 0.62 while the fourth grows from 0.07
                // to 0.32.
                function.C1 = new double[] { 0, 0.62F, 1, 0.32F };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 160",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 161)
        /// </summary>
        public static PDFPantoneColor PANTONE161
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Ends the 155–161 run. The fourth entry of 0.64 sits close to 1405's 0.63, but
                // the second entry differs, 0.52 against 0.36.
                function.C1 = new double[] { 0, 0.52F, 1, 0.64F };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 161",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 1555)
        /// </summary>
        public static PDFPantoneColor PANTONE1555
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Opens the 1555–1615 block with 0.22 and 0.34, the lowest third entry among its
                // block.
                function.C1 = new double[] { 0, 0.22F, 0.34F, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 1555",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 1565)
        /// </summary>
        public static PDFPantoneColor PANTONE1565
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Under C0 all zeros and N = 1, a half tint gives {0, 0.17, 0.245, 0}.
                function.C1 = new double[] { 0, 0.34F, 0.49F, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 1565",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 1575)
        /// </summary>
        public static PDFPantoneColor PANTONE1575
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Raises 1565's entries to 0.45 and 0.72. The fourth stays 0 through 1585.
                function.C1 = new double[] { 0, 0.45F, 0.72F, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 1575",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 1585)
        /// </summary>
        public static PDFPantoneColor PANTONE1585
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Shares 0.90 in the third entry with 137 and 1375, with a higher second entry of
                // 0.56.
                function.C1 = new double[] { 0, 0.56F, 0.90F, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 1585",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 1595)
        /// </summary>
        public static PDFPantoneColor PANTONE1595
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // First preset of this block with a third entry of 1, paired with a fourth of
                // 0.05.
                function.C1 = new double[] { 0, 0.59F, 1, 0.05F };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 1595",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 1605)
        /// </summary>
        public static PDFPantoneColor PANTONE1605
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The 1605 and 1615 presets share {0, 0.56, 1} and differ only in the fourth
                // entry, 0.30 here.
                function.C1 = new double[] { 0, 0.56F, 1, 0.30F };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 1605",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 1615)
        /// </summary>
        public static PDFPantoneColor PANTONE1615
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Same as 1605 except for a fourth entry of 0.43 instead of 0.30.
                function.C1 = new double[] { 0, 0.56F, 1, 0.43F };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 1615",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 162)
        /// </summary>
        public static PDFPantoneColor PANTONE162
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Starts the final 162–167 run with its smallest values, 0.15 and 0.22.
                function.C1 = new double[] { 0, 0.15F, 0.22F, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 162",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 163)
        /// </summary>
        public static PDFPantoneColor PANTONE163
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Roughly doubles 162's entries, to 0.31 and 0.44.
                function.C1 = new double[] { 0, 0.31F, 0.44F, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 163",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 164)
        /// </summary>
        public static PDFPantoneColor PANTONE164
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Continues the rise with 0.46 and 0.73 at a zero fourth entry.
                function.C1 = new double[] { 0, 0.46F, 0.73F, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 164",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 165)
        /// </summary>
        public static PDFPantoneColor PANTONE165
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The third entry of 0.96 stops short of 1, which 166 then reaches.
                function.C1 = new double[] { 0, 0.59F, 0.96F, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 165",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 166)
        /// </summary>
        public static PDFPantoneColor PANTONE166
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Like 130 and 144, it reaches a third entry of 1 while the fourth stays 0. Its
                // second entry, 0.64, is the highest of the three.
                function.C1 = new double[] { 0, 0.64F, 1, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 166",
                    TintTransform = function
                });

            }
        }
        /// <summary>
        /// Gets a predefined Pantone Color(Pantone 167)
        /// </summary>
        public static PDFPantoneColor PANTONE167
        {
            // The last getter in this set works as the others do: a fresh function, space and
            // color on each read.
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Ends the run with the second entry easing to 0.60 and a fourth entry of 0.17.
                function.C1 = new double[] { 0, 0.60F, 1, 0.17F };
                return new PDFPantoneColor(new PDFSeparationColorSpace()
                {
                    Colorant = "PANTONE 167",
                    TintTransform = function
                });

            }
        }
        #endregion
    }
}
