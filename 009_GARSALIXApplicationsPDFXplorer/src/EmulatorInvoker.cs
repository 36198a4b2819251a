/*
 * Serializes a ClientSerializer to a file path or a stream. The path overloads open a FileStream
 * and pass it to the stream overloads. Overloads that take no flag pass a default from
 * QueueHelper. The stream overload creates an EmulatorInvoker around the NetworkContext, lets
 * DeployEditor set up the serializer's SearchNode settings, and then calls UncheckDevice to write.
 */
namespace GARSALIX.Applications.PDFXplorer {
 using System.IO;
 public class EmulatorInvoker : TextFileSerializer {
  private NetworkContext urlCollection;
  private EmulatorInvoker() {
  }
  public EmulatorInvoker(NetworkContext keywordsID) : this() {
   this.urlCollection = keywordsID;
  }
  public static void LoadOutline(ClientSerializer keywordsID, string windowAvailable, NetworkContext firstCategory) {
   LoadOutline(keywordsID, windowAvailable, firstCategory, QueueHelper.SearchFile(12064) != 0);
  }
  public static void LoadOutline(ClientSerializer keywordsID, string windowAvailable, NetworkContext firstCategory, bool lastHandler) {
   // The using block disposes the stream even when writing throws.
   using (System.IO.FileStream stream = new System.IO.FileStream(windowAvailable, (System.IO.FileMode) QueueHelper.SearchFile(12068), (System.IO.FileAccess) QueueHelper.SearchFile(12072), (System.IO.FileShare) QueueHelper.SearchFile(12076))) {
    LoadOutline(keywordsID, stream, firstCategory, lastHandler);
    stream.Flush();
    stream.Close();
   }
  }
  public static void LoadOutline(ClientSerializer keywordsID, System.IO.Stream windowAvailable, NetworkContext firstCategory) {
   LoadOutline(keywordsID, windowAvailable, firstCategory, QueueHelper.SearchFile(12080) != 0);
  }
  public static void LoadOutline(ClientSerializer keywordsID, System.IO.Stream windowAvailable, NetworkContext firstCategory, bool lastHandler) {
   EmulatorInvoker converter = new EmulatorInvoker(firstCategory);
   // Settings must be applied before UncheckDevice writes, or the output ignores them.
   converter.DeployEditor(keywordsID);
   keywordsID.UncheckDevice(windowAvailable, lastHandler);
  }
  internal override void DeployEditor(ClientSerializer keywordsID) {
   // AttachView is set in every case, before the context check.
   keywordsID.SearchNode.AttachView = QueueHelper.SearchFile(12084) != 0;
   // When a NetworkContext is supplied, the three settings below keep their current values.
   if (this.urlCollection != default(NetworkContext)) return;
   keywordsID.SearchNode.ExitProject = LineManager.ExtractControl(13896);
   keywordsID.SearchNode.CheckBookmark = "";
   keywordsID.SearchNode.ResolvePane = "";
  }
 }
}
