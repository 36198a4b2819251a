/*
 * Keeps a fixed list of SQL keywords in one static array, and nothing else. The class is an empty
 * instance with a parameterless constructor, so the list can be read without creating an object.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Internal, so the class and its keyword array are visible only inside this assembly.
    /// </summary>
    internal class SolutionScope
    {
        #region Static Readonly Properties

        /// <summary>
        /// Every entry is upper-case, so a case-sensitive comparison only matches upper-case input.
        /// The order is only near-alphabetical (END comes before ELSE, and UNIQUE before
        /// UNBOUNDED), so a lookup has to scan the array rather than binary-search it. Readonly
        /// fixes the field's reference, but single entries can still be assigned, and every reader
        /// of the shared array would see that change.
        /// </summary>
        internal static readonly string[] keywordsID = new string[] {
            "ALL",
            "AND",
            "ANY",
            "AS",
            "ASC",
            "AUTHORIZATION",
            "AVG",
            "BEGIN",
            "BETWEEN",
            "BY",
            "CASCADE",
            "CASE",
            "CAST",
            "CHECK",
            "COLLATE",
            "COMMIT",
            "CONSTRAINT",
            "CONTAINS",
            "COUNT",
            "CREATE",
            "CURRENT",
            "CURRENT_DATE",
            "CURRENT_TIME",
            "CURRENT_TIMESTAMP",
            "CURRENT_USER",
            "DATABASE",
            "DECLARE",
            "DELETE",
            "DESC",
            "DISTINCT",
            "DROP",
            "END",
            "ELSE",
            "ESCAPE",
            "EXISTS",
            "FAIL",
            "FOR",
            "FOREIGN",
            "FREETEXT",
            "FROM",
            "GO",
            "GOTO",
            "GRANT",
            "GROUP",
            "HAVING",
            "INDEX",
            "INNER",
            "INSERT",
            "INTERSECT",
            "INTO",
            "IS",
            "ISNULL",
            "JOIN",
            "KEY",
            "LEFT",
            "LIKE",
            "LIMIT",
            "MAX",
            "MIN",
            "MODIFY",
            "MULTIPLE",
            "NEXTVAL",
            "NOT",
            "NOTNULL",
            "NULL",
            "ON",
            "OPTION",
            "OR",
            "ORDER",
            "OUTER",
            "OVER",
            "PARTITION",
            "PRIMARY",
            "PROC",
            "PROCEDURE",
            "RAISE",
            "REFERENCES",
            "RETURN",
            "REVOKE",
            "RIGHT",
            "ROLLBACK",
            "ROW",
            "ROWS",
            "SELECT",
            "SEQUENCE",
            "SESSION_USER",
            "SET",
            "STATISTICS",
            "STDEV",
            "STDEVP",
            "SUM",
            "TABLE",
            "TEMP",
            "TEMPORARY",
            "THEN",
            "TO",
            "TOP",
            "TRIGGER",
            "TRUNCATE",
            "UNION",
            "UNIQUE",
            "UNBOUNDED",
            "UPDATE",
            "USER",
            "USING",
            "VALUES",
            "VAR",
            "VARP",
            "VIEW",
            "VIRTUAL",
            "WHEN",
            "WHERE",
            "WITH"
        };

        #endregion

        /// <summary>
        /// Empty because all of the class's data is static, so an instance carries no state of its
        /// own.
        /// </summary>
        public SolutionScope()
        {
        }
    }
}
