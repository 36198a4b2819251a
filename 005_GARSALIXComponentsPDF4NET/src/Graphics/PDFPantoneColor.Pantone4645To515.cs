namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents a Pantone color for use in a PDF document.
    /// </summary>
    public partial class PDFPantoneColor : PDFSeparationColor
    {
        /// <summary>
        /// Gets the Pantone color with value PANTONE 4645 C.
        /// </summary>
        public static PDFPantoneColor PANTONE4645
        {
            // Every read builds a fresh function and colour space, so two reads of this property
            // give two distinct objects. A change made to one, such as a new C1, never reaches the
            // other or any later read.
            get
            {
                // The tint transform is a PDF exponential (Type 2) function. It takes the single
                // tint, from 0 for no ink up to 1 for full ink, and yields one value per component
                // of the print mix.
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // At tint 1 the function returns C1 exactly, whatever C0 and the exponent are,
                // since 1 raised to any power is 1. So these four numbers are the full-strength
                // mix for PANTONE 4645 C.
                tintTransform.C1 = new double[] { 0, 0.37f, 0.68f, 0.28f };

                // Output devices pick the ink plate by the Colorant string, so it must keep the
                // exact catalogue spelling. Any two colours that share a Colorant name are treated
                // as one ink.
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 4645 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 4655 C.
        /// </summary>
        public static PDFPantoneColor PANTONE4655
        {
            // Nothing is cached. A caller that wants one shared instance has to keep the returned
            // object itself.
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // For this function type, C1 must hold as many entries as C0, and that count sets
                // how many components the mix has. Each entry stays within 0 to 1, the span an ink
                // amount can take.
                tintTransform.C1 = new double[] { 0, 0.26f, 0.45f, 0.18f };

                // The property name is the catalogue name without spaces and without the trailing
                // C. Only the Colorant string names the ink.
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 4655 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 4665 C.
        /// </summary>
        public static PDFPantoneColor PANTONE4665
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // Worked example, assuming a zero C0 and an exponent of 1: a 50% tint gives 0,
                // 0.09, 0.16, 0.05.
                tintTransform.C1 = new double[] { 0, 0.18f, 0.32f, 0.1f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 4665 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 4675 C.
        /// </summary>
        public static PDFPantoneColor PANTONE4675
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // Every entry is at or below the matching entry of PANTONE 4665 C, so at full tint
                // this colour lays down no more of any component.
                tintTransform.C1 = new double[] { 0, 0.11f, 0.21f, 0.06f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 4675 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 4685 C.
        /// </summary>
        public static PDFPantoneColor PANTONE4685
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // With a zero C0 and an exponent of 1, a 25% tint gives 0, 0.0175, 0.035, 0.01.
                // Values this small still pass through unchanged, because nothing here rounds
                // them.
                tintTransform.C1 = new double[] { 0, 0.07f, 0.14f, 0.04f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 4685 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 469 C.
        /// </summary>
        public static PDFPantoneColor PANTONE469
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // The third entry is 1.0, the top of the span, so at full tint that component is
                // at its maximum.
                tintTransform.C1 = new double[] { 0, 0.52f, 1.0f, 0.62f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 469 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 470 C.
        /// </summary>
        public static PDFPantoneColor PANTONE470
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // The second and fourth entries differ from PANTONE 469 C while the third stays at
                // 1.0, so these colours share a saturated component at full tint.
                tintTransform.C1 = new double[] { 0, 0.58f, 1.0f, 0.33f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 470 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 471 C.
        /// </summary>
        public static PDFPantoneColor PANTONE471
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // At full tint the mix is 0, 0.59, 1.0, 0.18. The property returns a new object
                // each time, so editing one result's array leaves this mix unchanged for every
                // other caller.
                tintTransform.C1 = new double[] { 0, 0.59f, 1.0f, 0.18f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 471 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 472 C.
        /// </summary>
        public static PDFPantoneColor PANTONE472
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // The last entry is 0, so at full tint this mix uses only the middle two
                // components. If C0 is also zero there, that component stays at 0 at every tint.
                tintTransform.C1 = new double[] { 0, 0.34f, 0.52f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 472 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 473 C.
        /// </summary>
        public static PDFPantoneColor PANTONE473
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // Worked example, assuming a zero C0 and an exponent of 1: a 40% tint gives 0,
                // 0.092, 0.144, 0.
                tintTransform.C1 = new double[] { 0, 0.23f, 0.36f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 473 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 474 C.
        /// </summary>
        public static PDFPantoneColor PANTONE474
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.15f, 0.26f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 474 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 475 C.
        /// </summary>
        public static PDFPantoneColor PANTONE475
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // The first and last entries are both 0. With a zero C0, only two of the four
                // components ever receive ink for this colour.
                tintTransform.C1 = new double[] { 0, 0.11f, 0.2f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 475 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 4695 C.
        /// </summary>
        public static PDFPantoneColor PANTONE4695
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // Two entries sit near the top of the span, which makes this the heaviest mix
                // among PANTONE 4695 C to 4755 C at full tint.
                tintTransform.C1 = new double[] { 0, 0.81f, 1.0f, 0.77f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 4695 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 4705 C.
        /// </summary>
        public static PDFPantoneColor PANTONE4705
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // Worked example, assuming a zero C0 and an exponent of 2: a 50% tint scales each
                // entry by 0.25, giving 0, 0.155, 0.1775, 0.1225.
                tintTransform.C1 = new double[] { 0, 0.62f, 0.71f, 0.49f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 4705 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 4715 C.
        /// </summary>
        public static PDFPantoneColor PANTONE4715
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // The second and third entries are close, 0.42 and 0.45, so the two components
                // move almost together as the tint rises.
                tintTransform.C1 = new double[] { 0, 0.42f, 0.45f, 0.34f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 4715 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 4725 C.
        /// </summary>
        public static PDFPantoneColor PANTONE4725
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.32f, 0.35f, 0.25f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 4725 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 4735 C.
        /// </summary>
        public static PDFPantoneColor PANTONE4735
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // At full tint this gives 0, 0.22, 0.23, 0.15. A tint of 0 gives C0, not these
                // values.
                tintTransform.C1 = new double[] { 0, 0.22f, 0.23f, 0.15f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 4735 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 4745 C.
        /// </summary>
        public static PDFPantoneColor PANTONE4745
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.17f, 0.18f, 0.1f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 4745 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 4755 C.
        /// </summary>
        public static PDFPantoneColor PANTONE4755
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // These are the smallest entries in the PANTONE 4695 C to 4755 C run. A small tint
                // can therefore leave every component close to C0.
                tintTransform.C1 = new double[] { 0, 0.1f, 0.12f, 0.06f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 4755 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 476 C.
        /// </summary>
        public static PDFPantoneColor PANTONE476
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // Here the first entry is not 0, so all four components carry ink at full tint:
                // 0.57, 0.8, 1.0, 0.45.
                tintTransform.C1 = new double[] { 0.57f, 0.8f, 1.0f, 0.45f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 476 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 477 C.
        /// </summary>
        public static PDFPantoneColor PANTONE477
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // Worked example, assuming a zero C0 and an exponent of 1: a 20% tint gives 0.1,
                // 0.17, 0.2, 0.07.
                tintTransform.C1 = new double[] { 0.5f, 0.85f, 1.0f, 0.35f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 477 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 478 C.
        /// </summary>
        public static PDFPantoneColor PANTONE478
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0.4f, 0.86f, 1.0f, 0.3f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 478 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 479 C.
        /// </summary>
        public static PDFPantoneColor PANTONE479
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // The fourth entry is 0 while the first three are not. At full tint this mix
                // therefore leaves the last component empty.
                tintTransform.C1 = new double[] { 0.3f, 0.48f, 0.57f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 479 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 480 C.
        /// </summary>
        public static PDFPantoneColor PANTONE480
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0.15f, 0.29f, 0.33f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 480 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 481 C.
        /// </summary>
        public static PDFPantoneColor PANTONE481
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // With a zero C0 and an exponent of 1, a 10% tint gives 0.009, 0.019, 0.023, 0,
                // all well within 0 to 1.
                tintTransform.C1 = new double[] { 0.09f, 0.19f, 0.23f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 481 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 482 C.
        /// </summary>
        public static PDFPantoneColor PANTONE482
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0.05f, 0.11f, 0.15f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 482 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 483 C.
        /// </summary>
        public static PDFPantoneColor PANTONE483
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // The second entry, 0.91, and the third, 1.0, together dominate this mix at full
                // tint.
                tintTransform.C1 = new double[] { 0, 0.91f, 1.0f, 0.6f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 483 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 484 C.
        /// </summary>
        public static PDFPantoneColor PANTONE484
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // Only the last entry differs from the mix next to it, PANTONE 485 C, which has 0
                // there. At full tint this colour adds 0.29 of that component.
                tintTransform.C1 = new double[] { 0, 0.95f, 1.0f, 0.29f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 484 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 485 C.
        /// </summary>
        public static PDFPantoneColor PANTONE485
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // Worked example, assuming a zero C0 and an exponent of 1: a 25% tint gives 0,
                // 0.2375, 0.25, 0.
                tintTransform.C1 = new double[] { 0, 0.95f, 1.0f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 485 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 486 C.
        /// </summary>
        public static PDFPantoneColor PANTONE486
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // The second entry is larger than the third here, which reverses the order seen in
                // most mixes above.
                tintTransform.C1 = new double[] { 0, 0.47f, 0.41f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 486 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 487 C.
        /// </summary>
        public static PDFPantoneColor PANTONE487
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.35f, 0.28f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 487 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 488 C.
        /// </summary>
        public static PDFPantoneColor PANTONE488
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // At full tint the mix is 0, 0.26, 0.19, 0. Changing any entry shifts the colour
                // at every tint except those where the exponent term is 0.
                tintTransform.C1 = new double[] { 0, 0.26f, 0.19f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 488 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 489 C.
        /// </summary>
        public static PDFPantoneColor PANTONE489
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.15f, 0.11f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 489 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 490 C.
        /// </summary>
        public static PDFPantoneColor PANTONE490
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // The last entry is 0.72, so this mix carries more of that component at full tint
                // than most colours in this file.
                tintTransform.C1 = new double[] { 0, 0.74f, 1.0f, 0.72f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 490 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 491 C.
        /// </summary>
        public static PDFPantoneColor PANTONE491
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.79f, 1.0f, 0.52f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 491 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 492 C.
        /// </summary>
        public static PDFPantoneColor PANTONE492
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // Worked example, assuming a zero C0 and an exponent of 1: a 50% tint gives 0,
                // 0.35, 0.33, 0.15.
                tintTransform.C1 = new double[] { 0, 0.7f, 0.66f, 0.3f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 492 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 493 C.
        /// </summary>
        public static PDFPantoneColor PANTONE493
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // The fourth entry is small, 0.05, but not zero. Dropping it to 0 would change the
                // colour at every tint above C0.
                tintTransform.C1 = new double[] { 0, 0.46f, 0.23f, 0.05f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 493 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 494 C.
        /// </summary>
        public static PDFPantoneColor PANTONE494
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.33f, 0.13f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 494 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 495 C.
        /// </summary>
        public static PDFPantoneColor PANTONE495
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.24f, 0.11f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 495 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 496 C.
        /// </summary>
        public static PDFPantoneColor PANTONE496
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // These are the smallest entries among PANTONE 493 C to 496 C. With a zero C0,
                // only the middle two components ever receive ink.
                tintTransform.C1 = new double[] { 0, 0.16f, 0.09f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 496 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 497 C.
        /// </summary>
        public static PDFPantoneColor PANTONE497
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // Worked example, assuming a zero C0 and an exponent of 1: a 30% tint gives 0,
                // 0.21, 0.3, 0.234.
                tintTransform.C1 = new double[] { 0, 0.7f, 1.0f, 0.78f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 497 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 498 C.
        /// </summary>
        public static PDFPantoneColor PANTONE498
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.64f, 1.0f, 0.6f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 498 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 499 C.
        /// </summary>
        public static PDFPantoneColor PANTONE499
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // The third entry is 1.0. As with every entry here, it is a double, and it is read
                // as an ink amount between 0 and 1.
                tintTransform.C1 = new double[] { 0, 0.58f, 1.0f, 0.49f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 499 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 500 C.
        /// </summary>
        public static PDFPantoneColor PANTONE500
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.38f, 0.21f, 0.11f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 500 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 501 C.
        /// </summary>
        public static PDFPantoneColor PANTONE501
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // The last entry, 0.03, is the amount of that component at full tint. With a zero
                // C0 and an exponent of 1, a 50% tint gives 0.015.
                tintTransform.C1 = new double[] { 0, 0.27f, 0.13f, 0.03f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 501 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 502 C.
        /// </summary>
        public static PDFPantoneColor PANTONE502
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.18f, 0.1f, 0.01f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 502 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 503 C.
        /// </summary>
        public static PDFPantoneColor PANTONE503
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // At full tint this gives 0, 0.11, 0.08, 0. The Colorant name, not these numbers,
                // decides which ink plate the colour prints on.
                tintTransform.C1 = new double[] { 0, 0.11f, 0.08f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 503 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 4975 C.
        /// </summary>
        public static PDFPantoneColor PANTONE4975
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // The fourth entry is 0.8, the largest such entry in the 4975 C to 5035 C run, so
                // this is the darkest mix of that run at full tint.
                tintTransform.C1 = new double[] { 0, 0.73f, 1.0f, 0.8f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 4975 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 4985 C.
        /// </summary>
        public static PDFPantoneColor PANTONE4985
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // The third and fourth entries are both 0.48. They change by the same amount at
                // every tint only if the matching C0 entries are equal too.
                tintTransform.C1 = new double[] { 0, 0.59f, 0.48f, 0.48f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 4985 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 4995 C.
        /// </summary>
        public static PDFPantoneColor PANTONE4995
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.48f, 0.38f, 0.34f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 4995 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 5005 C.
        /// </summary>
        public static PDFPantoneColor PANTONE5005
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // Worked example, assuming a zero C0 and an exponent of 1: a 60% tint gives 0,
                // 0.228, 0.162, 0.138.
                tintTransform.C1 = new double[] { 0, 0.38f, 0.27f, 0.23f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5005 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 5015 C.
        /// </summary>
        public static PDFPantoneColor PANTONE5015
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.25f, 0.15f, 0.11f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5015 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 5025 C.
        /// </summary>
        public static PDFPantoneColor PANTONE5025
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.18f, 0.12f, 0.07f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5025 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 5035 C.
        /// </summary>
        public static PDFPantoneColor PANTONE5035
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // The entries fall to 0.1 or below, so this is the lightest mix of the 4975 C to
                // 5035 C run at full tint.
                tintTransform.C1 = new double[] { 0, 0.1f, 0.09f, 0.03f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 5035 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 504 C.
        /// </summary>
        public static PDFPantoneColor PANTONE504
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // Two entries are 1.0 and the others are not 0, so all four components carry ink
                // at full tint. The two saturated components cannot rise any further.
                tintTransform.C1 = new double[] { 0.65f, 1.0f, 1.0f, 0.35f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 504 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 505 C.
        /// </summary>
        public static PDFPantoneColor PANTONE505
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // Worked example, assuming a zero C0 and an exponent of 1: a 50% tint gives 0.25,
                // 0.5, 0.5, 0.125.
                tintTransform.C1 = new double[] { 0.5f, 1.0f, 1.0f, 0.25f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 505 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 506 C.
        /// </summary>
        public static PDFPantoneColor PANTONE506
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0.45f, 1.0f, 1.0f, 0.15f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 506 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 507 C.
        /// </summary>
        public static PDFPantoneColor PANTONE507
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // The first entry is 0.11, so unlike PANTONE 509 C and 510 C this mix puts some of
                // the first component down at full tint.
                tintTransform.C1 = new double[] { 0.11f, 0.45f, 0.22f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 507 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 508 C.
        /// </summary>
        public static PDFPantoneColor PANTONE508
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0.04f, 0.34f, 0.11f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 508 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 509 C.
        /// </summary>
        public static PDFPantoneColor PANTONE509
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // With a zero C0, only the middle two components ever receive ink, at 0.24 and
                // 0.07 for full tint.
                tintTransform.C1 = new double[] { 0, 0.24f, 0.07f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 509 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 510 C.
        /// </summary>
        public static PDFPantoneColor PANTONE510
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.17f, 0.06f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 510 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 511 C.
        /// </summary>
        public static PDFPantoneColor PANTONE511
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // The second entry is 1.0 and all four are above 0. At full tint the mix is 0.6,
                // 1.0, 0.45, 0.3.
                tintTransform.C1 = new double[] { 0.6f, 1.0f, 0.45f, 0.3f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 511 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 512 C.
        /// </summary>
        public static PDFPantoneColor PANTONE512
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // Worked example, assuming a zero C0 and an exponent of 1: a 40% tint gives 0.2,
                // 0.4, 0.06, 0.04.
                tintTransform.C1 = new double[] { 0.5f, 1.0f, 0.15f, 0.1f };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 512 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 513 C.
        /// </summary>
        public static PDFPantoneColor PANTONE513
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // The last two entries are 0. With a zero C0, only the first two components ever
                // receive ink for this colour.
                tintTransform.C1 = new double[] { 0.44f, 0.83f, 0, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 513 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 514 C.
        /// </summary>
        public static PDFPantoneColor PANTONE514
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0.15f, 0.5f, 0, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 514 C", TintTransform = tintTransform });
            }
        }

        /// <summary>
        /// Gets the Pantone color with value PANTONE 515 C.
        /// </summary>
        public static PDFPantoneColor PANTONE515
        {
            get
            {
                PDFFunctions.PDFExponentialFunction tintTransform = new PDFFunctions.PDFExponentialFunction(true);
                // At full tint this gives 0.07, 0.38, 0, 0. Like every other property here, it
                // hands back a new object on each read.
                tintTransform.C1 = new double[] { 0.07f, 0.38f, 0, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 515 C", TintTransform = tintTransform });
            }
        }
    }
}
