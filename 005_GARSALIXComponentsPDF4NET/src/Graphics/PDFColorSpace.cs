namespace GARSALIX.Components.PDF4NET.Graphics
{
    using System;

    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.NetStandard;

    /// <summary>
    ///     Base class to represent color spaces.
    /// </summary>
    public class PDFColorSpace
    {
        #region Fields

        /// <summary>
        ///     A work buffer.
        /// </summary>
        protected readonly byte[] workBuffer;

        /// <summary>
        ///     The operator to use for stroking operations
        /// </summary>
        protected string strokeOperator;

        /// <summary>
        ///     The operator to use for non stroking operations.
        /// </summary>
        protected string fillOperator;

        /// <summary>
        ///     The color space CosObject.
        /// </summary>
        private PDFCosObject cosObject;

        /// <summary>
        ///     The color space name.
        /// </summary>
        protected string name;

        /// <summary>
        ///     The color space type.
        /// </summary>
        protected PDFColorSpaceType type;

        #endregion

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="PDFColorSpace" /> class.
        /// </summary>
        /// <param name="cosObject">The CosObject.</param>
        internal PDFColorSpace(PDFCosObject cosObject)
        {
            this.cosObject = cosObject;
            type = PDFColorSpaceType.Unknown;
            // A unique name for each instance, formatted "N" as 32 hex digits without dashes, so
            // spaces without a fixed name do not clash.
            name = "/CS_" + Guid.NewGuid().ToString("N").ToUpper();
            this.strokeOperator = "SC";
            this.fillOperator = "sc";
            // Eight bytes, enough for any RGB conversion written at offset 0; shared by every
            // conversion on this instance.
            this.workBuffer = new byte[8];
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets the operator to use for stroking operations.
        /// </summary>
        /// <value>The operator.</value>
        internal string DisableLine
        {
            get
            {
                return this.strokeOperator;
            }
        }

        /// <summary>
        ///     Gets the operator to use for non stroking operations.
        /// </summary>
        /// <value>The operator.</value>
        internal string RemoveCondition
        {
            get
            {
                return this.fillOperator;
            }
        }

        /// <summary>
        ///     Gets or sets the color space CosObject.
        /// </summary>
        /// <value>The color space CosObject.</value>
        internal PDFCosObject SplitSymbol
        {
            get
            {
                return cosObject;
            }

            set
            {
                cosObject = value;
            }
        }

        /// <summary>
        ///     Gets the color space CosObject.
        /// </summary>
        /// <value>The color space CosObject.</value>
        public PDFCosObject CosObject
        {
            get
            {
                return cosObject;
            }
        }

        /// <summary>
        ///     Gets the color space name.
        /// </summary>
        /// <value>The color space name.</value>
        internal virtual string FindTreeNode
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        /// <summary>
        ///     Gets the color space type.
        /// </summary>
        /// <value>The color space type.</value>
        public PDFColorSpaceType Type
        {
            get
            {
                return type;
            }
        }

        /// <summary>
        ///     Gets the number of the color components that each color has.
        /// </summary>
        public virtual int ColorComponentCount
        {
            get
            {
                return 1;
            }
        }

        internal PDFCosObject CosColorSpace { get { return SplitSymbol; } }
        internal void ConvertToColorSpace(double[] color, int colorOffset, double[] rgb, int rgbOffset) { UnregisterDisk(color, colorOffset, rgb, rgbOffset); }
        internal void ConvertToRGB_NotScaled(double[] color, int colorOffset, double[] rgb, int rgbOffset) { UnregisterDisk(color, colorOffset, rgb, rgbOffset); }
        internal PDFColorSpaceType ShadingType { get { return ChangeMemory; } }
        internal string Name { get { return FindTreeNode; } }
        internal string ColorSpace { get { return FindTreeNode; } }
        internal PDFColorSpaceType ConversionType { get { return ChangeMemory; } }

        /// <summary>
        /// The base default is Gray, matching the default component count of 1.
        /// </summary>
        internal virtual PDFColorSpaceType ChangeMemory
        {
            get
            {
                return PDFColorSpaceType.Gray;
            }
        }

        #endregion

        /// <summary>Converts the color to RGB color.</summary>
        /// <param name="color">The color.</param>
        /// <returns>The RGB color.</returns>
        internal virtual PDFRgbColor IncreaseDirectory(double[] color)
        {
            // Converts at offset 0 into the shared workBuffer; the three bytes are copied out at
            // once into the new color.
            this.ConvertToRgb(color, 0, this.workBuffer, 0);
            return new PDFRgbColor(this.workBuffer[0], this.workBuffer[1], this.workBuffer[2]);
        }

        /// <summary>
        ///     Converts a specified color vector from current color space to RGB color space.
        /// </summary>
        /// <param name="color">An input color vector in current color space.</param>
        /// <param name="colorOffset">An offset to the input color vector.</param>
        /// <param name="rgb">A returned array with RGB values.</param>
        /// <param name="rgbOffset">An offset to the output color vector in RGB color space.</param>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void ConvertToRgb(double[] color, int colorOffset, byte[] rgb, int rgbOffset)
        {
        }

        /// <summary>
        /// Does nothing in the base class, so the output array is left unchanged for unsupported
        /// spaces.
        /// </summary>
        internal virtual void UnregisterDisk(double[] color, int colorOffset, double[] rgb, int rgbOffset)
        {
        }

        /// <summary>
        ///     Called after a color space has been allocated and it object references have been set.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void Init()
        {
        }

        /// <summary>
        /// Returns null for unsupported color spaces; callers get no color.
        /// </summary>
        internal virtual PDFColor CleanProject(double[] componentValues)
        {
            return null;
        }

        /// <summary>
        ///     Creates a color space from the colorspace definition dictionary.
        /// </summary>
        /// <param name="cosColorSpace">The color space CosObject.</param>
        /// <returns>The color space, or null if the definition is not recognized.</returns>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static PDFColorSpace CreateFromCosColorSpace(PDFCosObject cosColorSpace)
        {
            PDFColorSpace colorSpace = null;
            // A bare name is matched against device names and their abbreviations; an unknown name
            // returns null.
            PDFCosName cosName = cosColorSpace as PDFCosName;
            if (cosName != null)
            {
                if ((cosName.Value == "/DeviceRGB") || (cosName.Value == "/RGB"))
                {
                    colorSpace = new PDFRgbColorSpace();
                }
                else if ((cosName.Value == "/DeviceCMYK") || (cosName.Value == "/CMYK"))
                {
                    colorSpace = new PDFCmykColorSpace();
                }
                else if ((cosName.Value == "/DeviceGray") || (cosName.Value == "/G"))
                {
                    colorSpace = new PDFGrayColorSpace();
                }
                else if (cosName.Value == "/Pattern")
                {
                    // A bare /Pattern name is given a pattern space with no pattern.
                    colorSpace = new PDFPatternColorSpace((PDFPattern)null);
                }
            }
            else
            {
                PDFCosArray cosArray = cosColorSpace as PDFCosArray;
                if (cosArray != null)
                {
                    // An empty array returns null.
                    if (cosArray.Length > 0)
                    {
                        string firstCosName = cosArray.GetElementAsString(0);
                        // In array form only the full device names are matched, with no
                        // abbreviations except /I for Indexed.
                        if (firstCosName == "/DeviceRGB")
                        {
                            colorSpace = new PDFRgbColorSpace();
                        }
                        else if (firstCosName == "/DeviceCMYK")
                        {
                            colorSpace = new PDFCmykColorSpace();
                        }
                        else if (firstCosName == "/DeviceGray")
                        {
                            colorSpace = new PDFGrayColorSpace();
                        }
                        else if (firstCosName == "/ICCBased")
                        {
                            colorSpace = new PDFIccColorSpace(cosArray);
                        }
                        else if (firstCosName == "/Indexed" || firstCosName == "/I")
                        {
                            colorSpace = new PDFIndexedColorSpace(cosArray);
                        }
                        else if (firstCosName == "/Separation")
                        {
                            colorSpace = new PDFSeparationColorSpace(cosArray);
                        }
                        else if (firstCosName == "/Lab")
                        {
                            colorSpace = new PDFLabColorSpace(cosArray);
                        }
                        else if (firstCosName == "/CalGray")
                        {
                            colorSpace = new PDFCalGrayColorSpace(cosArray);
                        }
                        else if (firstCosName == "/CalRGB")
                        {
                            colorSpace = new PDFCalRgbColorSpace(cosArray);
                        }
                        else if (firstCosName == "/DeviceN")
                        {
                            colorSpace = new PDFDeviceNColorSpace(cosArray);
                        }
                        else if (firstCosName == "/Pattern")
                        {
                            colorSpace = new PDFPatternColorSpace(cosArray);
                        }
                        else
                        {
                            // Unknown array families still get a generic space, which converts
                            // nothing and reports one component.
                            colorSpace = new PDFColorSpace(cosArray);
                        }
                    }
                }
            }

            return colorSpace;
        }
    }
}
