using System;
using System.ComponentModel;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.PDFFunctions
{
    /// <summary>
    /// Represents a stitching (type 3) function.
    /// </summary>
    public class PDFStitchingFunction : PDFFunction
    {
        #region Fields

        /// <summary>
        /// A collection containing the functions used in the function.
        /// </summary>
        protected PDFFunctionCollection functions;

        #endregion

        #region Constructors

        /// <summary>
        /// Ensures a Functions array exists, then builds the subfunction collection over that same
        /// array.
        /// </summary>
        internal PDFStitchingFunction(PDFCosDictionary dict)
            : base(dict)
        {
            PDFCosArray cosArr =
               ClearEditor[PDFNames.Functions] as PDFCosArray;
            if (cosArr == null)
            {
                cosArr = new PDFCosArray();
                ClearEditor[PDFNames.Functions] = cosArr;
            }
            functions = new PDFFunctionCollection(cosArr);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public PDFStitchingFunction()
        {
            PDFCosArray cosArr = new PDFCosArray();
            ClearEditor[PDFNames.Functions] = cosArr;
            functions = new PDFFunctionCollection(cosArr);
            // FunctionType 3 marks a stitching function.
            ClearEditor[PDFNames.FunctionType] = new PDFCosNumber(3);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a collection containing the functions used in the function.
        /// </summary>
        /// <remarks>
        /// All functions should have the same number of inputs; if domain is specified, their domains should be the same as well. Each function’s range (or range) must include all component values. Alternatively, the function may have no range
        /// </remarks>
        public PDFFunctionCollection Functions
        {
            get
            {
                return functions;
            }
        }
        /// <summary>
        /// Gets or sets the array of k - 1 numbers that, in combination with domain, define the intervals to which each function from the functions array applies.
        /// </summary>
        /// <remarks>
        /// Bounds  elements must be in order of increasing value, and each value must be within domain. Let 0 and 1 be the values of the first and second elements of domain, respectively. Then the intervals are defined by:
        /// <para>[0, Bounds<sub>0</sub>), [Bounds<sub>0</sub>, Bounds<sub>1</sub>), [Bounds<sub>1</sub>, Bounds<sub>2</sub>), ..., [Bounds<sub>k-2</sub>, 1)</para>
        /// <para>This entry is required</para>
        /// </remarks>
        public double[] Bounds
        {
            get
            {
                double[] result = null;
                PDFCosArray cosArr =
                   ClearEditor[PDFNames.Bounds] as PDFCosArray;
                if (cosArr != null)
                    result = cosArr.AllocateBuilder();
                return result;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("Bounds");
                ClearEditor[PDFNames.Bounds] = new PDFCosArray(value);
            }
        }

        /// <summary>
        /// Gets or sets the array of pairs of numbers that, taken together, map each subset of the domain defined by bounds into the domain of the function identified by the corresponding element of the functions array. 
        /// </summary>
        /// <remarks>
        /// Encode has two numbers (e<sub>0</sub> and e<sub>1</sub>) for each function in the functions array. They are ordered identically to the functions. The value for subset i is given by:
        /// <para>e<sub>i0</sub>, e<sub>i1</sub> = Encode[<sub>2i</sub>], Encode[<sub>2i+1</sub>] </para>
        /// <para>The parameter value x is transformed to the domain of subset i by means of the following transformation (which is a generalization of equation (3.14)):</para>
        /// <para>x' = interpolate (x, b<sub>i</sub>, b<sub>i+1</sub>, e<sub>i0,</sub>e<sub>i1</sub>) </para>
        /// <para>If the function has a one-dimensional Domain (required or recommended for all Stitching Functions), then x is the function's domain variable. For multi-dimensional domains, this definition of x requires that the subfunction have a matching one-dimensional domain. This method of selecting a subset of arguments does not support higher dimensions.</para>
        /// <para>Note: This entry is required</para>
        /// </remarks>
        public double[] Encode
        {
            get
            {
                double[] result = null;
                PDFCosArray cosArr =
                   ClearEditor[PDFNames.Encode] as PDFCosArray;
                if (cosArr != null)
                    result = cosArr.AllocateBuilder();
                return result;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("Encode");
                ClearEditor[PDFNames.Encode] = new PDFCosArray(value);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Calculate the result given input data
        /// </summary>
        /// <param name="input">The input data</param>
        /// <returns>The calculation result</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override double[] Calculate(double[] input)
        {
            int count = functions.Count;
            double[] bounds = Bounds;
            double[] domain = Domain;
            double[] encode = Encode;
            // The default encode maps every interval onto [0, 1] for its subfunction.
            if (encode == null)
            {
                encode = new double[2 * count];
                for (int i = 0; i < count; i++)
                {
                    encode[2 * i] = 0.0;
                    encode[2 * i + 1] = 1.0;
                }
            }
            // Only the first input is used. The clamped and later encoded value is written back
            // into the caller's array.
            input[0] = input[0] > domain[1] ? domain[1] : ((input[0] < domain[0]) ? domain[0] : input[0]);

            int idx;
            // Finds the first bound above x, so a value equal to a bound goes to the upper
            // interval. E.g. bounds [0.3, 0.7]: x = 0.5 gives 1 and x = 0.7 gives 2. idx never
            // exceeds count - 1.
            for (idx = 0; idx < count - 1; idx++)
            {
                if (input[0] < bounds[idx])
                    break;
            }

            double d1, d2;
            // Interval ends for the chosen subfunction. E.g. domain [0, 1] and bounds [0.3, 0.7]
            // give [0, 0.3], [0.3, 0.7] and [0.7, 1].
            if (idx == 0 && count == 1)
            {
                d1 = domain[0];
                d2 = domain[1];
            }
            else if (idx == 0)
            {
                d1 = domain[0];
                d2 = bounds[0];
            }
            else if (idx == (count - 1))
            {
                d1 = bounds[count - 2];
                d2 = domain[1];
            }
            else
            {
                d1 = bounds[idx - 1];
                d2 = bounds[idx];
            }

            // Maps x from its interval onto that subfunction's encode pair and returns the
            // subfunction's result unchanged.
            input[0] = MenuItemSet.CloneServer(input[0], d1, d2, encode[2 * idx], encode[2 * idx + 1]);
            return functions[idx].Calculate(input);
        }

        /// <summary>
        /// For RGB, reduces a three-pair Range to one pair with weights summing to 1.
        /// </summary>
        internal override void ResolveDisk(PDFColorSpace colorSpace)
        {
            if (colorSpace.Type == PDFColorSpaceType.Rgb)
            {
                double[] range = this.Range;
                if (range.Length == 6)
                {
                    double[] newRange = new double[2];
                    newRange[0] = 0.2126 * range[0] + 0.7152 * range[2] + 0.0722 * range[4];
                    newRange[1] = 0.2126 * range[1] + 0.7152 * range[3] + 0.0722 * range[5];
                    this.Range = newRange;
                }
            }
            // Subfunctions are resolved for every color space type, not only RGB, so their outputs
            // follow the same reduction.
            for (int i = 0; i < functions.Count; i++)
                functions[i].ResolveDisk(colorSpace);
        }

        #endregion
    }
}
