// Shells of internal types that the 005 code names and that no part holds (no class under another
// name fits them either). Their members are still to be written from their uses: the build's
// remaining errors name each missing member. The enums carry the member names the code reads.
namespace GARSALIX.Components.PDF4NET.NetStandard {
internal enum ToolbarResolver { fontSet, wrapperHeader, namesLength, nameSet, userDataDisposed, firstColor, activeManager, currentHandler, colorPosition, lastSession, parentSyncObject, variableInstance, parentUri, addressInitialized, rootFilter, valuesPosition, generatorHeader, lastCaption, filterMap, reason, containerToken, keywordsAvailable, versionToken, firstUri }
internal enum IconQueue { messageHandle, addressInitialized, containerToken }
internal enum StoreConverter { valuesList, generatorList, lockLength, syncObjectID, uriInstance, rootUri, nodePosition, sessionEnabled }
internal enum ImageConverter { activeManager, parentSyncObject, currentHandler, variableInstance, filterMap }
internal enum IconInvoker { parentSyncObject, activeManager, variableInstance, parentUri, currentHandler, filterMap }
internal enum FileCollection { parentUri }
internal class SolutionInfo {} internal class PartitionFactory {} internal class ReferenceStream {}
internal class ClientFactory {} internal class PageObjectMap {}
internal class ContextService {} internal class DriveTable {}
}
