/*
 * Holds a static short table that QueueHelper sizes and fills from fixed keys on first use.
 */
namespace GARSALIX.Applications.PDFXplorer
{
  public class AssistantTree
  {
    internal static short[] keywordsID = new short[QueueHelper.SearchFile(1463290)];
    static AssistantTree()
    {
      QueueHelper.BuildFile(AssistantTree.keywordsID, 1463294);
    }
    public AssistantTree()
    {
    }
  }
}		// end namespace
