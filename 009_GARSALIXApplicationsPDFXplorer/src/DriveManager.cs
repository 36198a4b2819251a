/*
 * Wrapper that AspectService.CopyProcess builds for AspectStack records; AllocateNode returns the
 * stored record as an AspectStack, or null if it is another type.
 */
namespace GARSALIX.Applications.PDFXplorer {
    public class DriveManager : XmlFileStream {

        /// <summary>
        /// 初始化 DriveManager 類的新實例。
        /// </summary>
        public DriveManager(AspectStack keywordsID)
            : base(keywordsID) {
        }

        public AspectStack AllocateNode {
            get {
                return base.previousLock as AspectStack;
            }
        }
    }
}
