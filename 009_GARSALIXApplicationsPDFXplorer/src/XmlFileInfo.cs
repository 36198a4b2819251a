/*
 * Wraps an ActivatorFactory and, when that factory is a MemoryDesigner, copies its ChangeResource
 * flag and its CheckDeployment.CheckDialog array once, at construction time.
 */
using System;
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class XmlFileInfo
    {

        private ActivatorFactory keywordsID;
        private int[] windowAvailable;
        private bool firstCategory;
        private bool lastHandler;


        /// <summary>
        /// Null is accepted here, unlike in the ToggleDialog setter; a factory that is not a
        /// MemoryDesigner leaves BuildFile false and ToggleAssistant null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public XmlFileInfo(ActivatorFactory keywordsID)
        {
            this.keywordsID = keywordsID;
            MemoryDesigner infoDesigner = keywordsID as MemoryDesigner;
            if (infoDesigner != null)
            {
                firstCategory = infoDesigner.ChangeResource;
                windowAvailable = infoDesigner.CheckDeployment.CheckDialog;
            }
            // Set from a lookup whatever the factory's type.
            lastHandler = QueueHelper.SearchFile(91246) != 0;
        }


        #region - Accessors -

        [EditorBrowsable(EditorBrowsableState.Never)]
        public ActivatorFactory ToggleDialog
        {
            get { return keywordsID; }
            // Assigning a new factory does not refresh BuildFile or ToggleAssistant; they keep the
            // values copied from the constructor's factory.
            set
            {
                if (value == null)
                    throw new ArgumentNullException(LineManager.ExtractControl(350945));

                keywordsID = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public int[] ToggleAssistant
        {
            get { return windowAvailable; }
            set { windowAvailable = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool BuildFile
        {
            get { return firstCategory; }
            set { firstCategory = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool DeleteDomain
        {
            get { return lastHandler; }
            set { lastHandler = value; }
        }

        #endregion

    }
}
