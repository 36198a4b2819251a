/*
 * Builds a preset PageEditor by filling its fields and lists from literal values.
 */
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal partial class PageEditor
    {
        private static PageEditor RemoveWindow()
        {
            PageEditor o = new PageEditor();
            o.CleanMemory = @"莈筹洠沄秐糙糍";
            o.EditPath = true;
            o.UncheckAspect.Add(new PackageScope(0, 0, 0));
            ushort[,] uncheckprocess = new ushort[,] {
                {32,0xed,231},
                {92,0,8719},
                {93,133,292},
                {165,0,291}
            };
            int stockwindow, uncheckscope;
            // Each table row becomes one PaneEditor: column 1 is split into its bits above the low
            // two and those two bits as a ComponentInvoker, so 133 gives 33 and 1.
            for (stockwindow = uncheckprocess.GetLength(0), uncheckscope = 0; uncheckscope < stockwindow; uncheckscope++)
                o.CleanProcess.Add(new PaneEditor((ushort)uncheckprocess[uncheckscope, 0], (ushort)((uncheckprocess[uncheckscope, 1] >> 2) & 0xffff), (ComponentInvoker)(uncheckprocess[uncheckscope, 1] & 3), uncheckprocess[uncheckscope, 2]));
            o.InsertDisk.AddRange(new ushort[] { 0 });
            return o;
        }
    }
}
