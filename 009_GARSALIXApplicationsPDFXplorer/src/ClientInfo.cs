/*
 * Overrides the StreamService members with fixed results: IncreaseComponent does nothing, both
 * int-returning members return an AspectSettings.DisposeTreeNode lookup, and the array and string
 * members return null.
 */
namespace GARSALIX.Applications.PDFXplorer;
internal class ClientInfo : StreamService
{
	public ClientInfo()
	{
    }
    internal override void IncreaseComponent(int nextValues, string keywordsToken)
    {

    }
    internal override int ReplaceRegistry(char nextValues)
	{
		// The argument is ignored; the result depends only on the fixed lookup key.
		return AspectSettings.DisposeTreeNode(2406638);
	}
    internal override char[] BatchBuildToolbar(int nextValues)
    {
        return null;
    }
    internal override byte[] RemovePartition(string nextValues)
    {
        return null;
    }
    internal override int RemovePartition(string nextValues, byte[] keywordsToken, int addressPosition)
	{
		return AspectSettings.DisposeTreeNode(2406642);
    }
    internal override string AddProject(byte[] nextValues, int keywordsToken, int addressPosition)
    {
        return null;
    }
}
