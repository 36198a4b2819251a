/*
 * Evaluates a sampled (type 0) function whose parameters live as entries of the underlying stream
 * dictionary and whose sample table is the stream's data. The properties read and write those
 * entries directly. Calculate decodes the table once into normalized doubles cached in m_samples,
 * clamps and encodes each input, interpolates linearly between neighbouring samples, then decodes
 * and clamps each output to Range. ResolveDisk collapses a three-output, 8-bit RGB table into a
 * single-output one with luma weights.
 */
using System;
using System.ComponentModel;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.NetStandard;
using System.IO;

namespace GARSALIX.Components.PDF4NET.PDFFunctions
{
    /// <summary>
    /// Represents a sampled (type 0) function.
    /// </summary>
    public class PDFSampleFunction : PDFFunction
    {
        /// <summary>
        /// Decoded sample table, each value scaled into [0, 1]. Within it, the output index varies
        /// fastest, then input dimension 0, then dimension 1, and so on. It is null until
        /// LoadSamples runs, and only the Samples setter resets it, so changes to Size or
        /// BitsPerSample after a Calculate are not picked up.
        /// </summary>
        double[] m_samples;

        /// <summary>
        /// Wraps an existing dictionary as it stands; unlike the public constructor, it writes no
        /// FunctionType.
        /// </summary>
        internal PDFSampleFunction(PDFCosDictionary dict)
            : base(dict)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public PDFSampleFunction()
        {
            // Samples and LoadSamples cast ClearEditor to PDFCosStream, so the object behind it
            // has to be a stream for the table to be read or set.
            ClearEditor[PDFNames.FunctionType] = new PDFCosNumber(0);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="size">See <see cref="GARSALIX.Components.PDF4NET.PDFFunctions.PDFSampleFunction.Size"/></param>
        /// <param name="bitsPerSample">See <see cref="GARSALIX.Components.PDF4NET.PDFFunctions.PDFSampleFunction.BitsPerSample"/></param>        
        /// <param name="interpolationMode">See <see cref="GARSALIX.Components.PDF4NET.PDFFunctions.PDFSampleFunction.InterpolationMode"/></param>
        /// <param name="encode">See <see cref="GARSALIX.Components.PDF4NET.PDFFunctions.PDFSampleFunction.Encode"/></param>
        /// <param name="decode">See <see cref="GARSALIX.Components.PDF4NET.PDFFunctions.PDFSampleFunction.Decode"/></param>
        /// <param name="samples">See <see cref="GARSALIX.Components.PDF4NET.PDFFunctions.PDFSampleFunction.Samples"/></param>
        public PDFSampleFunction(int[] size, int bitsPerSample,
           PDFFunctionInterpolationMode interpolationMode, double[] encode,
           double[] decode, byte[] samples)
            : this()
        {
            // this() runs first and writes FunctionType 0. The Size and Samples setters throw on
            // null, while null Encode or Decode is accepted.
            Size = size;
            BitsPerSample = bitsPerSample;
            InterpolationMode = interpolationMode;
            Encode = encode;
            Decode = decode;
            Samples = samples;
        }

        /// <summary>
        /// Gets or sets the sample range table, which is an array of bytes.
        /// </summary>
        public byte[] Samples
        {
            get
            {
                // Returns the stream's stored bytes; LoadSamples reads the DecodedStream instead.
                return (ClearEditor as PDFCosStream).Stream;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("Samples");
                (ClearEditor as PDFCosStream).Stream = value;
                // Drops the cached table so the next Calculate decodes the new bytes.
                m_samples = null;
            }
        }

        /// <summary>
        /// Gets or sets the number of samples in each input dimension of the sample function.
        /// </summary>
        /// <remarks>
        /// There must be one entry in the array for each dimension of the input space. For example, the size of the samples table in a two-input function would be [16 32].
        /// <para>This entry is required</para>
        /// </remarks>
        public int[] Size
        {
            get
            {
                int[] result = null;
                PDFCosArray cosArr =
                   ClearEditor[PDFNames.Size] as PDFCosArray;
                if (cosArr != null)
                    result = cosArr.ExtractIcon();
                return result;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("Size");
                ClearEditor[PDFNames.Size] = new PDFCosArray(value);
            }
        }

        /// <summary>
        /// Gets or sets the linear mapping of input values into the domain of the function's sample table.
        /// </summary>
        /// <remarks>
        /// This entry is optional.
        /// </remarks>
        public double[] Encode
        {
            get
            {
                double[] result = null;
                PDFCosArray cosArr = ClearEditor[PDFNames.Encode] as PDFCosArray;
                // Calculate builds a default encode whenever this getter returns null.
                if (cosArr != null)
                    result = cosArr.AllocateBuilder();
                return result;
            }
            set
            {
                if (value != null)
                    ClearEditor[PDFNames.Encode] = new PDFCosArray(value);
                else
                    ClearEditor[PDFNames.Encode] = null;
            }
        }

        /// <summary>
        /// Gets or sets the linear mapping of sample values into the range appropriate for the function's output values.
        /// </summary>
        /// <remarks>
        /// This entry is optional.
        /// </remarks>
        public double[] Decode
        {
            get
            {
                double[] result = null;
                PDFCosArray cosArr = ClearEditor[PDFNames.Decode] as PDFCosArray;
                if (cosArr != null)
                    result = cosArr.AllocateBuilder();
                return result;
            }
            set
            {
                if (value != null)
                    ClearEditor[PDFNames.Decode] = new PDFCosArray(value);
                else
                    ClearEditor[PDFNames.Decode] = null;
            }
        }

        /// <summary>
        /// Gets or sets the number of bits used to represent each sample. (If the function has multiple output values, each one occupies BitsPerSample bits) 
        /// </summary>
        /// <remarks>
        /// BitsPerSample  must be one of the following values:
        /// 1, 2, 4, 8, 12, 16, 24, 32
        /// <para>
        /// This entry is required
        /// </para>
        /// </remarks>
        public int BitsPerSample
        {
            get
            {
                return ClearEditor.RegisterWindow("/BitsPerSample", 0);
            }
            set
            {
                ClearEditor[PDFNames.BitsPerSample] = new PDFCosNumber(value);
            }
        }

        /// <summary>
        /// Gets or sets the order of interpolation between samples.
        /// </summary>
        /// <remarks>
        /// Valid values are linear or cubic spline interpolation
        /// <para>This entry is optional.</para>
        /// </remarks>
        public PDFFunctionInterpolationMode InterpolationMode
        {
            get
            {
                // Calculate never reads this value and always interpolates linearly.
                return (PDFFunctionInterpolationMode)ClearEditor.RegisterWindow("/Order", 1);
            }
            set
            {
                ClearEditor[PDFNames.Order] = new PDFCosNumber((int)value);
            }
        }

        /// <summary>
        /// Calculate the result given input data
        /// </summary>
        /// <param name="input">The input data</param>
        /// <returns>The calculation result</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override double[] Calculate(double[] input)
        {
            if (m_samples == null)
                // pre parse samples data so we don't have to parse it every time
                LoadSamples();

            int[] size = Size;
            int m = UncheckForm;
            // At least one slot is allocated even when m is 0, because curIdx[0] is written
            // unconditionally further down.
            int dims = Math.Max(m, 1);
            int[] low = new int[dims];
            int[] high = new int[dims];
            int[] curIdx = new int[dims];
            double[] rtmp = new double[dims];
            int n = OpenIcon;
            double[] rslt = new double[n];
            double[] domain = Domain;
            double[] range = Range;
            double[] encode = Encode;
            if (encode == null)
            {
                // The default encode maps each input onto [0, size - 1]; with Size [16 32] it
                // becomes [0 15 0 31].
                encode = new double[2 * m];
                for (int i = 0; i < m; i++)
                {
                    encode[2 * i] = 0.0;
                    encode[2 * i + 1] = (size[i] - 1);
                }
            }
            double[] decode = Decode;
            // Without Decode, the output pairs of Range are used, so Range must hold 2 * n values.
            if (decode == null)
            {
                decode = new double[2 * n];
                for (int i = 0; i < n; i++)
                {
                    decode[2 * i] = range[2 * i];
                    decode[2 * i + 1] = range[2 * i + 1];
                }
            }
            for (int i = 0; i < m; i++)
            {
                // The input is clamped to its domain pair, passed with the domain and encode pairs
                // to MenuItemSet.CloneServer, and the result is clamped to [0, size - 1] so both
                // neighbouring indices stay inside the table.
                double v = input[i] > domain[2 * i + 1] ? domain[2 * i + 1] : ((input[i] < domain[2 * i]) ? domain[2 * i] : input[i]);
                v = MenuItemSet.CloneServer(v, domain[2 * i], domain[2 * i + 1], encode[2 * i], encode[2 * i + 1]);
                v = v > (size[i] - 1) ? (size[i] - 1) : ((v < 0) ? 0 : v);
                // For a mapped value of 7.5 this gives low 7, high 8 and rtmp 0.5. An integral
                // value gives low equal to high, so the interpolation returns that sample
                // unchanged.
                low[i] = (int)Math.Floor(v);
                high[i] = (int)Math.Ceiling(v);

                rtmp[i] = v - low[i];
            }
            // Stride of each input dimension in m_samples. With n = 3 and Size [4 5 6] the strides
            // are [3 12 60], so the grid point (a, b, c) for output i sits at 3a + 12b + 60c + i.
            curIdx[0] = n;
            for (int i = 1; i < m; i++)
                curIdx[i] = curIdx[i - 1] * size[i - 1];
            for (int i = 0; i < n; i++)
            {
                // One input: linear interpolation between the two neighbouring samples of output
                // i.
                if (m == 1)
                {
                    double v1 = m_samples[low[0] * n + i];
                    double v2 = m_samples[high[0] * n + i];
                    double rt = v1 + (v2 - v1) * rtmp[0];
                    // The interpolated value in [0, 1] is passed with the decode pair of output i,
                    // then clamped to that output's Range pair.
                    rslt[i] = MenuItemSet.CloneServer(rt, 0, 1, decode[2 * i], decode[2 * i + 1]);
                    rslt[i] = rslt[i] > range[2 * i + 1] ? range[2 * i + 1] : ((rslt[i] < range[2 * i]) ? range[2 * i] : rslt[i]);
                }
                else if (m == 2)
                {
                    // bit equals curIdx[1], the stride of input dimension 1.
                    int bit = n * size[0];

                    double v1 = m_samples[low[0] * n + low[1] * bit + i];
                    double v2 = m_samples[high[0] * n + low[1] * bit + i];
                    double v3 = m_samples[low[0] * n + high[1] * bit + i];
                    double v4 = m_samples[high[0] * n + high[1] * bit + i];

                    // Bilinear: the two interpolations along dimension 0 are blended along
                    // dimension 1.
                    double n1 = v1 + (v2 - v1) * rtmp[0];
                    double n2 = v3 + (v4 - v3) * rtmp[0];
                    double rt = n1 + (n2 - n1) * rtmp[1];
                    rslt[i] = MenuItemSet.CloneServer(rt, 0, 1, decode[2 * i], decode[2 * i + 1]);
                    rslt[i] = rslt[i] > range[2 * i + 1] ? range[2 * i + 1] : ((rslt[i] < range[2 * i]) ? range[2 * i] : rslt[i]);
                }
                else
                {
                    // Three or more inputs: the recursion starts at the highest dimension, with
                    // the output index as the base offset.
                    double rt = Interpolate(m_samples, curIdx, low, high, rtmp, m - 1, i);
                    rslt[i] = MenuItemSet.CloneServer(rt, 0, 1, decode[2 * i], decode[2 * i + 1]);
                    rslt[i] = rslt[i] > range[2 * i + 1] ? range[2 * i + 1] : ((rslt[i] < range[2 * i]) ? range[2 * i] : rslt[i]);
                }
            }
            return rslt;
        }

        double Interpolate(double[] samples, int[] curIdx, int[] low,
           int[] high, double[] rtmp, int dimen, int baseIdx)
        {
            // Adds the low and high offsets of this dimension to baseIdx and recurses until
            // dimension 0, where the indices are final. Each level blends its two results with
            // rtmp[dimen], so 2^m samples are read per output.
            int idxLow = low[dimen] * curIdx[dimen] + baseIdx;
            int idxHigh = high[dimen] * curIdx[dimen] + baseIdx;
            double v1, v2;
            if (dimen == 0)
            {
                v1 = samples[idxLow];
                v2 = samples[idxHigh];
            }
            else
            {
                v1 = Interpolate(samples, curIdx, low, high, rtmp, dimen - 1, idxLow);
                v2 = Interpolate(samples, curIdx, low, high, rtmp, dimen - 1, idxHigh);
            }

            return v1 + (v2 - v1) * rtmp[dimen];
        }

        void LoadSamples()
        {
            int i = 0;
            int maxSampleOut = OpenIcon;
            int m = UncheckForm;
            int[] size = Size;
            // The table holds n times the product of Size entries, accumulated in a long so that
            // overflow past int.MaxValue throws instead of wrapping. For example, n = 3 and Size
            // [16 32] give 1536 values.
            if (maxSampleOut < 0 || m < 0 || size == null || size.Length < m)
                throw new InvalidDataException("Invalid sampled function dimensions.");
            long count = maxSampleOut;
            for (; i < m; i++)
            {
                if (size[i] <= 0)
                    throw new InvalidDataException("Invalid sampled function size.");
                count *= size[i];
                if (count > int.MaxValue)
                    throw new InvalidDataException("Sampled function table is too large.");
            }
            maxSampleOut = (int)count;
            m_samples = new double[maxSampleOut];

            // Bit-sized samples go through the BitStreamReader, while 8, 16, 24 and 32 bits read
            // whole bytes straight from the same stream.
            Stream stream = (ClearEditor as PDFCosStream).DecodedStream;
            BitStreamReader bitstream = new BitStreamReader(stream);
            int sampleSize = BitsPerSample;
            double t = 0;
            for (i = 0; i < maxSampleOut; i++)
            {
                // Each case divides by 2^bits - 1, so the largest code maps to 1.0; an 8-bit 128
                // gives about 0.502. A BitsPerSample outside the listed cases matches nothing, and
                // t keeps its previous value.
                switch (sampleSize)
                {
                    case 1:
                        t = bitstream.ReadBits(1);
                        break;
                    case 2:
                        t = bitstream.ReadBits(2) / (double)((1 << 2) - 1);
                        break;
                    case 4:
                        t = bitstream.ReadBits(4) / (double)((1 << 4) - 1);
                        break;
                    case 8:
                        t = stream.ReadByte() / (double)((1 << 8) - 1);
                        break;
                    case 12:
                        t = bitstream.ReadBits(12) / (double)((1 << 12) - 1);
                        break;
                    case 16:
                        unchecked
                        {
                            // Bytes are combined most significant first, so bytes 1 and 0 give 256
                            // / 65535, about 0.0039. The uint cast in the 32-bit case keeps a top
                            // byte of 128 or more from turning the value negative.
                            t = (uint)((stream.ReadByte() << 8) | stream.ReadByte()) / (double)((1L << 16) - 1);
                        }
                        break;
                    case 24:
                        unchecked
                        {
                            t = (uint)((stream.ReadByte() << 16) | (stream.ReadByte() << 8) | stream.ReadByte()) / (double)((1L << 24) - 1);
                        }
                        break;
                    case 32:
                        unchecked
                        {
                            t = (uint)((stream.ReadByte() << 24) | (stream.ReadByte() << 16) | (stream.ReadByte() << 8) | stream.ReadByte()) / (double)((1L << 32) - 1);
                        }
                        break;
                }
                m_samples[i] = t;
            }
        }

        internal override void ResolveDisk(PDFColorSpace colorSpace)
        {
            // Applies only to an RGB color space with three output pairs in Range; the weights
            // 0.2126, 0.7152 and 0.0722 combine the red, green and blue bounds into one pair.
            if (colorSpace.Type == PDFColorSpaceType.Rgb)
            {
                double[] range = this.Range;
                if (range.Length == 6)
                {
                    double[] newRange = new double[2];
                    newRange[0] = 0.2126 * range[0] + 0.7152 * range[2] + 0.0722 * range[4];
                    newRange[1] = 0.2126 * range[1] + 0.7152 * range[3] + 0.0722 * range[5];
                    double[] decode = this.Decode;
                    double[] newDecode = null;
                    if (decode != null && decode.Length == 6)
                    {
                        newDecode = new double[2];
                        newDecode[0] = 0.2126 * decode[0] + 0.7152 * decode[2] + 0.0722 * decode[4];
                        newDecode[1] = 0.2126 * decode[1] + 0.7152 * decode[3] + 0.0722 * decode[5];
                    }
                    // w is the number of grid points, the product of Size, saturated at
                    // int.MaxValue.
                    int w = 1;
                    foreach (int s in this.Size)
                        w = (int)Math.Min((long)w * s, int.MaxValue);
                    byte[] newSamples = null;
                    byte[] samples = this.Samples;
                    // Only an 8-bit table holding at least three bytes per grid point is
                    // converted; in every other case Samples, Range and Decode all stay as they
                    // are.
                    if (this.BitsPerSample == 8 && w >= 0 && samples != null && samples.Length >= 3L * w)
                    {
                        newSamples = new byte[w];
                        for (int i = 0; i < w; i++)
                            newSamples[i] = (byte)(0.2126 * samples[3 * i] + 0.7152 * samples[3 * i + 1] +
                               0.0722 * samples[3 * i + 2]);
                    }
                    if (newSamples != null)
                    {
                        // Setting Samples clears m_samples, so the next Calculate decodes the
                        // single-output table.
                        this.Samples = newSamples;
                        this.Range = newRange;
                        if (newDecode != null)
                            this.Decode = newDecode;
                    }
                }
            }
        }
    }
}
