/*
 * Base type for PDF functions: it holds the /Domain and /Range arrays, whose pairs give the number
 * of inputs and outputs, and a factory that picks the concrete type from /FunctionType.
 * CreateFunction accepts either a plain dictionary or a stream object and sends 0 to
 * SampledFunction, 2 to ExponentialFunction and 4 to PostScriptCalculator. It then fills Domain
 * and, when present, Range on the result. Evaluate returns null here; SampledFunction overrides
 * it.
 */
using System;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace PdfFunctions
{
	internal abstract class PdfFunction
	{
		private double[] domain;

		private double[] range;

		internal double[] Domain
		{
			get
			{
				return this.domain;
			}
			set
			{
				this.domain = value;
			}
		}

		internal double[] Range
		{
			get
			{
				return this.range;
			}
			set
			{
				this.range = value;
			}
		}

		internal int GetDomainCount()
		{
			if (this.domain == null)
			{
				return 0;
			}
			// Values come in pairs, so a four-number domain means two inputs.
			return this.domain.Length / 2;
		}

		internal int GetRangeCount()
		{
			if (this.range == null)
			{
				return 0;
			}
			return this.range.Length / 2;
		}

		internal static PdfFunction CreateFunction(PDFObject pdfObject)
		{
			PdfFunction result = null;
			PDFDictionary dictionary = pdfObject as PDFDictionary;
			if (dictionary == null)
			{
				PDFCosObject cosObject = pdfObject as PDFCosObject;
				if (cosObject != null)
				{
					dictionary = cosObject.Dictionary;
				}
			}
			if (dictionary != null)
			{
				// Any other /FunctionType, or a missing one read as -1, leaves result null, and
				// null is returned.
				int functionType = dictionary.GetInt("/FunctionType", -1);
				if (functionType == 0)
				{
					result = SampledFunction.CreateSampled(pdfObject);
				}
				if (functionType == 2)
				{
					result = ExponentialFunction.CreateExponential(pdfObject);
				}
				if (functionType == 4)
				{
					result = PostScriptCalculator.FromPdfObject(pdfObject);
				}
			}
			if (result != null)
			{
				result.Domain = (dictionary["/Domain"] as PDFArray).ToDoubleArray();
				if (dictionary["/Range"] != null)
				{
					result.Range = (dictionary["/Range"] as PDFArray).ToDoubleArray();
				}
			}
			return result;
		}

		internal virtual double[] Evaluate(double[] input)
		{
			return null;
		}
	}
}
