/*
 * Holds five values of mixed types in private fields, each read and written through a matching
 * internal property with no validation or side effects.
 */
namespace GARSALIX.Applications.PDFXplorer
{    public class LineTree
   {
      private ToolbarType keywordsID;
      private StreamConverter windowAvailable;
      private uint firstCategory;
      private double lastHandler;
      private int previousLock;
      /// <summary>
      /// Sets no field, so the three numeric fields start at zero.
      /// </summary>
      internal LineTree() { }
      /// <summary>
      /// Property and field names differ, so match them by type and pairing.
      /// </summary>
      internal ToolbarType ToggleAssistant { get { return keywordsID; } set { keywordsID = value; } }
      internal StreamConverter BuildFile { get { return windowAvailable; } set { windowAvailable = value; } }
      internal uint DeleteDomain { get { return firstCategory; } set { firstCategory = value; } }
      internal double DeployEditor { get { return lastHandler; } set { lastHandler = value; } }
      internal int LoadOutline { get { return previousLock; } set { previousLock = value; } }
   }
}
