using System;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents an indexed colour.
    /// </summary>
    /// <remarks>
    /// An indexed colour is described in an indexed colour space using a single colour
    /// component whose value is an integer in the range 0 to Y, where Y is strictly
    /// less than the number of entries in the colour table.
    /// </remarks>
    public class PDFIndexedColor : PDFColor
    {
        /// <summary>
        /// Starts at 0, which is a valid index for any table since ColorCount is at least 1.
        /// </summary>
        private int colorIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFIndexedColor"/> class.
        /// </summary>
        /// <param name="colorSpace">The colour space.</param>
        /// <exception cref="ArgumentNullException"> <paramref name="colorSpace"/> is <c>null</c>.</exception>
        public PDFIndexedColor(PDFIndexedColorSpace colorSpace)
            :base(colorSpace)
        {
            if(colorSpace == null)
            {
                throw new ArgumentNullException("colorSpace", "Value cannot be null.");
            }
        }

        /// <summary>
        /// Gets or sets the index of this color.
        /// </summary>
        /// <value>The the index of this color.</value>
        /// <exception cref="ArgumentOutOfRangeException">The assigned color index is out of range.</exception>
        public int ColorIndex
        {
            get 
            {
                return colorIndex;
            }
            set 
            {
                PDFIndexedColorSpace indexedCS = ColorSpace as PDFIndexedColorSpace;
                // Checks the incoming value against the colour table before it is stored.
                if (value < 0 || value >= indexedCS.ColorCount)
                { 
                    throw new ArgumentOutOfRangeException("ColorIndex", "The color index is out of range."); 
                }

                this.colorIndex = value; 
            }
        }
        
        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            PDFIndexedColor color = obj as PDFIndexedColor;
            if (color == null)
            {
                return false;
            }
            
            // Two colours are equal only when they share a colour space and index; the hash uses
            // the index alone, which stays consistent with that.
            if(!color.ColorSpace.Equals(ColorSpace))
            {
                return false;
            }
            
            return color.ColorIndex == colorIndex;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return colorIndex.GetHashCode();
        }
			
        /// <inheritdoc />
        public override PDFColor Copy()
        {
            PDFIndexedColor color = new PDFIndexedColor(
                ColorSpace as PDFIndexedColorSpace);
            // Goes through the setter, so the copy is subject to the same range check as any
            // assignment.
            color.ColorIndex = ColorIndex;
            return color;
        }

        internal override int WriteComponents(double[] components, int offset)
        {
            // An indexed colour always contributes exactly one component, the index itself.
            components[offset] = colorIndex;
            return 1;
        }
    }
}
