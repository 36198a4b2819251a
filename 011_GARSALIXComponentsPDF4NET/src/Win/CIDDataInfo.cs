/*
 * Holds parallel lookup tables for a set of CID fonts, which MenuTable turns into PDF Type0 font
 * dictionaries and font metrics. fontNames has 32 entries and is indexed directly by the font
 * index. Every other table has 8 rows and is indexed by the font index divided by 4, so four
 * consecutive names share one row. The column order of systemInfo and metrics is fixed by the
 * positions BuildFontDictionary reads, so rows must stay aligned with the names.
 */
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
    class CIDDataInfo
    {
        /// <summary>
        /// Written as both BaseFont and FontName of the generated font. The count must stay four
        /// times the row count of the other tables, because index 31 maps to row 7.
        /// </summary>
        internal static string[] fontNames = new string[] {
            "DengXian",
            "DengXian,Bold",
            "DengXian,Italic",
            "DengXian,BoldItalic",
            "FangSong",
            "KaiTi",
            "KaiTi,Bold",
            "NSimSun",
            ConditionType.CloneToolbox(68155),
            ConditionType.CloneToolbox(68194),
            ConditionType.CloneToolbox(68243),
            ConditionType.CloneToolbox(68296),
            ConditionType.CloneToolbox(68357),
            ConditionType.CloneToolbox(68390),
            ConditionType.CloneToolbox(68433),
            ConditionType.CloneToolbox(68480),
            ConditionType.CloneToolbox(68535),
            ConditionType.CloneToolbox(68574),
            ConditionType.CloneToolbox(68623),
            ConditionType.CloneToolbox(68676),
            ConditionType.CloneToolbox(68737),
            ConditionType.CloneToolbox(68762),
            ConditionType.CloneToolbox(68797),
            ConditionType.CloneToolbox(68836),
            ConditionType.CloneToolbox(68883),
            ConditionType.CloneToolbox(68908),
            ConditionType.CloneToolbox(68943),
            ConditionType.CloneToolbox(68982),
            ConditionType.CloneToolbox(69029),
            ConditionType.CloneToolbox(69056),
            ConditionType.CloneToolbox(69093),
            ConditionType.CloneToolbox(69134)
        };

        /// <summary>
        /// Columns are read as Registry, Ordering, Supplement and the Style Panose value, in that
        /// order. For example, font index 5 gives row 5 / 4 = 1: Adobe, GB1, Supplement 4, Panose
        /// 0.
        /// </summary>
        internal static string[][] systemInfo = new string[][] {
            new string[] {"Adobe", "GB1", "4","4"},
            new string[] {"Adobe", "GB1", "4", "0"},
            new string[] {"Adobe", "GB1", "266", "4"},
            new string[] {"Adobe", "GB1", "5", "4"},
            new string[] {"Adobe", "GB1", "5", "0"},
            new string[] {"Adobe", "GB1", "34", "4"},
            new string[] {"Adobe", "GB1", "34", "0"},
            new string[] {"Adobe", "GB1", "4", "0"}
        };

        /// <summary>
        /// Written as the Type0 Encoding name. All eight rows hold the same value.
        /// </summary>
        internal static string[] encodings = new string[] {
            "/UniGB-UCS2-H",
            "/UniGB-UCS2-H",
            "/UniGB-UCS2-H",
            "/UniGB-UCS2-H",
            "/UniGB-UCS2-H",
            "/UniGB-UCS2-H",
            "/UniGB-UCS2-H",
            "/UniGB-UCS2-H"
        };

        /// <summary>
        /// Raw text of the descendant W array. The first group gives widths for consecutive CIDs
        /// starting at 1, and the second gives one width starting at CID 389 or 8111. Unlisted CIDs
        /// fall back to the DW of 1000.
        /// </summary>
        internal static string[] widths = new string[] {
            "[ 1 [ 673 1000 673 500 1000 673 500 1000 ] 389 [ 500 ]]",
            "[ 1 [ 673 1000 673 500 1000 673 500 1000 ] 389 [ 500 ]]",
            "[ 1 [ 673 1000 673 500 1000 673 500 1000 ] 389 [ 500 ]]",
            "[ 1 [ 673 1000 673 500 1000 673 500 1000 ] 8111 [ 1000 ]]",
            "[ 1 [ 673 1000 673 500 1000 673 500 1000 ] 8111 [ 1000 ]]",
            "[ 1 [ 673 1000 673 500 1000 673 500 1000 ] 8111 [ 1000 ]]",
            "[ 1 [ 673 1000 673 500 1000 673 500 1000 ] 8111 [ 1000 ]]",
            "[ 1 [ 673 1000 673 500 1000 673 500 1000 ] 8111 [ 1000 ]]"
        };

        /// <summary>
        /// Written unchanged as the descriptor Flags number of the matching row.
        /// </summary>
        internal static int[] flags = new int[] {
            4, 6, 34, 4, 6, 4, 6, 6
        };

        /// <summary>
        /// Kept as text. LoadFontMetrics splits it on spaces and brackets and needs exactly four
        /// numbers, otherwise it falls back to 0 0 1000 1000.
        /// </summary>
        internal static string[] fontBBoxes = new string[] {
            "[0.0 -0.125 1.289 0.845]",
            "[0.0 -0.118 1.269 0.843]",
            "[0.0 -0.340 1.342 0.421]",
            "[0.0 -0.120 1.450 1.146]",
            "[0.0 -0.120 1.450 1.146]",
            "[0.0 -0.120 1.450 1.146]",
            "[0.0 -0.120 1.450 1.146]",
            "[0.0 -0.120 1.450 1.146]"
        };

        /// <summary>
        /// Eleven numbers per row, read by position as ItalicAngle, Ascent, Descent, Leading,
        /// CapHeight, XHeight, StemV, StemH, AvgWidth, MaxWidth and MissingWidth. Column 4 is also
        /// scaled by size in MenuTable.DeleteStore.
        /// </summary>
        internal static double[][] metrics = new double[][] {
            new double[] {0, 875, -125, 250, 718, 500, 93, 93, 689, 1000, 500},
            new double[] {0, 857, -143, 250, 718, 500, 93, 93, 702, 1000, 500},
            new double[] {0, 1317, -340, 250, 742, 501, 80, 0, 500, 1000, 500},
            new double[] {0, 880, -120, 250, 880, 616, 93, 93, 1000, 1000, 500},
            new double[] {0, 880, -120, 250, 880, 616, 93, 93, 1000, 1000, 500},
            new double[] {0, 880, -120, 250, 880, 616, 93, 93, 1000, 1000, 500},
            new double[] {0, 880, -120, 250, 880, 616, 93, 93, 1000, 1000, 500},
            new double[] {0, 880, -120, 250, 880, 616, 93, 93, 1000, 1000, 500}
        };
    }
}
