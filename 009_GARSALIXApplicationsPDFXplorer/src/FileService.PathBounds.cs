/*
 * Computes an extent for an AspectLayout from the coordinate pairs in its UncheckDevice entries,
 * counts those pairs, and maps a rectangle's corners through the control's keywordsID field.
 * IncreaseForm keeps running minima and maxima of each PartitionCollection's SearchFile and
 * RebuildToolbar values. It pads them by a share of LoadConnection.LoadOutline and returns an
 * origin plus width and height as an IconCollection. NavigateAssembly takes an IconCollection of
 * that shape and converts its near and far corners through FormatControl into a DomainDesigner.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    using System.Windows.Forms;

    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.LookAndFeel;
    using DevExpress.Utils;
    using System.Drawing.Drawing2D;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraTreeList.Columns;



    public partial class FileService : DevExpress.XtraEditors.XtraUserControl
    {
        private IconCollection IncreaseForm(AspectLayout keywordsID)
        {
            IconCollection commissioner = new IconCollection();
            // These are the starting values for the two running minima and the two running maxima.
            // The comparisons below can only move each one toward the scanned values.
            double moveChoices = QueueHelper.ToggleAssistant(2664439);
            double frameChoices = QueueHelper.ToggleAssistant(2664447);
            double loadAllPages = QueueHelper.ToggleAssistant(2664455);
            double trinityStatus = QueueHelper.ToggleAssistant(2664463);
            // When the count matches the fetched value, all four bounds are set to one shared
            // value and no scan runs, so width and height both come out as zero.
            if (keywordsID.UncheckDevice.Count == QueueHelper.SearchFile(2664471))
            {
                double transactAssistant = QueueHelper.ToggleAssistant(2664475);
                trinityStatus = transactAssistant;
                loadAllPages = transactAssistant;
                frameChoices = transactAssistant;
                moveChoices = transactAssistant;
            }
            else
            {
                for (int f = QueueHelper.SearchFile(2664483); f < keywordsID.UncheckDevice.Count; f += QueueHelper.SearchFile(2664495))
                {
                    PartitionCollection[] access = keywordsID.UncheckDevice[f].RebuildToolbar;
                    // Entries whose RebuildToolbar array is null are skipped instead of causing a
                    // failure.
                    if (access != null)
                    {
                        for (int f1 = QueueHelper.SearchFile(2664487); f1 < access.Length; f1 += QueueHelper.SearchFile(2664491))
                        {
                            // moveChoices and frameChoices keep minima, and loadAllPages and
                            // trinityStatus keep maxima. For example, the points (3,8) and (5,2)
                            // give minima 3 and 2 and maxima 5 and 8.
                            if (moveChoices > access[f1].SearchFile)
                            {
                                moveChoices = access[f1].SearchFile;
                            }
                            if (frameChoices > access[f1].RebuildToolbar)
                            {
                                frameChoices = access[f1].RebuildToolbar;
                            }
                            if (loadAllPages < access[f1].SearchFile)
                            {
                                loadAllPages = access[f1].SearchFile;
                            }
                            if (trinityStatus < access[f1].RebuildToolbar)
                            {
                                trinityStatus = access[f1].RebuildToolbar;
                            }
                        }
                    }
                }
            }
            // Padding applies only when a LoadConnection exists. The minima move down and the
            // maxima move up by LoadOutline divided by the fetched divisors.
            if (keywordsID.LoadConnection != null)
            {
                moveChoices -= keywordsID.LoadConnection.LoadOutline / QueueHelper.ToggleAssistant(2664499);
                frameChoices -= keywordsID.LoadConnection.LoadOutline / QueueHelper.ToggleAssistant(2664507);
                loadAllPages += keywordsID.LoadConnection.LoadOutline / QueueHelper.ToggleAssistant(2664515);
                trinityStatus += keywordsID.LoadConnection.LoadOutline / QueueHelper.ToggleAssistant(2664523);
            }
            // Width and height are derived from the padded extremes. With the example points and
            // no LoadConnection, the result is origin (3,2) and size (2,6).
            return new IconCollection(moveChoices, frameChoices, loadAllPages - moveChoices, trinityStatus - frameChoices);
        }

        private int SaveComponent(AspectLayout keywordsID)
        {
            // The total starts from a fetched value and adds the length of each non-null
            // RebuildToolbar array. Null arrays add nothing.
            int changeChoices = QueueHelper.SearchFile(2664531);
            for (int f = QueueHelper.SearchFile(2664535); f < keywordsID.UncheckDevice.Count; f += QueueHelper.SearchFile(2664539))
            {
                PartitionCollection[] access = keywordsID.UncheckDevice[f].RebuildToolbar;
                if (access != null)
                {
                    changeChoices = changeChoices + access.Length;
                }
            }
            return changeChoices;
        }

        private DomainDesigner NavigateAssembly(IconCollection keywordsID)
        {
            // The parameter shadows the field, so this.keywordsID is the converter and keywordsID
            // is the rectangle. The first corner is the origin, and the second corner is the
            // origin plus BuildFile and DeleteDomain.
            PartitionCollection commitPoints = this.keywordsID.FormatControl(new PartitionCollection(keywordsID.ToggleDialog, keywordsID.ToggleAssistant));
            PartitionCollection consumptionStrategy = this.keywordsID.FormatControl(new PartitionCollection(keywordsID.ToggleDialog + keywordsID.BuildFile, keywordsID.ToggleAssistant + keywordsID.DeleteDomain));
            // The result holds both converted corners, not an origin and a size.
            return new DomainDesigner(commitPoints.SearchFile, commitPoints.RebuildToolbar, consumptionStrategy.SearchFile, consumptionStrategy.RebuildToolbar);
        }
    }
}
