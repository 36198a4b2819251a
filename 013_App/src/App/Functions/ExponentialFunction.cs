/*
 * Reads and evaluates an exponential interpolation function, where output i is C0[i] + x^N ×
 * (C1[i] − C0[i]) for one clamped input x. Create pulls N, C0 and C1 from the function dictionary,
 * filling in defaults where entries are absent. The inherited Domain and Range are assigned after
 * creation and drive the clamping in Evaluate.
 */
using Imaging.Tiff;
using GARSALIX.Components.PDFEngine.PDFObjects;
using System;

namespace App.Functions
{
    internal class ExponentialFunction : TransferFunction
    {
        private double[] c0;
        private double[] c1;
        private double exponent;

        public ExponentialFunction(double[] c0, double[] c1, double exponent)
        {
            this.c0 = c0;
            this.c1 = c1;
            this.exponent = exponent;
        }

        public static TransferFunction Create(PDFObject obj)
        {
            PDFDictionary dictionary = obj as PDFDictionary;
            if (dictionary == null)
            {
                PDFCosObject cosObject = obj as PDFCosObject;
                if (cosObject != null)
                {
                    dictionary = cosObject.Dictionary;
                }
            }
            // /N defaults to 1, which makes the function linear between C0 and C1.
            double exponent = dictionary.GetNumber("/N", 1);
            double[] c0 = null;
            if (dictionary["/C0"] != null)
            {
               c0 = (dictionary["/C0"] as PDFArray).ToDoubleArray();
            }
            else
            {
                // An absent /C0 becomes the single value 0.0 and an absent /C1 (below) the single
                // value 1.0, so by default the output is x^N itself.
                c0 = new double[1];
                c0[0] = 0.0;
            }
            double[] c1 = null;
            if (dictionary["/C1"] != null)
            {
                 c1 = (dictionary["/C1"] as PDFArray).ToDoubleArray();
            }
            else
            {
                c1 = new double[1];
                c1[0] = 1.0;
            }
            return new ExponentialFunction(c0, c1, exponent);
        }

        internal override int OutputValueCount
        {
            get
            {
                // A /Range, when set, fixes the output count; otherwise the length of C0, then of
                // C1, decides it, with 1 as the last fallback.
                int count = base.OutputValueCount;
                if (count == 0)
                {
                    if (this.c0 != null)
                    {
                        count = this.c0.Length;
                    }
                    else if (this.c1 != null)
                    {
                        count = this.c1.Length;
                    }
                    else
                    {
                        count = 1;
                    }
                }
                return count;
            }
        }

        internal override double[] Evaluate(double[] input)
        {
            int outputValueCount = this.OutputValueCount;
            double[] start = this.c0;
            if (start == null)
            {
                // Null coefficient arrays act as all zeros of the output length.
                start = new double[outputValueCount];
            }
            double[] end = this.c1;
            if (end == null)
            {
                end = new double[outputValueCount];
            }
            double[] range = base.Range;
            double[] domain = base.Domain;
            double power = this.exponent;
            // Only input[0] is used: it is clamped to [Domain[0], Domain[1]] and raised to N. With
            // C0 [0], C1 [1] and N 2, input 0.5 gives factor 0.25 and output 0.25.
            double factor = Math.Pow((input[0] > domain[1]) ? domain[1] : ((input[0] < domain[0]) ? domain[0] : input[0]), power);
            double[] output = new double[outputValueCount];
            for (int i = 0; i < outputValueCount; i++)
            {
                output[i] = start[i] + factor * (end[i] - start[i]);
            }
            if (range != null)
            {
                for (int i = 0; i < outputValueCount; i++)
                {
                    // Range holds min/max pairs, so output i is clamped to [range[2i],
                    // range[2i+1]].
                    output[i] = ((output[i] > range[2 * i + 1]) ? range[2 * i + 1] : ((output[i] < range[2 * i]) ? range[2 * i] : output[i]));
                }
            }
            return output;
        }
    }
}
