using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// The handler collection.
    /// </summary>
    public class DeploymentAttribute : System.Collections.ObjectModel.Collection<FunctionEventArgs>
    {
        #region PRIVATE FIELDS
        private ConnectionToken keywordsID;
        #endregion

        #region INTERNAL CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the DeploymentAttribute class.
        /// </summary>
        /// <param name="keywordsID">Parent context assigned to added items.</param>
        internal DeploymentAttribute(ConnectionToken keywordsID)
        {
            this.keywordsID = keywordsID;
        }


        #endregion

        #region OVERRIDES

        protected override void InsertItem(int index, FunctionEventArgs item)
        {
            // An item attached to another parent, or to none, is moved to this collection's parent
            // before it is added.
            if ((object.ReferenceEquals(this.keywordsID, item.ReplaceGroup) ? 1 : 0) == QueueHelper.SearchFile(48993))
            {
                item.ReplaceGroup = this.keywordsID;
            }
            // Duplicate inserts are ignored without an error, so each item appears at most once.
            if (this.IndexOf(item) == QueueHelper.SearchFile(48997))
            {
                base.InsertItem(index, item);
            }
        }

        #endregion
    }
}
