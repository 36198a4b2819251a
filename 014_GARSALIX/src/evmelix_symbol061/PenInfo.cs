using System;
using GARSALIX.Components.EvmeLix.Graphics;
using evmelix_symbol03;

namespace evmelix_symbol061
{
	/// <summary>
	/// Class that represents a pen used to draw cells, lines etc.
	/// </summary>
    sealed internal class PenInfo
    {
		#region Private Member variables

              
		/// <summary>
		/// Used to determine how line joints are drawn when a line changes direction. 
		/// </summary>
		private global::evmelix_symbol041.evmelix_symbol07 lineJoin;
		
		/// <summary>
		/// Used to determine how line end points are drawn. 
		/// </summary>
		private global::evmelix_symbol06.evmelix_symbol061 lineCap;

		/// <summary>
		/// The color used to paint thin lines. 
		/// </summary>
        private PDFColor color;

		/// <summary>
		/// Specifies the Width (in points) of the pen. 
		/// </summary>
		private double width;

		/// <summary>
		/// Indicates the distribution of dashes and gaps used when drawing a line.
		/// </summary>
        private global::evmelix_symbol081.evmelix_symbol04 dashStyle;

		/// <summary>
		/// specifies the distance within the dash pattern where a dash begins.
		/// </summary>
		private double dashOffset;

		/// <summary>
		/// Indicates the distribution of dashes and gaps used when drawing a line.
		/// </summary>
		private double[] dashPattern;
		#endregion

		#region constructors

        /// <summary>
        /// A new pen defaults to a miter join, a flat cap, a solid dash style, a zero dash offset
        /// and no dash pattern.
        /// </summary>
        public PenInfo(PDFColor color, double width)
		{
			Color=color;
			Width=width;
			LineJoin=global::evmelix_symbol041.evmelix_symbol07.Miter;
			LineCap=global::evmelix_symbol06.evmelix_symbol061.Flat;
			DashStyle=global::evmelix_symbol081.evmelix_symbol04.Solid;
			DashOffset=0;
			DashPattern=null;
		}

		/// <summary>
		/// The default pen has width 1 and a newly constructed PDFRgbColor.
		/// </summary>
		public PenInfo() : this(new PDFRgbColor(), 1 )
		{
		}

        /// <summary>
        /// The copy constructor clones the dash array, so editing the copy's pattern does not
        /// change the source pen.
        /// </summary>
        public PenInfo(PenInfo pen)
		{
			color=pen.color;
			width=pen.width;
			lineJoin=pen.lineJoin;
			lineCap=pen.lineCap;
			if (pen.dashPattern != null)
			{
				dashPattern=(double[]) pen.dashPattern.Clone();
			}
			dashOffset=pen.dashOffset;
			dashStyle=pen.dashStyle;
		}

		public PenInfo(PDFColor color) : this(color, 1)
		{
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// The color used to paint thin lines.
		/// </summary>
        public PDFColor Color
		{
			get{return color;}
			set{color=value;}
		}

		/// <summary>
		/// Specifies the width (in points) of the pen. 
		/// </summary>
		public Double Width
		{
			get{return width;}
			set{width=value;}
		}

		/// <summary>
		/// Used to determine how line joints are drawn when a line changes direction.
		/// </summary>
		public global::evmelix_symbol041.evmelix_symbol07 LineJoin
		{
			get{return lineJoin;}
			set{lineJoin=value;}
		}

		/// <summary>
		/// Used to determine how line end points are drawn.
		/// </summary>
		public global::evmelix_symbol06.evmelix_symbol061 LineCap
		{
			get{return lineCap;}
			set{lineCap=value;}
		}

		/// <summary>
		/// Indicates the dash style used when drawing a line.
		/// </summary>
		public global::evmelix_symbol081.evmelix_symbol04 DashStyle
		{
			get{return dashStyle;}
			set{dashStyle=value;}
		}

		/// <summary>
		/// Specifies the distance within the dash pattern where a dash begins. 
		/// </summary>
		public Double DashOffset
		{
			get{return dashOffset;}
			set{dashOffset=value;}
		}

        /// <summary>
        /// Indicates the distribution of dashes and gaps used when drawing a line.
        /// </summary>
        public double[] DashPattern
        {
            get
            {
                return dashPattern;
            }
            // Setting a pattern switches the style to Custom. Setting null resets the style to
            // Solid and the offset to 0. Setting DashStyle directly leaves the pattern untouched.
            set
            {
                dashPattern = value;

                if (dashPattern != null)
                    dashStyle = global::evmelix_symbol081.evmelix_symbol04.Custom;
                else
                {
                    dashStyle = global::evmelix_symbol081.evmelix_symbol04.Solid;
                    dashOffset = 0;
                }
            }
        }

		#endregion
    }
}
