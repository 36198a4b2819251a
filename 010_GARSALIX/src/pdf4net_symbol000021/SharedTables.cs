/*
 * Two static Hashtables shared across the program. Both stay null until assigned, since neither
 * has an initializer.
 */
using System.Collections;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.PDFFile;

namespace pdf4net_symbol000021
{
    internal class SharedTables
    {
        internal static System.Collections.Hashtable PrimaryTable;
        internal static System.Collections.Hashtable SecondaryTable;
    }
}
