using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Base class for any model or PDF objects that represent PDF specifications.
    /// </summary>
    public abstract class Editor
    {
        #region Public members

        /// <summary>
        /// Initializes a new Instance of the PdfObject class.
        /// </summary>
        protected Editor()
        {
        }

        /// <summary>
        /// Gets the Store associated with this PDFObject.
        /// </summary>
        /// <remarks>
        /// This is not a fully recursive copy routine. It does not mimic the functionality of the WriteXml
        /// or ToXml methods. i.e. the Store combinator does not have MethodStack objects added to it in this
        /// routine. It does how ever work in a polymorphic manner, so that calling give back an MethodStack or Seed
        /// list if those are the underlying objects represented by the Store.
        /// </remarks>
        /// <returns>A copy of the underlying Store.</returns>
        internal virtual StoreInfo DetachSolution
        {
            // The base class has no backing store, so it returns null. Subclasses that wrap a
            // store override this property.
            get {
                return null;
            }
        }

        #endregion Public members

        #region Internal Members

        /// <summary>
        /// Works out the true type of the object, and casts the Store to it, otherwise 
        /// returns a default class.
        /// </summary>
        /// <param name="wrapperSet">The Store associated with the document instruction.</param>
        internal static Editor AllocateStub(MethodStack wrapperSet)
        {
            Editor po = null;
            int k = wrapperSet.PublishAddin(ActivitySite.optionsInstance, FileStream.ProcessOutline(1413514));

            if (k == FileStream.ProcessOutline(1413518))
            {
                ToolbarResolver ef = new ToolbarResolver((object)wrapperSet as BookmarkStack);
                int j = wrapperSet.PublishAddin(ActivitySite.messageCollection, FileStream.ProcessOutline(1413526));

                if (j == FileStream.ProcessOutline(1413530))
                {
                    po = new GroupContext(FileStream.AllocateMenu(1413538), FileStream.AllocateMenu(1413546));
                    ((GroupContext)po).ReplaceFunction = ef;
                }
                else if (j == FileStream.ProcessOutline(1413534))
                {
                    po = new ContextLayout(FileStream.AllocateMenu(1413554), FileStream.AllocateMenu(1413562));
                    ((ContextLayout)po).ReplaceFunction = ef;
                }
            }
            else if (k == FileStream.ProcessOutline(1413522))
            {
                // Only a nested entry that is a MethodStack is accepted; any other object type
                // yields null.
                MethodStack EventManager = (object)wrapperSet[ActivitySite.lastContainer] as MethodStack;
                if (EventManager != null)
                {
                    Options io = Options.SaveClient(EventManager);
                    po = new SymbolDesigner(io);
                }
            }

            return po;
        }

        #endregion Internal Members
    }
}
