/*
 * Parses five ushort header fields into a StoreSettings. Three of them (reasonID, variableHandle,
 * logInitialized) are offsets from the record start to ResourceProvider, LineInfo and PluginLoader
 * sub-records, and each is seeked to just before its parse. channelDialog goes only to LineInfo.
 * The new StoreSettings itself is passed to PluginLoader, so that parser receives an object whose
 * currentOptions and fontEnabled are already set.
 */
using System.IO;
using BitMiracle.LibJpeg.Classic;
namespace GARSALIX.Applications.PDFXplorer
{
    class StoreSettings : ViewFactory
    {
        #region Init generated values
        internal StoreSettings()
            : base()
        {
            keywordsCount = QueueHelper.SearchFile(1662010);
        }
        #endregion

        internal ushort PublishToolbox { get { return keywordsID; } set { keywordsID = value; } }

        internal ushort DeployToolbox { get { return windowAvailable; } set { windowAvailable = value; } }

        internal ushort AddDialog { get { return reasonID; } set { reasonID = value; } }

        internal ushort PrintProcess { get { return variableHandle; } set { variableHandle = value; } }

        internal ushort DisconnectPage { get { return logInitialized; } set { logInitialized = value; } }

        internal ResourceProvider CheckQueue { get { return currentOptions; } set { currentOptions = value; } }

        internal LineInfo UpdateDevice { get { return fontEnabled; } set { fontEnabled = value; } }

        internal PluginLoader PrintMemory { get { return firstCancel; } set { firstCancel = value; } }

        ushort keywordsID;
        ushort windowAvailable;
        ushort reasonID;
        ushort variableHandle;
        ushort logInitialized;
        ResourceProvider currentOptions;
        LineInfo fontEnabled;
        PluginLoader firstCancel;

        internal static StoreSettings UpdateXmlFile(Stream keywordsID, uint windowAvailable, ConfigSite channelDialog)
        {
            // Captured before the header reads, because the three offsets are measured from here.
            long firstCategory = keywordsID.Position;
            StoreSettings managedProject = new StoreSettings();

            if (windowAvailable > (uint)QueueHelper.SearchFile(1661978))
                managedProject.ConnectNode = (keywordsID.Position + windowAvailable > keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(1661982);

            // The first two fields are only stored and exposed through PublishToolbox and
            // DeployToolbox.
            managedProject.keywordsID = AllocateOptions(keywordsID, ref managedProject.logToken);
            managedProject.windowAvailable = AllocateOptions(keywordsID, ref managedProject.logToken);
            managedProject.reasonID = AllocateOptions(keywordsID, ref managedProject.logToken);
            managedProject.variableHandle = AllocateOptions(keywordsID, ref managedProject.logToken);
            managedProject.logInitialized = AllocateOptions(keywordsID, ref managedProject.logToken);
            // Every nested parse seeks first, so it does not matter where the previous one left
            // the stream.
            long threadCount = keywordsID.Seek(firstCategory + managedProject.reasonID, (SeekOrigin)QueueHelper.SearchFile(1661986));
            managedProject.currentOptions = ResourceProvider.UpdateXmlFile(keywordsID, QueueHelper.SearchFile(1661990));
            long sandbox = keywordsID.Seek(firstCategory + managedProject.variableHandle, (SeekOrigin)QueueHelper.SearchFile(1661994));
            // channelDialog is passed through only to LineInfo.
            managedProject.fontEnabled = LineInfo.UpdateXmlFile(keywordsID, QueueHelper.SearchFile(1661998), channelDialog);
            long processingTimeout = keywordsID.Seek(firstCategory + managedProject.logInitialized, (SeekOrigin)QueueHelper.SearchFile(1662002));
            // Must stay last: at this point currentOptions and fontEnabled already hold their
            // parsed values in the object passed to PluginLoader.
            managedProject.firstCancel = PluginLoader.UpdateXmlFile(keywordsID, QueueHelper.SearchFile(1662006), null, managedProject);
            return managedProject;
        }
    }
}
