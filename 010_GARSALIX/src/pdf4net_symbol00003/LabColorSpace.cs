/*
 * Converts colours from a CIE-based Lab colour space to RGB. The constructor reads /WhitePoint,
 * /BlackPoint and /Range from the dictionary at index 1 of the colour space array and fills in
 * defaults for any that are missing, so the conversion method can index these arrays without null
 * checks. The conversion clamps a* and b* into the range and inverts the CIELAB formulas to get
 * XYZ scaled by the white point. It then applies a linear matrix and an sRGB-style gamma, and
 * clamps each channel to [0, 1].
 */
namespace pdf4net_symbol00003
{
    using System;

    internal class LabColorSpace : global::pdf4net_symbol000051.pdf4net_symbol00005
    {
        /// <summary>
        /// X, Y and Z of the white. Each one scales the matching XYZ component in the conversion
        /// and is also its upper cap.
        /// </summary>
        private float[] whitePoint;
        private float[] blackPoint;
        /// <summary>
        /// Holds [aMin, aMax, bMin, bMax]. The conversion reads indexes 0 to 3, so this array must
        /// hold at least four values.
        /// </summary>
        private float[] range;
        private string deviceColorSpace;

        public LabColorSpace(string type) : this(type, null)
        {
        }

        public LabColorSpace(string type, global::pdf4net_symbol000041.pdf4net_symbol000051 colorSpaceObject) : base(type, colorSpaceObject)
        {
            global::pdf4net_symbol000011.pdf4net_symbol00004 colorSpaceArray = colorSpaceObject as global::pdf4net_symbol000011.pdf4net_symbol00004;
            this.deviceColorSpace = "/DeviceRGB";
            // Index 1 is expected to hold the parameter dictionary. With a single element, or with
            // an object that is not an array, every value falls back to its default.
            if (colorSpaceArray != null && colorSpaceArray.pdf4net_symbol00002().Count > 1)
            {
                global::pdf4net_symbol00004.pdf4net_symbol00004 dictionary = colorSpaceArray.pdf4net_symbol00002().pdf4net_symbol00001(1) as global::pdf4net_symbol00004.pdf4net_symbol00004;
                if (dictionary == null)
                {
                    // The entry may instead be an object whose pdf4net_symbol00004 call yields the
                    // dictionary.
                    global::pdf4net_symbol00006.pdf4net_symbol000051 dictionaryHolder = colorSpaceArray.pdf4net_symbol00002().pdf4net_symbol00001(1) as global::pdf4net_symbol00006.pdf4net_symbol000051;
                    if (dictionaryHolder != null)
                    {
                        dictionary = dictionaryHolder.pdf4net_symbol00004();
                    }
                }
                if (dictionary != null)
                {
                    global::pdf4net_symbol000011.pdf4net_symbol00004 whitePointArray = dictionary.pdf4net_symbol00002()["/WhitePoint"] as global::pdf4net_symbol000011.pdf4net_symbol00004;
                    if (whitePointArray != null)
                    {
                        this.whitePoint = whitePointArray.fdk();
                    }
                    global::pdf4net_symbol000011.pdf4net_symbol00004 blackPointArray = dictionary.pdf4net_symbol00002()["/BlackPoint"] as global::pdf4net_symbol000011.pdf4net_symbol00004;
                    if (blackPointArray != null)
                    {
                        this.blackPoint = blackPointArray.fdk();
                    }
                    global::pdf4net_symbol000011.pdf4net_symbol00004 rangeArray = dictionary.pdf4net_symbol00002()["/Range"] as global::pdf4net_symbol000011.pdf4net_symbol00004;
                    if (rangeArray != null)
                    {
                        this.range = rangeArray.fdk();
                    }
                }
            }
            if (this.whitePoint == null)
            {
                this.whitePoint = new float[] { 0.9505f, 1f, 1.089f };
            }
            if (this.blackPoint == null)
            {
                LabColorSpace colorSpace = this;
                float[] defaultBlackPoint = new float[3];
                colorSpace.blackPoint = defaultBlackPoint;
            }
            if (this.range == null)
            {
                // The default lets a* and b* each span -100 to 100.
                this.range = new float[] { -100f, 100f, -100f, 100f };
            }
        }

        /// <summary>Gets the range.</summary>
        /// <value>The range.</value>
        public float[] pdf4net_symbol00002()
        {
            return this.range;
        }

