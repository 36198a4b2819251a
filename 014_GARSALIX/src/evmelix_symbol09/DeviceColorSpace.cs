/*
 * Covers the /DeviceRGB, /DeviceCMYK and /DeviceGray colour spaces. The device type comes from the
 * raw name or is given directly, and it is copied into the base type field. The name is always
 * built from the device type rather than the random base name. RawToRgb uses the trailing
 * components to build a colour of the matching family, converts it with evmelix_symbol03, and
 * falls back to black. Two instances are equal when their device types match.
 */
using evmelix_symbol03;

using GARSALIX.Components.EvmeLix.Graphics;

namespace evmelix_symbol09
{
    internal class DeviceColorSpace : global::evmelix_symbol021.ColorSpace
    {
        private global::evmelix_symbol03.evmelix_symbol03 deviceType;

        internal DeviceColorSpace(global::evmelix_symbol03.evmelix_symbol09 rawColorSpace)
            : base(rawColorSpace)
        {
            // A name other than the three listed leaves deviceType at its default enum value.
            switch (rawColorSpace.Value)
            {
                case "/DeviceRGB":
                    deviceType = global::evmelix_symbol03.evmelix_symbol03.DeviceRGB;
                    break;
                case "/DeviceCMYK":
                    deviceType = global::evmelix_symbol03.evmelix_symbol03.DeviceCMYK;
                    break;
                case "/DeviceGray":
                    deviceType = global::evmelix_symbol03.evmelix_symbol03.DeviceGray;
                    break;
            }

            // The enum is converted by its numeric value into the base type field, which RawToRgb
            // checks.
            colorSpaceType = (global::evmelix_symbol06.evmelix_symbol07)deviceType;
        }

        /// <summary>
        /// Initializes a new instance of the DeviceColorSpace class.
        /// </summary>
        public DeviceColorSpace(global::evmelix_symbol03.evmelix_symbol03 deviceType)
            : base(new global::evmelix_symbol03.evmelix_symbol09("/" + deviceType.ToString()))
        {
            this.deviceType = deviceType;
            colorSpaceType = (global::evmelix_symbol06.evmelix_symbol07)deviceType;
        }

        /// <summary>
        /// Device type.
        /// </summary>
        public global::evmelix_symbol03.evmelix_symbol03 DeviceType
        {
            get { return deviceType; }
        }

        /// <summary>
        /// Only the device type is compared; an object that is not a DeviceColorSpace gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            DeviceColorSpace deviceColorSpace = obj as DeviceColorSpace;
            if (deviceColorSpace == null) return false;

            return this.DeviceType == deviceColorSpace.DeviceType;
        }

        /// <summary>
        /// Colorspace name.
        /// </summary>
        internal override string Name
        {
            // Setting Name still writes the base field, but this getter ignores it and always
            // returns "/" plus the device type.
            get
            {
                return "/" + deviceType.ToString();
            }
        }

        /// <summary>
        /// Raw to RGB.
        /// </summary>
        internal override PDFRgbColor RawToRgb(double[] components)
        {
            // Only the last three, four or one components are used, so extra leading ones are
            // ignored. For RGB [0.2, 1.0, 0.5], rounding gives bytes 51, 255 and 128. Too few
            // components, or an unknown type, fall back to black.
            PDFColor color = null;
            int count = components.Length;
            if (colorSpaceType == global::evmelix_symbol06.evmelix_symbol07.DeviceRGB && count >= 3)
            {
                color = new PDFRgbColor((byte)(255.0 * components[count - 3] + 0.5),
                                        (byte)(255.0 * components[count - 2] + 0.5),
                                        (byte)(255.0 * components[count - 1] + 0.5));
            }
            if (colorSpaceType == global::evmelix_symbol06.evmelix_symbol07.DeviceCMYK && count >= 4)
            {
                color = new PDFCmykColor(components[count - 4],
                                         components[count - 3],
                                         components[count - 2],
                                         components[count - 1]);
            }
            if (colorSpaceType == global::evmelix_symbol06.evmelix_symbol07.DeviceGray && count >= 1)
            {
                color = new PDFGrayColor(components[count - 1]);
            }
            if (color == null)
            {
                color = new PDFRgbColor(0, 0, 0);
            }

            return color.evmelix_symbol03();
        }
    }
}
