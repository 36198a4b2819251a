/*
 * A read-only view over a list of TextFileLoader items that can be built only inside this
 * assembly.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GARSALIX.Applications.PDFXplorer
{
    public class ConfigScope : ReadOnlyCollection<TextFileLoader>
    {
        internal ConfigScope(List<TextFileLoader> keywordsID)
                : base(keywordsID)
        {
        }
    }
}
