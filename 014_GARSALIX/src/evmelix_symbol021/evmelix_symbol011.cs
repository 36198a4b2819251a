/*
 * Converts single-component calibrated gray values to RGB. The constructor takes the white point,
 * black point and gamma from the dictionary in the second entry of the colour-space array, falling
 * back to fixed defaults. Conversion raises the input to gamma and scales the white point by it to
 * get XYZ. It then maps XYZ to linear RGB with a fixed matrix, applies a piecewise transfer curve
 * and clamps each channel to [0, 1].
 */
namespace evmelix_symbol021
{
    using System;

    internal class evmelix_symbol011 : global::evmelix_symbol081.evmelix_symbol011
    {
        // Fields
        private double[] whitePoint;
        private double[] blackPoint;
        private double gamma = 1.0;
        private string deviceColorSpace;

        // Methods
        public evmelix_symbol011(string type) : this(type, null)
        {
        }

        public evmelix_symbol011(string type, evmelix_symbol002.evmelix_symbol08 colorSpaceObject) : base(type, colorSpaceObject)
        {
            global::evmelix_symbol011.ah array = colorSpaceObject as global::evmelix_symbol011.ah;
            // The reported device space is always /DeviceRGB, whatever type string was passed in.
            this.deviceColorSpace = "/DeviceRGB";
            if ((array != null) && (array.Length > 1))
            {
                global::evmelix_symbol05.aj dictionary = array[1] as global::evmelix_symbol05.aj;
                if (dictionary == null)
                {
                    evmelix_symbol02.ai stream = array[1] as evmelix_symbol02.ai;
                    if (stream != null)
                    {
                        dictionary = stream.Dictionary;
                    }
                }
                if (dictionary != null)
                {
                    global::evmelix_symbol011.ah whitePointArray = dictionary["/WhitePoint"] as global::evmelix_symbol011.ah;
                    if (whitePointArray != null)
                    {
                        this.whitePoint = whitePointArray.evmelix_symbol06();
                    }
                    global::evmelix_symbol011.ah blackPointArray = dictionary["/BlackPoint"] as global::evmelix_symbol011.ah;
                    if (blackPointArray != null)
                    {
                        this.blackPoint = blackPointArray.evmelix_symbol06();
                    }
                    // Gamma defaults to 1.0, which leaves the input unchanged before it scales the
                    // white point.
                    this.gamma = dictionary.evmelix_symbol01("/Gamma", 1.0);
                }
            }
            // Defaults apply in several cases: there is no array or no second entry, there is no
            // dictionary there, or the key is missing or is not an ah.
            if (this.whitePoint == null)
            {
                this.whitePoint = new double[] { 0.9505000114440918, 1.0, 1.0889999866485596 };
            }
            if (this.blackPoint == null)
            {
                this.blackPoint = new double[] { 0.0, 0.0, 0.0 };
            }
        }

        public override evmelix_symbol05.evmelix_symbol081 evmelix_symbol02(double[] b)
        {
            evmelix_symbol05.evmelix_symbol081 color = new evmelix_symbol071.ao(0.0, 0.0, 0.0);
            // Input that is null, or does not hold exactly one component, yields ao(0, 0, 0).
            if ((b != null) && (b.Length == 1))
            {
                double a = Math.Pow(b[0], this.gamma);
                double x = this.whitePoint[0] * a;
                double y = this.whitePoint[1] * a;
                double z = this.whitePoint[2] * a;
                // Take gamma 1, the default white point and input 1. Then x = 0.9505, y = 1 and z
                // = 1.089, so the first channel is 3.0806 - 1.5374 - 0.5430 ≈ 1.0002. The transfer
                // curve below turns that into about 1.0001, which the clamp cuts to 1.
                double[] rgb = new double[] { ((x * 3.241) - (y * 1.5374)) - (z * 0.4986), ((-x * 0.9692) + (y * 1.876)) + (z * 0.0416), ((x * 0.0556) - (y * 0.204)) + (z * 1.057) };
                for (int i = 0; i < 3; i++)
                {
                    // Values at or below 0.0031308 are scaled linearly by 12.92. Larger values
                    // become 1.055 * v^(1/2.4) - 0.055. An input of 0 therefore gives 0 on every
                    // channel, and negative matrix results are clamped to 0.
                    rgb[i] = (rgb[i] <= 0.0031308) ? (12.92 * rgb[i]) : ((1.055 * Math.Pow(rgb[i], 0.41666666666666669)) - 0.055);
                    rgb[i] = (rgb[i] > 1.0) ? 1.0 : ((rgb[i] < 0.0) ? 0.0 : rgb[i]);
                }
                // Each channel is narrowed to float precision before the ao is built.
                color = new evmelix_symbol071.ao((double)((float)rgb[0]), (double)((float)rgb[1]), (double)((float)rgb[2]));
            }
            return color;
        }

        // Properties
        public override string DeviceColorSpace
        {
            get
            {
                return this.deviceColorSpace;
            }
        }
    }
}
