/*
 * Reads three consecutive ushort fields into a read-only EditorToken. PaneStack builds these and
 * keys its dictionary by the first field, FreeSelection.
 */
using System.IO;
using BitMiracle.LibJpeg.Classic;
namespace GARSALIX.Applications.PDFXplorer
{
    class EditorToken : ViewFactory
    {
        #region Init generated values
        internal EditorToken()
            : base()
        {
        }
        #endregion

        internal ushort FreeSelection { get { return versionSet; } }

        internal ushort RebuildComponent { get { return previousQuery; } }

        internal ushort ClearProcess { get { return timerInstance; } }

        ushort versionSet;
        ushort previousQuery;
        ushort timerInstance;

        internal static EditorToken UpdateXmlFile(Stream keywordsID, uint windowAvailable)
        {
            EditorToken directiveSet = new EditorToken();
            // Sets the truncation flag: whether the declared length would pass the end of the
            // stream, compared with a SearchFile value.
            if (windowAvailable > (uint)QueueHelper.SearchFile(1661722))
                directiveSet.ConnectNode = (keywordsID.Position + windowAvailable > keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(1661726);

            // The fields are read in order, so versionSet, the later dictionary key, always comes
            // first in the data.
            directiveSet.versionSet = AllocateOptions(keywordsID, ref directiveSet.logToken);
            directiveSet.previousQuery = AllocateOptions(keywordsID, ref directiveSet.logToken);
            directiveSet.timerInstance = AllocateOptions(keywordsID, ref directiveSet.logToken);
            return directiveSet;
        }
    }
}
