/*
 * Evaluates a PDF sampled (type 0) function from a table of packed samples. CreateSampled decodes
 * the stream, reads /Size, /BitsPerSample, /Order, /Encode and /Decode with their defaults, and
 * rejects layouts that HasValidLayout finds incomplete or too large. Evaluate clips each input to
 * the domain, maps it through Encode to a sample index and rounds it. It then locates the bits
 * with the first dimension varying fastest and reads one sample per output through ReadSample,
 * before mapping each through Decode and clipping it to Range. Evaluate needs Domain and Range,
 * which PdfFunction.CreateFunction sets afterwards.
 */
using System;
using App.Pdf.PageMerging;
using GARSALIX.Components.PDFEngine.PDFObjects;
using PdfUtilities;

namespace PdfFunctions
{
	internal class SampledFunction : PdfFunction
	{
		private int[] sizes;

		private int bitsPerSample;

		private int order;

		private double[] encode;

		private double[] decode;

		private byte[] samples;

		public SampledFunction(int[] sizes, int bitsPerSample, int order, double[] encode, double[] decode, byte[] samples)
		{
			this.sizes = sizes;
			this.bitsPerSample = bitsPerSample;
			this.order = order;
			this.encode = encode;
			this.decode = decode;
			this.samples = samples;
		}

		public static PdfFunction CreateSampled(PDFObject pdfObject)
		{
			PDFCosObject stream = pdfObject as PDFCosObject;
			if (stream == null)
			{
				return null;
			}
			byte[] samples = FilterHelpers.ApplyFilters(stream.Stream, stream.Dictionary.GetText("/Filter", ""));
			int[] sizes = null;
			PDFArray sizeArray = stream.Dictionary["/Size"] as PDFArray;
			if (sizeArray != null)
			{
				sizes = sizeArray.ToIntArray();
			}
			else
			{
				PDFNumber sizeNumber = stream.Dictionary["/Size"] as PDFNumber;
				if (sizeNumber == null)
				{
					return null;
				}
				sizes = new int[1];
				// A single number is accepted as the size of a one-input table.
				sizes[0] = (int)sizeNumber.Value;
			}
			int bitsPerSample = stream.Dictionary.GetInt("/BitsPerSample", 1);
			int order = stream.Dictionary.GetInt("/Order", 1);
			double[] encode = null;
			if (stream.Dictionary["/Encode"] != null)
			{
				encode = (stream.Dictionary["/Encode"] as PDFArray).ToDoubleArray();
			}
			else
			{
				// Default Encode maps each input to [0, size - 1]; for example, sizes [4, 3] give
				// [0, 3, 0, 2].
				encode = new double[sizes.Length * 2];
				for (int i = 0; i < sizes.Length; i++)
				{
					encode[2 * i + 1] = sizes[i] - 1;
				}
			}
			double[] decode = null;
			if (stream.Dictionary["/Decode"] != null)
			{
				decode = (stream.Dictionary["/Decode"] as PDFArray).ToDoubleArray();
			}
			else if (stream.Dictionary["/Range"] != null)
			{
				// Without /Decode, the /Range pairs serve as the decode limits.
				decode = (stream.Dictionary["/Range"] as PDFArray).ToDoubleArray();
			}
			if (!SampledFunction.HasValidLayout(stream.Dictionary, sizes, bitsPerSample, encode, decode, samples))
			{
				return null;
			}
			return new SampledFunction(sizes, bitsPerSample, order, encode, decode, samples);
		}

		/// <summary>
		/// Rejects missing parts, widths other than 1, 2, 4, 8, 12, 16, 24 and 32 bits, arrays
		/// shorter than the input and output counts need, and any size below 1. It also rejects
		/// tables whose outputs * bits * product of sizes exceeds int.MaxValue bits, so the bit
		/// offsets in Evaluate fit in an int.
		/// </summary>
		private static bool HasValidLayout(PDFDictionary dictionary, int[] sizes, int bitsPerSample, double[] encode, double[] decode, byte[] samples)
		{
			PDFArray domainArray = dictionary["/Domain"] as PDFArray;
			PDFArray rangeArray = dictionary["/Range"] as PDFArray;
			if (samples == null || sizes == null || encode == null || decode == null || domainArray == null || rangeArray == null)
			{
				return false;
			}
			if (bitsPerSample != 1 && bitsPerSample != 2 && bitsPerSample != 4 && bitsPerSample != 8 && bitsPerSample != 12 && bitsPerSample != 16 && bitsPerSample != 24 && bitsPerSample != 32)
			{
				return false;
			}
			int inputCount = domainArray.ToDoubleArray().Length / 2;
			int outputCount = rangeArray.ToDoubleArray().Length / 2;
			if (sizes.Length < inputCount || encode.Length < 2 * inputCount || decode.Length < 2 * outputCount)
			{
				return false;
			}
			long totalBits = (long)outputCount * bitsPerSample;
			for (int i = 0; i < inputCount; i++)
			{
				if (sizes[i] < 1)
				{
					return false;
				}
				totalBits *= sizes[i];
				if (totalBits > int.MaxValue)
				{
					return false;
				}
			}
			return true;
		}

