/*
 * A row list whose TotalHeight is the plain sum of each row's Height, without paragraph spacing or
 * line-spacing modes.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using System.Collections.ObjectModel;

    internal class FormattedLineCollection : Collection<FormattedLine>
    {
        internal FormattedLineCollection()
        {
        }

        internal double TotalHeight
        {
            get
            {
                double height = 0.0;
                for (int i = 0; i < base.Count; i++)
                {
                    height += base[i].Height;
                }
                return height;
            }
        }
    }
}
