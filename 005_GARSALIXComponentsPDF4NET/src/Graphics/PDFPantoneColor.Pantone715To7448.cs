/*
 * Builds named spot colors, one static read-only property per colorant, each returning a new
 * PDFPantoneColor on every read. Every getter follows the same three steps: create a
 * PDFExponentialFunction, set its C1 array to four values, then wrap it as the TintTransform of a
 * PDFSeparationColorSpace whose Colorant is the ink name, and pass that space to the
 * PDFPantoneColor constructor. No state is shared between properties or between reads, so the
 * getters can be called in any order. Under the PDF standard, the tint transform maps a single
 * tint value in the separation space to the components of the alternate color space.
 */
using GARSALIX.Components.PDF4NET.PDFFunctions;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    public partial class PDFPantoneColor : PDFSeparationColor
    {
        #region "Pantone Colors"

        /// <summary>
        /// The getter allocates a new function, color space and color on each access instead of
        /// caching one. Two reads of PANTONE715 therefore give two distinct objects, so a
        /// reference-equality test between them is false, and changing one object leaves the next
        /// read unaffected.
        /// </summary>
        public static PDFPantoneColor PANTONE715
        {
            // The getter takes no input and has no branches. Its only outcome is the object it
            // builds, so it cannot yield null unless a constructor it calls throws.
            get
            {
                // A new function object is made per read, so no two colors, and no two reads of
                // the same color, share a tint transform that could be changed in place.
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                // The array literal mixes float literals with int and double ones, and each is
                // widened to double. A float literal keeps its single-precision rounding, so 0.36f
                // is stored as about 0.3600000143 rather than exactly 0.36, while 0 stays exactly
                // 0.0.
                func.C1 = new double[] { 0, 0.36f, 0.71f, 0 };
                // The object initializer sets Colorant and TintTransform before the space reaches
                // the PDFPantoneColor constructor, so the color never sees a half-filled space. In
                // a PDF separation color space, the colorant string names the ink, so changing its
                // text changes which separation the content is assigned to.
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 715 C", TintTransform = func });
            }
        }

        /// <summary>
        /// The property name is the colorant string with the space and the trailing " C" removed:
        /// "PANTONE 716 C" becomes PANTONE716. New entries have to keep the two in step by hand,
        /// because nothing in the getter derives one from the other.
        /// </summary>
        public  static PDFPantoneColor PANTONE716
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                // Under the PDF standard, an exponential function gives C0 + t^N × (C1 − C0), so
                // at full tint t = 1 the output equals C1 for any exponent. Here a full-strength
                // 716 maps to 0, 0.45f, 0.91f, 0 in the alternate space.
                func.C1 = new double[] { 0, 0.45f, 0.91f, 0 };
                // The string form is "PANTONE", a space, the number, a space and "C". This matches
                // every other getter here, so output written from these colors names its inks in
                // that one format.
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 716 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE717
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                // The integer 1 converts exactly to 1.0, the largest entry any array here uses.
                // Writing it as 1 or 1.0 gives the same stored value.
                func.C1 = new double[] { 0, 0.53f, 1, 0.02f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 717 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE718
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                // The array keeps four entries, like every other getter here. Under the PDF
                // standard, the length of C1 sets how many outputs the function yields, so it has
                // to agree with the component count of the alternate space the separation space
                // uses.
                func.C1 = new double[] { 0, 0.56f, 1, 0.08f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 718 C", TintTransform = func });
            }
        }


        public  static PDFPantoneColor PANTONE719
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                // 0.25 has no f suffix, so it is a double literal. It is exactly representable in
                // binary, so it stores the same value as 0.25f would, unlike 0.1f beside it, which
                // is widened from its nearest float.
                func.C1 = new double[] { 0, 0.1f, 0.25, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 719 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE720
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                // Entries in these arrays lie between 0 and 1, the range a component of the
                // alternate space takes. A value outside it would depend on the function's Range,
                // if any, to be clipped.
                func.C1 = new double[] { 0, 0.15f, 0.36f, 0.01f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 720 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE721
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.24f, 0.52f, 0.03f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 721 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE722
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.36f, 0.76f, 0.09f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 722 C", TintTransform = func });
            }
        }

        public static PDFPantoneColor PANTONE723
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.43f, 0.97f, 0.17f };
                // PANTONE723 repeats the same allocation pattern as its neighbours. Only the C1
                // values and the colorant string distinguish one getter from another.
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 723 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE724
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.51f, 1, 0.36f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 724 C", TintTransform = func });
            }
        }

        public static PDFPantoneColor PANTONE725
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.53f, 1, 0.48f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 725 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE726
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.08f, 0.23f, 0.02f };
                // With the exponential form traced above, the tint sent to the function picks a
                // point between C0 and this C1. At tint 1 the result is exactly 0, 0.08f, 0.23f,
                // 0.02f, widened as described above.
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 726 C", TintTransform = func });
            }
        }

        public static PDFPantoneColor PANTONE727
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.15f, 0.34f, 0.05f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 727 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE728
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.21f, 0.48f, 0.1f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 728 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE729
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.31f, 0.62f, 0.18f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 729 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE730
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.38f, 0.78f, 0.29f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 730 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE731
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.52f, 1, 0.54f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 731 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE732
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.55f, 1, 0.64f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 732 C", TintTransform = func });
            }
        }

        /// <summary>
        /// PANTONE7401 starts the four-digit names. The naming rule still holds, so "PANTONE 7401
        /// C" maps to PANTONE7401, and because the digits differ in count there is no clash with
        /// the three-digit PANTONE740 pattern.
        /// </summary>
        public  static PDFPantoneColor PANTONE7401
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.04f, 0.18f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7401 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7402
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.06f, 0.3f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7402 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7403
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                // The 0.5 here is a double literal and, like 0.25, is exact in binary. It
                // therefore stores exactly 0.5 next to the widened 0.1f.
                func.C1 = new double[] { 0, 0.1f, 0.5, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7403 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7404
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.09f, 0.79f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7404 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7405
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.1f, 0.99f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7405 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7406
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.18f, 1, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7406 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7407
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.22f, 0.85f, 0.11f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7407 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7408
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                // The second entry is written 0.25 without a suffix, while its neighbours use f.
                // Both forms widen to double, and 0.25 is exact either way, so the mixed style
                // does not change the stored numbers.
                func.C1 = new double[] { 0, 0.25, 0.95f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7408 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7409
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.3f, 0.95f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7409 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7410
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.3f, 0.55f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7410 C", TintTransform = func });
            }
        }

        public static PDFPantoneColor PANTONE7411
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                // Reads of this getter, like all the others, are independent. Code that needs the
                // same instance across several drawing calls must keep the returned object rather
                // than read the property again.
                func.C1 = new double[] { 0, 0.35f, 0.69f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7411 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7412
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.42f, 1, 0.07f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7412 C", TintTransform = func });
            }
        }

        public static PDFPantoneColor PANTONE7413
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.53f, 1, 0.04f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7413 C", TintTransform = func });
            }
        }

        public static PDFPantoneColor PANTONE7414
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.46f, 1, 0.11f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7414 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7415
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.18f, 0.15f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7415 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7416
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.6f, 0.6f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7416 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7417
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                // 0.75 appears twice as a double literal. It is exactly representable, so both
                // entries equal 0.75 precisely.
                func.C1 = new double[] { 0, 0.75, 0.75, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7417 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7418
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.7f, 0.6f, 0.05f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7418 C", TintTransform = func });
            }
        }

        public static PDFPantoneColor PANTONE7419
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.6f, 0.45f, 0.18f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7419 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7420
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.8f, 0.42f, 0.2f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7420 C", TintTransform = func });
            }
        }

        public static PDFPantoneColor PANTONE7421
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                // PANTONE7421 puts the integer 1 in the second position rather than the third. At
                // full tint its second output is therefore exactly 1.0, the upper end of the
                // component range.
                func.C1 = new double[] { 0, 1, 0.3f, 0.61f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7421 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7422
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.09f, 0.05f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7422 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7423
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.55f, 0.23f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7423 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7424
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                // A full-strength PANTONE7424 yields 0, 0.75, 0.3f, 0. The 0.75 is exact, while
                // 0.3f widens to about 0.3000000119.
                func.C1 = new double[] { 0, 0.75, 0.3f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7424 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7425
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.9f, 0.3f, 0.07f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7425 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7426
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 1, 0.45f, 0.18f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7426 C", TintTransform = func });
            }
        }

        public static PDFPantoneColor PANTONE7427
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 1, 0.65f, 0.28f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7427 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7428
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.8f, 0.45f, 0.55f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7428 C", TintTransform = func });
            }
        }

        public static PDFPantoneColor PANTONE7429
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.18f, 0.03f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7429 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7430
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                // PANTONE7430 is the first getter in this run whose first C1 entry is nonzero,
                // 0.02f. Every getter before it starts its array with 0.
                func.C1 = new double[] { 0.02f, 0.31f, 0, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7430 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7431
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.38f, 0.02f, 0.05f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7431 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7432
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.55f, 0.03f, 0.1f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7432 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7433
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                // The repeated 0.15f values widen identically, so the third and fourth outputs at
                // full tint are equal doubles of about 0.1500000060.
                func.C1 = new double[] { 0, 0.75, 0.15f, 0.15f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7433 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7434
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 0.8f, 0.15f, 0.2f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7434 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7435
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0, 1, 0.1f, 0.35f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7435 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7436
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                // From PANTONE7436 through PANTONE7448, the third C1 entry is 0 in every getter.
                // At full tint the third output of each of these colors is exactly 0.0.
                func.C1 = new double[] { 0.03f, 0.08f, 0, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7436 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7437
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0.06f, 0.2f, 0, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7437 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7438
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0.15f, 0.35f, 0, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7438 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7439
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0.2f, 0.35f, 0, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7439 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7440
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0.3f, 0.4f, 0, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7440 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7441
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                // The second entry 0.5 is exact, while 0.36f in the first position widens to about
                // 0.3600000143. The two outputs therefore differ in how closely they match their
                // written decimals.
                func.C1 = new double[] { 0.36f, 0.5, 0, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7441 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7442
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                // Here the exact value 0.5 is the first entry, and 0.7f in the second widens to
                // about 0.6999999881, slightly below 0.7.
                func.C1 = new double[] { 0.5, 0.7f, 0, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7442 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7443
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0.06f, 0.05f, 0, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7443 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7444
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0.2f, 0.17f, 0, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7444 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7445
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                // PANTONE7445 is the only getter from PANTONE7436 through PANTONE7446 with a
                // nonzero fourth entry, 0.03f. The others in that span end their arrays with 0.
                func.C1 = new double[] { 0.3f, 0.2f, 0, 0.03f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7445 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7446
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                func.C1 = new double[] { 0.43f, 0.38f, 0, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7446 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7447
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                // At full tint, PANTONE7447 gives 0.6f, 0.58f, 0, 0.19f. Each float literal
                // carries its own single-precision rounding into the double array.
                func.C1 = new double[] { 0.6f, 0.58f, 0, 0.19f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7447 C", TintTransform = func });
            }
        }

        public  static PDFPantoneColor PANTONE7448
        {
            get
            {
                PDFExponentialFunction func = new PDFExponentialFunction(true);
                // This is the last getter. A new entry added after it has to repeat the same steps
                // in the same order: a fresh function, a four-element C1, and a colorant string
                // that matches the property name by the rule above.
                func.C1 = new double[] { 0.32f, 0.42f, 0, 0.55f };
                // The returned color owns the space and function built in this call, and nothing
                // else here holds a reference to them.
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7448 C", TintTransform = func });
            }
        }

        #endregion 
    }
}
