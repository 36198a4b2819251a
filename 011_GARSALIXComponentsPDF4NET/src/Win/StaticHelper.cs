/*
 * Holds the fixed data from which BitmapInfo builds its CJK fonts. AsianFontNames has 32 entries
 * indexed by the full font index. Every other table has 8 rows indexed by that index divided by
 * four, so indices 0 to 3 share row 0, 4 to 7 share row 1, and so on. A row added or moved has to
 * be changed in every table together, or names and metrics stop matching.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    //Defines a structure in which has static constants that define the chinese, japanese
	//and korean series fonts that are most used.
	internal class StaticHelper
	{
		/// <summary>
		/// Base font names written to the descriptor's FontName and to the BaseFont entries of the
		/// CIDFont and the Type0 font. For example, index 9 pairs with row 2 of the other tables.
		/// </summary>
		internal static string[] AsianFontNames =
		   new string[] { 
		        TreeNodeStack.SortEmulator(68152), TreeNodeStack.SortEmulator(68185), TreeNodeStack.SortEmulator(68228), TreeNodeStack.SortEmulator(68275),
				TreeNodeStack.SortEmulator(68330), TreeNodeStack.SortEmulator(68357), TreeNodeStack.SortEmulator(68394), TreeNodeStack.SortEmulator(68435),
				TreeNodeStack.SortEmulator(68484), TreeNodeStack.SortEmulator(68523), TreeNodeStack.SortEmulator(68572), TreeNodeStack.SortEmulator(68625),
				TreeNodeStack.SortEmulator(68686), TreeNodeStack.SortEmulator(68719), TreeNodeStack.SortEmulator(68762), TreeNodeStack.SortEmulator(68809),
				TreeNodeStack.SortEmulator(68864), TreeNodeStack.SortEmulator(68903), TreeNodeStack.SortEmulator(68952), TreeNodeStack.SortEmulator(69005),
				TreeNodeStack.SortEmulator(69066), TreeNodeStack.SortEmulator(69091), TreeNodeStack.SortEmulator(69126), TreeNodeStack.SortEmulator(69165),
				TreeNodeStack.SortEmulator(69212), TreeNodeStack.SortEmulator(69237), TreeNodeStack.SortEmulator(69272), TreeNodeStack.SortEmulator(69311),
				TreeNodeStack.SortEmulator(69358), TreeNodeStack.SortEmulator(69385), TreeNodeStack.SortEmulator(69422), TreeNodeStack.SortEmulator(69463)
					};

		/// <summary>
		/// Each row gives Registry, Ordering and Supplement for CIDSystemInfo in columns 0 to 2,
		/// and in column 3 the Panose string stored in the descriptor's Style.
		/// </summary>
		internal static string[][] AsianScripts =
		   new string[][] { 
				new string[] { TreeNodeStack.SortEmulator(69512), TreeNodeStack.SortEmulator(69523), TreeNodeStack.SortEmulator(14185), TreeNodeStack.SortEmulator(69536) },
				new string[] { TreeNodeStack.SortEmulator(69512), TreeNodeStack.SortEmulator(69523), TreeNodeStack.SortEmulator(14185), TreeNodeStack.SortEmulator(69561) },
				new string[] { TreeNodeStack.SortEmulator(69512), TreeNodeStack.SortEmulator(69523), TreeNodeStack.SortEmulator(69586), TreeNodeStack.SortEmulator(69536) },
				new string[] { TreeNodeStack.SortEmulator(69512), TreeNodeStack.SortEmulator(69589), TreeNodeStack.SortEmulator(12050), TreeNodeStack.SortEmulator(69536) },
				new string[] { TreeNodeStack.SortEmulator(69512), TreeNodeStack.SortEmulator(69589), TreeNodeStack.SortEmulator(12050), TreeNodeStack.SortEmulator(69561) },
				new string[] { TreeNodeStack.SortEmulator(69512), TreeNodeStack.SortEmulator(69602), TreeNodeStack.SortEmulator(32121), TreeNodeStack.SortEmulator(69536) },
				new string[] { TreeNodeStack.SortEmulator(69512), TreeNodeStack.SortEmulator(69602), TreeNodeStack.SortEmulator(32121), TreeNodeStack.SortEmulator(69561) },
				new string[] { TreeNodeStack.SortEmulator(69512), TreeNodeStack.SortEmulator(69611), TreeNodeStack.SortEmulator(14185), TreeNodeStack.SortEmulator(69561) },
					};

		/// <summary>
		/// CMap name written as the Type0 font's Encoding, one per row.
		/// </summary>
		internal static string[] AsianFontCMaps = 
			new string[] {
				TreeNodeStack.SortEmulator(69618), TreeNodeStack.SortEmulator(69618), TreeNodeStack.SortEmulator(69647),
				TreeNodeStack.SortEmulator(69678), TreeNodeStack.SortEmulator(69678), TreeNodeStack.SortEmulator(69705),
				TreeNodeStack.SortEmulator(69705), TreeNodeStack.SortEmulator(69734)
						};

		/// <summary>
		/// Text of the CIDFont W array, stored wrapped in a ViewStream rather than parsed into
		/// numbers.
		/// </summary>
		internal static string[] AsianFontWidths =
			new string[] {
				TreeNodeStack.SortEmulator(69761), TreeNodeStack.SortEmulator(69761), TreeNodeStack.SortEmulator(69761), TreeNodeStack.SortEmulator(69810),
				TreeNodeStack.SortEmulator(69810), TreeNodeStack.SortEmulator(69863),
				TreeNodeStack.SortEmulator(69863), TreeNodeStack.SortEmulator(69920)
						};

		/// <summary>
		/// Descriptor Flags value for each row.
		/// </summary>
		internal static int[] AsianFontFlags = 
			new int[] {
				4, 6,
				34, 4,
				6, 4,
				6, 6
						};

		/// <summary>
		/// Bounding box text. InitializeFont parses it back and needs exactly four numbers,
		/// otherwise it falls back to 0 0 1000 1000.
		/// </summary>
		internal static string[] AsianFontBBoxs =
			new string[]{
				/*0*/  TreeNodeStack.SortEmulator(70021),
				/*1*/  TreeNodeStack.SortEmulator(70060),
				/*2*/  TreeNodeStack.SortEmulator(70101),
				/*3*/  TreeNodeStack.SortEmulator(70144),
				/*4*/  TreeNodeStack.SortEmulator(70181),
				/*5*/  TreeNodeStack.SortEmulator(70216),
				/*6*/  TreeNodeStack.SortEmulator(70255),
				/*7*/  TreeNodeStack.SortEmulator(70296)
			};

		/// <summary>
		/// Columns in order are ItalicAngle, Ascent, Descent, Leading, CapHeight, XHeight, StemV,
		/// StemH, AvgWidth, MaxWidth and MissingWidth. Column 4 also drives
		/// BitmapInfo.PrintAssistant, so row 2 gives 742 × Size / 1000.
		/// </summary>
		internal static double[][] AsianFontMetrics =
			new double[][]{
				new double[]{0, 875, -125, 250, 718, 500, 93, 93, 689, 1000, 500},
				new double[]{0, 857, -143, 250, 718, 500, 93, 93, 702, 1000, 500},
				new double[]{0, 1317, -340, 250, 742, 501, 80, 0, 500, 1000, 500},
				new double[]{0, 880, -120, 250, 880, 616, 93, 93, 1000, 1000, 500},
				new double[]{0, 880, -120, 250, 880, 616, 93, 93, 1000, 1000, 500},
				new double[]{0, 880, -120, 250, 880, 616, 93, 93, 1000, 1000, 500},
				new double[]{0, 880, -120, 250, 880, 616, 93, 93, 1000, 1000, 500},
				new double[]{0, 880, -120, 250, 880, 616, 93, 93, 1000, 1000, 500}
			};

	}
}
