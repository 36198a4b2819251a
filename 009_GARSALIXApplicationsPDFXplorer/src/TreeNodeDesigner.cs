using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Defines the incremental PDF file contents container
    /// </summary>
    public class TreeNodeDesigner : ConfigTable
    {
        /// <summary>
        /// Holds the handler containing new file content
        /// </summary>
        private GroupEditor urlCollection;

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeNodeDesigner" /> class
        /// </summary>
        public TreeNodeDesigner()
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1653249))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeNodeDesigner" /> class
        /// </summary>
        /// <param name="keywordsID">Cross reference handler instance containing new file content</param>
        public TreeNodeDesigner(GroupEditor keywordsID)
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1653253))
        {
            // Stored without a null check. The InsertActivity setter rejects null, but this
            // constructor does not.
            urlCollection = keywordsID;
        }

        /// <summary>
        /// Gets or sets a cross reference handler instance
        /// </summary>
        public GroupEditor InsertActivity
        {
            get
            {
                return urlCollection;
            }

            set
            {
                if (value == null)
                {
                    // Rejects null so that a cleared handler cannot silently skip the new xref
                    // data in PublishSolution.
                    throw new ArgumentNullException(LineManager.ExtractControl(346223));
                }

                urlCollection = value;
            }
        }

        /// <summary>
        /// Updates container state
        /// </summary>
        /// <param name="keywordsID">Stream to update state to</param>
        internal override void PublishSolution(System.IO.Stream keywordsID)
        {
            // With no handler, only the base state is written. The base call below always runs,
            // after any xref data.
            if (urlCollection != null)
            {
                // Write out new xref section data
                PaneSerializer.SearchFile(keywordsID, urlCollection.EditPage);

                // Write EOL after xref
                keywordsID.WriteByte((byte)QueueHelper.SearchFile(1653245));
            }

            // Resume base write mode
            base.PublishSolution(keywordsID);
        }
    }
}
