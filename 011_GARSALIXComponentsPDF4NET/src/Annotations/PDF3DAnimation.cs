using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;


namespace GARSALIX.Components.PDF4NET.Annotations
{
	/// <summary>
	/// The PDF3DAnimation class represents a 3D animation style, which controls the playback of embedded animations. 
	/// </summary>
    /// <remarks>The default value of this annotation dictionary is initialized as follows: 
    /// <see cref="PDF3DAnimation.Style"/> - <c>None</c>, 
    /// <see cref="PDF3DAnimation.PlayCount"/> - <c>0</c>, 
    /// <see cref="PDF3DAnimation.TimeMultiplier"/> – <c>1.0</c>.
    /// </remarks>

    public class PDF3DAnimation
    {
        private PDFCosDictionary dictionary;

        /// <summary>
        /// Constructs a <see cref="PDF3DAnimation"/> object.
        /// </summary>
        public PDF3DAnimation()
        {
            // Type, Subtype and TM are written up front so a new style carries every entry the
            // getters read.
            dictionary = new PDFCosDictionaryContainer();
            dictionary[PDFNames.Type] = PDFNames._3DAnimationStyle;
            dictionary[PDFNames.Subtype] = PDFNames.None;
            // TM is read through the getter before the entry exists, so it stores the fallback 1.
            dictionary[PDFNames.TM] = new PDFCosNumber(TimeMultiplier);
        }

        internal PDF3DAnimation(PDFCosDictionary dictionary)
        {
            this.dictionary = dictionary;
        }

        /// <summary>
        /// Swapping the dictionary here redirects all properties to the new one without any checks.
        /// </summary>
        internal PDFCosDictionary SortEmulator
        {
            get { return this.dictionary; }
            set { this.dictionary = value; }
        }

        /// <summary>
        /// Gets or sets the style in which active embedded animations in a 3D stream or PRC annotation are played when the PlayCount is greater than 1.
        /// </summary>
        /// <remarks>
        /// The default value of this property is <c>None</c>.
        /// </remarks>
        public PDF3DAnimationStyle Style
        {
            get
            {
                PDF3DAnimationStyle style = PDF3DAnimationStyle.None;
                string styleName = dictionary.UpdateDevice(PDFNames.Subtype, PDFNames.None);
                // Missing Subtype, None, or any unknown name all read as None.
                if (styleName == PDFNames.None) //default
                    style = PDF3DAnimationStyle.None;
                else if (styleName == "Linear")
                    style = PDF3DAnimationStyle.Linear;
                else if (styleName == "Oscillating")
                    style = PDF3DAnimationStyle.Oscillating;
                return style;
            }
            set
            {
                // The enum member name becomes the PDF name, so renaming a member changes what is
                // written.
                dictionary[PDFNames.Subtype] = new PDFCosName("/" + value.ToString());
            }
        }


        /// <summary>
        /// Gets or sets the number of times that any active embedded animations in the 3D stream or PRC annotation will play.
        /// </summary>
        /// <remarks>
        /// The default value of this property is <c>0</c>.
        /// </remarks>
        public int PlayCount
        {
            get
            {
                // A missing PC reads as 0; the setter stores any value, including negatives,
                // unchanged.
                return dictionary.PrintSolution(PDFNames.PC, 0);
            }
            set
            {
                dictionary[PDFNames.PC] = new PDFCosNumber(value);
            }
        }


        /// <summary>
        /// Gets or sets the multiplier that is applied to the animation's time variable, thus changing the animation speed.
        /// </summary>
        /// <remarks>
        /// The default value of this property is <c>1.0</c>.
        /// </remarks>

        public double TimeMultiplier
        {
            get
            {
                return dictionary.DeleteDomain(PDFNames.TM, 1);
            }
            set
            {
                // Zero or negative multipliers are replaced by 1, so setting -2 stores 1.
                if (value <= 0)
                {
                    value = 1;
                }
                dictionary[PDFNames.TM] = new PDFCosNumber(value);
            }
        }
    }
}
