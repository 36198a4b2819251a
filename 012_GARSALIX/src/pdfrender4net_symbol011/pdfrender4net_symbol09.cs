/*
 * Evaluates a sampled function by nearest-sample lookup. The static factory reads the sample bytes
 * and the size, bit width, encode and decode arrays from a stream's dictionary. The evaluation
 * override takes each input through the inherited input bounds and the encode pairs to a grid
 * index, and rounds it to the nearest sample. It then reads that sample's bits and maps the raw
 * value through the decode pairs into the inherited output bounds. ReadSample and the evaluation
 * share a running bit offset passed by reference, so the outputs of one grid point are read one
 * after another.
 */
using System;

namespace pdfrender4net_symbol011 {
	internal class pdfrender4net_symbol09 : global::pdfrender4net_symbol041.pdfrender4net_symbol03 {
    /// <summary>
    /// Number of samples along each input dimension; entry i also caps the encoded input at
    /// size[i]-1.
    /// </summary>
    private int[] size;
    private int bitsPerSample;
    private int order;
    /// <summary>
    /// Min and max pair per input; the factory fills them with 0 and size-1 when the dictionary has
    /// none.
    /// </summary>
    private double[] encode;
    /// <summary>
    /// Pair per output that maps raw samples from 0..2^bitsPerSample-1; stays null when neither
    /// /Decode nor /Range is present.
    /// </summary>
    private double[] decode;
    private byte[] samples;

    public pdfrender4net_symbol09(int[] size, int bitsPerSample, int order, double[] encode, double[] decode, byte[] samples)
    {
      this.size = size;
      this.bitsPerSample = bitsPerSample;
      this.order = order;
      this.encode = encode;
      this.decode = decode;
      this.samples = samples;
    }

    /// <summary>
    /// Casts the function object to a stream, so a non-stream object fails at the first member
    /// access; /Size may be an array or one number, and /BitsPerSample and /Order default to 1.
    /// </summary>
    public static global::pdfrender4net_symbol041.pdfrender4net_symbol03 pdfrender4net_symbol01(global::pdfrender4net_symbol00.pdfrender4net_symbol051 functionObject)
    {
      global::pdfrender4net_symbol02.pdfrender4net_symbol021 stream = functionObject as global::pdfrender4net_symbol02.pdfrender4net_symbol021;
      byte[] sampleData = global::pdfrender4net_symbol00.pdfrender4net_symbol031.pdfrender4net_symbol00(stream.pdfrender4net_symbol06(), stream.pdfrender4net_symbol06().pdfrender4net_symbol01("/Filter", ""));
      int[] sizes = null;
      global::pdfrender4net_symbol031.pdfrender4net_symbol021 sizeArray = stream.pdfrender4net_symbol06().pdfrender4net_symbol01("/Size") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
      if (sizeArray != null)
      {
        sizes = sizeArray.cad();
      }
      else
      {
        global::pdfrender4net_symbol09.ai sizeNumber = stream.pdfrender4net_symbol06().pdfrender4net_symbol01("/Size") as global::pdfrender4net_symbol09.ai;
        sizes = new int[1] { (int)sizeNumber.pdfrender4net_symbol01() };
      }
      int bits = stream.pdfrender4net_symbol06().pdfrender4net_symbol01("/BitsPerSample", 1);
      int sampleOrder = stream.pdfrender4net_symbol06().pdfrender4net_symbol01("/Order", 1);
      double[] encodeValues = null;
      if (stream.pdfrender4net_symbol06().pdfrender4net_symbol01("/Encode") != null)
      {
        encodeValues = (stream.pdfrender4net_symbol06().pdfrender4net_symbol01("/Encode") as global::pdfrender4net_symbol031.pdfrender4net_symbol021).pdfrender4net_symbol06();
      }
      else
      {
        // New arrays start at zero, so only the odd slots are set; /Size [3 5] gives Encode [0 2 0
        // 4].
        encodeValues = new double[sizes.Length * 2];
        for (int i = 0; i < sizes.Length; i++)
        {
          encodeValues[2 * i + 1] = sizes[i] - 1;
        }
      }
      double[] decodeValues = null;
      // /Decode wins, and /Range is the fallback decode.
      if (stream.pdfrender4net_symbol06().pdfrender4net_symbol01("/Decode") != null)
      {
        decodeValues = (stream.pdfrender4net_symbol06().pdfrender4net_symbol01("/Decode") as global::pdfrender4net_symbol031.pdfrender4net_symbol021).pdfrender4net_symbol06();
      }
      else if (stream.pdfrender4net_symbol06().pdfrender4net_symbol01("/Range") != null)
      {
        decodeValues = (stream.pdfrender4net_symbol06().pdfrender4net_symbol01("/Range") as global::pdfrender4net_symbol031.pdfrender4net_symbol021).pdfrender4net_symbol06();
      }
      pdfrender4net_symbol09 result = new pdfrender4net_symbol09(sizes, bits, sampleOrder, encodeValues, decodeValues, sampleData);
      return result;
    }

