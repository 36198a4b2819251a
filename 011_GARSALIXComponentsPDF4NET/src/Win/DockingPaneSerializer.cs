/*
 * A collection of ToolboxInvoker lines whose CleanVector property adds up each line's
 * ConnectTemplate, the largest ExtractPackage among that line's blocks; an empty collection gives
 * 0.
 */
using System.Collections.ObjectModel;
using GARSALIX.Components.PDF4NET.Graphics.FormattedContent;

namespace GARSALIX.Components.PDF4NET.Win
{
    class DockingPaneSerializer : Collection<ToolboxInvoker>
    {
        internal DockingPaneSerializer()
        {
        }

        internal double CleanVector
        {
            get
            {
                double actualHeight = 0;
                for (int i = 0; i < this.Count; i++)
                {
                    actualHeight += this[i].ConnectTemplate;
                }
                return actualHeight;
            }
        }
    }
}
