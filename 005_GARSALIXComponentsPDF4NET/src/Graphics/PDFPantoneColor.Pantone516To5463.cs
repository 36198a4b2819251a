
/*
 * Supplies ready-made spot colours as static read-only properties of PDFPantoneColor, one per
 * colorant in this range. Each getter builds a new PDFExponentialFunction and fills its C1 array
 * with four output values. It then wraps that function, together with a colorant name, in a new
 * PDFSeparationColorSpace and hands the space to the PDFPantoneColor constructor. Nothing is
 * cached or shared between reads, so every property access allocates its own objects and no
 * property depends on another. The getters take no input and need no call order.
 */
using GARSALIX.Components.PDF4NET.PDFFunctions;

namespace GARSALIX.Components.PDF4NET.Graphics
{

    public partial class PDFPantoneColor : PDFSeparationColor
    {

        #region Methods
        /// <summary>
        /// Each read of this property returns a newly constructed PDFPantoneColor, so two reads
        /// never give the same reference. Code that compares colours by reference will treat them
        /// as different. The function and colour-space objects behind one instance are separate
        /// objects from those behind another. Every property in this file follows this same
        /// pattern.
        /// </summary>
        public static PDFPantoneColor PANTONE516
        { get {
                // The tint transform is built before the colour space because the initializer
                // below takes it as the TintTransform value. Creating it inside the getter means
                // the C1 array set next belongs to this one colour only.
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                // In a PDF exponential function, C1 is the output at input 1.0, so these four
                // values are what the full tint of this separation maps to. Every C1 value in this
                // file lies between 0 and 1 inclusive. The long decimals are single-precision
                // values widened to double: 0.029999999329447746 is 0.03f, so C1[0] == 0.03 is
                // false while C1[0] == (double)0.03f is true.
                tintTransform_.C1 = new double[] {
                        0.029999999329447746,
                        0.27000001072883606,
                        0,
                        0};
                // The object initializer sets Colorant and TintTransform on the new colour space
                // before the PDFPantoneColor constructor receives it. Colorant is used verbatim as
                // the separation name, so its spacing and trailing letter must stay as written. In
                // every property in this file, the number inside the Colorant string equals the
                // digits in the property name.
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 516 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 here is {0, 0.18, 0, 0}: only component 1 is non-zero, and 0.18000000715255737 is
        /// 0.18f widened to double. At full tint the output therefore has a single non-zero
        /// component.
        /// </summary>
        public static PDFPantoneColor PANTONE517
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0,
                        0.18000000715255737,
                        0,
                        0};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 517 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.75, 1, 0.7, 0.15}, with all four components non-zero and component 1 at its
        /// maximum of 1. 0.75 and 1 are exact in single precision, so they carry no trailing
        /// digits, unlike 0.699999988079071 (0.7f).
        /// </summary>
        public static PDFPantoneColor PANTONE5115
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.75,
                        1,
                        0.699999988079071,
                        0.15000000596046448};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 5115 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.65, 0.86, 0.49, 0}. The properties from here through PANTONE5175 form a run in
        /// which each of the first three components shrinks from one property to the next while
        /// component 3 stays 0.
        /// </summary>
        public static PDFPantoneColor PANTONE5125
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.6499999761581421,
                        0.8600000143051147,
                        0.49000000953674316,
                        0};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 5125 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.47, 0.64, 0.28, 0}. Each of the first three values is below the matching
        /// PANTONE5125 value (0.65, 0.86, 0.49), continuing the descending run.
        /// </summary>
        public static PDFPantoneColor PANTONE5135
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.4699999988079071,
                        0.6399999856948853,
                        0.2800000011920929,
                        0};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 5135 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.30, 0.44, 0.13, 0}. 0.30000001192092896 is 0.3f widened to double; the same
        /// literal appears in several other properties of this file.
        /// </summary>
        public static PDFPantoneColor PANTONE5145
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.30000001192092896,
                        0.4399999976158142,
                        0.12999999523162842,
                        0};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 5145 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.17, 0.29, 0.08, 0}. Component 3 remains 0, as in every property of the
        /// PANTONE5125–PANTONE5175 run.
        /// </summary>
        public static PDFPantoneColor PANTONE5155
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.17000000178813934,
                        0.28999999165534973,
                        0.07999999821186066,
                        0};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 5155 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.08, 0.17, 0.05, 0}. 0.07999999821186066 is 0.08f and 0.17000000178813934 is
        /// 0.17f; both literals recur elsewhere in this file.
        /// </summary>
        public static PDFPantoneColor PANTONE5165
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.07999999821186066,
                        0.17000000178813934,
                        0.05000000074505806,
                        0};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 5165 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.05, 0.10, 0.03, 0}, the smallest values of its run. It is declared before
        /// PANTONE518 although its number is larger. Each colour is an independent property, so
        /// declaration order has no effect on lookup or on results.
        /// </summary>
        public static PDFPantoneColor PANTONE5175
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.05000000074505806,
                        0.10000000149011612,
                        0.029999999329447746,
                        0};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 5175 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.7, 1, 0.55, 0.25}. Component 3 is 0.25, which is exact in single precision,
        /// while 0.550000011920929 is 0.55f widened to double.
        /// </summary>
        public static PDFPantoneColor PANTONE518
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.699999988079071,
                        1,
                        0.550000011920929,
                        0.25};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 518 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.67, 1, 0.30, 0.10}. Component 1 is 1 here, as it is in PANTONE518 and
        /// PANTONE520.
        /// </summary>
        public static PDFPantoneColor PANTONE519
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.6700000166893005,
                        1,
                        0.30000001192092896,
                        0.10000000149011612};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 519 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.64, 1, 0.12, 0}. Compared with PANTONE519, component 3 drops from 0.10 to 0 and
        /// component 2 drops from 0.30 to 0.12.
        /// </summary>
        public static PDFPantoneColor PANTONE520
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.6399999856948853,
                        1,
                        0.11999999731779099,
                        0};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 520 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.27, 0.47, 0, 0}, with two zero components. This is the first of four properties
        /// (through PANTONE524) that share this shape.
        /// </summary>
        public static PDFPantoneColor PANTONE521
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.27000001072883606,
                        0.4699999988079071,
                        0,
                        0};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 521 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.17, 0.37, 0, 0}. Both non-zero values are below the matching PANTONE521 values
        /// of 0.27 and 0.47.
        /// </summary>
        public static PDFPantoneColor PANTONE522
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.17000000178813934,
                        0.3700000047683716,
                        0,
                        0};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 522 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.10, 0.26, 0, 0}. 0.10000000149011612 is 0.1f widened to double.
        /// </summary>
        public static PDFPantoneColor PANTONE523
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.10000000149011612,
                        0.25999999046325684,
                        0,
                        0};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 523 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.06, 0.15, 0, 0}, the smallest of the PANTONE521–PANTONE524 group.
        /// 0.05999999865889549 is 0.06f.
        /// </summary>
        public static PDFPantoneColor PANTONE524
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.05999999865889549,
                        0.15000000596046448,
                        0,
                        0};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 524 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.8, 1, 0.85, 0.25}. All four components are non-zero, and component 2 (0.85) is
        /// larger than component 0 (0.8).
        /// </summary>
        public static PDFPantoneColor PANTONE5185
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.800000011920929,
                        1,
                        0.8500000238418579,
                        0.25};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 5185 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.72, 0.9, 0.75, 0.15}. 0.8999999761581421 is 0.9f, and 0.75 is exact in single
        /// precision.
        /// </summary>
        public static PDFPantoneColor PANTONE5195
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.7200000286102295,
                        0.8999999761581421,
                        0.75,
                        0.15000000596046448};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 5195 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.5, 0.58, 0.5, 0}. Components 0 and 2 are both exactly 0.5, which single
        /// precision represents without error, so no trailing digits appear.
        /// </summary>
        public static PDFPantoneColor PANTONE5205
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.5,
                        0.5799999833106995,
                        0.5,
                        0};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 5205 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.28, 0.35, 0.24, 0}. Each value is below the matching PANTONE5205 value, and
        /// component 3 stays 0.
        /// </summary>
        public static PDFPantoneColor PANTONE5215
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.2800000011920929,
                        0.3499999940395355,
                        0.23999999463558197,
                        0};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 5215 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.17, 0.25, 0.15, 0}. 0.25 is exact in single precision; 0.15000000596046448 is
        /// 0.15f.
        /// </summary>
        public static PDFPantoneColor PANTONE5225
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.17000000178813934,
                        0.25,
                        0.15000000596046448,
                        0};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 5225 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.10, 0.15, 0.10, 0}. Components 0 and 2 hold the identical double
        /// 0.10000000149011612, so an equality test between them is true.
        /// </summary>
        public static PDFPantoneColor PANTONE5235
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.10000000149011612,
                        0.15000000596046448,
                        0.10000000149011612,
                        0};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 5235 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.06, 0.08, 0.07, 0}. 0.07000000029802322 is 0.07f; all three non-zero values are
        /// below 0.1.
        /// </summary>
        public static PDFPantoneColor PANTONE5245
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.05999999865889549,
                        0.07999999821186066,
                        0.07000000029802322,
                        0};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 5245 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.84, 1, 0.45, 0.05}. 0.44999998807907104 is 0.45f, which rounds slightly below
        /// 0.45 rather than above it.
        /// </summary>
        public static PDFPantoneColor PANTONE525
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.8399999737739563,
                        1,
                        0.44999998807907104,
                        0.05000000074505806};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 525 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.76, 1, 0.07, 0}. Component 2 is small (0.07) and component 3 is 0.
        /// </summary>
        public static PDFPantoneColor PANTONE526
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.7599999904632568,
                        1,
                        0.07000000029802322,
                        0};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 526 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.73, 1, 0, 0}. Only components 0 and 1 are non-zero, with component 1 at its
        /// maximum.
        /// </summary>
        public static PDFPantoneColor PANTONE527
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.7300000190734863,
                        1,
                        0,
                        0};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 527 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.41, 0.55, 0, 0}. This begins a group through PANTONE531 in which components 2
        /// and 3 are both 0.
        /// </summary>
        public static PDFPantoneColor PANTONE528
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.4099999964237213,
                        0.550000011920929,
                        0,
                        0};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 528 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.26, 0.40, 0, 0}. 0.4000000059604645 is 0.4f widened to double.
        /// </summary>
        public static PDFPantoneColor PANTONE529
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.25999999046325684,
                        0.4000000059604645,
                        0,
                        0};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 529 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.18, 0.31, 0, 0}. 0.3100000023841858 is 0.31f; the same literal appears in
        /// PANTONE5285 and PANTONE536.
        /// </summary>
        public static PDFPantoneColor PANTONE530
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.18000000715255737,
                        0.3100000023841858,
                        0,
                        0};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 530 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.10, 0.20, 0, 0}. Doubling in single precision is exact, so 0.20000000298023224
        /// is exactly twice 0.10000000149011612.
        /// </summary>
        public static PDFPantoneColor PANTONE531
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.10000000149011612,
                        0.20000000298023224,
                        0,
                        0};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 531 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {1, 0.8, 0, 0.55}. This starts a run through PANTONE5315 where component 2 is 0
        /// and component 3 is non-zero.
        /// </summary>
        public static PDFPantoneColor PANTONE5255
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        1,
                        0.800000011920929,
                        0,
                        0.550000011920929};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 5255 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.77, 0.7, 0, 0.4}. 0.7699999809265137 is 0.77f, and component 3 is 0.4f.
        /// </summary>
        public static PDFPantoneColor PANTONE5265
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.7699999809265137,
                        0.699999988079071,
                        0,
                        0.4000000059604645};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 5265 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.6, 0.47, 0, 0.3}. 0.6000000238418579 is 0.6f, which rounds slightly above 0.6.
        /// </summary>
        public static PDFPantoneColor PANTONE5275
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.6000000238418579,
                        0.4699999988079071,
                        0,
                        0.30000001192092896};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 5275 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.31, 0.27, 0, 0.2}. Each non-zero value is below the matching PANTONE5275 value.
        /// </summary>
        public static PDFPantoneColor PANTONE5285
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.3100000023841858,
                        0.27000001072883606,
                        0,
                        0.20000000298023224};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 5285 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.2, 0.15, 0, 0.1}. Component 3 (0.1f) is exactly half of component 0 (0.2f) once
        /// widened to double.
        /// </summary>
        public static PDFPantoneColor PANTONE5295
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.20000000298023224,
                        0.15000000596046448,
                        0,
                        0.10000000149011612};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 5295 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.14, 0.10, 0, 0.06}. 0.14000000059604645 is 0.14f.
        /// </summary>
        public static PDFPantoneColor PANTONE5305
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.14000000059604645,
                        0.10000000149011612,
                        0,
                        0.05999999865889549};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 5305 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.06, 0.06, 0, 0.05}. Components 0 and 1 are the identical double
        /// 0.05999999865889549.
        /// </summary>
        public static PDFPantoneColor PANTONE5315
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.05999999865889549,
                        0.05999999865889549,
                        0,
                        0.05000000074505806};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 5315 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {1, 0.8, 0.7, 0.25}. All four components are non-zero, and component 0 is at its
        /// maximum.
        /// </summary>
        public static PDFPantoneColor PANTONE532
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        1,
                        0.800000011920929,
                        0.699999988079071,
                        0.25};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 532 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {1, 0.83, 0.46, 0.13}. 0.46000000834465027 is 0.46f and 0.12999999523162842 is
        /// 0.13f.
        /// </summary>
        public static PDFPantoneColor PANTONE533
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        1,
                        0.8299999833106995,
                        0.46000000834465027,
                        0.12999999523162842};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 533 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {1, 0.8, 0.3, 0.05}. It shares components 0 and 1 with PANTONE532 but has smaller
        /// components 2 and 3.
        /// </summary>
        public static PDFPantoneColor PANTONE534
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        1,
                        0.800000011920929,
                        0.30000001192092896,
                        0.05000000074505806};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 534 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.42, 0.27, 0.07, 0}. This begins a group through PANTONE538 with component 3 at
        /// 0 and values falling step by step.
        /// </summary>
        public static PDFPantoneColor PANTONE535
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.41999998688697815,
                        0.27000001072883606,
                        0.07000000029802322,
                        0};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 535 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.31, 0.2, 0.05, 0}. Each value is below the matching PANTONE535 value.
        /// </summary>
        public static PDFPantoneColor PANTONE536
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.3100000023841858,
                        0.20000000298023224,
                        0.05000000074505806,
                        0};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 536 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.22, 0.12, 0.03, 0}. 0.2199999988079071 is 0.22f and 0.11999999731779099 is
        /// 0.12f.
        /// </summary>
        public static PDFPantoneColor PANTONE537
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.2199999988079071,
                        0.11999999731779099,
                        0.029999999329447746,
                        0};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 537 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.12, 0.07, 0.02, 0}. 0.019999999552965164 is 0.02f, the smallest non-zero
        /// literal in this group.
        /// </summary>
        public static PDFPantoneColor PANTONE538
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.11999999731779099,
                        0.07000000029802322,
                        0.019999999552965164,
                        0};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 538 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {1, 0.49, 0, 0.7}. Component 3 is large (0.7) while component 2 is 0.
        /// </summary>
        public static PDFPantoneColor PANTONE539
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        1,
                        0.49000000953674316,
                        0,
                        0.699999988079071};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 539 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {1, 0.55, 0, 0.55}. Components 1 and 3 are the same double 0.550000011920929.
        /// </summary>
        public static PDFPantoneColor PANTONE540
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        1,
                        0.550000011920929,
                        0,
                        0.550000011920929};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 540 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {1, 0.57, 0, 0.38}. 0.5699999928474426 is 0.57f and 0.3799999952316284 is 0.38f.
        /// </summary>
        public static PDFPantoneColor PANTONE541
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        1,
                        0.5699999928474426,
                        0,
                        0.3799999952316284};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 541 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.62, 0.22, 0, 0.03}. Component 3 is small but non-zero.
        /// </summary>
        public static PDFPantoneColor PANTONE542
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.6200000047683716,
                        0.2199999988079071,
                        0,
                        0.029999999329447746};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 542 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.41, 0.11, 0, 0}. 0.10999999940395355 is 0.11f.
        /// </summary>
        public static PDFPantoneColor PANTONE543
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.4099999964237213,
                        0.10999999940395355,
                        0,
                        0};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 543 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.3, 0.06, 0, 0}. Components 2 and 3 are both 0, as in PANTONE543 and PANTONE545.
        /// </summary>
        public static PDFPantoneColor PANTONE544
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.30000001192092896,
                        0.05999999865889549,
                        0,
                        0};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 544 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.22, 0.03, 0, 0}. 0.029999999329447746 is 0.03f, the same literal used in
        /// PANTONE516.
        /// </summary>
        public static PDFPantoneColor PANTONE545
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.2199999988079071,
                        0.029999999329447746,
                        0,
                        0};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 545 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {1, 0.44, 0, 0.76}. This starts a run through PANTONE5455 in which component 2 is
        /// 0 and component 3 is relatively large.
        /// </summary>
        public static PDFPantoneColor PANTONE5395
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        1,
                        0.4399999976158142,
                        0,
                        0.7599999904632568};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 5395 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.58, 0.17, 0, 0.46}. 0.5799999833106995 is 0.58f.
        /// </summary>
        public static PDFPantoneColor PANTONE5405
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.5799999833106995,
                        0.17000000178813934,
                        0,
                        0.46000000834465027};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 5405 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.42, 0.08, 0, 0.4}. 0.41999998688697815 is 0.42f, which rounds slightly below
        /// 0.42.
        /// </summary>
        public static PDFPantoneColor PANTONE5415
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.41999998688697815,
                        0.07999999821186066,
                        0,
                        0.4000000059604645};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 5415 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.3, 0.04, 0, 0.31}. Here component 3 (0.31) is slightly larger than component 0
        /// (0.3).
        /// </summary>
        public static PDFPantoneColor PANTONE5425
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.30000001192092896,
                        0.03999999910593033,
                        0,
                        0.3100000023841858};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 5425 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.13, 0.03, 0, 0.17}. Component 3 again exceeds component 0.
        /// </summary>
        public static PDFPantoneColor PANTONE5435
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.12999999523162842,
                        0.029999999329447746,
                        0,
                        0.17000000178813934};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 5435 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.08, 0.01, 0, 0.13}. 0.009999999776482582 is 0.01f, the smallest non-zero value
        /// in this file.
        /// </summary>
        public static PDFPantoneColor PANTONE5445
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.07999999821186066,
                        0.009999999776482582,
                        0,
                        0.12999999523162842};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 5445 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.06, 0, 0, 0.09}. Components 1 and 2 are both 0; 0.09000000357627869 is 0.09f.
        /// </summary>
        public static PDFPantoneColor PANTONE5455
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.05999999865889549,
                        0,
                        0,
                        0.09000000357627869};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 5455 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.95, 0.09, 0, 0.83}. 0.949999988079071 is 0.95f and 0.8299999833106995 is 0.83f.
        /// </summary>
        public static PDFPantoneColor PANTONE546
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.949999988079071,
                        0.09000000357627869,
                        0,
                        0.8299999833106995};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 546 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {1, 0.19, 0, 0.75}. 0.75 is exact in single precision, and 0.1899999976158142 is
        /// 0.19f.
        /// </summary>
        public static PDFPantoneColor PANTONE547
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        1,
                        0.1899999976158142,
                        0,
                        0.75};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 547 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {1, 0.24, 0, 0.64}. 0.23999999463558197 is 0.24f and 0.6399999856948853 is 0.64f.
        /// </summary>
        public static PDFPantoneColor PANTONE548
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        1,
                        0.23999999463558197,
                        0,
                        0.6399999856948853};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 548 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.52, 0.06, 0, 0.25}. 0.5199999809265137 is 0.52f.
        /// </summary>
        public static PDFPantoneColor PANTONE549
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.5199999809265137,
                        0.05999999865889549,
                        0,
                        0.25};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 549 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.38, 0.04, 0, 0.19}. Component 3 is half of component 0 in these two-decimal
        /// values.
        /// </summary>
        public static PDFPantoneColor PANTONE550
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.3799999952316284,
                        0.03999999910593033,
                        0,
                        0.1899999976158142};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 550 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.27, 0.03, 0, 0.13}. Each value is at or below the matching PANTONE550 value.
        /// </summary>
        public static PDFPantoneColor PANTONE551
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.27000001072883606,
                        0.029999999329447746,
                        0,
                        0.12999999523162842};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 551 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {0.15, 0, 0, 0.09}, with the same zero pattern as PANTONE5455.
        /// </summary>
        public static PDFPantoneColor PANTONE552
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        0.15000000596046448,
                        0,
                        0,
                        0.09000000357627869};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 552 C", TintTransform = tintTransform_});
            } }

        /// <summary>
        /// C1 is {1, 0, 0.18, 0.83}. Unlike PANTONE5455 and PANTONE552, component 1 is 0 while
        /// component 2 is non-zero.
        /// </summary>
        public static PDFPantoneColor PANTONE5463
        { get {
                GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction tintTransform_ = new GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction(true);
                tintTransform_.C1 = new double[] {
                        1,
                        0,
                        0.18000000715255737,
                        0.8299999833106995};
                return new PDFPantoneColor(new PDFSeparationColorSpace() {                                                                     Colorant = "PANTONE 5463 C", TintTransform = tintTransform_});
            } }

        #endregion


    }
}
