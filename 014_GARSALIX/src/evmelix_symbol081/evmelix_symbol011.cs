/*
 * Holds a colour space's type name and source object, and picks the subclass for a given name or
 * colour-space object. Device names map to one class, and so does a bare name object. An array is
 * dispatched on the name in its first entry, and anything unrecognised falls back to /DeviceRGB.
 * Byte components are scaled to [0, 1] and passed to the double-based conversion, which subclasses
 * override.
 */
namespace evmelix_symbol081
{
    using System;

    internal abstract class evmelix_symbol011
    {
        // Fields
        protected evmelix_symbol002.evmelix_symbol08 wj;
        /// <summary>
        /// wk is both the Type and, by default, the DeviceColorSpace; wj keeps the object the space
        /// was built from.
        /// </summary>
        protected string wk;

        // Methods
        public evmelix_symbol011(string type, evmelix_symbol002.evmelix_symbol08 colorSpaceObject)
        {
            this.wk = type;
            this.wj = colorSpaceObject;
        }

        public static evmelix_symbol011 evmelix_symbol03(string b, evmelix_symbol002.evmelix_symbol08 c)
        {
            evmelix_symbol011 colorSpace = null;
            // The string b is checked first. When it names a device space, c is kept as the source
            // object but is not inspected.
            if (((b == "/DeviceRGB") || (b == "/DeviceCMYK")) || (b == "/DeviceGray"))
            {
                colorSpace = new global::evmelix_symbol011.evmelix_symbol081(b, c);
            }
            else if (c != null)
            {
                // A bare name object passes its own Value as the type, whatever that name is.
                global::evmelix_symbol03.evmelix_symbol09 name = c as global::evmelix_symbol03.evmelix_symbol09;
                if (name != null)
                {
                    colorSpace = new global::evmelix_symbol011.evmelix_symbol081(name.Value, c);
                }
                else
                {
                    global::evmelix_symbol011.ah array = c as global::evmelix_symbol011.ah;
                    // The array's first entry must be a name, and each known family gets its own
                    // class. The checks are separate ifs, but the names differ, so at most one
                    // matches. An empty array, a first entry that is not a name, or an unknown
                    // family leaves colorSpace null.
                    if ((array != null) && (array.Length > 0))
                    {
                        name = array[0] as global::evmelix_symbol03.evmelix_symbol09;
                        if (name != null)
                        {
                            if (((name.Value == "/DeviceRGB") || (name.Value == "/DeviceCMYK")) || (name.Value == "/DeviceGray"))
                            {
                                colorSpace = new global::evmelix_symbol011.evmelix_symbol081(name.Value, c);
                            }
                            if (name.Value == "/ICCBased")
                            {
                                colorSpace = new global::evmelix_symbol07.evmelix_symbol001(name.Value, c);
                            }
                            if (name.Value == "/Indexed")
                            {
                                colorSpace = new evmelix_symbol091.evmelix_symbol041(name.Value, c);
                            }
                            if (name.Value == "/Separation")
                            {
                                colorSpace = new global::evmelix_symbol021.evmelix_symbol051(name.Value, c);
                            }
                            if (name.Value == "/Lab")
                            {
                                colorSpace = new global::evmelix_symbol011.evmelix_symbol031(name.Value, c);
                            }
                            if (name.Value == "/CalGray")
                            {
                                colorSpace = new global::evmelix_symbol021.evmelix_symbol011(name.Value, c);
                            }
                            if (name.Value == "/CalRGB")
                            {
                                colorSpace = new global::evmelix_symbol061.evmelix_symbol01(name.Value, c);
                            }
                            if (name.Value == "/DeviceN")
                            {
                                colorSpace = new evmelix_symbol08.evmelix_symbol08(name.Value, c);
                            }
                            if (name.Value == "/Pattern")
                            {
                                colorSpace = new global::evmelix_symbol041.an(name.Value, c);
                            }
                        }
                    }
                }
            }
            // Because of this fallback the factory never returns null. Even a null c with an
            // unrecognised b gets a /DeviceRGB object.
            if (colorSpace == null)
            {
                colorSpace = new global::evmelix_symbol011.evmelix_symbol081("/DeviceRGB", c);
            }
            return colorSpace;
        }

        public virtual global::evmelix_symbol05.evmelix_symbol081 evmelix_symbol01(byte[] b)
        {
            double[] components = new double[b.Length];
            for (int i = 0; i < components.Length; i++)
            {
                // Each byte is divided by 255 in float, giving one component per byte. So 255
                // gives 1.0, 128 gives about 0.502 and 0 gives 0.
                components[i] = ((float)b[i]) / 255f;
            }
            return this.evmelix_symbol02(components);
        }

        public virtual global::evmelix_symbol05.evmelix_symbol081 evmelix_symbol02(double[] b)
        {
            // The base conversion ignores its input and returns ao(0, 0, 0); subclasses supply the
            // actual mapping.
            return new global::evmelix_symbol071.ao(0.0, 0.0, 0.0);
        }

        // Properties
        public virtual string DeviceColorSpace
        {
            get
            {
                return this.wk;
            }
        }

        /// <summary>
        /// Type and DeviceColorSpace share wk, so setting Type also changes DeviceColorSpace unless
        /// a subclass overrides it. The calibrated gray class does override it, always reporting
        /// /DeviceRGB.
        /// </summary>
        public string Type
        {
            get
            {
                return this.wk;
            }
            set
            {
                this.wk = value;
            }
        }
    }
}
