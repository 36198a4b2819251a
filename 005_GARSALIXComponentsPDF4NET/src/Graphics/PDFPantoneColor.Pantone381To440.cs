/*
 * Supplies a set of named spot colors as static properties, and each getter builds a new
 * PDFPantoneColor on every read instead of returning a shared instance. Each getter creates a
 * PDFExponentialFunction, puts a four-value array into its C1 and hands it as the tint transform
 * to a fresh PDFSeparationColorSpace whose Colorant string is the colorant name; that space then
 * goes to the PDFPantoneColor constructor. Under the PDF separation model, a device that has a
 * colorant of that name paints it directly, and others run the tint through the function to get
 * alternate-space values. No state is shared between getters, so no call order matters.
 */
using GARSALIX.Components.PDF4NET.PDFFunctions;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Pantone color class.
    /// </summary>
    public partial class PDFPantoneColor : PDFSeparationColor
    {

        #region Advanced Properties ---------------------------------------------                

        #region PANTONE381
        /// <summary>
        /// Gets yellow 0.9 color. 381C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE381
        {
            get
            {
                // Built afresh on every read, so changing C1 or any other member of this function
                // affects only the color returned here, never a later read of PANTONE381.
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Under the PDF exponential form C0 + t^N × (C1 − C0), a full tint t = 1 yields
                // exactly these four values whatever C0 and N are, so 1.0 gives about 0.2, 0,
                // 0.91, 0; the float literals widen into the double array, so 0.2f is stored as
                // roughly 0.2000000030 rather than exactly 0.2.
                function.C1 = new double[] { 0.2f, 0f, 0.91f, 0f };
                // The array has four entries, and PDF requires a tint transform's outputs to match
                // the alternate space's component count, so that space needs four components; the
                // Colorant text is the name the separation is known by.
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 381 C", TintTransform = function });
            }
        }
        #endregion


        #region PANTONE382
        /// <summary>
        /// Gets yellow 3.5 color. 382C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE382
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Compared with PANTONE381, the first entry rises from 0.2 to 0.29 and the third
                // from 0.91 to 1, so a tint of 1 outputs 0.29, 0, 1, 0.
                function.C1 = new double[] { 0.29f, 0f, 1f, 0f };
                // Colorant follows the same "PANTONE <number> C" pattern as the property name; a
                // mismatch between the two would give a separation named differently from the
                // property a caller picked.
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 382 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE383
        /// <summary>
        /// Gets green yellow 1 color. 383C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE383
        {
            get
            {
                // Each getter makes its own function object, so one getter's C1 can never leak
                // into another's output.
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // First getter in this file with a nonzero fourth entry: full tint gives 0.2, 0,
                // 1, 0.19.
                function.C1 = new double[] { 0.2f, 0f, 1f, 0.19f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 383 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE384
        /// <summary>
        /// Gets green yellow 2.5 color. 384C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE384
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Same shape as PANTONE383, with the first entry lowered to 0.18 and the fourth
                // raised to 0.31.
                function.C1 = new double[] { 0.18f, 0f, 1f, 0.31f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 384 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE385
        /// <summary>
        /// Gets chartreuse 3.5 color. 385C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE385
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0.03, 0, 1, 0.58; every entry stays within 0 to 1, the range PDF
                // color components use.
                function.C1 = new double[] { 0.03f, 0f, 1f, 0.58f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 385 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE386
        /// <summary>
        /// Gets yellow 5.5 color. 386C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE386
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The second entry is zero here, as in every getter from PANTONE381 through
                // PANTONE399, so the second output at full tint is 0 for all of them.
                function.C1 = new double[] { 0.06f, 0f, 0.56f, 0f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 386 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE387
        /// <summary>
        /// Gets yellow 7.5 color. 387C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE387
        {
            get
            {
                // The constructor argument is the same true in every getter here; the getters
                // differ only in the C1 array and the Colorant name.
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Only t = 1 is fixed for any C0 and N, giving 0.1, 0, 0.74, 0; other tints depend
                // on the C0 and N that the constructor leaves in place.
                function.C1 = new double[] { 0.1f, 0f, 0.74f, 0f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 387 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE388
        /// <summary>
        /// Gets yellow 9.o color. 388C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE388
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0.14, 0, 0.79, 0; the third entry grows through PANTONE386,
                // PANTONE387 and PANTONE388 (0.56, 0.74, 0.79).
                function.C1 = new double[] { 0.14f, 0f, 0.79f, 0f };
                // PDFPantoneColor receives the whole separation space, so the colorant name and
                // the tint transform travel together inside it.
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 388 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE389
        /// <summary>
        /// Gets yellow gren 0.75 color. 389C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE389
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Differs from PANTONE381 only in the third entry, 0.85 against 0.91, so the two
                // colors' full-tint outputs differ in one component.
                function.C1 = new double[] { 0.2f, 0f, 0.85f, 0f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 389 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE390
        /// <summary>
        /// Gets green yellow 0.5 color. 390C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE390
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0.22, 0, 1, 0.08; the new array replaces whatever C1 the
                // constructor set, and keeping four entries keeps the output count equal to every
                // other getter's.
                function.C1 = new double[] { 0.22f, 0f, 1f, 0.08f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 390 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE391
        /// <summary>
        /// Gets green yellow 2.5 color. 391C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE391
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0.13, 0, 1, 0.33; if C0 were all zeros and N were 1, a tint of
                // 0.5 would give 0.065, 0, 0.5, 0.165.
                function.C1 = new double[] { 0.13f, 0f, 1f, 0.33f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 391 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE392
        /// <summary>
        /// Gets yellow green 4.5 color. 392C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE392
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The third entry stays at its maximum of 1, as in PANTONE390 and PANTONE391,
                // while the fourth climbs 0.08, 0.33, 0.49 across the three.
                function.C1 = new double[] { 0.07f, 0f, 1f, 0.49f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 392 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE393
        /// <summary>
        /// Gets yellow 4.5 color. 393C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE393
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0.03, 0, 0.55, 0, with no fourth component, close to
                // PANTONE386's 0.06, 0, 0.56, 0.
                function.C1 = new double[] { 0.03f, 0f, 0.55f, 0f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 393 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE394
        /// <summary>
        /// Gets yellow 6.7 color. 394C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE394
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0.06, 0, 0.76, 0.
                function.C1 = new double[] { 0.06f, 0f, 0.76f, 0f };
                // The object initializer sets Colorant and TintTransform after the space's
                // constructor runs and before PDFPantoneColor receives the space.
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 394 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE395
        /// <summary>
        /// Gets yellow 9.7 color. 395C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE395
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0.08, 0, 0.85, 0; PANTONE393 through PANTONE396 raise the third
                // entry step by step: 0.55, 0.76, 0.85, 0.94.
                function.C1 = new double[] { 0.08f, 0f, 0.85f, 0f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 395 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE396
        /// <summary>
        /// Gets yellow 11.o color. 396C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE396
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0.11, 0, 0.94, 0.
                function.C1 = new double[] { 0.11f, 0f, 0.94f, 0f };
                // Each read allocates four new objects: the function, its C1 array, the color
                // space and the color.
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 396 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE397
        /// <summary>
        /// Gets yellow 0.1 color. 397C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE397
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0.1, 0, 1, 0.11.
                function.C1 = new double[] { 0.1f, 0f, 1f, 0.11f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 397 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE398
        /// <summary>
        /// Gets yellow 2.2 color. 398C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE398
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0.07, 0, 1, 0.28; PANTONE397 to PANTONE399 keep the third entry
                // at 1 while the fourth rises 0.11, 0.28, 0.43.
                function.C1 = new double[] { 0.07f, 0f, 1f, 0.28f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 398 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE399
        /// <summary>
        /// Gets yellow 3.5 color. 399C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE399
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The first entry is zero, so at full tint only the third and fourth outputs are
                // nonzero: 0, 0, 1, 0.43.
                function.C1 = new double[] { 0f, 0f, 1f, 0.43f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 399 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE3935
        /// <summary>
        /// Gets greenyellow 0.75 color. 3935C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE3935
        {
            get
            {
                // Four-digit numbers follow the same pattern, and the Colorant string keeps all
                // four digits, "PANTONE 3935 C", matching the property name.
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0.01, 0, 0.68, 0.
                function.C1 = new double[] { 0.01f, 0f, 0.68f, 0f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 3935 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE3945
        /// <summary>
        /// Gets green yellow 2.5 color. 3945C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE3945
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0.03, 0, 0.85, 0; the third entry of 0.85 is shared with
                // PANTONE389 and PANTONE395.
                function.C1 = new double[] { 0.03f, 0f, 0.85f, 0f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 3945 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE3955
        /// <summary>
        /// Gets yellow green 4.5 color. 3955C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE3955
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0.06, 0, 1, 0; PANTONE3965 differs only in the first entry.
                function.C1 = new double[] { 0.06f, 0f, 1f, 0f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 3955 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE3965
        /// <summary>
        /// Gets yellow green 6.7 color. 3965C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE3965
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0.08, 0, 1, 0.
                function.C1 = new double[] { 0.08f, 0f, 1f, 0f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 3965 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE3975
        /// <summary>
        /// Gets yellow green 9.7 color. 3975C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE3975
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Same array as PANTONE399 except the fourth entry, 0.29 against 0.43.
                function.C1 = new double[] { 0f, 0f, 1f, 0.29f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 3975 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE3985
        /// <summary>
        /// Gets chartreuse 1.0 color. 3985C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE3985
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // First getter in this file with a nonzero second entry: full tint gives 0, 0.03,
                // 1, 0.41.
                function.C1 = new double[] { 0f, 0.03f, 1f, 0.41f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 3985 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE3995
        /// <summary>
        /// Gets chartreuse 2.5 color. 3995C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE3995
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Matches PANTONE3985 except for the fourth entry, 0.64 instead of 0.41.
                function.C1 = new double[] { 0f, 0.03f, 1f, 0.64f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 3995 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE400
        /// <summary>
        /// Gets yellow 0.3 color. 400C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE400
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0, 0.03, 0.06, 0.16; the first entry is zero in every getter
                // from PANTONE400 through PANTONE416.
                function.C1 = new double[] { 0f, 0.03f, 0.06f, 0.16f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 400 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE401
        /// <summary>
        /// Gets yellow 0.55 color. 401C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE401
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0, 0.05, 0.11, 0.23.
                function.C1 = new double[] { 0f, 0.05f, 0.11f, 0.23f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 401 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE402
        /// <summary>
        /// Gets yellow 0.85 color. 402C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE402
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0, 0.06, 0.14, 0.31.
                function.C1 = new double[] { 0f, 0.06f, 0.14f, 0.31f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 402 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE403
        /// <summary>
        /// Gets yellow 1.3 color. 403C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE403
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0, 0.07, 0.17, 0.43.
                function.C1 = new double[] { 0f, 0.07f, 0.17f, 0.43f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 403 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE404
        /// <summary>
        /// Gets yellow 1.5 color. 404C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE404
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0, 0.08, 0.22, 0.56; PANTONE400 through PANTONE405 raise all
                // three nonzero entries together.
                function.C1 = new double[] { 0f, 0.08f, 0.22f, 0.56f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 404 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE405
        /// <summary>
        /// Gets yellow 1.8 color. 405C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE405
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0, 0.1, 0.33, 0.72.
                function.C1 = new double[] { 0f, 0.1f, 0.33f, 0.72f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 405 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE406
        /// <summary>
        /// Gets orange 7.5 color. 406C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE406
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Shares its third and fourth entries (0.06, 0.16) with PANTONE400 and differs
                // only in the second, 0.05 against 0.03.
                function.C1 = new double[] { 0f, 0.05f, 0.06f, 0.16f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 406 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE407
        /// <summary>
        /// Gets orange 5.5 color. 407C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE407
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0, 0.08, 0.09, 0.26.
                function.C1 = new double[] { 0f, 0.08f, 0.09f, 0.26f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 407 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE408
        /// <summary>
        /// Gets orange 5.0 color. 408C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE408
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0, 0.1, 0.11, 0.34.
                function.C1 = new double[] { 0f, 0.1f, 0.11f, 0.34f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 408 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE409
        /// <summary>
        /// Gets orange 3.5 color. 409C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE409
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0, 0.13, 0.15, 0.45.
                function.C1 = new double[] { 0f, 0.13f, 0.15f, 0.45f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 409 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE410
        /// <summary>
        /// Gets orange 2.0 color. 410C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE410
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0, 0.18, 0.21, 0.56.
                function.C1 = new double[] { 0f, 0.18f, 0.21f, 0.56f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 410 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE411
        /// <summary>
        /// Gets orange 0.75 color. 411C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE411
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0, 0.27, 0.36, 0.72; from PANTONE406 to PANTONE412 each of the
                // last three entries only grows.
                function.C1 = new double[] { 0f, 0.27f, 0.36f, 0.72f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 411 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE412
        /// <summary>
        /// Gets orange 0.5 color. 412C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE412
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The fourth entry, 0.98, is the largest in PANTONE406 through PANTONE412: full
                // tint gives 0, 0.3, 0.66, 0.98.
                function.C1 = new double[] { 0f, 0.3f, 0.66f, 0.98f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 412 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE413
        /// <summary>
        /// Gets gold 7.5 color. 413C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE413
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Only the third and fourth entries are nonzero in PANTONE413 through PANTONE416;
                // here full tint gives 0, 0, 0.09, 0.2.
                function.C1 = new double[] { 0f, 0f, 0.09f, 0.2f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 413 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE414
        /// <summary>
        /// Gets gold 5.7 color. 414C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE414
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0, 0, 0.1, 0.3.
                function.C1 = new double[] { 0f, 0f, 0.1f, 0.3f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 414 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE415
        /// <summary>
        /// Gets gold 3.5 color. 415C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE415
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0, 0, 0.12, 0.41.
                function.C1 = new double[] { 0f, 0f, 0.12f, 0.41f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 415 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE416
        /// <summary>
        /// Gets yellow 2.5 color. 416C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE416
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0, 0, 0.16, 0.5.
                function.C1 = new double[] { 0f, 0f, 0.16f, 0.5f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 416 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE417
        /// <summary>
        /// Gets yellow 1.8 color. 417C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE417
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The first entry turns nonzero again here, 0.01, giving 0.01, 0, 0.25, 0.65 at
                // full tint.
                function.C1 = new double[] { 0.01f, 0f, 0.25f, 0.65f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 417 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE418
        /// <summary>
        /// Gets yellow 0.8 color. 418C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE418
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0.03, 0, 0.31, 0.75.
                function.C1 = new double[] { 0.03f, 0f, 0.31f, 0.75f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 418 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE419
        /// <summary>
        /// Gets chartreuse 2.5 color. 419C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE419
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The fourth entry reaches 1, the top of the 0 to 1 component range, so full tint
                // gives 0.29, 0, 0.36, 1.
                function.C1 = new double[] { 0.29f, 0f, 0.36f, 1f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 419 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE420
        /// <summary>
        /// Gets warm gray 4.7 color. 420C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE420
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Only the fourth entry is nonzero in PANTONE420 through PANTONE427, so at full
                // tint these colors differ only in that one output, 0.15 here.
                function.C1 = new double[] { 0f, 0f, 0f, 0.15f };
                // Because only one output is nonzero, a tint of 1 produces 0, 0, 0, 0.15 as the
                // whole alternate-space value.
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 420 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE421
        /// <summary>
        /// Gets warm gray 4.7 color. 421C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE421
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The fourth entry is 0.26, and the other three outputs stay 0.
                function.C1 = new double[] { 0f, 0f, 0f, 0.26f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 421 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE422
        /// <summary>
        /// Gets warm gray 6.4 color. 422C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE422
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The fourth entry is 0.33.
                function.C1 = new double[] { 0f, 0f, 0f, 0.33f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 422 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE423
        /// <summary>
        /// Gets warm gray 7.5 color. 423C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE423
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The fourth entry is 0.44.
                function.C1 = new double[] { 0f, 0f, 0f, 0.44f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 423 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE424
        /// <summary>
        /// Gets warm gray 9.8 color. 424C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE424
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The fourth entry is 0.61.
                function.C1 = new double[] { 0f, 0f, 0f, 0.61f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 424 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE425
        /// <summary>
        /// Gets warm gray 15.9 color. 425C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE425
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The fourth entry is 0.77; from PANTONE420 to PANTONE426 it rises steadily to
                // 0.99.
                function.C1 = new double[] { 0f, 0f, 0f, 0.77f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 425 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE426
        /// <summary>
        /// Gets black 3.5 color. 426C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE426
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The fourth entry, 0.99, is the highest among PANTONE420 through PANTONE427.
                function.C1 = new double[] { 0f, 0f, 0f, 0.99f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 426 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE427
        /// <summary>
        /// Gets cool gray 1.5 color. 427C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE427
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The fourth entry, 0.11, is lower than PANTONE420's 0.15, so the values are not
                // ordered by property number.
                function.C1 = new double[] { 0f, 0f, 0f, 0.11f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 427 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE428
        /// <summary>
        /// Gets cool gray 2.0 color. 428C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE428
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The first entry is nonzero from PANTONE428 through PANTONE433 while the third
                // stays 0; full tint gives 0.02, 0, 0, 0.18.
                function.C1 = new double[] { 0.02f, 0f, 0f, 0.18f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 428 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE429
        /// <summary>
        /// Gets cool gray 4.7 color. 429C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE429
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0.03, 0, 0, 0.32.
                function.C1 = new double[] { 0.03f, 0f, 0f, 0.32f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 429 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE430
        /// <summary>
        /// Gets cool gray 7.5 color. 430C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE430
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0.05, 0, 0, 0.45.
                function.C1 = new double[] { 0.05f, 0f, 0f, 0.45f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 430 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE431
        /// <summary>
        /// Gets cool gray 9.7 color. 431C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE431
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The second entry turns nonzero, 0.01, giving 0.11, 0.01, 0, 0.64.
                function.C1 = new double[] { 0.11f, 0.01f, 0f, 0.64f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 431 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE432
        /// <summary>
        /// Gets cool gray 10.8 color. 432C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE432
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0.23, 0.02, 0, 0.77.
                function.C1 = new double[] { 0.23f, 0.02f, 0f, 0.77f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 432 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE433
        /// <summary>
        /// Gets warm gray 11.5 color. 433C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE433
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0.33, 0.03, 0, 0.95.
                function.C1 = new double[] { 0.33f, 0.03f, 0f, 0.95f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 433 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE434
        /// <summary>
        /// Gets black 6.o color. 434C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE434
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The fourth entry is zero in PANTONE434 through PANTONE437 while the first three
                // are nonzero: 0.07, 0.09, 0.1, 0 at full tint.
                function.C1 = new double[] { 0.07f, 0.09f, 0.1f, 0f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 434 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE435
        /// <summary>
        /// Gets black 5.0 color. 435C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE435
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0.13, 0.15, 0.15, 0.
                function.C1 = new double[] { 0.13f, 0.15f, 0.15f, 0f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 435 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE436
        /// <summary>
        /// Gets black 8.4 color. 436C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE436
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0.24, 0.25, 0.26, 0.
                function.C1 = new double[] { 0.24f, 0.25f, 0.26f, 0f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 436 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE437
        /// <summary>
        /// Gets black 11.5 color. 437C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE437
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0.46, 0.45, 0.49, 0.
                function.C1 = new double[] { 0.46f, 0.45f, 0.49f, 0f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 437 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE438
        /// <summary>
        /// Gets blue 0.55 color. 438C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE438
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // All four entries are nonzero in PANTONE438 through PANTONE440, each with the
                // third at 1: full tint gives 0.75, 0.68, 1, 0.1.
                function.C1 = new double[] { 0.75f, 0.68f, 1f, 0.1f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 438 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE439
        /// <summary>
        /// Gets blue 4.7 color. 439C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE439
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0.8, 0.73, 1, 0.2.
                function.C1 = new double[] { 0.8f, 0.73f, 1f, 0.2f };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 439 C", TintTransform = function });
            }
        }
        #endregion

        #region PANTONE440
        /// <summary>
        /// Gets blue 11.8 color. 440C PANTONE.
        /// </summary>
        public static PDFPantoneColor PANTONE440
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full tint gives 0.82, 0.76, 1, 0.3; the fourth entry rises by 0.1 per step
                // across PANTONE438, PANTONE439 and PANTONE440.
                function.C1 = new double[] { 0.82f, 0.76f, 1f, 0.3f };
                // Adding another color repeats the same three steps, keeping the array at four
                // entries and the Colorant text consistent with the property name.
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 440 C", TintTransform = function });
            }
        }
        #endregion

        #endregion
    }
}
