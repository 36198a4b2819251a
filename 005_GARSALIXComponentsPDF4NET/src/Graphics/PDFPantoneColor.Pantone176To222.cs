/*
 * Supplies named spot colours as static read-only properties of the partial PDFPantoneColor class:
 * the names from 176 to 222, plus the four-digit 1765–1817 and 1895–1955 series. Every getter
 * builds a fresh chain on each read. First it creates a PDFExponentialFunction whose four-element
 * C1 array holds the values for full tint. Next it creates a PDFSeparationColorSpace that names
 * the ink and takes that function as its tint transform. Finally it wraps that space in a new
 * PDFPantoneColor. Nothing is cached or shared between getters or between reads, so two reads of
 * one property return two separate objects.
 */
namespace GARSALIX.Components.PDF4NET.Graphics
{
    using GARSALIX.Components.PDF4NET.PDFFunctions;

    public partial class PDFPantoneColor : PDFSeparationColor
    {
        #region Pantone colors

        /// <summary>
        /// PANTONE 176 C. Every read runs the whole getter again, so two reads yield colour objects
        /// that are not reference-equal even though they are built from the same values.
        /// </summary>
        public static PDFPantoneColor PANTONE176
        {
            get
            {
                // PDFExponentialFunction follows the PDF Type 2 function, in which C1 is the
                // output at input 1.0, so the four values below are what a full-strength tint of
                // this ink maps to.
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Mixed literals: 0.25 is a double and is exact, while 0.18f is a float widened to
                // double, so about 0.18000000715 is stored rather than 0.18. The 0 entries convert
                // exactly.
                function.C1 = new double[] { 0, 0.25, 0.18f, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                // A Separation colour space identifies its ink by this name. A renderer that has a
                // matching colorant uses it directly; otherwise it converts through the tint
                // transform. The text must therefore match the ink name exactly, including the
                // trailing " C".
                colorSpace.Colorant = "PANTONE 176 C";
                // The function is fully filled in before it is attached, so the space never holds
                // a tint transform whose C1 is unset.
                colorSpace.TintTransform = function;

                // The space is complete before the constructor runs, so the new colour sees both
                // the colorant name and the tint transform already set.
                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 177 C, built the same way as PANTONE176: a new function, a named Separation
        /// space and a new colour, with nothing kept between reads.
        /// </summary>
        public static PDFPantoneColor PANTONE177
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Both nonzero entries are float literals, so the stored doubles are about
                // 0.449999988 and 0.400000006 rather than exactly 0.45 and 0.4.
                function.C1 = new double[] { 0, 0.45f, 0.4f, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 177 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 178 C. C1 is {0, 0.59, 0.56, 0}, with zeros in the first and last positions, as
        /// in each entry from 176 through 178.
        /// </summary>
        public static PDFPantoneColor PANTONE178
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.59f, 0.56f, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 178 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 179 C. The third entry is the integer literal 1, which converts to exactly 1.0
        /// with no float widening error, unlike the 0.79f beside it.
        /// </summary>
        public static PDFPantoneColor PANTONE179
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.79f, 1, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 179 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }
        
        /// <summary>
        /// PANTONE 180 C differs from PANTONE179 only in the last entry, 0.11 instead of 0. Each
        /// getter builds its own array, so editing one never changes the other.
        /// </summary>
        public static PDFPantoneColor PANTONE180
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.79f, 1, 0.11f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 180 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 181 C. C1 {0, 0.74, 1, 0.47} keeps the exact 1 in third place and has the
        /// largest last entry among 179 to 181 (0, 0.11, 0.47).
        /// </summary>
        public static PDFPantoneColor PANTONE181
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.74f, 1, 0.47f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 181 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 1765 C. The four-digit names sit in the region between 181 and 182 rather than
        /// in numeric order; the order of properties has no effect, since each getter stands alone.
        /// </summary>
        public static PDFPantoneColor PANTONE1765
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.38f, 0.21f, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 1765 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 1775 C. The Colorant text adds a space after PANTONE and appends " C", so
        /// property name and ink name differ in form and have to be kept in step by hand.
        /// </summary>
        public static PDFPantoneColor PANTONE1775
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.47f, 0.29f, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 1775 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 1785 C, C1 {0, 0.67, 0.5, 0}. The 0.5f literal is exactly representable in
        /// binary, so only 0.67f carries float-to-double rounding here.
        /// </summary>
        public static PDFPantoneColor PANTONE1785
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.67f, 0.5f, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 1785 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 1788 C, the one name in the 1765–1815 run ending in 8. It follows the same build
        /// steps, with C1 {0, 0.84, 0.88, 0}.
        /// </summary>
        public static PDFPantoneColor PANTONE1788
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.84f, 0.88f, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 1788 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 1795 C. C1 {0, 0.94, 1, 0} has an exact 1 in third place and a zero last entry,
        /// so full tint leaves the fourth output at zero.
        /// </summary>
        public static PDFPantoneColor PANTONE1795
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.94f, 1, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 1795 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 1805 C. C1 {0, 0.91, 1, 0.23} matches the shape of 1795, except for 0.91 in
        /// second place and a nonzero last entry of 0.23.
        /// </summary>
        public static PDFPantoneColor PANTONE1805
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.91f, 1, 0.23f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 1805 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 1815 C, C1 {0, 0.9, 1, 0.51}. The literal 0.9f widens to about 0.899999976, so
        /// the stored value is not the decimal written.
        /// </summary>
        public static PDFPantoneColor PANTONE1815
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.9f, 1, 0.51f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 1815 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 1767 C begins the second four-digit series. Its C1 {0, 0.27, 0.12, 0} has the
        /// smallest second entry of that series.
        /// </summary>
        public static PDFPantoneColor PANTONE1767
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.27f, 0.12f, 0};

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 1767 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 1777 C, C1 {0, 0.58, 0.36, 0}. Each read allocates a new four-element array here
        /// rather than reusing a static one.
        /// </summary>
        public static PDFPantoneColor PANTONE1777
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.58f, 0.36f, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 1777 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 1787 C. C1 is {0, 0.76, 0.6, 0}, and the 0.6f literal is stored as about
        /// 0.600000024 after widening to double.
        /// </summary>
        public static PDFPantoneColor PANTONE1787
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.76f, 0.6f, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 1787 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 1797 C. The second entry is the exact integer 1 and the third is 0.99, so here
        /// the second position, not the third, carries the full value.
        /// </summary>
        public static PDFPantoneColor PANTONE1797
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 1, 0.99f, 0.04f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 1797 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 1807 C. C1 {0, 1, 0.96, 0.28} shares the exact 1 in second place with 1797 and
        /// has a larger last entry.
        /// </summary>
        public static PDFPantoneColor PANTONE1807
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 1, 0.96f, 0.28f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 1807 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 1817 C. C1 {0, 0.9, 1, 0.66} has the largest last entry of the 1767 to 1817
        /// series, and the exact 1 is back in third place.
        /// </summary>
        public static PDFPantoneColor PANTONE1817
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.9f, 1, 0.66f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 1817 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 182 C resumes the three-digit names. In C1 {0, 0.26, 0.1, 0}, the 0.1f literal
        /// widens to about 0.100000001.
        /// </summary>
        public static PDFPantoneColor PANTONE182
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.26f, 0.1f, 0};

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 182 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 183 C, C1 {0, 0.46, 0.21, 0}. As in each getter, the function, space and colour
        /// are created in that order, because each step needs the object made before it.
        /// </summary>
        public static PDFPantoneColor PANTONE183
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.46f, 0.21f, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 183 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 184 C, C1 {0, 0.68, 0.41, 0}. The second entry rises across 182, 183 and 184
        /// (0.26, 0.46, 0.68), while the last stays zero.
        /// </summary>
        public static PDFPantoneColor PANTONE184
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.68f, 0.41f, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 184 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 185 C. C1 {0, 0.91, 0.76, 0} is the last colour in the 182 run whose final entry
        /// is zero.
        /// </summary>
        public static PDFPantoneColor PANTONE185
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.91f, 0.76f, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 185 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 186 C. In C1 {0, 1, 0.81, 0.04}, the 1 is an exact integer literal, while 0.81f
        /// and 0.04f are widened floats.
        /// </summary>
        public static PDFPantoneColor PANTONE186
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 1, 0.81f, 0.04f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 186 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 187 C. C1 is {0, 1, 0.79, 0.2}, and 0.2f is stored as about 0.200000003 after
        /// widening.
        /// </summary>
        public static PDFPantoneColor PANTONE187
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 1, 0.79f, 0.2f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 187 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 188 C. In C1 {0, 0.97, 1, 0.5}, the 1 and 0.5 convert exactly, while 0.97f does
        /// not.
        /// </summary>
        public static PDFPantoneColor PANTONE188
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.97f, 1, 0.5f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 188 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 189 C. The initializer {0, 0.37, 0.1, 0} differs from the others only in
        /// spacing, which does not change the values.
        /// </summary>
        public static PDFPantoneColor PANTONE189
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] {0, 0.37f, 0.1f, 0};

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 189 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 190 C, C1 {0, 0.55, 0.22, 0}. Reading this property twice builds two functions
        /// and two spaces, so a caller that uses the colour often can keep one result.
        /// </summary>
        public static PDFPantoneColor PANTONE190
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.55f, 0.22f, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 190 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 191 C, C1 {0, 0.76, 0.38, 0}, with zeros in the first and last positions like
        /// 189 and 190.
        /// </summary>
        public static PDFPantoneColor PANTONE191
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.76f, 0.38f, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 191 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 192 C. C1 {0, 1, 0.68, 0} has the exact 1 in second place and a zero last entry.
        /// </summary>
        public static PDFPantoneColor PANTONE192
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 1, 0.68f, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 192 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 193 C. It matches 192 except for a third entry of 0.66 and a last entry of 0.13.
        /// </summary>
        public static PDFPantoneColor PANTONE193
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 1, 0.66f, 0.13f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 193 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 194 C, C1 {0, 1, 0.64, 0.33}, continuing the exact 1 in second place.
        /// </summary>
        public static PDFPantoneColor PANTONE194
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 1, 0.64f, 0.33f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 194 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 195 C. C1 {0, 1, 0.6, 0.55} has the largest last entry in the 189 to 195 run,
        /// and 0.6f widens to about 0.600000024.
        /// </summary>
        public static PDFPantoneColor PANTONE195
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 1, 0.6f, 0.55f  };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 195 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 1895 C starts the third four-digit series, again placed among the three-digit
        /// names. Its C1 is {0, 0.28, 0.07, 0}.
        /// </summary>
        public static PDFPantoneColor PANTONE1895
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.28f, 0.07f, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 1895 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 1905 C, C1 {0, 0.41, 0.09, 0}, built from its own new function and space like
        /// each other getter.
        /// </summary>
        public static PDFPantoneColor PANTONE1905
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.41f, 0.09f, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 1905 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 1915 C. In C1 {0, 0.71, 0.2, 0}, 0.2f is stored as about 0.200000003.
        /// </summary>
        public static PDFPantoneColor PANTONE1915
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.71f, 0.2f, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 1915 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 1925 C, C1 {0, 1, 0.55, 0}. It is the first of the 1895 series with the exact 1
        /// in second place.
        /// </summary>
        public static PDFPantoneColor PANTONE1925
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 1, 0.55f, 0};

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 1925 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 1935 C. It matches 1925 in shape, with a third entry of 0.57 and a small last
        /// entry of 0.05.
        /// </summary>
        public static PDFPantoneColor PANTONE1935
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 1, 0.57f, 0.05f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 1935 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 1945 C, C1 {0, 1, 0.56, 0.19}. Only the third and fourth entries differ from
        /// 1935.
        /// </summary>
        public static PDFPantoneColor PANTONE1945
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 1, 0.56f, 0.19f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 1945 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 1955 C. C1 {0, 1, 0.6, 0.37} has the largest last entry of the 1895 to 1955
        /// series.
        /// </summary>
        public static PDFPantoneColor PANTONE1955
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 1, 0.6f, 0.37f  };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 1955 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 196 C. C1 {0, 0.25, 0.04, 0} has a small third entry; the stray f suffixes still
        /// yield doubles, since the array type is double.
        /// </summary>
        public static PDFPantoneColor PANTONE196
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.25f, 0.04f, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 196 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 197 C. In C1 {0, 0.45, 0.1, 0}, 0.45f widens to about 0.449999988 and 0.1f to
        /// about 0.100000001.
        /// </summary>
        public static PDFPantoneColor PANTONE197
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.45f, 0.1f, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 197 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 198 C, C1 {0, 0.78, 0.33, 0}, with zero first and last entries like 196 and 197.
        /// </summary>
        public static PDFPantoneColor PANTONE198
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.78f, 0.33f, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 198 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 199 C. C1 {0, 1, 0.62, 0} has the exact 1 in second place and a zero last entry.
        /// </summary>
        public static PDFPantoneColor PANTONE199
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 1, 0.62f, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 199 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 200 C. It matches 199 in shape, with 0.63 third and 0.12 last.
        /// </summary>
        public static PDFPantoneColor PANTONE200
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 1, 0.63f, 0.12f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 200 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 201 C. It differs from 200 only in its last entry, 0.29 instead of 0.12.
        /// </summary>
        public static PDFPantoneColor PANTONE201
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 1, 0.63f, 0.29f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 201 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 202 C, C1 {0, 1, 0.61, 0.43}. This has the largest last entry in the 196 to 202
        /// run.
        /// </summary>
        public static PDFPantoneColor PANTONE202
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 1, 0.61f, 0.43f  };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 202 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 203 C. C1 {0, 0.34, 0.03, 0} has a third entry close to zero.
        /// </summary>
        public static PDFPantoneColor PANTONE203
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.34f, 0.03f, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 203 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 204 C, C1 {0, 0.58, 0.03, 0}. It shares the third entry with 203, and only the
        /// second differs.
        /// </summary>
        public static PDFPantoneColor PANTONE204
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.58f, 0.03f, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 204 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 205 C. In C1 {0, 0.84, 0.09, 0}, the first and last entries stay zero, as in 203
        /// and 204.
        /// </summary>
        public static PDFPantoneColor PANTONE205
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.84f, 0.09f, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 205 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 206 C, C1 {0, 1, 0.38, 0.03}. The exact 1 moves into second place here.
        /// </summary>
        public static PDFPantoneColor PANTONE206
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 1, 0.38f, 0.03f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 206 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 207 C. C1 is {0, 1, 0.43, 0.19}, with a larger last entry than 206.
        /// </summary>
        public static PDFPantoneColor PANTONE207
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 1, 0.43f, 0.19f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 207 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 208 C. C1 {0, 1, 0.36, 0.37} has nearly equal third and fourth entries.
        /// </summary>
        public static PDFPantoneColor PANTONE208
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 1, 0.36f, 0.37f  };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 208 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 209 C. C1 {0, 1, 0.34, 0.53} has the largest last entry in the 203 to 209 run;
        /// the extra spaces in the initializer do not matter.
        /// </summary>
        public static PDFPantoneColor PANTONE209
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 1, 0.34f , 0.53f  };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 209 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 210 C. C1 {0, 0.39, 0.06, 0} keeps the zero first and last entries.
        /// </summary>
        public static PDFPantoneColor PANTONE210
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.39f, 0.06f, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 210 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 211 C, C1 {0, 0.55, 0.08, 0}. It differs from 210 in the second and third
        /// entries.
        /// </summary>
        public static PDFPantoneColor PANTONE211
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.55f, 0.08f, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 211 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 212 C, C1 {0, 0.72, 0.11, 0}. The second entry rises from 210 through 212.
        /// </summary>
        public static PDFPantoneColor PANTONE212
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.72f, 0.11f, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 212 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 213 C. C1 {0, 0.95, 0.27, 0} has the largest second entry below 1 in the 210
        /// run.
        /// </summary>
        public static PDFPantoneColor PANTONE213
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.95f, 0.27f, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 213 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 214 C. C1 {0, 1, 0.34, 0.08} uses the exact integer 1 in second place.
        /// </summary>
        public static PDFPantoneColor PANTONE214
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 1, 0.34f, 0.08f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 214 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 215 C, C1 {0, 1, 0.35, 0.27}. It differs from 214 mainly in the last entry.
        /// </summary>
        public static PDFPantoneColor PANTONE215
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 1, 0.35f, 0.27f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 215 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 216 C. C1 {0, 0.95, 0.4, 0.49} drops the second entry below 1 again, and 0.4f
        /// widens to about 0.400000006.
        /// </summary>
        public static PDFPantoneColor PANTONE216
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.95f, 0.4f, 0.49f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 216 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 217 C. C1 {0, 0.28, 0, 0} has a single nonzero entry, so full tint maps to the
        /// second output alone.
        /// </summary>
        public static PDFPantoneColor PANTONE217
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 0.28f, 0, 0};

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 217 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 218 C. Together with 219, it is the only colour in this file whose first C1
        /// entry is nonzero, here 0.02, so that position is not always zero.
        /// </summary>
        public static PDFPantoneColor PANTONE218
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] {0.02f, 0.61f, 0, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 218 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 219 C. C1 {0.01, 0.88, 0, 0} again has a small nonzero first entry and a zero
        /// third entry, like 218.
        /// </summary>
        public static PDFPantoneColor PANTONE219
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0.01f, 0.88f, 0, 0 };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 219 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 220 C. C1 {0, 1, 0.13, 0.17} returns to a zero first entry with the exact 1 in
        /// second place.
        /// </summary>
        public static PDFPantoneColor PANTONE220
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 1, 0.13f, 0.17f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 220 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 221 C. In C1 {0, 1, 0.15, 0.3}, the last entry 0.3f widens to about 0.300000012.
        /// </summary>
        public static PDFPantoneColor PANTONE221
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 1, 0.15f, 0.3f };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 221 C";
                colorSpace.TintTransform = function;

               return new PDFPantoneColor(colorSpace);
            }
        }

        /// <summary>
        /// PANTONE 222 C. C1 {0, 1, 0.1, 0.59} has the largest last entry of the 217 to 222 run,
        /// and like every getter, it returns a newly built colour.
        /// </summary>
        public static PDFPantoneColor PANTONE222
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                function.C1 = new double[] { 0, 1, 0.1f, 0.59f  };

                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                colorSpace.Colorant = "PANTONE 222 C";
                colorSpace.TintTransform = function;

                return new PDFPantoneColor(colorSpace);
            }
        }
        #endregion
    }
}
