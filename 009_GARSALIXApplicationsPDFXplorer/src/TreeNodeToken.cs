/*
 * Wraps an ActivitySettings created by ToggleXmlFile and forwards picture, package, plugin,
 * template and bitmap queries to it, copying two of its values into its own inherited fields.
 * ToggleXmlFile must run before any other member, since filterMap is null until then.
 * RemoveToolbar reads an embedded entry of the wrapped resource as an AddinToken.
 */
using DevExpress.XtraTreeList;

namespace GARSALIX.Applications.PDFXplorer
{
    internal class TreeNodeToken:ControlStream
    {
        private ActivitySettings filterMap;

        public TreeNodeToken() 
        {
        }

        internal override ConnectionInfo[] BatchBuildPciture
        {
            get { return this.filterMap.BatchBuildPciture; }
        }

        internal ConditionScope ReplaceGroup
        {
            get { return (ConditionScope)QueueHelper.SearchFile(1088869); }
        }

        internal override ConnectionInfo ResolvePackage
        {
            get { return this.filterMap.ResolvePackage; }
            set { this.filterMap.ResolvePackage = value; }
        }

        /// <summary>
        /// Each call replaces the wrapped settings, so values read earlier through this token may
        /// no longer match. The return value comes from a looked-up value, not from the parse.
        /// </summary>
        internal bool ToggleXmlFile(string keywordsID)
        {
            this.filterMap = new ActivitySettings();
            this.filterMap.ToggleXmlFile(keywordsID);
            this.dataMap = this.filterMap.ReduceDrive;
            this.propStoreInitialized = this.filterMap.IncreasePage;

            return QueueHelper.SearchFile(1088873) != 0;
        }

        /// <summary>
        /// Returns null when the resource lacks the looked-up entry. Otherwise, the entry's bytes
        /// are loaded through a MemoryStream with a looked-up flag.
        /// </summary>
        internal AddinToken RemoveToolbar()
        {
            AddinToken a = null;
            ViewFactory b = this.filterMap.PublishResource.ReplaceFunction(QueueHelper.SearchFile(1088877));
            if (b != null)
            {
                a = new AddinToken();
                a.ToggleXmlFile(new System.IO.MemoryStream(b.LoadQueue), QueueHelper.SearchFile(1088881) != 0);
            }
            return a;
        }

        internal override int CheckPlugin(string keywordsID)
        {
            return this.filterMap.CheckPlugin(keywordsID);
        }

        internal override int UnregisterTemplate(int keywordsID)
        {
            return this.filterMap.UnregisterTemplate(keywordsID);
        }

        /// <summary>
        /// One specific keywordsID is swapped for another looked-up value. The ToolbarService is
        /// built over the wrapped settings rather than over this token.
        /// </summary>
        protected override GroupManager ProcessActivity(int keywordsID, double windowAvailable, OutlineStream firstCategory)
        {
            ToolbarService a = new ToolbarService(this.filterMap);

            if (keywordsID == QueueHelper.SearchFile(1088885))
                keywordsID = QueueHelper.SearchFile(1088889);
            GroupManager r1 = a.SearchFile(keywordsID, CloseVector.SaveComponent, windowAvailable, firstCategory);
            return r1;
        }

        internal override int FreeBitmap(int keywordsID)
        {
            return this.filterMap.FreeBitmap(keywordsID);
        }
    }
}
