using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.PDFFunctions;
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents a PDF colorspace.
    /// </summary>
    public class PDFDeviceNColorSpace : PDFColorSpace
    {
        /// <summary>
        /// Kept in step with slot 3 of the COS array by the TintTransform setter, so the written
        /// object and this field always agree.
        /// </summary>
        private PDFFunction tintTransform;
        private PDFDeviceNColorantNameCollection colorantNames;
        private PDFColorSpace alternateColorSpace;
        private PDFDeviceNAttributes attributes;
        /// <summary>
        /// Cache of RGB results keyed by the single tint value; only used when the color has one
        /// component.
        /// </summary>
        private Dictionary<double, byte[]> lastRgb;

        /// <summary>
        /// Used internally.
        /// </summary>
        internal PDFDeviceNColorSpace(PDFCosArray array)
            : base(array)
        {
            // The COS array layout is [/DeviceN, names, alternate, tintTransform, attributes?];
            // each field below reads its fixed slot.
            PDFCosArray cosNames = array[1] as PDFCosArray;
            this.colorantNames = new PDFDeviceNColorantNameCollection(cosNames);

            // The alternate may be stored as an indirect reference, so it is resolved before the
            // colorspace is built.
            PDFCosObject cosAlternateColorSpace = array.GetDirectObject(2);
            this.alternateColorSpace = PDFColorSpace.CreateFromCosColorSpace(cosAlternateColorSpace);

            // A tint transform that is not a dictionary is left null, and later conversions would
            // then fail on it.
            PDFCosDictionary cosFunction = array.GetDirectObject(3) as PDFCosDictionary;
            if (cosFunction != null)
            {
                this.tintTransform = PDFFunction.CreateFromCosFunction(cosFunction);
            }

            // The attributes dictionary is optional and only present when the array has a fifth
            // entry.
            if (array.Length > 4)
            {
                PDFCosDictionary cosAttributes = array[4] as PDFCosDictionary;
                if (cosAttributes != null)
                {
                    this.attributes = new PDFDeviceNAttributes(cosAttributes);
                }
            }

            this.type = PDFColorSpaceType.DeviceN;
            this.strokeOperator = "SCN";
            this.fillOperator = "scn";

            // used to increase performance
            lastRgb = new Dictionary<double, byte[]>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFDeviceNColorSpace"/> class.
        /// </summary>
        public PDFDeviceNColorSpace()
            : base(new PDFCosArray())
        {
            // Slots are appended in the order the COS layout requires, because the setters later
            // write by index 1, 2 and 3.
            this.CosArray.Add(new PDFCosName("/DeviceN"));

            PDFCosArray cosName = new PDFCosArray();
            this.CosArray.Add(cosName);
            this.colorantNames = new PDFDeviceNColorantNameCollection(cosName);

            // A new DeviceN colorspace defaults to CMYK as its alternate, which is why the tint
            // transform's Range has four pairs.
            this.alternateColorSpace = new PDFCmykColorSpace();
            this.CosArray.Add(this.alternateColorSpace.CosColorSpace);

            this.tintTransform = new PDFPostScriptFunction();
            this.tintTransform.Domain = new double[] { 0.0, 1.0 };
            // Four min/max pairs, one for each CMYK component of the default alternate.
            this.tintTransform.Range = new double[] { 0.0, 1.0, 0.0, 1.0, 0.0, 1.0, 0.0, 1.0 };
            ((PDFPostScriptFunction)this.tintTransform).PostScript = new byte[] { 0x7B, 0x64, 0x75, 0x70, 0x20, 0x64, 0x75, 0x70, 0x20, 0x64, 0x75, 0x70, 0x7D };
            this.CosArray.Add(this.tintTransform.CosFunction);

            this.type = PDFColorSpaceType.DeviceN;
            this.strokeOperator = "SCN";
            this.fillOperator = "scn";

            // used to increase performance
            lastRgb = new Dictionary<double, byte[]>();
        }

        /// <summary>
        /// Gets the underlying COS array;
        /// </summary>
        internal PDFCosArray CosArray
        {
            get { return this.CosColorSpace as PDFCosArray; }
        }

        /// <summary>
        /// Gets or sets the calculator function used to transform color component values for the source colorspace  to the values in the alternate colorspace.
        /// </summary>
        /// <value></value>
        public PDFFunction TintTransform
        {
            get { return this.tintTransform; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("TintTransform", "TintTransform cannot be null");
                }

                this.tintTransform = value;
                this.lastRgb.Clear();
                // Slot 3 is overwritten in place, so the array must already hold at least four
                // entries.
                this.CosArray[3] = this.tintTransform.CosFunction;
            }
        }

        /// <summary>
        /// Gets the names of the colorants.
        /// </summary>
        public PDFDeviceNColorantNameCollection ColorantNames
        {
            get { return this.colorantNames; }
        }

        /// <summary>
        /// Gets or sets the alternate colorspace used to draw the color.
        /// </summary>
        public PDFColorSpace AlternateColorSpace
        {
            get { return this.alternateColorSpace; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("AlternateColorSpace", "AlternateColorSpace cannot be null");
                }

                this.alternateColorSpace = value;
                this.lastRgb.Clear();
                // Slot 2 is the alternate colorspace in the DeviceN array layout.
                this.CosArray[2] = this.alternateColorSpace.CosColorSpace;
            }
        }

        /// <summary>
        /// Gets or sets the attributes of the colorspace.
        /// </summary>
        /// <value></value>
        public PDFDeviceNAttributes Attributes
        {
            get { return this.attributes; }
            set
            {
                if (value == null)
                {
                    // A fifth entry only exists when attributes were set, so clearing removes it
                    // just in that case.
                    if (this.CosArray.Length == 5)
                    {
                        this.CosArray.RemoveAt(4);
                    }
                }

                this.attributes = value;
                if (this.attributes != null)
                {
                    // Setting index 4 relies on the array accepting an index equal to its length
                    // when the attributes slot is being added for the first time.
                    this.CosArray[4] = this.attributes.CloneServer;
                }
            }
        }

        /// <summary>
        /// Gets the number of component defined in the colorspace.
        /// </summary>
        /// <value></value>
        public override int ColorComponentCount
        {
            // Each colorant name contributes one component, so an empty name collection gives zero
            // components.
            get { return this.colorantNames.Count; }
        }

        /// <summary>
        /// Used internally. 
        /// </summary>
        internal override PDFColorSpaceType ChangeMemory
        {
            get { return this.alternateColorSpace.ShadingType; }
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
            double[] alternateColor;
            // The components are read from colorOffset. Multi-component colors bypass the cache,
            // because the cache is keyed by a single double.
            if (colorOffset != 0 || color.Length > this.ColorComponentCount)
            {
                double[] components = new double[this.ColorComponentCount];
                Array.Copy(color, colorOffset, components, 0, components.Length);
                color = components;
            }
            if (color.Length > 1)
            {
                alternateColor = this.tintTransform.Calculate(color);
                this.alternateColorSpace.ConvertToRgb(alternateColor, 0, rgb, rgbOffset);

                return;
            }

            // we use this to improve performance
            byte[] rgbArray;
            // The cache key is the tint value itself, so a repeated tint such as 0.5 reuses its
            // RGB triple without calling the tint transform again.
            if (lastRgb.ContainsKey(color[0]))
            {
                rgbArray = lastRgb[color[0]];
                for (int i = 0; i < 3; i++)
                    rgb[rgbOffset + i] = rgbArray[i];

                return;
            }

            alternateColor = this.tintTransform.Calculate(color);
            this.alternateColorSpace.ConvertToRgb(alternateColor, 0, rgb, rgbOffset);

            // insert value in the dictionary
            rgbArray = new byte[3] { 0, 0, 0 };
            for (int i = 0; i < 3; i++)
                rgbArray[i] = rgb[rgbOffset + i];

            lastRgb[color[0]] = rgbArray;
        }

        /// <summary>
        /// colorOffset is not applied here; the tint transform always reads the color from index 0.
        /// </summary>
        internal override void UnregisterDisk(double[] color, int colorOffset, double[] outColor, int outOffset)
        {
            double[] alternateColor = this.tintTransform.Calculate(color);
            this.alternateColorSpace.ConvertToColorSpace(alternateColor, 0, outColor, outOffset);
        }

        /// <summary>
        /// Copies the specified color array to the specified variable.
        /// </summary>
        /// <param name="color">The color.</param>
        /// <returns></returns>
        internal override PDFColor CleanProject(double[] color)
        {
            PDFDeviceNColor dnc = new PDFDeviceNColor(this);
            // The copy is sized by the colorant count, so color must hold at least that many
            // values or Array.Copy throws.
            dnc.ColorComponents = new double[ColorComponentCount];
            Array.Copy(color, dnc.ColorComponents, dnc.ColorComponents.Length);
            return dnc;
        }
    }
}
