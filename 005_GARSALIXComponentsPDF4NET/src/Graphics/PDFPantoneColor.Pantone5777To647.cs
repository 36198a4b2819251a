/*
 * Defines a run of static PDFPantoneColor properties, each of which builds a new spot color every
 * time it is read. Each getter creates a PDFExponentialFunction and fills its C1 array with four
 * output values. It then attaches that function as the tint transform of a new
 * PDFSeparationColorSpace named by a colorant string, and passes the space to the PDFPantoneColor
 * constructor. Getters share no state with each other or between reads, and none calls a common
 * helper. Every C1 entry written here lies between 0 and 1 inclusive.
 */
using GARSALIX.Components.PDF4NET.PDFFunctions;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    public partial class PDFPantoneColor : PDFSeparationColor
    {
        /// <summary>
        /// Each read builds a new color, so two reads of PANTONE5777 return two distinct objects.
        /// Changing one returned color's space or function leaves the other, and any later read,
        /// untouched.
        /// </summary>
        public static PDFPantoneColor PANTONE5777
        {
            get
            {
                // The tint transform is created first so its outputs can be filled in before the
                // color space takes it. Nothing here sets C0 or the exponent, so this getter fixes
                // only the full-tint result.
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // Under the PDF Type 2 rule C0 + t^N × (C1 − C0), tint t = 1.0 makes 1^N = 1, so
                // the output is exactly C1: 0.1, 0, 0.49, 0.28, whatever C0 and N are. The f
                // suffix makes 0.1f a float that widens to about 0.100000001 as a double, while
                // the int literal 0 converts to exactly 0.0.
                pdfFunction.C1 = new double[] { 0.1f, 0, 0.49f, 0.28f };
                // A fresh color space on each read means the Colorant and TintTransform set below
                // belong to this color alone.
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                // Every colorant string in this file is "PANTONE ", then the number from the
                // property name, then " C". Keep the string and the property name in step when
                // adding or renaming an entry.
                seperationColorSpace.Colorant = "PANTONE 5777 C";
                // The four-entry C1 array sets how many outputs the function yields. By the PDF
                // rules, that count has to equal the component count of the alternate space the
                // separation falls back to.
                seperationColorSpace.TintTransform = pdfFunction;
                // The space reaches the constructor only after both its colorant and its tint
                // transform are set.
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        /// <summary>
        /// Follows the same four steps as PANTONE5777. A change to how colors are built has to be
        /// repeated in every getter, because each one repeats the code inline.
        /// </summary>
        public static PDFPantoneColor PANTONE5787
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0.07, 0, 0.31, 0.13. Each nonzero entry is lower than
                // the matching entry in PANTONE5777, and the second entry stays 0.
                pdfFunction.C1 = new double[] { 0.07f, 0, 0.31f, 0.13f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 5787 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        /// <summary>
        /// Built the same way as the getters above, differing only in its colorant string and
        /// output values.
        /// </summary>
        public static PDFPantoneColor PANTONE5797
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0.05, 0, 0.24, 0.09, continuing the drop from
                // PANTONE5787 in the first, third and fourth entries.
                pdfFunction.C1 = new double[] { 0.05f, 0, 0.24f, 0.09f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 5797 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        /// <summary>
        /// The last four-digit entry before the three-digit 581 run begins.
        /// </summary>
        public static PDFPantoneColor PANTONE5807
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0.02, 0, 0.14, 0.03, the smallest nonzero entries among
                // PANTONE5777 through PANTONE5807.
                pdfFunction.C1 = new double[] { 0.02f, 0, 0.14f, 0.03f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 5807 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        /// <summary>
        /// The property name has three digits while its neighbours above have four; the colorant
        /// string below follows the same number.
        /// </summary>
        public static PDFPantoneColor PANTONE581
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // The literal 1 is an int converted to exactly 1.0, the highest value any C1 entry
                // here reaches. At full tint this gives 0.02, 0, 1, 0.72.
                pdfFunction.C1 = new double[] { 0.02f, 0, 1, 0.72f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 581 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        /// <summary>
        /// Same construction; only the C1 values and colorant string differ from PANTONE581.
        /// </summary>
        public static PDFPantoneColor PANTONE582
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // The third entry stays at 1 as in PANTONE581, while the fourth drops from 0.72 to
                // 0.46 and the first rises to 0.13.
                pdfFunction.C1 = new double[] { 0.13f, 0, 1, 0.46f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 582 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        /// <summary>
        /// Another independent getter; none of its values is derived from its neighbours.
        /// </summary>
        public static PDFPantoneColor PANTONE583
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0.23, 0, 1, 0.17: the fourth entry falls further and the
                // first reaches its highest value in the 581 run.
                pdfFunction.C1 = new double[] { 0.23f, 0, 1, 0.17f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 583 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE584
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // The third entry drops below 1 here for the first time in the 581 run, giving
                // 0.12, 0, 0.79, 0.06 at full tint.
                pdfFunction.C1 = new double[] { 0.12f, 0, 0.79f, 0.06f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 584 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE585
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0.11, 0, 0.66, 0.02, lower than PANTONE584 in every
                // nonzero entry.
                pdfFunction.C1 = new double[] { 0.11f, 0, 0.66f, 0.02f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 585 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE586
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // The trailing 0f widens to exactly 0.0, so full tint yields 0.09, 0, 0.53, 0 with
                // no fourth-component contribution.
                pdfFunction.C1 = new double[] { 0.09f, 0, 0.53f, 0f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 586 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE587
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // 0.4f widens to about 0.4000000060 rather than exactly 0.4. The full-tint output
                // is 0.05, 0, 0.4, 0, the lowest first and third entries in the 581 run.
                pdfFunction.C1 = new double[] { 0.05f, 0, 0.4f, 0f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 587 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        /// <summary>
        /// Follows the three-digit 581 run but carries a four-digit name; the entries are listed in
        /// source order, not numeric order.
        /// </summary>
        public static PDFPantoneColor PANTONE5815
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // Both leading entries are 0f, so full tint yields 0, 0, 0.91, 0.79. This reverses
                // the 581 run's pattern, where the first entry was nonzero.
                pdfFunction.C1 = new double[] { 0f, 0f, 0.91f, 0.79f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 5815 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE5825
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // The second entry, 0.02, is nonzero while the first stays 0, giving 0, 0.02,
                // 0.87, 0.59 at full tint.
                pdfFunction.C1 = new double[] { 0f, 0.02f, 0.87f, 0.59f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 5825 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE5835
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0, 0.02, 0.67, 0.4, lower than PANTONE5825 in both the
                // third and fourth entries.
                pdfFunction.C1 = new double[] { 0f, 0.02f, 0.67f, 0.4f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 5835 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE5845
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // The second entry drops to 0.01; full tint gives 0, 0.01, 0.47, 0.3.
                pdfFunction.C1 = new double[] { 0f, 0.01f, 0.47f, 0.3f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 5845 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE5855
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // The second entry returns to 0, leaving only the third and fourth nonzero: 0, 0,
                // 0.31, 0.18.
                pdfFunction.C1 = new double[] { 0f, 0f, 0.31f, 0.18f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 5855 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE5865
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0, 0, 0.25, 0.13.
                pdfFunction.C1 = new double[] { 0f, 0f, 0.25f, 0.13f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 5865 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        /// <summary>
        /// The last of the four-digit entries in this run; the three-digit 600 series follows.
        /// </summary>
        public static PDFPantoneColor PANTONE5875
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // The third entry, 0.26, is slightly above PANTONE5865's 0.25 even though the
                // fourth is lower at 0.11. Each getter's values are written independently rather
                // than computed from a neighbour.
                pdfFunction.C1 = new double[] { 0f, 0f, 0.26f, 0.11f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 5875 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE600
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // Only the third entry is nonzero, so full tint yields 0, 0, 0.29, 0 and the other
                // three components contribute nothing.
                pdfFunction.C1 = new double[] { 0f, 0f, 0.29f, 0f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 600 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE601
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0, 0, 0.4, 0, again with a single nonzero component.
                pdfFunction.C1 = new double[] { 0f, 0f, 0.4f, 0f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 601 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE602
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // Unlike 0.1f or 0.4f, 0.5f is exactly representable, so it widens to exactly 0.5.
                // Full tint gives 0, 0, 0.5, 0.
                pdfFunction.C1 = new double[] { 0f, 0f, 0.5f, 0f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 602 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE603
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // A small fourth entry appears here: 0, 0, 0.69, 0.01 at full tint.
                pdfFunction.C1 = new double[] { 0f, 0f, 0.69f, 0.01f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 603 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE604
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0, 0, 0.88, 0.03, raising both the third and fourth
                // entries over PANTONE603.
                pdfFunction.C1 = new double[] { 0f, 0f, 0.88f, 0.03f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 604 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE605
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // The third entry reaches the int literal 1, exactly 1.0, and the second becomes
                // 0.02, giving 0, 0.02, 1, 0.07.
                pdfFunction.C1 = new double[] { 0f, 0.02f, 1, 0.07f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 605 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE606
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0, 0.04, 1, 0.12. The second and fourth entries rise
                // while the third stays at its maximum.
                pdfFunction.C1 = new double[] { 0f, 0.04f, 1, 0.12f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 606 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        /// <summary>
        /// Begins a new rise in values after PANTONE606, with its own independent C1 array.
        /// </summary>
        public static PDFPantoneColor PANTONE607
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0, 0, 0.18, 0.01, far below PANTONE606's third entry of
                // 1.
                pdfFunction.C1 = new double[] { 0f, 0f, 0.18f, 0.01f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 607 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE608
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0, 0, 0.32, 0.02.
                pdfFunction.C1 = new double[] { 0f, 0f, 0.32f, 0.02f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 608 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE609
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0, 0, 0.46, 0.04, doubling PANTONE608's fourth entry.
                pdfFunction.C1 = new double[] { 0f, 0f, 0.46f, 0.04f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 609 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE610
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0, 0, 0.58, 0.06.
                pdfFunction.C1 = new double[] { 0f, 0f, 0.58f, 0.06f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 610 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE611
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // The second entry becomes nonzero at 0.01, giving 0, 0.01, 0.92, 0.11 at full
                // tint.
                pdfFunction.C1 = new double[] { 0f, 0.01f, 0.92f, 0.11f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 611 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE612
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // The third entry returns to exactly 1.0; full tint gives 0, 0.02, 1, 0.2.
                pdfFunction.C1 = new double[] { 0f, 0.02f, 1, 0.2f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 612 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE613
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0, 0.04, 1, 0.3, closing this rising sequence before
                // PANTONE614 drops back.
                pdfFunction.C1 = new double[] { 0f, 0.04f, 1, 0.3f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 613 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        /// <summary>
        /// Starts another rising sequence that runs through PANTONE620.
        /// </summary>
        public static PDFPantoneColor PANTONE614
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0, 0, 0.2, 0.04.
                pdfFunction.C1 = new double[] { 0f, 0f, 0.2f, 0.04f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 614 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE615
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0, 0.01, 0.27, 0.06.
                pdfFunction.C1 = new double[] { 0f, 0.01f, 0.27f, 0.06f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 615 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE616
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0, 0.02, 0.35, 0.09.
                pdfFunction.C1 = new double[] { 0f, 0.02f, 0.35f, 0.09f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 616 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE617
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0, 0.02, 0.48, 0.17. The second entry holds at 0.02
                // while the third and fourth rise.
                pdfFunction.C1 = new double[] { 0f, 0.02f, 0.48f, 0.17f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 617 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE618
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0, 0.03, 0.87, 0.3.
                pdfFunction.C1 = new double[] { 0f, 0.03f, 0.87f, 0.3f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 618 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE619
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // The third entry reaches 1 again; full tint gives 0, 0.04, 1, 0.43.
                pdfFunction.C1 = new double[] { 0f, 0.04f, 1, 0.43f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 619 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        /// <summary>
        /// Ends the sequence that began at PANTONE614, with the highest fourth entry in it.
        /// </summary>
        public static PDFPantoneColor PANTONE620
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0, 0.05, 1, 0.53.
                pdfFunction.C1 = new double[] { 0f, 0.05f, 1, 0.53f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 620 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        /// <summary>
        /// The first entry becomes nonzero again from here on, while the second stays 0 through
        /// PANTONE640.
        /// </summary>
        public static PDFPantoneColor PANTONE621
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0.13, 0, 0.1, 0.02.
                pdfFunction.C1 = new double[] { 0.13f, 0, 0.1f, 0.02f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 621 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE622
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0.24, 0, 0.19, 0.04.
                pdfFunction.C1 = new double[] { 0.24f, 0, 0.19f, 0.04f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 622 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE623
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0.32, 0, 0.24, 0.1.
                pdfFunction.C1 = new double[] { 0.32f, 0, 0.24f, 0.1f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 623 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE624
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0.44, 0, 0.35, 0.2.
                pdfFunction.C1 = new double[] { 0.44f, 0, 0.35f, 0.2f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 624 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE625
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0.56, 0, 0.44, 0.33.
                pdfFunction.C1 = new double[] { 0.56f, 0, 0.44f, 0.33f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 625 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE626
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0.76, 0, 0.64, 0.62, with the fourth entry jumping by
                // 0.29 from PANTONE625.
                pdfFunction.C1 = new double[] { 0.76f, 0, 0.64f, 0.62f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 626 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE627
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0.9, 0, 0.75, 0.83, the largest first, third and fourth
                // entries in the run from PANTONE621.
                pdfFunction.C1 = new double[] { 0.9f, 0, 0.75f, 0.83f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 627 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE628
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // The first entry drops back to 0.19 and the fourth is exactly 0.0, giving 0.19,
                // 0, 0.06, 0.
                pdfFunction.C1 = new double[] { 0.19f, 0, 0.06f, 0f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 628 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE629
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0.34, 0, 0.09, 0.
                pdfFunction.C1 = new double[] { 0.34f, 0, 0.09f, 0f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 629 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE630
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0.47, 0, 0.11, 0.
                pdfFunction.C1 = new double[] { 0.47f, 0, 0.11f, 0f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 630 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE631
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // The fourth entry becomes nonzero again here: 0.67, 0, 0.12, 0.02.
                pdfFunction.C1 = new double[] { 0.67f, 0, 0.12f, 0.02f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 631 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE632
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0.92, 0, 0.15, 0.05.
                pdfFunction.C1 = new double[] { 0.92f, 0, 0.15f, 0.05f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 632 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE633
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // The leading int literal 1 converts to exactly 1.0; full tint gives 1, 0, 0.1,
                // 0.25.
                pdfFunction.C1 = new double[] { 1, 0, 0.1f, 0.25f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 633 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE634
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 1, 0, 0.09, 0.4. The first entry stays at its maximum
                // while the fourth grows.
                pdfFunction.C1 = new double[] { 1, 0, 0.09f, 0.4f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 634 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE635
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // The first entry drops back to 0.32 and the fourth to 0, giving 0.32, 0, 0.08, 0.
                pdfFunction.C1 = new double[] { 0.32f, 0, 0.08f, 0f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 635 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE636
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0.45, 0, 0.09, 0.
                pdfFunction.C1 = new double[] { 0.45f, 0, 0.09f, 0f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 636 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE637
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0.55, 0, 0.09, 0, repeating PANTONE636's third entry.
                pdfFunction.C1 = new double[] { 0.55f, 0, 0.09f, 0f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 637 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE638
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0.83, 0, 0.1, 0.
                pdfFunction.C1 = new double[] { 0.83f, 0, 0.1f, 0f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 638 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE639
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 1, 0, 0.05, 0.05, with equal third and fourth entries.
                pdfFunction.C1 = new double[] { 1, 0, 0.05f, 0.05f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 639 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE640
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // The third entry is 0f, exactly 0.0, so full tint gives 1, 0, 0, 0.22.
                pdfFunction.C1 = new double[] { 1, 0, 0f, 0.22f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 640 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE641
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // The second entry becomes nonzero while the third stays 0, giving 1, 0.04, 0,
                // 0.3. This zero-third pattern holds through PANTONE647.
                pdfFunction.C1 = new double[] { 1, 0.04f, 0, 0.3f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 641 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE642
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0.16, 0.04, 0, 0.02.
                pdfFunction.C1 = new double[] { 0.16f, 0.04f, 0, 0.02f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 642 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE643
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0.25, 0.07, 0, 0.04.
                pdfFunction.C1 = new double[] { 0.25f, 0.07f, 0, 0.04f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 643 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE644
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0.42, 0.15, 0, 0.06.
                pdfFunction.C1 = new double[] { 0.42f, 0.15f, 0, 0.06f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 644 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE645
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0.55, 0.24, 0, 0.09.
                pdfFunction.C1 = new double[] { 0.55f, 0.24f, 0, 0.09f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 645 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        public static PDFPantoneColor PANTONE646
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 0.65, 0.3, 0, 0.11.
                pdfFunction.C1 = new double[] { 0.65f, 0.3f, 0, 0.11f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 646 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }

        /// <summary>
        /// The last property in this run; like the others, it returns a newly built color on each
        /// read.
        /// </summary>
        public static PDFPantoneColor PANTONE647
        {
            get
            {
                PDFExponentialFunction pdfFunction = new PDFExponentialFunction(true);
                // At full tint this gives 1, 0.56, 0, 0.23. The leading 1 is an int literal
                // converted to exactly 1.0.
                pdfFunction.C1 = new double[] { 1, 0.56f, 0, 0.23f };
                PDFSeparationColorSpace seperationColorSpace = new PDFSeparationColorSpace();
                seperationColorSpace.Colorant = "PANTONE 647 C";
                seperationColorSpace.TintTransform = pdfFunction;
                return new PDFPantoneColor(seperationColorSpace);
            }
        }
    }
}
