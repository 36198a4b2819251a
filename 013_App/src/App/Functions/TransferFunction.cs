/*
 * Base type for the function objects. It holds Domain and Range as flat min/max pairs, derives the
 * input and output counts from them, and builds the right subtype from a function dictionary.
 * FromObject dispatches on /FunctionType and lets the subtype's Create parse its own entries, then
 * assigns Domain and Range. So Create runs before those are set, and each Evaluate reads them
 * later.
 */
using System;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace App.Functions
{
	internal abstract class TransferFunction {
        private double[] domain;
        private double[] range;

        internal double[] Domain
        {
            get { return domain; }
            set { domain = value; }
        }

        internal double[] Range
        {
            get { return range; }
            set { range = value; }
        }

        internal int InputValueCount
        {
			get {
                if (domain == null)
                {
                    return 0;
                }

                // Domain [0,1,0,1] gives two inputs.
                return domain.Length / 2;
            }
        }

        /// <summary>
        /// Virtual, so a subtype without a Range can supply its own count.
        /// </summary>
        internal virtual int OutputValueCount
        {
			get {
                if (range == null)
                {
                    return 0;
                }

                return range.Length / 2;
            }
        }

		/// <summary>
		/// Creates the function described by the /FunctionType entry of the object.
		/// </summary>
		internal static TransferFunction FromObject(PDFObject obj) {
            TransferFunction result = null;
            PDFDictionary dictionary = obj as PDFDictionary;
            // When obj is not itself a dictionary, a stream object's dictionary is used instead;
            // the original obj still goes to Create, so stream types can reach their data.
            if (dictionary == null) {
                PDFCosObject cosObject = obj as PDFCosObject;
                if (cosObject != null) {
                    dictionary = cosObject.Dictionary;
                }
            }
            if (dictionary != null)
            {
                int functionType = dictionary.GetInt("/FunctionType", -1);
                if (functionType == 0)
                {
                    result = App.Functions.SampledFunction.Create(obj);
                }
                if (functionType == 2)
                {
                    result = App.Functions.ExponentialFunction.Create(obj);
                }
                if (functionType == 3)
                {
                    result = App.Functions.StitchingFunction.Create(obj);
                }
                if (functionType == 4)
                {
                    result = App.Functions.PostScriptFunction.Create(obj);
                }
            }
            // Types 0, 2, 3 and 4 are built; any other type, or a missing one, returns null. Range
            // is optional here.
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

		internal virtual double[] Evaluate(double[] input) {
            return null;
        }
	}
}
