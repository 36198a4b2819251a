/*
 * Holds fixed lookup tables for a set of built-in composite fonts. All of them are static, filled
 * once when the type is first used, and every string comes from TextFileType.RemoveWindow with an
 * integer key. cancelCache lists 32 font names indexed by the font value itself. The other tables
 * have 8 rows each, one per family, indexed by the font value divided by 4, so fonts 0 to 3 share
 * row 0 and fonts 28 to 31 share row 7. ServerManager reads these rows when it assembles a font
 * dictionary, so the row order, and the field order inside each pathList row, must stay in step
 * with the font values.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Built-in data for the composite (CID) fonts.
    /// </summary>
    class DiskInvoker
    {
        /// <summary>
        /// Carries no state; every table is static, so readers go through the type name and never
        /// need an instance.
        /// </summary>
        public DiskInvoker()
        {

        }

        #region Data
        /// <summary>
        /// array of font names.
        /// </summary>
        internal static string[] cancelCache = new string[] {
            TextFileType.RemoveWindow(68011),
            TextFileType.RemoveWindow(68044),
            TextFileType.RemoveWindow(68087),
            TextFileType.RemoveWindow(68134),
            TextFileType.RemoveWindow(68189),
            TextFileType.RemoveWindow(68216),
            TextFileType.RemoveWindow(68253),
            TextFileType.RemoveWindow(68294),
            TextFileType.RemoveWindow(68343),
            TextFileType.RemoveWindow(68382),
            TextFileType.RemoveWindow(68431),
            TextFileType.RemoveWindow(68484),
            TextFileType.RemoveWindow(68545),
            TextFileType.RemoveWindow(68578),
            TextFileType.RemoveWindow(68621),
            TextFileType.RemoveWindow(68668),
            TextFileType.RemoveWindow(68723),
            TextFileType.RemoveWindow(68762),
            TextFileType.RemoveWindow(68811),
            TextFileType.RemoveWindow(68864),
            TextFileType.RemoveWindow(68925),
            TextFileType.RemoveWindow(68950),
            TextFileType.RemoveWindow(68985),
            TextFileType.RemoveWindow(69024),
            TextFileType.RemoveWindow(69071),
            TextFileType.RemoveWindow(69096),
            TextFileType.RemoveWindow(69131),
            TextFileType.RemoveWindow(69170),
            TextFileType.RemoveWindow(69217),
            TextFileType.RemoveWindow(69244),
            TextFileType.RemoveWindow(69281),
            TextFileType.RemoveWindow(69322)
        };

        /// <summary>
        /// CID system info (registry, ordering, supplement) and PANOSE string of each font family.
        /// </summary>
        internal static string[][] messageLength = new string[][] {
            new string[] {
                TextFileType.RemoveWindow(69371),
                TextFileType.RemoveWindow(69382),
                TextFileType.RemoveWindow(14105),
                TextFileType.RemoveWindow(69395)
            },
            new string[] {
                TextFileType.RemoveWindow(69371),
                TextFileType.RemoveWindow(69382),
                TextFileType.RemoveWindow(14105),
                TextFileType.RemoveWindow(69420)
            },
            new string[] {
                TextFileType.RemoveWindow(69371),
                TextFileType.RemoveWindow(69382),
                TextFileType.RemoveWindow(69445),
                TextFileType.RemoveWindow(69395)
            },
            new string[] {
                TextFileType.RemoveWindow(69371),
                TextFileType.RemoveWindow(69448),
                TextFileType.RemoveWindow(12050),
                TextFileType.RemoveWindow(69395)
            },
            new string[] {
                TextFileType.RemoveWindow(69371),
                TextFileType.RemoveWindow(69448),
                TextFileType.RemoveWindow(12050),
                TextFileType.RemoveWindow(69420)
            },
            new string[] {
                TextFileType.RemoveWindow(69371),
                TextFileType.RemoveWindow(69461),
                TextFileType.RemoveWindow(31980),
                TextFileType.RemoveWindow(69395)
            },
            new string[] {
                TextFileType.RemoveWindow(69371),
                TextFileType.RemoveWindow(69461),
                TextFileType.RemoveWindow(31980),
                TextFileType.RemoveWindow(69420)
            },
            new string[] {
                TextFileType.RemoveWindow(69371),
                TextFileType.RemoveWindow(69470),
                TextFileType.RemoveWindow(14105),
                TextFileType.RemoveWindow(69420)
            }
        };

        /// <summary>
        /// encoding names of each font family.
        /// </summary>
        internal static string[] versionEnabled =  {
            TextFileType.RemoveWindow(69477), //0
            TextFileType.RemoveWindow(69477), //1
            TextFileType.RemoveWindow(69506), //2
            TextFileType.RemoveWindow(69537), //3
            TextFileType.RemoveWindow(69537), //4
            TextFileType.RemoveWindow(69564), //5
            TextFileType.RemoveWindow(69564), //6
            TextFileType.RemoveWindow(69593), //7
        };

        /// <summary>
        /// glyph widths (W arrays) of each font family.
        /// </summary>
        internal static string[] optionsHeader =  {
            TextFileType.RemoveWindow(69620), //0
            TextFileType.RemoveWindow(69620), //1
            TextFileType.RemoveWindow(69620), //2
            TextFileType.RemoveWindow(69669), //3
            TextFileType.RemoveWindow(69669), //4
            TextFileType.RemoveWindow(69722), //5
            TextFileType.RemoveWindow(69722), //6
            TextFileType.RemoveWindow(69779)  //7
        };

        /// <summary>
        /// font descriptor flags of each font family.
        /// </summary>
        internal static int[] childName = new int[] { 4, 6, 34, 4, 6, 4, 6, 6 };

        /// <summary>
        /// font bounding box
        /// </summary>
        internal static string[] parentCaption =
        {
            TextFileType.RemoveWindow(69880), //0
            TextFileType.RemoveWindow(69919), //1
            TextFileType.RemoveWindow(69960), //2
            TextFileType.RemoveWindow(70003), //3
            TextFileType.RemoveWindow(70040), //4
            TextFileType.RemoveWindow(70075), //5
            TextFileType.RemoveWindow(70114), //6
            TextFileType.RemoveWindow(70155)  //7
        };

        /// <summary>
        /// font descriptor metrics: italic angle, ascent, descent, leading, cap height,
        /// x height, StemV, StemH, average width, maximum width, missing width.
        /// </summary>
        internal static double[][] pathList = {
            new double[] {
                 0, 875, -125, 250, 718, 500, 93, 93, 689, 1000, 500
            },//0
            new double[] {
                 0, 857, -143, 250, 718, 500, 93, 93, 702, 1000, 500
            }, //1
            new double[] {
                 0, 1317, -340, 250, 742, 501, 80, 0, 500, 1000, 500
            }, //2
            new double[] {
                 0, 880, -120, 250, 880, 616, 93, 93, 1000, 1000, 500
            },//3
            new double[] {
                 0, 880, -120, 250, 880, 616, 93, 93, 1000, 1000, 500
            }, //4
            new double[] {
                 0, 880, -120, 250, 880, 616, 93, 93, 1000, 1000, 500
            },//5
            new double[] {
                 0, 880, -120, 250, 880, 616, 93, 93, 1000, 1000, 500
            },//6
            new double[] {
                 0, 880, -120, 250, 880, 616, 93, 93, 1000, 1000, 500
            }//7
        };
        #endregion
    }
}
