/*
 * Builds and evaluates a sampled function: a table of samples over a grid of input points, read
 * lazily from the decoded stream and interpolated linearly between neighbouring grid points.
 * Create collects Size, BitsPerSample, Order, Encode and Decode. Evaluate loads the samples on
 * first use and clamps and maps each input onto the grid. It then blends the surrounding samples
 * and maps the blend through Decode and Range. The samples array, and any Encode or Decode that
 * Evaluate fills in, persist across calls.
 */
using ClipAndBlendOperations;
using Imaging.Tiff;
using App.Streams;
using GARSALIX.Components.PDFEngine.PDFObjects;
using System;
using System.IO;

namespace App.Functions
{
    internal class SampledFunction : TransferFunction
    {
        private int[] sizes;
        private int bitsPerSample;
        private int order;
        private double[] encode;
        private double[] decode;
        private byte[] data;
        private double[] samples;

        public SampledFunction(int[] sizes, int bitsPerSample, int order, double[] encode, double[] decode, byte[] data)
        {
            this.sizes = sizes;
            this.bitsPerSample = bitsPerSample;
            this.order = order;
            this.encode = encode;
            this.decode = decode;
            this.data = data;
        }

        public static TransferFunction Create(PDFObject obj)
        {
            PDFCosObject cosObject = obj as PDFCosObject;
            byte[] data = cosObject.DecodedStream;
            int[] sizes = null;
            // /Size may be an array with one entry per input, or a single number for a one-input
            // function.
            PDFArray sizeArray = cosObject["/Size"] as PDFArray;
            if (sizeArray != null)
            {
                sizes = sizeArray.ToIntArray();
            }
            else
            {
                PDFNumber sizeNumber = cosObject["/Size"] as PDFNumber;
                sizes = new int[1];
                sizes[0] = (int)sizeNumber.Value;
            }
            int bitsPerSample = cosObject.GetInt("/BitsPerSample", 1);
            int order = cosObject.GetInt("/Order", 1);
            double[] encode = null;
            if (cosObject["/Encode"] != null)
            {
                encode = (cosObject["/Encode"] as PDFArray).ToDoubleArray();
            }
            else
            {
                // The default Encode is [0, Size−1] per input; new arrays start at zero, so only
                // the upper ends need writing.
                encode = new double[sizes.Length * 2];
                for (int i = 0; i < sizes.Length; i++)
                {
                    encode[2 * i + 1] = sizes[i] - 1;
                }
            }
            double[] decode = null;
            if (cosObject["/Decode"] != null)
            {
                decode = (cosObject["/Decode"] as PDFArray).ToDoubleArray();
            }
            else
            {
                // Without /Decode, /Range doubles as the decode pairs; with neither, Evaluate
                // fills them from Range later.
                if (cosObject["/Range"] != null)
                {
                    decode = (cosObject["/Range"] as PDFArray).ToDoubleArray();
                }
            }
            return new SampledFunction(sizes, bitsPerSample, order, encode, decode, data);
        }

