/*
 * Wraps an ICCBased colorspace array whose second element is a stream holding the ICC profile
 * bytes, the /N component count and optional Alternate and Range entries. The properties read and
 * write that stream directly, so the COS objects are the only store for count, range and profile.
 * Color conversion never uses the profile: ConvertToRgb and UnregisterDisk hand the components to
 * the alternate colorspace. That colorspace is parsed from the Alternate entry when present,
 * otherwise chosen from /N. CleanProject turns raw components into a PDFIccColor sized by /N.
 */
using System;
using System.ComponentModel;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents a ICC based colorspace.
    /// </summary>
    public class PDFIccColorSpace : PDFColorSpace
    {
        /// <summary>
        /// Receives every conversion call; it can remain null for a parsed stream that has no
        /// Alternate entry and an /N other than 1, 3 or 4.
        /// </summary>
        private PDFColorSpace alternateColorSpace;

        /// <summary>
        /// Used internally.
        /// </summary>
        internal PDFIccColorSpace(PDFCosArray array)
            : base(array)
        {
            // The parsed array must hold a stream at index 1; every later member casts that
            // element to PDFCosStream.
            PDFCosStream cosStream = this.CosArray[1] as PDFCosStream;

            // An explicit Alternate entry wins over the fallback chosen from the component count.
            PDFCosObject cosAlternate = cosStream[PDFNames.Alternate];
            if (cosAlternate != null)
            {
                this.alternateColorSpace = PDFColorSpace.CreateFromCosColorSpace(cosAlternate);
            }

            // Fallback keyed on /N: 1 gives gray, 3 gives RGB, 4 gives CMYK; a missing /N reads as
            // 0 and, like any other count, leaves the alternate null.
            if (this.alternateColorSpace == null)
            {
                switch (cosStream.GetInt("/N", 0))
                {
                    case 1:
                        this.alternateColorSpace = new PDFGrayColorSpace();
                        break;
                    case 3:
                        this.alternateColorSpace = new PDFRgbColorSpace();
                        break;
                    case 4:
                        this.alternateColorSpace = new PDFCmykColorSpace();
                        break;
                }
            }

            // SCN and scn are the general set-color operators, which take as many operands as the
            // colorspace has components.
            this.type = PDFColorSpaceType.IccBased;
            this.strokeOperator = "SCN";
            this.fillOperator = "scn";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFIccColorSpace"/> class.
        /// </summary>
        public PDFIccColorSpace()
            : base(new PDFCosArray())
        {
            // Builds the array [/ICCBased stream] with an empty stream; profile bytes are supplied
            // later through IccProfile.
            this.CosArray.Add(new PDFCosName("/ICCBased"));
            PDFCosStream cosStream = new PDFCosStream();
            this.CosArray.Add(cosStream);

            // Goes through the property setters so Alternate and /N are written into the stream;
            // RGB alternate and 3 components are set together so they agree.
            this.AlternateColorSpace = new PDFRgbColorSpace();
            this.ColorComponents = 3;
            this.type = PDFColorSpaceType.IccBased;
            this.strokeOperator = "SCN";
            this.fillOperator = "scn";
        }

        /// <summary>
        /// Gets the underlying COS array;
        /// </summary>
        internal PDFCosArray CosArray
        {
            get { return this.CosColorSpace as PDFCosArray; }
        }

        /// <summary>
        /// Gets or sets the ICC profile.
        /// </summary>
        public byte[] IccProfile
        {
            get { return (this.CosArray[1] as PDFCosStream).Stream; }
            set { (this.CosArray[1] as PDFCosStream).Stream = value; }
        }

        /// <summary>
        /// Gets or sets the alternate colorspace. 
        /// </summary>
        /// <value></value>
        public PDFColorSpace AlternateColorSpace
        {
            get { return this.alternateColorSpace; }
            set
            {
                // Storing null under Alternate removes the entry; a non-null value replaces it
                // with the new colorspace's COS object, keeping field and stream in step.
                PDFCosStream stream = this.CosArray[1] as PDFCosStream;
                if (value == null)
                {
                    stream[PDFNames.Alternate] = null;
                }
                this.alternateColorSpace = value;
                if (this.alternateColorSpace != null)
                {
                    stream[PDFNames.Alternate] = this.alternateColorSpace.CosColorSpace;
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of color component.
        /// </summary>
        /// <value></value>
        public int ColorComponents
        {
            // A stream without /N reports 0 components, so CleanProject would then build an empty
            // component array.
            get { return (this.CosArray[1] as PDFCosStream).GetInt("/N", 0); }
            set
            {
                // Only 1, 3 and 4 pass; the setter leaves AlternateColorSpace untouched, so the
                // count and the alternate can disagree until both are set.
                switch (value)
                {
                    case 1:
                    case 3:
                    case 4:
                        (this.CosArray[1] as PDFCosStream)[PDFNames.N] = new PDFCosNumber(value);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("ColorComponents", "ColorComponents must be 1, 3 or 4.");
                }
            }
        }

        /// <summary>
        /// Gets or sets the range of the colorspace.
        /// </summary>
        /// <value></value>
        public double[] Range
        {
            get
            {
                double[] range = null;
                // Returns null when the stream has no Range array.
                PDFCosArray cosRange = (this.CosArray[1] as PDFCosStream)[PDFNames.Range] as PDFCosArray;
                if (cosRange != null)
                {
                    range = cosRange.ToDoubleArray();
                }

                return range;
            }

            set
            {
                PDFCosStream stream = this.CosArray[1] as PDFCosStream;
                // Null removes the Range entry instead of writing an empty array.
                if (value != null)
                {
                    stream[PDFNames.Range] = new PDFCosArray(value);
                }
                else
                {
                    stream[PDFNames.Range] = null;
                }
            }
        }

        /// <summary>
        /// Gets the number of component defined in the colorspace.
        /// </summary>
        /// <value></value>
        public override int ColorComponentCount
        {
            // The count comes from /N in the stream, not from the alternate colorspace.
            get { return this.ColorComponents; }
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
            // Components are passed unchanged, offset included, to the alternate, so they must
            // already be in its component layout.
            this.alternateColorSpace.ConvertToRgb(color, colorOffset, rgb, rgbOffset);
        }

        internal override void UnregisterDisk(double[] color, int colorOffset, double[] outColor, int outOffset)
        {
            // Same delegation as ConvertToRgb, but the alternate writes component values into
            // outColor instead of RGB bytes.
            this.alternateColorSpace.ConvertToColorSpace(color, colorOffset, outColor, outOffset);
        }

        /// <summary>
        /// Copies the specified color array to the specified variable.
        /// </summary>
        /// <param name="color">The color.</param>
        /// <returns></returns>
        internal override PDFColor CleanProject(double[] color)
        {
            // Sizing the array from /N passes the length check in PDFIccColor.ColorComponents;
            // Array.Copy throws if color holds fewer values than that.
            PDFIccColor ic = new PDFIccColor(this);
            ic.ColorComponents = new double[this.ColorComponents];

            Array.Copy(color, ic.ColorComponents, ic.ColorComponents.Length);

            return ic;
        }
    }
}
