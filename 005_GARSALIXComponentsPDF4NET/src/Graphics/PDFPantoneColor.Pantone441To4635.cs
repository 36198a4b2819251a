/*
 * Builds named spot colors as separation colors: each static property assembles a fresh
 * PDFExponentialFunction whose C1 array holds four output components, puts it in a new
 * PDFSeparationColorSpace as the TintTransform beside a "PANTONE ... C" colorant name, and wraps
 * that space in a new PDFPantoneColor. No state is shared between properties or calls, since every
 * getter constructs all three objects anew. The only data that varies from one property to the
 * next is the four-value C1 array and the colorant string. Nothing has to be called first, and the
 * properties may be read in any order.
 */
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.PDFFunctions;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    public partial class PDFPantoneColor : PDFSeparationColor
    {
        /// <summary>
        /// Every getter in this class follows the pattern shown here: a new exponential function, a
        /// four-element C1 array, and a new separation color space named after the ink. Because
        /// nothing is cached, two reads of PANTONE441 give two distinct objects, and changing one
        /// returned color does not affect later reads. To add another color, copy this shape and
        /// change only the array and the colorant string.
        /// </summary>
        public static PDFPantoneColor PANTONE441
        {
            get
            {
                // The function is created inside the getter instead of being stored in a static
                // field, so callers never share a mutable TintTransform. The meaning of the true
                // argument is defined in PDFExponentialFunction, and every property here passes
                // the same value.
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // In a PDF exponential (Type 2) function, C1 is the output at input 1.0, so full
                // tint of this ink maps to these four components. The explicit length 4 in new
                // double[4] makes the compiler reject an initializer with more or fewer values,
                // which keeps every color at four outputs. The f-suffixed literals are float
                // constants widened to double, so each carries float precision instead of the
                // exact decimal.
                function.C1 = new double[4] { 0.06f, 0, 0.07f, 0.09f };
                // The Colorant string is the separation name carried by the color space, and it is
                // the only thing that tells one ink from another here. It comes from the string
                // literal, not from the property name, so a rename of the property leaves the ink
                // name as it is.
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 441 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor PANTONE442
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0.08f, 0, 0.09f, 0.19f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 442 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor PANTONE443
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0.12f, 0, 0.12f, 0.3f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 443 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor PANTONE444
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Down the 441 to 447 run the first and third components grow together and the
                // fourth rises from 0.09 to 0.82, while the second stays 0. Keep that shape in
                // mind when checking an edited value against its neighbours.
                function.C1 = new double[4] { 0.15f, 0, 0.15f, 0.42f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 444 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor PANTONE445
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0.20f, 0, 0.20f, 0.65f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 445 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor PANTONE446
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The last value 0.75 has no f suffix, so it is a double literal stored exactly as
                // written, while the other three values in this array are float-rounded. This
                // array therefore mixes float and double literals.
                function.C1 = new double[4] { 0.21f, 0, 0.23f, 0.75 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 446 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor PANTONE447
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // PANTONE447 breaks the even growth of the first component, which drops back to
                // 0.16 while the third jumps to 0.31. The getter still follows the same build
                // pattern.
                function.C1 = new double[4] { 0.16f, 0, 0.31f, 0.82f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 447 C", TintTransform = function });
            }
        }
        /// <summary>
        /// The Warm Gray properties run from 1 to 11. In each of them the first component is 0, and
        /// the other three rise steadily toward the darker numbers, from 0, 0.02, 0.03, 0.06 here
        /// to 0, 0.17, 0.34, 0.62 at WarmGray11.
        /// </summary>
        public static PDFPantoneColor WarmGray1
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The colorant string for this property reads "PANTONE Warm Gray 1 C" with spaces,
                // while the property name is WarmGray1, so a lookup by ink name has to use the
                // string, not the member name.
                function.C1 = new double[4] { 0, 0.02f, 0.03f, 0.06f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE Warm Gray 1 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor WarmGray2
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0, 0.02f, 0.05f, 0.09f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE Warm Gray 2 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor WarmGray3
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0, 0.04f, 0.08f, 0.17f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE Warm Gray 3 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor WarmGray4
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0, 0.04f, 0.09f, 0.24f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE Warm Gray 4 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor WarmGray5
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // A value such as 0.10f is the float nearest 0.1 widened to double, which is about
                // 0.100000001490116. An equality test against the double literal 0.1 is therefore
                // false, so any comparison of these components needs a tolerance.
                function.C1 = new double[4] { 0, 0.05f, 0.10f, 0.29f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE Warm Gray 5 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor WarmGray6
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0, 0.06f, 0.12f, 0.31f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE Warm Gray 6 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor WarmGray7
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0, 0.08f, 0.14f, 0.38f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE Warm Gray 7 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor WarmGray8
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0, 0.09f, 0.16f, 0.43f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE Warm Gray 8 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor WarmGray9
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0, 0.11f, 0.20f, 0.47f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE Warm Gray 9 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor WarmGray10
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0, 0.14f, 0.28f, 0.55f };
                // WarmGray10 and WarmGray11 hold the largest values in the warm range. Every
                // component in this file stays within 0 to 1, which is the range for these
                // function outputs.
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE Warm Gray 10 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor WarmGray11
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0, 0.17f, 0.34f, 0.62f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE Warm Gray 11 C", TintTransform = function });
            }
        }
        /// <summary>
        /// The Cool Gray properties run from 1 to 11. From CoolGray1 to CoolGray7 only the fourth
        /// component is non-zero, rising from 0.06 to 0.37, so at full tint these grays come only
        /// from that single output.
        /// </summary>
        public static PDFPantoneColor CoolGray1
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0, 0, 0, 0.06f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE Cool Gray 1 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor CoolGray2
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Here the 0.10f literal gives roughly 0.100000001490116 after widening to double,
                // not exactly 0.1, which matters only if output values are compared exactly.
                function.C1 = new double[4] { 0, 0, 0, 0.10f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE Cool Gray 2 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor CoolGray3
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0, 0, 0, 0.17f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE Cool Gray 3 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor CoolGray4
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0, 0, 0, 0.24f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE Cool Gray 4 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor CoolGray5
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0, 0, 0, 0.29f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE Cool Gray 5 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor CoolGray6
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0, 0, 0, 0.31f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE Cool Gray 6 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor CoolGray7
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0, 0, 0, 0.37f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE Cool Gray 7 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor CoolGray8
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // From CoolGray8 onward the second component turns non-zero, 0.01 here and 0.02 at
                // 10 and 11, while the fourth goes on rising from 0.43 to 0.68.
                function.C1 = new double[4] { 0, 0.01f, 0, 0.43f };
                // A blank line follows the return statement in this getter. It has no effect,
                // since the return already ends the getter.
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE Cool Gray 8 C", TintTransform = function });

            }
        }
        public static PDFPantoneColor CoolGray9
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0, 0.01f, 0, 0.51f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE Cool Gray 9 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor CoolGray10
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0, 0.02f, 0, 0.60f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE Cool Gray 10 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor CoolGray11
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // CoolGray11 is the darkest of the cool range, at 0, 0.02, 0, 0.68 at full tint.
                function.C1 = new double[4] { 0, 0.02f, 0, 0.68f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE Cool Gray 11 C", TintTransform = function });
            }
        }
        /// <summary>
        /// The Black 2 to Black 7 properties do not follow one pattern. Their arrays vary freely,
        /// and each has a fourth component of 0.82 or more, from 0.82 at Black7 up to 1 at Black6.
        /// </summary>
        public static PDFPantoneColor Black2
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0, 0.03f, 0.55f, 0.87f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE Black 2 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor Black3
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Black3 is the only black that uses the first and third components equally, 0.60
                // each, beside a fourth of 0.91.
                function.C1 = new double[4] { 0.60f, 0, 0.60f, 0.91f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE Black 3 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor Black4
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // In Black4 the third component is the integer literal 1, which converts to 1.0 in
                // the double array. This is the first full-value entry in the file.
                function.C1 = new double[4] { 0, 0.22f, 1, 0.89f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE Black 4 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor Black5
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0, 0.40f, 0.22f, 0.87f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE Black 5 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor Black6
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Black6 holds two full components, the first and fourth at 1, so at full tint two
                // of its four outputs are at the top of the range.
                function.C1 = new double[4] { 1, 0.35f, 0, 1 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE Black 6 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor Black7
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0, 0, 0.15f, 0.82f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE Black 7 C", TintTransform = function });
            }
        }
        /// <summary>
        /// The 448 to 450 properties come after the blacks, not after 447, so member order in this
        /// file does not follow the numbers. Since each property is looked up by name, the order
        /// has no effect on behaviour.
        /// </summary>
        public static PDFPantoneColor PANTONE448
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0.65f, 0.58f, 1, 0.35f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 448 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor PANTONE449
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0.65f, 0.55f, 1, 0.28f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 449 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor PANTONE450
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The array mixes 0.6f and 0.22f with the double literal 0.5, which is exact in
                // both float and double, so the stored second component is exactly 0.5.
                function.C1 = new double[4] { 0.6f, 0.5, 1, 0.22f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 450 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor PANTONE451
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // From 451 to 454 the fourth component is 0, and the first three shrink from 0.33,
                // 0.28, 0.58 down to 0.09, 0.06, 0.17 at 454.
                function.C1 = new double[4] { 0.33f, 0.28f, 0.58f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 451 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor PANTONE452
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0.24f, 0.18f, 0.42f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 452 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor PANTONE453
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0.14f, 0.10f, 0.27f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 453 C", TintTransform = function });
            }
        }
        public static PDFPantoneColor PANTONE454
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0.09f, 0.06f, 0.17f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 454 C", TintTransform = function });
            }
        }
        /// <summary>
        /// The four-digit properties 4485 to 4545 sit between 454 and 455. Each has a first
        /// component of 0, with the other three falling from 0, 0.26, 1, 0.69 here to 0, 0.03,
        /// 0.19, 0.06 at 4545.
        /// </summary>
        public static PDFPantoneColor PANTONE4485
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0, 0.26f, 1, 0.69f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 4485 C", TintTransform = function });
            }
        }

        public static PDFPantoneColor PANTONE4495
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0, 0.20f, 0.95f, 0.46f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 4495 C", TintTransform = function });
            }
        }

        public static PDFPantoneColor PANTONE4505
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0, 0.15f, 0.78f, 0.36f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 4505 C", TintTransform = function });
            }
        }

        public static PDFPantoneColor PANTONE4515
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The 0.50 without a suffix is a double literal. Like 0.5 elsewhere it is exact,
                // so only the f-suffixed values in this array carry float rounding.
                function.C1 = new double[4] { 0, 0.09f, 0.50, 0.24f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 4515 C", TintTransform = function });
            }
        }

        public static PDFPantoneColor PANTONE4525
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0, 0.07f, 0.39f, 0.17f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 4525 C", TintTransform = function });
            }
        }

        public static PDFPantoneColor PANTONE4535
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0, 0.04f, 0.30f, 0.11f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 4535 C", TintTransform = function });
            }
        }

        public static PDFPantoneColor PANTONE4545
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // PANTONE4545 ends the four-digit run with the smallest values of that group, 0,
                // 0.03, 0.19, 0.06.
                function.C1 = new double[4] { 0, 0.03f, 0.19f, 0.06f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 4545 C", TintTransform = function });
            }
        }

        /// <summary>
        /// The 455 to 457 properties share a first component of 0 and a third of 1, and they differ
        /// in the fourth, which falls from 0.65 to 0.28.
        /// </summary>
        public static PDFPantoneColor PANTONE455
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0, 0.17f, 1, 0.65f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 455 C", TintTransform = function });
            }
        }

        public static PDFPantoneColor PANTONE456
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0, 0.15f, 1, 0.43f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 456 C", TintTransform = function });
            }
        }

        public static PDFPantoneColor PANTONE457
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0, 0.15f, 1, 0.28f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 457 C", TintTransform = function });
            }
        }

        /// <summary>
        /// From 458 to 461 the fourth component is 0 again, and the first three fall from 0.10,
        /// 0.10, 0.73 to 0.03, 0.03, 0.35.
        /// </summary>
        public static PDFPantoneColor PANTONE458
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0.10f, 0.10f, 0.73f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 458 C", TintTransform = function });
            }
        }

        public static PDFPantoneColor PANTONE459
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0.06f, 0.07f, 0.55f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 459 C", TintTransform = function });
            }
        }

        public static PDFPantoneColor PANTONE460
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0.04f, 0.05f, 0.44f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 460 C", TintTransform = function });
            }
        }

        public static PDFPantoneColor PANTONE461
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0.03f, 0.03f, 0.35f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 461 C", TintTransform = function });
            }
        }

        public static PDFPantoneColor PANTONE462
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // PANTONE462 opens the 462 to 464 run. In it the third component is 1 and the
                // first drops from 0.50 to 0.10, while the second and fourth change only slightly.
                function.C1 = new double[4] { 0.50, 0.58f, 1, 0.45f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 462 C", TintTransform = function });
            }
        }

        public static PDFPantoneColor PANTONE463
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0.30f, 0.56f, 1, 0.37f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 463 C", TintTransform = function });
            }
        }

        public static PDFPantoneColor PANTONE464
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0.10f, 0.49f, 1, 0.35f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 464 C", TintTransform = function });
            }
        }

        /// <summary>
        /// The 465 to 468 properties mirror the 458 to 461 pattern. Their fourth component is 0,
        /// and the first three shrink from 0.20, 0.32, 0.58 to 0.06, 0.09, 0.23.
        /// </summary>
        public static PDFPantoneColor PANTONE465
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0.20f, 0.32f, 0.58f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 465 C", TintTransform = function });
            }
        }

        public static PDFPantoneColor PANTONE466
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0.12f, 0.22f, 0.43f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 466 C", TintTransform = function });
            }
        }

        public static PDFPantoneColor PANTONE467
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0.09f, 0.15f, 0.34f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 467 C", TintTransform = function });
            }
        }

        public static PDFPantoneColor PANTONE468
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0.06f, 0.09f, 0.23f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 468 C", TintTransform = function });
            }
        }

        /// <summary>
        /// PANTONE4625 and PANTONE4635 close the class. Both have a first component of 0, and their
        /// arrays are 0, 0.60, 1, 0.79 and 0, 0.48, 0.96, 0.44.
        /// </summary>
        public static PDFPantoneColor PANTONE4625
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[4] { 0, 0.60f, 1, 0.79f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 4625 C", TintTransform = function });
            }
        }

        public static PDFPantoneColor PANTONE4635
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // As with every property above, this array sets the full-tint output of the new
                // function. The colorant string on the next line names the ink "PANTONE 4635 C".
                function.C1 = new double[4] { 0, 0.48f, 0.96f, 0.44f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 4635 C", TintTransform = function });
            }
        }
    }
}
