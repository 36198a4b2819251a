/*
 * Combines several child functions into one single-input function by splitting Domain into
 * subdomains at the Bounds values. The children sit in a PDFFunctionCollection built over the
 * PDFCosArray stored under the Functions key, so both constructors make sure that array is present
 * in the dictionary before wrapping it. Calculate clamps the input to Domain and finds its
 * subdomain. It remaps the input through that child's Encode pair and returns the child's output.
 * ConvertToGrayscale reduces an RGB Range to one pair and then passes the conversion to every
 * child.
 */
using System;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.PDFFunctions
{
    /// <summary>
    /// The <see cref="PDFStitchingFunction"/> class defines an PDF stitching function.
    /// </summary>
    public class PDFStitchingFunction : PDFFunction
    {
        protected PDFFunctionCollection functions;

        #region public symbols
        #region constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="functionDictionary">PDFDictionary which describes function</param>
        internal PDFStitchingFunction(PDFCosDictionary functionDictionary)
            : base(functionDictionary)
        {
            // A dictionary without a Functions array gets an empty one stored under that key, so
            // the collection always wraps the dictionary's own array.
            PDFCosArray functions = this.cosObject[PDFNames.Functions] as PDFCosArray;
            if (functions == null)
            {
                functions = new PDFCosArray();
                this.cosObject[PDFNames.Functions] = functions;
            }
            this.functions = new PDFFunctionCollection(functions);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public PDFStitchingFunction()
        {
            PDFCosArray functions = new PDFCosArray();
            this.cosObject[PDFNames.Functions] = functions;
            this.functions = new PDFFunctionCollection(functions);
            cosObject[PDFNames.FunctionType] = new PDFCosNumber(3);
        }
        #endregion

        /// <summary>
        /// Gets stitching function list.
        /// </summary>
        public PDFFunctionCollection Functions
        {
            get
            {
                return this.functions;
            }
        }

        /// <summary>
        /// Gets or sets the bounds of the intervals used to divide the domain of the stitching function.
        /// </summary>
        public double[] Bounds
        {
            get
            {
                double[] bounds = null;
                PDFCosArray boundsArray = cosObject[PDFNames.Bounds] as PDFCosArray;
                if (boundsArray != null)
                {
                    bounds = boundsArray.ToRealArray();
                }
                return bounds;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("Bounds");
                }
                cosObject[PDFNames.Bounds] = new PDFCosArray(value);
            }
        }

        /// <summary>
        /// Gets or sets the array that maps each subdomain to the domain of the corresponding function.
        /// </summary>
        public double[] Encode
        {
            get
            {
                double[] encode = null;
                PDFCosArray encodeArray = cosObject[PDFNames.Encode] as PDFCosArray;
                if (encodeArray != null)
                {
                    encode = encodeArray.ToRealArray();
                }
                return encode;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("Encode");
                }
                cosObject[PDFNames.Encode] = new PDFCosArray(value);
            }
        }
        #endregion

        #region protected symbols
        /// <summary>
        /// Evaluates the function for the given input values.
        /// </summary>
        /// <param name="input">Function input values</param>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override double[] Calculate(double[] input)
        {
            int functionCount = this.functions.Count; 
            double[] bounds = Bounds;
            double[] domain = Domain;

            double[] encode = Encode;

            if (encode == null)
            {
                // The default gives each child the interval [0, 1].
                encode = new double[2 * functionCount];
                for (int i = 0; i < functionCount; i++)
                {
                    encode[2 * i] = 0;
                    encode[2 * i + 1] = 1;
                }
            }

            // Clamps to Domain by overwriting input[0] in the caller's array; that array, further
            // changed below, is what the chosen child receives.
            input[0] = input[0] > domain[1] ? domain[1] :
                input[0] < domain[0] ? domain[0] : input[0];

            int k;
            // Picks the first bound above the input, or the last function if none is. Example:
            // Bounds [0.3, 0.7] with three functions send 0.5 to k = 1 and 0.7 to k = 2, since a
            // value equal to a bound belongs to the next subdomain.
            for (k = 0; k < functionCount - 1; k++)
            {
                if (input[0] < bounds[k])
                {
                    break;
                }
            }

            double lowerBound;
            double upperBound;
            // A single function needs no Bounds, and its subdomain is the whole Domain.
            if (k == 0 && functionCount == 1)
            {
                lowerBound = domain[0];
                upperBound = domain[1];
            }
            else if (k == 0)
            {
                lowerBound = domain[0];
                upperBound = bounds[0];
            }
            else if (k == functionCount - 1)
            {
                lowerBound = bounds[functionCount - 2];
                upperBound = domain[1];
            }
            else
            {
                lowerBound = bounds[k - 1];
                upperBound = bounds[k];
            }

            // Maps the subdomain onto the chosen child's Encode pair. Example: 0.5 in [0.3, 0.7]
            // with Encode [0, 1] becomes 0.5.
            input[0] = Clamp(input[0], lowerBound, upperBound, encode[2 * k], encode[2 * k + 1]);

            return this.functions[k].Calculate(input);
        }

        internal override void ConvertToGrayscale(GARSALIX.Components.PDF4NET.Graphics.PDFColorSpace colorSpace)
        {
            if (colorSpace.Type == GARSALIX.Components.PDF4NET.Graphics.PDFColorSpaceType.Rgb)
            {
                double[] range = Range;
                if (range != null && range.Length == 6)
                {
                    double[] newRange = new double[] { 
                        0.2126*range[0] + 0.7152*range[2] + 0.0722*range[4],
                        0.2126*range[1] + 0.7152*range[3] + 0.0722*range[5]};
                    Range = newRange;
                }
            }

            // Children are converted whether or not this function's own Range changed.
            for (int i = 0; i < functions.Count; i++)
            {
                functions[i].ConvertToGrayscale(colorSpace);
            }
        }
        #endregion
    }
}
