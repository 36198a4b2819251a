using System;
namespace GARSALIX.Components.PDF4NET.Graphics
{
	using GARSALIX.Components.PDF4NET.Win;

	/// <summary>
	/// <p>Represents a CMYK representation of color.</p>
	/// <p>A value of 1.0 corresponds to the maximum intensity of the colorant,
	/// while a value of 0 corresponds to no colorant at all.
	/// </p>
	/// </summary>
	public class PDFCmykColor : PDFColor
	{
		private double m_cyan;
		private double m_magenta;
		private double m_yellow;
		private double m_black;

		/// <summary>
		/// Default Constructor
		/// </summary>
		public PDFCmykColor() : base(new PDFCmykColorSpace())
		{
			// The default colour is pure black: K is 1 and C, M, Y are 0.
			m_black = 1;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public PDFCmykColor(double c, double m, double y, double k):this()
		{
			m_cyan = c;
			m_magenta = m;
			m_yellow = y;
			m_black = k;
		}


		/// <summary>
		/// Gets or sets the amount of Cyan Color
		/// </summary>
		public double C
		{
			get { return m_cyan; }
			set 
			{
				if(value < 0 || value > 1)
				{
                    throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(31891), TreeNodeStack.SortEmulator(33915));
				}
				m_cyan = value;
			}
		}

		/// <summary>
		/// Gets or sets the amount of Magenta Color
		/// </summary>
		public double M
		{
			get { return m_magenta; }
			set 
			{
				if(value < 0 || value > 1)
				{
                    throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(30311), TreeNodeStack.SortEmulator(33915));
				}
				m_magenta = value;
			}
		}

		/// <summary>
		/// Gets or sets the amount of Yellow
		/// </summary>
		public double Y
		{
			get { return m_yellow; }
			set 
			{
				if(value < 0 || value > 1)
				{
                    throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(33974), TreeNodeStack.SortEmulator(33915));
				}
				m_yellow = value;
			}
		}

		/// <summary>
		/// Gets or Sets the amount of Black
		/// </summary>
		public double K
		{
			get { return m_black; }
			set 
			{
				if(value < 0 || value > 1)
				{
                    throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(33977), TreeNodeStack.SortEmulator(33915));
				}
				m_black = value;
			}
		}

		/// <summary>
		/// Determines whether the specified System.Object is equal to the current PDFCmykColor.
		/// </summary>
		public override bool Equals(object obj)
		{
			PDFCmykColor color = obj as PDFCmykColor;
			if (color == null)
				return false;
			// Unlike PDFCalRgbColor, the colour space is not compared, only the four components.
			return color.C == m_cyan && color.M == m_magenta && color.Y == m_yellow && color.K == m_black;
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		public override int GetHashCode()
		{
			// Weighted sum of the components; equal colours always get equal hash codes.
			return (m_cyan*1000 + m_magenta * 100 + m_yellow * 10 + m_black).GetHashCode();
		}

		/// <summary>
		/// Creates a copy of the current PDFCmykColor.
		/// </summary>
		public override PDFColor Copy()
		{
			return new PDFCmykColor(m_cyan, m_magenta, m_yellow, m_black);
		}

        /// <summary>
        /// Writes C, M, Y, K at offset..offset+3 and returns 4, the number of values written.
        /// </summary>
        internal override int BuildForm(double[] values, int offset)
		{
			values[offset] = m_cyan;
			values[offset+1] = m_magenta;
			values[offset+2] = m_yellow;
			values[offset+3] = m_black;
			return 4;
		}
	}
}
