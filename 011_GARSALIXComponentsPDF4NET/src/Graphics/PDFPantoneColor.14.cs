/*
 * Supplies a set of named spot colors as static read-only properties of the partial
 * PDFPantoneColor class, which derives from PDFSeparationColor. Each getter builds a
 * PDFExponentialFunction and sets its C1 array to four values. It then makes that function the
 * TintTransform of a new PDFSeparationColorSpace whose Colorant is the getter's name string, and
 * passes the space to the PDFPantoneColor constructor. Nothing is cached or shared between
 * properties or calls, so every read allocates a fresh function, array, space and color. The
 * getters share one shape and differ only in the colorant string and the C1 numbers.
 */
using GARSALIX.Components.PDF4NET.PDFFunctions;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	public partial class PDFPantoneColor : PDFSeparationColor
	{
        /// <summary>
        /// The PantobePANTONE 731 U
        /// </summary>
        public static PDFPantoneColor PANTONE731
        {
            // Returns a new instance on every read, so a caller may keep or change the result
            // without affecting what later reads return; ReferenceEquals on two reads of this
            // property is false.
            get
            {
                // The constructor gets true, as every getter in this file passes; C1 is the only
                // member set afterwards, so all other behaviour of the function comes from that
                // constructor.
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // In the PDF exponential function model C1 holds the outputs at tint 1.0, here 0,
                // 0.52, 1, 0.54. The f suffix makes each literal a float that is then widened to
                // double, so 0.52f is stored as about 0.51999998 rather than the double nearest
                // 0.52.
                exponentialFunction.C1 = new double[] { 0, 0.52f, 1, 0.54f };
                // The object initializer sets Colorant and TintTransform right after the
                // parameterless constructor runs, so the space is fully populated before it
                // reaches the PDFPantoneColor constructor.
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 731 U", TintTransform = exponentialFunction });

            }

        }
        /// <summary>
        /// The PantobePANTONE 732 U
        /// </summary>
        public static PDFPantoneColor PANTONE732
        {
            // Uses only locals, so reading this property touches no shared state in this class.
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // Against PANTONE731, the second and fourth full-tint outputs rise to 0.55 and
                // 0.64, while the first stays 0 and the third stays 1.
                exponentialFunction.C1 = new double[] { 0, 0.55f, 1, 0.64f };
                // The Colorant string is the name carried by this separation; nothing here ties it
                // to the property name, so renaming one needs the other changed by hand.
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 732 U", TintTransform = exponentialFunction });

            }

        }
        /// <summary>
        /// The PantobePANTONE 7401 U
        /// </summary>
        public static PDFPantoneColor PANTONE7401
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // Starts a run through PANTONE7406 in which the fourth full-tint output is 0 in
                // every property and the third climbs from 0.18 here to 1 at PANTONE7406.
                exponentialFunction.C1 = new double[] { 0, 0.04f, 0.18f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7401 U", TintTransform = exponentialFunction });

            }

        }
        /// <summary>
        /// The PantobePANTONE 7402 U
        /// </summary>
        public static PDFPantoneColor PANTONE7402
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // Full tint gives 0, 0.06, 0.3, 0. Outputs at lower tints depend on the parts of
                // the function that this getter leaves as constructed.
                exponentialFunction.C1 = new double[] { 0, 0.06f, 0.3f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7402 U", TintTransform = exponentialFunction });

            }

        }
        /// <summary>
        /// The PantobePANTONE 7403 U
        /// </summary>
        public static PDFPantoneColor PANTONE7403
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // 0.5f converts to exactly 0.5 because 0.5 is a power of two, while 0.1f becomes
                // about 0.100000001 once widened.
                exponentialFunction.C1 = new double[] { 0, 0.1f, 0.5f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7403 U", TintTransform = exponentialFunction });
            }

        }
        /// <summary>
        /// The PantobePANTONE 7404 U
        /// </summary>
        public static PDFPantoneColor PANTONE7404
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // The second output dips to 0.09, below PANTONE7403's 0.1, while the third jumps
                // from 0.5 to 0.79, so this run is not ordered on every component.
                exponentialFunction.C1 = new double[] { 0, 0.09f, 0.79f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7404 U", TintTransform = exponentialFunction });

            }

        }
        /// <summary>
        /// The PantobePANTONE 7405 U
        /// </summary>
        public static PDFPantoneColor PANTONE7405
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // A third output of 0.99 keeps this just short of PANTONE7406, which reaches 1
                // there and lifts its second output from 0.1 to 0.18.
                exponentialFunction.C1 = new double[] { 0, 0.1f, 0.99f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7405 U", TintTransform = exponentialFunction });

            }

        }
        /// <summary>
        /// The PantobePANTONE 7406 U
        /// </summary>
        public static PDFPantoneColor PANTONE7406
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // The integer literal 1 converts straight to the double 1.0 with no float
                // rounding, unlike the f-suffixed entries beside it.
                exponentialFunction.C1 = new double[] { 0, 0.18f, 1, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7406 U", TintTransform = exponentialFunction });

            }

        }
        /// <summary>
        /// The PantobePANTONE 7407 U
        /// </summary>
        public static PDFPantoneColor PANTONE7407
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // Unlike its neighbours, the fourth output at full tint is nonzero at 0.11, while
                // the third drops back from 1 to 0.85.
                exponentialFunction.C1 = new double[] { 0, 0.22f, 0.85f, 0.11f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7407 U", TintTransform = exponentialFunction });

            }

        }
        /// <summary>
        /// The PantobePANTONE 7408 U
        /// </summary>
        public static PDFPantoneColor PANTONE7408
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // PANTONE7408 and PANTONE7409 share 0.95 in the third slot and differ only in the
                // second, 0.25 against 0.3.
                exponentialFunction.C1 = new double[] { 0, 0.25f, 0.95f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7408 U", TintTransform = exponentialFunction });

            }

        }
        /// <summary>
        /// The PantobePANTONE 7409 U
        /// </summary>
        public static PDFPantoneColor PANTONE7409
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // Shares its second output, 0.3, with PANTONE7410 below; the two differ only in
                // the third, 0.95 here against 0.55 there.
                exponentialFunction.C1 = new double[] { 0, 0.3f, 0.95f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7409 U", TintTransform = exponentialFunction });

            }

        }
        /// <summary>
        /// The PantobePANTONE 7410 U
        /// </summary>
        public static PDFPantoneColor PANTONE7410
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // The third output falls to 0.55, its lowest since PANTONE7403's 0.5.
                exponentialFunction.C1 = new double[] { 0, 0.3f, 0.55f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7410 U", TintTransform = exponentialFunction });

            }

        }
        /// <summary>
        /// The PantobePANTONE 7411 U
        /// </summary>
        public static PDFPantoneColor PANTONE7411
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // Raises both middle outputs over PANTONE7410, to 0.35 and 0.69, and leaves both
                // ends at 0.
                exponentialFunction.C1 = new double[] { 0, 0.35f, 0.69f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7411 U", TintTransform = exponentialFunction });

            }

        }
        /// <summary>
        /// The PantobePANTONE 7412 U
        /// </summary>
        public static PDFPantoneColor PANTONE7412
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // Returns to a full third output of 1 and adds a small fourth of 0.07.
                exponentialFunction.C1 = new double[] { 0, 0.42f, 1, 0.07f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7412 U", TintTransform = exponentialFunction });

            }

        }
        /// <summary>
        /// The PANTONE 7413 U
        /// </summary>
        public static PDFPantoneColor PANTONE7413
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // Against PANTONE7412's 0.42 and 0.07, the second output rises to 0.53 and the
                // fourth falls to 0.04, with the third still 1.
                exponentialFunction.C1 = new double[] { 0, 0.53f, 1, 0.04f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7413 U", TintTransform = exponentialFunction });
            }
        }
        /// <summary>
        /// The PANTONE 7414 U
        /// </summary>
        public static PDFPantoneColor PANTONE7414
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // Keeps the 0 and 1 of PANTONE7413 in the first and third slots, lowers the second
                // to 0.46 and raises the fourth to 0.11.
                exponentialFunction.C1 = new double[] { 0, 0.46f, 1, 0.11f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7414 U", TintTransform = exponentialFunction });
            }
        }
        /// <summary>
        /// The PANTONE 7415 U
        /// </summary>
        public static PDFPantoneColor PANTONE7415
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // The second output, 0.18, now exceeds the third, 0.15, the first property in this
                // file where that order flips.
                exponentialFunction.C1 = new double[] { 0, 0.18f, 0.15f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7415 U", TintTransform = exponentialFunction });
            }
        }
        /// <summary>
        /// The PANTONE 7416 U
        /// </summary>
        public static PDFPantoneColor PANTONE7416
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // Sets the second and third outputs equal at 0.6; PANTONE7417 below does the same
                // at 0.75.
                exponentialFunction.C1 = new double[] { 0, 0.6f, 0.6f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7416 U", TintTransform = exponentialFunction });
            }
        }
        /// <summary>
        /// The PANTONE 7417 U
        /// </summary>
        public static PDFPantoneColor PANTONE7417
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // Each step of tint moves the second and third outputs together, since both have
                // the same full-tint value here.
                exponentialFunction.C1 = new double[] { 0, 0.75f, 0.75f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7417 U", TintTransform = exponentialFunction });
            }
        }
        /// <summary>
        /// The PANTONE 7418 U
        /// </summary>
        public static PDFPantoneColor PANTONE7418
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // The second output, 0.7, exceeds the third, 0.6, and a fourth of 0.05 appears;
                // the first entry is still 0, as in every property above.
                exponentialFunction.C1 = new double[] { 0, 0.7f, 0.6f, 0.05f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7418 U", TintTransform = exponentialFunction });
            }
        }
        /// <summary>
        /// The PANTONE 7419 U
        /// </summary>
        public static PDFPantoneColor PANTONE7419
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // The fourth output climbs to 0.18 while the middle pair falls to 0.6 and 0.45.
                exponentialFunction.C1 = new double[] { 0, 0.6f, 0.45f, 0.18f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7419 U", TintTransform = exponentialFunction });
            }
        }
        /// <summary>
        /// The PANTONE 7420 U
        /// </summary>
        public static PDFPantoneColor PANTONE7420
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // Widens the gap in the middle pair to 0.8 against 0.42 and lifts the fourth to
                // 0.2.
                exponentialFunction.C1 = new double[] { 0, 0.8f, 0.42f, 0.2f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7420 U", TintTransform = exponentialFunction });
            }
        }
        /// <summary>
        /// The PANTONE 7421 U
        /// </summary>
        public static PDFPantoneColor PANTONE7421
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // The second output reaches 1 for the first time in the file, with 0.3 and 0.61
                // after it.
                exponentialFunction.C1 = new double[] { 0, 1, 0.3f, 0.61f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7421 U", TintTransform = exponentialFunction });
            }
        }
        /// <summary>
        /// The PANTONE 7422 U
        /// </summary>
        public static PDFPantoneColor PANTONE7422
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // Small middle outputs, 0.09 and 0.05, sit between a first and a fourth of 0, so
                // full tint stays near the function's lower values in every slot.
                exponentialFunction.C1 = new double[] { 0, 0.09f, 0.05f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7422 U", TintTransform = exponentialFunction });
            }
        }
        /// <summary>
        /// The PANTONE 7423 U
        /// </summary>
        public static PDFPantoneColor PANTONE7423
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // Gives 0.55 and 0.23 in the middle; PANTONE7424 below raises both, to 0.75 and
                // 0.3.
                exponentialFunction.C1 = new double[] { 0, 0.55f, 0.23f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7423 U", TintTransform = exponentialFunction });
            }
        }
        /// <summary>
        /// The PANTONE 7424 U
        /// </summary>
        public static PDFPantoneColor PANTONE7424
        {
            // Has the same shape as PANTONE7423, with zeros at both ends, and only the middle
            // values larger.
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                exponentialFunction.C1 = new double[] { 0, 0.75f, 0.3f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7424 U", TintTransform = exponentialFunction });
            }
        }
        /// <summary>
        /// The PANTONE 7425 U
        /// </summary>
        public static PDFPantoneColor PANTONE7425
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // The second output, 0.9, is the highest below 1 so far, with a third of 0.3 and a
                // small fourth of 0.07.
                exponentialFunction.C1 = new double[] { 0, 0.9f, 0.3f, 0.07f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7425 U", TintTransform = exponentialFunction });
            }
        }
        /// <summary>
        /// The PANTONE 7426 U
        /// </summary>
        public static PDFPantoneColor PANTONE7426
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // The second output is back at 1, with a third of 0.45 and a fourth of 0.18, which
                // matches PANTONE7419 in the last slot.
                exponentialFunction.C1 = new double[] { 0, 1, 0.45f, 0.18f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7426 U", TintTransform = exponentialFunction });
            }
        }
        /// <summary>
        /// The PantobePANTONE 7427 U
        /// </summary>
        public static PDFPantoneColor PANTONE7427
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // Keeps the second output at 1 and lifts the third and fourth to 0.65 and 0.28.
                exponentialFunction.C1 = new double[] { 0, 1, 0.65f, 0.28f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7427 U", TintTransform = exponentialFunction });

            }

        }
        /// <summary>
        /// The PantobePANTONE 7428 U
        /// </summary>
        public static PDFPantoneColor PANTONE7428
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // The fourth output, 0.55, exceeds the third, 0.45, while the second drops from 1
                // to 0.8.
                exponentialFunction.C1 = new double[] { 0, 0.8f, 0.45f, 0.55f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7428 U", TintTransform = exponentialFunction });

            }

        }
        /// <summary>
        /// The PantobePANTONE 7429 U
        /// </summary>
        public static PDFPantoneColor PANTONE7429
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // Its middle outputs of 0.18 and 0.03 are the last with a zero first entry before
                // PANTONE7430 breaks that pattern.
                exponentialFunction.C1 = new double[] { 0, 0.18f, 0.03f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7429 U", TintTransform = exponentialFunction });

            }

        }
        /// <summary>
        /// The PantobePANTONE 7430 U
        /// </summary>
        public static PDFPantoneColor PANTONE7430
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // The first entry is nonzero, 0.02, for the first time in the file, and the third
                // and fourth are both 0.
                exponentialFunction.C1 = new double[] { 0.02f, 0.31f, 0, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7430 U", TintTransform = exponentialFunction });

            }

        }
        /// <summary>
        /// The PantobePANTONE 7431 U
        /// </summary>
        public static PDFPantoneColor PANTONE7431
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // Returns to a zero first entry, with 0.38, 0.02 and 0.05 after it.
                exponentialFunction.C1 = new double[] { 0, 0.38f, 0.02f, 0.05f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7431 U", TintTransform = exponentialFunction });

            }

        }
        /// <summary>
        /// The PantobePANTONE 7432 U
        /// </summary>
        public static PDFPantoneColor PANTONE7432
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // Against PANTONE7431, the second output rises to 0.55, the third to 0.03 and the
                // fourth to 0.1.
                exponentialFunction.C1 = new double[] { 0, 0.55f, 0.03f, 0.1f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7432 U", TintTransform = exponentialFunction });

            }

        }
        /// <summary>
        /// The PantobePANTONE 7433 U
        /// </summary>
        public static PDFPantoneColor PANTONE7433
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // The third and fourth outputs are equal at 0.15, and the second is 0.75.
                exponentialFunction.C1 = new double[] { 0, 0.75f, 0.15f, 0.15f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7433 U", TintTransform = exponentialFunction });

            }

        }
        /// <summary>
        /// The PantobePANTONE 7434 U
        /// </summary>
        public static PDFPantoneColor PANTONE7434
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // Differs from PANTONE7433 in the second slot, 0.8, and the fourth, 0.2, while the
                // third stays 0.15.
                exponentialFunction.C1 = new double[] { 0, 0.8f, 0.15f, 0.2f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7434 U", TintTransform = exponentialFunction });
            }

        }
        /// <summary>
        /// The PantobePANTONE 7435 U
        /// </summary>
        public static PDFPantoneColor PANTONE7435
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // The second output is at 1 again, with a small third of 0.1 and a fourth of 0.35.
                exponentialFunction.C1 = new double[] { 0, 1, 0.1f, 0.35f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7435 U", TintTransform = exponentialFunction });

            }

        }
        /// <summary>
        /// The PantobePANTONE 7436 U
        /// </summary>
        public static PDFPantoneColor PANTONE7436
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // From here to the end of the file every first entry is nonzero; this one is 0.03,
                // with 0.08 next and zeros in the last two slots.
                exponentialFunction.C1 = new double[] { 0.03f, 0.08f, 0, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7436 U", TintTransform = exponentialFunction });

            }

        }
        /// <summary>
        /// The PantobePANTONE 7437 U
        /// </summary>
        public static PDFPantoneColor PANTONE7437
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // Both leading values rise over PANTONE7436, to 0.06 and 0.2, and the last two
                // stay 0.
                exponentialFunction.C1 = new double[] { 0.06f, 0.2f, 0, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7437 U", TintTransform = exponentialFunction });

            }

        }
        /// <summary>
        /// The PantobePANTONE 7438 U
        /// </summary>
        public static PDFPantoneColor PANTONE7438
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // PANTONE7438 and PANTONE7439 share 0.35 in the second slot, while the first rises
                // from 0.15 here to 0.2 there.
                exponentialFunction.C1 = new double[] { 0.15f, 0.35f, 0, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7438 U", TintTransform = exponentialFunction });

            }

        }
        /// <summary>
        /// The PantobePANTONE 7439 U
        /// </summary>
        public static PDFPantoneColor PANTONE7439
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // Keeps the zero third and fourth outputs of the run that started at PANTONE7436.
                exponentialFunction.C1 = new double[] { 0.2f, 0.35f, 0, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7439 U", TintTransform = exponentialFunction });

            }
        }
        /// <summary>
        /// The PantobePANTONE 7440 U
        /// </summary>
        public static PDFPantoneColor PANTONE7440
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // Raises the first entry to 0.3 and the second to 0.4 over PANTONE7439.
                exponentialFunction.C1 = new double[] { 0.3f, 0.4f, 0, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7440 U", TintTransform = exponentialFunction });

            }
        }
        /// <summary>
        /// The PantobePANTONE 7441 U
        /// </summary>
        public static PDFPantoneColor PANTONE7441
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // Continues the climb to 0.36 and 0.5, so each entry from PANTONE7436 through
                // PANTONE7442 is at least as large as the one before.
                exponentialFunction.C1 = new double[] { 0.36f, 0.5f, 0, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7441 U", TintTransform = exponentialFunction });

            }
        }
        /// <summary>
        ///The PantobePANTONE 7442 U
        /// </summary>
        public static PDFPantoneColor PANTONE7442
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // 0.5f widens to exactly 0.5, while 0.7f does not; this is the top of the run that
                // began at PANTONE7436.
                exponentialFunction.C1 = new double[] { 0.5f, 0.7f, 0, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7442 U", TintTransform = exponentialFunction });
            }
        }
        /// <summary>
        /// The PantobePANTONE 7443 U
        /// </summary>
        public static PDFPantoneColor PANTONE7443
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // The first entry drops back to 0.06, with 0.05 after it, and starts a second run
                // in which both leading values rise through PANTONE7447.
                exponentialFunction.C1 = new double[] { 0.06f, 0.05f, 0, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7443 U", TintTransform = exponentialFunction });
            }
        }
        /// <summary>
        /// The PantobePANTONE 7444 U
        /// </summary>
        public static PDFPantoneColor PANTONE7444
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // Raises the leading pair to 0.2 and 0.17, with zeros after.
                exponentialFunction.C1 = new double[] { 0.2f, 0.17f, 0, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7444 U", TintTransform = exponentialFunction });
            }
        }
        /// <summary>
        /// The PantobePANTONE 7445 U
        /// </summary>
        public static PDFPantoneColor PANTONE7445
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // Adds a small fourth output, 0.03, after a leading pair of 0.3 and 0.2.
                exponentialFunction.C1 = new double[] { 0.3f, 0.2f, 0, 0.03f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7445 U", TintTransform = exponentialFunction });
            }
        }
        /// <summary>
        /// The PantobePANTONE 7446 U
        /// </summary>
        public static PDFPantoneColor PANTONE7446
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // The leading pair reaches 0.43 and 0.38, and the fourth returns to 0.
                exponentialFunction.C1 = new double[] { 0.43f, 0.38f, 0, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7446 U", TintTransform = exponentialFunction });
            }
        }
        /// <summary>
        /// The PantobePANTONE 7447 U
        /// </summary>
        public static PDFPantoneColor PANTONE7447
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // Ends the second rising run at 0.6 and 0.58, with a fourth of 0.19.
                exponentialFunction.C1 = new double[] { 0.6f, 0.58f, 0, 0.19f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7447 U", TintTransform = exponentialFunction });
            }
        }
        /// <summary>
        /// The PantobePANTONE 7448 U
        /// </summary>
        public static PDFPantoneColor PANTONE7448
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // The fourth output, 0.55, is the largest fourth value from PANTONE7436 on, above
                // both 0.32 and 0.42 in this array.
                exponentialFunction.C1 = new double[] { 0.32f, 0.42f, 0, 0.55f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7448 U", TintTransform = exponentialFunction });
            }
        }
        /// <summary>
        /// The PantobePANTONE 7449 U
        /// </summary>
        public static PDFPantoneColor PANTONE7449
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // The only array from PANTONE7436 on with all four entries nonzero: 0.72, 1, 0.77
                // and 0.4.
                exponentialFunction.C1 = new double[] { 0.72f, 1, 0.77f, 0.4f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7449 U", TintTransform = exponentialFunction });
            }
        }
        /// <summary>
        /// The PantobePANTONE 7450 U
        /// </summary>
        public static PDFPantoneColor PANTONE7450
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // Starts a run in which the third entry is 0 in every property through
                // PANTONE7456; here the leading pair is 0.2 and 0.1.
                exponentialFunction.C1 = new double[] { 0.2f, 0.1f, 0, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7450 U", TintTransform = exponentialFunction });
            }
        }
        /// <summary>
        /// The PantobePANTONE 7451 U
        /// </summary>
        public static PDFPantoneColor PANTONE7451
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // Doubles both leading values of PANTONE7450 to about 0.4 and 0.21.
                exponentialFunction.C1 = new double[] { 0.4f, 0.21f, 0, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7451 U", TintTransform = exponentialFunction });
            }
        }
        /// <summary>
        /// The PantobePANTONE 7452 U
        /// </summary>
        public static PDFPantoneColor PANTONE7452
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // PANTONE7452, PANTONE7453 and PANTONE7454 all start at 0.5 and differ in the
                // second entry, 0.32, 0.26 and 0.24.
                exponentialFunction.C1 = new double[] { 0.5f, 0.32f, 0, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7452 U", TintTransform = exponentialFunction });
            }
        }
        /// <summary>
        /// The PantobePANTONE 7453 U
        /// </summary>
        public static PDFPantoneColor PANTONE7453
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // Keeps the 0.5 first entry of PANTONE7452 and lowers only the second, from 0.32
                // to 0.26.
                exponentialFunction.C1 = new double[] { 0.5f, 0.26f, 0, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7453 U", TintTransform = exponentialFunction });
            }
        }
        /// <summary>
        /// The PantobePANTONE 7454 U
        /// </summary>
        public static PDFPantoneColor PANTONE7454
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // The only one of the three 0.5-led arrays with a nonzero fourth output, 0.1.
                exponentialFunction.C1 = new double[] { 0.5f, 0.24f, 0, 0.1f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7454 U", TintTransform = exponentialFunction });
            }
        }
        /// <summary>
        /// The PantobePANTONE 7455 U
        /// </summary>
        public static PDFPantoneColor PANTONE7455
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // 0.8 is the largest first entry in the file, followed by 0.53 and two zeros.
                exponentialFunction.C1 = new double[] { 0.8f, 0.53f, 0, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7455 U", TintTransform = exponentialFunction });
            }
        }
        /// <summary>
        /// The PantobePANTONE 7456 U
        /// </summary>
        public static PDFPantoneColor PANTONE7456
        {
            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // Drops the first entry to 0.55 and adds a small fourth of 0.07, with the third
                // still 0.
                exponentialFunction.C1 = new double[] { 0.55f, 0.35f, 0, 0.07f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7456 U", TintTransform = exponentialFunction });
            }
        }
        /// <summary>
        /// The PantobePANTONE 7457 U
        /// </summary>
        public static PDFPantoneColor PANTONE7457
        {

            get
            {
                PDFExponentialFunction exponentialFunction = new PDFExponentialFunction(true);
                // The only array in the file with a second entry of 0; its nonzero values sit in
                // the first and third slots, 0.12 and 0.02.
                exponentialFunction.C1 = new double[] { 0.12f, 0, 0.02f, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7457 U", TintTransform = exponentialFunction });
            }
        }
    }
}
