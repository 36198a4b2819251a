/*
 * Declares a plain data holder with no behaviour. One field has its own type, so instances can
 * link to one another, and its two list fields stay null until they are assigned.
 */
using System.Collections.Generic;
namespace GARSALIX.Applications.PDFXplorer
{
    internal class DatabaseType
    {
        internal LineList keywordsID;

        internal DatabaseType windowAvailable;

        internal byte[] firstCategory;

        internal int lastHandler;

        internal uint previousLock;

        internal uint uriSet;

        internal NetworkTree urlCollection;

        internal byte urlLength;

        internal int firstPropStore;

        internal int linePosition;

        internal List<ConditionTable> managerCache;

        internal int activeWrapper;

        internal int nextUrl;

        internal int activePropStore;

        internal int rootVariable;

        internal List<SolutionDesigner> versionMap;
    }
}
