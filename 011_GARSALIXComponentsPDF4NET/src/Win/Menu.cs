/*
 * Token kinds reported by the scanner's AttachSymbol in AspectToken.HandleStream, numbered 0 to
 * 23. That loop acts on EOF, ERROR, ARRAY_OPEN, ARRAY_CLOSE, HEXSTRING and KEYWORD and skips the
 * rest.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    #region Enum Menu

    internal enum Menu
    {
        NONE = 0,
        INTEGER = 1,
        REAL = 2,
        STRING = 3,
        NAME = 4,
        BOOLEAN = 5,
        NULL = 6,
        DICT_OPEN = 7,
        DICT_CLOSE = 8,
        PROC_OPEN = 9,
        EOF = 10,
        COMMENT = 11,
        WHITESPACE = 12,
        KEYWORD = 13,
        ERROR = 14,
        PROC_CLOSE = 15,
        REFERENCE = 16,
        OPERATOR = 17,
        ARRAY_OPEN = 18,
        ARRAY_CLOSE = 19,
        IMMEDIATE_NAME = 20,
        BINARY = 21,
        UNKNOWN = 22,
        HEXSTRING = 23
    }

    #endregion
}
