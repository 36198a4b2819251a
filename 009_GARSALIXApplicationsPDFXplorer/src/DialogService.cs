/*
 * Parses a DialogService record with two arrays: a ushort array read inline after the header, and
 * a uint array read at an offset from the record start. ProcessTextFile uses the first array as
 * base indices into the second.
 */
using System.IO;
using BitMiracle.LibJpeg.Classic;
namespace GARSALIX.Applications.PDFXplorer
{
    class DialogService : ViewFactory
    {
        #region Init generated values
        internal DialogService()
            : base()
        {
            keywordsCount = QueueHelper.SearchFile(1661750);
        }
        #endregion

        internal uint[] CloseNode { get { return variableMap; } }

        ushort lockAvailable;
        ushort childNode;
        uint[] variableMap;
        ushort[] activeName;

        internal static DialogService UpdateXmlFile(Stream keywordsID, uint windowAvailable)
        {
            long firstCategory = keywordsID.Position;
            DialogService timerAction = new DialogService();

            if (windowAvailable > (uint)QueueHelper.SearchFile(1661738))
                timerAction.ConnectNode = (keywordsID.Position + windowAvailable > keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(1661742);

            timerAction.lockAvailable = AllocateOptions(keywordsID, ref timerAction.logToken);
            timerAction.childNode = AllocateOptions(keywordsID, ref timerAction.logToken);
            ushort columnHandle = AllocateOptions(keywordsID, ref timerAction.logToken);
            // The array is allocated with the count just read, so that HideRegistry can fill it
            // after the remaining header fields.
            timerAction.activeName = new ushort[columnHandle];
            ushort logTemplate = AllocateOptions(keywordsID, ref timerAction.logToken);
            timerAction.variableMap = new uint[logTemplate];
            // An offset from firstCategory to where the uint array's data starts.
            uint assemblyVersion = UnregisterAction(keywordsID, ref timerAction.logToken);
            // Fills activeName from the current position, so it has to follow the header reads and
            // come before the seek below.
            HideRegistry(keywordsID, timerAction.activeName, ref timerAction.logToken);

            long threadCount = keywordsID.Seek(firstCategory + assemblyVersion, (SeekOrigin)QueueHelper.SearchFile(1661746));
            // Reads variableMap only after the seek to firstCategory + assemblyVersion.
            ReducePage(keywordsID, timerAction.variableMap, ref timerAction.logToken);
            return timerAction;
        }

        /// <summary>
        /// Indexes variableMap at activeName[keywordsID] + windowAvailable. For example,
        /// activeName[3] = 10 and windowAvailable = 2 read variableMap[12]; any index out of range
        /// throws IndexOutOfRangeException.
        /// </summary>
        internal uint ProcessTextFile(int keywordsID, int windowAvailable)
        {
            int lastDialog = activeName[keywordsID] + windowAvailable;
            return variableMap[lastDialog];
        }
    }
}
