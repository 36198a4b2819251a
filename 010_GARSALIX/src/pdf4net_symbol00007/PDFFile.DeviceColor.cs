/*
 * Device RGB color with three float components in 0 to 1, which it formats as PDF numbers,
 * converts to a System.Drawing color with a given alpha, and copies. The setters reject values
 * outside the range, and the three-value constructor goes through them, so it checks its arguments
 * too. The default constructor gives black.
 */
using System;
using System.Drawing;

namespace pdf4net_symbol00007
{

	internal class DeviceRgbColor: global::pdf4net_symbol00006.pdf4net_symbol000061
	{
		//member variables
		float red;
		float green;
		float blue;

		//constructors
        public DeviceRgbColor()
		{
			this.red=this.green=this.blue=0.0f;
		}

        public DeviceRgbColor(float r, float g, float b)
		{
			// Going through the properties means an out-of-range argument throws here and no
			// object is returned.
			this.R=r;
			this.G=g;		
			this.B=b;
		}


        public float R 
		{
			get
			{
				return this.red;
			}
			set
			{
	            // The check accepts 0 and 1 themselves; only values outside them throw.
	            if (value < 0f || value > 1f)
					throw new System.ArgumentOutOfRangeException("R",value,"Red must be greater than 0 and less than 1");
				this.red=value;
			}
		}
                    
        public float G 
		{
			get
			{
				return this.green;
			}
			set
			{
	            if (value < 0f || value > 1f)
					throw new System.ArgumentOutOfRangeException("G",value,"Green must be greater than 0 and less than 1");
				this.green=value;
			}
		}

        public float B 
		{
			get
			{
				return this.blue;
			}
			set
			{
	            if (value < 0f || value > 1f)
					throw new System.ArgumentOutOfRangeException("B",value,"Blue must be greater than 0 and less than 1");
				this.blue=value;
			}
		}

		/// <summary>
		/// Returns object as PDF Comliant String
		/// </summary>
		/// <returns>A string object containing R G and B values</returns>
        public override string ToString()
		{
			// No operator is appended, so red 1, green 0.5, blue 0 gives "1 0.5 0".
			return string.Format(System.Globalization.CultureInfo.InvariantCulture,"{0:0.######} {1:0.######} {2:0.######}", this.red,this.green,this.blue);
		}

		/// <summary>
		/// Provides conversion of RGB color to GDI+ Color
		/// </summary>
		/// <returns>GDI+ Color type object</returns>
        public override System.Drawing.Color pdf4net_symbol00002(float alpha)
		{
			// Each component is scaled to 0 to 255 and rounded with Math.Round's default
			// round-half-to-even, so 0.5 becomes 127.5 and then 128.
			int redByte=(int)System.Math.Round(255*this.red);
			int greenByte=(int)System.Math.Round(255*this.green);
			int blueByte=(int)System.Math.Round(255*this.blue);
			// Alpha is not range checked here; a value outside 0 to 1 gives a byte outside 0 to
			// 255, which Color.FromArgb rejects with an ArgumentException.
			int alphaByte=(int)System.Math.Round(255*alpha);
			return Color.FromArgb(alphaByte,redByte,greenByte,blueByte);
		}

        public override global::pdf4net_symbol00006.pdf4net_symbol000061 pdf4net_symbol00003()
		{
			// Returns a separate object through the checking constructor; the stored values are
			// already in range, so the copy cannot throw.
			return new DeviceRgbColor(this.red, this.green, this.blue);
		}
	}
}
