using System;

using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.PDFFunctions
{
	/// <summary>
	/// The <see cref="PDFExponentialFunction"/> class defines an PDF exponential function.
	/// </summary>
	public class PDFExponentialFunction : PDFFunction
	{
		#region public symbols
        #region constructors
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="functionDictionary">PDFDictionary which describes function</param>
		internal PDFExponentialFunction( PDFCosDictionary functionDictionary) : base(functionDictionary)
		{
		}

        /// <summary>
		/// Constructor
		/// </summary>
        public PDFExponentialFunction()
        {
            // FunctionType 2 marks an exponential interpolation function. Every public constructor
            // sets it, so a new object is always written with this type.
            cosObject[PDFNames.FunctionType] = new PDFCosNumber(2);
        }

        /// <summary>
		/// Constructor
		/// </summary>
        /// <param name="useDefaults">Creates a function with default domain, range, exponent and C0 values</param>
		internal PDFExponentialFunction(bool useDefaults) : this()
        {
            // These defaults describe a linear function (Exponent 1) over 0..1, with four output
            // pairs in Range and four zero C0 values. C1 is left unset, so Calculate treats it as
            // zeros.
            Domain = new double[] {0, 1};
            Range = new double[] {0, 1, 0, 1, 0, 1, 0, 1} ;
            Exponent = 1;
            C0 = new double[4];
            cosObject[PDFNames.FunctionType] = new PDFCosNumber(2);
        }
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="c0">The vector of n numbers that is the result of the function if t = 0</param>
        /// <param name="c1">The vector of n numbers that is the result of the function if t = 1</param>
        /// <param name="exponent">Interpolation exponent</param>
        public PDFExponentialFunction(double[] c0, double[] c1, int exponent)
        {
            // C0 and C1 are stored as given. Their lengths are not checked against each other or
            // against Range.
            C0 = c0;
            C1 = c1;
            Exponent = exponent;
            cosObject[PDFNames.FunctionType] = new PDFCosNumber(2);
        }
        #endregion

		/// <summary>
		/// Gets or sets array of C0 numbers.
		/// </summary>
		public double[] C0
		{
			get 
			{
                double[] c0 = null;
                PDFCosArray c0Array = cosObject[PDFNames.C0] as PDFCosArray;
                if (c0Array != null)
                {
                    c0 = c0Array.ToRealArray();
                }
                return c0;
			}
			set
			{
                // A null value is stored as a null entry. The getter then returns null, and
                // Calculate falls back to a zero vector.
                if (value != null)
                {
                    cosObject[PDFNames.C0] = new PDFCosArray(value);
                }
                else
                {
                    cosObject[PDFNames.C0] = null;
                }
			}
		}

        /// <summary>
		/// Gets or sets the array of C1 numbers.
		/// </summary>
		public double[] C1
		{
			get 
			{
                double[] c1 = null;
                PDFCosArray c1Array = cosObject[PDFNames.C1] as PDFCosArray;
                if (c1Array != null)
                {
                    c1 = c1Array.ToRealArray();
                }
                return c1;
			}
			set
			{
                if (value != null)
                {
                    cosObject[PDFNames.C1] = new PDFCosArray(value);
                }
                else
                {
                    cosObject[PDFNames.C1] = null;
                }
			}
        }

        /// <summary>
        /// Gets or sets the interpolation exponent.
        /// </summary>
        public double Exponent
        {
            get 
            {
                // A missing N entry reads as 0. Math.Pow(x, 0) is 1 for every x, so such a
                // function always returns C1.
                return cosObject.GetReal(PDFNames.N, 0);
            }
            set
            {
                cosObject[PDFNames.N] = new PDFCosNumber(value);
            }
        }

        /// <summary>
        /// The output count comes from the base value when it is nonzero. Otherwise it is the
        /// length of C0, then the length of C1, else 1.
        /// </summary>
        internal override int NumberOfOutputs
        {
            get 
            {
                int numberOfOutputs = base.NumberOfOutputs;
                if (numberOfOutputs == 0)
                {
                    double[] c0Domain = C0;
                    if (c0Domain != null)
                    {
                        numberOfOutputs = c0Domain.Length;
                    }
                    else
                    {
                        double[] c1Domain = C1;
                        if (c1Domain != null)
                        {
                            numberOfOutputs = c1Domain.Length;
                        }
                        else
                        {
                            numberOfOutputs = 1;
                        }
                    }
                }
                return numberOfOutputs;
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
            // Only input[0] is used. Domain must hold at least two numbers, and C0 and C1 must
            // hold at least n values when present.
            int n = NumberOfOutputs;
            double[] c0 = C0;
            if (c0 == null)
            {
                c0 = new double[n];
            }

            double[] c1 = C1;
            if (c1 == null)
            {
                c1 = new double[n];
            }

            double[] range = Range;
            if (range == null)
            {
                // A missing Range defaults to 0..1 for each output. For example, n = 2 gives {0,
                // 1, 0, 1}.
                range = new double[2 * n];
                for (int i = 0; i < range.Length; i+=2)
                {
                    range[i] = 0;
                    range[i + 1] = 1;
                }
            }

            double[] domain = Domain;
            double exponent = Exponent;

            // The input is clamped to Domain before it is raised to the exponent. With a
            // fractional exponent, a negative clamped input gives NaN from Math.Pow.
            double input0Pow = Math.Pow(input[0] > domain[1] ? domain[1] : 
                input[0] < domain[0] ? domain[0] : input[0], exponent);
            double[] result = new double[n];

            for (int i = 0; i < n; i++)
            {
                // Example: C0 = 0, C1 = 1, Exponent 2 and input 0.5 give 0 + 0.25 * 1 = 0.25.
                result[i] = c0[i] + input0Pow * (c1[i] - c0[i]);
                // Each output is then clamped to its own Range pair.
                result[i] = result[i] > range[2 * i + 1] ? range[2 * i + 1] : 
                    result[i] < range[2 * i] ? range[2 * i] : result[i];
            }
            return result;
		}
		#endregion
	}
}
