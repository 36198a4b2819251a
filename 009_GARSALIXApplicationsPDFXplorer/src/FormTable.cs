/*
 * Groups nine ushort constants valued 1 through 9 in declaration order on a class whose only other
 * member is an empty constructor.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Lookup type values.
    /// </summary>
    internal class FormTable
    {
        /// <summary>
        /// Being const, these values are copied into the code that uses them at compile time.
        /// </summary>
        internal const ushort keywordsID = 1;
        internal const ushort windowAvailable = 2;
        internal const ushort firstCategory = 3;
        internal const ushort lastHandler = 4;
        internal const ushort previousLock = 5;
        internal const ushort uriSet = 6;
        internal const ushort urlCollection = 7;
        internal const ushort urlLength = 8;
        internal const ushort firstPropStore = 9;

        /// <summary>
        /// Constructor
        /// </summary>
        public FormTable()
        {
        }
    }
}
