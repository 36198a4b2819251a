/*
 * Abstract base for layout strategies over a List<MenuItemEventArgs>, with defaults that treat the
 * whole list as one range and do no layout. A subclass's BuildFile writes each entry's
 * CheckDeployment and ChangeResource offsets, which DeployEditor reads afterwards, so DeployEditor
 * must run after BuildFile.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer {

    public abstract class PackageScope {

        /// <summary>
        /// 初始化 PackageScope 類的新實例。
        /// </summary>
        protected PackageScope() {
        }

        internal virtual int ToggleAssistant(List<MenuItemEventArgs> keywordsID, int windowAvailable, int firstCategory, double lastHandler) {
            return QueueHelper.SearchFile(59481);
        }

        internal virtual void DeleteDomain(List<MenuItemEventArgs> keywordsID, out int windowAvailable, out int firstCategory) {
            windowAvailable = QueueHelper.SearchFile(59485);
            // The default range runs from a start taken from QueueHelper up to the list's Count.
            firstCategory = keywordsID.Count;
        }

        internal virtual void DeployEditor(List<MenuItemEventArgs> keywordsID, int windowAvailable, int firstCategory) {
            for (int i = QueueHelper.SearchFile(59489); i < keywordsID.Count; i += QueueHelper.SearchFile(59493)) {
                // Adding the origin to each stored offset gives the entry's absolute BuildEmulator
                // and SelectFile.
                keywordsID[i].BuildEmulator = windowAvailable + keywordsID[i].CheckDeployment;
                keywordsID[i].SelectFile = firstCategory + keywordsID[i].ChangeResource;
            }
        }

        internal virtual MenuTree BuildFile(List<MenuItemEventArgs> keywordsID, int windowAvailable, int firstCategory, int lastHandler) {
            return default(MenuTree);
        }

        internal virtual bool LoadOutline(int keywordsID) {
            return false;
        }
    }
}
