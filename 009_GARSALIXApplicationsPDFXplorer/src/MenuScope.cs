/*
 * Ordered, editable list of operator objects; Collection<T> lets it hold nulls and duplicates.
 */
using System.Collections.ObjectModel;
namespace GARSALIX.Applications.PDFXplorer
{
    public class MenuScope : Collection<ConfigTable>
    {
    }
}
