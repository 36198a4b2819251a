/*
 * Wrapper that AspectService.CopyProcess builds for DomainSet records; CheckDialog returns the
 * stored record as a DomainSet, or null otherwise.
 */
namespace GARSALIX.Applications.PDFXplorer {
    public class ReferenceDictionary : AspectService {

        /// <summary>
        /// 初始化 ReferenceDictionary 類的新實例。
        /// </summary>
        public ReferenceDictionary(DomainSet keywordsID)
            : base(keywordsID) {
        }

        public DomainSet CheckDialog {
            get {
                return base.previousLock as DomainSet;
            }
        }
    }
}
