/*
 * Implements an indexed color space that maps one integer component to a base-space color through
 * a byte lookup table. The constructor reads the base space, the maximum index and the table from
 * elements 1, 2 and 3 of the space array. Lookups return black whenever the index, the table or
 * the base space name does not fit.
 */
using System.Drawing;

namespace GARSALIX.Components.PDFRender4NET
{
	internal class pdfrender4net_symbol041 : al
	{
		private int maxIndex;
		private byte[] lookupTable;
		private string baseColorSpaceName;
    
		public pdfrender4net_symbol041(string type): this(type, null)
		{
		}

		public pdfrender4net_symbol041(string type, pdfrender4net_symbol00.pdfrender4net_symbol051 colorSpaceObject): base(type, colorSpaceObject)
		{
			global::pdfrender4net_symbol031.pdfrender4net_symbol021 indexedArray = (object) colorSpaceObject as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
			// Without an array, maxIndex stays 0 and lookupTable stays null, so every lookup
			// yields black.
			if (indexedArray == null)
			{
				return;
			}
			al baseColorSpace = pdfrender4net_symbol03("", indexedArray.pdfrender4net_symbol01(1));
			baseColorSpaceName = baseColorSpace.pdfrender4net_symbol00();
			maxIndex = (int) ((object) indexedArray.pdfrender4net_symbol01(2) as global::pdfrender4net_symbol09.ai).pdfrender4net_symbol01();
			// The table may be given inline as a string, or as a stream that is decoded using its
			// /Filter entry.
			global::pdfrender4net_symbol021.aj lookupString = (object) indexedArray.pdfrender4net_symbol01(3) as global::pdfrender4net_symbol021.aj;
			if (lookupString != null)
			{
				lookupTable = lookupString.pdfrender4net_symbol01();
			}
			else
			{
				pdfrender4net_symbol02.pdfrender4net_symbol021 lookupStream = (object) indexedArray.pdfrender4net_symbol01(3) as pdfrender4net_symbol02.pdfrender4net_symbol021;
				if (lookupStream != null)
				{
					string filter = lookupStream.pdfrender4net_symbol06().pdfrender4net_symbol01("/Filter", "");
					lookupTable = global::pdfrender4net_symbol00.pdfrender4net_symbol031.pdfrender4net_symbol00(lookupStream.pdfrender4net_symbol06(), filter);
				}
			}
		}

		public int pdfrender4net_symbol01()
		{
			return maxIndex;
		}

		public override string pdfrender4net_symbol00()
		{
			return baseColorSpaceName;
		}

		/// <summary>
		/// Builds the whole palette of maxIndex+1 colors, e.g. 256 entries for maxIndex 255; a
		/// negative maxIndex gives an empty array.
		/// </summary>
		public Color[] ceh()
		{
			Color[] cai = new Color[maxIndex < 0 ? 0 : maxIndex + 1];
			double[] ncai = new double[1];
			for (int i = 0; i < cai.Length; i++)
			{
				ncai[0] = i;
				cai[i] = pdfrender4net_symbol02(ncai).pdfrender4net_symbol00();
			}
			return cai;
		}

		public override pdfrender4net_symbol03 pdfrender4net_symbol02(double[] components)
		{
			pdfrender4net_symbol03 color = null;			
			if (components.Length > 0)
			{
				// The component is truncated toward zero, so 2.7 selects entry 2.
				int num = (int) (components[0]);
				if (num >= 0 && num <= maxIndex && lookupTable != null)
				{
					// The long cast keeps the bounds check from overflowing. For index 2, RGB
					// bytes 6, 7 and 8 are read, and 255 scales to 1.0.
					if (baseColorSpaceName == "/DeviceRGB" && (long) num * 3 + 3 <= lookupTable.Length)
					{
						int index = num * 3;
						byte value1 = lookupTable[index];
						byte value2 = lookupTable[index + 1];
						byte value3 = lookupTable[index + 2];
						color = new pdfrender4net_symbol002((double) (value1/255f), (double) (value2/255f),
												(double) (value3/255f));
					}
					// CMYK entries are four bytes wide, so index 2 reads bytes 8 through 11.
					if (baseColorSpaceName == "/DeviceCMYK" && (long) num * 4 + 4 <= lookupTable.Length)
					{
						int index = num * 4;
						byte value1 = lookupTable[index];
						byte value2 = lookupTable[index + 1];
						byte value3 = lookupTable[index + 2];
						byte value4 = lookupTable[index + 3];
						color = new pdfrender4net_symbol04((double) (value1/255f),
												(double) (value2/255f), (double) (value3/255f),
												(double) (value4/255f));
					}
					if (baseColorSpaceName == "/DeviceGray" && num < lookupTable.Length)
					{
						byte value1 = lookupTable[num];
						color = new pdfrender4net_symbol011((double) (value1/255f));
					}
				}
			}
			// Any other base space, an out-of-range index or a table that is too short falls back
			// to RGB black.
			if (color == null)
			{
				color = new pdfrender4net_symbol002(0, 0, 0);
			}
			return color;
		}		
	}
}