        internal override double[] Evaluate(double[] input)
        {
            // Samples are loaded once and cached in the field.
            if (this.samples == null)
            {
                this.LoadSamples();
            }
            // The working arrays are sized for up to 32 input dimensions.
            int[] lower = new int[32];
            int[] upper = new int[32];
            int[] strides = new int[32];
            double[] fractions = new double[32];
            int inputCount = base.InputValueCount;
            int outputValueCount = base.OutputValueCount;
            double[] output = new double[outputValueCount];
            double[] domain = base.Domain;
            double[] range = base.Range;
            if (this.encode == null)
            {
                // A missing Encode is rebuilt as [0, Size−1] per input and stored, so later calls
                // reuse it.
                this.encode = new double[2 * inputCount];
                for (int i = 0; i < inputCount; i++)
                {
                    this.encode[2 * i] = 0.0;
                    this.encode[2 * i + 1] = this.sizes[i] - 1;
                }
            }
            if (this.decode == null)
            {
                this.decode = new double[2 * outputValueCount];
                for (int i = 0; i < outputValueCount; i++)
                {
                    this.decode[2 * i] = range[2 * i];
                    this.decode[2 * i + 1] = range[2 * i + 1];
                }
            }
            int index = 0;
            for (; index < inputCount; index++)
            {
                // Each input is clamped to its Domain pair, mapped linearly onto its Encode pair,
                // then clamped to [0, Size−1]. Example: Domain [0,1], Size 5, Encode [0,4] and
                // input 0.3 give 1.2, so lower is 1, upper is 2 and the fraction is 0.2.
                double position = (input[index] > domain[2 * index + 1]) ? domain[2 * index + 1] : ((input[index] < domain[2 * index]) ? domain[2 * index] : input[index]);
                position = this.MapRange(position, domain[2 * index], domain[2 * index + 1], this.encode[2 * index], this.encode[2 * index + 1]);
                position = ((position > (this.sizes[index] - 1)) ? (this.sizes[index] - 1) : ((position < 0.0) ? 0.0 : position));
                lower[index] = (int)Math.Floor(position);
                upper[index] = (int)Math.Ceiling(position);
                fractions[index] = position - lower[index];
            }
            // Samples are stored with output values innermost, then the first input, then each
            // later input. Example: 2 outputs and Size [3,4] give strides [2,6], so grid point
            // (i,j), channel c sits at i·2 + j·6 + c.
            strides[0] = outputValueCount;
            index = 1;
            for (; index < inputCount; index++)
            {
                strides[index] = strides[index - 1] * this.sizes[index - 1];
            }
            for (index = 0; index < outputValueCount; index++)
            {
                // One and two inputs use inlined linear and bilinear blends; more inputs go
                // through the recursive InterpolateDimension.
                if (inputCount == 1)
                {
                    double low = this.samples[lower[0] * outputValueCount + index];
                    double high = this.samples[upper[0] * outputValueCount + index];
                    double value = low + (high - low) * fractions[0];
                    // Samples are already normalized to [0,1], so the blend maps from [0,1] onto
                    // the Decode pair and is then clamped to the Range pair.
                    output[index] = this.MapRange(value, 0.0, 1.0, this.decode[2 * index], this.decode[2 * index + 1]);
                    output[index] = ((output[index] > range[2 * index + 1]) ? range[2 * index + 1] : ((output[index] < range[2 * index]) ? range[2 * index] : output[index]));
                }
                else if (inputCount == 2)
                {
                    int stride0 = outputValueCount;
                    int stride1 = stride0 * this.sizes[0];
                    double lowLow = this.samples[lower[0] * stride0 + lower[1] * stride1 + index];
                    double highLow = this.samples[upper[0] * stride0 + lower[1] * stride1 + index];
                    double lowHigh = this.samples[lower[0] * stride0 + upper[1] * stride1 + index];
                    double highHigh = this.samples[upper[0] * stride0 + upper[1] * stride1 + index];
                    double first = lowLow + (highLow - lowLow) * fractions[0];
                    double second = lowHigh + (highHigh - lowHigh) * fractions[0];
                    // The blend runs along the first input for both rows of the second input, then
                    // along the second input.
                    double value = first + (second - first) * fractions[1];
                    output[index] = this.MapRange(value, 0.0, 1.0, this.decode[2 * index], this.decode[2 * index + 1]);
                    output[index] = ((output[index] > range[2 * index + 1]) ? range[2 * index + 1] : ((output[index] < range[2 * index]) ? range[2 * index] : output[index]));
                }
                else
                {
                    double value = this.InterpolateDimension(this.samples, strides, lower, upper, fractions, inputCount - 1, index);
                    output[index] = this.MapRange(value, 0.0, 1.0, this.decode[2 * index], this.decode[2 * index + 1]);
                    output[index] = ((output[index] > range[2 * index + 1]) ? range[2 * index + 1] : ((output[index] < range[2 * index]) ? range[2 * index] : output[index]));
                }
            }
            return output;
        }

        private double InterpolateDimension(double[] table, int[] strides, int[] lower, int[] upper, double[] fractions, int dimension, int offset)
        {
            // Starting at the highest dimension, each level adds its lower or upper grid offset
            // and recurses down. So n inputs read 2^n table entries and blend them pairwise by
            // each dimension's fraction.
            int lowIndex = lower[dimension] * strides[dimension] + offset;
            int highIndex = upper[dimension] * strides[dimension] + offset;
            double low;
            double high;
            if (dimension == 0)
            {
                low = table[lowIndex];
                high = table[highIndex];
            }
            else
            {
                low = this.InterpolateDimension(table, strides, lower, upper, fractions, dimension - 1, lowIndex);
                high = this.InterpolateDimension(table, strides, lower, upper, fractions, dimension - 1, highIndex);
            }
            return low + (high - low) * fractions[dimension];
        }

