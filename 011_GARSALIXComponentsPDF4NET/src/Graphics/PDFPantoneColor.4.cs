/*
 * Supplies a set of fixed spot colours as static read-only properties of PDFPantoneColor, all
 * built by the same three-step recipe. Each getter first creates a PDFExponentialFunction and sets
 * its C1 array to four constant components. It then wraps that function as the TintTransform of a
 * new PDFSeparationColorSpace, whose Colorant is whatever TreeNodeStack.SortEmulator returns for a
 * per-colour integer. Finally it passes that colour space to the PDFPantoneColor constructor. The
 * properties share no state and cache nothing, so they can be read in any order and each read
 * allocates new objects.
 */
namespace GARSALIX.Components.PDF4NET.Graphics
{
	public partial class PDFPantoneColor : PDFSeparationColor
	{
		/// <summary>
		/// Every read runs this body again and returns a new PDFPantoneColor. Two reads of
		/// PANTONE201 therefore give distinct objects, and changing one leaves later reads
		/// unaffected. A caller that needs one shared instance must keep the returned value itself.
		/// </summary>
		public static PDFPantoneColor PANTONE201 {
			get {
				// The true argument goes unchanged to the PDFExponentialFunction constructor,
				// which decides what it controls. Every getter in this set passes the same value.
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				// C1 is the function's output at full tint. The PDF Type 2 rule gives output = C0
				// + t^N × (C1 − C0). If C0 is all zeros and N is 1, a tint of 0.5 here yields 0,
				// 0.5, 0.315 and 0.145. C0 and N are not set in this getter.
				tf.C1 = new double[] {
					0,
					1.0,
					0.63f,
					0.29f
				};
				// The colorant name is not written out here; it is the return value of
				// SortEmulator for this integer, and each getter passes its own integer. The
				// object initializer assigns Colorant and TintTransform after the parameterless
				// constructor has run.
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (41136), TintTransform = tf };
				// The colour space and its function are handed to the PDFPantoneColor constructor,
				// and this getter keeps no other reference to them.
				return new PDFPantoneColor (cs);
			}
		}

