using System;
using System.Collections.Generic;

namespace evmelix_symbol021
{
    // This class represent the Indexed, base on the 
    // lookup table, get the converted data.
    internal class IndexedColorSpace : global::evmelix_symbol081.evmelix_symbol011
    {
        #region "Variables"
        private string m_DeviceColorSpace;
        private global::evmelix_symbol081.evmelix_symbol011 m_BaseColorSpace;

        // Lookup table manage.
        private global::evmelix_symbol05.evmelix_symbol04 m_LookupTable;
        private Dictionary<double, global::evmelix_symbol05.evmelix_symbol081> m_DeviceColorCache;
        #endregion

        #region Constructor
        public IndexedColorSpace(string type)
            : this(type, null)
        {
        }

        /// <summary>
        /// An array object must have at least two entries, and the second must be the type read as a
        /// name; otherwise the access throws. Without an array (the one-argument constructor passes
        /// null) the defaults stay.
        /// </summary>
        public IndexedColorSpace(string type, evmelix_symbol002.evmelix_symbol08 colorSpaceObject)
            : base(type, colorSpaceObject)
        {

            m_DeviceColorCache = new Dictionary<double, global::evmelix_symbol05.evmelix_symbol081>();
            // this item should be array item.
            global::evmelix_symbol011.ah pdfColorspaceArray = colorSpaceObject as global::evmelix_symbol011.ah;

            // Get the base color space
            if (pdfColorspaceArray != null)
                m_DeviceColorSpace = (pdfColorspaceArray[1] as global::evmelix_symbol03.evmelix_symbol09).Value;

            // it doesn't have base, we should create one
            m_BaseColorSpace = new global::evmelix_symbol011.evmelix_symbol081("/DeviceCMYK");

            // The engine will try to find the base color space
            // if the base color space is not there, we will try to use the
            // default color space.
            if (pdfColorspaceArray != null && pdfColorspaceArray.Length > 2)
            {
                // Disregard previously created device specific colors space and 
                // use current color space
                m_BaseColorSpace = global::evmelix_symbol081.evmelix_symbol011.evmelix_symbol03("", pdfColorspaceArray[2]);

                // Without a fourth entry no lookup table exists, so every index falls back to the
                // default color.
                if(pdfColorspaceArray.Length > 3)
                {
                    // Create lookup table from array provided
                    m_LookupTable = global::evmelix_symbol05.evmelix_symbol04.evmelix_symbol01(pdfColorspaceArray[3]);
                }
            }
        }
        #endregion

        #region "Properties"
        /// <summary>
        /// Reports the base space, not the name read in the constructor.
        /// </summary>
        public override string DeviceColorSpace
        {
            get
            {
                return m_BaseColorSpace.DeviceColorSpace;
            }
        }
        #endregion
        
        #region Device color
        // Convert the color index into a color of the base color space,
        // using the lookup table.
        public override global::evmelix_symbol05.evmelix_symbol081 evmelix_symbol02(double[] b)
        {
            global::evmelix_symbol05.evmelix_symbol081 pdfColor = new global::evmelix_symbol071.ao(0, 0, 0);

            // Check if this value already used
            if(m_DeviceColorCache.ContainsKey(b[0]))
            {
                pdfColor = m_DeviceColorCache[b[0]];
            }
            else if (m_LookupTable != null && m_LookupTable.InputValueCount == 1)
            {
                bool bColorFound = false;
                if (m_LookupTable.OutputValueCount == 4)
                {
                    // Get lookup values for color
                    double[] values = m_LookupTable.evmelix_symbol00(b);
                    // The lookup output size must agree with the base space type; a mismatch
                    // leaves the default color.
                    if (m_BaseColorSpace.Type == "/DeviceCMYK" || m_BaseColorSpace.Type == "/ICCBased")
                    {
                        pdfColor = new global::evmelix_symbol04.evmelix_symbol06(values[0], values[1], values[2], values[3]);
                        bColorFound = true;
                    }
                }
                else if (m_LookupTable.OutputValueCount == 3)
                {
                    double[] values = m_LookupTable.evmelix_symbol00(b);
                    if (m_BaseColorSpace.Type == "/DeviceRGB" || m_BaseColorSpace.Type == "/CalRGB" || m_BaseColorSpace.Type == "/ICCBased")
                    {
                        pdfColor = new global::evmelix_symbol071.ao(values[0], values[1], values[2]);
                        bColorFound = true;
                    }
                    // Handle Lab color space if required
                    else if (m_BaseColorSpace.Type == "/Lab")
                    {
                        // Lab values go through the base space conversion rather than being used
                        // directly.
                        pdfColor = m_BaseColorSpace.evmelix_symbol02(values);
                        bColorFound = true;
                    }
                }
                else if (m_LookupTable.OutputValueCount == 1)
                {
                    double[] values = m_LookupTable.evmelix_symbol00(b);
                    if (m_BaseColorSpace.Type == "/DeviceGray")
                    {
                        pdfColor = new global::evmelix_symbol06.evmelix_symbol011(values[0]);
                        bColorFound = true;
                    }
                }

                if (bColorFound)
                    m_DeviceColorCache[b[0]] = pdfColor;
            }

            return pdfColor;
        }
        #endregion
    }
}
