namespace GARSALIX.Components.PDF4NET.Annotations
{
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Graphics;

    using System;

    /// <summary>
    /// Back ground dictionary decribing the background color or image that
    /// the annotation shall use as a backdrop for its 3D artwork.
    /// </summary>
    public class PDF3DBackground
    {
        private PDFCosDictionary dictionary;

        /// <summary>
        /// Constructor of PDF3DBackground class.
        /// </summary>
        public PDF3DBackground()
        {
            this.dictionary = new PDFCosDictionaryContainer();
            this.dictionary[PDFNames.Subtype] = PDFNames.SC;
            this.dictionary[PDFNames.Type] = PDFNames._3DBG;
            this.dictionary[PDFNames.CS] = PDFNames.DeviceRGB;
            this.dictionary[PDFNames.EA] = new PDFCosBoolean(false);
            // The default colour is white: the three DeviceRGB components 1 1 1, the form Color
            // reads.
            PDFCosArray clr = new PDFCosArray(new double[] { 1, 1, 1 });
            this.dictionary[PDFNames.C] = clr;
        }

        internal PDF3DBackground(PDFCosDictionary dictionary)
        {
            this.dictionary = dictionary;
        }

        internal PDFCosDictionary CloneServer
        {
            get { return this.dictionary; }
            set { this.dictionary = value; }
        }

        /// <summary>
        /// Getter and setter of back ground color.
        /// </summary>
        public PDFRgbColor Color
        {
            get
            {
                PDFRgbColor clr = null;

                PDFCosArray c = this.dictionary[PDFNames.C] as PDFCosArray;

                if (c != null)
                {
                    // Only a three-element array is decoded; any other length gives null.
                    if (c.Length == 3)
                    {
                        // The component is scaled to 0..255 and rounded by adding 0.5 before
                        // truncation; for example, 0.5 * 255 + 0.5 = 128.0 gives 128.
                        byte red = (byte)((c.GetElementAsNumber(0) * 255) + 0.5);
                        byte green = (byte)((c.GetElementAsNumber(1) * 255) + 0.5);
                        byte blue = (byte)((c.GetElementAsNumber(2) * 255) + 0.5);
                        clr = new PDFRgbColor(red, green, blue);
                    }
                }
                return clr;
            }
            set
            {
                if (value != null)
                {
                    PDFCosArray c = new PDFCosArray();
                    // The setter writes three plain components with no colour space name, the form
                    // the getter accepts.
                    c.Add(new PDFCosNumber(value.R / 255.0));
                    c.Add(new PDFCosNumber(value.G / 255.0));
                    c.Add(new PDFCosNumber(value.B / 255.0));
                    this.dictionary[PDFNames.C] = c;
                }
                else
                {
                    this.dictionary[PDFNames.C] = null;
                }
            }
        }
     
        /// <summary>
        /// Getter and setter of extended color.
        /// </summary>
        public bool Extend
        {
            // A missing /EA reads as false.
            get { return this.dictionary.DisposePartition("/EA", false); }
            set { this.dictionary[PDFNames.EA] = new PDFCosBoolean(value); }
        }
    }
} // End GARSALIX.Components.PDF4NET.Annotations
