/*
 * Builds and evaluates an exponential interpolation function. The factory reads /N, /C0 and /C1
 * from b, or from the Dictionary of an ai when b is one. Evaluation raises the first input to the
 * power N and moves each C0 entry toward its C1 entry by that amount.
 */
namespace evmelix_symbol02
{
    using System;

    internal class evmelix_symbol081 : evmelix_symbol05.evmelix_symbol04
    {
        // Fields
        private double[] c0;
        private double[] c1;
        private int exponent;

        // Methods
        public evmelix_symbol081(double[] c0, double[] c1, int n)
        {
            this.c0 = c0;
            this.c1 = c1;
            this.exponent = n;
        }

        public static evmelix_symbol05.evmelix_symbol04 evmelix_symbol01(evmelix_symbol002.evmelix_symbol08 b)
        {
            evmelix_symbol05.aj dictionary = b as evmelix_symbol05.aj;
            if (dictionary == null)
            {
                ai stream = b as ai;
                if (stream != null)
                {
                    dictionary = stream.Dictionary;
                }
            }
            // /N is stored as an int and defaults to 1 when absent. A missing /C0 or /C1 becomes
            // the single value 0 or 1.
            int n = dictionary.evmelix_symbol01("/N", 1);
            double[] c0 = null;
            if (dictionary["/C0"] != null)
            {
                c0 = (dictionary["/C0"] as global::evmelix_symbol011.ah).evmelix_symbol06();
            }
            else
            {
                c0 = new double[] { 0.0 };
            }
            double[] c1 = null;
            if (dictionary["/C1"] != null)
            {
                c1 = (dictionary["/C1"] as global::evmelix_symbol011.ah).evmelix_symbol06();
            }
            else
            {
                c1 = new double[] { 1.0 };
            }
            // The output count follows C0, and each output gets the bound pair 0, 1. One C0 entry
            // gives [0, 1] and three give [0, 1, 0, 1, 0, 1]. The generic factory overwrites this
            // when /Range is present.
            double[] values = new double[c0.Length * 2];
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = i % 2;
            }
            evmelix_symbol081 function = new evmelix_symbol081(c0, c1, n);
            function.Range = values;
            return function;
        }

        internal override double[] evmelix_symbol00(double[] b)
        {
            // Only b[0] is read. With C0 = 0, C1 = 1, N = 2 and input 0.5, the result is 0 + 0.25
            // * (1 - 0) = 0.25. The power is narrowed to float before it is scaled.
            int length = base.Range.Length / 2;
            double[] result = new double[length];
            for (int i = 0; i < length; i++)
            {
                result[i] = this.c0[i] + ((float)Math.Pow(b[0], (double)this.exponent) * (this.c1[i] - this.c0[i]));
            }
            return result;
        }
    }
}
