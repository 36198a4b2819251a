/*
 * Sets flags and numbers for the inherited ComponentCollection logic during setup. It builds a
 * string from sessionCount plus an optional character from DeleteProject, and passes that string
 * with a prefix through ExtractOptions. The optional leading and trailing characters stay outside
 * the ExtractOptions call.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class ServerStream : ComponentCollection
    {
public ServerStream(){}public ServerStream(string keywordsID) : base(keywordsID) { }
protected override void ToggleXmlFile()
        {
            base.ToggleXmlFile();
            propStoreSet = (QueueHelper.SearchFile(1331773) != 0);
            addressList = (QueueHelper.SearchFile(1331777) != 0);
            int[] versions = new int[QueueHelper.SearchFile(1331781)];
            versions[QueueHelper.SearchFile(1331785)] = QueueHelper.SearchFile(1331789);
            versionSet = versions;
            childId = QueueHelper.SearchFile(1331793);
            activeLock = QueueHelper.SearchFile(1331797);
        }
protected override string AllocateCondition()
        {
            char[] tmpVariable = null;
            string header = "";
            
            if(captionDisposed)
            {
                tmpVariable = DeleteProject();
                // The result is indexed without a null check, so DeleteProject must return an
                // array whenever captionDisposed is true.
                header += tmpVariable[QueueHelper.SearchFile(1331801)];
            }
            return sessionCount +  header;
        }
protected override string OpenVector()
        {
             string tmpVariable = (previousQuery == 0 || !syncObjectCache) ? "" : new string(previousQuery, QueueHelper.SearchFile(1331805));
            string tmpVariable1 = (timerInstance == 0 || !syncObjectCache) ? "" : new string(timerInstance, QueueHelper.SearchFile(1331809));
            string pool = AllocateCondition();
            // Only the prefix and AllocateCondition output pass through ExtractOptions.
            return tmpVariable + ExtractOptions(LineManager.ExtractControl(1305) + pool) + tmpVariable1;
        }
    }
}
