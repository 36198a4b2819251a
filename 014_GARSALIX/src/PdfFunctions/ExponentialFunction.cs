/*
 * Builds an exponential interpolation function from a dictionary, or from a cos object's
 * dictionary, and evaluates it: the input raised to the exponent blends each c0/c1 pair.
 */
using System;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace PdfFunctions
{
	internal class ExponentialFunction : PdfFunction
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

		public static PdfFunction CreateExponential(PDFObject pdfObject)
		{
			PDFDictionary dictionary = pdfObject as PDFDictionary;
			if (dictionary == null)
			{
				PDFCosObject cosObject = pdfObject as PDFCosObject;
				if (cosObject != null)
				{
					dictionary = cosObject.Dictionary;
				}
			}
			double exponent = dictionary.GetNumber("/N", 1);
			double[] c0;
			if (dictionary["/C0"] != null)
			{
				c0 = (dictionary["/C0"] as PDFArray).ToDoubleArray();
			}
			else
			{
				// A missing /C0 gives a single output starting at 0, and a missing /C1 gives one
				// ending at 1.
				c0 = new double[1];
			}
			double[] c1;
			if (dictionary["/C1"] != null)
			{
				c1 = (dictionary["/C1"] as PDFArray).ToDoubleArray();
			}
			else
			{
				c1 = new double[1]
				{
					1.0
				};
			}
			// Range gets one [0,1] pair per c0 entry, e.g. two outputs give {0,1,0,1}; Evaluate
			// sizes its output from this.
			double[] range = new double[c0.Length * 2];
			for (int i = 0; i < range.Length; i++)
			{
				range[i] = i % 2;
			}
			ExponentialFunction function = new ExponentialFunction(c0, c1, exponent);
			function.Range = range;
			return function;
		}

		internal override double[] Evaluate(double[] input)
		{
			int outputCount = base.Range.Length / 2;
			double[] result = new double[outputCount];
			for (int i = 0; i < outputCount; i++)
			{
				// Only input[0] is used, and the power is rounded through float, e.g. input 0.5
				// with exponent 2 gives 0.25.
				result[i] = this.c0[i] + (double)((float)Math.Pow(input[0], this.exponent)) * (this.c1[i] - this.c0[i]);
			}
			return result;
		}
	}
}
