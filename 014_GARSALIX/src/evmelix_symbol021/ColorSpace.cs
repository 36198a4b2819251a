/*
 * Wraps a raw PDF colour-space object. It carries a resource name and a type, which starts as
 * Unknown and is set by subclasses. Create picks DeviceColorSpace for a device name, or for an
 * array whose first entry is a device family, and a plain ColorSpace otherwise. Byte components
 * are scaled to 0–1 and passed to the virtual RawToRgb, which the base class answers with null.
 */
using System;
using evmelix_symbol02;
using evmelix_symbol06;
using evmelix_symbol07;
using evmelix_symbol011;
using GARSALIX.Components.EvmeLix.Graphics;

namespace evmelix_symbol021
{
    internal class ColorSpace
    {
        private evmelix_symbol002.evmelix_symbol08 rawColorSpace;
        protected string colorSpaceName;

        protected global::evmelix_symbol06.evmelix_symbol07 colorSpaceType;

        /// <summary>
        /// Initializes a new instance of the ColorSpace class.
        /// </summary>
        internal ColorSpace(evmelix_symbol002.evmelix_symbol08 rawColorSpace)
        {
            this.rawColorSpace = rawColorSpace;
            colorSpaceType = global::evmelix_symbol06.evmelix_symbol07.Unknown;
            // Each instance gets a distinct name: "/CS_" followed by 32 uppercase hex digits from
            // the GUID's "N" format. It lasts until Name is set.
            colorSpaceName = "/CS_" + System.Guid.NewGuid().ToString("N").ToUpper();
        }

        /// <summary>
        /// Raw colorspace.
        /// </summary>
        internal evmelix_symbol002.evmelix_symbol08 RawColorSpace
        {
            get { return rawColorSpace; }
            set { rawColorSpace = value; }
        }

        /// <summary>
        /// Colorspace name.
        /// </summary>
        internal virtual string Name
        {
            get { return colorSpaceName; }
            set { colorSpaceName = value; }
        }

        /// <summary>
        /// Colorspace type.
        /// </summary>
        public global::evmelix_symbol06.evmelix_symbol07 Type
        {
            get { return colorSpaceType; }
        }

        /// <summary>
        /// Raw to RGB.
        /// </summary>
        internal PDFRgbColor RawToRgb(byte[] raw)
        {
            double[] components = new double[raw.Length];

            for (int i = 0; i < components.Length; i++)
            {
                // Each byte maps to 0–1 by dividing by 255; for example, 128 becomes about 0.502,
                // and there is one component per byte.
                components[i] = raw[i] / (double)(255.0);
            }

            return RawToRgb(components);
        }

        internal virtual PDFRgbColor RawToRgb(double[] components)
        {
            // The base class has no conversion, so non-device colour spaces give null here.
            return null;
        }

        /// <summary>
        /// Returns null when the raw object is neither a name nor a non-empty array.
        /// </summary>
        internal static ColorSpace Create(evmelix_symbol002.evmelix_symbol08 rawColorSpace)
        {
            ColorSpace colorSpace = null;
            global::evmelix_symbol03.evmelix_symbol09 deviceName = rawColorSpace as global::evmelix_symbol03.evmelix_symbol09;
            if (deviceName != null)
            {
                colorSpace = new global::evmelix_symbol09.DeviceColorSpace(deviceName);
            }
            else
            {
                global::evmelix_symbol011.ah colorSpaceArray = rawColorSpace as global::evmelix_symbol011.ah;
                if (colorSpaceArray != null && colorSpaceArray.Length > 0)
                {
                    string familyName = colorSpaceArray.cyh(0);
                    switch (familyName)
                    {
                        case "/DeviceRGB":
                        case "/DeviceCMYK":
                        case "/DeviceGray":
                            colorSpace = new global::evmelix_symbol09.DeviceColorSpace(colorSpaceArray.evmelix_symbol06(0) as global::evmelix_symbol03.evmelix_symbol09);
                            break;
                        default:
                            // Other families in array form, such as /Indexed or /ICCBased, become
                            // a generic ColorSpace whose type stays Unknown.
                            colorSpace = new ColorSpace(colorSpaceArray);
                            break;
                    }
                }
            }

            return colorSpace;
        }
    }
}
