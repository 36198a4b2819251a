/*
 * Provides a set of named spot colors as static read-only properties, and every property builds a
 * brand-new color object each time it is read. Each getter takes the same path. It builds an
 * exponential interpolation function whose C1 array holds four output components, and it creates a
 * separation color space whose colorant name comes from SortEmulator with an integer argument. It
 * then attaches the function as that space's tint transform and hands the space to a new instance.
 * No getter shares state with another getter or with an earlier read, so the properties can be
 * read in any order.
 */
using GARSALIX.Components.PDF4NET.PDFFunctions;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Derives from the separation color type, so each instance here is a single-ink color
    /// described by its color space. The static getters act as factories. Callers get a fully
    /// configured object without building the function or the color space themselves.
    /// </summary>
    public class PDFPantoneColor : PDFSeparationColor
    {
        /// <summary>
        /// The reference case for every other getter in the class: a tint function whose C1 is
        /// {0.5, 1, 0, 0}. If C0 is all zeros and the exponent is one, a tint of 0.5 maps to {0.25,
        /// 0.5, 0, 0}.
        /// </summary>
        public static PDFPantoneColor PANTONE254
        {
            get
            {
                // A new function object is created on every read, so changing the C1 of one
                // returned color never alters a color from a later read.
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // In the PDF exponential (Type 2) function, the output for input t is C0 + t^N ×
                // (C1 − C0), so C1 is the output at full tint, t = 1. Every C1 array in this class
                // has four entries, and the third entry is zero in every property.
                function.C1 = new double[] { 0.500000, 1.000000, 0.000000, 0.000000 };

                // The separation space ties the ink name to the tint transform. The color returned
                // below is built around this space alone.
                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                // The colorant name is produced by SortEmulator from an integer argument. Each
                // getter passes its own distinct integer, and the values rise from one property to
                // the next through the class.
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(42770);
                // Attached after C1 is filled in, so the space receives a function that is already
                // configured.
                colorSpace.TintTransform = function;
                // Each read returns a separate instance. Two reads of this property give two
                // distinct objects with equal settings.
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// Full tint gives {0.51, 1, 0, 0.25}. With zero C0 and exponent one, half tint gives
        /// {0.255, 0.5, 0, 0.125}.
        /// </summary>
        public static PDFPantoneColor PANTONE255
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // 0.510000f is a float literal that is widened to double, so it is stored as about
                // 0.5099999905 rather than 0.51. The unsuffixed 0.250000 is a double literal and
                // keeps the exact value 0.25.
                function.C1 = new double[] { 0.510000f, 1.000000, 0.000000, 0.250000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(42797);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// A light tint: C1 is {0.07, 0.2, 0, 0}, so half tint under the same assumption gives
        /// {0.035, 0.1, 0, 0}.
        /// </summary>
        public static PDFPantoneColor PANTONE256
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.070000f, 0.200000f, 0.000000, 0.000000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(42824);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.14, 0.34, 0, 0}, and only the first two components are nonzero.
        /// </summary>
        public static PDFPantoneColor PANTONE257
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.140000f, 0.340000f, 0.000000, 0.000000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(42851);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.43, 0.76, 0, 0}. A tint of 0.25 scales it to about {0.1075, 0.19, 0, 0}.
        /// </summary>
        public static PDFPantoneColor PANTONE258
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.430000f, 0.760000f, 0.000000, 0.000000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(42878);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.55, 1, 0, 0.15}, with the fourth component nonzero. The 0.15f float literal
        /// widens to about 0.1500000060.
        /// </summary>
        public static PDFPantoneColor PANTONE259
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.550000f, 1.000000, 0.000000, 0.150000f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(42905);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.52, 1, 0, 0.26}. Half tint gives {0.26, 0.5, 0, 0.13}.
        /// </summary>
        public static PDFPantoneColor PANTONE260
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.520000f, 1.000000, 0.000000, 0.260000f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(42932);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.48, 1, 0, 0.4}, so the fourth component reaches 0.4 at full tint.
        /// </summary>
        public static PDFPantoneColor PANTONE261
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.480000f, 1.000000, 0.000000, 0.400000f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(42959);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.45, 1, 0, 0.55}, which has the largest fourth component of the 254 through 262
        /// group.
        /// </summary>
        public static PDFPantoneColor PANTONE262
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.450000f, 1.000000, 0.000000, 0.550000f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(42986);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.19, 0.35, 0, 0}. Half tint gives {0.095, 0.175, 0, 0}.
        /// </summary>
        public static PDFPantoneColor PANTONE2562
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.190000f, 0.350000f, 0.000000, 0.000000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43013);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.3, 0.47, 0, 0}, with the third and fourth components at zero.
        /// </summary>
        public static PDFPantoneColor PANTONE2572
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.300000f, 0.470000f, 0.000000, 0.000000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43042);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.46, 0.72, 0, 0}. A tint of 0.5 yields {0.23, 0.36, 0, 0}.
        /// </summary>
        public static PDFPantoneColor PANTONE2582
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.460000f, 0.720000f, 0.000000, 0.000000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43071);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.6, 0.9, 0, 0}, built from float literals except the two zero entries.
        /// </summary>
        public static PDFPantoneColor PANTONE2592
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.600000f, 0.900000f, 0.000000, 0.000000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43100);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.63, 1, 0, 0.03}. Half tint gives {0.315, 0.5, 0, 0.015}.
        /// </summary>
        public static PDFPantoneColor PANTONE2602
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.630000f, 1.000000, 0.000000, 0.030000f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43129);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.64, 1, 0, 0.14}, so the fourth component is 0.07 at half tint.
        /// </summary>
        public static PDFPantoneColor PANTONE2612
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.640000f, 1.000000, 0.000000, 0.140000f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43158);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.57, 0.98, 0, 0.46}. This getter has no component at exactly 1, unlike its
        /// neighbours 2602 and 2612.
        /// </summary>
        public static PDFPantoneColor PANTONE2622
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.570000f, 0.980000f, 0.000000, 0.460000f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43187);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.22, 0.33, 0, 0}. Half tint gives {0.11, 0.165, 0, 0}.
        /// </summary>
        public static PDFPantoneColor PANTONE2563
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.220000f, 0.330000f, 0.000000, 0.000000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43216);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.3, 0.43, 0, 0}, which shares its first component with 2572 but has a smaller
        /// second one.
        /// </summary>
        public static PDFPantoneColor PANTONE2573
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.300000f, 0.430000f, 0.000000, 0.000000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43245);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.46, 0.63, 0, 0}. A tint of 0.5 gives {0.23, 0.315, 0, 0}.
        /// </summary>
        public static PDFPantoneColor PANTONE2583
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.460000f, 0.630000f, 0.000000, 0.000000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43274);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.61, 0.89, 0, 0}, with both nonzero entries written as float literals.
        /// </summary>
        public static PDFPantoneColor PANTONE2593
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.610000f, 0.890000f, 0.000000, 0.000000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43303);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.69, 1, 0, 0.02}, so at half tint the fourth component is only 0.01.
        /// </summary>
        public static PDFPantoneColor PANTONE2603
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.690000f, 1.000000, 0.000000, 0.020000f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43332);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.63, 1, 0, 0.15}. Half tint gives {0.315, 0.5, 0, 0.075}.
        /// </summary>
        public static PDFPantoneColor PANTONE2613
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.630000f, 1.000000, 0.000000, 0.150000f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43361);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.59, 1, 0, 0.32}, with the fourth component at 0.16 when the tint is one half.
        /// </summary>
        public static PDFPantoneColor PANTONE2623
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.590000f, 1.000000, 0.000000, 0.320000f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43390);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.29, 0.36, 0, 0}. Half tint gives {0.145, 0.18, 0, 0}.
        /// </summary>
        public static PDFPantoneColor PANTONE2567
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.290000f, 0.360000f, 0.000000, 0.000000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43419);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.4, 0.45, 0, 0}, with its first two components close together.
        /// </summary>
        public static PDFPantoneColor PANTONE2577
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.400000f, 0.450000f, 0.000000, 0.000000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43448);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.59, 0.66, 0, 0}. A tint of 0.5 yields {0.295, 0.33, 0, 0}.
        /// </summary>
        public static PDFPantoneColor PANTONE2587
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.590000f, 0.660000f, 0.000000, 0.000000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43477);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.85, 1, 0, 0}, so the second component reaches 1 while the fourth stays at zero.
        /// </summary>
        public static PDFPantoneColor PANTONE2597
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.850000f, 1.000000, 0.000000, 0.000000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43506);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.81, 1, 0, 0.07}. Half tint gives {0.405, 0.5, 0, 0.035}.
        /// </summary>
        public static PDFPantoneColor PANTONE2607
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.810000f, 1.000000, 0.000000, 0.070000f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43535);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.79, 1, 0, 0.15}, with the fourth component rising to 0.15 at full tint.
        /// </summary>
        public static PDFPantoneColor PANTONE2617
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.790000f, 1.000000, 0.000000, 0.150000f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43564);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.77, 1, 0, 0.31}, which has the largest fourth component of the 2567 through
        /// 2627 group.
        /// </summary>
        public static PDFPantoneColor PANTONE2627
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.770000f, 1.000000, 0.000000, 0.310000f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43593);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.1, 0.14, 0, 0}, which gives {0.05, 0.07, 0, 0} at half tint when C0 is zero and
        /// the exponent is one.
        /// </summary>
        public static PDFPantoneColor PANTONE263
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.100000f, 0.140000f, 0.000000, 0.000000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43622);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.26, 0.28, 0, 0}, with nearly equal first and second components.
        /// </summary>
        public static PDFPantoneColor PANTONE264
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.260000f, 0.280000f, 0.000000, 0.000000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43649);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.54, 0.56, 0, 0}. A tint of 0.5 yields {0.27, 0.28, 0, 0}.
        /// </summary>
        public static PDFPantoneColor PANTONE265
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.540000f, 0.560000f, 0.000000, 0.000000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43676);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.79, 0.9, 0, 0}, with both nonzero entries written as float literals.
        /// </summary>
        public static PDFPantoneColor PANTONE266
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.790000f, 0.900000f, 0.000000, 0.000000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43703);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.89, 1, 0, 0}. Half tint gives {0.445, 0.5, 0, 0}.
        /// </summary>
        public static PDFPantoneColor PANTONE267
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.890000f, 1.000000, 0.000000, 0.000000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43730);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.82, 1, 0, 0.12}, so the fourth component is 0.06 at half tint.
        /// </summary>
        public static PDFPantoneColor PANTONE268
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.820000f, 1.000000, 0.000000, 0.120000f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43757);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.78, 1, 0, 0.33}. Half tint gives {0.39, 0.5, 0, 0.165}.
        /// </summary>
        public static PDFPantoneColor PANTONE269
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.780000f, 1.000000, 0.000000, 0.330000f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43784);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.28, 0.27, 0, 0}, where the first component is slightly larger than the second.
        /// </summary>
        public static PDFPantoneColor PANTONE2635
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.280000f, 0.270000f, 0.000000, 0.000000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43811);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.4, 0.36, 0, 0}. A tint of 0.5 gives {0.2, 0.18, 0, 0}.
        /// </summary>
        public static PDFPantoneColor PANTONE2645
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.400000f, 0.360000f, 0.000000, 0.000000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43840);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.54, 0.49, 0, 0}, with the first component again above the second.
        /// </summary>
        public static PDFPantoneColor PANTONE2655
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.540000f, 0.490000f, 0.000000, 0.000000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43869);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.62, 0.6, 0, 0}. Half tint gives {0.31, 0.3, 0, 0}.
        /// </summary>
        public static PDFPantoneColor PANTONE2665
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.620000f, 0.600000f, 0.000000, 0.000000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43898);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.96, 1, 0, 0.1}, so the first two components are near their maximum at full
        /// tint.
        /// </summary>
        public static PDFPantoneColor PANTONE2685
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.960000f, 1.000000, 0.000000, 0.100000f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43927);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.91, 1, 0, 0.49}. Half tint gives {0.455, 0.5, 0, 0.245}.
        /// </summary>
        public static PDFPantoneColor PANTONE2695
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.910000f, 1.000000, 0.000000, 0.490000f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43956);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.31, 0.27, 0, 0}. Half tint gives {0.155, 0.135, 0, 0}.
        /// </summary>
        public static PDFPantoneColor PANTONE270
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.310000f, 0.270000f, 0.000000, 0.000000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(43985);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.43, 0.37, 0, 0}, with the fourth component at zero.
        /// </summary>
        public static PDFPantoneColor PANTONE271
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.430000f, 0.370000f, 0.000000, 0.000000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(44012);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.58, 0.48, 0, 0}. A tint of 0.5 yields {0.29, 0.24, 0, 0}.
        /// </summary>
        public static PDFPantoneColor PANTONE272
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.580000f, 0.480000f, 0.000000, 0.000000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(44039);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {1, 0.96, 0, 0.08}, where the first component, not the second, is the one at
        /// exactly 1.
        /// </summary>
        public static PDFPantoneColor PANTONE273
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 1.000000, 0.960000f, 0.000000, 0.080000f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(44066);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {1, 1, 0, 0.28}, so both of the first two components are 1 at full tint and 0.5 at
        /// half tint.
        /// </summary>
        public static PDFPantoneColor PANTONE274
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 1.000000, 1.000000, 0.000000, 0.280000f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(44093);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.98, 1, 0, 0.43}. Half tint gives {0.49, 0.5, 0, 0.215}.
        /// </summary>
        public static PDFPantoneColor PANTONE275
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.980000f, 1.000000, 0.000000, 0.430000f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(44120);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {1, 1, 0, 0.58}, which has the largest fourth component of the 270 through 276
        /// group.
        /// </summary>
        public static PDFPantoneColor PANTONE276
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 1.000000, 1.000000, 0.000000, 0.580000f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(44147);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.4, 0.3, 0, 0}. Half tint gives {0.2, 0.15, 0, 0}.
        /// </summary>
        public static PDFPantoneColor PANTONE2705
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.400000f, 0.300000f, 0.000000, 0.000000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(44174);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.57, 0.45, 0, 0}, where the first component exceeds the second by 0.12.
        /// </summary>
        public static PDFPantoneColor PANTONE2715
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.570000f, 0.450000f, 0.000000, 0.000000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(44203);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.77, 0.68, 0, 0}. A tint of 0.5 yields {0.385, 0.34, 0, 0}.
        /// </summary>
        public static PDFPantoneColor PANTONE2725
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.770000f, 0.680000f, 0.000000, 0.000000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(44232);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {1, 0.95, 0, 0.03}. Half tint gives {0.5, 0.475, 0, 0.015}.
        /// </summary>
        public static PDFPantoneColor PANTONE2735
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 1.000000, 0.950000f, 0.000000, 0.030000f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(44261);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {1, 0.95, 0, 0.15}, which matches 2735 except that its fourth component is larger.
        /// </summary>
        public static PDFPantoneColor PANTONE2745
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 1.000000, 0.950000f, 0.000000, 0.150000f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(44290);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {1, 0.97, 0, 0.3}. Half tint gives {0.5, 0.485, 0, 0.15}.
        /// </summary>
        public static PDFPantoneColor PANTONE2755
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 1.000000, 0.970000f, 0.000000, 0.300000f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(44319);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {1, 0.97, 0, 0.45}, which matches 2755 except that its fourth component is 0.45
        /// instead of 0.3.
        /// </summary>
        public static PDFPantoneColor PANTONE2765
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 1.000000, 0.970000f, 0.000000, 0.450000f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(44348);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// C1 is {0.19, 0.09, 0, 0}. Half tint gives {0.095, 0.045, 0, 0}.
        /// </summary>
        public static PDFPantoneColor PANTONE2706
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.190000f, 0.090000f, 0.000000, 0.000000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(44377);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// Last getter in the class. C1 is {0.45, 0.29, 0, 0}, so half tint gives {0.225, 0.145, 0,
        /// 0}. A new color added here takes the same steps: build the function, set C1, make the
        /// space, set the colorant and tint transform, then wrap the space.
        /// </summary>
        public static PDFPantoneColor PANTONE2716
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.450000f, 0.290000f, 0.000000, 0.000000 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(44406);
                colorSpace.TintTransform = function;
                return new PDFPantoneColor(colorSpace);
            }
        }
    }
}
