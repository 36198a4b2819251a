/*
 * Supplies a contiguous run of named spot colors, 7449 through 7514, as static properties of the
 * partial PDFPantoneColor class. Each getter follows the same three steps. It builds a fresh
 * exponential tint-transform function and sets its C1 endpoint to four component values. It then
 * wraps that function in a new separation color space together with the colorant name, and hands
 * the space to the PDFPantoneColor constructor. No state is shared between properties or between
 * calls, so every read returns a new, independent object graph and no call order is needed. Only
 * the colorant string and the C1 array differ from one property to the next.
 */
namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
	/// Provides implementations of colors for the Pantone® chart.
	/// </summary>
	public partial class PDFPantoneColor : PDFSeparationColor
        {
            /// <summary>
            /// Provides an implementation of Pantone® 7449 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7449
            {
                get
                {
                    // The function is created on each call rather than cached, so a caller that
                    // edits it changes only the color it received. Every property in this run
                    // passes the same true argument.
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // If C0 stays at the PDF default of zero and the exponent is 1, tint t maps to
                    // t times each entry, so tint 0.5 gives 0.36, 0.5, 0.385, 0.2. The f suffix
                    // makes 0.72f a float that is widened to double, so it is stored as about
                    // 0.7200000286 rather than exactly 0.72.
                    tintTransform.C1 = new double[] { 0.72f, 1, 0.77f, 0.4f };
                    // The object initializer sets Colorant and TintTransform before the space
                    // reaches the PDFPantoneColor constructor. A PDF consumer with an ink of
                    // exactly this colorant name uses that ink; otherwise it renders through the
                    // tint transform. For that reason the name and the C1 values must describe the
                    // same color.
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7449 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7450 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7450
            {
                // Each read allocates a new function, color space and color, so ReferenceEquals on
                // two reads is false. Code that reuses the color in a loop can hold it in a local
                // instead of reading the property again.
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // At tint 1.0 an exponential function yields C1 itself, here 0.2, 0.1, 0, 0,
                    // and at tint 0 it yields C0. These four entries therefore fix the
                    // full-strength end of the tint range.
                    tintTransform.C1 = new double[] { 0.2f, 0.1f, 0f, 0f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7450 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7451 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7451
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Under the zero-C0, exponent-1 reading, tint 0.25 gives 0.1, 0.0525, 0, 0.
                    // With C0 at zero, a lower tint only scales the entries down and never changes
                    // their ratio.
                    tintTransform.C1 = new double[] { 0.4f, 0.21f, 0f, 0f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7451 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7452 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7452
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Assigning C1 after construction replaces whatever endpoint the constructor
                    // set. It keeps four entries, matching every other property in this run.
                    tintTransform.C1 = new double[] { 0.5f, 0.32f, 0f, 0f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7452 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7453 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7453
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // This differs from 7452 only in the second entry, 0.26 against 0.32. At tint
                    // 0.5 the two give 0.13 and 0.16 there, and the other entries are equal.
                    tintTransform.C1 = new double[] { 0.5f, 0.26f, 0f, 0f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7453 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7454 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7454
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // The fourth entry, 0.1, is nonzero here, unlike 7450 through 7453, so at tint
                    // 0.5 this color puts 0.05 in that component.
                    tintTransform.C1 = new double[] { 0.5f, 0.24f, 0f, 0.1f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7454 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7455 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7455
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.4, 0.265, 0, 0. The widened 0.53f differs slightly from the
                    // double 0.53, which matters only if code compares these entries for exact
                    // equality.
                    tintTransform.C1 = new double[] { 0.8f, 0.53f, 0f, 0f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7455 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7456 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7456
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // The third entry is exactly 0 and the fourth is 0.07, so tint 0.5 gives
                    // 0.275, 0.175, 0, 0.035.
                    tintTransform.C1 = new double[] { 0.55f, 0.35f, 0f, 0.07f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7456 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7457 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7457
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Integer and float literals are both converted to double. The plain 0 entries
                    // become exactly 0.0, while 0.12f and 0.02f carry float rounding.
                    tintTransform.C1 = new double[] { 0.12f, 0, 0.02f, 0 };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7457 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7458 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7458
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Under the zero-C0, exponent-1 reading, tint 0.5 gives 0.2, 0, 0.025, 0.03.
                    tintTransform.C1 = new double[] { 0.4f, 0, 0.05f, 0.06f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7458 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7459 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7459
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // At full tint the output is exactly these values. At tint 0.2 it is 0.114, 0,
                    // 0.012, 0.026.
                    tintTransform.C1 = new double[] { 0.57f, 0, 0.06f, 0.13f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7459 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7460 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7460
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // The integer 1 is the largest value used anywhere in this run, so at tint 0.5
                    // that first component alone reaches 0.5 and the fourth reaches 0.025.
                    tintTransform.C1 = new double[] { 1, 0, 0, 0.05f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7460 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7461 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7461
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.39, 0.14, 0, 0.
                    tintTransform.C1 = new double[] { 0.78f, 0.28f, 0, 0 };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7461 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7462 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7462
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.5, 0.25, 0, 0.05. The 0f entry is written as a float
                    // literal but still converts to exactly 0.0.
                    tintTransform.C1 = new double[] { 1, 0.5f, 0f, 0.1f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7462 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7463 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7463
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.5, 0.215, 0, 0.325. The fourth entry, 0.65, is the largest
                    // fourth entry from 7449 up to here.
                    tintTransform.C1 = new double[] { 1, 0.43f, 0f, 0.65f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7463 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7464 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7464
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.125, 0, 0.05, 0.
                    tintTransform.C1 = new double[] { 0.25f, 0, 0.1f, 0 };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7464 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7465 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7465
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.25, 0, 0.125, 0.
                    tintTransform.C1 = new double[] { 0.5f, 0, 0.25f, 0 };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7465 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7466 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7466
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.35, 0, 0.115, 0.
                    tintTransform.C1 = new double[] { 0.7f, 0, 0.23f, 0 };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7466 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7467 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7467
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.475, 0, 0.125, 0.
                    tintTransform.C1 = new double[] { 0.95f, 0, 0.25f, 0 };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7467 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7468 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7468
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.25 gives 0.25, 0.025, 0, 0.07, and tint 0.5 gives 0.5, 0.05, 0, 0.14.
                    tintTransform.C1 = new double[] { 1, 0.1f, 0f, 0.28f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7468 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7469 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7469
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.5, 0.1, 0, 0.2.
                    tintTransform.C1 = new double[] { 1, 0.2f, 0f, 0.4f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7469 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7470 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7470
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.4, 0.075, 0, 0.225.
                    tintTransform.C1 = new double[] { 0.8f, 0.15f, 0f, 0.45f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7470 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7471 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7471
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.14, 0, 0.07, 0.
                    tintTransform.C1 = new double[] { 0.28f, 0, 0.14f, 0 };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7471 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7472 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7472
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.26, 0, 0.125, 0.
                    tintTransform.C1 = new double[] { 0.52f, 0, 0.25f, 0 };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7472 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7473 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7473
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.35, 0, 0.19, 0.04.
                    tintTransform.C1 = new double[] { 0.7f, 0, 0.38f, 0.08f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7473 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7474 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7474
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.45, 0, 0.14, 0.11.
                    tintTransform.C1 = new double[] { 0.9f, 0, 0.28f, 0.22f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7474 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7475 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7475
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.25, 0, 0.125, 0.15.
                    tintTransform.C1 = new double[] { 0.5f, 0, 0.25f, 0.3f };
                    // The colorant string uses the same PANTONE, number, C form as its neighbours.
                    // The name is matched exactly, so a change in spacing or letter case would
                    // name a different ink.
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7475 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7476 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7476
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.5, 0, 0.215, 0.3.
                    tintTransform.C1 = new double[] { 1, 0, 0.43f, 0.6f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7476 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7477 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7477
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.4, 0, 0.05, 0.34.
                    tintTransform.C1 = new double[] { 0.8f, 0, 0.1f, 0.68f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7477 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7478 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7478
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.09, 0, 0.07, 0.
                    tintTransform.C1 = new double[] { 0.18f, 0, 0.14f, 0 };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7478 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7479 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7479
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.275, 0, 0.25, 0.
                    tintTransform.C1 = new double[] { 0.55f, 0, 0.5f, 0 };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7479 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7480 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7480
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.2 gives 0.12, 0, 0.1, 0, and tint 0.5 gives 0.3, 0, 0.25, 0.
                    tintTransform.C1 = new double[] { 0.6f, 0, 0.5f, 0 };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7480 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7481 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7481
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.3, 0, 0.275, 0.
                    tintTransform.C1 = new double[] { 0.6f, 0, 0.55f, 0 };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7481 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7482 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7482
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.4, 0, 0.375, 0.
                    tintTransform.C1 = new double[] { 0.8f, 0, 0.75f, 0 };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7482 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7483 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7483
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // The integer 1 in the third entry converts to exactly 1.0. Tint 0.5 gives
                    // 0.425, 0, 0.5, 0.275.
                    tintTransform.C1 = new double[] { 0.85f, 0, 1, 0.55f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7483 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7484 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7484
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.5, 0, 0.425, 0.25.
                    tintTransform.C1 = new double[] { 1, 0, 0.85f, 0.5f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7484 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7485 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7485
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // These are the smallest entries in the run, so tint 0.5 gives only 0.03, 0,
                    // 0.05, 0.
                    tintTransform.C1 = new double[] { 0.06f, 0, 0.1f, 0 };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7485 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7486 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7486
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.1, 0, 0.15, 0.
                    tintTransform.C1 = new double[] { 0.2f, 0, 0.3f, 0 };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7486 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7487 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7487
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.15, 0, 0.225, 0.
                    tintTransform.C1 = new double[] { 0.3f, 0, 0.45f, 0 };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7487 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7488 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7488
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.215, 0, 0.3, 0.
                    tintTransform.C1 = new double[] { 0.43f, 0, 0.6f, 0 };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7488 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7489 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7489
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.3, 0, 0.4, 0.035.
                    tintTransform.C1 = new double[] { 0.6f, 0, 0.8f, 0.07f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7489 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7490 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7490
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.225, 0, 0.4, 0.175.
                    tintTransform.C1 = new double[] { 0.45f, 0, 0.8f, 0.35f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7490 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7491 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7491
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.16, 0, 0.5, 0.2.
                    tintTransform.C1 = new double[] { 0.32f, 0, 1, 0.4f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7491 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7492 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7492
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.06, 0, 0.25, 0.035.
                    tintTransform.C1 = new double[] { 0.12f, 0, 0.5f, 0.07f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7492 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7493 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7493
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.07, 0, 0.18, 0.05.
                    tintTransform.C1 = new double[] { 0.14f, 0, 0.36f, 0.1f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7493 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7494 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7494
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.125, 0, 0.2, 0.075.
                    tintTransform.C1 = new double[] { 0.25f, 0, 0.4f, 0.15f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7494 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7495 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7495
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.125, 0, 0.4, 0.15.
                    tintTransform.C1 = new double[] { 0.25f, 0, 0.8f, 0.3f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7495 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7496 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7496
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.2, 0, 0.5, 0.19.
                    tintTransform.C1 = new double[] { 0.4f, 0, 1, 0.38f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7496 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7497 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7497
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // All four entries are nonzero here, as in 7449, so every component varies
                    // with tint. Tint 0.5 gives 0.2, 0.15, 0.35, 0.125.
                    tintTransform.C1 = new double[] { 0.4f, 0.3f, 0.7f, 0.25f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7497 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7498 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7498
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0.125, 0, 0.5, 0.4.
                    tintTransform.C1 = new double[] { 0.25f, 0, 1, 0.8f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7498 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7499 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7499
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // From here through 7514 the first entry is 0 in every property, so the first
                    // component stays at C0 for all tints. Tint 0.5 gives 0, 0.01, 0.075, 0.
                    tintTransform.C1 = new double[] { 0, 0.02f, 0.15f, 0 };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7499 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7500 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7500
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0, 0.01, 0.075, 0.015.
                    tintTransform.C1 = new double[] { 0, 0.02f, 0.15f, 0.03f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7500 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7501 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7501
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0, 0.02, 0.1, 0.03.
                    tintTransform.C1 = new double[] { 0, 0.04f, 0.2f, 0.06f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7501 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7502 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7502
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0, 0.04, 0.175, 0.05.
                    tintTransform.C1 = new double[] { 0, 0.08f, 0.35f, 0.1f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7502 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7503 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7503
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0, 0.06, 0.175, 0.125.
                    tintTransform.C1 = new double[] { 0, 0.12f, 0.35f, 0.25f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7503 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7504 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7504
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0, 0.125, 0.225, 0.2.
                    tintTransform.C1 = new double[] { 0, 0.25f, 0.45f, 0.4f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7504 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7505 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7505
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.4 gives 0, 0.12, 0.28, 0.22, and tint 0.5 gives 0, 0.15, 0.35, 0.275.
                    tintTransform.C1 = new double[] { 0, 0.3f, 0.7f, 0.55f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7505 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7506 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7506
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0, 0.025, 0.075, 0.
                    tintTransform.C1 = new double[] { 0, 0.05f, 0.15f, 0 };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7506 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7507 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7507
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0, 0.05, 0.15, 0.
                    tintTransform.C1 = new double[] { 0, 0.1f, 0.3f, 0 };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7507 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7508 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7508
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0, 0.075, 0.2, 0.02.
                    tintTransform.C1 = new double[] { 0, 0.15f, 0.4f, 0.04f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7508 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7509 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7509
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0, 0.1, 0.25, 0.025.
                    tintTransform.C1 = new double[] { 0, 0.2f, 0.5f, 0.05f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7509 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7510 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7510
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0, 0.15, 0.36, 0.055.
                    tintTransform.C1 = new double[] { 0, 0.3f, 0.72f, 0.11f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7510 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7511 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7511
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0, 0.225, 0.5, 0.125.
                    tintTransform.C1 = new double[] { 0, 0.45f, 1, 0.25f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7511 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7512 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7512
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0, 0.23, 0.5, 0.165.
                    tintTransform.C1 = new double[] { 0, 0.46f, 1, 0.33f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7512 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7513 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7513
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0, 0.09, 0.14, 0.015.
                    tintTransform.C1 = new double[] { 0, 0.18f, 0.28f, 0.03f };
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7513 C", TintTransform = tintTransform });
                }
            }

            /// <summary>
            /// Provides an implementation of Pantone® 7514 C color.
            /// </summary>
            public static PDFPantoneColor PANTONE7514
            {
                get
                {
                    PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                    // Tint 0.5 gives 0, 0.12, 0.19, 0.025.
                    tintTransform.C1 = new double[] { 0, 0.24f, 0.38f, 0.05f };
                    // A color added after this one follows the same three steps: a fresh function,
                    // its C1 endpoint, and a separation space carrying the exact colorant name.
                    return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 7514 C", TintTransform = tintTransform });
                }
            }
        }
}
