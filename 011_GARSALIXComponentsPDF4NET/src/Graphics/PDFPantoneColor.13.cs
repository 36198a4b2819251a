/*
 * Supplies a fixed run of ready-made spot colors as static properties, each returning a
 * PDFPantoneColor built on a PDF Separation color space. Every getter takes the same three steps:
 * it creates a PDFExponentialFunction, assigns it a four-entry array of values between 0 and 1,
 * and passes that function as the tint transform, with a colorant name, to a new
 * PDFSeparationColorSpace that the PDFPantoneColor constructor receives. No property reads a field
 * or shares objects with another, so there is no required call order and no state to reset. All
 * other behavior comes from PDFSeparationColor.
 */
using GARSALIX.Components.PDF4NET.PDFFunctions;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// PDFPantoneColor
    /// </summary>
    public class PDFPantoneColor :
        PDFSeparationColor
    {      

        /// <summary>
        /// PANTONE672 color.
        /// </summary>
        public static PDFPantoneColor PANTONE672
        {
            // There is no backing field, so each access runs these statements again. Two reads of
            // PANTONE672 return two distinct PDFPantoneColor objects, and they compare unequal by
            // reference unless the base class overrides equality.
            get
            {
                // Every getter in this file passes the same true flag here. Its meaning is defined
                // in PDFExponentialFunction, and changing it for one property would make that
                // color the only one built differently.
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                // The array is a new literal on every read. Whatever a caller does with an earlier
                // result, the next read of PANTONE672 starts again from these four values.
                pdfExponentialFunction.C1 = new double[]{0.03,0.34,0,0};
                // The object initializer runs after PDFSeparationColorSpace's parameterless
                // constructor. Colorant and TintTransform are therefore both assigned before the
                // PDFPantoneColor constructor ever sees the color space.
                return new PDFPantoneColor(new PDFSeparationColorSpace(){Colorant= "PANTONE 372",TintTransform=pdfExponentialFunction});
            }
        }

        /// <summary>
        /// PANTONE673 color.
        /// </summary>
        public static PDFPantoneColor PANTONE673
        {
            // Like every property here, this one is static and reads no instance or static state,
            // so it needs no prior setup and can be read in any order relative to the others.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                // Under the PDF Separation rules, a tint transform must return as many values as
                // the alternate space has components. Every array in this file has exactly four
                // entries, so a different count here would make this color the only one that
                // breaks that pattern.
                pdfExponentialFunction.C1 = new double[] { 0.06, 0.49, 0, 0 };
                // In the PDF Separation model, the colorant name is what a consuming application
                // matches against its available inks. The tint transform only supplies an
                // approximation when that ink is missing. Both are set in one expression, so the
                // color space is never passed on half-built.
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 373", TintTransform = pdfExponentialFunction });
            }
        }

        /// <summary>
        /// PANTONE674 color.
        /// </summary>
        public static PDFPantoneColor PANTONE674
        {
            // PANTONE674 follows the same build sequence and does not depend on PANTONE672 or
            // PANTONE673 having been read first.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                // Across PANTONE672 to PANTONE674 the second entry rises (0.34, 0.49, 0.67) while
                // the others stay at zero. These are fixed literals, not computed from each other,
                // so every entry must be edited by hand.
                pdfExponentialFunction.C1 = new double[] { 0.09, 0.67, 0, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 374", TintTransform = pdfExponentialFunction });
            }
        }

        /// <summary>
        /// PANTONE675 color.
        /// </summary>
        public static PDFPantoneColor PANTONE675
        {
            // Each property builds its own PDFExponentialFunction rather than sharing one. No two
            // colors returned from this file hold the same function object.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                // Entries may reach exactly 1, as the second one does here. Every value in this
                // file stays within 0 to 1, the component range PDF uses for device color spaces.
                pdfExponentialFunction.C1 = new double[] { 0.17, 1, 0, 0.03 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 375", TintTransform = pdfExponentialFunction });
            }
        }

		/// <summary>
        /// PANTONE676 color.
        /// </summary>
        public static PDFPantoneColor PANTONE676
        {
            // One read of PANTONE676 creates four objects: the function, its array, the color
            // space and the color. Code that reads it inside a loop pays that cost on every pass,
            // so holding the result in a local avoids the repeated allocation.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                // Some arrays carry a nonzero fourth entry, 0.22 in this case. Zero slots are
                // still written out, so every array keeps exactly four positions and the order of
                // the entries never shifts.
                pdfExponentialFunction.C1 = new double[] { 0.06, 1, 0, 0.22 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 376", TintTransform = pdfExponentialFunction });
            }
        }


		/// <summary>
        /// PANTONE677 color.
        /// </summary>
        public static PDFPantoneColor PANTONE677
        {
            // PANTONE677 repeats the shared pattern. Only the array values and the colorant string
            // distinguish one property from another.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0.02, 0.13, 0, 0 };
                // The colorant string is passed through as data. Nothing in this class parses or
                // checks it, so any character change would reach the color space exactly as typed.
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 377", TintTransform = pdfExponentialFunction });
            }
        }	

        /// <summary>
        /// PANTONE678 color.
        /// </summary>
        public static PDFPantoneColor PANTONE678
        {
            // Reading PANTONE678 neither changes nor depends on any earlier read of another
            // property.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                // All four values here are at most 0.21, smaller than those of the neighbouring
                // properties. This is literal data, so the lighter mix comes only from these
                // numbers.
                pdfExponentialFunction.C1 = new double[] { 0.03, 0.21, 0, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 378", TintTransform = pdfExponentialFunction });
            }
        }

		/// <summary>
        /// PANTONE679 color.
        /// </summary>
        public static PDFPantoneColor PANTONE679
        {
            // The getter has no parameters and no branches. Its result is the same for every
            // caller, apart from object identity.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                // A fresh array is allocated on each call, so the 0.05 and 0.27 here cannot be
                // altered by code holding an earlier PANTONE679 result before the next read.
                pdfExponentialFunction.C1 = new double[] { 0.05, 0.27, 0, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 379", TintTransform = pdfExponentialFunction });
            }
        }

		/// <summary>
        /// PANTONE680 color.
        /// </summary>
        public static PDFPantoneColor PANTONE680
        {
            // Static and stateless like the rest, so PANTONE680 can be read first, last or
            // repeatedly with identical content.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                // This array mixes a nonzero second entry with a small fourth entry of 0.02. All
                // four positions are still supplied explicitly.
                pdfExponentialFunction.C1 = new double[] { 0.1, 0.43, 0, 0.02 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 380", TintTransform = pdfExponentialFunction });
            }
        }


		/// <summary>
        /// PANTONE681 color.
        /// </summary>
        public static PDFPantoneColor PANTONE681
        {
            // PANTONE681 uses the same three-step construction; the only differences are its data.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0.21, 0.61, 0, 0.04 };
                // Since the color space is created inside the argument list, the returned color is
                // the only reference to it. Callers reach it only through what PDFSeparationColor
                // exposes.
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 381", TintTransform = pdfExponentialFunction });
            }
        }	

        /// <summary>
        /// PANTONE682 color.
        /// </summary>
        public static PDFPantoneColor PANTONE682
        {
            // Every read builds a new graph of objects, so storing PANTONE682 in a field captures
            // one specific instance rather than a shared singleton.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                // The fourth entry rises to 0.12 here. The values stay within 0 to 1, as
                // everywhere in this file.
                pdfExponentialFunction.C1 = new double[] { 0.25, 0.79, 0, 0.12 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 382", TintTransform = pdfExponentialFunction });
            }
        }

		/// <summary>
        /// PANTONE683 color.
        /// </summary>
        public static PDFPantoneColor PANTONE683
        {
            // Another independent getter: it does not reference PANTONE682 or any other property.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                // The second entry is exactly 1 and the fourth is 0.43, one of the larger fourth
                // values in this file. Both are literals chosen per color, not derived.
                pdfExponentialFunction.C1 = new double[] { 0.11, 1, 0, 0.43 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 383", TintTransform = pdfExponentialFunction });
            }
        }

		/// <summary>
        /// PANTONE684 color.
        /// </summary>
        public static PDFPantoneColor PANTONE684
        {
            // PANTONE684 keeps the same flag, array length and construction order as every other
            // property.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                // The first entry is 0 here, and it stays 0 in every later array in this file. The
                // leading zero is still written so the positions line up.
                pdfExponentialFunction.C1 = new double[] { 0, 0.17, 0, 0.02 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 384", TintTransform = pdfExponentialFunction });
            }
        }	

        /// <summary>
        /// PANTONE685 color.
        /// </summary>
        public static PDFPantoneColor PANTONE685
        {
            // Repeated reads of PANTONE685 allocate new objects each time, so reference
            // comparisons between reads do not match.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0, 0.25, 0, 0.03 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 385", TintTransform = pdfExponentialFunction });
            }
        }

		/// <summary>
        /// PANTONE686 color.
        /// </summary>
        public static PDFPantoneColor PANTONE686
        {
            // Same pattern. Only the numbers in the array and the colorant text set this property
            // apart.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                // Values 0, 0.3, 0, 0.05; each slot keeps its position, so swapping two entries
                // would produce a different color rather than an error.
                pdfExponentialFunction.C1 = new double[] { 0, 0.3, 0, 0.05 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 386", TintTransform = pdfExponentialFunction });
            }
        }

		/// <summary>
        /// PANTONE687 color.
        /// </summary>
        public static PDFPantoneColor PANTONE687
        {
            // No validation runs here. The getter cannot fail on its own data and throws only if
            // one of the constructors it calls throws.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                // The array literal is written without spaces, unlike its neighbours. Whitespace
                // has no effect on the values, which are 0.02, 0.44, 0, 0.12.
                pdfExponentialFunction.C1 = new double[] { 0.02,0.44,0,0.12 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 387", TintTransform = pdfExponentialFunction });
            }
        }	

        /// <summary>
        /// PANTONE688 color.
        /// </summary>
        public static PDFPantoneColor PANTONE688
        {
            // Reading PANTONE688 is independent of the order in which the other properties are
            // read.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0.05,0.57,0,0.19 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 388", TintTransform = pdfExponentialFunction });
            }
        }

		/// <summary>
        /// PANTONE689 color.
        /// </summary>
        public static PDFPantoneColor PANTONE689
        {
            // PANTONE689 builds a new function, array, color space and color per access, like the
            // rest.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                // The fourth entry reaches 0.34 while the second is 0.77; each is an independent
                // literal within 0 to 1.
                pdfExponentialFunction.C1 = new double[] { 0.07,0.77,0,0.34 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 389", TintTransform = pdfExponentialFunction });
            }
        }

		/// <summary>
        /// PANTONE690 color.
        /// </summary>
        public static PDFPantoneColor PANTONE690
        {
            // Same three-step construction. No field is touched, so nothing carries over between
            // calls.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                // The fourth entry of 0.59 is the largest in this file.
                pdfExponentialFunction.C1 = new double[] { 0, 0.97,0,0.59 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 390", TintTransform = pdfExponentialFunction });
            }
        }	

        /// <summary>
        /// PANTONE691 color.
        /// </summary>
        public static PDFPantoneColor PANTONE691
        {
            // From this property onward the third entry is nonzero in most arrays. The getter code
            // itself is unchanged, so only the data differs.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                // Four entries, 0, 0.15, 0.08, 0.01. Even a value as small as 0.01 is kept as
                // given, with no rounding in this code.
                pdfExponentialFunction.C1 = new double[] { 0,0.15,0.08,0.01 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 391", TintTransform = pdfExponentialFunction });
            }
        }

		/// <summary>
        /// PANTONE692 color.
        /// </summary>
        public static PDFPantoneColor PANTONE692
        {
            // Independent getter; PANTONE692 does not use PANTONE691's result.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,0.23,0.1,0.02 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 392", TintTransform = pdfExponentialFunction });
            }
        }


		/// <summary>
        /// PANTONE693 color.
        /// </summary>
        public static PDFPantoneColor PANTONE693
        {
            // Each read returns a new PDFPantoneColor, so callers that need one shared instance
            // must keep their own reference.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,0.3,0.12,0.06 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 393", TintTransform = pdfExponentialFunction });
            }
        }	

        /// <summary>
        /// PANTONE694 color.
        /// </summary>
        public static PDFPantoneColor PANTONE694
        {
            // Static property with no inputs, so every read yields equal content and a distinct
            // object.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,0.36,0.21,0.1 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 394", TintTransform = pdfExponentialFunction });
            }
        }

		/// <summary>
        /// PANTONE695 color.
        /// </summary>
        public static PDFPantoneColor PANTONE695
        {
            // The construction order is the same here: function first, then its array, then the
            // color space wrapping it, then the color.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                // The second, third and fourth entries are all nonzero, at 0.5, 0.28 and 0.2.
                pdfExponentialFunction.C1 = new double[] { 0,0.5,0.28,0.2 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 395", TintTransform = pdfExponentialFunction });
            }
        }

		/// <summary>
        /// PANTONE696 color.
        /// </summary>
        public static PDFPantoneColor PANTONE696
        {
            // PANTONE696 repeats the pattern with its own literals.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                // The literal has extra spacing inside the braces; the array still holds exactly
                // four values.
                pdfExponentialFunction.C1 = new double[] {0,0.6,0.36,0.32  };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 396", TintTransform = pdfExponentialFunction });
            }
        }	

        /// <summary>
        /// PANTONE697 color.
        /// </summary>
        public static PDFPantoneColor PANTONE697
        {
            // Another stateless getter, readable in any order.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,0.68,0.47,0.42 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 397", TintTransform = pdfExponentialFunction });
            }
        }

		/// <summary>
        /// PANTONE698 color.
        /// </summary>
        public static PDFPantoneColor PANTONE698
        {
            // Same build steps; only the data is specific to PANTONE698.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                // The fourth entry returns to 0 after the darker run above, with the second and
                // third at 0.16 and 0.08.
                pdfExponentialFunction.C1 = new double[] { 0,0.16,0.08,0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 398", TintTransform = pdfExponentialFunction });
            }
        }

		/// <summary>
        /// PANTONE699 color.
        /// </summary>
        public static PDFPantoneColor PANTONE699
        {
            // Each access allocates anew, so PANTONE699 results from separate reads are separate
            // objects.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,0.24,0.1,0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 399", TintTransform = pdfExponentialFunction });
            }
        }	

        /// <summary>
        /// PANTONE700 color.
        /// </summary>
        public static PDFPantoneColor PANTONE700
        {
            // The structure is identical to the other getters; changing one getter does not affect
            // any other property.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,0.36, 0.14, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 400", TintTransform = pdfExponentialFunction });
            }
        }

		/// <summary>
        /// PANTONE701 color.
        /// </summary>
        public static PDFPantoneColor PANTONE701
        {
            // PANTONE701 is independent of every other property in this class.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                // 0.20 and 0.2 are the same double, so the trailing zero has no effect on the
                // value.
                pdfExponentialFunction.C1 = new double[] { 0,0.45,0.20, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 401", TintTransform = pdfExponentialFunction });
            }
        }	

        /// <summary>
        /// PANTONE702 color.
        /// </summary>
        public static PDFPantoneColor PANTONE702
        {
            // Same pattern: a new function, array, color space and color on each read.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,0.69,0.34,0.05 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 402", TintTransform = pdfExponentialFunction });
            }
        }

		/// <summary>
        /// PANTONE703 color.
        /// </summary>
        public static PDFPantoneColor PANTONE703
        {
            // No caching, so reading PANTONE703 repeatedly repeats the allocations.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,0.83, 0.54,0.16 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 403", TintTransform = pdfExponentialFunction });
            }
        }

		/// <summary>
        /// PANTONE704 color.
        /// </summary>
        public static PDFPantoneColor PANTONE704
        {
            // Stateless getter; the result does not depend on earlier reads.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,0.9,0.72,0.29 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 404", TintTransform = pdfExponentialFunction });
            }
        }	

        /// <summary>
        /// PANTONE705 color.
        /// </summary>
        public static PDFPantoneColor PANTONE705
        {
            // PANTONE705 uses the same flag and the same four-entry layout.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,0.09,0.06,0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 405", TintTransform = pdfExponentialFunction });
            }
        }

		/// <summary>
        /// PANTONE706 color.
        /// </summary>
        public static PDFPantoneColor PANTONE706
        {
            // Another independent static getter with literal data only.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,0.17,0.10,0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 406", TintTransform = pdfExponentialFunction });
            }
        }


		/// <summary>
        /// PANTONE707 color.
        /// </summary>
        public static PDFPantoneColor PANTONE707
        {
            // Each call creates its own function instance, so the returned colors never share a
            // tint transform object.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,0.3,0.14,0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 407", TintTransform = pdfExponentialFunction });
            }
        }	

        /// <summary>
        /// PANTONE708 color.
        /// </summary>
        public static PDFPantoneColor PANTONE708
        {
            // Reading this property has no side effects on the class.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,0.46,0.22,0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 408", TintTransform = pdfExponentialFunction });
            }
        }

		/// <summary>
        /// PANTONE709 color.
        /// </summary>
        public static PDFPantoneColor PANTONE709
        {
            // The same three-step build, with PANTONE709's own values.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,0.66,0.38,0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 409", TintTransform = pdfExponentialFunction });
            }
        }

		/// <summary>
        /// PANTONE710 color.
        /// </summary>
        public static PDFPantoneColor PANTONE710
        {
            // Independent of call order, like every property in this file.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,0.79,0.58,0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 410", TintTransform = pdfExponentialFunction });
            }
        }	

        /// <summary>
        /// PANTONE711 color.
        /// </summary>
        public static PDFPantoneColor PANTONE711
        {
            // The second entry is exactly 1 here; values at the top of the 0 to 1 range are used
            // directly, without clamping in this code.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,1,0.8,0.02 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 411", TintTransform = pdfExponentialFunction });
            }
        }

		/// <summary>
        /// PANTONE712 color.
        /// </summary>
        public static PDFPantoneColor PANTONE712
        {
            // A new object graph is built on every read of PANTONE712.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                // From here the third entry exceeds the second in several arrays (0.31 against
                // 0.14). Again, these are plain literals.
                pdfExponentialFunction.C1 = new double[] { 0,0.14,0.31, 0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 412", TintTransform = pdfExponentialFunction });
            }
        }


		/// <summary>
        /// PANTONE713 color.
        /// </summary>
        public static PDFPantoneColor PANTONE713
        {
            // Same pattern; nothing is shared with PANTONE712.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,0.19,0.41,0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 413", TintTransform = pdfExponentialFunction });
            }
        }	

        /// <summary>
        /// PANTONE714 color.
        /// </summary>
        public static PDFPantoneColor PANTONE714
        {
            // Stateless static getter.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,0.27,0.55,0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 414", TintTransform = pdfExponentialFunction });
            }
        }

		/// <summary>
        /// PANTONE715 color.
        /// </summary>
        public static PDFPantoneColor PANTONE715
        {
            // Reads of PANTONE715 never return a previously built instance.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,0.36,0.71,0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 415", TintTransform = pdfExponentialFunction });
            }
        }

		/// <summary>
        /// PANTONE716 color.
        /// </summary>
        public static PDFPantoneColor PANTONE716
        {
            // Same construction; only the array and the colorant string are specific to this
            // property.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,0.45,0.91,0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 416", TintTransform = pdfExponentialFunction });
            }
        }	

        /// <summary>
        /// PANTONE717 color.
        /// </summary>
        public static PDFPantoneColor PANTONE717
        {
            // Independent getter with its own literal data.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                // The third entry reaches exactly 1, with 0.02 in the fourth slot.
                pdfExponentialFunction.C1 = new double[] { 0,0.53,1,0.02 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 417", TintTransform = pdfExponentialFunction });
            }
        }

		/// <summary>
        /// PANTONE718 color.
        /// </summary>
        public static PDFPantoneColor PANTONE718
        {
            // No state is kept between reads of PANTONE718.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,0.56,1,0.08 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 418", TintTransform = pdfExponentialFunction });
            }
        }

		/// <summary>
        /// PANTONE719 color.
        /// </summary>
        public static PDFPantoneColor PANTONE719
        {
            // Same three steps, in the same order as everywhere else.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,0.10,0.25,0 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 419", TintTransform = pdfExponentialFunction });
            }
        }	

        /// <summary>
        /// PANTONE720 color.
        /// </summary>
        public static PDFPantoneColor PANTONE720
        {
            // Each access constructs new objects; callers should keep the result if they need a
            // stable identity.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,0.15,0.36,0.01 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 420", TintTransform = pdfExponentialFunction });
            }
        }

		/// <summary>
        /// PANTONE721 color.
        /// </summary>
        public static PDFPantoneColor PANTONE721
        {
            // Independent of all other properties.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,0.24,0.52,0.03 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 421", TintTransform = pdfExponentialFunction });
            }
        }


		/// <summary>
        /// PANTONE722 color.
        /// </summary>
        public static PDFPantoneColor PANTONE722
        {
            // Same pattern with PANTONE722's literals.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,0.36,0.76,0.09 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 422", TintTransform = pdfExponentialFunction });
            }
        }	

        /// <summary>
        /// PANTONE723 color.
        /// </summary>
        public static PDFPantoneColor PANTONE723
        {
            // A stateless read; nothing here can be affected by other properties.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,0.43,0.97,0.17 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 423", TintTransform = pdfExponentialFunction });
            }
        }

		/// <summary>
        /// PANTONE724 color.
        /// </summary>
        public static PDFPantoneColor PANTONE724
        {
            // A new instance is returned on every access.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,0.51,1,0.36 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 424", TintTransform = pdfExponentialFunction });
            }
        }

		/// <summary>
        /// PANTONE725 color.
        /// </summary>
        public static PDFPantoneColor PANTONE725
        {
            // Same construction sequence as the other getters.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,0.53,1,0.48 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 425", TintTransform = pdfExponentialFunction });
            }
        }	

        /// <summary>
        /// PANTONE726 color.
        /// </summary>
        public static PDFPantoneColor PANTONE726
        {
            // Independent static getter with literal values.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,0.08,0.23,0.02 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 426", TintTransform = pdfExponentialFunction });
            }
        }

		/// <summary>
        /// PANTONE727 color.
        /// </summary>
        public static PDFPantoneColor PANTONE727
        {
            // Each call allocates its own function and array.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,0.15,0.34,0.05 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 427", TintTransform = pdfExponentialFunction });
            }
        }

		/// <summary>
        /// PANTONE728 color.
        /// </summary>
        public static PDFPantoneColor PANTONE728
        {
            // No shared state; PANTONE728 can be read at any point.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,0.21,0.48,0.1 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 428", TintTransform = pdfExponentialFunction });
            }
        }	

        /// <summary>
        /// PANTONE729 color.
        /// </summary>
        public static PDFPantoneColor PANTONE729
        {
            // Same three-step build with this property's data.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,0.31,0.62,0.18 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 429", TintTransform = pdfExponentialFunction });
            }
        }

		/// <summary>
        /// PANTONE730 color.
        /// </summary>
        public static PDFPantoneColor PANTONE730
        {
            // The last getter follows the same layout. A property added after it would need the
            // same function flag, a four-entry array and a colorant string to match its
            // neighbours.
            get
            {
                PDFExponentialFunction pdfExponentialFunction = new PDFExponentialFunction(true);
                pdfExponentialFunction.C1 = new double[] { 0,0.38,0.78,0.29 };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 430", TintTransform = pdfExponentialFunction });
            }
        }								              
    }
}