		/// <summary>
		/// Built like PANTONE201. Here and in every property below, only the four C1 values and the
		/// integer given to SortEmulator change.
		/// </summary>
		public static PDFPantoneColor PANTONE202 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				// The literals are mixed: 0 and 1.0 store exactly, while 0.61f and 0.43f are float
				// literals widened to double. The array therefore holds the float's value, so
				// 0.61f is stored as about 0.6100000143, not 0.61.
				tf.C1 = new double[] {
					0,
					1.0,
					0.61f,
					0.43f
				};
				// This integer is the only thing that links the property to its colorant. A copied
				// getter that keeps it passes SortEmulator the same argument as PANTONE202.
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (41163), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		/// <summary>
		/// PANTONE203 is the first property here whose C1 has both outer entries at zero.
		/// </summary>
		public static PDFPantoneColor PANTONE203 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				// At full tint only the middle two outputs are non-zero, 0.34 and 0.03 as widened
				// floats. At a tint of 0.5, with C0 zero and N equal to 1, they become 0.17 and
				// 0.015.
				tf.C1 = new double[] {
					0,
					0.34f,
					0.03f,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (41190), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE204 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				// Differs from PANTONE203 only in the second entry, 0.58 against 0.34, so the two
				// colours give the same third and fourth outputs at any tint.
				tf.C1 = new double[] {
					0,
					0.58f,
					0.03f,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (41217), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		/// <summary>
		/// PANTONE205 keeps the PANTONE203 pattern and raises the second entry to 0.84 and the
		/// third to 0.09.
		/// </summary>
		public static PDFPantoneColor PANTONE205 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0,
					0.84f,
					0.09f,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (41244), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE206 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				// Under PDF rules, a tint transform must return as many values as its colour
				// space's alternate space has components. Every array in this set has exactly four
				// entries, so a change of length in one getter alone would break that match for
				// that colour.
				tf.C1 = new double[] {
					0,
					1.0,
					0.38f,
					0.03f
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (41271), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE207 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0,
					1.0,
					0.43f,
					0.19f
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (41298), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE208 {
			get {
				// Here the third and fourth entries are nearly equal, 0.36 and 0.37. At a tint of
				// 0.5, with C0 zero and N equal to 1, the outputs are 0, 0.5, 0.18 and 0.185.
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0,
					1.0,
					0.36f,
					0.37f
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (41325), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE209 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0,
					1.0,
					0.34f,
					0.53f
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (41352), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE210 {
			get {
				// Every C1 entry in this set lies between 0 and 1.0 inclusive, which keeps each
				// output of the linear case within that range for tints from 0 to 1.
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0,
					0.39f,
					0.06f,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (41379), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE211 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0,
					0.55f,
					0.08f,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (41406), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE212 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0,
					0.72f,
					0.11f,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (41433), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		/// <summary>
		/// PANTONE213 repeats the zero-first, zero-last layout, with the larger middle values 0.95
		/// and 0.27.
		/// </summary>
		public static PDFPantoneColor PANTONE213 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0,
					0.95f,
					0.27f,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (41460), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE214 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0,
					1.0,
					0.34f,
					0.08f
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (41487), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE215 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0,
					1.0,
					0.35f,
					0.27f
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (41514), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE216 {
			get {
				// The second entry is 0.95 here rather than the 1.0 used by neighbouring colours
				// such as PANTONE215 and PANTONE220.
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0,
					0.95f,
					0.4f,
					0.49f
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (41541), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE217 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				// Only the second entry is non-zero. At a tint of 0.5, with C0 zero and N equal to
				// 1, the outputs are 0, 0.14, 0 and 0.
				tf.C1 = new double[] {
					0,
					0.28f,
					0,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (41568), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE218 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				// PANTONE218 is the first property here with a non-zero first entry, the float
				// literal 0.02f, which is stored as its widened double.
				tf.C1 = new double[] {
					0.02f,
					0.61f,
					0,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (41595), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE219 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0.01f,
					0.88f,
					0,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (41622), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		/// <summary>
		/// Built like the rest, with C1 set to 0, 1.0, 0.13 and 0.17.
		/// </summary>
		public static PDFPantoneColor PANTONE220 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0,
					1.0,
					0.13f,
					0.17f
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (41649), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE221 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0,
					1.0,
					0.15f,
					0.3f
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (41676), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE222 {
			get {
				// PANTONE222 has the largest fourth entry of its neighbours, 0.59. At full tint
				// the outputs are 0, 1.0, 0.1 and 0.59, with the float literals widened.
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0,
					1.0,
					0.1f,
					0.59f
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (41703), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE223 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0,
					0.46f,
					0,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (41730), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE224 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0.01f,
					0.63f,
					0,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (41757), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE225 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0.01f,
					0.83f,
					0,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (41784), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE226 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				// Only the second entry is set, 0.99f, which is stored as the float's widened
				// value rather than exactly 0.99.
				tf.C1 = new double[] {
					0,
					0.99f,
					0,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (41811), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE227 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0,
					1.0,
					0.07f,
					0.19f
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (41838), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE228 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0,
					1.0,
					0.04f,
					0.41f
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (41865), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE229 {
			get {
				// Same pattern as PANTONE227 and PANTONE228, with the fourth entry now 0.6.
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0,
					1.0,
					0.15f,
					0.6f
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (41892), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE230 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0,
					0.34f,
					0,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (41919), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE231 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0.01f,
					0.52f,
					0,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (41946), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE232 {
			get {
				// Both outer-left entries are non-zero floats here, 0.03 and 0.67, and the last
				// two are exactly zero.
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0.03f,
					0.67f,
					0,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (41973), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE233 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				// PANTONE233 combines a first entry of 0.11 with a second entry of exactly 1.0. At
				// a tint of 0.5, with C0 zero and N equal to 1, the outputs are 0.055, 0.5, 0 and
				// 0.
				tf.C1 = new double[] {
					0.11f,
					1.0,
					0,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (42000), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE234 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				// All four positions are non-zero except the third, so at full tint the outputs
				// are 0.06, 1.0, 0 and 0.26.
				tf.C1 = new double[] {
					0.06f,
					1.0,
					0,
					0.26f
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (42027), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE235 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0.05f,
					1.0,
					0,
					0.4f
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (42054), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE236 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0.01f,
					0.3f,
					0,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (42081), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE237 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0.03f,
					0.49f,
					0,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (42108), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE238 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0.06f,
					0.63f,
					0,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (42135), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE239 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				// At a tint of 0.25, with C0 zero and N equal to 1, these give 0.0275, 0.1975, 0
				// and 0.
				tf.C1 = new double[] {
					0.11f,
					0.79f,
					0,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (42162), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE240 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0.18f,
					0.94f,
					0,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (42189), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		/// <summary>
		/// Built like PANTONE201, with C1 set to 0.27, 1.0, 0 and 0.02.
		/// </summary>
		public static PDFPantoneColor PANTONE241 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0.27f,
					1.0,
					0,
					0.02f
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (42216), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE242 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0.1f,
					1.0,
					0,
					0.49f
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (42243), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		/// <summary>
		/// Declared after PANTONE242 and before PANTONE243. Each property stands alone, so this
		/// order in the source has no effect on behaviour.
		/// </summary>
		public static PDFPantoneColor PANTONE2365 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0.02f,
					0.27f,
					0,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (42270), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE2375 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0.1f,
					0.57f,
					0,
					0
				};
				// This integer is 29 above PANTONE2365's, whereas earlier neighbours differ by 27.
				// Each is a fixed literal, not derived from the property name, so moving getters
				// around keeps each colour's own argument.
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (42299), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE2385 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0.19f,
					0.79f,
					0,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (42328), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE2395 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0.27f,
					0.95f,
					0,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (42357), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE2405 {
			get {
				// At full tint the outputs are 0.34, 1.0, 0 and 0, the float 0.34f being stored as
				// its widened double.
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0.34f,
					1.0,
					0,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (42386), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE2415 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0.33f,
					1.0,
					0,
					0.08f
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (42415), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE2425 {
			get {
				// The first entry, 0.37, is the largest so far in this family, alongside a fourth
				// entry of 0.26.
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0.37f,
					1.0,
					0,
					0.26f
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (42444), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE243 {
			get {
				// PANTONE243 starts a run of lighter colours whose second entries stay well below
				// 1.0.
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0.05f,
					0.29f,
					0,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (42473), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE244 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0.09f,
					0.38f,
					0,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (42500), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE245 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0.14f,
					0.53f,
					0,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (42527), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		/// <summary>
		/// Built like PANTONE201, with C1 set to 0.29, 0.9, 0 and 0.
		/// </summary>
		public static PDFPantoneColor PANTONE246 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0.29f,
					0.9f,
					0,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (42554), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE247 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0.36f,
					1.0,
					0,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (42581), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE248 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				// PANTONE248 and PANTONE249 share a first entry of 0.4 and a second entry of 1.0,
				// and differ only in the fourth entry, 0.02 against 0.28.
				tf.C1 = new double[] {
					0.4f,
					1.0,
					0,
					0.02f
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (42608), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE249 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0.4f,
					1.0,
					0,
					0.28f
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (42635), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE250 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				// This property has the smallest second entry in the set, 0.18. At a tint of 0.5,
				// with C0 zero and N equal to 1, the outputs are 0.025, 0.09, 0 and 0.
				tf.C1 = new double[] {
					0.05f,
					0.18f,
					0,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (42662), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE251 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0.13f,
					0.39f,
					0,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (42689), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		/// <summary>
		/// Built like PANTONE201, with C1 set to 0.24, 0.56, 0 and 0.
		/// </summary>
		public static PDFPantoneColor PANTONE252 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				tf.C1 = new double[] {
					0.24f,
					0.56f,
					0,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (42716), TintTransform = tf };
				return new PDFPantoneColor (cs);
			}
		}

		public static PDFPantoneColor PANTONE253 {
			get {
				var tf = new PDF4NET.PDFFunctions.PDFExponentialFunction (true);
				// PANTONE253 follows the same pattern as PANTONE251 and PANTONE252, with larger
				// values: at full tint the outputs are 0.43, 0.95, 0 and 0, the float literals
				// widened.
				tf.C1 = new double[] {
					0.43f,
					0.95f,
					0,
					0
				};
				var cs = new PDFSeparationColorSpace (){ Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator (42743), TintTransform = tf };
				// Like every other getter, this one builds a new function, colour space and colour
				// on each read. Adding a colour means copying this shape with new C1 values and
				// its own SortEmulator argument.
				return new PDFPantoneColor (cs);
			}
		}
	}
}
