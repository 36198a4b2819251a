/*
 * Declares internal static jagged character tables, character arrays and string arrays on one
 * partial class, shared across the assembly; each field holds null until something assigns it, so
 * indexing one before that throws.
 */
namespace PdfSymbols
{
    internal partial class SymbolTables
	{
        /// <summary>
        /// Jagged array, so each inner char array can have a different length.
        /// </summary>
        internal static char[][] tableSet1;

        internal static char[] charSet1;

        internal static char[] charSet2;

        internal static string[] stringSet1;

        internal static char[] charSet3;

        internal static string[] stringSet2;

        internal static char[] charSet4;

        internal static char[] charSet5;

        internal static char[][] tableSet2;

        internal static char[][] tableSet3;

        internal static char[][] tableSet4;

        internal static char[][] tableSet5;

        internal static char[][] tableSet6;

        internal static char[][] tableSet7;

        internal static char[][] tableSet8;

        internal static char[][] tableSet9;

        internal static char[][] tableSet10;

        internal static char[][] tableSet11;
    } 
}
