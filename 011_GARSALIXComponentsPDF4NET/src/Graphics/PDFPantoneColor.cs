/*
 * Supplies a catalogue of named spot colors, each exposed as a static read-only property that
 * builds a new PDFPantoneColor on every read. Every getter follows the same three steps. It
 * creates a PDFExponentialFunction whose C1 array holds four ink amounts in cyan, magenta, yellow,
 * black order. It wraps that function as the TintTransform of a new PDFSeparationColorSpace, whose
 * Colorant comes from TreeNodeStack.SortEmulator called with a per-color number. It then passes
 * the colorspace to the protected constructor, which forwards it to PDFSeparationColor. No state
 * is shared between properties or between calls; only the C1 values and the number differ from one
 * color to the next.
 */
using GARSALIX.Components.PDF4NET.PDFFunctions;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Derives from PDFSeparationColor and adds no fields or behavior of its own beyond the static
	/// factory properties below. Because the constructor is protected, code outside this class and
	/// its subclasses obtains instances only through those properties.
	/// </summary>
	public class PDFPantoneColor : PDFSeparationColor
	{
		/// <summary>
		/// Constructs an instance of PDFPantoneColor class.
		/// </summary>
		/// <param name="separation">Separation colorspace used.</param>
		protected PDFPantoneColor(PDFSeparationColorSpace separation) : base(separation)
		{
		}

		#region Pantone colors
        /// <summary>
        /// Gets Pantone® Yellow. (Cyan=0,Magenta=0.01,Yellow=1,Black=0)
        /// </summary>
        public static PDFPantoneColor Yellow
        {
            // Runs on every read and caches nothing, so two reads of Yellow yield two distinct
            // objects, each with its own function and colorspace.
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Under the PDF exponential function rule, a tint t gives C0 + t^N·(C1 − C0) for
                // each component, so at full tint 1 the output is exactly this array whatever N
                // is. For Yellow that is 0.01 magenta and 1.00 yellow, with cyan and black at 0.
                function.C1 = new double[] { 0.00f, 0.01f, 1.00f, 0.00f };
                // The Colorant is set to the value TreeNodeStack.SortEmulator returns for this
                // property's number; every property in the file passes a distinct number.
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(35799), TintTransform = function };
                // The colorspace is handed to the base PDFSeparationColor through the protected
                // constructor, and the function built above stays attached to it as its
                // TintTransform.
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets Pantone® Yellow 012. (Cyan=0,Magenta=0.04,Yellow=1,Black=0)
        /// </summary>
        public static PDFPantoneColor Yellow012
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Differs from Yellow only in the second element, magenta 0.04 against 0.01, so at
                // full tint the two separations give the same yellow and black with slightly more
                // magenta here.
                function.C1 = new double[] { 0.00f, 0.04f, 1.00f, 0.00f };
                // The object initializer sets Colorant and TintTransform after the parameterless
                // constructor runs, so both are in place before the colorspace reaches the
                // PDFPantoneColor constructor.
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(35832), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets Pantone® Orange 021. (Cyan=0,Magenta=0.53,Yellow=1,Black=0)
        /// </summary>
        public static PDFPantoneColor Orange021
        {
            get
            {
                // Every getter in this file passes the same true argument, so all colors share the
                // same PDFExponentialFunction setup apart from C1.
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Values such as 0.53f are float literals widened to double when the array is
                // built, so each stored number is the float's value, which can differ very
                // slightly from the decimal written.
                function.C1 = new double[] { 0.00f, 0.53f, 1.00f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(35873), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets Pantone® Warm Red. (Cyan=0,Magenta=0.75,Yellow=0.9,Black=0)
        /// </summary>
        public static PDFPantoneColor WarmRed
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Cyan and black stay 0, so at full tint only the second and third outputs,
                // magenta 0.75 and yellow 0.90, are non-zero.
                function.C1 = new double[] { 0.00f, 0.75f, 0.90f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(35914), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets Pantone® Red 032. (Cyan=0,Magenta=0.9,Yellow=0.86,Black=0)
        /// </summary>
        public static PDFPantoneColor Red032
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The first element is the int literal 0 rather than 0.00f; C# converts it
                // implicitly to the double 0.0, so the array has the same shape as the others.
                function.C1 = new double[] { 0, 0.90f, 0.86f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(35951), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets Pantone® Rubine Red. (Cyan=0,Magenta=1,Yellow=0.15,Black=0.04)
        /// </summary>
        public static PDFPantoneColor RubineRed
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Like every C1 array here, it keeps all four elements even where they are zero,
                // so each position lines up with the cyan, magenta, yellow, black order. This one
                // carries black 0.04.
                function.C1 = new double[] { 0.00f, 1.00f, 0.15f, 0.04f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(35986), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets Pantone® Rhodamine Red. (Cyan=0.03,Magenta=0.89,Yellow=0,Black=0)
        /// </summary>
        public static PDFPantoneColor RhodamineRed
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Cyan 0.03 is the only non-zero cyan among the red entries; because cyan comes
                // first, swapping it with the magenta 0.89 would describe a different color.
                function.C1 = new double[] { 0.03f, 0.89f, 0.00f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(36027), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets Pantone® Purple. (Cyan=0.38,Magenta=0.88,Yellow=0,Black=0)
        /// </summary>
        public static PDFPantoneColor Purple
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Both leading components are non-zero here, so at full tint the output is {0.38,
                // 0.88, 0, 0}.
                function.C1 = new double[] { 0.38f, 0.88f, 0.00f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(36074), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets Pantone® Violet. (Cyan=0.98,Magenta=1,Yellow=0,Black=0)
        /// </summary>
        public static PDFPantoneColor Violet
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Compared with Purple, cyan rises from 0.38 to 0.98 and magenta from 0.88 to
                // 1.00, while yellow and black stay 0.
                function.C1 = new double[] { 0.98f, 1.00f, 0.00f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(36107), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets Pantone® Blue 072. (Cyan=1, Magenta=0.88, Yellow=0, Black=0.05)
        /// </summary>
        public static PDFPantoneColor Blue072
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Cyan is at its maximum of 1.00 and black is 0.05; summed, the full-tint
                // components come to 1.00 + 0.88 + 0.05 = 1.93.
                function.C1 = new double[] { 1.00f, 0.88f, 0.00f, 0.05f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(36140), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets Pantone® Reflex Blue. (Cyan=1,Magenta=0.73,Yellow=0,Black=0.02)
        /// </summary>
        public static PDFPantoneColor ReflexBlue
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Same shape as Blue072, with magenta lowered to 0.73 and black to 0.02; only
                // those two positions separate the two blues at full tint.
                function.C1 = new double[] { 1.00f, 0.73f, 0.00f, 0.02f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(36177), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets Pantone® Process Blue. (Cyan=1,Magenta=0.1,Yellow=0,Black=0.1)
        /// </summary>
        public static PDFPantoneColor ProcessBlue
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Magenta and black are both 0.10, so at full tint the second and fourth outputs
                // are equal while cyan stays at 1.00.
                function.C1 = new double[] { 1.00f, 0.10f, 0.00f, 0.10f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(36220), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets Pantone® Green. (Cyan=1,Magenta=0,Yellow=0.59,Black=0)
        /// </summary>
        public static PDFPantoneColor Green
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Cyan 1.00 with yellow 0.59 and no magenta; HexachromeGreen further down uses
                // cyan 0.93 with yellow 1.00, so the two greens differ in both positions.
                function.C1 = new double[] { 1.00f, 0.00f, 0.59f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(36265), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets Pantone® Black. (Cyan=0,Magenta=0.13,Yellow=0.49,Black=0.98)
        /// </summary>
        public static PDFPantoneColor Black
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Black is 0.98 rather than 1.00, with magenta 0.13 and yellow 0.49 added;
                // ProcessBlack below sets only the fourth component, at 1.00.
                function.C1 = new double[] { 0.00f, 0.13f, 0.49f, 0.98f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(36296), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }

        #endregion

        /// <summary>
        /// Gets Pantone® Color Process Yellow. (Cyan=0,Magenta=0,Yellow=1,Black=0)
        /// </summary>
        public static PDFPantoneColor ProcessYellow
        {
            // Declared between the Pantone and Hexachrome regions; #region markers only group code
            // in the editor and change nothing about how these properties compile or behave.
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Only the third element is non-zero, unlike Yellow whose magenta is 0.01, so at
                // full tint this separation yields yellow 1.00 with the other three outputs at 0.
                function.C1 = new double[] { 0.00f, 0.00f, 1.00f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(36327), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }

        /// <summary>
        /// Gets Pantone® Color Process Magenta. (Cyan=0,Magenta=1,Yellow=0,Black=0)
        /// </summary>
        public static PDFPantoneColor ProcessMagenta
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // A single non-zero position, magenta 1.00; RubineRed differs from it by adding
                // yellow 0.15 and black 0.04.
                function.C1 = new double[] { 0.00f, 1.00f, 0.00f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(36376), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets Pantone® Color Process Cyan. (Cyan=1,Magenta=0,Yellow=0,Black=0)
        /// </summary>
        public static PDFPantoneColor ProcessCyan
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Full cyan with the other three components at 0; HexachromeCyan below is
                // identical except that cyan is 0.98.
                function.C1 = new double[] { 1.00f, 0.00f, 0.00f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(36427), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }

        /// <summary>
        /// Gets Pantone® Color Process Black. (Cyan=0,Magenta=0,Yellow=0, Black=1)
        /// </summary>
        public static PDFPantoneColor ProcessBlack
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The only non-zero full-tint output is the fourth, 1.00; HexachromeBlack adds
                // 0.01 to each of the other three.
                function.C1 = new double[] { 0.00f, 0.00f, 0.00f, 1.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(36472), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }

        #region Hexachrome colors
        /// <summary>
        /// Gets Hexachrome Yellow. (Cyan=0, Magenta=0.01, Yellow=0.98,Black=0)
        /// </summary>
        public static PDFPantoneColor HexachromeYellow
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Matches Yellow except that the third element is 0.98 instead of 1.00; magenta is
                // 0.01 in both.
                function.C1 = new double[] { 0.00f, 0.01f, 0.98f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(36519), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets Hexachrome Orange. (Cyan=0, Magenta=0.52, Yellow=1, Black=0)
        /// </summary>
        public static PDFPantoneColor HexachromeOrange
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Magenta 0.52 with full yellow, one hundredth below Orange021's 0.53; the two
                // arrays otherwise agree.
                function.C1 = new double[] { 0.00f, 0.52f, 1.00f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(36574), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets Pantone® Hexachrome Magenta. (Cyan=0, Magenta=0.97, Yellow=0, Black=0)
        /// </summary>
        public static PDFPantoneColor HexachromeMagenta
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Only magenta is set, at 0.97 rather than the 1.00 of ProcessMagenta.
                function.C1 = new double[] { 0.00f, 0.97f, 0.00f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(36629), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets Pantone® Hexachrome Cyan. (Cyan=0.98, Magenta=0, Yellow=0, Black=0)
        /// </summary>
        public static PDFPantoneColor HexachromeCyan
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // This entry and HexachromeGreen are the only Hexachrome colors with cyan above
                // 0.01, at 0.98 and 0.93.
                function.C1 = new double[] { 0.98f, 0.00f, 0.00f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(36686), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
		/// Gets Pantone® Hexachrome Green. (Cyan=0.93, Magenta=0, Yellow=1, Black=0)
		/// </summary>
		public static PDFPantoneColor HexachromeGreen
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Cyan 0.93 and yellow 1.00 with no magenta or black, so at full tint the output
                // is {0.93, 0, 1.00, 0}.
                function.C1 = new double[] { 0.93f, 0.00f, 1.00f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(36737), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets Pantone® Hexachrome Black. (Cyan=0.01, Magenta=0.01, Yellow=0.01, Black=1)
        /// </summary>
        public static PDFPantoneColor HexachromeBlack
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Every element is non-zero: 0.01 for each of cyan, magenta and yellow and 1.00
                // for black, giving a full-tint total of 1.03.
                function.C1 = new double[] { 0.01f, 0.01f, 0.01f, 1.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(36790), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }


        #endregion

        #region PANTONE colors. Nearest CMYK equivalents.

        /// <summary>
        /// Gets PANTONE® 100. (Cyan=0, Magenta=0, Yellow=0.51, Black=0)
        /// </summary>
        public static PDFPantoneColor PANTONE100
        {
            // Property names in this region join the PANTONE prefix and the number. Declaration
            // order is not numeric, since 1205 through 1265 sit between 126 and 127.
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Only yellow is set, at 0.51; 101 and 102 keep the same zero pattern while yellow
                // rises to 0.79 and 0.95.
                function.C1 = new double[] { 0.00f, 0.00f, 0.51f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(36843), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 101. (Cyan=0, Magenta=0, Yellow=0.79, Black=0)
        /// </summary>
        public static PDFPantoneColor PANTONE101
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Yellow 0.79 is the middle step of the 100 to 102 sequence, and the other three
                // outputs are 0 at full tint.
                function.C1 = new double[] { 0.00f, 0.00f, 0.79f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(36870), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 102. (Cyan=0, Magenta=0, Yellow=0.95, Black=0)
        /// </summary>
        public static PDFPantoneColor PANTONE102
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Yellow 0.95 is the highest of 100 to 102 yet still below ProcessYellow's 1.00;
                // cyan, magenta and black are 0.
                function.C1 = new double[] { 0.00f, 0.00f, 0.95f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(36897), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 103. (Cyan=0, Magenta=0.03, Yellow=1, Black=0.18)
        /// </summary>
        public static PDFPantoneColor PANTONE103
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Starts a run, 103 to 105, that fixes magenta 0.03 and yellow 1.00 and varies
                // only black: 0.18 here, then 0.30, then 0.50.
                function.C1 = new double[] { 0.00f, 0.03f, 1.00f, 0.18f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(36924), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 104. (Cyan=0, Magenta=0.03, Yellow=1, Black=0.30)
        /// </summary>
        public static PDFPantoneColor PANTONE104
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Black 0.30 sits between 103's 0.18 and 105's 0.50; the first three elements
                // match both neighbors.
                function.C1 = new double[] { 0.00f, 0.03f, 1.00f, 0.30f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(36951), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 105. (Cyan=0, Magenta=0.03, Yellow=1, Black=0.50)
        /// </summary>
        public static PDFPantoneColor PANTONE105
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Black 0.50 is the largest in the 103 to 105 run, so the full-tint output is {0,
                // 0.03, 1.00, 0.50}.
                function.C1 = new double[] { 0.00f, 0.03f, 1.00f, 0.50f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(36978), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 106. (Cyan=0, Magenta=0.02, Yellow=0.69, Black=0)
        /// </summary>
        public static PDFPantoneColor PANTONE106
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Black returns to 0 here; 106 to 108 rise in magenta through 0.02, 0.04 and 0.06
                // and in yellow through 0.69, 0.79 and 0.95.
                function.C1 = new double[] { 0.00f, 0.02f, 0.69f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(37005), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 107. (Cyan=0, Magenta=0.04, Yellow=0.79, Black=0)
        /// </summary>
        public static PDFPantoneColor PANTONE107
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Magenta 0.04 and yellow 0.79; the yellow equals PANTONE101's and the magenta
                // equals Yellow012's.
                function.C1 = new double[] { 0.00f, 0.04f, 0.79f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(37032), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 108. (Cyan=0, Magenta=0.06, Yellow=0.95, Black=0)
        /// </summary>
        public static PDFPantoneColor PANTONE108
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Magenta 0.06 with yellow 0.95; setting the magenta to 0 would give the same
                // array as PANTONE102.
                function.C1 = new double[] { 0.00f, 0.06f, 0.95f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(37059), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 109. (Cyan=0, Magenta=0.10, Yellow=1, Black=0)
        /// </summary>
        public static PDFPantoneColor PANTONE109
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Magenta 0.10 with full yellow and no black; the next three entries keep full
                // yellow and add black 0.07, 0.27 and 0.38.
                function.C1 = new double[] { 0.00f, 0.10f, 1.00f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(37086), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 110. (Cyan=0, Magenta=0.12, Yellow=1, Black=0.07)
        /// </summary>
        public static PDFPantoneColor PANTONE110
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Black 0.07 and magenta 0.12; summing the four elements gives 0 + 0.12 + 1.00 +
                // 0.07 = 1.19.
                function.C1 = new double[] { 0.00f, 0.12f, 1.00f, 0.07f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(37113), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 111. (Cyan=0, Magenta=0.11, Yellow=1, Black=0.27)
        /// </summary>
        public static PDFPantoneColor PANTONE111
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Compared with 110, magenta drops by 0.01 to 0.11 while black rises by 0.20 to
                // 0.27.
                function.C1 = new double[] { 0.00f, 0.11f, 1.00f, 0.27f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(37140), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 112. (Cyan=0, Magenta=0.10, Yellow=1, Black=0.38)
        /// </summary>
        public static PDFPantoneColor PANTONE112
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Magenta 0.10 matches PANTONE109, so the two arrays differ only in black, 0.38
                // here against 0.
                function.C1 = new double[] { 0.00f, 0.10f, 1.00f, 0.38f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(37167), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 113. (Cyan=0, Magenta=0.07, Yellow=0.66, Black=0)
        /// </summary>
        public static PDFPantoneColor PANTONE113
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // No black again; 113 to 115 step magenta through 0.07, 0.08 and 0.09 and yellow
                // through 0.66, 0.73 and 0.80.
                function.C1 = new double[] { 0.00f, 0.07f, 0.66f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(37194), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 114. (Cyan=0, Magenta=0.08, Yellow=0.73, Black=0)
        /// </summary>
        public static PDFPantoneColor PANTONE114
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // The middle of the 113 to 115 run, with magenta 0.08 and yellow 0.73 and the
                // first and last elements at 0.
                function.C1 = new double[] { 0.00f, 0.08f, 0.73f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(37221), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 115. (Cyan=0, Magenta=0.09, Yellow=0.80, Black=0)
        /// </summary>
        public static PDFPantoneColor PANTONE115
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Yellow is written 0.80f; the trailing zero changes nothing, because 0.80f and
                // 0.8f are the same float.
                function.C1 = new double[] { 0.00f, 0.09f, 0.80f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(37248), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 116. (Cyan=0, Magenta=0.16, Yellow=1, Black=0)
        /// </summary>
        public static PDFPantoneColor PANTONE116
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Magenta 0.16 with full yellow and no black; 117 and 118 keep full yellow, raise
                // magenta to 0.18 and add black 0.15 and 0.27.
                function.C1 = new double[] { 0.00f, 0.16f, 1.00f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(37275), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 117. (Cyan=0, Magenta=0.18, Yellow=1, Black=0.15)
        /// </summary>
        public static PDFPantoneColor PANTONE117
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Black 0.15 and magenta 0.18, so at full tint the non-zero outputs are the
                // second, third and fourth.
                function.C1 = new double[] { 0.00f, 0.18f, 1.00f, 0.15f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(37302), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 118. (Cyan=0, Magenta=0.18, Yellow=1, Black=0.27)
        /// </summary>
        public static PDFPantoneColor PANTONE118
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Same magenta and yellow as 117; only black differs, 0.27 here against 0.15.
                function.C1 = new double[] { 0.00f, 0.18f, 1.00f, 0.27f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(37329), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 119. (Cyan=0, Magenta=0.12, Yellow=1, Black=0.49)
        /// </summary>
        public static PDFPantoneColor PANTONE119
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Black 0.49 is the largest among 109 to 119, while magenta falls back to 0.12.
                function.C1 = new double[] { 0.00f, 0.12f, 1.00f, 0.49f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(37356), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 120. (Cyan=0, Magenta=0.09, Yellow=0.58, Black=0)
        /// </summary>
        public static PDFPantoneColor PANTONE120
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // 120 to 123 have no black and rise in magenta through 0.09, 0.11, 0.17 and 0.24
                // and in yellow through 0.58, 0.69, 0.80 and 0.94.
                function.C1 = new double[] { 0.00f, 0.09f, 0.58f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(37383), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 121. (Cyan=0, Magenta=0.11, Yellow=0.69, Black=0)
        /// </summary>
        public static PDFPantoneColor PANTONE121
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Yellow 0.69 matches PANTONE106's, while magenta is higher here, 0.11 against
                // 0.02.
                function.C1 = new double[] { 0.00f, 0.11f, 0.69f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(37410), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 122. (Cyan=0, Magenta=0.17, Yellow=0.8, Black=0)
        /// </summary>
        public static PDFPantoneColor PANTONE122
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Yellow is written 0.80f in code and 0.8 in the summary; both denote the same
                // float value.
                function.C1 = new double[] { 0.00f, 0.17f, 0.80f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(37437), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 123. (Cyan=0, Magenta=0.24, Yellow=0.94, Black=0)
        /// </summary>
        public static PDFPantoneColor PANTONE123
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Magenta 0.24 and yellow 0.94 end the 120 to 123 run; cyan stays 0, as in every
                // PANTONE-numbered entry.
                function.C1 = new double[] { 0.00f, 0.24f, 0.94f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(37464), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 124. (Cyan=0, Magenta=0.28, Yellow=1, Black=0.06)
        /// </summary>
        public static PDFPantoneColor PANTONE124
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Adds black 0.06 to magenta 0.28 and full yellow; 125 and 126 keep yellow at 1.00
                // and move to black 0.26 and 0.37.
                function.C1 = new double[] { 0.00f, 0.28f, 1.00f, 0.06f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(37491), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 125. (Cyan=0, Magenta=0.26, Yellow=1, Black=0.26)
        /// </summary>
        public static PDFPantoneColor PANTONE125
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Magenta and black are both 0.26, so the second and fourth full-tint outputs are
                // equal.
                function.C1 = new double[] { 0.00f, 0.26f, 1.00f, 0.26f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(37518), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 126. (Cyan=0, Magenta=0.25, Yellow=1, Black=0.37)
        /// </summary>
        public static PDFPantoneColor PANTONE126
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Magenta 0.25 with black 0.37; the four elements sum to 0 + 0.25 + 1.00 + 0.37 =
                // 1.62.
                function.C1 = new double[] { 0.00f, 0.25f, 1.00f, 0.37f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(37545), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 1205. (Cyan=0, Magenta=0.05, Yellow=0.31, Black=0)
        /// </summary>
        public static PDFPantoneColor PANTONE1205
        {
            // Declared after 126 yet built the same way; the out-of-order placement does not
            // affect lookup, since each color is a separate property reached by name.
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Magenta 0.05 and yellow 0.31, the lowest yellow among the numbered PANTONE
                // entries; 1215 to 1235 raise both values.
                function.C1 = new double[] { 0.00f, 0.05f, 0.31f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(37572), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 1215. (Cyan=0, Magenta=0.09, Yellow=0.45, Black=0)
        /// </summary>
        public static PDFPantoneColor PANTONE1215
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Magenta 0.09 and yellow 0.45 with no black, keeping the same pattern of zeros as
                // 1205.
                function.C1 = new double[] { 0.00f, 0.09f, 0.45f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(37601), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 1225. (Cyan=0, Magenta=0.17, Yellow=0.62, Black=0)
        /// </summary>
        public static PDFPantoneColor PANTONE1225
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Magenta 0.17 with yellow 0.62; the yellow is still below full, unlike 1245 to
                // 1265.
                function.C1 = new double[] { 0.00f, 0.17f, 0.62f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(37630), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 1235. (Cyan=0, Magenta=0.29, Yellow=0.91, Black=0)
        /// </summary>
        public static PDFPantoneColor PANTONE1235
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Magenta 0.29 and yellow 0.91 close the black-free part of the 1205 to 1265
                // sequence.
                function.C1 = new double[] { 0.00f, 0.29f, 0.91f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(37659), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 1245. (Cyan=0, Magenta=0.28, Yellow=1, Black=0.18)
        /// </summary>
        public static PDFPantoneColor PANTONE1245
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Yellow reaches 1.00 and black 0.18 appears; 1255 and 1265 keep magenta at 0.27
                // and raise black to 0.34 and 0.51.
                function.C1 = new double[] { 0.00f, 0.28f, 1.00f, 0.18f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(37688), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 1255. (Cyan=0, Magenta=0.27, Yellow=1, Black=0.34)
        /// </summary>
        public static PDFPantoneColor PANTONE1255
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Black 0.34 lies between 1245's 0.18 and 1265's 0.51, and magenta 0.27 is shared
                // with 1265.
                function.C1 = new double[] { 0.00f, 0.27f, 1.00f, 0.34f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(37717), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 1265. (Cyan=0, Magenta=0.27, Yellow=1, Black=0.51)
        /// </summary>
        public static PDFPantoneColor PANTONE1265
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Black 0.51 is the highest among the numbered PANTONE entries, so at full tint
                // the output is {0, 0.27, 1.00, 0.51}.
                function.C1 = new double[] { 0.00f, 0.27f, 1.00f, 0.51f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(37746), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 127. (Cyan=0, Magenta=0.07, Yellow=0.50, Black=0)
        /// </summary>
        public static PDFPantoneColor PANTONE127
        {
            // Resumes the 1xx sequence after the 1205 to 1265 block.
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Magenta 0.07 and yellow 0.50; 128 raises them to 0.11 and 0.65.
                function.C1 = new double[] { 0.00f, 0.07f, 0.50f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(37775), TintTransform = function };
                return new PDFPantoneColor(workspace);
            }
        }
        /// <summary>
        /// Gets PANTONE® 128. (Cyan=0, Magenta=0.11, Yellow=0.65, Black=0)
        /// </summary>
        public static PDFPantoneColor PANTONE128
        {
            get
            {
                PDFExponentialFunction function = new PDFExponentialFunction(true);
                // Magenta 0.11 and yellow 0.65, so this array differs from PANTONE121's only in
                // yellow, 0.65 here against 0.69.
                function.C1 = new double[] { 0.00f, 0.11f, 0.65f, 0.00f };
                PDFSeparationColorSpace workspace = new PDFSeparationColorSpace() { Colorant = GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(37802), TintTransform = function };
                // As with every getter here, the returned instance is new and shares no function
                // or colorspace object with earlier reads, so altering one does not change what
                // the next read of PANTONE128 returns.
                return new PDFPantoneColor(workspace);
            }
        }
        #endregion
	}
}
