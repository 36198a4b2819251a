/*
 * Models an Indexed colorspace array [/Indexed base hival lookup], where a single component
 * selects one palette entry from bytes stored either as a stream or as a string. Init must run
 * before the conversion methods: it fills two caches, an RGB byte table read by ConvertToRgb and a
 * table of 0..1 doubles in the output component layout read by UnregisterDisk. Both caches are
 * built only while null, so they reflect the base colorspace and palette present at the first
 * Init. ColorTable always returns at least ColorCount times the base component count bytes,
 * padding a short or missing palette with 0xFF.
 */
using System;
using System.ComponentModel;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents an Indexed colorspace.
    /// </summary>
    public class PDFIndexedColorSpace : PDFColorSpace
    {
        /// <summary>
        /// Colorspace whose components each palette entry is made of; for a parsed ICC base it is
        /// replaced by a device colorspace.
        /// </summary>
        PDFColorSpace baseColorSpace;
        /// <summary>
        /// Three bytes per palette entry, filled by Init.
        /// </summary>
        byte[] rgbColorTable;
        /// <summary>
        /// Normalized palette values, laid out per entry with the component count chosen in Init.
        /// </summary>
        double[] colorTable;

        /// <summary>
        /// Used internally.
        /// </summary>
        internal PDFIndexedColorSpace(PDFCosArray array)
            : base(array)
        {
            // Element 1 of the parsed array holds the base colorspace.
            PDFCosObject cosBase = array.GetDirectObject(1);
            this.baseColorSpace = PDFColorSpace.CreateFromCosColorSpace(cosBase);

            // An ICC base is swapped for a plain device colorspace of its alternate's type, so
            // palette conversion uses device formulas; the array still holds the ICC colorspace,
            // and other alternate types keep it as the base.
            PDFIccColorSpace iccColorSpace = this.baseColorSpace as PDFIccColorSpace;
            if (iccColorSpace != null)
            {
                switch (iccColorSpace.AlternateColorSpace.Type)
                {
                    case PDFColorSpaceType.Gray:
                        this.baseColorSpace = new PDFGrayColorSpace();
                        break;
                    case PDFColorSpaceType.Rgb:
                        this.baseColorSpace = new PDFRgbColorSpace();
                        break;
                    case PDFColorSpaceType.Cmyk:
                        this.baseColorSpace = new PDFCmykColorSpace();
                        break;
                }
            }

            this.type = PDFColorSpaceType.Indexed;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFIndexedColorSpace"/> class.
        /// </summary>
        public PDFIndexedColorSpace()
            : base(new PDFCosArray())
        {
            // Default layout: RGB base, hival 0 for a single color, and a 3-byte zeroed stream,
            // which is one black RGB entry.
            this.CosArray.Add(PDFNames.Indexed);
            this.baseColorSpace = new PDFRgbColorSpace();
            this.CosArray.Add(this.baseColorSpace.CosColorSpace);
            this.CosArray.Add(new PDFCosNumber(0));

            PDFCosStream cosStream = new PDFCosStream();
            cosStream.Stream = new byte[3];
            this.CosArray.Add(cosStream);

            this.type = PDFColorSpaceType.Indexed;
        }

        /// <summary>
        /// Gets the underlying COS array;
        /// </summary>
        internal PDFCosArray CosArray
        {
            get { return this.CosColorSpace as PDFCosArray; }
        }

        /// <summary>
        /// Gets or sets the base colorspace.
        /// </summary>
        /// <value></value>
        public PDFColorSpace BaseColorSpace
        {
            get { return this.baseColorSpace; }
            set { if (value == null)
            {
                throw new ArgumentNullException("BaseColorSpace", "BaseColorSpace cannot be null");
            }
            this.baseColorSpace = value;
            // Only the array entry changes; the palette is not resized, and ColorTable pads it
            // with 0xFF when it is too short for the new component count.
            this.CosArray[1] = this.baseColorSpace.CosColorSpace;
            }
        }

        /// <summary>
        /// Gets or sets the number of color.
        /// </summary>
        /// <value></value>
        public int ColorCount
        {
            get
            {
                // hival is limited to the range 0..255 by the PDF specification
                int hival = this.CosArray.GetInt(2);
                if (hival < 0)
                {
                    hival = 0;
                }
                else if (hival > 255)
                {
                    hival = 255;
                }

                // Example: a stored hival of 300 is clamped to 255, giving 256 colors; a stored -4
                // becomes 0, giving 1 color.
                return hival + 1;
            }
            set
            {
                // Stores value minus one as hival, so 16 colors is written as 15; a value above
                // 256 is stored as given but reads back clamped to 256.
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("ColorCount", "ColorCount cannot be less than or equal to zero.");
                }
                this.CosArray[2] = new PDFCosNumber(value - 1);
            }
        }

        /// <summary>
        /// Gets or sets the color table.
        /// </summary>
        /// <value></value>
        public byte[] ColorTable
        {
            get
            {
                byte[] palette = null;

                // Element 3 is taken as a stream through the indexer, or otherwise as a string
                // through GetDirectObject.
                PDFCosStream cosStream = this.CosArray[3] as PDFCosStream;
                if (cosStream != null)
                {
                    palette = (cosStream.DecodedStream as PDFBlockStream).ToArray();
                }
                else
                {
                    PDFCosString cosString = this.CosArray.GetDirectObject(3) as PDFCosString;
                    if (cosString != null)
                    {
                        palette = cosString.BinaryValue;
                    }
                }

                // Example: 4 colors over a CMYK base need 16 bytes; a 10-byte palette is copied
                // into a new array and bytes 10 to 15 are set to 0xFF. A longer palette is
                // returned as is, extra bytes included.
                int count = this.ColorCount * this.baseColorSpace.ColorComponentCount;
                if (palette == null || palette.Length < count)
                {
                    byte[] newPalette = new byte[count];
                    if (palette == null)
                    {
                        for (int i = 0; i < newPalette.Length; i++)
                        {
                            newPalette[i] = 0xff; // white by default
                        }
                    }
                    else
                    {
                        Buffer.BlockCopy(palette, 0, newPalette, 0, palette.Length);
                        for (int i = palette.Length; i < newPalette.Length; i++)
                        {
                            newPalette[i] = 0xff; // white by default
                        }
                    }

                    palette = newPalette; 
                }
                return palette;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("ColorTable", "ColorTable cannot be null");
                }
                PDFCosStream cosStream = this.CosArray[3] as PDFCosStream;
                if (cosStream != null)
                {
                    // Clearing Filter makes the stream hold the given bytes as plain content,
                    // rather than as data still encoded with the previous filter.
                    cosStream[PDFNames.Filter] = null;
                    cosStream.Stream = value;
                    return;
                }

                // When element 3 is neither a stream nor a string, the new table is not stored
                // anywhere.
                PDFCosString cosString = this.CosArray[3] as PDFCosString;
                if (cosString != null)
                {
                    cosString.BinaryValue = value;
                }
            }
        }

        /// <summary>
        /// Gets the RGB color table.
        /// </summary>
        /// <value>The RGB color table.</value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public byte[] RgbColorTable
        {
            // Null until Init has run.
            get { return this.rgbColorTable; }
        }

        /// <summary>
        /// Normalized table built by Init; null before that.
        /// </summary>
        internal double[] ColorTableNorm
        {
            get { return colorTable; }
        }

        /// <summary>
        /// Gets the number of component defined in the colorspace.
        /// </summary>
        /// <value></value>
        public override int ColorComponentCount
        {
            // One component: the palette index.
            get { return 1; }
        }

        /// <summary>
        /// Used internally. 
        /// </summary>
        internal override PDFColorSpaceType ChangeMemory
        {
            get { return this.baseColorSpace.ShadingType; }
        }

        /// <summary>
        /// Initializes the colorspace.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void Init()
        {
            // cache RgbColorTable
            if (this.rgbColorTable == null)
            {
                // RGB bases use the palette bytes directly, gray bases copy each byte to all three
                // channels, and every other base converts each entry through its own ConvertToRgb.
                PDFColorSpaceType type = this.baseColorSpace.Type;
                switch (type)
                {
                    case PDFColorSpaceType.Rgb:
                    case PDFColorSpaceType.CalRgb:
                        this.rgbColorTable = this.ColorTable;
                        break;
                    case PDFColorSpaceType.Gray:
                    case PDFColorSpaceType.CalGray:
                        byte[] gc = this.ColorTable;
                        // Sized from the palette length, so a gray palette longer than ColorCount
                        // yields extra RGB entries.
                        this.rgbColorTable = new byte[3 * gc.Length];
                        for (int i = 0; i < gc.Length; i++)
                        {
                            this.rgbColorTable[3 * i] = gc[i];
                            this.rgbColorTable[3 * i + 1] = gc[i];
                            this.rgbColorTable[3 * i + 2] = gc[i];
                        }
                        break;
                    default:
                        int count = this.ColorCount;
                        this.rgbColorTable = new byte[3 * count];
                        byte[] rawTable = this.ColorTable;
                        int components = this.baseColorSpace.ColorComponentCount;
                        double[] colors = new double[components];
                        for (int i = 0; i < count; i++)
                        {
                            for (int j = 0; j < components; j++)
                            {
                                // Bytes are scaled to 0..1 first; for example CMYK bytes 0, 0, 0,
                                // 255 become 0, 0, 0, 1.0 before conversion.
                                colors[j] = rawTable[i * components + j] / 255.0;
                            }
                            this.baseColorSpace.ConvertToRgb(colors, 0, this.rgbColorTable, i * 3);
                        }
                        break;
                }
            }

            // cache ColorTableNorm
            if (this.colorTable == null)
            {
                byte[] raw;
                int count;
                byte[] raw2;
                int comp;
                int comp2;
                double[] col;
                PDFColorSpaceType type = this.baseColorSpace.Type;
                switch (type)
                {
                    case PDFColorSpaceType.Rgb:
                    case PDFColorSpaceType.CalRgb:
                        // The RGB branch assigns rgbColorTable again from ColorTable, the same
                        // bytes the first block uses for RGB bases.
                        this.rgbColorTable = this.ColorTable;
                        this.colorTable = new double[rgbColorTable.Length];
                        for (int i = 0; i < this.rgbColorTable.Length; i++)
                        {
                            this.colorTable[i] = this.rgbColorTable[i] / 255.0;
                        }
                        break;
                    case PDFColorSpaceType.Gray:
                    case PDFColorSpaceType.CalGray:
                        raw = this.ColorTable;
                        this.colorTable = new double[raw.Length];
                        for (int i = 0; i < raw.Length; i++)
                        {
                            this.colorTable[i] = raw[i] / 255.0;
                        }
                        break;
                    case PDFColorSpaceType.DeviceN:
                        count = this.ColorCount;
                        raw2 = this.ColorTable;
                        // For a DeviceN base the table holds values in its alternate colorspace:
                        // comp is the alternate's count and comp2 the colorant count. Example: 2
                        // colorants with a CMYK alternate read 2 bytes per entry and write 4
                        // doubles at offset i*4.
                        comp = ((PDFDeviceNColorSpace)this.baseColorSpace).AlternateColorSpace.ColorComponentCount;
                        comp2 = this.baseColorSpace.ColorComponentCount;
                        col = new double[comp2];
                        this.colorTable = new double[comp * count];
                        for (int i = 0; i < count; i++)
                        {
                            for (int j = 0; j < comp2; j++)
                            {
                                col[j] = raw2[i * comp2 + j] / 255.0;
                            }
                            this.baseColorSpace.ConvertToColorSpace(col, 0, this.colorTable, i * comp);
                        }
                        break;
                    default:
                        count = this.ColorCount;
                        raw2 = this.ColorTable;
                        comp2 = this.baseColorSpace.ColorComponentCount;
                        col = new double[comp2];
                        comp = comp2;
                        // A Separation base also writes values of its alternate, so the entry
                        // width comes from that alternate; other bases keep their own component
                        // count.
                        PDFSeparationColorSpace sep = this.baseColorSpace as PDFSeparationColorSpace;
                        if (sep != null)
                        {
                            comp = sep.AlternateColorSpace.ColorComponentCount;
                        }

                        this.colorTable = new double[comp * count];
                        for (int i = 0; i < count; i++)
                        {
                            for (int j = 0; j < comp2; j++)
                            {
                                col[j] = raw2[i * comp2 + j] / 255.0;
                            }
                            // The offset steps by comp, matching the table size.
                            this.baseColorSpace.ConvertToColorSpace(col, 0, this.colorTable, i * comp);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Converts color to RGB.
        /// </summary>
        /// <param name="color">The color.</param>
        /// <param name="colorOffset">The color offset.</param>
        /// <param name="rgb">The RGB.</param>
        /// <param name="rgbOffset">The RGB offset.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void ConvertToRgb(double[] color, int colorOffset, byte[] rgb, int rgbOffset)
        {
            // The index is truncated toward zero and multiplied by 3; rgbColorTable must already
            // be built by Init. Example: index 2 reads bytes 6 to 8, but on a 6-byte, two-color
            // table 6 is not below 4, so rgb is left unchanged.
            int index = 3 * (int)color[colorOffset];
            if (index >= 0 && index < this.rgbColorTable.Length - 2)
            {
                rgb[rgbOffset] = this.rgbColorTable[index];
                rgb[rgbOffset + 1] = this.rgbColorTable[index + 1];
                rgb[rgbOffset + 2] = this.rgbColorTable[index + 2];
            }
        }

        internal override void UnregisterDisk(double[] color, int colorOffset, double[] outColor, int outOffset)
        {
            int index = (int)color[colorOffset];
            // Entry width follows the same choice Init made, so the index lines up with the table
            // layout.
            int comp = this.baseColorSpace.ColorComponentCount;
            if (this.baseColorSpace.Type == PDFColorSpaceType.DeviceN)
            {
                comp = ((PDFDeviceNColorSpace)this.baseColorSpace).AlternateColorSpace.ColorComponentCount;
            }
            else if (this.baseColorSpace is PDFSeparationColorSpace)
            {
                comp = ((PDFSeparationColorSpace)this.baseColorSpace).AlternateColorSpace.ColorComponentCount;
            }
            // The long product keeps a large index from wrapping around. Example: width 4 and an
            // 8-entry table accept index 1 (8 is not above 8) and reject index 2 (12), leaving
            // outColor unchanged.
            if (index < 0 || (long)comp * index + comp > this.colorTable.Length)
            {
                return;
            }

            for (int i = 0; i < comp; i++)
            {
                outColor[outOffset + i] = this.colorTable[comp * index + i];
            }
        }

        /// <summary>
        /// Copies the specified color array to the specified variable.
        /// </summary>
        /// <param name="color">The color.</param>
        /// <returns></returns>
        internal override PDFColor CleanProject(double[] color)
        {
            // The fractional part of the index is dropped, and the ColorIndex setter throws
            // ArgumentOutOfRangeException when the index is negative or not below ColorCount.
            return new PDFIndexedColor(this) { ColorIndex = (int)color[0] };
        }
    }
}
