/*
 * Models an Indexed color space, where each sample is a single index into a byte palette laid out
 * as consecutive base-space components. The constructor reads the base space, hival clamped to
 * 0..255, and the palette from a string or a stream. GetColorFromComponents slices the palette by
 * the base space's component layout and scales bytes to 0..1. GetColorFromBytes, GetColors and
 * RgbColorTable all route through it. Missing palette bytes give white for an RGB base and black
 * otherwise.
 */
using System;

using GARSALIX.Components.PDFEngine.PDFObjects;
using PdfAppearance;
using App.Primitives;
using ColorModels;
using PdfGrayColors;
using ColorSpaces;

namespace ColorSpaces
{
    class IndexedColorSpace: PdfAppearance.ColorSpace
    {
        PdfAppearance.ColorSpace _baseColorSpace;
        int _maxColorIndex;
        /// <summary>
        /// Raw palette bytes; these stay null when element 3 is neither a string nor a stream, and
        /// every lookup then fails HasTableEntries.
        /// </summary>
        byte[] _colorTable;

        /// <summary>
        /// Lazily built cache, filled on the first RgbColorTable read and reused afterwards.
        /// </summary>
        byte[] rgbColorTable= null;
        public IndexedColorSpace(string name)
            : this(name, null)
        {
        }

        /// <summary>
        /// Reads elements 1, 2 and 3 of the definition array as the base space, hival and lookup
        /// data.
        /// </summary>
        public IndexedColorSpace(string name, PDFObject obj)
            : base(name, obj)
        {
            PDFArray IndexArray = obj as PDFArray;
            if (IndexArray == null)
            {
                // Without a definition (the one-argument constructor passes null) there is no
                // palette, and the base is DeviceRGB, as ColorSpace.Create gives by default.
                _baseColorSpace = new ColorSpaces.DeviceColorSpace("/DeviceRGB");
                return;
            }

            _baseColorSpace = PdfAppearance.ColorSpace.Create("", IndexArray[1]);
            // hival is truncated to an integer before clamping, so 255.9 becomes 255.
            _maxColorIndex = (int)(IndexArray[2] as PDFNumber).Value;
            // hival is limited to the range 0..255 by the PDF specification
            if (_maxColorIndex < 0)
            {
                _maxColorIndex = 0;
            }
            else if (_maxColorIndex > 255)
            {
                _maxColorIndex = 255;
            }

            // A string palette supplies its raw bytes, while a stream palette supplies its decoded
            // bytes.
            PDFString ds = IndexArray[3] as PDFString;
            if (ds != null)
            {
                _colorTable = ds.BinaryValue;
            }
            else
            {
                PDFCosObject dss = IndexArray[3] as PDFCosObject;
                if (dss != null)
                {
                    _colorTable = dss.DecodedStream;
                }
            }
        }

        internal PdfAppearance.ColorSpace BaseColorSpace
        {
            get { return _baseColorSpace; }
        }

        public int MaxColorIndex
        {
            get { return _maxColorIndex; }
        }

        internal override int ColorComponentCount
        {
            get { return 1; }
        }

        internal byte[] RgbColorTable
        {
            get { if (rgbColorTable == null)
            {
                // Three bytes per palette entry, so hival 15 gives 48 bytes.
                rgbColorTable = new byte[3 * (_maxColorIndex + 1)];
                double[] data = new double[1];

                for (int i = 0; i < rgbColorTable.Length; i += 3)
                {
                    // i steps by 3, so i / 3 is the palette index; i = 6 converts index 2 and
                    // writes it at offset 6.
                    data[0] = i / 3;

                    GetColorFromComponents(data).WriteBytes(rgbColorTable, i);
                }
            }

            return rgbColorTable; }
        }

        public override string DeviceColorSpace
        {
            // Reports the base space's device space, so callers treat indexed data by its base
            // model.
            get { return _baseColorSpace.DeviceColorSpace; }
        }

        public System.Drawing.Color[] GetColors()
        {
            // One color per index from 0 through hival.
            System.Drawing.Color[] rgbColors = new System.Drawing.Color[_maxColorIndex + 1];
            double[] data = new double[1];

            for (int i = 0; i < rgbColors.Length; i++)
            {
                data[0] = i;

                rgbColors[i] = GetColorFromComponents(data).FullColor();
            }

            return rgbColors;
        }

