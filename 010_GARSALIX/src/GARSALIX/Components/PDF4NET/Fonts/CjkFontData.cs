/*
 * Holds fixed PDF font-descriptor data for eight CJK font families in parallel static arrays that
 * the static constructor fills once. FontNames lists 32 resource names, with each family's base
 * name followed by its Bold, Italic and BoldItalic variants. Every other table has eight entries,
 * one per family, in the same family order. So a single family index selects one matching entry
 * from each table.
 */
namespace GARSALIX.Components.PDF4NET.Fonts
{
	internal class CjkFontData
	{
		/// <summary>
		/// Names 0 to 3 are the four variants of the family at index 0 in the other tables, and so
		/// on in groups of four. Each name keeps its leading slash, as a PDF name.
		/// </summary>
		internal static string[] FontNames;

		/// <summary>
		/// Each inner array holds the Registry, Ordering and Supplement of a PDF CIDSystemInfo
		/// dictionary, plus a fourth string. The Supplement is kept as text rather than a number.
		/// </summary>
		internal static string[][] CidSystemInfos;

		/// <summary>
		/// Horizontal UCS-2 CMap names, one per family; families 0, 1 and 7 share UniJIS-UCS2-H.
		/// </summary>
		internal static string[] CMapNames;

		/// <summary>
		/// Pre-formatted PDF W arrays. In "1 95 500", CIDs 1 through 95 each get width 500, while
		/// the nested form "7712 [ 500 ]" gives CID 7712 a width of 500.
		/// </summary>
		internal static string[] WidthArrays;

		/// <summary>
		/// PDF descriptor flag bits: 4 sets only Symbolic, and 6 adds Serif, whose value is 2.
		/// </summary>
		internal static int[] FontFlags;

		/// <summary>
		/// FontBBox values as "[llx lly urx ury]" text, ready to write into a descriptor.
		/// </summary>
		internal static string[] FontBoundingBoxes;

		/// <summary>
		/// Eleven numbers per family, read by position; rows 2 to 6 are identical.
		/// </summary>
		internal static double[][] FontMetrics;

		/// <summary>
		/// Runs once before any field is first used, so every table is filled before lookup.
		/// </summary>
		static CjkFontData()
		{
			FontNames = new string[]
			{
				"/HeiseiKakuGo-W5",
				"/HeiseiKakuGo-W5,Bold",
				"/HeiseiKakuGo-W5,Italic",
				"/HeiseiKakuGo-W5,BoldItalic",
				"/HeiseiMin-W3",
				"/HeiseiMin-W3,Bold",
				"/HeiseiMin-W3,Italic",
				"/HeiseiMin-W3,BoldItalic",
				"/HYGoThic-Medium",
				"/HYGoThic-Medium,Bold",
				"/HYGoThic-Medium,Italic",
				"/HYGoThic-Medium,BoldItalic",
				"/HYSMyeongJo-Medium",
				"/HYSMyeongJo-Medium,Bold",
				"/HYSMyeongJo-Medium,Italic",
				"/HYSMyeongJo-Medium,BoldItalic",
				"/MHei-Medium",
				"/MHei-Medium,Bold",
				"/MHei-Medium,Italic",
				"/MHei-Medium,BoldItalic",
				"/MSung-Light",
				"/MSung-Light,Bold",
				"/MSung-Light,Italic",
				"/MSung-Light,BoldItalic",
				"/STSong-Light",
				"/STSong-Light,Bold",
				"/STSong-Light,Italic",
				"/STSong-Light,BoldItalic",
				"/KozMinProVI-Regular",
				"/KozMinProVI-Regular,Bold",
				"/KozMinProVI-Regular,Italic",
				"/KozMinProVI-Regular,BoldItalic"
			};
			CidSystemInfos = new string[][]
			{
				new string[]
				{
					"Adobe",
					"Japan1",
					"2",
					""
				},
				new string[]
				{
					"Adobe",
					"Japan1",
					"2",
					""
				},
				new string[]
				{
					"Adobe",
					"Korea1",
					"1",
					""
				},
				new string[]
				{
					"Adobe",
					"Korea1",
					"1",
					""
				},
				new string[]
				{
					"Adobe",
					"CNS1",
					"0",
					""
				},
				new string[]
				{
					"Adobe",
					"CNS1",
					"0",
					""
				},
				new string[]
				{
					"Adobe",
					"GB1",
					"2",
					""
				},
				new string[]
				{
					"Adobe",
					"Japan1",
					"4",
					""
				}
			};
			CMapNames = new string[]
			{
				"/UniJIS-UCS2-H",
				"/UniJIS-UCS2-H",
				"/UniKS-UCS2-H",
				"/UniKS-UCS2-H",
				"/UniCNS-UCS2-H",
				"/UniCNS-UCS2-H",
				"/UniGB-UCS2-H",
				"/UniJIS-UCS2-H"
			};
			WidthArrays = new string[]
			{
				"[ 1 95 500 231 632 500 ]",
				"[ 1 95 500 231 632 500 ]",
				"[ 1 95 500 8094 8190 500 ]",
				"[ 1 95 500 8094 8190 500 ]",
				"[ 1 95 500 13648 13742 500 ]",
				"[ 1 95 500 13648 13742 500 ]",
				"[ 1 95 500 814 939 500 7712 [ 500 ] 7716 [ 500 ] ]",
				"[ 1 95 500 231 632 500 ]"
			};
			FontFlags = new int[]
			{
				4,
				6,
				4,
				6,
				4,
				6,
				6,
				4
			};
			FontBoundingBoxes = new string[]
			{
				"[-92 -250 1010 922]",
				"[-123 -257 1001 910]",
				"[-6 -145 1003 880]",
				"[0 -148 1001 880]",
				"[-45 -250 1015 887]",
				"[-160 -249 1015 888]",
				"[-25 -254 1000 880]",
				"[-437 -340 1144 1317]"
			};
			FontMetrics = new double[][]
			{
				new double[]
				{
					0.0,
					875.0,
					-125.0,
					250.0,
					718.0,
					500.0,
					93.0,
					93.0,
					689.0,
					1000.0,
					500.0
				},
				new double[]
				{
					0.0,
					857.0,
					-143.0,
					250.0,
					718.0,
					500.0,
					93.0,
					93.0,
					702.0,
					1000.0,
					500.0
				},
				new double[]
				{
					0.0,
					880.0,
					-120.0,
					250.0,
					880.0,
					616.0,
					93.0,
					93.0,
					1000.0,
					1000.0,
					500.0
				},
				new double[]
				{
					0.0,
					880.0,
					-120.0,
					250.0,
					880.0,
					616.0,
					93.0,
					93.0,
					1000.0,
					1000.0,
					500.0
				},
				new double[]
				{
					0.0,
					880.0,
					-120.0,
					250.0,
					880.0,
					616.0,
					93.0,
					93.0,
					1000.0,
					1000.0,
					500.0
				},
				new double[]
				{
					0.0,
					880.0,
					-120.0,
					250.0,
					880.0,
					616.0,
					93.0,
					93.0,
					1000.0,
					1000.0,
					500.0
				},
				new double[]
				{
					0.0,
					880.0,
					-120.0,
					250.0,
					880.0,
					616.0,
					93.0,
					93.0,
					1000.0,
					1000.0,
					500.0
				},
				new double[]
				{
					0.0,
					1317.0,
					-340.0,
					250.0,
					742.0,
					501.0,
					80.0,
					0.0,
					500.0,
					1000.0,
					500.0
				}
			};
		}
	}
}
