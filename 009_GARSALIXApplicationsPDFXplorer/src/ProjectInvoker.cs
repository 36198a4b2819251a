/*
 * Wrapper that AspectService.CopyProcess builds for SelectionToken records; DisableAddin returns
 * the stored record as a SelectionToken, or null otherwise.
 */
namespace GARSALIX.Applications.PDFXplorer {
    public class ProjectInvoker : AspectService {

        /// <summary>
        /// 初始化 ProjectInvoker 類的新實例。
        /// </summary>
        public ProjectInvoker(SelectionToken keywordsID)
            : base(keywordsID) {
        }

        public SelectionToken DisableAddin {
            get {
                return base.previousLock as SelectionToken;
            }
        }
    }
}
