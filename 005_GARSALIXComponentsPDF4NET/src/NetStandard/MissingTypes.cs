// Internal types that the 005 code names and that no part holds (no class under another name fits
// them), written from their uses. The enums carry the member names the code reads.
namespace GARSALIX.Components.PDF4NET.NetStandard {
// activeManager (integer) is 0: the xref readers test a token against 0.
internal enum ToolbarResolver { activeManager, fontSet, wrapperHeader, namesLength, nameSet, userDataDisposed, firstColor, currentHandler, colorPosition, lastSession, parentSyncObject, variableInstance, parentUri, addressInitialized, rootFilter, valuesPosition, generatorHeader, lastCaption, filterMap, reason, containerToken, keywordsAvailable, versionToken, firstUri }
internal enum IconQueue { messageHandle, addressInitialized, containerToken }
internal enum StoreConverter { valuesList, generatorList, lockLength, syncObjectID, uriInstance, rootUri, nodePosition, sessionEnabled }
internal enum ImageConverter { activeManager, parentSyncObject, currentHandler, variableInstance, filterMap }
internal enum IconInvoker { parentSyncObject, activeManager, variableInstance, parentUri, currentHandler, filterMap }
internal enum FileCollection { parentUri }
// Writes a stream's data into the save context (callers: DatabaseQueue.WriteNoCheck).
internal delegate void ClientFactory(System.IO.Stream source, QueueOptions options, long length);
// The 32-bit FNV-1a hash of a string, which AfmReader's AFM keyword switch dispatches on.
internal static class MemoryInfo {
    internal static uint SplitPackage(string text) {
        uint hash = 2166136261;
        if (text != null) foreach (char c in text) hash = (c ^ hash) * 16777619;
        return hash;
    }
}
}
