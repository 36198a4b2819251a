/*
 * Supplies named spot colors as static read-only properties. Each one is built on demand, with no
 * state shared between properties. Every getter takes the same three steps. It creates an
 * exponential function and gives it a four-value C1 array. It then wraps that function as the tint
 * transform of a separation color space, named by the PANTONE code plus a trailing " C". Finally
 * it passes that space to the PDFPantoneColor constructor. Nothing is cached, so every read yields
 * new objects, and the properties can be read in any order.
 */
using GARSALIX.Components.PDF4NET.PDFFunctions;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents an internal predefined PANTONE Graphics object.
    /// </summary>
    public partial class PDFPantoneColor : PDFSeparationColor
    {
        /// <summary>
        /// PANTONE 5473.
        /// </summary>
        public static PDFPantoneColor PANTONE5473
        {
            // The property has only a getter and no backing field, so each access reruns the
            // construction steps below and allocates new objects.
            get
            {
                // A new function object is made on each read, so the returned color never shares
                // its tint transform with an earlier result of this property. Editing one returned
                // instance leaves later reads unchanged.
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // In the PDF exponential function formula C0 + t^N × (C1 − C0), full tint t = 1
                // gives t^N = 1, so the output at full tint is exactly this array (0.82, 0, 0.28,
                // 0.52) whatever C0 and N hold. The f suffix makes 0.82f a float constant widened
                // to double, which stores about 0.8199999928 rather than 0.82.
                function.C1 = new double[] { 0.82f, 0, 0.28f, 0.52f };
                // The object initializer runs after the parameterless constructor, so Colorant and
                // TintTransform are both set before the space reaches PDFPantoneColor. The
                // function already holds its C1 values by then.
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5473 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5483.
        /// </summary>
        public static PDFPantoneColor PANTONE5483
        {
            get
            {
                // Every getter in this file passes the same constructor argument true, so all
                // entries build their functions alike and differ only in C1 and the colorant text.
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The second value is zero, as in every entry of this file, and the array keeps
                // the same four-value shape as all its neighbours.
                function.C1 = new double[] { 0.62f, 0, 0.21f, 0.31f };
                // The colorant text has a space and a trailing " C" that the property name
                // PANTONE5483 lacks, so the name written into the color space differs from the
                // property name.
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5483 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5493.
        /// </summary>
        public static PDFPantoneColor PANTONE5493
        {
            get
            {
                // Nothing is stored between reads, so two reads of PANTONE5493 give two distinct
                // objects. Reference equality between them is false even though their colorant and
                // values match.
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // At full tint the four outputs are 0.43, 0, 0.14 and 0.21, read straight from
                // this array because t^N equals 1 when t is 1.
                function.C1 = new double[] { 0.43f, 0, 0.14f, 0.21f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5493 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5503.
        /// </summary>
        public static PDFPantoneColor PANTONE5503
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // 0.1f widens to double as about 0.1000000015, and 0.29f and 0.14f carry similar
                // float rounding. Only the literal 0 in this array is exact.
                function.C1 = new double[] { 0.29f, 0, 0.1f, 0.14f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5503 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5513.
        /// </summary>
        public static PDFPantoneColor PANTONE5513
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The first value 0.18 continues the falling run 0.82, 0.62, 0.43, 0.29, 0.18,
                // 0.11 from PANTONE5473 to PANTONE5523, while the second value stays 0 throughout.
                function.C1 = new double[] { 0.18f, 0, 0.07f, 0.05f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5513 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5523.
        /// </summary>
        public static PDFPantoneColor PANTONE5523
        {
            get
            {
                // A new array literal is allocated on every read, so no two returned colors start
                // from the same C1 array instance.
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.11f, 0, 0.05f, 0.03f };
                // This entry closes the run that begins at PANTONE5473, and its colorant text ends
                // in "5523 C".
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5523 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5467.
        /// </summary>
        public static PDFPantoneColor PANTONE5467
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The integer literal 1 converts exactly to 1.0 in the double array, so the first
                // output at full tint is 1.0 with no float rounding, unlike its f-suffixed
                // neighbours.
                function.C1 = new double[] { 1, 0, 0.33f, 0.94f };
                // PANTONE5467 starts a second run through PANTONE5527. Its first value falls 1,
                // 0.55, 0.35, 0.17, 0.1, 0.08, 0.06, and its fourth falls too, from 0.94 down to
                // 0.11.
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5467 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5477.
        /// </summary>
        public static PDFPantoneColor PANTONE5477
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // At full tint this yields 0.55, 0, 0.27, 0.73. The fourth value is the largest
                // here, as it is for every entry of that run.
                function.C1 = new double[] { 0.55f, 0, 0.27f, 0.73f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5477 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5487.
        /// </summary>
        public static PDFPantoneColor PANTONE5487
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The third value 0.16 is less than half the first value 0.35, while the fourth,
                // 0.54, stays above both.
                function.C1 = new double[] { 0.35f, 0, 0.16f, 0.54f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5487 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5497.
        /// </summary>
        public static PDFPantoneColor PANTONE5497
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Values 0.17, 0, 0.09, 0.36 mean the first output at full tint is below half of
                // the fourth.
                function.C1 = new double[] { 0.17f, 0, 0.09f, 0.36f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5497 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5507.
        /// </summary>
        public static PDFPantoneColor PANTONE5507
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // 0.27f sets the fourth output at full tint to about 0.27, the largest of this
                // entry's four values.
                function.C1 = new double[] { 0.1f, 0, 0.06f, 0.27f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5507 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5517.
        /// </summary>
        public static PDFPantoneColor PANTONE5517
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The first value 0.08 here sits just above the third value 0.05.
                function.C1 = new double[] { 0.08f, 0, 0.05f, 0.17f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5517 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5527.
        /// </summary>
        public static PDFPantoneColor PANTONE5527
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // This is the smallest set in the run that begins at PANTONE5467: 0.06, 0, 0.04,
                // 0.11.
                function.C1 = new double[] { 0.06f, 0, 0.04f, 0.11f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5527 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 553.
        /// </summary>
        public static PDFPantoneColor PANTONE553
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // PANTONE553 is a three-digit code, distinct from the four-digit PANTONE5535
                // below. The two names differ by one digit but build unrelated arrays: 0.59, 0,
                // 0.53, 0.8 against 0.66, 0, 0.57, 0.82.
                function.C1 = new double[] { 0.59f, 0, 0.53f, 0.8f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 553 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 554.
        /// </summary>
        public static PDFPantoneColor PANTONE554
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Values 0.78, 0, 0.63, 0.67: the first and third are larger than in PANTONE553
                // while the last is smaller, so neighbouring codes do not follow one fixed trend.
                function.C1 = new double[] { 0.78f, 0, 0.63f, 0.67f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 554 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 555.
        /// </summary>
        public static PDFPantoneColor PANTONE555
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // 0.75 has no f suffix, so it is a double literal. It is exact in binary and
                // equals 0.75f, so the mixed suffixes give the same stored value here.
                function.C1 = new double[] { 0.75, 0, 0.6f, 0.55f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 555 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 556.
        /// </summary>
        public static PDFPantoneColor PANTONE556
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The run from PANTONE556 to PANTONE559 shrinks all three nonzero values together,
                // for example the first goes 0.42, 0.3, 0.19, 0.14.
                function.C1 = new double[] { 0.42f, 0, 0.33f, 0.27f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 556 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 557.
        /// </summary>
        public static PDFPantoneColor PANTONE557
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // 0.3f widens to about 0.3000000119 as a double, which is what the function stores
                // as its first value.
                function.C1 = new double[] { 0.3f, 0, 0.2f, 0.15f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 557 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 558.
        /// </summary>
        public static PDFPantoneColor PANTONE558
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // At full tint this yields 0.19, 0, 0.14, 0.09, each carrying float rounding from
                // its f suffix.
                function.C1 = new double[] { 0.19f, 0, 0.14f, 0.09f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 558 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 559.
        /// </summary>
        public static PDFPantoneColor PANTONE559
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The fourth value 0.06 is the smallest nonzero value in the run that starts at
                // PANTONE556.
                function.C1 = new double[] { 0.14f, 0, 0.1f, 0.06f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 559 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5535.
        /// </summary>
        public static PDFPantoneColor PANTONE5535
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // PANTONE5535 starts a run through PANTONE5595 in which the first value falls
                // 0.66, 0.59, 0.43, 0.3, 0.2, 0.12, 0.07.
                function.C1 = new double[] { 0.66f, 0, 0.57f, 0.82f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5535 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5545.
        /// </summary>
        public static PDFPantoneColor PANTONE5545
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // 0.5 without a suffix is a double literal, exact in binary just as 0.5f would be.
                function.C1 = new double[] { 0.59f, 0, 0.5, 0.52f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5545 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5555.
        /// </summary>
        public static PDFPantoneColor PANTONE5555
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The fourth value 0.38 is below this entry's first value 0.43, unlike
                // PANTONE5535, where the fourth is the largest.
                function.C1 = new double[] { 0.43f, 0, 0.34f, 0.38f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5555 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5565.
        /// </summary>
        public static PDFPantoneColor PANTONE5565
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // At full tint the outputs are 0.3, 0, 0.24, 0.26.
                function.C1 = new double[] { 0.3f, 0, 0.24f, 0.26f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5565 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5575.
        /// </summary>
        public static PDFPantoneColor PANTONE5575
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The third value 0.16 and the fourth value 0.17 are nearly equal here.
                function.C1 = new double[] { 0.2f, 0, 0.16f, 0.17f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5575 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5585.
        /// </summary>
        public static PDFPantoneColor PANTONE5585
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Values 0.12, 0, 0.11, 0.1 lie within 0.02 of one another.
                function.C1 = new double[] { 0.12f, 0, 0.11f, 0.1f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5585 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5595.
        /// </summary>
        public static PDFPantoneColor PANTONE5595
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The third value 0.08 exceeds the first value 0.07, the only entry in the run
                // from PANTONE5535 to PANTONE5595 where that happens.
                function.C1 = new double[] { 0.07f, 0, 0.08f, 0.07f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5595 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 560.
        /// </summary>
        public static PDFPantoneColor PANTONE560
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The fourth value 0.75 is an unsuffixed double literal and is exact, while 0.8f
                // and 0.63f are widened float constants.
                function.C1 = new double[] { 0.8f, 0, 0.63f, 0.75 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 560 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 561.
        /// </summary>
        public static PDFPantoneColor PANTONE561
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Values 0.85, 0, 0.54, 0.52: the first value is higher than in PANTONE560, while
                // the third and fourth are lower.
                function.C1 = new double[] { 0.85f, 0, 0.54f, 0.52f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 561 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 562.
        /// </summary>
        public static PDFPantoneColor PANTONE562
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The unsuffixed 0.5 is exact, so only 0.85f and 0.31f carry float rounding in
                // this array.
                function.C1 = new double[] { 0.85f, 0, 0.5, 0.31f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 562 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 563.
        /// </summary>
        public static PDFPantoneColor PANTONE563
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The fourth value 0.01 is the smallest nonzero value in this file, so at full
                // tint that output is barely above zero.
                function.C1 = new double[] { 0.52f, 0, 0.32f, 0.01f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 563 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 564.
        /// </summary>
        public static PDFPantoneColor PANTONE564
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Here both the second and fourth values are integer 0, which converts to 0.0, so
                // only two outputs are nonzero at full tint.
                function.C1 = new double[] { 0.37f, 0, 0.2f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 564 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 565.
        /// </summary>
        public static PDFPantoneColor PANTONE565
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Same shape as PANTONE564, with two zero outputs: the first and third values drop
                // to 0.23 and 0.13.
                function.C1 = new double[] { 0.23f, 0, 0.13f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 565 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 566.
        /// </summary>
        public static PDFPantoneColor PANTONE566
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // At full tint the outputs are 0.14, 0, 0.1, 0, the smallest of the run from
                // PANTONE563 to PANTONE566.
                function.C1 = new double[] { 0.14f, 0, 0.1f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 566 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5605.
        /// </summary>
        public static PDFPantoneColor PANTONE5605
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // PANTONE5605 starts a run through PANTONE5665 whose fourth value falls 0.94,
                // 0.64, 0.48, 0.33, 0.23, 0.16, 0.1.
                function.C1 = new double[] { 0.65f, 0, 0.56f, 0.94f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5605 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5615.
        /// </summary>
        public static PDFPantoneColor PANTONE5615
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Values 0.49, 0, 0.44, 0.64 keep the fourth value as the largest.
                function.C1 = new double[] { 0.49f, 0, 0.44f, 0.64f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5615 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5625.
        /// </summary>
        public static PDFPantoneColor PANTONE5625
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // From this entry onward in the run, the third value exceeds the first: 0.29
                // against 0.28.
                function.C1 = new double[] { 0.28f, 0, 0.29f, 0.48f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5625 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5635.
        /// </summary>
        public static PDFPantoneColor PANTONE5635
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The third value 0.18 exceeds the first value 0.13, and the fourth value 0.33
                // exceeds both.
                function.C1 = new double[] { 0.13f, 0, 0.18f, 0.33f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5635 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5645.
        /// </summary>
        public static PDFPantoneColor PANTONE5645
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // At full tint the outputs are 0.07, 0, 0.11, 0.23.
                function.C1 = new double[] { 0.07f, 0, 0.11f, 0.23f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5645 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5655.
        /// </summary>
        public static PDFPantoneColor PANTONE5655
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Values 0.06, 0, 0.09, 0.16 keep the order first < third < fourth seen since
                // PANTONE5635.
                function.C1 = new double[] { 0.06f, 0, 0.09f, 0.16f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5655 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5665.
        /// </summary>
        public static PDFPantoneColor PANTONE5665
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // This is the last and smallest entry of the run that starts at PANTONE5605.
                function.C1 = new double[] { 0.05f, 0, 0.07f, 0.1f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5665 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 567.
        /// </summary>
        public static PDFPantoneColor PANTONE567
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // PANTONE567 starts a run through PANTONE573 whose third value stays below its
                // first in every entry.
                function.C1 = new double[] { 0.82f, 0, 0.64f, 0.7f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 567 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 568.
        /// </summary>
        public static PDFPantoneColor PANTONE568
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The fourth value 0.36 is about half of PANTONE567's 0.7, while the first value
                // rises to 0.88.
                function.C1 = new double[] { 0.88f, 0, 0.57f, 0.36f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 568 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 569.
        /// </summary>
        public static PDFPantoneColor PANTONE569
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The first value 0.98 is the largest f-suffixed value in this file. Widened to
                // double, it is slightly off 0.98.
                function.C1 = new double[] { 0.98f, 0, 0.57f, 0.17f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 569 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 570.
        /// </summary>
        public static PDFPantoneColor PANTONE570
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The fourth value is 0 again, so the outputs at full tint are 0.48, 0, 0.29, 0.
                function.C1 = new double[] { 0.48f, 0, 0.29f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 570 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 571.
        /// </summary>
        public static PDFPantoneColor PANTONE571
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Same shape as PANTONE570 but smaller: 0.32, 0, 0.19, 0.
                function.C1 = new double[] { 0.32f, 0, 0.19f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 571 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 572.
        /// </summary>
        public static PDFPantoneColor PANTONE572
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // At full tint this yields 0.23, 0, 0.14, 0.
                function.C1 = new double[] { 0.23f, 0, 0.14f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 572 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 573.
        /// </summary>
        public static PDFPantoneColor PANTONE573
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The smallest entry of the run from PANTONE570 to PANTONE573: 0.14, 0, 0.09, 0.
                function.C1 = new double[] { 0.14f, 0, 0.09f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 573 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 574.
        /// </summary>
        public static PDFPantoneColor PANTONE574
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // From here on, the third value is the largest or near largest: 0.81 against a
                // first value of 0.34.
                function.C1 = new double[] { 0.34f, 0, 0.81f, 0.71f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 574 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 575.
        /// </summary>
        public static PDFPantoneColor PANTONE575
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The third value is the integer literal 1, exact as 1.0, so that output reaches
                // 1.0 at full tint.
                function.C1 = new double[] { 0.48f, 0, 1, 0.53f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 575 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 576.
        /// </summary>
        public static PDFPantoneColor PANTONE576
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Like PANTONE575, the third output is exactly 1.0, with a smaller fourth value of
                // 0.39.
                function.C1 = new double[] { 0.49f, 0, 1, 0.39f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 576 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 577.
        /// </summary>
        public static PDFPantoneColor PANTONE577
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Values 0.24, 0, 0.46, 0.1 keep the third value at about twice the first.
                function.C1 = new double[] { 0.24f, 0, 0.46f, 0.1f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 577 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 578.
        /// </summary>
        public static PDFPantoneColor PANTONE578
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // At full tint the outputs are 0.2, 0, 0.4, 0.06, again with the third value twice
                // the first.
                function.C1 = new double[] { 0.2f, 0, 0.4f, 0.06f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 578 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 579.
        /// </summary>
        public static PDFPantoneColor PANTONE579
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The third value 0.34 is exactly twice the first value 0.17, as written in the
                // literals.
                function.C1 = new double[] { 0.17f, 0, 0.34f, 0.03f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 579 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 580.
        /// </summary>
        public static PDFPantoneColor PANTONE580
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The smallest entry from PANTONE574 to PANTONE580: 0.12, 0, 0.26, 0.02.
                function.C1 = new double[] { 0.12f, 0, 0.26f, 0.02f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 580 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5743.
        /// </summary>
        public static PDFPantoneColor PANTONE5743
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // PANTONE5743 starts a run through PANTONE5803 where the third value falls 0.85,
                // 0.81, 0.74, 0.43, 0.28, 0.21, 0.12.
                function.C1 = new double[] { 0.33f, 0, 0.85f, 0.82f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5743 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5753.
        /// </summary>
        public static PDFPantoneColor PANTONE5753
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // 0.25 has no suffix and is exact in binary, so the first value is stored as
                // exactly 0.25.
                function.C1 = new double[] { 0.25, 0, 0.81f, 0.67f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5753 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5763.
        /// </summary>
        public static PDFPantoneColor PANTONE5763
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // At full tint the outputs are 0.16, 0, 0.74, 0.57.
                function.C1 = new double[] { 0.16f, 0, 0.74f, 0.57f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5763 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5773.
        /// </summary>
        public static PDFPantoneColor PANTONE5773
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The third value 0.43 and the fourth value 0.38 both drop sharply from
                // PANTONE5763's 0.74 and 0.57.
                function.C1 = new double[] { 0.09f, 0, 0.43f, 0.38f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5773 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5783.
        /// </summary>
        public static PDFPantoneColor PANTONE5783
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Values 0.06, 0, 0.28, 0.27 put the third and fourth values within 0.01 of each
                // other.
                function.C1 = new double[] { 0.06f, 0, 0.28f, 0.27f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5783 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5793.
        /// </summary>
        public static PDFPantoneColor PANTONE5793
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The third value 0.21 stays just above the fourth value 0.18.
                function.C1 = new double[] { 0.04f, 0, 0.21f, 0.18f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5793 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5803.
        /// </summary>
        public static PDFPantoneColor PANTONE5803
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The smallest entry of the run from PANTONE5743 to PANTONE5803: 0.02, 0, 0.12,
                // 0.11.
                function.C1 = new double[] { 0.02f, 0, 0.12f, 0.11f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5803 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5747.
        /// </summary>
        public static PDFPantoneColor PANTONE5747
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The third value is the exact integer 1, so at full tint the outputs are 0.32, 0,
                // 1.0, 0.79.
                function.C1 = new double[] { 0.32f, 0, 1, 0.79f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5747 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5757.
        /// </summary>
        public static PDFPantoneColor PANTONE5757
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The third value 0.95 is just below PANTONE5747's 1, while the fourth value drops
                // to 0.55.
                function.C1 = new double[] { 0.27f, 0, 0.95f, 0.55f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5757 C", TintTransform = function });
            }
        }
        /// <summary>
        /// PANTONE 5767.
        /// </summary>
        public static PDFPantoneColor PANTONE5767
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The last entry in this file follows the same pattern: at full tint the outputs
                // are 0.15, 0, 0.68, 0.39, and every read returns a new PDFPantoneColor.
                function.C1 = new double[] { 0.15f, 0, 0.68f, 0.39f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5767 C", TintTransform = function });
            }
        }
    }
}
