using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
	/// <summary>
	/// Simple font metrics, with widths indexed directly by character code.
	/// </summary>
	internal class StandardFontMetrics : PDFFontMetrics
	{
		private int[] widths;

		/// <summary>
			/// Initializes a new instance of the <see cref="StandardFontMetrics"/> class.
			/// </summary>
			/// <include file="../Doc/ClassDocs.xml" path="Class[@id='StandardFontMetrics']/ctor"/>
		/// <param name="name">The name.</param>
		/// <param name="ascent">The ascent.</param>
		/// <param name="descent">The descent.</param>
		/// <param name="leading">The leading.</param>
		/// <param name="capHeight">Height of the cap.</param>
		/// <param name="xHeight">Height of the x.</param>
		/// <param name="stemV">The stem V.</param>
		/// <param name="stemH">The stem H.</param>
		/// <param name="avgWidth">Width of the AVG.</param>
		/// <param name="maxWidth">Width of the max.</param>
		/// <param name="bbox">The bbox.</param>
		internal StandardFontMetrics(string name, double ascent, double descent, double leading, double capHeight, double xHeight, double stemV, double stemH, double avgWidth, double maxWidth, double[] bbox) :
			base(name, ascent, descent, leading, capHeight, xHeight, stemV, stemH, avgWidth, maxWidth, bbox)
		{
			widths = new int[256];
		}

		/// <summary>
		/// The setter replaces the whole table, which may be longer or shorter than 256.
		/// </summary>
		internal int[] Widths
		{
			get { return widths; }
			set { widths = value; }
		}

		internal override int GetWidth(int code)
		{
			int result = 0;
			// Codes outside the table give 0 rather than throwing; for example, code 300 against
			// 256 entries.
			if (code >= 0)
				if (code < widths.Length)
					result = widths[code];

			return result;
		}
	}
}
