/*
 * Static lookup tables that DirectoryTable reads to build CID font dictionaries and metrics.
 * FontNames holds one entry per font id, and every other table holds one row per group of four
 * ids. A font id i therefore selects FontNames[i] and row i / 4 of CidSystemInfo, Encodings,
 * Widths, Flags, FontBBoxes and Metrics. The eight rows of each per-group table must stay aligned
 * with each other, and FontNames must keep four entries per row, which is 32 now.
 */
using System;

namespace GARSALIX.Components.PDF4NET.Win
{
	using System;

	internal class BitmapService
	{
		public BitmapService()
		{
		}

		/// <summary>
		/// Indexed directly by the font id. The name goes into BaseFont of both the Type0 and the
		/// descendant dictionaries, and into the descriptor's FontName. For example, id 13 uses
		/// entry 13 here and row 3 in the other tables.
		/// </summary>
		internal static string[] FontNames =
		{
			AddinList.ToggleFile(68196),
			AddinList.ToggleFile(68229),
			AddinList.ToggleFile(68272),
			AddinList.ToggleFile(68319),
			AddinList.ToggleFile(68374),
			AddinList.ToggleFile(68401),
			AddinList.ToggleFile(68438),
			AddinList.ToggleFile(68479),
			AddinList.ToggleFile(68528),
			AddinList.ToggleFile(68567),
			AddinList.ToggleFile(68616),
			AddinList.ToggleFile(68669),
			AddinList.ToggleFile(68730),
			AddinList.ToggleFile(68763),
			AddinList.ToggleFile(68806),
			AddinList.ToggleFile(68853),
			AddinList.ToggleFile(68908),
			AddinList.ToggleFile(68947),
			AddinList.ToggleFile(68996),
			AddinList.ToggleFile(69049),
			AddinList.ToggleFile(69110),
			AddinList.ToggleFile(69135),
			AddinList.ToggleFile(69170),
			AddinList.ToggleFile(69209),
			AddinList.ToggleFile(69256),
			AddinList.ToggleFile(69281),
			AddinList.ToggleFile(69316),
			AddinList.ToggleFile(69355),
			AddinList.ToggleFile(69402),
			AddinList.ToggleFile(69429),
			AddinList.ToggleFile(69466),
			AddinList.ToggleFile(69507)
		 };

		/// <summary>
		/// Each row has four strings. Index 0 is written as Registry, 1 as Ordering, and 2 as
		/// Supplement, which is written raw through StubInfo. Index 3 is written as the Panose
		/// string inside the descriptor's Style dictionary.
		/// </summary>
		internal static string[][] CidSystemInfo = {
			new string[] {AddinList.ToggleFile(69556),  AddinList.ToggleFile(69567),  AddinList.ToggleFile(14224),  AddinList.ToggleFile(69580) },
			new string[] {AddinList.ToggleFile(69556),  AddinList.ToggleFile(69567),  AddinList.ToggleFile(14224),  AddinList.ToggleFile(69605) },
			new string[] {AddinList.ToggleFile(69556) , AddinList.ToggleFile(69567) , AddinList.ToggleFile(69630),  AddinList.ToggleFile(69580) },
			new string[] {AddinList.ToggleFile(69556),  AddinList.ToggleFile(69633),  AddinList.ToggleFile(12050),  AddinList.ToggleFile(69580) },
			new string[] {AddinList.ToggleFile(69556) , AddinList.ToggleFile(69633) , AddinList.ToggleFile(12050) , AddinList.ToggleFile(69605) },
			new string[] {AddinList.ToggleFile(69556) , AddinList.ToggleFile(69646) , AddinList.ToggleFile(32165) , AddinList.ToggleFile(69580) },
			new string[] {AddinList.ToggleFile(69556) , AddinList.ToggleFile(69646) , AddinList.ToggleFile(32165) , AddinList.ToggleFile(69605) },
			new string[] {AddinList.ToggleFile(69556) , AddinList.ToggleFile(69655) , AddinList.ToggleFile(14224) , AddinList.ToggleFile(69605) }
		 };

		/// <summary>
		/// The Type0 Encoding name for each row; adjacent rows may share a value.
		/// </summary>
		internal static string[] Encodings = new string[]
		{
			AddinList.ToggleFile(69662),
			AddinList.ToggleFile(69662),
			AddinList.ToggleFile(69691),
			AddinList.ToggleFile(69722),
			AddinList.ToggleFile(69722),
			AddinList.ToggleFile(69749),
			AddinList.ToggleFile(69749),
			AddinList.ToggleFile(69778)
		};

		/// <summary>
		/// The W array for each row, kept in text form and written raw through StubInfo, so each
		/// entry must already be valid PDF array syntax.
		/// </summary>
		internal static string[] Widths = new string[]
		{
			AddinList.ToggleFile(69805),
			AddinList.ToggleFile(69805),
			AddinList.ToggleFile(69805),
			AddinList.ToggleFile(69854),
			AddinList.ToggleFile(69854),
			AddinList.ToggleFile(69907),
			AddinList.ToggleFile(69907),
			AddinList.ToggleFile(69964)
		};

		/// <summary>
		/// Written as the descriptor's Flags number for the matching row.
		/// </summary>
		internal static int[] Flags = { 4, 6, 34, 4, 6, 4, 6, 6 };

		/// <summary>
		/// The bounding box for each row in text form. DirectoryTable.init parses it back into four
		/// numbers when it comes back as a StubInfo.
		/// </summary>
		internal static string[] FontBBoxes = new string[]
		{
			AddinList.ToggleFile(70065),
			AddinList.ToggleFile(70104),
			AddinList.ToggleFile(70145),
			AddinList.ToggleFile(70188),
			AddinList.ToggleFile(70225),
			AddinList.ToggleFile(70260),
			AddinList.ToggleFile(70299),
			AddinList.ToggleFile(70340)
		 };

		/// <summary>
		/// Eleven values per row, in this order: ItalicAngle, Ascent, Descent, Leading, CapHeight,
		/// XHeight, StemV, StemH, AvgWidth, MaxWidth, MissingWidth. Column 4 also drives
		/// DirectoryTable.HideMenuItem.
		/// </summary>
		internal static double[][] Metrics = {
			new double[] {0 , 875f , -125f , 250 , 718 , 500 , 93 , 93 , 689 , 1000 , 500},
			new double[] {0 , 857f , -143f , 250 , 718 , 500 , 93 , 93 , 702 , 1000 , 500},
			new double[] {0 , 1317f , -340f , 250 , 742 , 501 , 80 , 0 , 500 , 1000 , 500},
			new double[] {0 , 880 , -120 , 250 , 880 , 616 , 93 , 93 , 1000 , 1000 , 500},
			new double[] {0 , 880 , -120 , 250 , 880 , 616 , 93 , 93 , 1000 , 1000 , 500},
			new double[] {0 , 880 , -120 , 250 , 880 , 616 , 93 , 93 , 1000 , 1000 , 500},
			new double[] {0 , 880 , -120 , 250 , 880 , 616 , 93 , 93 , 1000 , 1000 , 500},
			new double[] {0 , 880 , -120 , 250 , 880 , 616 , 93 , 93 , 1000 , 1000 , 500}
		 };

	}
}
