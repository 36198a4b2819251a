/*
 * Declares shared static tables of characters and strings as jagged char arrays, flat char arrays
 * and string arrays on a partial class; none has an initializer here, so each field reads as null
 * until assigned.
 */
namespace Lexing {
    internal partial class CharacterTables {
        /// <summary>
        /// Each row is a separate char array, so rows may differ in length.
        /// </summary>
        internal static char[][] SymbolRows;
        internal static char[] WhitespaceChars;
        internal static char[] PunctuationChars;
        internal static string[] KeywordNames;
        internal static char[] OperatorChars;
        internal static string[] TypeNames;
        internal static char[] DigitChars;
        internal static char[] LetterChars;
        /// <summary>
        /// These tables share the jagged shape of SymbolRows, and indexing one while it is still
        /// null throws NullReferenceException.
        /// </summary>
        internal static char[][] CharTable6;
        internal static char[][] CharTable7;
        internal static char[][] CharTable8;
        internal static char[][] CharTable9;
        internal static char[][] CharTable10;
        internal static char[][] CharTable11;
        internal static char[][] CharTable12;
        internal static char[][] CharTable13;
        internal static char[][] CharTable14;
        internal static char[][] CharTable15;
    }
}