    /// <summary>
    /// The caller's input array is overwritten with the clamped values.
    /// </summary>
    internal override double[] pdfrender4net_symbol00(double[] input)
    {
      int inputCount = pdfrender4net_symbol01().Length / 2;
      int outputCount = pdfrender4net_symbol02().Length / 2;
      double[] encoded = new double[inputCount];
      double[] values = new double[outputCount];
      double[] result = new double[outputCount];
      for (int i = 0; i < inputCount; i++)
      {
        input[i] = Math.Min(Math.Max(input[i], pdfrender4net_symbol01()[2 * i]), pdfrender4net_symbol01()[2 * i + 1]);
        // Maps the clamped input linearly onto its encode pair, then clamps it to a valid index.
        encoded[i] = Interpolate(input[i], pdfrender4net_symbol01()[2 * i], pdfrender4net_symbol01()[2 * i + 1], encode[2 * i], encode[2 * i + 1]);
        encoded[i] = Math.Min(Math.Max(encoded[i], 0.0), (double)(size[i] - 1));
      }
      // Each index is weighted by outputCount times the sizes of the earlier dimensions, then by
      // bits per sample; for sizes [3 5], one output, 8 bits and indices (2,4): (2*1 + 4*3)*8 =
      // 112.
      int bitOffset = 0;
      int stride = outputCount;
      for (int i = 0; i < inputCount; i++)
      {
        if (i == 0)
        {
          stride = outputCount;
        }
        else
        {
          stride *= size[i - 1];
        }
        bitOffset += stride * (int)Math.Round(encoded[i]) * bitsPerSample;
      }
      for (int i = 0; i < outputCount; i++)
      {
        double scale;
        int sampleCount;
        // With one input the scale is the clamped first input, with equal counts it is the
        // matching input, and otherwise it is 1.
        if (inputCount == 1)
        {
          scale = input[0];
          sampleCount = size[0];
        }
        else if (inputCount == outputCount)
        {
          scale = input[i];
          sampleCount = size[i];
        }
        else
        {
          scale = 1;
          sampleCount = 2;
        }
        values[i] = this.ReadSample(ref bitOffset, scale, sampleCount);
        // 8 bits, raw 51 and decode [0 1] give 0.2 before the output clamp.
        values[i] = this.Interpolate(values[i], 0.0, (double)((1 << bitsPerSample) - 1), decode[2 * i], decode[2 * i + 1]);
        result[i] = Math.Min(Math.Max(values[i], pdfrender4net_symbol02()[2 * i]), pdfrender4net_symbol02()[2 * i + 1]);
      }
      return result;
    }

    /// <summary>
    /// Line through (xmin,ymin) and (xmax,ymax) at d; 0.5 on 0..1 to 0..9 gives slope 9, offset 0,
    /// result 4.5.
    /// </summary>
    private double Interpolate(double d, double xmin, double xmax, double ymin, double ymax)
    {
      double num = (ymax - ymin) / (xmax - xmin);
      double offset = ymax - num * xmax;
      return num * d + offset;
    }

    private uint ReadSample(ref int bitOffset, double scale, int sampleCount)
    {
      uint num = 0;
      string text = "";
      byte b = 0;
      // byteIndex is one-based, so arrays use byteIndex-1; bitOffset 13 gives byteIndex 2,
      // bitIndex 5.
      int byteIndex = bitOffset / 8 + 1;
      int bitIndex = bitOffset - (byteIndex - 1) * 8;
      // An 8-bit sample is one whole byte whose bits are summed, so bitIndex is not used; bytes
      // past the end read as 0.
      if (bitsPerSample == 8)
      {
        for (int j = 0; j < bitsPerSample / 8; j++)
        {
          if (byteIndex + j - 1 < samples.Length)
          {
            b = samples[byteIndex + j - 1];
          }
          else
          {
            b = 0;
          }
          if ((b & 128) == 128)
          {
            num += 128;
          }
          if ((b & 64) == 64)
          {
            num += 64;
          }
          if ((b & 32) == 32)
          {
            num += 32;
          }
          if ((b & 16) == 16)
          {
            num += 16;
          }
          if ((b & 8) == 8)
          {
            num += 8;
          }
          if ((b & 4) == 4)
          {
            num += 4;
          }
          if ((b & 2) == 2)
          {
            num += 2;
          }
          if ((b & 1) == 1)
          {
            num++;
          }
        }
      }
      else
      {
        // Other widths gather bitsPerSample/8+1 bytes as '0'/'1' characters, then read
        // bitsPerSample of them starting at bitIndex.
        for (int j = 0; j <= bitsPerSample / 8; j++)
        {
          if (byteIndex + j - 1 < samples.Length)
          {
            b = samples[byteIndex + j - 1];
          }
          else
          {
            b = 0;
          }

		  text += ((b & 128) == 128) ? "1" : "0";
		  text += ((b & 64) == 64) ? "1" : "0";
		  text += ((b & 32) == 32) ? "1" : "0";
		  text += ((b & 16) == 16) ? "1" : "0";
		  text += ((b & 8) == 8) ? "1" : "0";
		  text += ((b & 4) == 4) ? "1" : "0";
		  text += ((b & 2) == 2) ? "1" : "0";
		  text += ((b & 1) == 1) ? "1" : "0";

        }
        // Shift binds after subtraction, so the mask starts at the sample's top bit: 8 for 4 bits.
        uint mask = (uint)(1 << bitsPerSample - 1);
        for (int j = bitIndex; j < bitIndex + bitsPerSample; j++)
        {
          if (text[j] == '1')
          {
            num += mask;
          }
          mask >>= 1;
        }
      }
      // For 8 bits the limit is 128, so a 200-sample dimension leaves the raw value unscaled.
      if (sampleCount > (1 << bitsPerSample) / 2)
      {
        scale = 1.0;
      }
      bitOffset = bitOffset + bitsPerSample;
      // The 0.5 makes the truncating cast round to nearest.
      return (uint)((double)num * scale + 0.5);
    }
  }
}
