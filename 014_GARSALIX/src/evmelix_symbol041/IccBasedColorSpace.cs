namespace evmelix_symbol041
{
    // This class represent the ICCBased , represent the colorspace 
    // used to render the data, this is only representation of ICCBased
    // in device dependent mode, we don't about the data in that profile.
    internal class IccBasedColorSpace : global::evmelix_symbol081.evmelix_symbol011
    {
        #region "Variables"
        private string m_DeviceColorSpace;
        #endregion

        #region Constructor
        public IccBasedColorSpace(string type)
            : this(type, null)
        {
        }

        /// <summary>
        /// The one-argument constructor passes null, so the cast result is null and the device
        /// color space falls back to /DeviceRGB.
        /// </summary>
        public IccBasedColorSpace(string type, evmelix_symbol002.evmelix_symbol08 colorSpaceObject)
            : base(type, colorSpaceObject)
        {
            // this item should be array item.
            global::evmelix_symbol011.ah pdfColorspaceArray = colorSpaceObject as global::evmelix_symbol011.ah;

            // When the array has a second entry, the device color space is taken from the color
            // space built from that entry.
            if (pdfColorspaceArray != null && pdfColorspaceArray.Length > 1)
            {
                global::evmelix_symbol081.evmelix_symbol011 pdfIccColorSpace =
                    global::evmelix_symbol081.evmelix_symbol011.evmelix_symbol03("", pdfColorspaceArray[1]);
                // Get the colorspace string
                m_DeviceColorSpace = pdfIccColorSpace.DeviceColorSpace;
            }
            else
            {
                // We should try to find the Alternative colorspace,
                // but we didn't Add this at first time, when there is no alternative
                // , we go back the Device RGB color space
                m_DeviceColorSpace = "/DeviceRGB";
            }
        }
        #endregion

        #region "Properties"
        public override string DeviceColorSpace
        {
            get
            {
                return m_DeviceColorSpace;
            }
        }
        #endregion

        #region Pattern color
        public override global::evmelix_symbol05.evmelix_symbol081 evmelix_symbol01(byte[] b)
        {
            return new global::evmelix_symbol051.PatternColor(b);
        }

        #endregion

        #region Device color
        /// <summary>
        /// The components are ignored; every device color from this space is built from three
        /// zeros.
        /// </summary>
        public override global::evmelix_symbol05.evmelix_symbol081 evmelix_symbol02(double[] b)
        {
            global::evmelix_symbol05.evmelix_symbol081 pdfColor = new global::evmelix_symbol071.ao(0, 0, 0);
            return pdfColor;
        }
        #endregion
	}
}
