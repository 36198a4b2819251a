/*
 * Forwards commands to a BuilderSet. Each parameterless method reads the SaveComponent of
 * IncreaseDomain.CheckPlugin and derives one value from its ToggleDialog, BuildFile,
 * ToggleAssistant or DeleteDomain members. That value goes to the overload taking a double, which
 * passes it to a BuilderSet method. When IncreaseDomain is null these methods do nothing, while
 * methods without an overload forward directly with no null check.
 */
namespace GARSALIX.Applications.PDFXplorer {

    public class DirectoryLoader {

        /// <summary>
        /// Target of every call; the double parameters share this name, so the overloads reach the
        /// field through this.
        /// </summary>
        private BuilderSet keywordsID;

        internal DirectoryLoader(BuilderSet keywordsID) {
            this.keywordsID = keywordsID;
        }

        public void ExtractControl() {

            if (keywordsID.IncreaseDomain != null) {
                ExtractControl(keywordsID.IncreaseDomain.CheckPlugin.SaveComponent.ToggleDialog);
            }
        }

        public void ExtractControl(double keywordsID) {
            this.keywordsID.ConnectMethod(keywordsID);
        }

        public void SearchFile() {

            if (keywordsID.IncreaseDomain != null) {
                // The value is ToggleDialog plus BuildFile divided by a divisor from QueueHelper,
                // and it goes to DeleteProject.
                SearchFile(keywordsID.IncreaseDomain.CheckPlugin.SaveComponent.ToggleDialog + keywordsID.IncreaseDomain.CheckPlugin.SaveComponent.BuildFile / QueueHelper.ToggleAssistant(59741));
            }
        }

        public void SearchFile(double keywordsID) {
            this.keywordsID.DeleteProject(keywordsID);
        }

        public void RebuildToolbar() {

            if (keywordsID.IncreaseDomain != null) {
                // With ToggleDialog 10 and BuildFile 40, OpenVector receives 50.
                RebuildToolbar(keywordsID.IncreaseDomain.CheckPlugin.SaveComponent.ToggleDialog + keywordsID.IncreaseDomain.CheckPlugin.SaveComponent.BuildFile);
            }
        }

        public void RebuildToolbar(double keywordsID) {
            this.keywordsID.OpenVector(keywordsID);
        }

        public void ToggleDialog() {

            if (keywordsID.IncreaseDomain != null) {
                // Only ToggleAssistant is used, and it is passed unchanged to AllocateCondition.
                ToggleDialog(keywordsID.IncreaseDomain.CheckPlugin.SaveComponent.ToggleAssistant);
            }
        }

        public void ToggleDialog(double keywordsID) {
            this.keywordsID.AllocateCondition(keywordsID);
        }

        public void ToggleAssistant() {

            if (keywordsID.IncreaseDomain != null) {
                // Built like SearchFile but from ToggleAssistant and DeleteDomain, and sent to
                // ExtractOptions.
                ToggleAssistant(keywordsID.IncreaseDomain.CheckPlugin.SaveComponent.ToggleAssistant + keywordsID.IncreaseDomain.CheckPlugin.SaveComponent.DeleteDomain / QueueHelper.ToggleAssistant(59749));
            }
        }

        public void ToggleAssistant(double keywordsID) {
            this.keywordsID.ExtractOptions(keywordsID);
        }

        public void BuildFile() {

            if (keywordsID.IncreaseDomain != null) {
                // The undivided sum of ToggleAssistant and DeleteDomain goes to
                // UnregisterActivator.
                BuildFile(keywordsID.IncreaseDomain.CheckPlugin.SaveComponent.ToggleAssistant + keywordsID.IncreaseDomain.CheckPlugin.SaveComponent.DeleteDomain);
            }
        }

        public void BuildFile(double keywordsID) {
            this.keywordsID.UnregisterActivator(keywordsID);
        }

        /// <summary>
        /// This method and the four after it call BuilderSet directly and run whether or not
        /// IncreaseDomain is set.
        /// </summary>
        public void DeleteDomain() {
            keywordsID.GenerateDatabase();
        }

        public void DeployEditor() {
            keywordsID.Enable();
        }

        public void LoadOutline() {
            keywordsID.HideWindow();
        }

        public void ToggleBitmap() {
            keywordsID.JoinAction();
        }

        public void IncreaseXmlFile() {
            keywordsID.AttachDirectory();
        }

        public void OpenNetwork() {

            if (keywordsID.IncreaseDomain != null) {
                OpenNetwork(keywordsID.IncreaseDomain.CheckPlugin.SaveComponent.DeleteDomain);
            }
        }

        public void OpenNetwork(double keywordsID) {
            this.keywordsID.SearchMemory(keywordsID);
        }

        public void ListActivity() {

            if (keywordsID.IncreaseDomain != null) {
                ListActivity(keywordsID.IncreaseDomain.CheckPlugin.SaveComponent.BuildFile);
            }
        }

        public void ListActivity(double keywordsID) {
            this.keywordsID.CloseDisk(keywordsID);
        }

        public void AttachView() {

            if (keywordsID.IncreaseDomain != null) {
                // BuildFile and DeleteDomain are both passed unchanged to CloneIcon.
                AttachView(keywordsID.IncreaseDomain.CheckPlugin.SaveComponent.BuildFile, keywordsID.IncreaseDomain.CheckPlugin.SaveComponent.DeleteDomain);
            }
        }

        public void AttachView(double keywordsID, double windowAvailable) {
            this.keywordsID.CloneIcon(keywordsID, windowAvailable);
        }
    }
}
