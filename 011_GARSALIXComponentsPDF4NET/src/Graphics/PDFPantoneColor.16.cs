/*
 * Supplies named spot colors as static properties of the partial PDFPantoneColor class. Each
 * getter builds a fresh PDFExponentialFunction whose C1 array holds four values. It places that
 * function as the tint transform of a new PDFSeparationColorSpace, together with a colorant name
 * that repeats the property's number followed by " C", and passes the space to the PDFPantoneColor
 * constructor. No state is shared or cached, so the properties can be read in any order and every
 * read returns new objects.
 */
#region

using GARSALIX.Components.PDF4NET.Graphics.Shading;
using GARSALIX.Components.PDF4NET.Graphics.Text;
using GARSALIX.Components.PDF4NET.PDFFile;
using GARSALIX.Components.PDF4NET.PDFFunctions;

#endregion

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents Pantone color space
    /// </summary>
    public partial class PDFPantoneColor : PDFSeparationColor
    {
        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE7517
        {
            // Builds a new color on every read. Nothing is cached, so two reads of this property
            // compared by reference are two different objects, each with its own C1 array.
            get
            {
                // In a PDF exponential function C1 is the output at input 1.0, so at full tint
                // this function yields exactly these four values. The f-suffixed float literals
                // are widened to double, so 0.6f is stored as about 0.6000000238 rather than
                // exactly 0.6.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.0f, 0.6f, 1.0f, 0.44f } };
                // The object initializer sets Colorant and TintTransform before the
                // PDFPantoneColor constructor runs, so the constructor receives a fully filled
                // separation space. The colorant string must stay in step with the property number
                // when entries are added or copied.
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 7517 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE7518
        {
            // Same construction as PANTONE7517; only the C1 values and the colorant name differ.
            get
            {
                // Here the fourth entry, 0.60, is the largest, just above the third at 0.55.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.0f, 0.4f, 0.55f, 0.60f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 7518 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE7519
        {
            // A fresh function, space and color are created per call, as in every getter in this
            // part of the class.
            get
            {
                // The first entry is 0.5, while the earlier getters in this file start at 0.0.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.5f, 0.6f, 1.0f, 0.48f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 7519 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE7520
        {
            get
            {
                // Only the middle two entries, 0.16 and 0.19, are nonzero, so at full tint the
                // first and fourth outputs are 0.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.0f, 0.16f, 0.19f, 0.0f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 7520 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE7521
        {
            get
            {
                // The second entry, 0.25, exceeds the third, 0.2, which reverses the order seen in
                // 7517 through 7520.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.0f, 0.25f, 0.2f, 0.1f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 7521 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE7522
        {
            get
            {
                // At tint 1.0 the outputs are 0.0, 0.4, 0.3 and 0.16, in array order.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.0f, 0.4f, 0.3f, 0.16f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 7522 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE7523
        {
            get
            {
                // Differs from 7522 only in the last two entries: 0.35 instead of 0.3, and 0.2
                // instead of 0.16.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.0f, 0.4f, 0.35f, 0.2f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 7523 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE7524
        {
            get
            {
                // Every value here lies between 0.0 and 0.6, so no output reaches 1.0 at full
                // tint.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.0f, 0.55f, 0.6f, 0.27f } };
                // The initializer is spread over several lines but assigns the same two members,
                // in the same order, as the one-line getters.
                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = ("PANTONE 7524 C"),
                    TintTransform = tintTransform
                });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE7525
        {
            get
            {
                // Four entries as in every getter; the first stays 0.0 and the rest are 0.45, 0.5
                // and 0.3.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.0f, 0.45f, 0.5f, 0.3f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 7525 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE7526
        {
            get
            {
                // The third entry reaches 1.0, the highest value an entry takes in this file.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.0f, 0.65f, 1.0f, 0.35f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 7526 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE7527
        {
            get
            {
                // All four entries are at most 0.07 and add up to 0.15, among the smallest sets in
                // this file.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.0f, 0.02f, 0.06f, 0.07f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 7527 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE7528
        {
            get
            {
                // The third and fourth entries are equal at 0.1.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.0f, 0.03f, 0.1f, 0.1f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 7528 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE7529
        {
            get
            {
                // Entries rise steadily from 0.0 to 0.17, with each one larger than the one before
                // it.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.0f, 0.04f, 0.12f, 0.17f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 7529 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE7530
        {
            get
            {
                // The fourth entry, 0.32, is four times the second, 0.08.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.0f, 0.08f, 0.21f, 0.32f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 7530 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE7531
        {
            get
            {
                // Written as 0.10f, which is the same float value as 0.1f; the trailing zero has
                // no effect.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.0f, 0.10f, 0.27f, 0.5f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 7531 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE7532
        {
            get
            {
                // Again the entries rise from first to last: 0.0, 0.17, 0.5, 0.65.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.0f, 0.17f, 0.5f, 0.65f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 7532 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE7533
        {
            get
            {
                // The third and fourth entries are both 0.85.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.0f, 0.22f, 0.85f, 0.85f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 7533 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE7534
        {
            get
            {
                // Values are close to those of 7528; only the third entry differs, 0.08 against
                // 0.1.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.0f, 0.02f, 0.08f, 0.1f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 7534 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE7535
        {
            get
            {
                // At full tint the outputs are 0.0, 0.03, 0.15 and 0.2.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.0f, 0.03f, 0.15f, 0.2f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 7535 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE7536
        {
            get
            {
                // Entries again rise in order, up to 0.32 in the fourth position.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.0f, 0.04f, 0.22f, 0.32f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 7536 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE7537
        {
            get
            {
                // From 7537 on, the second entry is 0.0 or close to it while the first takes small
                // nonzero values; here the first is 0.03.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.03f, 0.0f, 0.1f, 0.2f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 7537 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE7538
        {
            get
            {
                // The first entry rises to 0.09 and the fourth to 0.3, with the second still 0.0.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.09f, 0.0f, 0.13f, 0.3f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 7538 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE7539
        {
            get
            {
                // The fourth entry, 0.36, is the only one above 0.1.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.02f, 0.0f, 0.09f, 0.36f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 7539 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE7540
        {
            get
            {
                // Only the fourth entry is nonzero, so at full tint the outputs are 0, 0, 0 and
                // 0.72.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.0f, 0.0f, 0.0f, 0.72f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 7540 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE7541
        {
            get
            {
                // Both nonzero entries are small, 0.02 and 0.05, so full-tint outputs stay near
                // zero.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.02f, 0.0f, 0.0f, 0.05f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 7541 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE7542
        {
            get
            {
                // The first and fourth entries, 0.1 and 0.16, carry most of the value; the third
                // adds 0.03.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.1f, 0.0f, 0.03f, 0.16f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 7542 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE7543
        {
            get
            {
                // Second and third entries are both 0.0, leaving 0.07 and 0.3.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.07f, 0.0f, 0.0f, 0.3f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 7543 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE7544
        {
            get
            {
                // The second entry becomes nonzero again at 0.01, and the third drops to 0.0.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.1f, 0.01f, 0.0f, 0.4f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 7544 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE7545
        {
            get
            {
                // The fourth entry jumps to 0.63, and the first rises to 0.23.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.23f, 0.02f, 0.0f, 0.63f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 7545 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE7546
        {
            get
            {
                // Same pattern as 7545 with larger values: 0.33, 0.04, 0.0 and 0.72.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.33f, 0.04f, 0.0f, 0.72f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 7546 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE7547
        {
            get
            {
                // The fourth entry, 0.94, is the largest fourth entry in this file.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.35f, 0.04f, 0.0f, 0.94f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 7547 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE801
        {
            get
            {
                // Properties 801 through 814 all have 0.0 as the fourth entry. Here the first
                // entry, 0.9, dominates.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.9f, 0.05f, 0.05f, 0.0f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 801 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE802
        {
            get
            {
                // The first and third entries, 0.35 and 0.6, are nonzero.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.35f, 0.0f, 0.6f, 0.0f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 802 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE803
        {
            get
            {
                // Only the third entry is nonzero, so at full tint the outputs are 0, 0, 0.7 and
                // 0.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.0f, 0.0f, 0.7f, 0.0f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 803 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE804
        {
            get
            {
                // The nonzero entries are in the second and third positions, 0.2 and 0.35.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.0f, 0.2f, 0.35f, 0.0f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 804 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE805
        {
            get
            {
                // Mirrors 804 with the middle pair reversed in size: 0.4 and 0.25.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.0f, 0.4f, 0.25f, 0.0f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 805 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE806
        {
            get
            {
                // Only the second entry is nonzero, at 0.5.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.0f, 0.5f, 0.0f, 0.0f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 806 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE807
        {
            get
            {
                // The second entry, 0.75, is five times the first, 0.15.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.15f, 0.75f, 0.0f, 0.0f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 807 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE808
        {
            get
            {
                // The first entry is 0.8 and the third is 0.4, exactly half of it.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.8f, 0.0f, 0.4f, 0.0f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 808 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE809
        {
            get
            {
                // The third entry is 1.0, so that output is at its upper end at full tint.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.1f, 0.0f, 1.0f, 0.0f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 809 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE810
        {
            get
            {
                // Only the middle pair is nonzero: 0.1 and 0.35.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.0f, 0.1f, 0.35f, 0.0f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 810 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE811
        {
            get
            {
                // The second and third entries are equal at 0.25.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.0f, 0.25f, 0.25f, 0.0f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 811 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE812
        {
            get
            {
                // The second entry, 0.5, is more than three times the third, 0.15.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.0f, 0.5f, 0.15f, 0.0f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 812 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE813
        {
            get
            {
                // Like 806 but with the second entry at 0.7 instead of 0.5.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.0f, 0.7f, 0.0f, 0.0f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 813 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE814
        {
            get
            {
                // The first two entries, 0.55 and 0.6, are nonzero and the last two are 0.0.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.55f, 0.6f, 0.0f, 0.0f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 814 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE871
        {
            get
            {
                // Properties 871 through 876 each have 0.6 or more in the third position; here
                // every entry is nonzero.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.2f, 0.25f, 0.6f, 0.25f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 871 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE872
        {
            get
            {
                // Compared with 871, the second and third entries rise while the fourth drops to
                // 0.15.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.2f, 0.3f, 0.7f, 0.15f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 872 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE873
        {
            get
            {
                // The first two entries are equal at 0.3.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.3f, 0.3f, 0.6f, 0.1f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 873 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE874
        {
            get
            {
                // The first entry is 0.0, unlike 871 to 873.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.0f, 0.2f, 0.5f, 0.3f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 874 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE875
        {
            get
            {
                // The fourth entry returns to 0.0, and the third is 0.7.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.3f, 0.4f, 0.7f, 0.0f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 875 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE876
        {
            get
            {
                // The third entry, 0.85, is the largest in the 871 to 877 range.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.3f, 0.5f, 0.85f, 0.0f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 876 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE877
        {
            get
            {
                // Only the fourth entry is nonzero, at 0.4, the same shape as 7540 with a smaller
                // value.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.0f, 0.0f, 0.0f, 0.4f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 877 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE8003
        {
            get
            {
                // All four entries are nonzero and lie between 0.2 and 0.4.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.3f, 0.25f, 0.4f, 0.2f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 8003 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE8021
        {
            get
            {
                // The first entry is 0.0 and the others rise from 0.2 to 0.3 before falling to
                // 0.25.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.0f, 0.2f, 0.3f, 0.25f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 8021 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE8062
        {
            get
            {
                // The second entry, 0.35, is the largest of the four.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.05f, 0.35f, 0.15f, 0.25f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 8062 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE8100
        {
            get
            {
                // Every entry lies between 0.05 and 0.2.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.1f, 0.15f, 0.05f, 0.2f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 8100 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE8201
        {
            get
            {
                // The first and fourth entries are both 0.25, with the middle two at 0.0.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.25f, 0.0f, 0.0f, 0.25f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 8201 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE8281
        {
            get
            {
                // The second entry is 0.0, and the first entry, 0.35, is the largest.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.35f, 0.0f, 0.2f, 0.25f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 8281 C"), TintTransform = tintTransform });
            }
        }

        ///<summary>
        ///</summary>
        public static PDFPantoneColor PANTONE8321
        {
            get
            {
                // Same shape as 8281, with the first and third values changed to 0.2 and 0.3.
                var tintTransform = new PDFExponentialFunction(true) { C1 = new double[] { 0.2f, 0.0f, 0.3f, 0.25f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace { Colorant = ("PANTONE 8321 C"), TintTransform = tintTransform });
            }
        }
    }
}
