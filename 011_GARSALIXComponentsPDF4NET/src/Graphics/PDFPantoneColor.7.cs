using GARSALIX.Components.PDF4NET.PDFFunctions;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    public partial class PDFPantoneColor : PDFSeparationColor
	{
        #region Pantone Colors
        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE' 440.</summary>
        public static PDFPantoneColor PANTONE440
        {
            // The tint input runs from 0 (no ink) to 1 (full ink). Whatever the lower end of the
            // function gives, the value at tint 1 is the array set below.
            get
            {
                // Every get builds a new function and a new color, so callers may change the
                // returned object without touching any other caller's copy. Reading the property
                // twice gives two different instances.
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                // The four entries are the ink amounts the tint transform reaches at full tint,
                // one per process ink, each between 0 and 1. Their count and order must match the
                // four-ink alternate space, or the converted color comes out wrong. 0.3f is a
                // float literal widened to double, so it is stored as 0.30000001192092896, not
                // exactly 0.3.
                tint.C1 = new double[] { 0.819999992847442628, 0.75999999046325684, 1.0, 0.3f };
                // The Colorant text is the ink name written into the PDF. Separations with the
                // same name are treated as the same ink, so it must be spelled exactly, including
                // the "CV" or "C" suffix.
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE 440 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE' 441.</summary>
        public static PDFPantoneColor PANTONE441
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                // The plain 0 is an int converted to exactly 0.0 in the double array, so this ink
                // adds nothing at any tint.
                tint.C1 = new double[] { 0.06f, 0, 0.07f, 0.09f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE 441 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE' 442.</summary>
        public static PDFPantoneColor PANTONE442
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                // For example, at tint 0.5 on a linear curve starting from zero, these give about
                // 0.04, 0, 0.045 and 0.095.
                tint.C1 = new double[] { 0.08f, 0, 0.09f, 0.19f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE 442 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE' 443.</summary>
        public static PDFPantoneColor PANTONE443
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                tint.C1 = new double[] { 0.12f, 0, 0.12f, 0.3f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE 443 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE' 444.</summary>
        public static PDFPantoneColor PANTONE444
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                // The fourth entry grows through the 441 to 447 series (0.09 up to 0.82), which is
                // what makes each shade in the series darker than the one before.
                tint.C1 = new double[] { 0.15f, 0, 0.15f, 0.42f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE 444 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE' 445.</summary>
        public static PDFPantoneColor PANTONE445
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                tint.C1 = new double[] { 0.2f, 0, 0.2f, 0.65f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE 445 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE' 446.</summary>
        public static PDFPantoneColor PANTONE446
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                // 75.0 / 100.0 is worked out at compile time to the double 0.75. Unlike the float
                // literals beside it, it keeps no widening error.
                tint.C1 = new double[] { 0.21f, 0, 0.23f, 75.0 / 100.0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE 446 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE' 447.</summary>
        public static PDFPantoneColor PANTONE447
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                tint.C1 = new double[] { 0.16f, 0, 0.31f, 0.82f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE 447 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE Warm Gray 1 CV'.</summary>
        public static PDFPantoneColor WarmGray1
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                // Warm grays put a small, rising amount into the second and third inks along with
                // the fourth. Cool grays mostly use the fourth ink alone.
                tint.C1 = new double[] { 0, 0.02f, 0.03f, 0.06f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE Warm Gray 1 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE Warm Gray 2 CV'.</summary>
        public static PDFPantoneColor WarmGray2
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                tint.C1 = new double[] { 0, 0.02f, 0.05f, 0.09f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE Warm Gray 2 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE Warm Gray 3 CV'.</summary>
        public static PDFPantoneColor WarmGray3
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                tint.C1 = new double[] { 0, 0.04f, 0.08f, 0.17f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE Warm Gray 3 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE Warm Gray 4 CV'.</summary>
        public static PDFPantoneColor WarmGray4
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                tint.C1 = new double[] { 0, 0.04f, 0.09f, 0.24f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE Warm Gray 4 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE Warm Gray 5 CV'.</summary>
        public static PDFPantoneColor WarmGray5
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                tint.C1 = new double[] { 0, 0.05f, 0.1f, 0.29f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE Warm Gray 5 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE Warm Gray 6 CV'.</summary>
        public static PDFPantoneColor WarmGray6
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                tint.C1 = new double[] { 0, 0.06f, 0.12f, 0.31f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE Warm Gray 6 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE Warm Gray 7 CV'.</summary>
        public static PDFPantoneColor WarmGray7
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                tint.C1 = new double[] { 0, 0.08f, 0.14f, 0.38f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE Warm Gray 7 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE Warm Gray 8 CV'.</summary>
        public static PDFPantoneColor WarmGray8
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                tint.C1 = new double[] { 0, 0.09f, 0.16f, 0.43f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE Warm Gray 8 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE Warm Gray 9 CV'.</summary>
        public static PDFPantoneColor WarmGray9
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                tint.C1 = new double[] { 0, 0.11f, 0.2f, 0.47f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE Warm Gray 9 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE Warm Gray 10 CV'.</summary>
        public static PDFPantoneColor WarmGray10
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                // For example, at tint 0.2 on a linear curve from zero, these give 0, 0.028, 0.056
                // and 0.11.
                tint.C1 = new double[] { 0, 0.14f, 0.28f, 0.55f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE Warm Gray 10 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE Warm Gray 11 CV'.</summary>
        public static PDFPantoneColor WarmGray11
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                tint.C1 = new double[] { 0, 0.17f, 0.34f, 0.62f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE Warm Gray 11 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE Cool Gray 1 CV'.</summary>
        public static PDFPantoneColor CoolGray1
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                // Only the last entry is nonzero, so this gray converts to a single ink. For
                // example, at tint 0.5 it prints about 0.03 of it, if the curve is linear from
                // zero.
                tint.C1 = new double[] { 0, 0, 0, 0.06f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE Cool Gray 1 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE Cool Gray 2 CV'.</summary>
        public static PDFPantoneColor CoolGray2
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                tint.C1 = new double[] { 0, 0, 0, 0.1f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE Cool Gray 2 CV", TintTransform = tint });
            }
        }
        
        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE Cool Gray 3 CV'.</summary>
        public static PDFPantoneColor CoolGray3
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                tint.C1 = new double[] { 0, 0, 0, 0.17f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE Cool Gray 3 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE Cool Gray 4 CV'.</summary>
        public static PDFPantoneColor CoolGray4
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                tint.C1 = new double[] { 0, 0, 0, 0.24f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE Cool Gray 4 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE Cool Gray 5 CV'.</summary>
        public static PDFPantoneColor CoolGray5
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                tint.C1 = new double[] { 0, 0, 0, 0.29f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE Cool Gray 5 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE Cool Gray 6 CV'.</summary>
        public static PDFPantoneColor CoolGray6
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                tint.C1 = new double[] { 0, 0, 0, 0.31f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE Cool Gray 6 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE Cool Gray 7 CV'.</summary>
        public static PDFPantoneColor CoolGray7
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                tint.C1 = new double[] { 0, 0, 0, 0.37f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE Cool Gray 7 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE Cool Gray 8 CV'.</summary>
        public static PDFPantoneColor CoolGray8
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                // From this shade onward a small second-ink amount (0.01) appears, so these grays
                // no longer convert to a single ink.
                tint.C1 = new double[] { 0, 0.01f, 0, 0.43f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE Cool Gray 8 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE Cool Gray 9 CV'.</summary>
        public static PDFPantoneColor CoolGray9
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                tint.C1 = new double[] { 0, 0.01f, 0, 0.51f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE Cool Gray 9 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE Cool Gray 10 CV'.</summary>
        public static PDFPantoneColor CoolGray10
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                tint.C1 = new double[] { 0, 0.02f, 0, 0.6f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE Cool Gray 10 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE Cool Gray 11 CV'.</summary>
        public static PDFPantoneColor CoolGray11
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                // 0.019999999552965164 is the exact double value of 0.02f, so it equals the 0.02f
                // used in CoolGray10.
                tint.C1 = new double[] { 0, 0.019999999552965164, 0, 0.68f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE Cool Gray 11 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE Black 2 CV'.</summary>
        public static PDFPantoneColor Black2
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                // The long literals such as 0.8700000047683716f are already float values. Adding
                // more digits in this array would not change what is stored.
                tint.C1 = new double[] { 0, 0.029999999329447746f, 0.55f, 0.8700000047683716f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE Black 2 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE Black 3 CV'.</summary>
        public static PDFPantoneColor Black3
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                // 0.9100000262260437f is the float nearest to 0.91. Stored as a double, it keeps
                // that float rounding.
                tint.C1 = new double[] { 0.6f, 0, 0.6f, 0.9100000262260437f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE Black 3 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE Black 4 CV'.</summary>
        public static PDFPantoneColor Black4
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                // An entry of 1.0 means that ink reaches 100% at full tint. No entry may go above
                // 1, because ink amounts are limited to the range 0 to 1.
                tint.C1 = new double[] { 0, 0.2199999988079071f, 1.0, 0.8899999856948853f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE Black 4 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE Black 5 CV'.</summary>
        public static PDFPantoneColor Black5
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                // 0.4000000059604645f and 0.2199999988079071f are float rounding of 0.4 and 0.22.
                // Both are stored in the double array with that rounding.
                tint.C1 = new double[] { 0, 0.4000000059604645f, 0.2199999988079071f, 0.8700000047683716f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE Black 5 CV", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE Black 6 C'.</summary>
        public static PDFPantoneColor Black6
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                // Two of the inks reach full strength here, so the total ink at tint 1 is 2.35 of
                // the four-ink maximum of 4.
                tint.C1 = new double[] { 1.0, 0.35f, 0, 1.0 };
                // This name ends in "C" while the ones above end in "CV". The suffix is part of
                // the ink name and must stay as written.
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE Black 6 C", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE Black 7 C'.</summary>
        public static PDFPantoneColor Black7
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                // The fourth entry 0.8199999928474426 is the widened value of 0.82f. At tint 1,
                // Black 7 C converts to only two of the inks.
                tint.C1 = new double[] { 0, 0, 0.15f, 0.8199999928474426f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE Black 7 C", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE 448 C'.</summary>
        public static PDFPantoneColor PANTONE448
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                // Doubles such as 0.649999976158142090 are the widened values of float literals
                // (here 0.65f). Changing one to the decimal 0.65 changes the stored number
                // slightly.
                tint.C1 = new double[] { 0.649999976158142090, 0.58f, 1.0, 0.3499999940395355 };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE 448 C", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE 449 C'.</summary>
        public static PDFPantoneColor PANTONE449
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                // This differs from PANTONE448 only in the last two entries, so the two colors
                // match in the first two inks at every tint.
                tint.C1 = new double[] { 0.649999976158142090, 0.55f, 1.0, 0.28f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE 449 C", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE 450 C'.</summary>
        public static PDFPantoneColor PANTONE450
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                // 0.5 and 0.2199999988079071 are written without the f suffix. 0.5 is exact either
                // way, and the other is already the widened float value of 0.22f.
                tint.C1 = new double[] { 0.6f, 0.5, 1.0, 0.2199999988079071 };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE 450 C", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE 451 C'.</summary>
        public static PDFPantoneColor PANTONE451
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                // The last entry is 0, so this shade uses no fourth ink at any tint. Its darkness
                // comes only from the first three inks.
                tint.C1 = new double[] { 0.33f, 0.2800000011920929, 0.5799999833106995, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE 451 C", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE 452 C'.</summary>
        public static PDFPantoneColor PANTONE452
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                tint.C1 = new double[] { 0.24f, 0.18000000715255737, 0.41999998688697815, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE 452 C", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE 453 C'.</summary>
        public static PDFPantoneColor PANTONE453
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                tint.C1 = new double[] { 0.140000000596046460, 0.10000000149011612, 0.27f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE 453 C", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE 454 C'.</summary>
        public static PDFPantoneColor PANTONE454
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                // All three nonzero entries here are widened floats (0.09f, 0.06f, 0.17f). The
                // zero keeps the fourth ink off at every tint.
                tint.C1 = new double[] { 0.09000000357627869, 0.05999999865889549, 0.17000000178813934, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE 454 C", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE 4485 C'.</summary>
        public static PDFPantoneColor PANTONE4485
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                // In this group the first entry is 0 and the third is large. The gradual drop of
                // the last entry from 4485 to 4545 makes each shade lighter than the one before.
                tint.C1 = new double[] { 0, 0.26f, 1.0, 0.69f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE 4485 C", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE 4495 C'.</summary>
        public static PDFPantoneColor PANTONE4495
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                tint.C1 = new double[] { 0, 0.200000002980232250, 0.95f, 0.46000000834465027 };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE 4495 C", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE 4505 C'.</summary>
        public static PDFPantoneColor PANTONE4505
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                tint.C1 = new double[] { 0, 0.15000000596046448, 0.78f, 0.36f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE 4505 C", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE 4515 C'.</summary>
        public static PDFPantoneColor PANTONE4515
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                tint.C1 = new double[] { 0, 0.09000000357627869, 0.5, 0.23999999463558197 };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE 4515 C", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE 4525 C'.</summary>
        public static PDFPantoneColor PANTONE4525
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                // 0.070f is the same float as 0.07f, since the trailing zero does not change the
                // literal's value.
                tint.C1 = new double[] { 0, 0.070f, 0.39f, 0.17000000178813934 };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE 4525 C", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE 4535 C'.</summary>
        public static PDFPantoneColor PANTONE4535
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                // 0.30000001192092896 is the widened value of 0.3f, the same number that 0.3f
                // gives elsewhere in this file.
                tint.C1 = new double[] { 0, 0.039999999105930330, 0.30000001192092896, 0.10999999940395355 };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE 4535 C", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE 4545 C'.</summary>
        public static PDFPantoneColor PANTONE4545
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                tint.C1 = new double[] { 0, 0.029999999329447746, 0.1899999976158142, 0.06f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE 4545 C", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE 455 C'.</summary>
        public static PDFPantoneColor PANTONE455
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                // Third entry 1.0 means this ink is at full strength at tint 1 for 455 through
                // 457. Only the fourth entry differs among them.
                tint.C1 = new double[] { 0, 0.17000000178813934, 1.0, 0.65f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE 455 C", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE 456 C'.</summary>
        public static PDFPantoneColor PANTONE456
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                tint.C1 = new double[] { 0, 0.15000000596046448, 1.0, 0.43f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE 456 C", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE 457 C'.</summary>
        public static PDFPantoneColor PANTONE457
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                tint.C1 = new double[] { 0, 0.15000000596046448, 1.0, 0.28f };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE 457 C", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE 458 C'.</summary>
        public static PDFPantoneColor PANTONE458
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                // The mixed float and double literals in one initializer all end up as double. The
                // f only sets the rounding each value went through before it was stored.
                tint.C1 = new double[] { 0.1f, 0.10000000149011612, 0.73f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE 458 C", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE 459 C'.</summary>
        public static PDFPantoneColor PANTONE459
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                // 0.550000011920929 is the widened value of 0.55f. Writing the plain double 0.55
                // here would change the fourth decimal place onward.
                tint.C1 = new double[] { 0.059999998658895493, 0.07f, 0.550000011920929, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE 459 C", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE 460 C'.</summary>
        public static PDFPantoneColor PANTONE460
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                // A small value such as 0.04f widens to about 0.03999999910593033, so any test
                // comparing against the decimal 0.04 needs a tolerance.
                tint.C1 = new double[] { 0.04f, 0.05f, 0.44f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE 460 C", TintTransform = tint });
            }
        }

       /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE 461 C'.</summary>
        public static PDFPantoneColor PANTONE461
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                // Both of the first two entries are the widened value of 0.03f, so these two inks
                // get equal amounts at every tint.
                tint.C1 = new double[] { 0.029999999329447746, 0.029999999329447746, 0.3499999940395355, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE 461 C", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE 462 C'.</summary>
        public static PDFPantoneColor PANTONE462
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                // At tint 1 the four entries add up to about 2.53, well below the maximum of 4,
                // since each entry stays within 0 to 1.
                tint.C1 = new double[] { 0.5, 0.5799999833106995, 1.0, 0.44999998807907104 };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE 462 C", TintTransform = tint });
            }
        }

        /// <summary>Gets a new PDFPantoneColor defined with the system defined PDF4NET separation colro space 'PANTONE 463 C'.</summary>
        public static PDFPantoneColor PANTONE463
        {
            get
            {
                PDFExponentialFunction tint = new PDFExponentialFunction(true);
                // 0.30000001192092896 and 0.3700000047683716 are the widened floats 0.3f and
                // 0.37f. Keep them as written so the output matches the other entries.
                tint.C1 = new double[] { 0.30000001192092896, 0.56f, 1.0, 0.3700000047683716 };
                return new PDFPantoneColor(new PDFSeparationColorSpace(){ Colorant = "PANTONE 463 C", TintTransform = tint });
            }
        }
        #endregion
    }
}
