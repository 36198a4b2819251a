using System.Collections.Generic;
using System.Linq;

using GARSALIX.Components.PDF4NET.IO;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Font metrics with a per-glyph widths table
	/// </summary>
	internal class ConditionScope : PDFFontMetrics
	{

		/// <summary>
		/// Widths keyed by glyph id
		/// </summary>
		private Dictionary<int, double> glyphWidths;

		/// <summary>
		/// Width used for glyphs missing from the widths table
		/// </summary>
		private double defaultWidth;

		/// <summary>
		/// Initializes a new instance of the <see cref="ConditionScope"/> class
		/// </summary>
		internal ConditionScope(string fontName, double metric1, double metric2, double metric3, double metric4, double metric5, double metric6, double metric7, double metric8, double metric9, double[] values) : base(fontName, metric1, metric2, metric3, metric4, metric5, metric6, metric7, metric8, metric9, values)
		{
			// Start with an empty table so lookups work before NavigateLine is assigned.
			this.glyphWidths = new Dictionary<int, double>();
		}

		#region properties
			/// <summary>
			/// Gets or sets the widths keyed by glyph id
			/// </summary>
			internal Dictionary<int, double> NavigateLine
			{
				get { return glyphWidths; }
				// Assigning null makes DetachMenuItem throw, since the lookup does not check for
				// null.
				set { glyphWidths = value; }
			}

			/// <summary>
			/// Gets or sets the width used for glyphs missing from the widths table
			/// </summary>
			internal double SplitForm
			{
				get { return defaultWidth; }
				set { defaultWidth = value; }
			}
		#endregion

		#region methods
			/// <summary>
			/// Look up the code's width in the font's widths table
			/// </summary>
			/// <param name="glyphId">The code must represent glyph id not character code since a TrueType font is un-encoded font</param>
			/// <returns>Width of the code</returns>
			internal override int DetachMenuItem(int glyphId)
			{
				double result = 0.0;
				// A glyph id absent from the table falls back to the default width, which stays 0
				// until SplitForm is set.
				if (!this.glyphWidths.TryGetValue(glyphId, out result))
				{
					result = defaultWidth;
				}
				// The cast truncates toward zero, so 499.9 becomes 499 and fractional widths are
				// lost.
				return (int)result;
			}
		#endregion
	}
}
