/*
 * Reads two consecutive ushort fields into a read-only ToolboxDictionary; PaneStack fills its
 * array with these.
 */
using System.IO;
using BitMiracle.LibJpeg.Classic;
namespace GARSALIX.Applications.PDFXplorer
{
    class ToolboxDictionary : ViewFactory
    {
        #region Init generated values
        internal ToolboxDictionary()
            : base()
        {
        }
        #endregion

        internal ushort FreeSelection { get { return versionSet; } }

        internal ushort SplitComponent { get { return parentNames; } }

        ushort versionSet;
        ushort parentNames;

        internal static ToolboxDictionary UpdateXmlFile(Stream keywordsID, uint windowAvailable)
        {
            ToolboxDictionary relatedPath = new ToolboxDictionary();
            // Sets the truncation flag only when the declared length exceeds a SearchFile
            // threshold; after that, the two fields are read without any check.
            if (windowAvailable > (uint)QueueHelper.SearchFile(1661730))
                relatedPath.ConnectNode = (keywordsID.Position + windowAvailable > keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(1661734);

            relatedPath.versionSet = AllocateOptions(keywordsID, ref relatedPath.logToken);
            relatedPath.parentNames = AllocateOptions(keywordsID, ref relatedPath.logToken);
            return relatedPath;
        }
    }
}