        public override ColorCore.ColorSpace GetColorFromBytes(byte[] data)
        {
            // Bytes are copied unscaled because each one is an index, not an intensity, and only
            // the first is used.
            double[] dataDouble = new double[data.Length];

            for (int i = 0; i < dataDouble.Length; i++)
            {
                dataDouble[i] = data[i];
            }
            return GetColorFromComponents(dataDouble);
        }

        public override ColorCore.ColorSpace GetColorFromComponents(double[] data)
        {
            ColorCore.ColorSpace retValue = null;

            if (data.Length > 0)
            {
                // Fractional indices truncate toward zero, and out-of-range ones fall back to
                // entry 0; for example, index 300 with hival 255 reads entry 0.
                int colorIndex = (int)(data[0]); //need a cast to integer
                if (colorIndex > _maxColorIndex || colorIndex < 0)
                {
                    colorIndex = 0;
                }

                string type = _baseColorSpace.Type;

                if (colorIndex <= _maxColorIndex)
                {
                    // An ICCBased base is resolved to its alternate's type, so its palette is read
                    // like the matching device space.
                    if (type == "/ICCBased")
                    {
                        type = (_baseColorSpace as IccBasedColorSpace).DeviceColorSpace;
                    }

                    if (type == "/DeviceN")
                    {
                        DeviceNColorSpace deviceNColorSpace = _baseColorSpace as DeviceNColorSpace;

                        // Each DeviceN entry spans ColorComponentCount bytes, so with 2 components
                        // index 5 starts at byte 10, and the scaled values go to the base space
                        // for conversion.
                        int colorOffset = colorIndex * deviceNColorSpace.ColorComponentCount;

                        double[] colorData = new double[deviceNColorSpace.ColorComponentCount];

                        if (HasTableEntries(colorOffset, colorData.Length))
                        {
                            for (int i = 0; i < colorData.Length; i++)
                            {
                                colorData[i] = _colorTable[colorOffset + i] / 255.0;
                            }

                            retValue = _baseColorSpace.GetColorFromComponents(colorData);
                        }
                    }

                    // CalRGB palettes are read as plain RGB triples, and a triple missing from the
                    // palette yields white rather than the black used elsewhere.
                    if (type == "/DeviceRGB" || type == "/CalRGB")
                    {
                        int colorOffset = colorIndex * 3;

                        byte r = 255;
                        byte g = 255;
                        byte b = 255;

                        if (HasTableEntries(colorOffset, 3))
                        {
                            r = _colorTable[colorOffset];
                            g = _colorTable[colorOffset + 1];
                            b = _colorTable[colorOffset + 2];
                        }
                        retValue = new RgbColor(r / 255.0f, g / 255.0f, b / 255.0f);
                    }

                    if (type == "/DeviceCMYK")
                    {
                        // Four bytes per entry, so index 2 reads bytes 8 through 11.
                        int colorOffset = colorIndex * 4;

                        if (HasTableEntries(colorOffset, 4))
                        {
                            byte c = _colorTable[colorOffset];
                            byte m = _colorTable[colorOffset + 1];
                            byte y = _colorTable[colorOffset + 2];
                            byte k = _colorTable[colorOffset + 3];

                            retValue = new CmykColor(c / 255.0f, m / 255.0f, y / 255.0f, k / 255.0f);
                        }
                    }

                    if (type == "/DeviceGray")
                    {
                        // Gray uses one byte per entry, so the index itself is the offset.
                        if (HasTableEntries(colorIndex, 1))
                        {
                            retValue = new GrayColor(_colorTable[colorIndex] / 255.0f);
                        }
                    }

                    if (type == "/Separation")
                    {
                        // Separation also uses one byte per entry, and the base space converts the
                        // scaled tint.
                        if (HasTableEntries(colorIndex, 1))
                        {
                            byte c = _colorTable[colorIndex];
                            double[] colorData = new double[] { c / 255.0 };

                            retValue = _baseColorSpace.GetColorFromComponents(colorData);
                        }
                    }
                }
            }
            // Black covers empty input, unhandled base types and missing palette bytes for non-RGB
            // bases.
            if (retValue == null)
            {
                retValue = new RgbColor(0, 0, 0);
            }

            return retValue;
        }

        private bool HasTableEntries(int offset, int count)
        {
            // Checks that count bytes starting at offset fit inside the palette; for example, with
            // Length 12 and count 3, offsets up to 9 pass.
            return _colorTable != null && offset >= 0 && count >= 0 && offset <= _colorTable.Length - count;
        }
    }
}
