using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Defines the incremental PDF file contents container
    /// </summary>
    public class BuilderService : ConfigTable
    {
        /// <summary>
        /// Holds the handler containing new file content
        /// </summary>
        private GroupEditor urlCollection;

        /// <summary>
        /// Contains the XRef section handler to use
        /// </summary>
        private PdfObject urlLength;

        /// <summary>
        /// Initializes a new instance of the <see cref="BuilderService" /> class
        /// </summary>
        public BuilderService()
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1653297))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BuilderService" /> class
        /// </summary>
        /// <param name="keywordsID">Cross reference handler instance containing new file content</param>
        /// <param name="windowAvailable">Cross reference handler instance containing update file content</param>
        public BuilderService(GroupEditor keywordsID, PdfObject windowAvailable)
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1653301))
        {
            // Stored as given. Either handler may be null here even though both setters reject
            // null.
            urlCollection = keywordsID;
            urlLength = windowAvailable;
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
                    throw new ArgumentNullException(LineManager.ExtractControl(346223));
                }

                urlCollection = value;
            }
        }

        /// <summary>
        /// Gets or sets a cross reference handler instance
        /// </summary>
        /// <remarks>Value should represent cross reference section or stream type
        /// only (regular type).</remarks>
        public PdfObject LoadReference
        {
            get
            {
                return urlLength;
            }

            set
            {
                if (value == null)
                {
                    // Both the null check and the type check below apply only through this setter,
                    // not through the constructor.
                    throw new ArgumentNullException(LineManager.ExtractControl(423433));
                }

                // Check value type
                if ((int)value.Kind == QueueHelper.SearchFile(1653257)
                    ? QueueHelper.SearchFile(1653269) != 0
                    : ((int)value.Kind == QueueHelper.SearchFile(1653261) ? 1 : 0) == QueueHelper.SearchFile(1653265))
                {
                    // Thrown when Kind fails the type test built from the lookup values.
                    // Such a value is never stored.
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(423433), LineManager.ExtractControl(423454));
                }

                urlLength = value;
            }
        }

        /// <summary>
        /// Updates container state
        /// </summary>
        /// <param name="keywordsID">Stream to update state to</param>
        internal override void PublishSolution(System.IO.Stream keywordsID)
        {
            // Create new write mode
            MethodStream writer = new MethodStream(
                QueueHelper.SearchFile(1653273),
                keywordsID,
                new NodeType(),
                QueueHelper.SearchFile(1653277) != 0);

            // Write out new xref section to stream
            if (urlCollection != null)
            {
                // The new section is written before the update section. Both share one writer, so
                // their order in the stream follows the order of these blocks.
                urlCollection.WriteTo(writer, QueueHelper.SearchFile(1653281));

                // Write EOL
                keywordsID.WriteByte((byte)QueueHelper.SearchFile(1653285));
            }

            // Write out update section data
            if (urlLength != null)
            {
                // Skipped when no update handler is set. An EOL byte follows only the parts
                // actually written.
                urlLength.WriteTo(writer, QueueHelper.SearchFile(1653289));

                // Write EOL
                keywordsID.WriteByte((byte)QueueHelper.SearchFile(1653293));
            }

            // Resume base write mode
            base.PublishSolution(keywordsID);
        }
    }
}
