namespace GARSALIX.Components.PDF4NET.Win
{
    internal partial class PageEditor
    {
        /// <summary>
        /// Builds a fresh preset on every call, so callers can change the returned object without
        /// affecting later calls.
        /// </summary>
        private static PageEditor SavePath()
        {
            // Each entry gives a code point in decimal (8212 is U+2014), a spacing amount, the
            // side it attaches to and a replacement code. Entries with side None all have spacing
            // 0. Code 7708 is shared by two characters, and the list is in ascending code point
            // order. InsertDisk holds extra codes that belong to no single character.
            return new PageEditor()
            {
                CleanMemory = TreeNodeStack.SortEmulator(563456),
                EditPath = true,
                UncheckAspect = { new PackageScope(0, 0, 0) },
                CleanProcess =
                {
                    new PaneEditor(8212, 0, ComponentInvoker.None, 598), // em dash "—"
					new PaneEditor(8230, 0, ComponentInvoker.None, 599), // ellipsis "…"
					new PaneEditor(8741, 0, ComponentInvoker.None, 7708), // double vertical line
					new PaneEditor(12289, 1, ComponentInvoker.Right, 0), // ideographic comma "、",
					new PaneEditor(12296, 7, ComponentInvoker.Left, 584), // left angle bracket "〈",
					new PaneEditor(12304, 1, ComponentInvoker.Left, 594), // left black lenticular bracket "【",
					new PaneEditor(12307, 0, ComponentInvoker.None, 7706), // geta mark "〓",
					new PaneEditor(12308, 1, ComponentInvoker.Left, 582), // left tortoise shell bracket "〔",
					new PaneEditor(12310, 1, ComponentInvoker.Left, 592), // left white lenticular bracket "〖",
					new PaneEditor(65281, 0, ComponentInvoker.None, 578), // fullwidth exclamation mark "！",
					new PaneEditor(65288, 1, ComponentInvoker.Left, 580), // fullwidth left parenthesis "（",
					new PaneEditor(65292, 0, ComponentInvoker.None, 573), // fullwidth comma "，",
					new PaneEditor(65294, 0, ComponentInvoker.None, 7707), // FULLWIDTH FULL STOP "．",
					new PaneEditor(65306, 1, ComponentInvoker.Left, 576), // fullwidth colon "：",
					new PaneEditor(65309, 0, ComponentInvoker.None, 7708), // fullwidth equals sign "＝",
					new PaneEditor(65311, 0, ComponentInvoker.None, 579), // fullwidth question "？",
					new PaneEditor(65339, 0, ComponentInvoker.None, 7709), // fullwidth left square bracket "［",
					new PaneEditor(65341, 0, ComponentInvoker.None, 7710), // fullwidth right square bracket "］",
					new PaneEditor(65343, 0, ComponentInvoker.None, 600), // fullwidth low line "＿",
					new PaneEditor(65371, 0, ComponentInvoker.None, 596), // fullwidth left curly bracket "｛",
					new PaneEditor(65373, 1, ComponentInvoker.Right, 2), // fullwidth right curly bracket "｝",
					new PaneEditor(65507, 0, ComponentInvoker.None, 7711), // fullwidth macron "￣",
                },
                InsertDisk =
                {
                    575,
					574,
					597,
					7704
                }
            };
        }
    }
}
