/*
 * Supplies named spot colors as static read-only properties of the partial class PDFPantoneColor,
 * one property per color. Each getter builds a new exponential function and stores a four-value C1
 * array in it. It then attaches that function as the tint transform of a new separation color
 * space, together with a colorant name, and wraps the space in a new PDFPantoneColor. Nothing is
 * cached and no state is shared between the getters, so they may be read in any order and every
 * read returns freshly built objects. Every entry follows this same pattern and differs only in
 * its colorant string and its four numbers.
 */
#region************************************ PANTONE COLORS ***********************************
namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// This class enumerates PANTONE colors.
    /// </summary>
    public partial class PDFPantoneColor : PDFSeparationColor
    {
        #region ***************************** PANTONE Functions ***************************

        /// <summary>
        /// A getter with no backing field, so the body below runs on every access and allocates a
        /// new function, a new color space and a new color each time.
        /// </summary>
        public static PDFPantoneColor PANTONE5635
        {
            get
            {
                // The constructor argument true is the same in every entry of this file; what it
                // switches is decided inside PDFExponentialFunction, not here.
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // Under the PDF Type 2 function rule y = C0 + t^N × (C1 − C0), C1 is the output at
                // full tint t = 1, and the array length, four, is the number of outputs. If C0 is
                // all zeros and N is 1, a tint of 0.5 gives 0.065, 0, 0.09, 0.165.
                func.C1 = new double[] { 0.13f, 0, 0.18f, 0.33f };
                // The space is created inside the getter, so no two reads of any property share
                // one color space.
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                // The colorant string is the property name with CVC appended. That string, not the
                // property name, is the name the separation color space carries, so renaming the
                // property leaves the colorant unchanged.
                cs.Colorant = "PANTONE5635CVC";
                // Colorant and TintTransform are both assigned before the space reaches the
                // PDFPantoneColor constructor, so the color is built from a fully configured
                // space.
                cs.TintTransform = func;

                // A new wrapper is returned on each read, so object.ReferenceEquals on two reads
                // of PANTONE5635 returns false.
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE5645
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // The f suffix makes each literal a float that is widened to double in this array.
                // 0.07f is therefore stored as about 0.0700000003, not exactly 0.07.
                func.C1 = new double[] { 0.07f, 0, 0.11f, 0.23f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE5645CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE5655
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // Across 5635, 5645, 5655 and 5665, each of the three nonzero values falls from
                // entry to entry; the fourth goes 0.33, 0.23, 0.16, 0.1.
                func.C1 = new double[] { 0.06f, 0, 0.09f, 0.16f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE5655CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE5665
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // 0.1f widens to about 0.100000001 as a double; 0.05f and 0.07f likewise carry the
                // float's nearest value rather than the decimal.
                func.C1 = new double[] { 0.05f, 0, 0.07f, 0.1f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE5665CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE567
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // At tint 0.25, with C0 all zeros and N of 1, these values give 0.205, 0, 0.16,
                // 0.175.
                func.C1 = new double[] { 0.82f, 0, 0.64f, 0.7f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE567CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE568
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // As in most entries here, the second value is 0. With C0 zeros that output stays
                // 0 at every tint, because 0 + t^N × (0 − 0) is 0.
                func.C1 = new double[] { 0.88f, 0, 0.57f, 0.36f };

                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE568CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE569
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // 0.98 is the largest first value of any entry in this file. At tint 0.5, with C0
                // zeros and N of 1, the outputs are 0.49, 0, 0.285, 0.085.
                func.C1 = new double[] { 0.98f, 0, 0.57f, 0.17f };

                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE569CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE570
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // The int literal 0 converts exactly to 0.0. Mixing int and float literals in one
                // double[] initializer compiles because both convert implicitly to double.
                func.C1 = new double[] { 0.48f, 0, 0.29f, 0 };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE570CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE571
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // From 570 through 573 the fourth value stays 0, while the first falls 0.48, 0.32,
                // 0.23, 0.14.
                func.C1 = new double[] { 0.32f, 0, 0.19f, 0 };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE571CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE572
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // 0.23 and 0.14 here scale linearly with tint when C0 is zeros and N is 1; tint
                // 0.5 gives 0.115, 0, 0.07, 0.
                func.C1 = new double[] { 0.23f, 0, 0.14f, 0 };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE572CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE573
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // The third value falls 0.29, 0.19, 0.14, 0.09 across 570 to 573, in step with the
                // first.
                func.C1 = new double[] { 0.14f, 0, 0.09f, 0 };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE573CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE574
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // At tint 0.2, with C0 zeros and N of 1, these values give 0.068, 0, 0.162, 0.142.
                func.C1 = new double[] { 0.34f, 0, 0.81f, 0.71f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE574CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE575
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // The third value is the int literal 1, stored as exactly 1.0, so this output
                // reaches 1.0 at full tint and 0.5 at tint 0.5 under the linear case.
                func.C1 = new double[] { 0.48f, 0, 1, 0.53f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE575CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE576
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // At tint 0.1, with C0 zeros and N of 1, these values give 0.049, 0, 0.1, 0.039.
                func.C1 = new double[] { 0.49f, 0, 1, 0.39f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE576CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE577
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // The fourth value 0.1f is stored as about 0.100000001, the same widening as in
                // PANTONE5665.
                func.C1 = new double[] { 0.24f, 0, 0.46f, 0.1f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE577CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE578
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // 0.2f widens to about 0.200000003 and 0.4f to about 0.400000006 in the double
                // array.
                func.C1 = new double[] { 0.2f, 0, 0.4f, 0.06f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE578CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE579
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // 0.03f is the smallest nonzero fourth value in the 577 to 580 run, which goes
                // 0.1, 0.06, 0.03, 0.02.
                func.C1 = new double[] { 0.17f, 0, 0.34f, 0.03f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE579CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE580
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // Last of the 577 to 580 run. At full tint the outputs equal C1 exactly as stored:
                // about 0.12, 0, 0.26, 0.02.
                func.C1 = new double[] { 0.12f, 0, 0.26f, 0.02f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE580CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE5743
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // From 5743 through 5803 every nonzero value falls from entry to entry; the fourth
                // goes 0.82, 0.67, 0.57, 0.38, 0.27, 0.18, 0.11.
                func.C1 = new double[] { 0.33f, 0, 0.85f, 0.82f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE5743CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE5753
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // At tint 0.5, with C0 zeros and N of 1, these values give 0.125, 0, 0.405, 0.335.
                func.C1 = new double[] { 0.25f, 0, 0.81f, 0.67f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE5753CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE5763
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // The third value here, 0.74, sits between 0.81 for 5753 and 0.43 for 5773 in the
                // falling series.
                func.C1 = new double[] { 0.16f, 0, 0.74f, 0.57f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE5763CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE5773
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // At tint 0.5, with C0 zeros and N of 1, these values give 0.045, 0, 0.215, 0.19.
                func.C1 = new double[] { 0.09f, 0, 0.43f, 0.38f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE5773CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE5783
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // 0.28f and 0.27f both widen to doubles that differ from the decimals only past
                // the seventh significant digit.
                func.C1 = new double[] { 0.06f, 0, 0.28f, 0.27f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE5783CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE5793
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // At full tint the four outputs are the stored values themselves, since t^N is 1
                // for any N when t is 1.
                func.C1 = new double[] { 0.04f, 0, 0.21f, 0.18f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE5793CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE5803
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // Last of the 5743 series. At tint 0, with C0 zeros, all four outputs are 0
                // whatever these values are.
                func.C1 = new double[] { 0.02f, 0, 0.12f, 0.11f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE5803CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE5747
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // The third value is the int literal 1, stored as exactly 1.0; from 5747 through
                // 5807 the fourth value falls 0.79, 0.55, 0.39, 0.28, 0.13, 0.09, 0.03.
                func.C1 = new double[] { 0.32f, 0, 1, 0.79f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE5747CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE5757
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // At tint 0.5, with C0 zeros and N of 1, these values give 0.135, 0, 0.475, 0.275.
                func.C1 = new double[] { 0.27f, 0, 0.95f, 0.55f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE5757CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE5767
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // The third value falls from 0.95 for 5757 to 0.68 here, and then to 0.49 for
                // 5777.
                func.C1 = new double[] { 0.15f, 0, 0.68f, 0.39f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE5767CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE5777
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // The first value 0.1f widens to about 0.100000001 as a double.
                func.C1 = new double[] { 0.1f, 0, 0.49f, 0.28f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE5777CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE5787
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // At tint 0.5, with C0 zeros and N of 1, these values give 0.035, 0, 0.155, 0.065.
                func.C1 = new double[] { 0.07f, 0, 0.31f, 0.13f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE5787CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE5797
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // The first value drops from 0.07 for 5787 to 0.05 here, and then to 0.02 for
                // 5807.
                func.C1 = new double[] { 0.05f, 0, 0.24f, 0.09f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE5797CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE5807
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // Last of the 5747 series; every value here is the smallest in that series.
                func.C1 = new double[] { 0.02f, 0, 0.14f, 0.03f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE5807CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE581
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // From 581 through 583 the third value is exactly 1.0, while the first rises 0.02,
                // 0.13, 0.23 and the fourth falls 0.72, 0.46, 0.17.
                func.C1 = new double[] { 0.02f, 0, 1, 0.72f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE581CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE582
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // At tint 0.5, with C0 zeros and N of 1, these values give 0.065, 0, 0.5, 0.23.
                func.C1 = new double[] { 0.13f, 0, 1, 0.46f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE582CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE583
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // The third value stays at 1 and only the first and fourth values change from 582
                // to here.
                func.C1 = new double[] { 0.23f, 0, 1, 0.17f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE583CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE584
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // From 584 through 587 the third value falls 0.79, 0.66, 0.53, 0.4, and the fourth
                // reaches 0 at 586.
                func.C1 = new double[] { 0.12f, 0, 0.79f, 0.06f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE584CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE585
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // At tint 0.5, with C0 zeros and N of 1, these values give 0.055, 0, 0.33, 0.01.
                func.C1 = new double[] { 0.11f, 0, 0.66f, 0.02f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE585CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE586
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // The fourth value is 0 here and in 587, so that output is 0 at every tint when C0
                // is zeros.
                func.C1 = new double[] { 0.09f, 0, 0.53f, 0 };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE586CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE587
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // 0.05f and 0.4f are floats widened to double; 0.4f becomes about 0.400000006.
                func.C1 = new double[] { 0.05f, 0, 0.4f, 0 };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE587CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE5815
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // The first value is 0 here and in every later entry down to PANTONE612, so that
                // output stays 0 at every tint when C0 is zeros.
                func.C1 = new double[] { 0, 0, 0.91f, 0.79f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE5815CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE5825
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // One of the few entries in this file whose second value is not 0; the others are
                // 5835, 5845, 605, 606, 611 and 612.
                func.C1 = new double[] { 0, 0.02f, 0.87f, 0.59f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE5825CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE5835
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // At tint 0.5, with C0 zeros and N of 1, these values give 0, 0.01, 0.335, 0.2.
                func.C1 = new double[] { 0, 0.02f, 0.67f, 0.4f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE5835CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE5845
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // The second value 0.01 gives 0.005 at tint 0.5 in the linear case with C0 zeros.
                func.C1 = new double[] { 0, 0.01f, 0.47f, 0.3f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE5845CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE5855
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // The second value returns to 0 here, after the run of 0.02, 0.02, 0.01 in 5825 to
                // 5845.
                func.C1 = new double[] { 0, 0, 0.31f, 0.18f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE5855CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE5865
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // 0.25f is exactly representable as a float, so the stored double is exactly 0.25.
                func.C1 = new double[] { 0, 0, 0.25f, 0.13f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE5865CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE5875
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // The third value, 0.26, is higher than the 0.25 of 5865 just above, so the values
                // do not fall steadily across this run.
                func.C1 = new double[] { 0, 0, 0.26f, 0.11f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE5875CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE600
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // Only the third value is nonzero here, as in 601 and 602. At tint 0.5, with C0
                // zeros and N of 1, the outputs are 0, 0, 0.145, 0.
                func.C1 = new double[] { 0, 0, 0.29f, 0 };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE600CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE601
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // From 600 through 602 the third value rises 0.29, 0.4, 0.5 while the other three
                // stay 0.
                func.C1 = new double[] { 0, 0, 0.4f, 0 };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE601CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE602
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // 0.5f is exactly representable, so this double is exactly 0.5; at tint 0.5 in the
                // linear case the output is 0.25.
                func.C1 = new double[] { 0, 0, 0.5f, 0 };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE602CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE603
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // The fourth value becomes nonzero from here on: 0.01 here, 0.03 in 604, 0.07 in
                // 605 and 0.12 in 606.
                func.C1 = new double[] { 0, 0, 0.69f, 0.01f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE603CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE604
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // At tint 0.5, with C0 zeros and N of 1, these values give 0, 0, 0.44, 0.015.
                func.C1 = new double[] { 0, 0, 0.88f, 0.03f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE604CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE605
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // The third value is the int literal 1, stored as exactly 1.0, and the second
                // becomes nonzero at 0.02.
                func.C1 = new double[] { 0, 0.02f, 1, 0.07f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE605CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE606
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // 0.04 is the largest second value in this file. At tint 0.5, with C0 zeros and N
                // of 1, the outputs are 0, 0.02, 0.5, 0.06.
                func.C1 = new double[] { 0, 0.04f, 1, 0.12f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE606CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE607
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // The values restart low here: the third drops from 1 in 606 to 0.18, and from 607
                // through 610 it rises again 0.18, 0.32, 0.46, 0.58.
                func.C1 = new double[] { 0, 0, 0.18f, 0.01f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE607CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE608
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // At tint 0.5, with C0 zeros and N of 1, these values give 0, 0, 0.16, 0.01.
                func.C1 = new double[] { 0, 0, 0.32f, 0.02f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE608CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE609
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // The fourth value rises 0.01, 0.02, 0.04, 0.06 from 607 through 610.
                func.C1 = new double[] { 0, 0, 0.46f, 0.04f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE609CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE610
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // At full tint the outputs are about 0, 0, 0.58, 0.06, the stored values widened
                // from float.
                func.C1 = new double[] { 0, 0, 0.58f, 0.06f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE610CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE611
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // The second value becomes nonzero again at 0.01, and the third jumps from 0.58
                // for 610 to 0.92.
                func.C1 = new double[] { 0, 0.01f, 0.92f, 0.11f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE611CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }

        public static PDFPantoneColor PANTONE612
        {
            get
            {
                PDFFunctions.PDFExponentialFunction func = new PDFFunctions.PDFExponentialFunction(true);
                // Last entry in this file. The third value is exactly 1.0, and at tint 0.5, with
                // C0 zeros and N of 1, the outputs are 0, 0.01, 0.5, 0.1.
                func.C1 = new double[] { 0, 0.02f, 1, 0.2f };
                PDFSeparationColorSpace cs = new PDFSeparationColorSpace();
                cs.Colorant = "PANTONE612CVC";
                cs.TintTransform = func;
                return new PDFPantoneColor(cs);
            }
        }
        #endregion
    }
}
#endregion
