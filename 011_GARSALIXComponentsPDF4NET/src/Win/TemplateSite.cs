/*
 * Values are not contiguous: 9, 12, 256, 257, 258, 4096 and 4097.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    enum TemplateSite
    {
		userDataAvailable = 9, 
		uriDisposed = 12, 
		currentNode = 4096, 
		dataHandle = 256, 
		categoryEnabled = 257,
		handlerSet = 258,
		syncObjectDisposed = 4097     
    }
}
