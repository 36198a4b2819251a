using System;

using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;


namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// RGB color class.
    /// </summary>
    public class PDFRgbColor : PDFColor
    {
        /// <summary>
        /// The three components are bytes, so each is limited to 0 to 255 and a new color defaults
        /// to 0, 0, 0, which is black.
        /// </summary>
        private byte r;
        private byte g;
        private byte b;

        /// <summary>
        /// Initializes a black color.
        /// </summary>
        public PDFRgbColor() : base(new PDFRgbColorSpace())
        {
        }

        /// <summary>
        /// Initializes specifying red, green and blue components.
        /// </summary>
        public PDFRgbColor(byte r, byte g, byte b ) : this()
        {
            // The color space comes from the chained default constructor, so every RGB color gets
            // its own new PDFRgbColorSpace.
            this.r = r;
            this.g = g;
            this.b = b;
        }

        /// <summary>
        /// Initializes from a System.Drawing.Color.
        /// </summary>
        public PDFRgbColor(System.Drawing.Color color) : this(color.R, color.G, color.B)
        {
        }

        /// <summary>
        /// Red intensity in the range [0,255].
        /// </summary>
        public byte R
        {
            get{ return r; }
            set{ r = value; }
        }

        /// <summary>
        /// Green intensity in the range [0,255].
        /// </summary>
        public byte G
        {
            get{ return g; }
            set{ g = value; }
        }

        /// <summary>
        /// Blue intensity in the range [0,255].
        /// </summary>
        public byte B
        {
            get{ return b; }
            set{ b = value; }
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the current System.Object.
        /// </summary>
        /// <param name="obj">The System.Object to compare with the current System.Object.</param>
        /// <returns>
        /// true if the specified System.Object is equal to the current System.Object; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Equality looks only at the three components; the color space is not compared, so two
            // colors with separate space objects are still equal.
            PDFRgbColor color = obj as PDFRgbColor;
            if (color == null)
            { return false; }
            // Returns true only when all three components match.
            if ((color.R == r) && (color.G == g) && (color.B == b))
            { return true; }
            return false;
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>
        /// A hash code for the current System.Object.
        /// </returns>
        public override int GetHashCode()
        {
            // Packs the components into one integer, with red in bits 16 to 23, green in 8 to 15
            // and blue in 0 to 7, so distinct colors never share a hash; for example (1, 2, 3)
            // gives 65536 + 512 + 3 = 66051, and White gives 16777215.
            return ((r << 16) + (g << 8) + b).GetHashCode();
        }

        public override PDFColor Copy()
        {
           // Builds a fresh color with a new color space, so changing the copy's components never
           // affects the source.
           return new PDFRgbColor(r, g, b);
        }

        /// <summary>
        /// Returns an RgbColor representing the color, setting all the value properly.
        /// </summary>
        public override PDFRgbColor ToRgbColor()
        {
            // Returns this instance, not a copy, so setting R, G or B on the result also changes
            // the original color.
            return this;
        }

        /// <summary>
        /// Fills an array with the values of this color.
        /// </summary>
        internal override int BuildForm(double[] array, int offset)
        {
            // Each byte is scaled to the 0 to 1 range, for example 128 / 255 gives about 0.502 and
            // 255 gives exactly 1.0. The array must have room for offset, offset + 1 and offset +
            // 2, or an IndexOutOfRangeException is thrown.
            array[offset] = r/(double)255;
            array[offset+1] = g/(double)255;
            array[offset+2] = b/(double)255;
            // Three values were written, so the caller advances its offset by 3.
            return 3;
        }

        #region Predefined Colors



        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFF0F8FF.
        /// </summary>
        public static PDFRgbColor AliceBlue
        {
            // Each named color getter builds a new instance on every call, so a caller can change
            // the components of the returned color without affecting later calls or other callers.
            get { return new PDFRgbColor(240, 248, 255); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFAEBD7.
        /// </summary>
        public static PDFRgbColor AntiqueWhite
        {
            get { return new PDFRgbColor(250, 235, 215); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF00FFFF.
        /// </summary>
        public static PDFRgbColor Aqua
        {
            // Aqua and Cyan have the same components, so they compare equal and share a hash code.
            get { return new PDFRgbColor(0, 255, 255); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF7FFFD4.
        /// </summary>
        public static PDFRgbColor Aquamarine
        {
            get { return new PDFRgbColor(127, 255, 212); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFF0FFFF.
        /// </summary>
        public static PDFRgbColor Azure
        {
            get { return new PDFRgbColor(240, 255, 255); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFF5F5DC.
        /// </summary>
        public static PDFRgbColor Beige
        {
            get { return new PDFRgbColor(245, 245, 220); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFFE4C4.
        /// </summary>
        public static PDFRgbColor Bisque
        {
            get { return new PDFRgbColor(255, 228, 196); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF000000.
        /// </summary>
        public static PDFRgbColor Black
        {
            // Equal to a color made with the default constructor, since all components are zero.
            get { return new PDFRgbColor(0, 0, 0); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFFEBCD.
        /// </summary>
        public static PDFRgbColor BlanchedAlmond
        {
            get { return new PDFRgbColor(255, 235, 205); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF0000FF.
        /// </summary>
        public static PDFRgbColor Blue
        {
            get { return new PDFRgbColor(0, 0, 255); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF8A2BE2.
        /// </summary>
        public static PDFRgbColor BlueViolet
        {
            get { return new PDFRgbColor(138, 43, 226); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFA52A2A.
        /// </summary>
        public static PDFRgbColor Brown
        {
            get { return new PDFRgbColor(165, 42, 42); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFDEB887.
        /// </summary>
        public static PDFRgbColor BurlyWood
        {
            get { return new PDFRgbColor(222, 184, 135); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF5F9EA0.
        /// </summary>
        public static PDFRgbColor CadetBlue
        {
            get { return new PDFRgbColor(95, 158, 160); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF7FFF00.
        /// </summary>
        public static PDFRgbColor Chartreuse
        {
            get { return new PDFRgbColor(127, 255, 0); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFD2691E.
        /// </summary>
        public static PDFRgbColor Chocolate
        {
            get { return new PDFRgbColor(210, 105, 30); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFF7F50.
        /// </summary>
        public static PDFRgbColor Coral
        {
            get { return new PDFRgbColor(255, 127, 80); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF6495ED.
        /// </summary>
        public static PDFRgbColor CornflowerBlue
        {
            get { return new PDFRgbColor(100, 149, 237); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFFF8DC.
        /// </summary>
        public static PDFRgbColor Cornsilk
        {
            get { return new PDFRgbColor(255, 248, 220); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFDC143C.
        /// </summary>
        public static PDFRgbColor Crimson
        {
            get { return new PDFRgbColor(220, 20, 60); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF00FFFF.
        /// </summary>
        public static PDFRgbColor Cyan
        {
            // Same components as Aqua.
            get { return new PDFRgbColor(0, 255, 255); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF00008B.
        /// </summary>
        public static PDFRgbColor DarkBlue
        {
            get { return new PDFRgbColor(0, 0, 139); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF008B8B.
        /// </summary>
        public static PDFRgbColor DarkCyan
        {
            get { return new PDFRgbColor(0, 139, 139); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFB8860B.
        /// </summary>
        public static PDFRgbColor DarkGoldenrod
        {
            get { return new PDFRgbColor(184, 134, 11); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFA9A9A9.
        /// </summary>
        public static PDFRgbColor DarkGray
        {
            get { return new PDFRgbColor(169, 169, 169); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF006400.
        /// </summary>
        public static PDFRgbColor DarkGreen
        {
            get { return new PDFRgbColor(0, 100, 0); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFBDB76B.
        /// </summary>
        public static PDFRgbColor DarkKhaki
        {
            get { return new PDFRgbColor(189, 183, 107); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF8B008B.
        /// </summary>
        public static PDFRgbColor DarkMagenta
        {
            get { return new PDFRgbColor(139, 0, 139); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF556B2F.
        /// </summary>
        public static PDFRgbColor DarkOliveGreen
        {
            get { return new PDFRgbColor(85, 107, 47); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFF8C00.
        /// </summary>
        public static PDFRgbColor DarkOrange
        {
            get { return new PDFRgbColor(255, 140, 0); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF9932CC.
        /// </summary>
        public static PDFRgbColor DarkOrchid
        {
            get { return new PDFRgbColor(153, 50, 204); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF8B0000.
        /// </summary>
        public static PDFRgbColor DarkRed
        {
            get { return new PDFRgbColor(139, 0, 0); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFE9967A.
        /// </summary>
        public static PDFRgbColor DarkSalmon
        {
            get { return new PDFRgbColor(233, 150, 122); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF8FBC8F.
        /// </summary>
        public static PDFRgbColor DarkSeaGreen
        {
            get { return new PDFRgbColor(143, 188, 139); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF483D8B.
        /// </summary>
        public static PDFRgbColor DarkSlateBlue
        {
            get { return new PDFRgbColor(72, 61, 139); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF2F4F4F.
        /// </summary>
        public static PDFRgbColor DarkSlateGray
        {
            get { return new PDFRgbColor(47, 79, 79); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF00CED1.
        /// </summary>
        public static PDFRgbColor DarkTurquoise
        {
            get { return new PDFRgbColor(0, 206, 209); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF9400D3.
        /// </summary>
        public static PDFRgbColor DarkViolet
        {
            get { return new PDFRgbColor(148, 0, 211); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFF1493.
        /// </summary>
        public static PDFRgbColor DeepPink
        {
            get { return new PDFRgbColor(255, 20, 147); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF00BFFF.
        /// </summary>
        public static PDFRgbColor DeepSkyBlue
        {
            get { return new PDFRgbColor(0, 191, 255); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF696969.
        /// </summary>
        public static PDFRgbColor DimGray
        {
            get { return new PDFRgbColor(105, 105, 105); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF1E90FF.
        /// </summary>
        public static PDFRgbColor DodgerBlue
        {
            get { return new PDFRgbColor(30, 144, 255); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFB22222.
        /// </summary>
        public static PDFRgbColor Firebrick
        {
            get { return new PDFRgbColor(178, 34, 34); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFFFAF0.
        /// </summary>
        public static PDFRgbColor FloralWhite
        {
            get { return new PDFRgbColor(255, 250, 240); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF228B22.
        /// </summary>
        public static PDFRgbColor ForestGreen
        {
            get { return new PDFRgbColor(34, 139, 34); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFF00FF.
        /// </summary>
        public static PDFRgbColor Fuchsia
        {
            // Fuchsia and Magenta have the same components, so they compare equal.
            get { return new PDFRgbColor(255, 0, 255); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFDCDCDC.
        /// </summary>
        public static PDFRgbColor Gainsboro
        {
            get { return new PDFRgbColor(220, 220, 220); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFF8F8FF.
        /// </summary>
        public static PDFRgbColor GhostWhite
        {
            get { return new PDFRgbColor(248, 248, 255); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFFD700.
        /// </summary>
        public static PDFRgbColor Gold
        {
            get { return new PDFRgbColor(255, 215, 0); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFDAA520.
        /// </summary>
        public static PDFRgbColor Goldenrod
        {
            get { return new PDFRgbColor(218, 165, 32); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF808080.
        /// </summary>
        public static PDFRgbColor Gray
        {
            // Gray uses 128 for each channel, which BuildForm writes as about 0.502.
            get { return new PDFRgbColor(128, 128, 128); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF008000.
        /// </summary>
        public static PDFRgbColor Green
        {
            get { return new PDFRgbColor(0, 128, 0); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFADFF2F.
        /// </summary>
        public static PDFRgbColor GreenYellow
        {
            get { return new PDFRgbColor(173, 255, 47); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFF0FFF0.
        /// </summary>
        public static PDFRgbColor Honeydew
        {
            get { return new PDFRgbColor(240, 255, 240); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFF69B4.
        /// </summary>
        public static PDFRgbColor HotPink
        {
            get { return new PDFRgbColor(255, 105, 180); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFCD5C5C.
        /// </summary>
        public static PDFRgbColor IndianRed
        {
            get { return new PDFRgbColor(205, 92, 92); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF4B0082.
        /// </summary>
        public static PDFRgbColor Indigo
        {
            get { return new PDFRgbColor(75, 0, 130); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFFFFF0.
        /// </summary>
        public static PDFRgbColor Ivory
        {
            get { return new PDFRgbColor(255, 255, 240); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFF0E68C.
        /// </summary>
        public static PDFRgbColor Khaki
        {
            get { return new PDFRgbColor(240, 230, 140); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFE6E6FA.
        /// </summary>
        public static PDFRgbColor Lavender
        {
            get { return new PDFRgbColor(230, 230, 250); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFFF0F5.
        /// </summary>
        public static PDFRgbColor LavenderBlush
        {
            get { return new PDFRgbColor(255, 240, 245); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF7CFC00.
        /// </summary>
        public static PDFRgbColor LawnGreen
        {
            get { return new PDFRgbColor(124, 252, 0); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFFFACD.
        /// </summary>
        public static PDFRgbColor LemonChiffon
        {
            get { return new PDFRgbColor(255, 250, 205); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFADD8E6.
        /// </summary>
        public static PDFRgbColor LightBlue
        {
            get { return new PDFRgbColor(173, 216, 230); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFF08080.
        /// </summary>
        public static PDFRgbColor LightCoral
        {
            get { return new PDFRgbColor(240, 128, 128); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFE0FFFF.
        /// </summary>
        public static PDFRgbColor LightCyan
        {
            get { return new PDFRgbColor(224, 255, 255); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFAFAD2.
        /// </summary>
        public static PDFRgbColor LightGoldenrodYellow
        {
            get { return new PDFRgbColor(250, 250, 210); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF90EE90.
        /// </summary>
        public static PDFRgbColor LightGreen
        {
            get { return new PDFRgbColor(144, 238, 144); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFD3D3D3.
        /// </summary>
        public static PDFRgbColor LightGray
        {
            get { return new PDFRgbColor(211, 211, 211); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFFB6C1.
        /// </summary>
        public static PDFRgbColor LightPink
        {
            get { return new PDFRgbColor(255, 182, 193); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFFA07A.
        /// </summary>
        public static PDFRgbColor LightSalmon
        {
            get { return new PDFRgbColor(255, 160, 122); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF20B2AA.
        /// </summary>
        public static PDFRgbColor LightSeaGreen
        {
            get { return new PDFRgbColor(32, 178, 170); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF87CEFA.
        /// </summary>
        public static PDFRgbColor LightSkyBlue
        {
            get { return new PDFRgbColor(135, 206, 250); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF778899.
        /// </summary>
        public static PDFRgbColor LightSlateGray
        {
            get { return new PDFRgbColor(119, 136, 153); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFB0C4DE.
        /// </summary>
        public static PDFRgbColor LightSteelBlue
        {
            get { return new PDFRgbColor(176, 196, 222); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFFFFE0.
        /// </summary>
        public static PDFRgbColor LightYellow
        {
            get { return new PDFRgbColor(255, 255, 224); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF00FF00.
        /// </summary>
        public static PDFRgbColor Lime
        {
            get { return new PDFRgbColor(0, 255, 0); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF32CD32.
        /// </summary>
        public static PDFRgbColor LimeGreen
        {
            get { return new PDFRgbColor(50, 205, 50); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFAF0E6.
        /// </summary>
        public static PDFRgbColor Linen
        {
            get { return new PDFRgbColor(250, 240, 230); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFF00FF.
        /// </summary>
        public static PDFRgbColor Magenta
        {
            // Same components as Fuchsia.
            get { return new PDFRgbColor(255, 0, 255); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF800000.
        /// </summary>
        public static PDFRgbColor Maroon
        {
            get { return new PDFRgbColor(128, 0, 0); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF66CDAA.
        /// </summary>
        public static PDFRgbColor MediumAquamarine
        {
            get { return new PDFRgbColor(102, 205, 170); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF0000CD.
        /// </summary>
        public static PDFRgbColor MediumBlue
        {
            get { return new PDFRgbColor(0, 0, 205); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFBA55D3.
        /// </summary>
        public static PDFRgbColor MediumOrchid
        {
            get { return new PDFRgbColor(186, 85, 211); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF9370DB.
        /// </summary>
        public static PDFRgbColor MediumPurple
        {
            get { return new PDFRgbColor(147, 112, 219); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF3CB371.
        /// </summary>
        public static PDFRgbColor MediumSeaGreen
        {
            get { return new PDFRgbColor(60, 179, 113); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF7B68EE.
        /// </summary>
        public static PDFRgbColor MediumSlateBlue
        {
            get { return new PDFRgbColor(123, 104, 238); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF00FA9A.
        /// </summary>
        public static PDFRgbColor MediumSpringGreen
        {
            get { return new PDFRgbColor(0, 250, 154); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF48D1CC.
        /// </summary>
        public static PDFRgbColor MediumTurquoise
        {
            get { return new PDFRgbColor(72, 209, 204); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFC71585.
        /// </summary>
        public static PDFRgbColor MediumVioletRed
        {
            get { return new PDFRgbColor(199, 21, 133); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF191970.
        /// </summary>
        public static PDFRgbColor MidnightBlue
        {
            get { return new PDFRgbColor(25, 25, 112); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFF5FFFA.
        /// </summary>
        public static PDFRgbColor MintCream
        {
            get { return new PDFRgbColor(245, 255, 250); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFFE4E1.
        /// </summary>
        public static PDFRgbColor MistyRose
        {
            get { return new PDFRgbColor(255, 228, 225); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFFE4B5.
        /// </summary>
        public static PDFRgbColor Moccasin
        {
            get { return new PDFRgbColor(255, 228, 181); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFFDEAD.
        /// </summary>
        public static PDFRgbColor NavajoWhite
        {
            get { return new PDFRgbColor(255, 222, 173); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF000080.
        /// </summary>
        public static PDFRgbColor Navy
        {
            get { return new PDFRgbColor(0, 0, 128); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFDF5E6.
        /// </summary>
        public static PDFRgbColor OldLace
        {
            get { return new PDFRgbColor(253, 245, 230); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF808000.
        /// </summary>
        public static PDFRgbColor Olive
        {
            get { return new PDFRgbColor(128, 128, 0); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF6B8E23.
        /// </summary>
        public static PDFRgbColor OliveDrab
        {
            get { return new PDFRgbColor(107, 142, 35); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFFA500.
        /// </summary>
        public static PDFRgbColor Orange
        {
            get { return new PDFRgbColor(255, 165, 0); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFF4500.
        /// </summary>
        public static PDFRgbColor OrangeRed
        {
            get { return new PDFRgbColor(255, 69, 0); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFDA70D6.
        /// </summary>
        public static PDFRgbColor Orchid
        {
            get { return new PDFRgbColor(218, 112, 214); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFEEE8AA.
        /// </summary>
        public static PDFRgbColor PaleGoldenrod
        {
            get { return new PDFRgbColor(238, 232, 170); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF98FB98.
        /// </summary>
        public static PDFRgbColor PaleGreen
        {
            get { return new PDFRgbColor(152, 251, 152); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFAFEEEE.
        /// </summary>
        public static PDFRgbColor PaleTurquoise
        {
            get { return new PDFRgbColor(175, 238, 238); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFDB7093.
        /// </summary>
        public static PDFRgbColor PaleVioletRed
        {
            get { return new PDFRgbColor(219, 112, 147); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFFEFD5.
        /// </summary>
        public static PDFRgbColor PapayaWhip
        {
            get { return new PDFRgbColor(255, 239, 213); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFFDAB9.
        /// </summary>
        public static PDFRgbColor PeachPuff
        {
            get { return new PDFRgbColor(255, 218, 185); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFCD853F.
        /// </summary>
        public static PDFRgbColor Peru
        {
            get { return new PDFRgbColor(205, 133, 63); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFFC0CB.
        /// </summary>
        public static PDFRgbColor Pink
        {
            get { return new PDFRgbColor(255, 192, 203); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFDDA0DD.
        /// </summary>
        public static PDFRgbColor Plum
        {
            get { return new PDFRgbColor(221, 160, 221); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFB0E0E6.
        /// </summary>
        public static PDFRgbColor PowderBlue
        {
            get { return new PDFRgbColor(176, 224, 230); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF800080.
        /// </summary>
        public static PDFRgbColor Purple
        {
            get { return new PDFRgbColor(128, 0, 128); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFF0000.
        /// </summary>
        public static PDFRgbColor Red
        {
            get { return new PDFRgbColor(255, 0, 0); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFBC8F8F.
        /// </summary>
        public static PDFRgbColor RosyBrown
        {
            get { return new PDFRgbColor(188, 143, 143); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF4169E1.
        /// </summary>
        public static PDFRgbColor RoyalBlue
        {
            get { return new PDFRgbColor(65, 105, 225); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF8B4513.
        /// </summary>
        public static PDFRgbColor SaddleBrown
        {
            get { return new PDFRgbColor(139, 69, 19); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFA8072.
        /// </summary>
        public static PDFRgbColor Salmon
        {
            get { return new PDFRgbColor(250, 128, 114); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFF4A460.
        /// </summary>
        public static PDFRgbColor SandyBrown
        {
            get { return new PDFRgbColor(244, 164, 96); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF2E8B57.
        /// </summary>
        public static PDFRgbColor SeaGreen
        {
            get { return new PDFRgbColor(46, 139, 87); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFFF5EE.
        /// </summary>
        public static PDFRgbColor SeaShell
        {
            get { return new PDFRgbColor(255, 245, 238); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFA0522D.
        /// </summary>
        public static PDFRgbColor Sienna
        {
            get { return new PDFRgbColor(160, 82, 45); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFC0C0C0.
        /// </summary>
        public static PDFRgbColor Silver
        {
            get { return new PDFRgbColor(192, 192, 192); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF87CEEB.
        /// </summary>
        public static PDFRgbColor SkyBlue
        {
            get { return new PDFRgbColor(135, 206, 235); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF6A5ACD.
        /// </summary>
        public static PDFRgbColor SlateBlue
        {
            get { return new PDFRgbColor(106, 90, 205); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF708090.
        /// </summary>
        public static PDFRgbColor SlateGray
        {
            get { return new PDFRgbColor(112, 128, 144); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFFFAFA.
        /// </summary>
        public static PDFRgbColor Snow
        {
            get { return new PDFRgbColor(255, 250, 250); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF00FF7F.
        /// </summary>
        public static PDFRgbColor SpringGreen
        {
            get { return new PDFRgbColor(0, 255, 127); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF4682B4.
        /// </summary>
        public static PDFRgbColor SteelBlue
        {
            get { return new PDFRgbColor(70, 130, 180); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFD2B48C.
        /// </summary>
        public static PDFRgbColor Tan
        {
            get { return new PDFRgbColor(210, 180, 140); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF008080.
        /// </summary>
        public static PDFRgbColor Teal
        {
            get { return new PDFRgbColor(0, 128, 128); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFD8BFD8.
        /// </summary>
        public static PDFRgbColor Thistle
        {
            get { return new PDFRgbColor(216, 191, 216); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFF6347.
        /// </summary>
        public static PDFRgbColor Tomato
        {
            get { return new PDFRgbColor(255, 99, 71); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF40E0D0.
        /// </summary>
        public static PDFRgbColor Turquoise
        {
            get { return new PDFRgbColor(64, 224, 208); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFEE82EE.
        /// </summary>
        public static PDFRgbColor Violet
        {
            get { return new PDFRgbColor(238, 130, 238); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFF5DEB3.
        /// </summary>
        public static PDFRgbColor Wheat
        {
            get { return new PDFRgbColor(245, 222, 179); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFFFFFF.
        /// </summary>
        public static PDFRgbColor White
        {
            // Every component is 255, so BuildForm writes exactly 1.0 three times.
            get { return new PDFRgbColor(255, 255, 255); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFF5F5F5.
        /// </summary>
        public static PDFRgbColor WhiteSmoke
        {
            get { return new PDFRgbColor(245, 245, 245); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FFFFFF00.
        /// </summary>
        public static PDFRgbColor Yellow
        {
            get { return new PDFRgbColor(255, 255, 0); }
        }

        /// <summary>
        /// Gets the system-defined color that has an ARGB value of #FF9ACD32.
        /// </summary>
        public static PDFRgbColor YellowGreen
        {
            get { return new PDFRgbColor(154, 205, 50); }
        }

        #endregion
    }
}
