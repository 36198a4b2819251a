/*
 * Combines several child functions over one input by splitting the Domain at Bounds into
 * subdomains, one per child. Create builds the children through TransferFunction.FromObject, so a
 * child can be any supported type, and reads Bounds and Encode. Evaluate clamps the input and
 * finds its subdomain. It then maps the input from that subdomain onto the child's Encode pair and
 * returns the child's result.
 */
using Imaging.Tiff;
using GARSALIX.Components.PDFEngine.PDFObjects;
using System.Collections.Generic;

namespace App.Functions
{
    internal class StitchingFunction : TransferFunction
    {
        protected List<TransferFunction> functions;
        private double[] bounds;
        private double[] encode;

        internal StitchingFunction()
        {
            this.functions = new List<TransferFunction>();
        }

        internal List<TransferFunction> Functions
        {
            get
            {
                return functions;
            }
        }

        internal double[] Bounds
        {
            get
            {
                return bounds;
            }
            set
            {
                this.bounds = value;
            }
        }

        internal double[] Encode
        {
            get
            {
                return encode;
            }
            set
            {
                this.encode = value;
            }
        }

        public static TransferFunction Create(PDFObject obj)
        {
            PDFDictionary dictionary = obj as PDFDictionary;
            StitchingFunction function = new StitchingFunction();
            PDFArray functionArray = dictionary["/Functions"] as PDFArray;
            if (functionArray != null)
            {
                for (int i = 0; i < functionArray.Length; i++)
                {
                    PDFDictionary functionDictionary = functionArray.GetDictionary(i);
                    if (functionDictionary != null)
                    {
                        TransferFunction child = TransferFunction.FromObject(functionDictionary);
                        // Entries that are not dictionaries, or for which FromObject returns null,
                        // are left out of the list.
                        if (child != null)
                        {
                            function.functions.Add(child);
                        }
                    }
                }
            }
            PDFArray encodeArray = dictionary["/Encode"] as PDFArray;
            if (encodeArray != null)
            {
                function.encode = encodeArray.ToDoubleArray();
            }
            PDFArray boundsArray = dictionary["/Bounds"] as PDFArray;
            if (boundsArray != null)
            {
                function.bounds = boundsArray.ToDoubleArray();
            }
            return function;
        }

        internal override double[] Evaluate(double[] input)
        {
            int count = this.functions.Count;
            double[] bounds = this.Bounds;
            double[] domain = base.Domain;
            double[] encode = this.Encode;
            // A missing Encode defaults to [0,1] for every child.
            if (encode == null)
            {
                encode = new double[2 * count];
                for (int i = 0; i < count; i++)
                {
                    encode[2 * i] = 0.0;
                    encode[2 * i + 1] = 1.0;
                }
            }
            // The clamped value, and the encoded value below, are written back into the caller's
            // array, which is then passed on to the child.
            input[0] = ((input[0] > domain[1]) ? domain[1] : ((input[0] < domain[0]) ? domain[0] : input[0]));
            int j;
            // j is the first subdomain whose upper bound exceeds the input; inputs at or above the
            // last bound go to the last child.
            for (j = 0; j < count - 1; j++)
            {
                if (input[0] < bounds[j])
                {
                    break;
                }
            }
            double lower;
            double upper;
            // With a single child, the whole Domain is its subdomain and Bounds is never read.
            if (j == 0 && count == 1)
            {
                lower = domain[0];
                upper = domain[1];
            }
            else if (j == 0)
            {
                lower = domain[0];
                upper = bounds[0];
            }
            else if (j == count - 1)
            {
                lower = bounds[count - 2];
                upper = domain[1];
            }
            else
            {
                lower = bounds[j - 1];
                upper = bounds[j];
            }
            // A zero-width subdomain or a degenerate Encode pair sends the low Encode value.
            // Example: Domain [0,1], Bounds [0.5], Encode [0,1,0,1] and input 0.7 pick child 1
            // over [0.5,1] and pass it 0.4.
            if (lower == upper)
            {
                input[0] = encode[2 * j];
            }
            else if (encode[2 * j] == encode[2 * j + 1])
            {
                input[0] = encode[2 * j];
            }
            else
            {
                input[0] = encode[2 * j] + (input[0] - lower) * (encode[2 * j + 1] - encode[2 * j]) / (upper - lower);
            }
            return this.functions[j].Evaluate(input);
        }
    }
}