        private void LoadSamples()
        {
            int index = 0;
            long total = base.OutputValueCount;
            int inputCount = base.InputValueCount;
            // Each input needs a Size entry, and every size below is multiplied into the sample
            // count.
            if (this.sizes == null || this.sizes.Length < inputCount)
            {
                throw new InvalidDataException("Sampled function /Size does not match its /Domain.");
            }
            // available is how many whole samples the data holds at this bit width; a width of 0
            // or less counts as 1, which avoids dividing by zero.
            long available = (this.data == null ? 0L : this.data.Length) * 8L / Math.Max(this.bitsPerSample, 1);
            for (index = 0; index < inputCount; index++)
            {
                // The check runs before multiplying, so the product never exceeds available.
                // Example: 3 outputs, Size [10,10], 8 bits and 200 bytes give available 200; after
                // the first input total is 30, and 30 > 200/10 throws.
                if (this.sizes[index] < 1 || total > available / this.sizes[index])
                {
                    throw new InvalidDataException("Sampled function table exceeds its sample data.");
                }
                total *= this.sizes[index];
            }
            // The int.MaxValue cap keeps the later int cast and the array length valid.
            if (total > available || total > int.MaxValue)
            {
                throw new InvalidDataException("Sampled function table exceeds its sample data.");
            }
            int count = (int)total;
            // One double per table entry, with output values innermost, matching the strides in
            // Evaluate.
            this.samples = new double[count];
            Stream stream = new MemoryStream(this.data);
            BinaryReader reader = new BinaryReader(stream);
            byte currentByte = 0;
            int bitsLeft = 8;
            int bits;
            double value = 0.0;
            for (index = 0; index < count; index++)
            {
                // Byte-aligned widths read whole bytes big-endian from the stream. Widths of 1, 2,
                // 4 and 12 bits go through BitReader, which carries the partial byte between calls
                // in currentByte and bitsLeft, passed by ref. Each value is divided by 2^bits − 1,
                // so a 4-bit 15 becomes 1.0.
                switch (this.bitsPerSample)
                {
                    case 1:
                        BitReader.ReadBitsFromReader(1, reader, ref currentByte, ref bitsLeft, out bits);
                        value = bits;
                        break;
                    case 2:
                        BitReader.ReadBitsFromReader(2, reader, ref currentByte, ref bitsLeft, out bits);
                        value = bits / 3.0;
                        break;
                    case 4:
                        BitReader.ReadBitsFromReader(4, reader, ref currentByte, ref bitsLeft, out bits);
                        value = bits / 15.0;
                        break;
                    case 8:
                        value = stream.ReadByte() / 255.0;
                        break;
                    case 12:
                        BitReader.ReadBitsFromReader(12, reader, ref currentByte, ref bitsLeft, out bits);
                        value = bits / 4095.0;
                        break;
                    case 16:
                        value = (uint)(stream.ReadByte() << 8 | stream.ReadByte()) / 65535.0;
                        break;
                    case 24:
                        value = (uint)(stream.ReadByte() << 16 | stream.ReadByte() << 8 | stream.ReadByte()) / 16777215.0;
                        break;
                    case 32:
                        value = (uint)(stream.ReadByte() << 24 | stream.ReadByte() << 16 | stream.ReadByte() << 8 | stream.ReadByte()) / 4294967295.0;
                        break;
                }
                this.samples[index] = value;
            }
        }

        /// <summary>
        /// Maps linearly between two intervals; a zero-width source or target returns targetMin,
        /// which also avoids dividing by zero. Example: 0.3 mapped from [0,1] to [0,4] gives 1.2.
        /// </summary>
        private double MapRange(double value, double sourceMin, double sourceMax, double targetMin, double targetMax)
        {
            if (sourceMin == sourceMax)
            {
                return targetMin;
            }
            if (targetMin == targetMax)
            {
                return targetMin;
            }
            return targetMin + (value - sourceMin) * (targetMax - targetMin) / (sourceMax - sourceMin);
        }
    }
}
