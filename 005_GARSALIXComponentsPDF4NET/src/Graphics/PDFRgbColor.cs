using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents a red-green-blue (RGB) color within a <see cref="PDFRgbColorSpace">PDFRgbColorSpace</see> instance.
	/// </summary>
	public class PDFRgbColor : PDFColor
	{
		//---------Members---------

		private byte r;
		/// <summary>
		/// Components are stored as bytes in the range 0 to 255. GetColorComponents scales them to
		/// 0 to 1 when a PDF colour operand is needed.
		/// </summary>
		private byte g;
		private byte b;

		//---------Constructors---------  

		/// <summary>
		/// Constructs a black PDFRgbColor instance.
		/// </summary>
		public PDFRgbColor() : base(new PDFRgbColorSpace())
		{
		}

		/// <summary>
		/// Constructs a PDFRgbColor instance with specified color values.
		/// </summary>
		/// <param name="r">The red color value, ranged [0 - 255].</param>
		/// <param name="g">The green color value, ranged [0 - 255].</param>
		/// <param name="b">The blue color value, ranged [0 - 255].</param>
		public PDFRgbColor(byte r, byte g, byte b) : this()
		{
			// The base constructor has already attached a new PDFRgbColorSpace through this().
			// Here only the three components are set. Every instance therefore gets its own colour
			// space object, and PDFRgbColorSpace.Equals treats all of them as equal.
			this.r = r;
			this.g = g;
			this.b = b;
		}

		//---------Public Properties---------  
    

		/// <summary>
		/// Gets or sets the red component for this PDFRgbColor.
		/// </summary>
		/// <value>The red color value, ranged [0 - 255].</value>
		public byte R
		{
			get
			{
				return r;
			}
			set
			{
				// Any byte is accepted. The byte type already limits the value to 0 to 255, so no
				// clamping is needed.
				r = value;
			}
		}

		/// <summary>
		/// Gets or sets the green component for this PDFRgbColor.
		/// </summary>
		/// <value>The green color value, ranged [0 - 255].</value>
		public byte G
		{
			get
			{
				return g;
			}
			set
			{
				g = value;
			}
		}

		/// <summary>
		/// Gets or sets the blue component for this PDFRgbColor.
		/// </summary>
		/// <value>The blue color value, ranged [0 - 255].</value>
		public byte B
		{
			get
			{
				return b;
			}
			set
			{
				b = value;
			}
		}
   
		//---------Public methods---------    

		/// <summary>
		/// Determines whether the specified Object is equal to this instance.
		/// </summary>
		/// <param name="obj">The Object to compare with this instance.</param>
		/// <returns>True if the specified Object is equal to this instance; otherwise, false.
		///</returns>
		public override bool Equals(object obj)
		{
			// The type test uses "as", so an object of another colour type, or null, returns false
			// rather than throwing.
			PDFRgbColor color = obj as PDFRgbColor;
			if (color == null)
				return false;

			// Only the three components are compared. Two RGB colours with equal components are
			// equal no matter which colour space instance each one holds.
			return color.R == r && color.G == g && color.B == b;
		}

		/// <summary>
		/// Returns the hash code for this instance.
		/// </summary>
		/// <returns>A hash code for the current Object.</returns>
		public override int GetHashCode()
		{
			// The hash is built only from r, g and b. Colours that Equals treats as equal
			// therefore always produce the same hash.
			return (r << 16 + g << 8 + b).GetHashCode();
		}

		/// <summary>
		/// Creates a copy of this color.
		/// </summary>
		/// <returns>Returns a copy of this color.</returns>
		public override PDFColor Copy()
		{
			// The copy gets its own new colour space, so changing the copy's components never
			// affects this instance.
			return new PDFRgbColor(r, g, b);
		}

		/// <summary>
		/// Returns the same PDFColor instance, which is already a PDFRgbColor instance.
		/// </summary>
		/// <returns>Returns the same PDFColor instance, which is already a PDFRgbColor instance.</returns>
		public override PDFRgbColor ToRgbColor()
		{
			// No conversion is done and no copy is made. Setting R, G or B on the result changes
			// this colour.
			return this;
		}

		/// <summary>
		/// Writes three values starting at offSet and returns 3, the number of slots used. The
		/// array must have room for offSet + 3 elements. Example: r = 255, g = 128, b = 0 gives
		/// 1.0, about 0.502 and 0.0.
		/// </summary>
		internal override int IncreaseDirectory(double[] array, int offSet)
		{
			array[offSet] = r / 255.0;
			array[offSet + 1] = g / 255.0;
			array[offSet + 2] = b / 255.0;
			return 3;
		}


		//---------Predefined Color Values---------

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 240, 248, 255 ].
		/// </summary>
		public static PDFRgbColor AliceBlue
		{
			get
			{
				// Every preset getter builds a new instance on each call. A caller can change R, G
				// or B on the result without altering what later calls to the same preset return.
				return new PDFRgbColor(240, 248, 255);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 250, 235, 215 ].
		/// </summary>
		public static PDFRgbColor AntiqueWhite
		{
			get
			{
				return new PDFRgbColor(250, 235, 215);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [   0, 255, 255 ].
		/// </summary>
		public static PDFRgbColor Aqua
		{
			get
			{
				// Aqua and Cyan return the same components, [0, 255, 255], so Equals reports them
				// as equal.
				return new PDFRgbColor(0, 255, 255);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 127, 255, 212 ].
		/// </summary>
		public static PDFRgbColor Aquamarine
		{
			get
			{
				return new PDFRgbColor(127, 255, 212);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 240, 255, 255 ].
		/// </summary>
		public static PDFRgbColor Azure
		{
			get
			{
				return new PDFRgbColor(240, 255, 255);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 245, 245, 220 ].
		/// </summary>
		public static PDFRgbColor Beige
		{
			get
			{
				return new PDFRgbColor(245, 245, 220);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 255, 228, 196 ].
		/// </summary>
		public static PDFRgbColor Bisque
		{
			get
			{
				return new PDFRgbColor(255, 228, 196);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [   0,   0,   0 ].
		/// </summary>
		public static PDFRgbColor Black
		{
			get
			{
				// Black has the same components as a colour made with the parameterless
				// constructor, because unset byte fields default to 0.
				return new PDFRgbColor(0, 0, 0);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 255, 235, 205 ].
		/// </summary>
		public static PDFRgbColor BlanchedAlmond
		{
			get
			{
				return new PDFRgbColor(255, 235, 205);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [   0,  0, 255 ].
		/// </summary>
		public static PDFRgbColor Blue
		{
			get
			{
				return new PDFRgbColor(0, 0, 255);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 138, 43, 226 ].
		/// </summary>
		public static PDFRgbColor BlueViolet
		{
			get
			{
				return new PDFRgbColor(138, 43, 226);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [165,  42,  42 ].
		/// </summary>
		public static PDFRgbColor Brown
		{
			get
			{
				return new PDFRgbColor(165, 42, 42);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 222, 184, 135 ].
		/// </summary>
		public static PDFRgbColor BurlyWood
		{
			get
			{
				return new PDFRgbColor(222, 184, 135);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [  95, 158, 160 ].
		/// </summary>
		public static PDFRgbColor CadetBlue
		{
			get
			{
				return new PDFRgbColor(95, 158, 160);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 127, 255,  0 ].
		/// </summary>
		public static PDFRgbColor Chartreuse
		{
			get
			{
				return new PDFRgbColor(127, 255, 0);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 210, 105, 30 ].
		/// </summary>
		public static PDFRgbColor Chocolate
		{
			get
			{
				return new PDFRgbColor(210, 105, 30);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 255, 127, 80 ].
		/// </summary>
		public static PDFRgbColor Coral
		{
			get
			{
				return new PDFRgbColor(255, 127, 80);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 100, 149, 237 ].
		/// </summary>
		public static PDFRgbColor CornflowerBlue
		{
			get
			{
				return new PDFRgbColor(100, 149, 237);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 255, 248, 220 ].
		/// </summary>
		public static PDFRgbColor Cornsilk
		{
			get
			{
				return new PDFRgbColor(255, 248, 220);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 220,  20, 60 ].
		/// </summary>
		public static PDFRgbColor Crimson
		{
			get
			{
				return new PDFRgbColor(220, 20, 60);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [   0, 255, 255 ].
		/// </summary>
		public static PDFRgbColor Cyan
		{
			get
			{
				// Same components as Aqua. The two names are interchangeable.
				return new PDFRgbColor(0, 255, 255);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [   0,   0, 139 ].
		/// </summary>
		public static PDFRgbColor DarkBlue
		{
			get
			{
				return new PDFRgbColor(0, 0, 139);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [   0, 139, 139 ].
		/// </summary>
		public static PDFRgbColor DarkCyan
		{
			get
			{
				return new PDFRgbColor(0, 139, 139);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 184, 134, 11 ].
		/// </summary>
		public static PDFRgbColor DarkGoldenrod
		{
			get
			{
				return new PDFRgbColor(184, 134, 11);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 169, 169, 169 ].
		/// </summary>
		public static PDFRgbColor DarkGray
		{
			get
			{
				return new PDFRgbColor(169, 169, 169);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [   0, 100, 0 ].
		/// </summary>
		public static PDFRgbColor DarkGreen
		{
			get
			{
				return new PDFRgbColor(0, 100, 0);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 189, 183, 107 ].
		/// </summary>
		public static PDFRgbColor DarkKhaki
		{
			get
			{
				return new PDFRgbColor(189, 183, 107);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 139, 0, 139 ].
		/// </summary>
		public static PDFRgbColor DarkMagenta
		{
			get
			{
				return new PDFRgbColor(139, 0, 139);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 85, 107, 47 ].
		/// </summary>
		public static PDFRgbColor DarkOliveGreen
		{
			get
			{
				return new PDFRgbColor(85, 107, 47);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 255, 140, 0 ].
		/// </summary>
		public static PDFRgbColor DarkOrange
		{
			get
			{
				return new PDFRgbColor(255, 140, 0);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 153, 50, 204 ].
		/// </summary>
		public static PDFRgbColor DarkOrchid
		{
			get
			{
				return new PDFRgbColor(153, 50, 204);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 139, 0, 0 ].
		/// </summary>
		public static PDFRgbColor DarkRed
		{
			get
			{
				return new PDFRgbColor(139, 0, 0);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 233, 150, 122 ].
		/// </summary>
		public static PDFRgbColor DarkSalmon
		{
			get
			{
				return new PDFRgbColor(233, 150, 122);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 143, 188, 139 ].
		/// </summary>
		public static PDFRgbColor DarkSeaGreen
		{
			get
			{
				return new PDFRgbColor(143, 188, 139);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [  72, 61, 139 ].
		/// </summary>
		public static PDFRgbColor DarkSlateBlue
		{
			get
			{
				return new PDFRgbColor(72, 61, 139);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [  47, 79, 79 ].
		/// </summary>
		public static PDFRgbColor DarkSlateGray
		{
			get
			{
				return new PDFRgbColor(47, 79, 79);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [   0, 206, 209 ].
		/// </summary>
		public static PDFRgbColor DarkTurquoise
		{
			get
			{
				return new PDFRgbColor(0, 206, 209);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 148, 0, 211 ].
		/// </summary>
		public static PDFRgbColor DarkViolet
		{
			get
			{
				return new PDFRgbColor(148, 0, 211);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 255, 20, 147 ].
		/// </summary>
		public static PDFRgbColor DeepPink
		{
			get
			{
				return new PDFRgbColor(255, 20, 147);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [   0, 191, 255 ].
		/// </summary>
		public static PDFRgbColor DeepSkyBlue
		{
			get
			{
				return new PDFRgbColor(0, 191, 255);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 105, 105, 105 ].
		/// </summary>
		public static PDFRgbColor DimGray
		{
			get
			{
				return new PDFRgbColor(105, 105, 105);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [  30, 144, 255 ].
		/// </summary>
		public static PDFRgbColor DodgerBlue
		{
			get
			{
				return new PDFRgbColor(30, 144, 255);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [178,  34,  34 ].
		/// </summary>
		public static PDFRgbColor Firebrick
		{
			get
			{
				return new PDFRgbColor(178, 34, 34);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 255, 250, 240 ].
		/// </summary>
		public static PDFRgbColor FloralWhite
		{
			get
			{
				return new PDFRgbColor(255, 250, 240);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [  34, 139,  34 ].
		/// </summary>
		public static PDFRgbColor ForestGreen
		{
			get
			{
				return new PDFRgbColor(34, 139, 34);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 255,   0, 255 ].
		/// </summary>
		public static PDFRgbColor Fuchsia
		{
			get
			{
				// Fuchsia and Magenta return the same components, [255, 0, 255], so Equals reports
				// them as equal.
				return new PDFRgbColor(255, 0, 255);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 220, 220, 220 ].
		/// </summary>
		public static PDFRgbColor Gainsboro
		{
			get
			{
				return new PDFRgbColor(220, 220, 220);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 248, 248, 255 ].
		/// </summary>
		public static PDFRgbColor GhostWhite
		{
			get
			{
				return new PDFRgbColor(248, 248, 255);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 255, 215,   0 ].
		/// </summary>
		public static PDFRgbColor Gold
		{
			get
			{
				return new PDFRgbColor(255, 215, 0);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 218, 165, 32 ].
		/// </summary>
		public static PDFRgbColor Goldenrod
		{
			get
			{
				return new PDFRgbColor(218, 165, 32);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 128, 128, 128 ].
		/// </summary>
		public static PDFRgbColor Gray
		{
			get
			{
				// Gray uses 128 for each component. After scaling this is about 0.502 per
				// component, not exactly 0.5.
				return new PDFRgbColor(128, 128, 128);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [   0, 128,   0 ].
		/// </summary>
		public static PDFRgbColor Green
		{
			get
			{
				return new PDFRgbColor(0, 128, 0);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 173, 255,  47 ].
		/// </summary>
		public static PDFRgbColor GreenYellow
		{
			get
			{
				return new PDFRgbColor(173, 255, 47);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 240, 255, 240 ].
		/// </summary>
		public static PDFRgbColor Honeydew
		{
			get
			{
				return new PDFRgbColor(240, 255, 240);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 255, 105, 180 ].
		/// </summary>
		public static PDFRgbColor HotPink
		{
			get
			{
				return new PDFRgbColor(255, 105, 180);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 205, 92, 92 ].
		/// </summary>
		public static PDFRgbColor IndianRed
		{
			get
			{
				return new PDFRgbColor(205, 92, 92);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 75, 0, 130 ].
		/// </summary>
		public static PDFRgbColor Indigo
		{
			get
			{
				return new PDFRgbColor(75, 0, 130);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 255, 255, 240 ].
		/// </summary>
		public static PDFRgbColor Ivory
		{
			get
			{
				return new PDFRgbColor(255, 255, 240);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 240, 230, 140 ].
		/// </summary>
		public static PDFRgbColor Khaki
		{
			get
			{
				return new PDFRgbColor(240, 230, 140);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 230, 230, 250 ].
		/// </summary>
		public static PDFRgbColor Lavender
		{
			get
			{
				return new PDFRgbColor(230, 230, 250);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 255, 240, 245 ].
		/// </summary>
		public static PDFRgbColor LavenderBlush
		{
			get
			{
				return new PDFRgbColor(255, 240, 245);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 124, 252, 0 ].
		/// </summary>
		public static PDFRgbColor LawnGreen
		{
			get
			{
				return new PDFRgbColor(124, 252, 0);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 255, 250, 205 ].
		/// </summary>
		public static PDFRgbColor LemonChiffon
		{
			get
			{
				return new PDFRgbColor(255, 250, 205);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 173, 216, 230 ].
		/// </summary>
		public static PDFRgbColor LightBlue
		{
			get
			{
				return new PDFRgbColor(173, 216, 230);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 240, 128, 128 ].
		/// </summary>
		public static PDFRgbColor LightCoral
		{
			get
			{
				return new PDFRgbColor(240, 128, 128);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 224, 255, 255 ].
		/// </summary>
		public static PDFRgbColor LightCyan
		{
			get
			{
				return new PDFRgbColor(224, 255, 255);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 250, 250, 210 ].
		/// </summary>
		public static PDFRgbColor LightGoldenrodYellow
		{
			get
			{
				return new PDFRgbColor(250, 250, 210);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 144, 238, 144 ].
		/// </summary>
		public static PDFRgbColor LightGreen
		{
			get
			{
				return new PDFRgbColor(144, 238, 144);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 211, 211, 211 ].
		/// </summary>
		public static PDFRgbColor LightGray
		{
			get
			{
				return new PDFRgbColor(211, 211, 211);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 255, 182, 193 ].
		/// </summary>
		public static PDFRgbColor LightPink
		{
			get
			{
				return new PDFRgbColor(255, 182, 193);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 255, 160, 122 ].
		/// </summary>
		public static PDFRgbColor LightSalmon
		{
			get
			{
				return new PDFRgbColor(255, 160, 122);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [  32, 178, 170 ].
		/// </summary>
		public static PDFRgbColor LightSeaGreen
		{
			get
			{
				return new PDFRgbColor(32, 178, 170);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 135, 206, 250 ].
		/// </summary>
		public static PDFRgbColor LightSkyBlue
		{
			get
			{
				return new PDFRgbColor(135, 206, 250);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 119, 136, 153 ].
		/// </summary>
		public static PDFRgbColor LightSlateGray
		{
			get
			{
				return new PDFRgbColor(119, 136, 153);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 176, 196, 222 ].
		/// </summary>
		public static PDFRgbColor LightSteelBlue
		{
			get
			{
				return new PDFRgbColor(176, 196, 222);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 255, 255, 224 ].
		/// </summary>
		public static PDFRgbColor LightYellow
		{
			get
			{
				return new PDFRgbColor(255, 255, 224);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [   0, 255,   0 ].
		/// </summary>
		public static PDFRgbColor Lime
		{
			get
			{
				return new PDFRgbColor(0, 255, 0);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [  50, 205,  50 ].
		/// </summary>
		public static PDFRgbColor LimeGreen
		{
			get
			{
				return new PDFRgbColor(50, 205, 50);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 250, 240, 230 ].
		/// </summary>
		public static PDFRgbColor Linen
		{
			get
			{
				return new PDFRgbColor(250, 240, 230);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 255,   0, 255 ].
		/// </summary>
		public static PDFRgbColor Magenta
		{
			get
			{
				// Same components as Fuchsia. The two names are interchangeable.
				return new PDFRgbColor(255, 0, 255);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 128,   0,   0 ].
		/// </summary>
		public static PDFRgbColor Maroon
		{
			get
			{
				return new PDFRgbColor(128, 0, 0);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 102, 205, 170 ].
		/// </summary>
		public static PDFRgbColor MediumAquamarine
		{
			get
			{
				return new PDFRgbColor(102, 205, 170);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [   0,   0, 205 ].
		/// </summary>
		public static PDFRgbColor MediumBlue
		{
			get
			{
				return new PDFRgbColor(0, 0, 205);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 186,  85, 211 ].
		/// </summary>
		public static PDFRgbColor MediumOrchid
		{
			get
			{
				return new PDFRgbColor(186, 85, 211);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 147, 112, 219 ].
		/// </summary>
		public static PDFRgbColor MediumPurple
		{
			get
			{
				return new PDFRgbColor(147, 112, 219);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [  60, 179, 113 ].
		/// </summary>
		public static PDFRgbColor MediumSeaGreen
		{
			get
			{
				return new PDFRgbColor(60, 179, 113);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 123, 104, 238 ].
		/// </summary>
		public static PDFRgbColor MediumSlateBlue
		{
			get
			{
				return new PDFRgbColor(123, 104, 238);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [   0, 250, 154 ].
		/// </summary>
		public static PDFRgbColor MediumSpringGreen
		{
			get
			{
				return new PDFRgbColor(0, 250, 154);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [  72, 209, 204 ].
		/// </summary>
		public static PDFRgbColor MediumTurquoise
		{
			get
			{
				return new PDFRgbColor(72, 209, 204);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 199,  21, 133 ].
		/// </summary>
		public static PDFRgbColor MediumVioletRed
		{
			get
			{
				return new PDFRgbColor(199, 21, 133);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [  25,  25, 112 ].
		/// </summary>
		public static PDFRgbColor MidnightBlue
		{
			get
			{
				return new PDFRgbColor(25, 25, 112);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 245, 255, 250 ].
		/// </summary>
		public static PDFRgbColor MintCream
		{
			get
			{
				return new PDFRgbColor(245, 255, 250);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 255, 228, 225 ].
		/// </summary>
		public static PDFRgbColor MistyRose
		{
			get
			{
				return new PDFRgbColor(255, 228, 225);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 255, 228, 181 ].
		/// </summary>
		public static PDFRgbColor Moccasin
		{
			get
			{
				return new PDFRgbColor(255, 228, 181);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 255, 222, 173 ].
		/// </summary>
		public static PDFRgbColor NavajoWhite
		{
			get
			{
				return new PDFRgbColor(255, 222, 173);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [   0, 0, 128 ].
		/// </summary>
		public static PDFRgbColor Navy
		{
			get
			{
				return new PDFRgbColor(0, 0, 128);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 253, 245, 230 ].
		/// </summary>
		public static PDFRgbColor OldLace
		{
			get
			{
				return new PDFRgbColor(253, 245, 230);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 128, 128,   0 ].
		/// </summary>
		public static PDFRgbColor Olive
		{
			get
			{
				return new PDFRgbColor(128, 128, 0);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 107, 142, 35 ].
		/// </summary>
		public static PDFRgbColor OliveDrab
		{
			get
			{
				return new PDFRgbColor(107, 142, 35);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 255, 165,   0 ].
		/// </summary>
		public static PDFRgbColor Orange
		{
			get
			{
				return new PDFRgbColor(255, 165, 0);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 255,  69,   0 ].
		/// </summary>
		public static PDFRgbColor OrangeRed
		{
			get
			{
				return new PDFRgbColor(255, 69, 0);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 218, 112, 214 ].
		/// </summary>
		public static PDFRgbColor Orchid
		{
			get
			{
				return new PDFRgbColor(218, 112, 214);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 238, 232, 170 ].
		/// </summary>
		public static PDFRgbColor PaleGoldenrod
		{
			get
			{
				return new PDFRgbColor(238, 232, 170);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 152, 251, 152 ].
		/// </summary>
		public static PDFRgbColor PaleGreen
		{
			get
			{
				return new PDFRgbColor(152, 251, 152);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 175, 238, 238 ].
		/// </summary>
		public static PDFRgbColor PaleTurquoise
		{
			get
			{
				return new PDFRgbColor(175, 238, 238);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 219, 112, 147 ].
		/// </summary>
		public static PDFRgbColor PaleVioletRed
		{
			get
			{
				return new PDFRgbColor(219, 112, 147);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 255, 239, 213 ].
		/// </summary>
		public static PDFRgbColor PapayaWhip
		{
			get
			{
				return new PDFRgbColor(255, 239, 213);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 255, 218, 185 ].
		/// </summary>
		public static PDFRgbColor PeachPuff
		{
			get
			{
				return new PDFRgbColor(255, 218, 185);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 205, 133, 63 ].
		/// </summary>
		public static PDFRgbColor Peru
		{
			get
			{
				return new PDFRgbColor(205, 133, 63);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 255, 192, 203 ].
		/// </summary>
		public static PDFRgbColor Pink
		{
			get
			{
				return new PDFRgbColor(255, 192, 203);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 221, 160, 221 ].
		/// </summary>
		public static PDFRgbColor Plum
		{
			get
			{
				return new PDFRgbColor(221, 160, 221);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 176, 224, 230 ].
		/// </summary>
		public static PDFRgbColor PowderBlue
		{
			get
			{
				return new PDFRgbColor(176, 224, 230);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 128,   0, 128 ].
		/// </summary>
		public static PDFRgbColor Purple
		{
			get
			{
				return new PDFRgbColor(128, 0, 128);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 255,   0,   0 ].
		/// </summary>
		public static PDFRgbColor Red
		{
			get
			{
				return new PDFRgbColor(255, 0, 0);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 188, 143, 143 ].
		/// </summary>
		public static PDFRgbColor RosyBrown
		{
			get
			{
				return new PDFRgbColor(188, 143, 143);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [  65, 105, 225 ].
		/// </summary>
		public static PDFRgbColor RoyalBlue
		{
			get
			{
				return new PDFRgbColor(65, 105, 225);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 139, 69, 19 ].
		/// </summary>
		public static PDFRgbColor SaddleBrown
		{
			get
			{
				return new PDFRgbColor(139, 69, 19);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 250, 128, 114 ].
		/// </summary>
		public static PDFRgbColor Salmon
		{
			get
			{
				return new PDFRgbColor(250, 128, 114);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 244, 164,  96 ].
		/// </summary>
		public static PDFRgbColor SandyBrown
		{
			get
			{
				return new PDFRgbColor(244, 164, 96);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [  46, 139,  87 ].
		/// </summary>
		public static PDFRgbColor SeaGreen
		{
			get
			{
				return new PDFRgbColor(46, 139, 87);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 255, 245, 238 ].
		/// </summary>
		public static PDFRgbColor SeaShell
		{
			get
			{
				return new PDFRgbColor(255, 245, 238);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 160, 82, 45 ].
		/// </summary>
		public static PDFRgbColor Sienna
		{
			get
			{
				return new PDFRgbColor(160, 82, 45);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 192, 192, 192 ].
		/// </summary>
		public static PDFRgbColor Silver
		{
			get
			{
				return new PDFRgbColor(192, 192, 192);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 135, 206, 235 ].
		/// </summary>
		public static PDFRgbColor SkyBlue
		{
			get
			{
				return new PDFRgbColor(135, 206, 235);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 106,  90, 205 ].
		/// </summary>
		public static PDFRgbColor SlateBlue
		{
			get
			{
				return new PDFRgbColor(106, 90, 205);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 112, 128, 144 ].
		/// </summary>
		public static PDFRgbColor SlateGray
		{
			get
			{
				return new PDFRgbColor(112, 128, 144);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 255, 250, 250 ].
		/// </summary>
		public static PDFRgbColor Snow
		{
			get
			{
				return new PDFRgbColor(255, 250, 250);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [   0, 255, 127 ].
		/// </summary>
		public static PDFRgbColor SpringGreen
		{
			get
			{
				return new PDFRgbColor(0, 255, 127);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 70, 130, 180 ].
		/// </summary>
		public static PDFRgbColor SteelBlue
		{
			get
			{
				return new PDFRgbColor(70, 130, 180);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 210, 180, 140 ].
		/// </summary>
		public static PDFRgbColor Tan
		{
			get
			{
				return new PDFRgbColor(210, 180, 140);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [   0, 128, 128 ].
		/// </summary>
		public static PDFRgbColor Teal
		{
			get
			{
				return new PDFRgbColor(0, 128, 128);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 216, 191, 216 ].
		/// </summary>
		public static PDFRgbColor Thistle
		{
			get
			{
				return new PDFRgbColor(216, 191, 216);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 255,  99,  71 ].
		/// </summary>
		public static PDFRgbColor Tomato
		{
			get
			{
				return new PDFRgbColor(255, 99, 71);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [  64, 224, 208 ].
		/// </summary>
		public static PDFRgbColor Turquoise
		{
			get
			{
				return new PDFRgbColor(64, 224, 208);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 238, 130, 238 ].
		/// </summary>
		public static PDFRgbColor Violet
		{
			get
			{
				return new PDFRgbColor(238, 130, 238);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 245, 222, 179 ].
		/// </summary>
		public static PDFRgbColor Wheat
		{
			get
			{
				return new PDFRgbColor(245, 222, 179);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 255, 255, 255 ].
		/// </summary>
		public static PDFRgbColor White
		{
			get
			{
				// White scales to exactly 1.0 for each component in GetColorComponents.
				return new PDFRgbColor(255, 255, 255);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 245, 245, 245 ].
		/// </summary>
		public static PDFRgbColor WhiteSmoke
		{
			get
			{
				return new PDFRgbColor(245, 245, 245);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 255, 255,   0 ].
		/// </summary>
		public static PDFRgbColor Yellow
		{
			get
			{
				return new PDFRgbColor(255, 255, 0);
			}
		}

		/// <summary>
		/// Gets a predefined PDFRgbColor instance, whose RGB values are [ 154, 205,  50 ].
		/// </summary>
		public static PDFRgbColor YellowGreen
		{
			get
			{
				return new PDFRgbColor(154, 205, 50);
			}
		}
	}
}
