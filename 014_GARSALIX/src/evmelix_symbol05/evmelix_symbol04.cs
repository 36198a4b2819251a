/*
 * Abstract base for functions built from a dictionary. The static factory picks a subclass for
 * /FunctionType 0, 2 or 4, then stores /Domain and any /Range on it. Subclasses override the
 * evaluation method, which returns null here. The input and output counts come from the lengths of
 * those two arrays.
 */
namespace evmelix_symbol05
{
    using System;

    internal abstract class evmelix_symbol04
    {
        // Fields
        private double[] domain;
        private double[] range;

        // Methods
        protected evmelix_symbol04()
        {
        }

        internal static evmelix_symbol04 evmelix_symbol01(evmelix_symbol002.evmelix_symbol08 b)
        {
            evmelix_symbol04 function = null;
            evmelix_symbol05.aj dictionary = b as evmelix_symbol05.aj;
            if (dictionary == null)
            {
                evmelix_symbol02.ai stream = b as evmelix_symbol02.ai;
                if (stream != null)
                {
                    dictionary = stream.Dictionary;
                }
            }
            if (dictionary != null)
            {
                // A missing /FunctionType reads as -1. Any type other than 0, 2 or 4 leaves the
                // result null, and null is returned. Each builder receives the original object b,
                // not the resolved dictionary.
                int functionType = dictionary.evmelix_symbol01("/FunctionType", -1);
                if (functionType == 0)
                {
                    function = evmelix_symbol03.evmelix_symbol05.evmelix_symbol01(b);
                }
                if (functionType == 2)
                {
                    function = evmelix_symbol02.evmelix_symbol081.evmelix_symbol01(b);
                }
                if (functionType == 4)
                {
                    function = global::evmelix_symbol051.evmelix_symbol08.evmelix_symbol01(b);
                }
            }
            if (function != null)
            {
                // /Domain is set on every function built here. /Range is written only when
                // present, so the Range the type 2 builder derives from C0 survives when the key
                // is absent.
                function.Domain = (dictionary["/Domain"] as global::evmelix_symbol011.ah).evmelix_symbol06();
                if (dictionary["/Range"] != null)
                {
                    function.Range = (dictionary["/Range"] as global::evmelix_symbol011.ah).evmelix_symbol06();
                }
            }
            return function;
        }

        internal virtual double[] evmelix_symbol00(double[] b)
        {
            return null;
        }

        // Properties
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

        internal int InputValueCount
        {
            get
            {
                if (this.domain == null)
                {
                    return 0;
                }
                // Both counts are numbers of bound pairs. A Domain of [0, 1] gives one input, a
                // Range of six numbers gives three outputs, and a null array gives 0.
                return (this.domain.Length / 2);
            }
        }

        internal int OutputValueCount
        {
            get
            {
                if (this.range == null)
                {
                    return 0;
                }
                return (this.range.Length / 2);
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
    }
}
