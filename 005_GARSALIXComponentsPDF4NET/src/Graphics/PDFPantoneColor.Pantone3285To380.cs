/*
 * Builds predefined spot colours. Each static property builds a fresh PDFExponentialFunction with
 * a four-value C1 array. It sets that function as the TintTransform of a new
 * PDFSeparationColorSpace, which is named by a colorant string, and wraps that colour space in a
 * PDFPantoneColor. No state is shared between properties or between calls, so reads can happen in
 * any order and each read gets objects of its own. Every entry follows one pattern: a colorant
 * name of the form "PANTONE <number> C" and a C1 array whose second value is 0. The properties
 * differ only in those two pieces of data.
 */
namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
	/// Represents a pantone color object.
	/// </summary>
    public partial class PDFPantoneColor : PDFSeparationColor
    {
        /// <summary>
        /// Read-only static property with no backing field, so the getter runs on every access.
        /// Reading PANTONE3285 twice yields two distinct PDFPantoneColor objects that are unequal
        /// by reference. Changing one of them, or its colour space or function, leaves later reads
        /// untouched. Callers that need one shared instance must keep the result themselves.
        /// </summary>
        public static PDFPantoneColor PANTONE3285
        {
            // Allocates three objects per call, from the inside out: the function first, then the
            // colour space that refers to it, then the colour that wraps the colour space. Each
            // step needs the object made before it.
            get
            {
                // The object initializer assigns C1 after the constructor has run with the
                // argument true, so any C1 the constructor set is replaced by this four-value
                // array. The literals mix types. 1, 0 and 0.5 are exact doubles, while 0.07f is a
                // float widened to double, so the stored value is the nearest float to 0.07 rather
                // than the nearest double. The same holds for every f-suffixed value in this file.
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 1,0,0.5,0.07f } };
                // The Colorant string differs from the property name: it has a space after PANTONE
                // and a trailing " C". It is the only place the ink name appears, so a typo here
                // changes the colorant name the colour space carries with no compile-time check.
                // The colour space is created inline and not shared, so its TintTransform refers
                // only to the function made just above.
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 3285 C", TintTransform = fn} );
            }
        }


        /// <summary>
        /// Same construction as PANTONE3285. C1 keeps 1 and 0 in its first two slots and raises the
        /// last two values from 0.5 and 0.07 to 0.53 and 0.21.
        /// </summary>
        public static PDFPantoneColor PANTONE3295
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 1, 0, 0.53f, 0.21f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 3295 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE3305
        {
            get
            {
                // Third and fourth values are the same float literal, 0.61f, so both widen to the
                // identical double.
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 1, 0, 0.61f, 0.61f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 3305 C", TintTransform = fn });
            }
        }


        /// <summary>
        /// First entry whose first C1 value is below 1 and whose fourth is 0. This entry and the
        /// next two (3258, 3268) raise the first value through 0.43, 0.59 and 0.9 and the third
        /// through 0.24, 0.33 and 0.49, with the fourth kept at 0. Then 3278 returns to 1 in the
        /// first slot.
        /// </summary>
        public static PDFPantoneColor PANTONE3248
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.43f, 0, 0.24f, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 3248 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE3258
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.59f, 0, 0.33f, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 3258 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE3268
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.9f, 0, 0.49f, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 3268 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE3278
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 1, 0, 0.55f, 0.05f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 3278 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE3288
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 1, 0, 0.54f, 0.2f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 3288 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE3298
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 1, 0, 0.57f, 0.42f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 3298 C", TintTransform = fn });
            }
        }


        /// <summary>
        /// Closes the run from 3278 to 3308, in which the first two values stay 1 and 0 while the
        /// fourth grows through 0.05, 0.2, 0.42 and 0.72.
        /// </summary>
        public static PDFPantoneColor PANTONE3308
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 1, 0, 0.6f, 0.72f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 3308 C", TintTransform = fn });
            }
        }


        /// <summary>
        /// Colorant numbers switch here from four digits to three. The property name and the
        /// colorant string still carry the same digits, as in every entry.
        /// </summary>
        public static PDFPantoneColor PANTONE331
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.24f, 0, 0.16f, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 331 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE332
        {
            get
            {
                // 0.30f and 0.20f are written with a trailing zero but are the same float values
                // as 0.3f and 0.2f, so they widen to the same doubles.
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.30f, 0, 0.20f, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 332 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE333
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.43f, 0, 0.27f, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 333 C", TintTransform = fn });
            }
        }


        /// <summary>
        /// From 334 to 336 the first value stays 1, the third goes 0.6, 0.65, 0.67 and the fourth
        /// goes 0.03, 0.3, 0.47.
        /// </summary>
        public static PDFPantoneColor PANTONE334
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 1, 0, 0.6f, 0.03f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 334 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE335
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 1, 0, 0.65f, 0.3f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 335 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE336
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 1, 0, 0.67f, 0.47f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 336 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE337
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.31f, 0, 0.20f, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 337 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE338
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.47f, 0, 0.32f, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 338 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE339
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.84f, 0, 0.56f, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 339 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE340
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 1, 0, 0.66f, 0.09f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 340 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE341
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 1, 0, 0.67f, 0.29f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 341 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE342
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 1, 0, 0.71f, 0.43f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 342 C", TintTransform = fn });
            }
        }


        /// <summary>
        /// The first value is 0.98f rather than the exact 1 used by 340 to 342, so it is stored as
        /// the widened nearest float to 0.98. The fourth value, 0.61f, ends the rise 0.09, 0.29,
        /// 0.43, 0.61 across 340 to 343.
        /// </summary>
        public static PDFPantoneColor PANTONE343
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.98f, 0, 0.72f, 0.61f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 343 C", TintTransform = fn });
            }
        }


        /// <summary>
        /// The 3375 to 3435 series sits between 343 and 344 in the source. The properties are
        /// independent of one another, so their order in the file has no effect on behaviour.
        /// </summary>
        public static PDFPantoneColor PANTONE3375
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.35f, 0, 0.25f, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 3375 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE3385
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.45f, 0, 0.33f, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 3385 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE3395
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.61f, 0, 0.45f, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 3395 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE3405
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.85f, 0, 0.65f, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 3405 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE3415
        {
            get
            {
                // Starts a run that keeps the first value at 1. The third value 0.77f is the
                // nearest float to 0.77, widened to double when it is stored in the double array.
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 1, 0, 0.77f, 0.22f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 3415 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE3425
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 1, 0, 0.78f, 0.42f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 3425 C", TintTransform = fn });
            }
        }


        /// <summary>
        /// Ends the 3415 to 3435 run, where the fourth value grows 0.22, 0.42, 0.66 and the third
        /// 0.77, 0.78, 0.81.
        /// </summary>
        public static PDFPantoneColor PANTONE3435
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 1, 0, 0.81f, 0.66f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 3435 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE344
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.27f, 0, 0.23f, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 344 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE345
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.38f, 0, 0.32f, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 345 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE346
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.55f, 0, 0.47f, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 346 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE347
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 1, 0, 0.86f, 0.03f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 347 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE348
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 1, 0, 0.85f, 0.24f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 348 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE349
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 1, 0, 0.91f, 0.42f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 349 C", TintTransform = fn });
            }
        }


        /// <summary>
        /// The first entry in this file whose third C1 value, rather than its first, is exactly 1.
        /// After it, 355 to 357, 361 to 364, 368 to 371 and 376 to 378 also keep 1 in that third
        /// slot.
        /// </summary>
        public static PDFPantoneColor PANTONE350
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.79f, 0, 1, 0.75f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 350 C", TintTransform = fn });
            }
        }


        /// <summary>
        /// 351 to 353 return to a fourth value of 0, with the first and third values rising
        /// together: 0.17/0.16, 0.27/0.25, 0.38/0.36.
        /// </summary>
        public static PDFPantoneColor PANTONE351
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.17f, 0, 0.16f, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 351 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE352
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.27f, 0, 0.25f, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 352 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE353
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.38f, 0, 0.36f, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 353 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE354
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.8f, 0, 0.9f, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 354 C", TintTransform = fn });
            }
        }


        /// <summary>
        /// Pairs a fourth value of 0 with a third value of 1 and a first value of 0.94. The next
        /// entry, 356, keeps almost the same first value, 0.95, and adds 0.27 as its fourth.
        /// </summary>
        public static PDFPantoneColor PANTONE355
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.94f, 0, 1, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 355 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE356
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.95f, 0, 1, 0.27f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 356 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE357
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.8f, 0, 1, 0.56f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 357 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE358
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.27f, 0, 0.38f, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 358 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE359
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.36f, 0, 0.49f, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 359 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE360
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.58f, 0, 0.8f, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 360 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE361
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.69f, 0, 1, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 361 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE362
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.7f, 0, 1, 0.09f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 362 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE363
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.68f, 0, 1, 0.24f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 363 C", TintTransform = fn });
            }
        }


        /// <summary>
        /// Ends the 361 to 364 run, where the third value stays 1, the first stays between 0.65 and
        /// 0.7 and the fourth rises 0, 0.09, 0.24, 0.42.
        /// </summary>
        public static PDFPantoneColor PANTONE364
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.65f, 0, 1, 0.42f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 364 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE365
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.12f, 0, 0.29f, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 365 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE366
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.20f, 0, 0.44f, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 366 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE367
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.32f, 0, 0.59f, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 367 C", TintTransform = fn });
            }
        }


        /// <summary>
        /// 368 to 371 hold the third value at 1 while the fourth rises 0, 0.07, 0.27, 0.56 and the
        /// first stays between 0.43 and 0.59.
        /// </summary>
        public static PDFPantoneColor PANTONE368
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.57f, 0, 1, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 368 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE369
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.59f, 0, 1, 0.07f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 369 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE370
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.56f, 0, 1, 0.27f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 370 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE371
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.43f, 0, 1, 0.56f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 371 C", TintTransform = fn });
            }
        }


        /// <summary>
        /// 372 to 375 keep the fourth value at 0 and raise the first and third together: 0.10/0.33,
        /// 0.16/0.46, 0.24/0.57, 0.41/0.78.
        /// </summary>
        public static PDFPantoneColor PANTONE372
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.10f, 0, 0.33f, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 372 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE373
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.16f, 0, 0.46f, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 373 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE374
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.24f, 0, 0.57f, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 374 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE375
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.41f, 0, 0.78f, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 375 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE376
        {
            get
            {
                // 0.5 has no f suffix, so it is an exact double, unlike the float literals in the
                // neighbouring entries. 1 and 0 are exact in either form.
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.5, 0, 1, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 376 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE377
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.45f, 0, 1, 0.24f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 377 C", TintTransform = fn });
            }
        }


        /// <summary>
        /// Ends the 376 to 378 run: the third value stays 1, the first falls 0.5, 0.45, 0.34 and
        /// the fourth rises 0, 0.24, 0.6.
        /// </summary>
        public static PDFPantoneColor PANTONE378
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.34f, 0, 1, 0.6f } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 378 C", TintTransform = fn });
            }
        }


        /// <summary>
        /// 0.09 is the smallest first value in this file. This entry and 380 keep the fourth value
        /// at 0, with third values 0.58 and 0.72.
        /// </summary>
        public static PDFPantoneColor PANTONE379
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.09f, 0, 0.58f, 0 } };
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 379 C", TintTransform = fn });
            }
        }


        public static PDFPantoneColor PANTONE380
        {
            get
            {
                var fn = new PDFFunctions.PDFExponentialFunction(true) { C1 = new double[] { 0.13f, 0, 0.72f, 0 } };
                // As in every property here, the colour space and the colour are built anew on
                // each read, so this last getter behaves like the first apart from its colorant
                // name and C1 data.
                return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 380 C", TintTransform = fn });
            }
        }
    }
}
