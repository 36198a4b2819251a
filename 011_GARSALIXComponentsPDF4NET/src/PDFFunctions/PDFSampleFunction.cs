/*
 * Evaluates a PDF sampled function (type 0): Size, BitsPerSample, Order, Encode and Decode sit in
 * the function's COS stream dictionary, and the sample bytes are the stream data. Calculate first
 * has DecodeSamples unpack those bytes into a cached array of values scaled to [0, 1]. It then
 * clamps each input to Domain, maps it to a position on the sample grid and interpolates linearly
 * between neighbouring grid points, inline for one or two inputs and through RecursiveInterpolate
 * for more. Each interpolated value is mapped through Decode and clamped to Range. Assigning
 * Samples drops the cache, so the next Calculate decodes again.
 */
using System;
using System.IO;
using System.ComponentModel;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.PDFFunctions
{
	/// <summary>
	/// The <see cref="PDFSampleFunction"/> class defines an PDF sample function.
	/// </summary>
	public class PDFSampleFunction : PDFFunction
	{
		/// <summary>
		/// Cache of decoded samples, one double in [0, 1] per stored value, in stream order (output
		/// index fastest, then input 0, input 1 and so on). It is null until the first Calculate
		/// and is reset whenever Samples is assigned.
		/// </summary>
		private double[] samples;		

		#region public symbols
        #region constructors
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="functionDictionary">PDFDictionary which describes function</param>
		internal PDFSampleFunction(PDFCosDictionary functionDictionary) : base(functionDictionary)
		{
		}	
        /// <summary>
		/// Constructor
		/// </summary>
		public PDFSampleFunction()
        {
            // Marks the dictionary as a sampled function; the full public constructor chains here,
            // so it gets the same marking.
            cosObject[PDFNames.FunctionType] = new PDFCosNumber(0);
        }

        /// <summary>
		/// Constructor
		/// </summary>
		/// <param name="size">Array containing one number for each input parameter</param>
		/// <param name="bitsPerSample">Number of bits used to represent each sample</param>
		/// <param name="interpolationMode">Describes how to interpolate between samples, uses Linear by default</param>
		/// <param name="encode">Array of 2* m numbers</param>
		/// <param name="decode">Array of 2* n numbers</param>
		/// <param name="samples">The array of funciton samples</param>
        public PDFSampleFunction(int[] size, int bitsPerSample, PDFFunctionInterpolationMode interpolationMode, 
            double[] encode, double[] decode, byte[] samples) : this()
        {
            // Each assignment writes straight into the COS dictionary. Size and Samples throw
            // ArgumentNullException on null, while a null encode or decode stores null under its
            // key, and Calculate then builds default Encode and Decode arrays.
            this.Size = size;
            this.BitsPerSample = bitsPerSample;
            this.InterpolationMode = interpolationMode;
            this.Encode = encode;
            this.Decode = decode;
            this.Samples = samples;
        }
        #endregion

		/// <summary>
		/// Gets or sets the array of function samples.
		/// </summary>
		public byte[] Samples
		{
			get 
            {
                // Returns the stream's Stream bytes, whereas DecodeSamples reads DecodedStream.
                // The cast throws InvalidCastException if cosObject is not a PDFCosStream.
                return ((PDFCosStream)cosObject).Stream;	
			}
			set
			{
                if (value == null)
                {
                    throw new ArgumentNullException("Samples");
                }
                ((PDFCosStream)cosObject).Stream = value;
                // Invalidates the decoded cache; without this, Calculate would keep interpolating
                // the old samples.
                this.samples = null;
			}
		}

        /// <summary>
        /// Gets or sets array containing one number for each input parameter
        /// </summary>
        public int[] Size
        {
            get
            {
                // Null when no Size array is present. Calculate and DecodeSamples index Size once
                // per input, so it needs at least NumberOfInputs entries.
                int[] size = null;
                PDFCosArray sizeArray = cosObject[PDFNames.Size] as PDFCosArray;
                if (sizeArray != null)
                {
                    size = sizeArray.ToIntArray();
                }
                return size;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("Size");
                }
                cosObject[PDFNames.Size] = new PDFCosArray(value);
            }
        }

        /// <summary>
        /// Gets or sets array of (2 * m)which pairs up with the Domain entry to provide linear interpolation information.
        /// </summary>
        public double[] Encode
        {
            get
            {
                // A null result makes Calculate use [0, Size[k] - 1] for every input, so the
                // domain spans the whole sample grid.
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
                if (value != null)
                {
                    cosObject[PDFNames.Encode] = new PDFCosArray(value);
                }
                else
                {
                    cosObject[PDFNames.Encode] = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets array of (2 * n) numbers that pair up with the Range entry to provide linear interpolation information
        /// </summary>
        public double[] Decode
        {
            get
            {
                // A null result makes Calculate copy Range, so the normalized samples are scaled
                // straight onto the output range.
                double[] decode = null;
                PDFCosArray decodeArray = cosObject[PDFNames.Decode] as PDFCosArray;
                if (decodeArray != null)
                {
                    decode = decodeArray.ToRealArray();
                }
                return decode;
            }
            set
            {
                if (value != null)
                {
                    cosObject[PDFNames.Decode] = new PDFCosArray(value);
                }
                else
                {
                    cosObject[PDFNames.Decode] = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets number of bits used to represent each sample
        /// </summary>
        public int BitsPerSample
        {
            get
            {
                // A missing entry reads as 0, which matches no case in the width switch of
                // DecodeSamples.
                return cosObject.GetInteger(PDFNames.BitsPerSample, 0);
            }
            set
            {
                cosObject[PDFNames.BitsPerSample] = new PDFCosNumber(value);
            }
        }

        /// <summary>
        /// Gets or sets indication of how to interpolate between the samples, uses Linear by default.
        /// </summary>
        public PDFFunctionInterpolationMode InterpolationMode
        {
            get
            {
                // A missing Order entry reads as 1 before the cast to the enum.
                return (PDFFunctionInterpolationMode)cosObject.GetInteger(PDFNames.Order, 1);
            }
            set
            {
                cosObject[PDFNames.Order] = new PDFCosNumber((int)value);
            }
        }
		#endregion

		#region protected symbols
        /// <summary>
        /// Evaluates the function for the given input values.
        /// </summary>
        /// <param name="input">Function input values</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override double[] Calculate(double[] input)
		{
            if (this.samples == null)
            {
                // Samples are decoded lazily, on the first evaluation after construction or after
                // Samples was replaced.
                DecodeSamples();
            }

            // Per-input scratch arrays fixed at 32 slots, so evaluation handles at most 32 inputs.
            int[] sizes = new int[32];
            int[] lesserSamplesVertex = new int[32]; 
            int[] greaterSamplesVertex = new int[32];
            int[] multipliers = new int[32];
            double[] controlPointParam = new double[32];

            int[] size = Size;
            int m = NumberOfInputs;
            int n = NumberOfOutputs;
            double[] result = new double[n];
            double[] domain = Domain;
            double[] range = Range;
            double[] encode = Encode;

            // Example: with Size [4, 5] the default becomes [0, 3, 0, 4].
            if (encode == null)
            {
                encode = new double[2 * m];
                for (int k = 0; k < m; k++)
                {
                    encode[2 * k] = 0;
                    encode[2 * k + 1] = size[k] - 1;
                }
            }
            double[] decode = Decode;
            if (decode == null)
            {
                decode = new double[2 * n];
                for (int k = 0; k < n; k++)
                {
                    decode[2 * k] = range[2 * k];
                    decode[2 * k + 1] = range[2 * k + 1];
                }
            }

            for (int k = 0; k < m; k++)
            {
                // Clamps input k to its Domain pair.
                double value = input[k] > domain[2 * k + 1] ? domain[2 * k + 1] :
                    input[k] < domain[2 * k] ? domain[2 * k] : input[k];

                // Clamp receives the Domain pair as source interval and the Encode pair as target,
                // giving a position on the sample grid. For example, 0.5 in [0, 1] with Encode [0,
                // 3] becomes 1.5.
                value = Clamp(value, domain[2 * k], domain[2 * k + 1], encode[2 * k], encode[2 * k + 1]);
                // Keeps the position inside [0, Size[k] - 1], so the floor and ceiling indices
                // below stay on the grid even when Encode reaches past it.
                value = value > size[k] - 1 ? size[k] - 1 : value < 0 ? 0 : value;

                // Example: 1.5 gives lesser vertex 1, greater vertex 2 and weight 0.5. An integral
                // position gives equal vertices and weight 0.
                lesserSamplesVertex[k] = (int)Math.Floor(value); 
                greaterSamplesVertex[k] = (int)Math.Ceiling(value); 
                controlPointParam[k] = value - lesserSamplesVertex[k]; 

            }

            // Strides of the flat sample array: each output value takes one slot, and input k
            // steps over n times the product of the earlier sizes. Example: n = 3 and Size [4, 5]
            // give strides [3, 12], so grid point (2, 1), output 1, sits at 2*3 + 1*12 + 1 = 19.
            multipliers[0] = n;
            for (int k = 1; k < m; k++)
            {
                multipliers[k] = multipliers[k-1] * size[k-1];
            }

            for (int k = 0; k < n; k++)
            {
                if (m == 1)
                {
                    // One input: index = vertex * n + k, with n being multipliers[0].
                    double lowerValue = this.samples[lesserSamplesVertex[0] * n + k];
                    double greaterValue = this.samples[greaterSamplesVertex[0] * n + k];
                    double v = lowerValue + (greaterValue - lowerValue) * controlPointParam[0];

                    // Clamp maps the normalized [0, 1] value onto the Decode pair; the next step
                    // then clamps it to the Range pair.
                    result[k] = Clamp(v, 0, 1, decode[2 * k], decode[2 * k + 1]);
                    result[k] = result[k] > range[2 * k + 1] ? range[2 * k + 1] : 
                        result[k] < range[2 * k] ? range[2 * k] : result[k];
                }
                else if (m == 2)
                {
                    // Stride of the second input, n * Size[0].
                    int multiplier = multipliers[0] * size[0]; 

                    // Reads the four surrounding grid corners. Bilinear blend: first along input 0
                    // on both rows, then along input 1 between the two results.
                    double value000 = this.samples[lesserSamplesVertex[0] * multipliers[0] + 
                        lesserSamplesVertex[1] * multiplier + k]; 
                    double value100 = this.samples[greaterSamplesVertex[0] * multipliers[0] + 
                        lesserSamplesVertex[1] * multiplier + k];
                    double value010 = this.samples[lesserSamplesVertex[0] * multipliers[0] + 
                        greaterSamplesVertex[1] * multiplier + k];
                    double value110 = this.samples[greaterSamplesVertex[0] * multipliers[0] + 
                        greaterSamplesVertex[1] * multiplier + k]; 

                    double value00 = value000 + (value100 - value000) * controlPointParam[0];
                    double value10 = value010 + (value110 - value010) * controlPointParam[0];
                    double value = value00 + (value10 - value00) * controlPointParam[1];

                    result[k] = Clamp(value, 0, 1, decode[2 * k], decode[2 * k + 1]);
                    result[k] = result[k] > range[2 * k + 1] ? range[2 * k + 1] : 
                        result[k] < range[2 * k] ? range[2 * k] : result[k];
                }
                else
                {
                    // Three or more inputs: recursion starts at the highest dimension with offset
                    // k and reads 2^m samples in all.
                    double value = RecursiveInterpolate(this.samples, multipliers, lesserSamplesVertex, 
                        greaterSamplesVertex, controlPointParam, m - 1, k);

                    result[k] = Clamp(value, 0, 1, decode[2 * k], decode[2 * k + 1]);
                    result[k] = result[k] > range[2 * k + 1] ? range[2 * k + 1] : 
                        result[k] < range[2 * k] ? range[2 * k] : result[k];
                }
            }

            return result;
		}

        /// <summary>
        /// Recursively interpolate 
        /// </summary>
        /// <param name="samples">Function samples</param>
        /// <param name="multipliers">Samples multipliers</param>
        /// <param name="lesserSamplesVertex">Lesser samples</param>
        /// <param name="greaterSamplesVertex">Greater samples</param>
        /// <param name="controlPointParam">Function imput parameters</param>
        /// <param name="dimension">Current dimension</param>
        /// <param name="outputValue">Current output value</param>
        /// <returns>The interpolated value</returns>
        private double RecursiveInterpolate(double[] samples, int[] multipliers, 
            int[] lesserSamplesVertex, int[] greaterSamplesVertex, double[] controlPointParam, 
            int dimension, int outputValue)
        {
            // outputValue is the offset built up by higher dimensions, starting at the output
            // index. This dimension's vertex times its stride is added for the lesser and the
            // greater neighbour.
            int lesserIndex = lesserSamplesVertex[dimension] * multipliers[dimension] + outputValue;
            int greaterIndex = greaterSamplesVertex[dimension] * multipliers[dimension] + outputValue;

            double lesserValue;
            double greaterValue;

            if (dimension == 0)
            {
                // At dimension 0 the offsets are complete sample indices.
                lesserValue = samples[lesserIndex];
                greaterValue = samples[greaterIndex];
            }
            else
            {
                // Each neighbour along this dimension is itself interpolated over the lower
                // dimensions.
                lesserValue = RecursiveInterpolate(samples, multipliers, lesserSamplesVertex, greaterSamplesVertex, controlPointParam, dimension - 1, lesserIndex);
                greaterValue = RecursiveInterpolate(samples, multipliers, lesserSamplesVertex, greaterSamplesVertex, controlPointParam, dimension - 1, greaterIndex);
            }

            // Linear blend weighted by this dimension's fractional position.
            return lesserValue + (greaterValue - lesserValue) * controlPointParam[dimension];
        }

        /// <summary>
        /// Decode image samples
        /// </summary>
        private void DecodeSamples()
        {
            int k = 0;
            int numberOfSampleValues = this.NumberOfOutputs;
            int m = this.NumberOfInputs;
            int[] size = Size;

            // Total stored values = outputs times the product of Size. Example: n = 3 and Size [4,
            // 5] give 60.
            for (k = 0; k < m; k++)
            {
                numberOfSampleValues *= size[k];
            }

            this.samples = new double[numberOfSampleValues];
            // The 8, 16, 24 and 32-bit cases read bytes from this stream directly; the other
            // widths go through a BitStreamReader over the same stream.
            Stream sampleStream = ((PDFCosStream)this.cosObject).DecodedStream; 
            BitStreamReader sampleReader = new BitStreamReader(sampleStream);
            int numberOfBits = this.BitsPerSample; 
            double sampleValue = 0;

            for (k = 0; k < numberOfSampleValues; k++)
            {
                // Each code is divided by 2^bits - 1, so the largest code becomes 1.0. For
                // example, 4-bit code 8 gives 8/15 = 0.533. A width not listed matches no case,
                // and its slot receives the previous value (0 for the first).
                switch (numberOfBits)
                {
                    case 1:
                        sampleValue = sampleReader.ReadBits(1);
                        break;
                    case 2:
                        sampleValue = sampleReader.ReadBits(2) / 3.0;
                        break;
                    case 4:
                        sampleValue = sampleReader.ReadBits(4) / 15.0;
                        break;
                    case 8:
                        sampleValue = sampleStream.ReadByte() / 255.0;
                        break;
                    case 12:
                        sampleValue = sampleReader.ReadBits(12) / 4095.0;
                        break;
                    case 16:
                        // Multi-byte samples are assembled big-endian, first byte most
                        // significant.
                        sampleValue = ((((uint)sampleStream.ReadByte()) << 8) | 
                            ((uint)sampleStream.ReadByte())) / 65535.0;
                        break;
                    case 24:
                        sampleValue = ((((uint)sampleStream.ReadByte()) << 16) | 
                            (((uint)sampleStream.ReadByte()) << 8) | 
                            ((uint)sampleStream.ReadByte())) / 16777215.0;
                        break;
                    case 32:
                        sampleValue = ((((uint)sampleStream.ReadByte()) << 24) | 
                            (((uint)sampleStream.ReadByte()) << 16) | 
                            (((uint)sampleStream.ReadByte()) << 8) | 
                            ((uint)sampleStream.ReadByte())) / 4294967295.0;
                        break; 
                }
                this.samples[k] = sampleValue;
            }
        }

        internal override void ConvertToGrayscale(GARSALIX.Components.PDF4NET.Graphics.PDFColorSpace colorSpace)
        {
            // Acts only on RGB, where Range holds three output pairs.
            if (colorSpace.Type == GARSALIX.Components.PDF4NET.Graphics.PDFColorSpaceType.Rgb)
            {
                double[] range = Range;
                if (range.Length == 6)
                {
                    // Combines the red, green and blue minimums into one gray minimum, and the
                    // maximums into one gray maximum, with the 0.2126, 0.7152 and 0.0722 luminance
                    // weights.
                    double[] newRange = new double[] { 
                        0.2126*range[0] + 0.7152*range[2] + 0.0722*range[4],
                        0.2126*range[1] + 0.7152*range[3] + 0.0722*range[5]};
                    double[] decode = Decode;
                    double[] newDecode = null;
                    if (decode != null && decode.Length == 6)
                    {
                        newDecode = new double[] { 
                            0.2126*decode[0] + 0.7152*decode[2] + 0.0722*decode[4],
                            0.2126*decode[1] + 0.7152*decode[3] + 0.0722*decode[5]};
                    }
                    // Number of grid points; each holds three samples before conversion and one
                    // after.
                    int size = 1;
                    foreach (int dim in Size)
                    {
                        size *= dim;
                    }
                    byte[] image = null;
                    byte[] samples = Samples;
                    // Only 8-bit samples are converted. For other widths image stays null, and
                    // Samples, Range and Decode are left unchanged.
                    if (BitsPerSample == 8)
                    {
                        image = new byte[size];
                        for (int k = 0; k < size; k++)
                        {
                            // Example: RGB (200, 100, 50) gives 42.52 + 71.52 + 3.61 = 117.65,
                            // truncated to 117.
                            image[k] = (byte)(0.2126 * samples[3 * k] + 0.7152 * samples[3 * k + 1] + 0.0722 * samples[3 * k + 2]);
                        }
                    }
                    if (image != null)
                    {
                        // The Samples setter also clears the decoded cache, so later evaluations
                        // see the gray data.
                        Samples = image;
                        Range = newRange;
                        if (newDecode != null)
                        {
                            Decode = newDecode;
                        }
                    }
                }
            }
        }
		#endregion
	}
}
