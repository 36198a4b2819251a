/*
 * Defines a set of named spot colors as static read-only properties of PDFPantoneColor. Every
 * getter takes the same three steps: it builds a PDFExponentialFunction constructed with true and
 * gives it a four-entry C1 array, then builds a PDFSeparationColorSpace whose Colorant is the
 * quoted name and whose TintTransform is that function, then wraps that space in a new
 * PDFPantoneColor. No state is shared between the properties and nothing is cached. Each read
 * allocates three new objects, and the properties can be read in any order.
 */
using System.Drawing;
using GARSALIX.Components.PDF4NET.PDFFunctions;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Summary description for PDFPantoneColor.
    /// </summary>
    public partial class PDFPantoneColor :PDFSeparationColor
    {
        #region Static Functions	
        /// <summary>
        /// Every property below follows this template, and only the C1 numbers and the Colorant
        /// string change from one getter to the next. To add a color, copy a getter and change both
        /// of them. The getters do not depend on each other, so their order in the file has no
        /// effect. That order is not numeric: 2975 follows 303, and 3245 follows 3302.
        /// </summary>
        public static PDFPantoneColor PANTONE296
        {            
            // The body runs on every access and creates new objects each time. Changing the
            // returned color, its color space or its function therefore does not change what a
            // later read of PANTONE296 returns.
            get
            {
                // A new function is created per call and passed the boolean as written. C1 is the
                // only member set in this region, so every other setting of the function keeps
                // whatever the constructor gives it.
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                // Every C1 array in this region has exactly four entries. Entries with an f suffix
                // are float literals widened to double, so they are not stored as the exact
                // decimals. For example, 0.46f is stored as about 0.4600000083 and 0.7f as about
                // 0.6999999881, while 1 and 0 stay exact.
                tintTransform.C1 = new double[] { 1, 0.46f, 0, 0.7f };
                // The color space is also new to this call, so no two colors built by these
                // getters share a color space object.
                PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace();
                // The Colorant string is stored exactly as written, including its spaces and the
                // trailing " C". The property name itself is not kept anywhere, so this string is
                // the only place the name travels with the result.
                colorSpace.Colorant = "PANTONE 296 C";
                // The function object is attached to this color space only, since it was created a
                // few lines above and is not stored anywhere else.
                colorSpace.TintTransform = tintTransform;
                // The constructor receives a color space whose Colorant and TintTransform are
                // already set.
                return new PDFPantoneColor(colorSpace);
            }
		}
		public static PDFPantoneColor PANTONE2905

		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// From 2905 to 2925 the third and fourth entries stay at 0 while the first two
				// rise: 0.41f/0.02f, then 0.59f/0.07f, then 0.85f/0.24f.
				tintTransform.C1 = new double[]{ 0.41f, 0.02f, 0, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 2905 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE2915
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				tintTransform.C1 = new double[]{ 0.59f, 0.07f, 0, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 2915 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE2925
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				tintTransform.C1 = new double[]{ 0.85f, 0.24f, 0, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 2925 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE2935
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// This C1 is the same as PANTONE296's except for the fourth entry, which is 0 here
				// and 0.7f there. The two colors differ in that one component only.
				tintTransform.C1 = new double[]{ 1, 0.46f, 0, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 2935 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE2945
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// From 2945 to 2965 the first entry stays at 1 and the third at 0, while the
				// fourth rises from 0.14f to 0.37f to 0.64f.
				tintTransform.C1 = new double[]{ 1, 0.45f, 0, 0.14f };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 2945 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE2955
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The first three entries are the same as in PANTONE2945 (1, 0.45f, 0). Only the
				// fourth entry differs.
				tintTransform.C1 = new double[]{ 1, 0.45f, 0, 0.37f };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 2955 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE2965
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The second entry drops to 0.38f here, while in the two getters before it the
				// second entry is 0.45f.
				tintTransform.C1 = new double[]{ 1, 0.38f, 0, 0.64f };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 2965 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE297
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// From 297 to 299 the third and fourth entries are 0, as in the 2905–2925 group.
				// The first entry goes 0.49f, 0.69f, 0.85f.
				tintTransform.C1 = new double[]{ 0.49f, 0.01f, 0, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 297 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE298
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				tintTransform.C1 = new double[]{ 0.69f, 0.07f, 0, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 298 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE299
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// This C1 has the same first entry as PANTONE2925 (0.85f) but a smaller second
				// entry: 0.19f here against 0.24f there.
				tintTransform.C1 = new double[]{ 0.85f, 0.19f, 0, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 299 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE300
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The first, third and fourth entries match PANTONE2935. Only the second entry
				// differs: 0.44f here against 0.46f there.
				tintTransform.C1 = new double[]{ 1, 0.44f, 0, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 300 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE301
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// This C1 differs from PANTONE2945 only in the fourth entry: 0.18f here against
				// 0.14f there.
				tintTransform.C1 = new double[]{ 1, 0.45f, 0, 0.18f };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 301 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE302
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// These literals have no f suffix, so they are double values from the start. The
				// values 1, 0.25, 0 and 0.5 are exact in binary, so the stored numbers equal what
				// is written.
				tintTransform.C1 = new double[]{ 1, 0.25, 0, 0.5 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 302 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE303
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The fourth entry, 0.74f, is the largest fourth entry among the getters up to
				// this point.
				tintTransform.C1 = new double[]{ 1, 0.11f, 0, 0.74f };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 303 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE2975
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// In 2975, in 2985 and in every getter from 3035 on, the second entry is 0 and the
				// third is nonzero. In every array above this one the third entry is 0.
				tintTransform.C1 = new double[]{ 0.3f, 0, 0.05f, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 2975 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}

		public static PDFPantoneColor PANTONE2985
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// This C1 shares its first entry, 0.59f, with PANTONE2915. The nonzero value there
				// is in the second entry, here in the third.
				tintTransform.C1 = new double[]{ 0.59f, 0, 0.06f, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 2985 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE2995
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// From 2995 to 3025 the arrays follow the earlier pattern again, with a nonzero
				// second entry and a third entry of 0.
				tintTransform.C1 = new double[]{ 0.9f, 0.11f, 0, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 2995 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE3005
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The fourth entry is only 0.02f, and in the next two getters it rises to 0.2f and
				// then 0.51f.
				tintTransform.C1 = new double[]{ 1, 0.34f, 0, 0.02f };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 3005 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE3015
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// 0.30f is the same float literal as 0.3f, because the trailing zero changes
				// nothing. It widens to about 0.3000000119.
				tintTransform.C1 = new double[]{ 1, 0.30f, 0, 0.2f };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 3015 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE3025
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The second entry falls from 3005 to 3025 (0.34f, 0.30f, 0.17f), while the fourth
				// entry rises.
				tintTransform.C1 = new double[]{ 1, 0.17f, 0, 0.51f };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 3025 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE3035
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// From here on the second entry is always 0 and the third carries the nonzero
				// value. In this getter the third entry is 0.05f and the fourth is 0.72f.
				tintTransform.C1 = new double[]{ 1, 0, 0.05f, 0.72f };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 3035 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE304
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// This C1 has the same first entry, 0.3f, as PANTONE2975. Only the third entry
				// differs: 0.08f here against 0.05f there.
				tintTransform.C1 = new double[]{ 0.3f, 0, 0.08f, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 304 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE305
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// From 304 to 306 the fourth entry is 0 and the first rises from 0.3f to 0.51f to
				// 0.75.
				tintTransform.C1 = new double[]{ 0.51f, 0, 0.09f, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 305 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE306
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// 0.75 is a double literal and 0.07f is a float literal in the same array, and
				// both end up as double. 0.75 is exact, while 0.07f widens to about 0.0700000003.
				tintTransform.C1 = new double[]{ 0.75, 0, 0.07f, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 306 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE307
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// Unlike the getters around it, this C1 has a nonzero second entry and a zero
				// third entry, the same layout as the 29xx and 30xx arrays.
				tintTransform.C1 = new double[]{ 1, 0.16f, 0, 0.27f };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 307 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE308
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The second entry is 0.05f here, down from 0.16f in PANTONE307, and the fourth
				// rises from 0.27f to 0.47f.
				tintTransform.C1 = new double[]{ 1, 0.05f, 0, 0.47f };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 308 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE309
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The first, second and fourth entries match PANTONE3035 (1, 0, 0.72f). Only the
				// third entry differs: 0.09f here against 0.05f there.
				tintTransform.C1 = new double[]{ 1, 0, 0.09f, 0.72f };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 309 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE310
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// This C1 differs from PANTONE3105 only in the third entry: 0.1f here against
				// 0.12f there.
				tintTransform.C1 = new double[]{ 0.43f, 0, 0.1f, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 310 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE311
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// This C1 differs from PANTONE3115 only in the third entry: 0.12f here against
				// 0.18f there.
				tintTransform.C1 = new double[]{ 0.63f, 0, 0.12f, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 311 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE312
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The first entry is 0.96f, just under 1, and the fourth is 0, like the two
				// getters before it.
				tintTransform.C1 = new double[]{ 0.96f, 0, 0.11f, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 312 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE313
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// From 313 to 316 the first entry stays at 1 and the third and fourth both rise:
				// 0.08f/0.13f, 0.09f/0.3f, 0.12f/0.43f, 0.27f/0.68f.
				tintTransform.C1 = new double[]{ 1, 0, 0.08f, 0.13f };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 313 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE314
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				tintTransform.C1 = new double[]{ 1, 0, 0.09f, 0.3f };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 314 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE315
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				tintTransform.C1 = new double[]{ 1, 0, 0.12f, 0.43f };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 315 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE316
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The third entry jumps to 0.27f here, from 0.12f in PANTONE315.
				tintTransform.C1 = new double[]{ 1, 0, 0.27f, 0.68f };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 316 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE3105
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// This C1 has the same first entry as PANTONE310 (0.43f) and a larger third entry.
				tintTransform.C1 = new double[]{ 0.43f, 0, 0.12f, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 3105 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE3115
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// This C1 has the same first entry as PANTONE311 (0.63f), with 0.18f in the third
				// entry against 0.12f there.
				tintTransform.C1 = new double[]{ 0.63f, 0, 0.18f, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 3115 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE3125
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The first entry is 0.83f here. In the next getter it reaches 1, and from there
				// the fourth entry becomes nonzero.
				tintTransform.C1 = new double[]{ 0.83f, 0, 0.21f, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 3125 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE3135
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// From 3135 to 3165 the first entry is 1, the third rises from 0.16f to 0.28f and
				// the fourth rises from 0.09f to 0.65f.
				tintTransform.C1 = new double[]{ 1, 0, 0.16f, 0.09f };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 3135 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE3145
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				tintTransform.C1 = new double[]{ 1, 0, 0.19f, 0.23f };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 3145 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE3155
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				tintTransform.C1 = new double[]{ 1, 0, 0.24f, 0.38f };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 3155 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE3165
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				tintTransform.C1 = new double[]{ 1, 0, 0.28f, 0.65f };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 3165 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE317
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// From 317 to 319 the fourth entry is 0, the first rises from 0.18f to 0.52f and
				// the third rises from 0.08f to 0.19f.
				tintTransform.C1 = new double[]{ 0.18f, 0, 0.08f, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 317 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE318
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				tintTransform.C1 = new double[]{ 0.38f, 0, 0.15f, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 318 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE319
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				tintTransform.C1 = new double[]{ 0.52f, 0, 0.19f, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 319 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE320
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// PANTONE320 and PANTONE321 share the same third entry (0.31f) and differ only in
				// the fourth: 0.07f against 0.23f.
				tintTransform.C1 = new double[]{ 1, 0, 0.31f, 0.07f };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 320 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE321
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				tintTransform.C1 = new double[]{ 1, 0, 0.31f, 0.23f };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 321 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE322
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// From 322 to 323 the third entry goes from 0.33f to 0.38f and the fourth from
				// 0.35f to 0.47f, with the first still at 1.
				tintTransform.C1 = new double[]{ 1, 0, 0.33f, 0.35f };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 322 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE323
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				tintTransform.C1 = new double[]{ 1, 0, 0.38f, 0.47f };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 323 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE324
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// From 324 to 326 the fourth entry is 0, and the first and third entries rise
				// together: 0.28f/0.12f, 0.56f/0.26f, 0.87f/0.38f.
				tintTransform.C1 = new double[]{ 0.28f, 0, 0.12f, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 324 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE325
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				tintTransform.C1 = new double[]{ 0.56f, 0, 0.26f, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 325 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE326
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				tintTransform.C1 = new double[]{ 0.87f, 0, 0.38f, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 326 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE327
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// From 327 to 330 the first entry is 1, the third rises from 0.44f to 0.48f and
				// the fourth from 0.17f to 0.6f.
				tintTransform.C1 = new double[]{ 1, 0, 0.44f, 0.17f };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 327 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE328
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				tintTransform.C1 = new double[]{ 1, 0, 0.45f, 0.32f };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 328 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE329
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// In this array the third and fourth entries are the same value, 0.46f.
				tintTransform.C1 = new double[]{ 1, 0, 0.46f, 0.46f };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 329 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE330
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				tintTransform.C1 = new double[]{ 1, 0, 0.48f, 0.6f };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 330 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE3242
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// From 3242 to 3262 the fourth entry is 0, the first rises from 0.37f to 0.71f and
				// the third from 0.18f to 0.33f.
				tintTransform.C1 = new double[]{ 0.37f, 0, 0.18f, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 3242 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE3252
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				tintTransform.C1 = new double[]{ 0.47f, 0, 0.24f, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 3252 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE3262
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				tintTransform.C1 = new double[]{ 0.71f, 0, 0.33f, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 3262 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE3272
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The first entry is 1 but the fourth is 0. PANTONE2935 and PANTONE300 also
				// combine a full first entry with a zero fourth entry.
				tintTransform.C1 = new double[]{ 1, 0, 0.44f, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 3272 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE3282
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// This C1 has the same third entry as PANTONE329 (0.46f) but a much smaller fourth
				// entry: 0.15f here against 0.46f there.
				tintTransform.C1 = new double[]{ 1, 0, 0.46f, 0.15f };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 3282 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE3292
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// This C1 has the same fourth entry as PANTONE329 (0.46f), with a third entry of
				// 0.49f against 0.46f there.
				tintTransform.C1 = new double[]{ 1, 0, 0.49f, 0.46f };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 3292 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE3302
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// The third entry, 0.54f, is the largest third entry in this region.
				tintTransform.C1 = new double[]{ 1, 0, 0.54f, 0.69f };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 3302 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE3245
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// From 3245 to 3275 the fourth entry is 0, the first rises from 0.34f to 0.95f and
				// the third rises from 0.19f to 0.47f.
				tintTransform.C1 = new double[]{ 0.34f, 0, 0.19f, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 3245 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE3255
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				tintTransform.C1 = new double[]{ 0.49f, 0, 0.28f, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 3255 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE3265
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				tintTransform.C1 = new double[]{ 0.69f, 0, 0.37f, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 3265 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		public static PDFPantoneColor PANTONE3275
		{
			get
			{                            
				PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
				// This is the last getter in the region. Its first entry, 0.95f, widens to about
				// 0.9499999881 rather than exactly 0.95.
				tintTransform.C1 = new double[]{ 0.95f, 0, 0.47f, 0 };
				PDFSeparationColorSpace colorSpace = new PDFSeparationColorSpace ();
				colorSpace.Colorant = "PANTONE 3275 C";
				colorSpace.TintTransform = tintTransform;
				return new PDFPantoneColor (colorSpace);
			}
		}
		#endregion
	}
}
