/*
 * Exposes a catalogue of named spot colours as static read-only properties on a partial
 * PDFPantoneColor class, which extends PDFSeparationColor. Each getter runs the same three steps.
 * It creates a PDFExponentialFunction with the constructor argument true and assigns a
 * four-element C1 array to it. It then builds a PDFSeparationColorSpace that holds that function
 * as TintTransform alongside a Colorant string. Finally it passes that space to the
 * PDFPantoneColor constructor. Nothing is cached or shared between properties, so every read
 * allocates a new function, colour space and colour.
 */
using System; using GARSALIX.Components.PDF4NET.PDFFunctions; namespace GARSALIX.Components.PDF4NET.Graphics { public partial class PDFPantoneColor : PDFSeparationColor {
/// <summary>
/// Sets the pattern for every property below: only the C1 numbers and the Colorant string change
/// from one getter to the next. Since the object is built fresh on each read,
/// PDFPantoneColor.PANTONE304 == PDFPantoneColor.PANTONE304 compares two distinct references and is
/// false unless the class overrides equality. Editing the returned colour or its TintTransform
/// never affects a later read.
/// </summary>
public static PDFPantoneColor PANTONE304 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {0.3f, 0.0, 0.08f, 0.0}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 304 C", TintTransform = ec }); } }
/// <summary>
/// C1 literals written with the f suffix are float constants widened to double. For example, 0.09f
/// is stored as roughly 0.0900000035762787 rather than 0.09, so a test that compares C1 entries
/// against plain double literals with == can fail.
/// </summary>
public static PDFPantoneColor PANTONE305 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {0.51f, 0.0, 0.09f, 0.0}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 305 C", TintTransform = ec }); } }
/// <summary>
/// The first entry, 0.75, has no f suffix and is stored exactly as the double 0.75. The third
/// entry, 0.07f, widens to about 0.070000000298023224. Both forms compile because each element
/// converts implicitly to double inside the array initializer.
/// </summary>
public static PDFPantoneColor PANTONE306 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {0.75, 0.0, 0.07f, 0.0}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 306 C", TintTransform = ec }); } }
/// <summary>
/// PANTONE307 is one of only two getters whose second C1 entry is non-zero (0.16f). It also has a
/// zero third entry, so code that assumes a fixed zero position in these arrays cannot rely on it
/// across all properties.
/// </summary>
public static PDFPantoneColor PANTONE307 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {1.0, 0.16f, 0.0, 0.27f}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 307 C", TintTransform = ec }); } }
/// <summary>
/// PANTONE308 is the other getter with a non-zero second entry (0.05f, about 0.05000000074505806 as
/// a double). Its third entry is 0.0, as in PANTONE307.
/// </summary>
public static PDFPantoneColor PANTONE308 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {1.0, 0.05f, 0.0, 0.47f}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 308 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE309 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {1.0, 0.0, 0.09f, 0.72f}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 309 C", TintTransform = ec }); } }
/// <summary>
/// The properties are not sorted numerically by name. PANTONE310 appears here, but the four-digit
/// 31x5 family comes after PANTONE316. Adding a colour therefore needs no particular position,
/// because a property's place in the class has no effect on what it returns.
/// </summary>
public static PDFPantoneColor PANTONE310 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {0.43f, 0.0, 0.1f, 0.0}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 310 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE311 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {0.63f, 0.0, 0.12f, 0.0}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 311 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE312 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {0.96f, 0.0, 0.11f, 0.0}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 312 C", TintTransform = ec }); } }
/// <summary>
/// From here to PANTONE316, the first entry stays at 1.0 and the fourth entry rises from 0.13f to
/// 0.68f. Every C1 array in the class keeps its four entries between 0.0 and 1.0.
/// </summary>
public static PDFPantoneColor PANTONE313 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {1.0, 0.0, 0.08f, 0.13f}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 313 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE314 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {1.0, 0.0, 0.09f, 0.3f}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 314 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE315 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {1.0, 0.0, 0.12f, 0.43f}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 315 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE316 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {1.0, 0.0, 0.27f, 0.68f}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 316 C", TintTransform = ec }); } }
/// <summary>
/// For the four-digit names PANTONE3105 to PANTONE3165, the Colorant string uses the digits
/// unchanged, as in "PANTONE 3105 C". A caller that derives the colorant from the property name by
/// inserting one space after the prefix gets the right string for this group.
/// </summary>
public static PDFPantoneColor PANTONE3105 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {0.43f, 0.0, 0.12f, 0.0}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 3105 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE3115 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {0.63f, 0.0, 0.18f, 0.0}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 3115 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE3125 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {0.83f, 0.0, 0.21f, 0.0}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 3125 C", TintTransform = ec }); } }
/// <summary>
/// C1 becomes {1.0, 0.0, 0.16f, 0.09f} here. Each C1 array is created inside the getter and handed
/// to the function, so it belongs only to the colour that read created.
/// </summary>
public static PDFPantoneColor PANTONE3135 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {1.0, 0.0, 0.16f, 0.09f}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 3135 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE3145 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {1.0, 0.0, 0.19f, 0.23f}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 3145 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE3155 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {1.0, 0.0, 0.24f, 0.38f}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 3155 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE3165 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {1.0, 0.0, 0.28f, 0.65f}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 3165 C", TintTransform = ec }); } }
/// <summary>
/// Names return to three digits with PANTONE317. A property's name and its Colorant string still
/// share the same digits in this run, up to PANTONE330.
/// </summary>
public static PDFPantoneColor PANTONE317 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {0.18f, 0.0, 0.08f, 0.0}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 317 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE318 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {0.38f, 0.0, 0.15f, 0.0}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 318 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE319 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {0.52f, 0.0, 0.19f, 0.0}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 319 C", TintTransform = ec }); } }
/// <summary>
/// From PANTONE320 the first entry is 1.0 again. The third entry also stays at 0.31f or above for
/// the rest of this run, where the earlier run through PANTONE316 had it at 0.27f or below.
/// </summary>
public static PDFPantoneColor PANTONE320 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {1.0, 0.0, 0.31f, 0.07f}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 320 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE321 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {1.0, 0.0, 0.31f, 0.23f}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 321 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE322 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {1.0, 0.0, 0.33f, 0.35f}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 322 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE323 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {1.0, 0.0, 0.38f, 0.47f}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 323 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE324 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {0.28f, 0.0, 0.12f, 0.0}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 324 C", TintTransform = ec }); } }
/// <summary>
/// 0.56f and 0.26f both widen to doubles that differ slightly from their decimal literals. A C1
/// array copied out of this file into a comparison table should keep the f suffixes so that the
/// stored values match exactly.
/// </summary>
public static PDFPantoneColor PANTONE325 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {0.56f, 0.0, 0.26f, 0.0}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 325 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE326 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {0.87f, 0.0, 0.38f, 0.0}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 326 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE327 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {1.0, 0.0, 0.44f, 0.17f}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 327 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE328 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {1.0, 0.0, 0.45f, 0.32f}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 328 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE329 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {1.0, 0.0, 0.46f, 0.46f}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 329 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE330 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {1.0, 0.0, 0.48f, 0.6f}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 330 C", TintTransform = ec }); } }
/// <summary>
/// Unlike the 31x5 group, PANTONE3242 does not reuse its digits as written. Its Colorant string is
/// "PANTONE 324 2 C", with a space between the base number and the final digit. The same split is
/// used for every name from PANTONE3242 to PANTONE3308, so code that maps property names to
/// Colorant strings must treat this range separately from PANTONE3105 to PANTONE3165.
/// </summary>
public static PDFPantoneColor PANTONE3242 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {0.37f, 0.0, 0.18f, 0.0}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 324 2 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE3252 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {0.47f, 0.0, 0.24f, 0.0}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 325 2 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE3262 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {0.71f, 0.0, 0.33f, 0.0}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 326 2 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE3272 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {1.0, 0.0, 0.44f, 0.0}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 327 2 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE3282 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {1.0, 0.0, 0.46f, 0.15f}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 328 2 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE3292 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {1.0, 0.0, 0.49f, 0.46f}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 329 2 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE3302 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {1.0, 0.0, 0.54f, 0.69f}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 330 2 C", TintTransform = ec }); } }
/// <summary>
/// The series ending in 5, PANTONE3245 to PANTONE3305, splits its Colorant strings the same way, as
/// in "PANTONE 324 5 C".
/// </summary>
public static PDFPantoneColor PANTONE3245 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {0.34f, 0.0, 0.19f, 0.0}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 324 5 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE3255 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {0.49f, 0.0, 0.28f, 0.0}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 325 5 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE3265 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {0.69f, 0.0, 0.37f, 0.0}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 326 5 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE3275 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {0.95f, 0.0, 0.47f, 0.0}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 327 5 C", TintTransform = ec }); } }
/// <summary>
/// The third entry here is written 0.5 without a suffix and is stored exactly. The fourth entry,
/// 0.07f, widens to about 0.070000000298023224. The two entries are therefore not rounded in the
/// same way, although both were written with two decimal places or fewer.
/// </summary>
public static PDFPantoneColor PANTONE3285 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {1.0, 0.0, 0.5, 0.07f}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 328 5 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE3295 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {1.0, 0.0, 0.53f, 0.21f}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 329 5 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE3305 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {1.0, 0.0, 0.61f, 0.61f}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 330 5 C", TintTransform = ec }); } }
/// <summary>
/// The series ending in 8, PANTONE3248 to PANTONE3308, uses Colorant strings such as "PANTONE 324 8
/// C". It follows the same construction with its own C1 values.
/// </summary>
public static PDFPantoneColor PANTONE3248 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {0.43f, 0.0, 0.24f, 0.0}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 324 8 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE3258 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {0.59f, 0.0, 0.33f, 0.0}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 325 8 C", TintTransform = ec }); } }
/// <summary>
/// 0.9f becomes about 0.89999997615814209 as a double, which is slightly below 0.9. Widened
/// f-suffix values can land below their decimal literal as well as above it.
/// </summary>
public static PDFPantoneColor PANTONE3268 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {0.9f, 0.0, 0.49f, 0.0}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 326 8 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE3278 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {1.0, 0.0, 0.55f, 0.05f}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 327 8 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE3288 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {1.0, 0.0, 0.54f, 0.2f}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 328 8 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE3298 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {1.0, 0.0, 0.57f, 0.42f}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 329 8 C", TintTransform = ec }); } }
/// <summary>
/// 0.6f widens to about 0.60000002384185791 and 0.72f to about 0.72000002861022949. The Colorant
/// "PANTONE 330 8 C" ends the series of space-split names.
/// </summary>
public static PDFPantoneColor PANTONE3308 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {1.0, 0.0, 0.6f, 0.72f}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 330 8 C", TintTransform = ec }); } }
/// <summary>
/// PANTONE331 to PANTONE334 use unsplit three-digit Colorant strings again, such as "PANTONE 331
/// C". The first three of them have a fourth C1 entry of 0.0.
/// </summary>
public static PDFPantoneColor PANTONE331 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {0.24f, 0.0, 0.16f, 0.0}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 331 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE332 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {0.3f, 0.0, 0.2f, 0.0}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 332 C", TintTransform = ec }); } }
public static PDFPantoneColor PANTONE333 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {0.43f, 0.0, 0.27f, 0.0}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 333 C", TintTransform = ec }); } }
/// <summary>
/// PANTONE334 is the last property declared. Its C1 array, {1.0, 0.0, 0.6f, 0.03f}, follows the
/// same four-element form as every other getter. As with all the others, each read builds a new
/// function, colour space and colour, and returns the colour.
/// </summary>
public static PDFPantoneColor PANTONE334 { get { PDFExponentialFunction ec = new PDFExponentialFunction(true); ec.C1 = new double[] {1.0, 0.0, 0.6f, 0.03f}; return new PDFPantoneColor(new PDFSeparationColorSpace() { Colorant = "PANTONE 334 C", TintTransform = ec }); } }
}
}
