/*
 * Holds nine static string-to-int dictionaries that every user of the class shares. None of them
 * has an initializer here, so each stays null until assigned, and Dictionary is not safe for
 * concurrent writes.
 */
using System.Collections.Generic;

namespace Keywords
{
    internal class KeywordTables
    {
        internal static Dictionary<string, int> CodeTable1;

        internal static Dictionary<string, int> CodeTable2;

        internal static Dictionary<string, int> CodeTable3;

        internal static Dictionary<string, int> CodeTable4;

        internal static Dictionary<string, int> CodeTable5;

        internal static Dictionary<string, int> CodeTable6;

        internal static Dictionary<string, int> CodeTable7;

        internal static Dictionary<string, int> CodeTable8;

        internal static Dictionary<string, int> CodeTable9;
    }
}