		internal override double[] Evaluate(double[] input)
		{
			int inputCount = base.Domain.Length / 2;
			int outputCount = base.Range.Length / 2;
			double[] encoded = new double[inputCount];
			double[] decoded = new double[outputCount];
			double[] result = new double[outputCount];
			for (int i = 0; i < inputCount; i++)
			{
				// The clipped input is written back into the caller's array.
				input[i] = Math.Min(Math.Max(input[i], base.Domain[2 * i]), base.Domain[2 * i + 1]);
				encoded[i] = this.Interpolate(input[i], base.Domain[2 * i], base.Domain[2 * i + 1], this.encode[2 * i], this.encode[2 * i + 1]);
				// Clipping keeps the index inside the table even when Encode maps past its ends.
				encoded[i] = Math.Min(Math.Max(encoded[i], 0.0), this.sizes[i] - 1);
			}
			// Samples are laid out with the first input varying fastest, each cell holding
			// outputCount samples. Example: sizes [4, 3], 3 outputs, 8 bits, indices [2, 1];
			// stride 3 gives 3 * 2 * 8 = 48, stride 12 gives 12 * 1 * 8 = 96, so reading starts at
			// bit 144.
			int bitOffset = 0;
			int stride = outputCount;
			for (int j = 0; j < inputCount; j++)
			{
				if (j == 0)
				{
					stride = outputCount;
				}
				else
				{
					stride *= this.sizes[j - 1];
				}
				// Math.Round rounds halves to even, so an index of 2.5 selects sample 2.
				bitOffset += stride * (int)Math.Round(encoded[j]) * this.bitsPerSample;
			}
			for (int k = 0; k < outputCount; k++)
			{
				double scale = 1.0;
				int size = 2;
				if (inputCount == 1)
				{
					scale = 1.0;
					size = this.sizes[0];
				}
				else if (inputCount == outputCount)
				{
					scale = 1.0;
					size = this.sizes[k];
				}
				// ReadSample advances bitOffset by one sample width, so the outputs are read one
				// after another.
				decoded[k] = this.ReadSample(ref bitOffset, scale, size);
				// Raw values span 0 to 2^bits - 1; for example, an 8-bit 255 with Decode [0, 1]
				// becomes 1.0.
				decoded[k] = this.Interpolate(decoded[k], 0.0, (1 << this.bitsPerSample) - 1, this.decode[2 * k], this.decode[2 * k + 1]);
				result[k] = Math.Min(Math.Max(decoded[k], base.Range[2 * k]), base.Range[2 * k + 1]);
			}
			return result;
		}

		/// <summary>
		/// Linear map from [sourceMin, sourceMax] onto [targetMin, targetMax]; for example, 5 from
		/// [0, 10] onto [0, 1] gives slope 0.1, offset 0 and result 0.5.
		/// </summary>
		private double Interpolate(double value, double sourceMin, double sourceMax, double targetMin, double targetMax)
		{
			double slope = (targetMax - targetMin) / (sourceMax - sourceMin);
			double offset = targetMax - slope * sourceMax;
			return slope * value + offset;
		}

		/// <summary>
		/// Reads one sample of bitsPerSample bits at bitOffset, most significant bit first, and
		/// advances the offset. Bytes past the end of the table read as zero.
		/// </summary>
		private uint ReadSample(ref int bitOffset, double scale, int size)
		{
			uint value = 0u;
			string bits = "";
			byte current = 0;
			// byteIndex is one-based, hence the - 1 when indexing; bitInByte is the offset within
			// that byte.
			int byteIndex = bitOffset / 8 + 1;
			int bitInByte = bitOffset - (byteIndex - 1) * 8;
			// With 8-bit samples every offset is a multiple of 8, so the byte is taken whole, and
			// summing its set bits rebuilds the byte value.
			if (this.bitsPerSample == 8)
			{
				for (int i = 0; i < this.bitsPerSample / 8; i++)
				{
					if (byteIndex + i - 1 < this.samples.Length)
					{
						current = this.samples[byteIndex + i - 1];
					}
					else
					{
						current = 0;
					}
					if ((current & 128) == 128)
					{
						value += 128u;
					}
					if ((current & 64) == 64)
					{
						value += 64u;
					}
					if ((current & 32) == 32)
					{
						value += 32u;
					}
					if ((current & 16) == 16)
					{
						value += 16u;
					}
					if ((current & 8) == 8)
					{
						value += 8u;
					}
					if ((current & 4) == 4)
					{
						value += 4u;
					}
					if ((current & 2) == 2)
					{
						value += 2u;
					}
					if ((current & 1) == 1)
					{
						value += 1u;
					}
				}
			}
			else
			{
				// Other widths collect bitsPerSample / 8 + 1 bytes as a string of '0' and '1',
				// then read bitsPerSample characters from bitInByte with weights falling from
				// 2^(bits - 1). Example, 4 bits at offset 12: byte 1 is 10100111, characters 4 to
				// 7 are 0111, so the value is 7.
				for (int j = 0; j <= this.bitsPerSample / 8; j++)
				{
					if (byteIndex + j - 1 < this.samples.Length)
					{
						current = this.samples[byteIndex + j - 1];
					}
					else
					{
						current = 0;
					}
					bits = string.Concat(new string[]
					{
						bits,
						((current & 128) == 128) ? "1" : "0",
						((current & 64) == 64) ? "1" : "0",
						((current & 32) == 32) ? "1" : "0",
						((current & 16) == 16) ? "1" : "0",
						((current & 8) == 8) ? "1" : "0",
						((current & 4) == 4) ? "1" : "0",
						((current & 2) == 2) ? "1" : "0",
						((current & 1) == 1) ? "1" : "0"
					});
				}
				uint weight = 1u << this.bitsPerSample - 1;
				for (int k = bitInByte; k < bitInByte + this.bitsPerSample; k++)
				{
					if (bits[k] == '1')
					{
						value += weight;
					}
					weight >>= 1;
				}
			}
			if (size > (1 << this.bitsPerSample) / 2)
			{
				scale = 1.0;
			}
			bitOffset += this.bitsPerSample;
			// Adding 0.5 before the cast rounds the scaled value to the nearest integer.
			return (uint)(value * scale + 0.5);
		}
	}
}
