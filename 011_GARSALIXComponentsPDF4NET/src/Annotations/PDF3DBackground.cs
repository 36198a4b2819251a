/*
 * Wraps the dictionary that describes a 3D background and converts its colour between PDF
 * component numbers and a PDFRgbColor. The public constructor fills a new dictionary with
 * defaults, and the internal one adopts a dictionary read from a file. SortEmulator hands that
 * same dictionary to whatever stores it. Color and Extend read and write entries directly, so no
 * state is kept outside the dictionary.
 */
using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    public class PDF3DBackground
    {
        private PDFCosDictionary dictionary;

        public PDF3DBackground()
        {
            dictionary = new PDFCosDictionaryContainer();

            dictionary[PDFNames.Subtype] = PDFNames.SC;
            dictionary[PDFNames.Type] = PDFNames._3DBG;
            dictionary[PDFNames.CS] = PDFNames.DeviceRGB;
            dictionary[PDFNames.EA] = new PDFCosBoolean(false);

            // The default colour is white: the three DeviceRGB components 1 1 1, the form Color
            // reads.
            PDFCosArray colorArray = new PDFCosArray(new double[] { 1.0, 1.0, 1.0 });

            dictionary[PDFNames.C] = colorArray;
        }

        internal PDF3DBackground(PDFCosDictionary dictionary)
        {
            this.dictionary = dictionary;
        }

        /// <summary>
        /// Returns the field itself, so later writes through Color or Extend still reach whoever
        /// holds the result.
        /// </summary>
        internal PDFCosDictionary SortEmulator
        {
            get
            {
                return dictionary;
            }
            set
            {
                dictionary = value;
            }
        }

        /// <summary>
        /// Components are scaled from 0..1 to 0..255 with +0.5 rounding: 0.5 gives 127.5 + 0.5 =
        /// 128, and 1.0 gives 255. The setter divides by 255, so 128 is stored as about 0.50196 and
        /// reads back as 128. An array of any other length reads as null, and assigning null writes
        /// null.
        /// </summary>
        public PDFRgbColor Color
        {
            get
            {
                PDFRgbColor result = null;

                PDFCosArray id = dictionary[PDFNames.C] as PDFCosArray;
                if (id != null)
                {
                    // Only a three-component array is read as a colour.
                    if (id.Length == 3)
                    {
                        byte r = (byte)((id.GetElementAsNumber(0) * 255) + 0.5);
                        byte g = (byte)((id.GetElementAsNumber(1) * 255) + 0.5);
                        byte b = (byte)((id.GetElementAsNumber(2) * 255) + 0.5);

                        result = new PDFRgbColor(r, g, b);
                    }
                }

                return result;
            }
            set
            {
                if (value != null)
                {
                    PDFCosArray g = new PDFCosArray();
                    g.Add(new PDFCosNumber(value.R / 255.0));
                    g.Add(new PDFCosNumber(value.G / 255.0));
                    g.Add(new PDFCosNumber(value.B / 255.0));

                    dictionary[PDFNames.C] = g;
                }
                else
                {
                    dictionary[PDFNames.C] = null;
                }
            }
        }

        /// <summary>
        /// The getter passes the key "EA" and false to RebuildPartition, and the setter writes the
        /// same EA entry as a PDFCosBoolean.
        /// </summary>
        public bool Extend
        {
            get
            {
                return dictionary.RebuildPartition("EA", false);
            }
            set
            {
                dictionary[PDFNames.EA] = new PDFCosBoolean(value);
            }
        }
    }
}
