/*
 * Provides a catalogue of named PANTONE spot colors, each exposed as a static read-only property
 * that builds a new PDFPantoneColor on every read. Every getter follows the same three steps: it
 * creates a PDFExponentialFunction, sets its C1 array to four values, and makes it the
 * TintTransform of a new PDFSeparationColorSpace whose Colorant holds the PANTONE name. That space
 * then goes through the protected constructor to PDFSeparationColor. Under the PDF exponential
 * (Type 2) function rule, output = C0 + tint^N × (C1 − C0), so C1 is the output reached at full
 * tint 1.0. Nothing is cached or shared, so a caller may change a returned color without affecting
 * later reads.
 */
using GARSALIX.Components.PDF4NET.PDFFunctions;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// This is class that present a PANTONE Color.
    /// </summary>
    public partial class PDFPantoneColor : PDFSeparationColor
    {
        /// <summary>
        /// Protected class constructor.
        /// </summary>
        protected PDFPantoneColor(
            PDFSeparationColorSpace separation)
            :base(separation)
        {
        }
        
        #region Spot colors

        /// <summary>
        /// Every Colorant string starts with PANTONE and ends with C, while the property names drop
        /// that prefix, the spaces and the trailing C. Renaming a property does not change the name
        /// written into the separation, which comes only from the Colorant string.
        /// </summary>
        public static PDFPantoneColor Yellow
        {
            // The whole body runs again on every read, so each call allocates a new function,
            // color space and color. Two reads of Yellow give two separate instances that share no
            // objects.
            get
            {
                // A separate PDFExponentialFunction is made on each read, so one color's
                // TintTransform is never the same object as another's. Every property in this
                // class passes true to this constructor.
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                // C1 is the output at full tint. Where C0 is zero and N is 1, the linear case used
                // in the examples below, a tint of 0.5 maps to 0, 0.005, 0.5, 0. The f-suffixed
                // entries are float literals widened to double, so 0.01f is stored as about
                // 0.0099999998 rather than exactly 0.01. The integer 0 and 1 entries convert
                // exactly.
                tintTransform.C1 = new double[] { 0, 0.01f, 1, 0 };

                // The object initializer sets Colorant and TintTransform after the
                // PDFSeparationColorSpace constructor has run. The finished space is then handed
                // to the protected constructor, which passes it to the PDFSeparationColor base
                // constructor.
                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE Yellow C",
                    TintTransform = tintTransform,
                });
            }
            
        }

        /// <summary>
        /// Differs from Yellow only in slot two, 0.04 against 0.01. At half tint in the linear case
        /// it gives 0, 0.02, 0.5, 0.
        /// </summary>
        public static PDFPantoneColor Yellow012
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.04f, 1, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE Yellow 012 C",
                    TintTransform = tintTransform,
                });
            }
        }

        /// <summary>
        /// Raises slot two to 0.53 while keeping slot three full. HexachromeOrange further down
        /// uses almost the same values, 0.52 and 1.
        /// </summary>
        public static PDFPantoneColor Orange021
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.53f, 1, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE Orange 021 C",
                    TintTransform = tintTransform,
                });
            }
           
        }

        /// <summary>
        /// This is the first entry in the class whose slot three is below 1: slot two is 0.75 and
        /// slot three is 0.9. At a quarter tint in the linear case that gives 0, 0.1875, 0.225, 0.
        /// </summary>
        public static PDFPantoneColor WarmRed
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.75f, 0.9f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE Warm Red C",
                    TintTransform = tintTransform,
                });
            }
        }

        /// <summary>
        /// Slot two, at 0.9, now exceeds slot three at 0.86, which reverses the relation in
        /// WarmRed's 0.75 and 0.9.
        /// </summary>
        public static PDFPantoneColor Red032
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.9f, 0.86f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE Red 032 C",
                    TintTransform = tintTransform,
                });
            }

        }

        /// <summary>
        /// This is the first entry with a nonzero slot four, 0.04, set alongside a full slot two
        /// and a low slot three of 0.15.
        /// </summary>
        public static PDFPantoneColor RubineRed
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 1, 0.15f, 0.04f };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE Rubine Red C",
                    TintTransform = tintTransform,
                });
            }

        }

        /// <summary>
        /// This is the first entry with a nonzero slot one, 0.03, and here slot three drops to
        /// zero. At half tint in the linear case it gives 0.015, 0.445, 0, 0.
        /// </summary>
        public static PDFPantoneColor RhodamineRed
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0.03f, 0.89f, 0, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE Rhodamine Red C",
                    TintTransform = tintTransform,
                });
            }

        }

        /// <summary>
        /// Keeps RhodamineRed's zero slots three and four but lifts slot one to 0.38, with slot two
        /// at 0.88.
        /// </summary>
        public static PDFPantoneColor Purple
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0.38f, 0.88f, 0, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE Purple C",
                    TintTransform = tintTransform,
                });
            }
            
        }

        /// <summary>
        /// Slots one and two are at or near full, 0.98 and 1, and slots three and four are zero.
        /// </summary>
        public static PDFPantoneColor Violet
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0.98f, 1, 0, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE Violet C",
                    TintTransform = tintTransform,
                });
            }
            
        }

        /// <summary>
        /// Slot one is full, slot two is 0.88, and slot four holds a small 0.05.
        /// </summary>
        public static PDFPantoneColor Blue072
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 1, 0.88f, 0, 0.05f };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE Blue 072 C",
                    TintTransform = tintTransform,
                });
            }
        }

        /// <summary>
        /// Has the same shape as Blue072, with a lower slot two of 0.73 and slot four at 0.02.
        /// </summary>
        public static PDFPantoneColor ReflexBlue
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 1, 0.73f, 0, 0.02f };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE Reflex Blue C",
                    TintTransform = tintTransform,
                });
            }

        }

        /// <summary>
        /// Slot one is full, slots two and four are both 0.1, and slot three is zero. In the linear
        /// case a tint of 0.3 gives 0.3, 0.03, 0, 0.03.
        /// </summary>
        public static PDFPantoneColor ProcessBlue
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 1, 0.1f, 0, 0.1f };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE Process Blue C",
                    TintTransform = tintTransform,
                });
            }
        }

        /// <summary>
        /// Slot one is full and slot three holds 0.59, with slot two at zero. The blues above
        /// instead put their second value in slot two.
        /// </summary>
        public static PDFPantoneColor Green
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 1, 0, 0.59f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE Green C",
                    TintTransform = tintTransform,
                });
            }
        }

        /// <summary>
        /// Most of the weight sits in slot four, 0.98, with 0.13 and 0.49 in slots two and three.
        /// This is a separate colorant from ProcessBlack further down, which puts exactly 1 in slot
        /// four and nothing elsewhere.
        /// </summary>
        public static PDFPantoneColor Black
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.13f, 0.49f, 0.98f };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE Black C",
                    TintTransform = tintTransform,
                });
            }
        }

        /// <summary>
        /// Each of the four Process properties holds a single 1 and three zeros in C1.
        /// ProcessYellow puts its 1 in slot three, ProcessMagenta in slot two, ProcessCyan in slot
        /// one and ProcessBlack in slot four.
        /// </summary>
        public static PDFPantoneColor ProcessYellow
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0, 1, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE Process Yellow C",
                    TintTransform = tintTransform,
                });
            }
            
        }

        /// <summary>
        /// Holds a single 1 in slot two. HexachromeMagenta uses 0.97 in the same slot.
        /// </summary>
        public static PDFPantoneColor ProcessMagenta
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 1, 0, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE Process Magenta C",
                    TintTransform = tintTransform,
                });
            }
            
        }

        /// <summary>
        /// Holds a single 1 in slot one. HexachromeCyan uses 0.98 there instead.
        /// </summary>
        public static PDFPantoneColor ProcessCyan
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 1, 0, 0, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE Process Cyan C",
                    TintTransform = tintTransform,
                });
            }

        }

        /// <summary>
        /// Holds a single 1 in slot four. In the linear case the output at any tint t is simply 0,
        /// 0, 0, t.
        /// </summary>
        public static PDFPantoneColor ProcessBlack
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0, 0, 1 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE Process Black C",
                    TintTransform = tintTransform,
                });
            }

        }

        /// <summary>
        /// Close to Yellow, but slot three is 0.98 rather than 1. Slot two stays at 0.01.
        /// </summary>
        public static PDFPantoneColor HexachromeYellow
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.01f, 0.98f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE Hexachrome Yellow C",
                    TintTransform = tintTransform,
                });
            }
            
        }

        /// <summary>
        /// Differs from Orange021 only in slot two, 0.52 against 0.53.
        /// </summary>
        public static PDFPantoneColor HexachromeOrange
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.52f, 1, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE Hexachrome Orange C",
                    TintTransform = tintTransform,
                });
            }
            
        }

        /// <summary>
        /// Only slot two is nonzero, at 0.97. At tint 0.5 in the linear case it gives 0, 0.485, 0,
        /// 0.
        /// </summary>
        public static PDFPantoneColor HexachromeMagenta
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.97f, 0, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE Hexachrome Magenta C",
                    TintTransform = tintTransform,
                });
            }
            
        }

        /// <summary>
        /// Only slot one is nonzero, at 0.98.
        /// </summary>
        public static PDFPantoneColor HexachromeCyan
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0.98f, 0, 0, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE Hexachrome Cyan C",
                    TintTransform = tintTransform,
                });
            }

        }

        /// <summary>
        /// Slot one is 0.93 and slot three is full. Green above uses 1 and 0.59 in the same two
        /// slots.
        /// </summary>
        public static PDFPantoneColor HexachromeGreen
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0.93f, 0, 1, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE Hexachrome Green C",
                    TintTransform = tintTransform,
                });
            }

        }

        /// <summary>
        /// Slot four is full and the other three slots each hold 0.01, so unlike ProcessBlack no
        /// slot is exactly zero.
        /// </summary>
        public static PDFPantoneColor HexachromeBlack
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0.01f, 0.01f, 0.01f, 1 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE Hexachrome Black C",
                    TintTransform = tintTransform,
                });
            }
            
        }
        #endregion

        #region Tint spot colors

        /// <summary>
        /// Every entry in this tint region leaves slot one at zero and varies only slots two to
        /// four. PANTONE100, 101 and 102 also leave slot two at zero, and their slot three rises
        /// from 0.51 to 0.79 to 0.95.
        /// </summary>
        public static PDFPantoneColor PANTONE100
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0, 0.51f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 100 C",
                    TintTransform = tintTransform,
                });
            }
        }

        /// <summary>
        /// Lies between PANTONE100 and PANTONE102 in slot three. In the linear case a tint of 0.5
        /// gives 0, 0, 0.395, 0.
        /// </summary>
        public static PDFPantoneColor PANTONE101
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0, 0.79f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 101 C",
                    TintTransform = tintTransform,
                });
            }
            
        }

        /// <summary>
        /// Has the highest slot three of the first three numbered entries, though still short of
        /// full.
        /// </summary>
        public static PDFPantoneColor PANTONE102
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0, 0.95f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 102 C",
                    TintTransform = tintTransform,
                });
            }
            
        }

        /// <summary>
        /// PANTONE103, 104 and 105 share 0, 0.03, 1 in their first three slots and differ only in
        /// slot four: 0.18, 0.3 and 0.5.
        /// </summary>
        public static PDFPantoneColor PANTONE103
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.03f, 1, 0.18f };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 103 C",
                    TintTransform = tintTransform,
                });
            }

        }

        /// <summary>
        /// Matches PANTONE103 except in slot four, which is 0.3 instead of 0.18.
        /// </summary>
        public static PDFPantoneColor PANTONE104
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.03f, 1, 0.3f };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 104 C",
                    TintTransform = tintTransform,
                });
            }
        }

        /// <summary>
        /// Has the largest slot four of the trio, 0.5. At tint 0.4 in the linear case it yields 0,
        /// 0.012, 0.4, 0.2.
        /// </summary>
        public static PDFPantoneColor PANTONE105
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.03f, 1, 0.5f };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 105 C",
                    TintTransform = tintTransform,
                });
            }
        }

        /// <summary>
        /// Starts a run through PANTONE109 in which slot four stays zero and slots two and three
        /// both rise: 0.02 and 0.69, 0.04 and 0.79, 0.06 and 0.95, then 0.1 and 1.
        /// </summary>
        public static PDFPantoneColor PANTONE106
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.02f, 0.69f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 106 C",
                    TintTransform = tintTransform,
                });
            }
            
        }

        /// <summary>
        /// Second step of that run, with 0.04 in slot two and 0.79 in slot three.
        /// </summary>
        public static PDFPantoneColor PANTONE107
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.04f, 0.79f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 107 C",
                    TintTransform = tintTransform,
                });
            }

        }

        /// <summary>
        /// Third step, with 0.06 in slot two and 0.95 in slot three.
        /// </summary>
        public static PDFPantoneColor PANTONE108
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.06f, 0.95f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 108 C",
                    TintTransform = tintTransform,
                });
            }
        }

        /// <summary>
        /// Slot three is written as 1f, which widens to exactly 1.0 and so matches the plain 1 used
        /// elsewhere.
        /// </summary>
        public static PDFPantoneColor PANTONE109
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.1f, 1f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 109 C",
                    TintTransform = tintTransform,
                });
            }
        }

        /// <summary>
        /// PANTONE110 to 112 keep slot three full, with slot two near 0.1 and slot four rising
        /// through 0.07, 0.27 and 0.38.
        /// </summary>
        public static PDFPantoneColor PANTONE110
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.12f, 1, 0.07f };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 110 C",
                    TintTransform = tintTransform,
                });
            }
            
        }

        /// <summary>
        /// Middle of that group, with slot two at 0.11 and slot four at 0.27.
        /// </summary>
        public static PDFPantoneColor PANTONE111
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.11f, 1, 0.27f };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 111 C",
                    TintTransform = tintTransform,
                });
            }
        }

        /// <summary>
        /// Last of that group, with slot two at 0.1 and slot four at 0.38. At half tint in the
        /// linear case it gives 0, 0.05, 0.5, 0.19.
        /// </summary>
        public static PDFPantoneColor PANTONE112
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.1f, 1, 0.38f };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 112 C",
                    TintTransform = tintTransform,
                });
            }
            
        }

        /// <summary>
        /// PANTONE113, 114 and 115 return to a zero slot four. Their slot two goes 0.07, 0.08, 0.09
        /// and their slot three 0.66, 0.73, 0.8.
        /// </summary>
        public static PDFPantoneColor PANTONE113
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.07f, 0.66f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 113 C",
                    TintTransform = tintTransform,
                });
            }
        }

        /// <summary>
        /// Middle of that group, with 0.08 in slot two and 0.73 in slot three.
        /// </summary>
        public static PDFPantoneColor PANTONE114
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.08f, 0.73f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 114 C",
                    TintTransform = tintTransform,
                });
            }
            
        }

        /// <summary>
        /// Last of that group, with 0.09 in slot two and 0.8 in slot three.
        /// </summary>
        public static PDFPantoneColor PANTONE115
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.09f, 0.8f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 115 C",
                    TintTransform = tintTransform,
                });
            }
        }

        /// <summary>
        /// Slot three is full, slot two is 0.16 and slot four is zero. PANTONE117 and 118 raise
        /// slot two to 0.18 and add 0.15 and 0.27 in slot four, and PANTONE119 uses 0.12 and 0.49.
        /// </summary>
        public static PDFPantoneColor PANTONE116
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.16f, 1, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 116 C",
                    TintTransform = tintTransform,
                });
            }
            
        }

        /// <summary>
        /// Slot two is 0.18 and slot four is 0.15.
        /// </summary>
        public static PDFPantoneColor PANTONE117
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.18f, 1, 0.15f };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 117 C",
                    TintTransform = tintTransform,
                });
            }
            
        }

        /// <summary>
        /// Keeps PANTONE117's slot two of 0.18 and raises slot four to 0.27.
        /// </summary>
        public static PDFPantoneColor PANTONE118
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.18f, 1, 0.27f };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 118 C",
                    TintTransform = tintTransform,
                });
            }

        }

        /// <summary>
        /// Lowers slot two to 0.12 and raises slot four to 0.49. At tint 0.5 in the linear case it
        /// gives 0, 0.06, 0.5, 0.245.
        /// </summary>
        public static PDFPantoneColor PANTONE119
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.12f, 1, 0.49f };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 119 C",
                    TintTransform = tintTransform,
                });
            }
        }

        /// <summary>
        /// Starts a zero-slot-four run that ends at PANTONE123. Slot two goes 0.09, 0.11, 0.17,
        /// 0.24 and slot three 0.58, 0.69, 0.8, 0.94.
        /// </summary>
        public static PDFPantoneColor PANTONE120
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.09f, 0.58f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 120 C",
                    TintTransform = tintTransform,
                });
            }

        }

        /// <summary>
        /// Second step of that run, with 0.11 in slot two and 0.69 in slot three.
        /// </summary>
        public static PDFPantoneColor PANTONE121
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.11f, 0.69f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 121 C",
                    TintTransform = tintTransform,
                });
            }

        }

        /// <summary>
        /// Third step, with 0.17 in slot two and 0.8 in slot three.
        /// </summary>
        public static PDFPantoneColor PANTONE122
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.17f, 0.8f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 122 C",
                    TintTransform = tintTransform,
                });
            }

        }

        /// <summary>
        /// Last step, with 0.24 in slot two and 0.94 in slot three.
        /// </summary>
        public static PDFPantoneColor PANTONE123
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.24f, 0.94f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 123 C",
                    TintTransform = tintTransform,
                });
            }
        }

        /// <summary>
        /// PANTONE124 to 126 keep slot three full, with slot two between 0.25 and 0.28 and slot
        /// four at 0.06, 0.26 and 0.37.
        /// </summary>
        public static PDFPantoneColor PANTONE124
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.28f, 1, 0.06f };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 124 C",
                    TintTransform = tintTransform,
                });
            }
        }

        /// <summary>
        /// Slots two and four are equal, both 0.26. At tint 0.5 in the linear case the output is 0,
        /// 0.13, 0.5, 0.13.
        /// </summary>
        public static PDFPantoneColor PANTONE125
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.26f, 1, 0.26f };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 125 C",
                    TintTransform = tintTransform,
                });
            }
        }

        /// <summary>
        /// Slot two is 0.25 and slot four is 0.37.
        /// </summary>
        public static PDFPantoneColor PANTONE126
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.25f, 1, 0.37f };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 126 C",
                    TintTransform = tintTransform,
                });
            }
        }

        /// <summary>
        /// The four-digit entries sit here, between PANTONE126 and PANTONE127, rather than in
        /// numeric order. Since each property is reached by name, the order of declarations has no
        /// effect on the values. PANTONE1205 to 1235 keep slot four zero and raise slot two through
        /// 0.05, 0.09, 0.17, 0.29 and slot three through 0.31, 0.45, 0.62, 0.91.
        /// </summary>
        public static PDFPantoneColor PANTONE1205
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.05f, 0.31f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 1205 C",
                    TintTransform = tintTransform,
                });
            }

        }

        /// <summary>
        /// Second of that group, with 0.09 in slot two and 0.45 in slot three.
        /// </summary>
        public static PDFPantoneColor PANTONE1215
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.09f, 0.45f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 1215 C",
                    TintTransform = tintTransform,
                });
            }

        }

        /// <summary>
        /// Third of that group, with 0.17 in slot two and 0.62 in slot three.
        /// </summary>
        public static PDFPantoneColor PANTONE1225
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.17f, 0.62f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 1225 C",
                    TintTransform = tintTransform,
                });
            }

        }

        /// <summary>
        /// Last of that group, with 0.29 in slot two and 0.91 in slot three.
        /// </summary>
        public static PDFPantoneColor PANTONE1235
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.29f, 0.91f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 1235 C",
                    TintTransform = tintTransform,
                });
            }
        }

        /// <summary>
        /// PANTONE1245 to 1265 keep slot three full and slot two near 0.27, with slot four at 0.18,
        /// 0.34 and 0.51.
        /// </summary>
        public static PDFPantoneColor PANTONE1245
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.28f, 1, 0.18f };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 1245 C",
                    TintTransform = tintTransform,
                });
            }
        }

        /// <summary>
        /// Slot two is 0.27 and slot four is 0.34.
        /// </summary>
        public static PDFPantoneColor PANTONE1255
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.27f, 1, 0.34f };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 1255 C",
                    TintTransform = tintTransform,
                });
            }
        }

        /// <summary>
        /// Slot two is 0.27 and slot four is 0.51. At tint 0.2 in the linear case it gives 0,
        /// 0.054, 0.2, 0.102.
        /// </summary>
        public static PDFPantoneColor PANTONE1265
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.27f, 1, 0.51f };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 1265 C",
                    TintTransform = tintTransform,
                });
            }
        }

        /// <summary>
        /// PANTONE127, 128 and 129 keep slot four at zero. Their slot two goes 0.07, 0.11, 0.16 and
        /// their slot three 0.5, 0.65, 0.77.
        /// </summary>
        public static PDFPantoneColor PANTONE127
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.07f, 0.5f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 127 C",
                    TintTransform = tintTransform,
                });
            }
        }

        /// <summary>
        /// Middle of that group, with 0.11 in slot two and 0.65 in slot three.
        /// </summary>
        public static PDFPantoneColor PANTONE128
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.11f, 0.65f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 128 C",
                    TintTransform = tintTransform,
                });
            }
            
        }

        /// <summary>
        /// Last of that group, with 0.16 in slot two and 0.77 in slot three.
        /// </summary>
        public static PDFPantoneColor PANTONE129
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.16f, 0.77f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 129 C",
                    TintTransform = tintTransform,
                });
            }

        }

        /// <summary>
        /// Slot three is full, slot two is 0.3 and slot four is zero. PANTONE131 to 133 keep slot
        /// three full, add 0.09, 0.3 and 0.56 in slot four, and move slot two through 0.32, 0.28
        /// and 0.2.
        /// </summary>
        public static PDFPantoneColor PANTONE130
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.3f, 1, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 130 C",
                    TintTransform = tintTransform,
                });
            }
        }

        /// <summary>
        /// Slot two is 0.32 and slot four is 0.09.
        /// </summary>
        public static PDFPantoneColor PANTONE131
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.32f, 1, 0.09f };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 131 C",
                    TintTransform = tintTransform,
                });
            }
        }

        /// <summary>
        /// Slot two is 0.28 and slot four is 0.3.
        /// </summary>
        public static PDFPantoneColor PANTONE132
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.28f, 1, 0.3f };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 132 C",
                    TintTransform = tintTransform,
                });
            }
        }

        /// <summary>
        /// Has the largest slot four in the tint region, 0.56, with slot two lowered to 0.2.
        /// </summary>
        public static PDFPantoneColor PANTONE133
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.2f, 1, 0.56f };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 133 C",
                    TintTransform = tintTransform,
                });
            }
        }

        /// <summary>
        /// PANTONE134 and 135 end the list with a zero slot four. Their slot two is 0.11 and 0.19
        /// and their slot three is 0.45 and 0.6.
        /// </summary>
        public static PDFPantoneColor PANTONE134
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.11f, 0.45f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 134 C",
                    TintTransform = tintTransform,
                });
            }

        }

        /// <summary>
        /// Last property in the class. At tint 0.5 in the linear case it gives 0, 0.095, 0.3, 0.
        /// </summary>
        public static PDFPantoneColor PANTONE135
        {
            get
            {
                PDFExponentialFunction tintTransform = new PDFExponentialFunction(true);
                tintTransform.C1 = new double[] { 0, 0.19f, 0.6f, 0 };

                return new PDFPantoneColor(new PDFSeparationColorSpace
                {
                    Colorant = "PANTONE 135 C",
                    TintTransform = tintTransform,
                });
            }
        }
        #endregion
    }
}
