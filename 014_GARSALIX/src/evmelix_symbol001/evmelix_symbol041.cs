/*
 * Keeps seven static string-to-int lookup tables shared by the whole program; nothing here creates
 * them, so each is null until it is assigned elsewhere.
 */
using System.Collections.Generic;

namespace evmelix_symbol001
{
    internal class evmelix_symbol041
    {
        internal static Dictionary<string, int> cox;
        internal static Dictionary<string, int> coz;
        internal static Dictionary<string, int> csc;
        internal static Dictionary<string, int> csd;
        internal static Dictionary<string, int> csk;
        internal static Dictionary<string, int> csq;
        internal static Dictionary<string, int> cst;
    }
}
