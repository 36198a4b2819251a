/*
 * Builds and reads a radial (type 3) shading, keeping every setting in the shading dictionary held
 * by the PDFShading base class. The public constructor fills in a complete default: type 3, a
 * linear exponential function over 0..1, black-to-white RGB colors and six zero coordinates. The
 * dictionary constructor instead wraps an existing shading and recovers the two colors only when
 * its function is exponential. The color setters depend on Function already holding a
 * PDFExponentialFunction, because they write the color components into its C0 and C1.
 * PreprocessForRenderer may later swap an RGB color space for gray.
 */
using System;
using System.Collections.Generic;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.PDFFunctions;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    #region Fields
    /**
     * A radial (type 3) shading.
     */
    public class PDFRadialShading : PDFShading
    {
        /// <summary>
        /// Function object kept beside the dictionary entry that the Function setter writes; the
        /// color setters and PreprocessForRenderer work through this object.
        /// </summary>
        private PDFFunction function;
        /// <summary>
        /// Colors cached for the getters and never read back from the dictionary, so a loaded
        /// shading without a color space or an exponential function leaves both null.
        /// </summary>
        private PDFColor startColor,
            endColor;
    
        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor. Create a Radial shading object
        /// </summary>
        public PDFRadialShading()
        {
            // Type 3 marks a radial shading; CreateFromCosShading uses the same number to choose
            // this class when loading.
            Dictionary[PDFNames.ShadingType] = new PDFCosNumber(3);
            // A domain of 0..1 with exponent 1 makes the function move linearly from C0 at 0 to C1
            // at 1.
            PDFExponentialFunction fct = new PDFExponentialFunction();
            fct.Domain = new double[] { 0, 1 };
            fct.Exponent = 1.0;
            // Function must be assigned before StartColor and EndColor, because their setters
            // throw unless Function is an exponential function.
            Function = fct;
            // Each color setter also sets ColorSpace from its color, so the defaults leave the
            // shading in the RGB space of these two colors.
            StartColor = new PDFRgbColor(0, 0, 0);
            EndColor = new PDFRgbColor(1, 1, 1);

            // Coords holds x0, y0, r0, x1, y1, r1: indexes 0 to 2 describe the starting circle and
            // 3 to 5 the ending circle, all zero until the center and radius setters fill them.
            Dictionary[PDFNames.Coords] = new PDFCosArray(new double[6]);
        }

        /// <summary>
        /// Wraps a shading dictionary read from a document; the base constructor has already parsed
        /// its ColorSpace entry, if there is one.
        /// </summary>
        internal PDFRadialShading(PDFCosDictionary dict) :
            base(dict)
        {
            // A Function entry that is not a PDFCosDictionary leaves function null.
            PDFCosDictionary fctDic = dict[PDFNames.Function] as PDFCosDictionary;

            if (fctDic != null)
            {
                function = PDFFunction.CreateFromCosFunction(fctDic);
            }

            // Colors are recovered only when a color space and an exponential function both exist,
            // by turning C0 and C1 into colors of that space; in every other case StartColor and
            // EndColor return null.
            if (ColorSpace != null && function != null)
            {
                PDFExponentialFunction expoFunction = function as PDFExponentialFunction;
                if (expoFunction != null)
                {
                    startColor = ColorSpace.CreateColor(expoFunction.C0);
                    endColor = ColorSpace.CreateColor(expoFunction.C1);
                }
            }
        }
        #endregion

        #region Methods
        #region Public Properties
        /// <summary>
        /// Gets or sets the function to use.
        /// </summary>
        public PDFFunction Function
        {
            get
            {
                return function;
            }
            set
            {
                // Rejecting null keeps a Function entry present; the new function's dictionary
                // replaces the old one, and the cached start and end colors are not recomputed
                // from it.
                if (value == null)
                {
                    throw new ArgumentNullException("value", "Function could not be null");
                }
                function = value;
                Dictionary[PDFNames.Function] = function.Dictionary;
            }
        }

        /// <summary>
        /// Gets or sets the starting circle center point.
        /// </summary>
        public PDFPoint StartCircleCenter
        {
            get
            {
                PDFPoint centerPoint = null;
                // Returns null when there is no Coords array; otherwise indexes 0 and 1 give the
                // center, so Coords of [10, 20, 5, 30, 40, 15] yield (10, 20).
                PDFCosArray array = Dictionary[PDFNames.Coords] as PDFCosArray;

                if (array != null)
                {
                    double[] coords = array.ConvertToDoubleArray();
                    centerPoint = new PDFPoint(coords[0], coords[1]);
                }

                return centerPoint;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("Starting circle center could not be null");
                }
                // Only the two center entries are replaced; the radius at index 2 and the whole
                // ending circle keep their values.
                PDFCosArray array = Dictionary[PDFNames.Coords] as PDFCosArray;
                array[0] = new PDFCosNumber(value.X);
                array[1] = new PDFCosNumber(value.Y);
            }
        }

        /// <summary>
        /// Gets or sets the starting circle radius.
        /// </summary>
        public double StartCircleRadius
        {
            get
            {
                double radius = 0;
                // Returns 0 when there is no Coords array; index 2 is the starting radius, 5 in
                // the example above.
                PDFCosArray array = Dictionary[PDFNames.Coords] as PDFCosArray;

                if (array != null)
                {
                    radius = array.ConvertToDoubleArray()[2];
                }

                return radius;
            }
            set
            {
                // Negative radii are clamped rather than rejected: setting -2.5 stores 0.
                if (value < 0)
                {
                    value = 0;
                }
                PDFCosArray array = Dictionary[PDFNames.Coords] as PDFCosArray;
                array[2] = new PDFCosNumber(value);
            }
        }

        /// <summary>
        /// Gets or sets the ending circle center point.
        /// </summary>
        public PDFPoint EndCircleCenter
        {
            get
            {
                PDFPoint centerPoint = null;
                // Indexes 3 and 4 hold the ending center, so [10, 20, 5, 30, 40, 15] yields (30,
                // 40); null comes back when Coords is missing.
                PDFCosArray array = Dictionary[PDFNames.Coords] as PDFCosArray;

                if (array != null)
                {
                    double[] coords = array.ConvertToDoubleArray();
                    centerPoint = new PDFPoint(coords[3], coords[4]);
                }

                return centerPoint;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("Ending circle center could not be null");
                }
                PDFCosArray array = Dictionary[PDFNames.Coords] as PDFCosArray;
                array[3] = new PDFCosNumber(value.X);
                array[4] = new PDFCosNumber(value.Y);
            }
        }

        /// <summary>
        /// Gets or sets the ending circle radius.
        /// </summary>
        public double EndCircleRadius
        {
            get
            {
                double radius = 0;
                PDFCosArray array = Dictionary[PDFNames.Coords] as PDFCosArray;

                if (array != null)
                {
                    // Index 5 is the ending radius, 15 in the example above.
                    radius = array.ConvertToDoubleArray()[5];
                }

                return radius;
            }
            set
            {
                // Clamped like StartCircleRadius, so -1 stores 0.
                if (value < 0)
                {
                    value = 0;
                }
                PDFCosArray array = Dictionary[PDFNames.Coords] as PDFCosArray;
                array[5] = new PDFCosNumber(value);
            }
        }

        /// <summary>
        /// Gets or sets the input value range.
        /// </summary>
        public double[] Domain
        {
            get
            {
                // Returns null when the shading has no Domain entry.
                double[] domain = null;
                PDFCosArray array = Dictionary[PDFNames.Domain] as PDFCosArray;

                if (array != null)
                {
                    domain = array.ConvertToDoubleArray();
                }
                return domain;
            }
            set
            {
                if (value != null)
                {
                    // Anything but a pair throws; a pair is clamped into 0..1 inside the caller's
                    // own array before it is stored, so passing {-0.5, 1.2} leaves {0, 1} both in
                    // the dictionary and in that array.
                    if (value.Length != 2)
                    {
                        throw new ArgumentOutOfRangeException("value", "Domain array must contain exactly two numbers");
                    }

                    // Domain values must be between 0 and 1, inclusive
                    if (value[0] < 0)
                    {
                        value[0] = 0;
                    }
                    if (value[0] > 1)
                    {
                        value[0] = 1;
                    }
                    if (value[1] < 0)
                    {
                        value[1] = 0;
                    }
                    if (value[1] > 1)
                    {
                        value[1] = 1;
                    }
                    Dictionary[PDFNames.Domain] = new PDFCosArray(value);
                }
                else
                {
                    // A null value assigns null to the Domain entry instead of throwing.
                    Dictionary[PDFNames.Domain] = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the color at the start point along the axis.
        /// </summary>
        public PDFColor StartColor
        {
            get
            {
                return startColor;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value", "Start color could not be null");
                }
                // The color and ColorSpace are stored before the exponential-function check below,
                // so both have already changed when that check throws.
                startColor = value;

                // we adjust the color space automatically
                ColorSpace = startColor.ColorSpace;

                // update the exponential function parameter
                PDFExponentialFunction expoFunction = Function as PDFExponentialFunction;

                if (expoFunction == null)
                {
                    throw new ArgumentException("Invalid color space : only exponential function is supported");
                }
                // C0 is what the function returns at the start of its domain; setting EndColor in
                // another color space afterwards switches ColorSpace to that space without
                // converting C0.
                expoFunction.C0 = startColor.ColorComponents;
            }
        }

        /// <summary>
        /// Gets or sets the color at the end point along the axis.
        /// </summary>
        public PDFColor EndColor
        {
            get
            {
                return endColor;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value", "End color could not be null");
                }
                endColor = value;

                // we adjust the color space automatically
                ColorSpace = endColor.ColorSpace;

                // update the exponential function parameter
                PDFExponentialFunction expoFunction = Function as PDFExponentialFunction;

                if (expoFunction == null)
                {
                    throw new ArgumentException("Invalid color space : only exponential function is supported");
                }
                // C1 is what the function returns at the end of its domain; like StartColor, this
                // setter first moves ColorSpace to the end color's space.
                expoFunction.C1 = endColor.ColorComponents;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the radial shading 
        /// should be extended beyond the starting circle.
        /// </summary>
        public bool ExtendStart
        {
            get
            {
                bool extendStart = false;
                PDFCosArray extend = Dictionary[PDFNames.Extend] as PDFCosArray;

                if (extend != null)
                {
                    // Reads false unless Extend is an array of at least two entries whose first
                    // entry is a boolean.
                    if (extend.Length >= 2)
                    {
                        PDFCosBoolean boolean = extend[0] as PDFCosBoolean;
                        if (boolean != null)
                        {
                            extendStart = boolean.Value;
                        }
                    }
                }
                return extendStart;
            }
            set
            {
                // A missing Extend array is created as [false, false] and a one-entry array is
                // padded to two, since the getters read nothing from shorter arrays; index 0
                // belongs to the starting circle.
                PDFCosArray array = Dictionary[PDFNames.Extend] as PDFCosArray;
                if (array == null)
                {
                    array = new PDFCosArray();
                    array.Add(new PDFCosBoolean(false));
                    array.Add(new PDFCosBoolean(false));
                    Dictionary[PDFNames.Extend] = array;
                }
                if (array.Length == 1)
                {
                    array.Add(new PDFCosBoolean(false));
                }
                if (array != null) array[0] = new PDFCosBoolean(value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the radial shading 
        /// should be extended beyond the ending circle.
        /// </summary>
        public bool ExtendEnd
        {
            get
            {
                bool ExtendEnd = false;
                PDFCosArray extend = Dictionary[PDFNames.Extend] as PDFCosArray;

                if (extend != null)
                {
                    // Same rule as ExtendStart, but reading index 1.
                    if (extend.Length >= 2)
                    {
                        PDFCosBoolean boolean = extend[1] as PDFCosBoolean;
                        if (boolean != null)
                        {
                            ExtendEnd = boolean.Value;
                        }
                    }
                }
                return ExtendEnd;
            }
            set
            {
                // Creates or pads the array exactly as ExtendStart does, then writes only index 1,
                // so ExtendStart keeps its value.
                PDFCosArray array = Dictionary[PDFNames.Extend] as PDFCosArray;
                if (array == null)
                {
                    array = new PDFCosArray();
                    array.Add(new PDFCosBoolean(false));
                    array.Add(new PDFCosBoolean(false));
                    Dictionary[PDFNames.Extend] = array;
                }
                if (array.Length == 1)
                {
                    array.Add(new PDFCosBoolean(false));
                }
                if (array != null) array[1] = new PDFCosBoolean(value);
            }
        }


        #endregion

        #region Non-Public Methods
        /// <summary>
        /// A shading in any other color space, or with no function, is left unchanged.
        /// </summary>
        internal override void PreprocessForRenderer()
        {
            // an RGB gradient is converted by the function and replaced
            // by its gray color space equivalent
            if (ColorSpace.Type == PDFColorSpaceType.Rgb && function != null)
            {
                // The function receives the RGB space before the switch, since afterwards
                // ColorSpace reports gray; the ColorSpace setter also writes the gray space into
                // the dictionary.
                function.PreprocessForRenderer(ColorSpace);
                ColorSpace = new PDFGrayColorSpace();
            }
        }

        #endregion
        #endregion
    }

}