        /// <summary>
        /// Always /DeviceRGB, matching the RGB colours the conversion produces.
        /// </summary>
        public override string pdf4net_symbol00001()
        {
            return this.deviceColorSpace;
        }

        public override global::pdf4net_symbol00006.pdf4net_symbol000061 pdf4net_symbol00003(float[] b)
        {
            global::pdf4net_symbol00006.pdf4net_symbol000061 c = new global::pdf4net_symbol00007.pdf4net_symbol000041(0f, 0f, 0f);
            // Null input, or input of any length other than three, yields the black colour created
            // above. The clamps below write into the caller's array.
            if ((b != null) && (b.Length == 3))
            {
                // Only a* and b* are clamped to the range. L* in b[0] passes through unchanged.
                if (b[1] < this.range[0])
                {
                    b[1] = this.range[0];
                }
                if (b[1] > this.range[1])
                {
                    b[1] = this.range[1];
                }
                if (b[2] < this.range[2])
                {
                    b[2] = this.range[2];
                }
                if (b[2] > this.range[3])
                {
                    b[2] = this.range[3];
                }
                // This is 6/29, the CIELAB breakpoint. Below it, the cubic is replaced by the
                // linear segment 3·(6/29)²·(f − 4/29), and 0.1379… is 4/29.
                double threshold = 0.20689655172413793;
                // Example: L*=100, a*=0, b*=0 gives fy=fx=fz=1.0. With the default white point
                // this yields XYZ (0.9505, 1, 1.089).
                double fy = (b[0] + 16f) / 116.0;
                double fx = fy + (b[1] / 500.0);
                double fz = fy - (b[2] / 200.0);
                double x = (fx > threshold) ? (this.whitePoint[0] * ((fx * fx) * fx)) : (((fx - 0.13793103448275862) * 3.0) * (threshold * threshold)) * this.whitePoint[0];
                if (x < 0.0)
                {
                    x = 0.0;
                }
                else if (x > this.whitePoint[0])
                {
                    x = this.whitePoint[0];
                }
                double y = (fy > threshold) ? (this.whitePoint[1] * ((fy * fy) * fy)) : (((fy - 0.13793103448275862) * 3.0) * (threshold * threshold)) * this.whitePoint[1];
                // When L* is 100, this sets Y to exactly the white Y, so rounding in the cube
                // cannot leave it short.
                if (fy == 1.0)
                {
                    y = this.whitePoint[1];
                }
                if (y < 0.0)
                {
                    y = 0.0;
                }
                else if (y > this.whitePoint[1])
                {
                    y = this.whitePoint[1];
                }
                double z = (fz > threshold) ? (this.whitePoint[2] * ((fz * fz) * fz)) : (((fz - 0.13793103448275862) * 3.0) * (threshold * threshold)) * this.whitePoint[2];
                if (z < 0.0)
                {
                    z = 0.0;
                }
                else if (z > this.whitePoint[2])
                {
                    z = this.whitePoint[2];
                }
                // Produces linear RGB from XYZ. The white XYZ from the example gives about 1.0000,
                // 0.99996 and 1.0003, which clamp to white.
                double[] rgb = new double[] { ((x * 3.2404790000000001) - (y * 1.53715)) - (z * 0.49853500000000001), (((-x * 0.969256) + (y * 1.8759920000000001)) + (z * 0.041555999999999999)), (((x * 0.055648) - (y * 0.20404300000000001)) + (z * 1.057311)) };
                for (int i = 0; i < 3; i++)
                {
                    // Applies the sRGB transfer curve: linear below 0.0031308, otherwise
                    // 1.055·v^(1/2.4) − 0.055. Out-of-gamut negatives stay negative here and are
                    // clamped to 0 on the next line.
                    rgb[i] = (rgb[i] <= 0.0031308) ? (12.92 * rgb[i]) : ((1.0549999999999999 * Math.Pow(rgb[i], 0.41666666666666669)) - 0.055);
                    rgb[i] = (rgb[i] > 1.0) ? 1.0 : ((rgb[i] < 0.0) ? 0.0 : rgb[i]);
                }
                c = new global::pdf4net_symbol00007.pdf4net_symbol000041((float) rgb[0], (float) rgb[1], (float) rgb[2]);
            }
            return c;
        }
    }
}
