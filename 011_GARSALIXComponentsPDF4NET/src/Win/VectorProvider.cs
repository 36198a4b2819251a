/*
 * Font metrics that look up widths by CID in a dictionary. ClearTreeNode returns the stored width
 * truncated to int. An absent CID falls back to DefaultWidth, which is halved when the encoding is
 * a PathType and the CID is below 128 or between 161 and 223. With DefaultWidth 1000, CID 65 then
 * gives 500.
 */
using System.Collections.Generic;
using System.Text;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Encodings;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class VectorProvider : PDFFontMetrics
	{
		internal VectorProvider(string fontName, double italicAngle, double ascent, double descent, double leading, double capHeight,
				double xHeight, double stemV, double stemH, double avgWidth, double[] fontBBox)
			: base(fontName, italicAngle, ascent, descent, leading, capHeight, xHeight, stemV, stemH, avgWidth, fontBBox)
		{
			this.widthList = new Dictionary<int, double>();
		}

		internal Dictionary<int, double> Widths
		{
			get
			{
				return widthList;
			}
			set
			{
				widthList = value;
			}
		}

		internal PDFEncoding Encoding
		{
			get
			{
				return this.encoding;
			}
			set
			{
				this.encoding = value;
				// isBuiltInFont is updated only here, so it stays false until Encoding is
				// assigned.
				isBuiltInFont = encoding is PathType;
			}
		}

		internal double DefaultWidth
		{
			get
			{
				return defaultWidth;
			}
			set
			{
				defaultWidth = value;
			}
		}

		internal override int ClearTreeNode(int nCid)
		{
			double width = 0;
			if (!widthList.TryGetValue(nCid, out width))
			{
				width = defaultWidth;
				if (isBuiltInFont)
				{
					if (nCid < 128 || (nCid >= 161 && nCid <= 223))
					{
						width /= 2;
					}
				}
			}
			return (int)width;
		}
		private Dictionary<int, double> widthList;
		private bool isBuiltInFont;
		private PDFEncoding encoding;
		private double defaultWidth;
	}
}
