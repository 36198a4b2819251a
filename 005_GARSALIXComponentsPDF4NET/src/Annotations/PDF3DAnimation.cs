/*
 * Wraps a 3D animation style dictionary and exposes its subtype, play count and time multiplier as
 * typed properties. The public constructor builds a complete dictionary with /Type, /Subtype set
 * to /None and /TM set to 1. The internal one adopts an existing dictionary as is. Getters read
 * entries through the dictionary helpers with a fallback argument, and setters replace the entry
 * with a new PDF object.
 */
namespace GARSALIX.Components.PDF4NET.Annotations
{
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;

    using System;

    /// <summary>
    /// Animation Style dictionary describing how the 3D artwork shall be animated.
    /// </summary>
    public class PDF3DAnimation
    {
        /// <summary>
        /// The single store for this object; every property reads and writes it, and CloneServer
        /// exposes it so an owner can link it into a document.
        /// </summary>
        private PDFCosDictionary dictionary;

        /// <summary>
        /// Constructor of PDF3DAnimation class.
        /// </summary>
        public PDF3DAnimation()
        {
            this.dictionary = new PDFCosDictionaryContainer();
            this.dictionary[PDFNames.Type] = PDFNames._3DAnimationStyle;
            this.dictionary[PDFNames.Subtype] = PDFNames.None;
            this.dictionary[PDFNames.TM] = new PDFCosNumber(1.0);
        }

        /// <summary>
        /// Adopts the given dictionary without adding /Type, /Subtype or /TM.
        /// </summary>
        internal PDF3DAnimation(PDFCosDictionary dictionary)
        {
            this.dictionary = dictionary;
        }

        internal PDFCosDictionary CloneServer
        {
            get { return this.dictionary; }
            set { this.dictionary = value; }
        }

        /// <summary>
        /// Getter and setter of the animation style.
        /// </summary>
        public PDF3DAnimationStyle Style
        {
            // Only /None, /Linear and /Oscillating are recognised; any other subtype reads as
            // None.
            get
            {
                PDF3DAnimationStyle style = PDF3DAnimationStyle.None;
                string asValue = this.dictionary.QuoteContext("/Subtype", "/None");

                if (asValue == "/None")
                {
                    style = PDF3DAnimationStyle.None;
                }
                else if (asValue == "/Linear")
                {
                    style = PDF3DAnimationStyle.Linear;
                }
                else if (asValue == "/Oscillating")
                {
                    style = PDF3DAnimationStyle.Oscillating;
                }
                return style;
            }
            // The name is built from the enum member's name, so Linear writes /Linear; this keeps
            // the round trip only while enum names match the strings the getter compares.
            set
            {
                this.dictionary[PDFNames.Subtype] = new PDFCosName("/" + value.ToString());
            }
        }

        /// <summary>
        /// Getter and setter of the play count.
        /// </summary>
        public int PlayCount
        {
            get
            {
                return this.dictionary.RegisterWindow("/PC", 0);
            }
            // The number is written as given, with no range check.
            set
            {
                this.dictionary[PDFNames.PC] = new PDFCosNumber(value);
            }
        }

        /// <summary>
        /// Getter and setter of the time multiplication factor.
        /// </summary>
        public double TimeMultiplier
        {
            get
            {
                return this.dictionary.ProcessStub("/TM", 1.0);
            }
            set
            {
                // Zero and negative factors are replaced by 1: a value of 0 or -2 writes /TM 1,
                // while 0.5 is written unchanged.
                if (value <= 0)
                {
                    value = 1.0;
                }
                this.dictionary[PDFNames.TM] = new PDFCosNumber(value);
            }
        }
    }
} // End GARSALIX.Components.PDF4NET.Annotations
