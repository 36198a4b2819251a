/*
 * Parses three uint fields into a PackageTree. It then seeks to the third field as an offset from
 * a base position supplied by the caller and parses a QueueType there. The stream is left after
 * the QueueType data, not after the three uints.
 */
using System.IO;
using BitMiracle.LibJpeg.Classic;
namespace GARSALIX.Applications.PDFXplorer
{
    class PackageTree : ViewFactory
    {
        #region Init generated values
        internal PackageTree()
            : base()
        {
        }
        #endregion

        internal uint OrderControl { get { return lastWindow; } set { lastWindow = value; } }

        internal uint ExtractRegistry { get { return variableAvailable; } set { variableAvailable = value; } }

        internal uint ConnectServer { get { return activeLine; } set { activeLine = value; } }

        internal QueueType DetachEditor { get { return filterCount; } set { filterCount = value; } }

        uint lastWindow;
        uint variableAvailable;
        uint activeLine;
        QueueType filterCount;

        /// <summary>
        /// firstCategory is the start of the enclosing record; AssemblyFactory passes its own start
        /// position.
        /// </summary>
        internal static PackageTree UpdateXmlFile(Stream keywordsID, int windowAvailable, long firstCategory)
        {
            PackageTree containerSet = new PackageTree();

            if (windowAvailable > QueueHelper.SearchFile(1661778))
                containerSet.ConnectNode = (keywordsID.Position + windowAvailable > keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(1661782);

            containerSet.lastWindow = UnregisterAction(keywordsID, ref containerSet.logToken);
            containerSet.variableAvailable = UnregisterAction(keywordsID, ref containerSet.logToken);
            containerSet.activeLine = UnregisterAction(keywordsID, ref containerSet.logToken);
            // Target is firstCategory + activeLine (for example 200 + 40 = 240), taken against the
            // SeekOrigin given by SearchFile; the returned position is not used.
            long databaseDefault = keywordsID.Seek(firstCategory + containerSet.activeLine, (SeekOrigin)QueueHelper.SearchFile(1661786));
            containerSet.filterCount = QueueType.UpdateXmlFile(keywordsID, QueueHelper.SearchFile(1661790));
            return containerSet;
        }
    }
}
