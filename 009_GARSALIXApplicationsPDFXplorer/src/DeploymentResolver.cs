using System;
using System.Collections.Generic;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Defines the container for context entry of file trailer within PDF file
    /// </summary>
    public class DeploymentResolver : ConfigTable
    {
        /// <summary>
        /// Field for IDs dictionary
        /// </summary>
        private PdfDictionary windowAvailable;

        /// <summary>
        /// Field for Encrypt dictionary
        /// </summary>
        private GroupEditor firstCategory;

        /// <summary>
        /// Field for Info dictionary
        /// </summary>
        private PdfObject lastHandler;

        /// <summary>
        /// Field for ID arrays
        /// </summary>
        private byte[] previousLock;

        /// <summary>
        /// Cross reference handler supplied only through the internal constructor; ClearFile
        /// exposes it read-only and nothing else in this class assigns it.
        /// </summary>
        private ActionSet uriSet;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeploymentResolver"/> class
        /// </summary>
        public DeploymentResolver()
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1653237))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeploymentResolver"/> class
        /// </summary>
        /// <param name="keywordsID">File identifiers dictionary</param>
        /// <param name="windowAvailable">Original document id</param>
        public DeploymentResolver(PdfDictionary keywordsID, byte[] windowAvailable)
            : this(keywordsID, windowAvailable, (ActionSet)null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeploymentResolver"/> class
        /// </summary>
        /// <param name="keywordsID">File identifiers dictionary</param>
        /// <param name="windowAvailable">Original document id</param>
        /// <param name="firstCategory">Cross reference handler instance</param>
        internal DeploymentResolver(PdfDictionary keywordsID, byte[] windowAvailable, ActionSet firstCategory)
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1653241))
        {
            // Arguments are stored as given, with no null check; only the HideNode setter rejects
            // null.
            this.windowAvailable = keywordsID;
            previousLock = windowAvailable;
            uriSet = firstCategory;
        }

        /// <summary>
        /// Gets or sets a dictionary containing two byte-string file identifiers
        /// </summary>
        public PdfDictionary HideNode
        {
            get
            {
                return windowAvailable;
            }

            set
            {
                if (value == null)
                {
                    // The default constructor leaves this dictionary null. PublishSolution writes
                    // nothing at all while it stays null, so a null assigned here would silently
                    // drop the whole trailer.
                    throw new ArgumentNullException(LineManager.ExtractControl(423374));
                }

                windowAvailable = value;
            }
        }

        /// <summary>
        /// Gets or sets an encrypt dictionary
        /// </summary>
        public GroupEditor DeleteIcon
        {
            get
            {
                return firstCategory;
            }

            set
            {
                firstCategory = value;
            }
        }

        /// <summary>
        /// Gets or sets an information dictionary
        /// </summary>
        public PdfObject FormatRegistry
        {
            get
            {
                return lastHandler;
            }

            set
            {
                lastHandler = value;
            }
        }

        /// <summary>
        /// Gets or sets the document ID
        /// </summary>
        public byte[] CheckServer
        {
            get
            {
                return previousLock;
            }

            set
            {
                previousLock = value;
            }
        }

        /// <summary>
        /// Read-only. It stays null unless the internal constructor received a handler.
        /// </summary>
        public ActionSet ClearFile
        {
            get
            {
                return uriSet;
            }
        }

        /// <summary>
        /// Updates PDF document state
        /// </summary>
        /// <param name="keywordsID">Stream to publish a state to</param>
        internal override void PublishSolution(System.IO.Stream keywordsID)
        {
            if (windowAvailable != null)
            {
                // When the entry under childPath differs from the info dictionary, the outcome
                // rests on a fixed lookup value. Otherwise the entry is replaced only when an
                // encrypt dictionary is set.
                if (windowAvailable[AspectSettings.childPath] != lastHandler ? QueueHelper.SearchFile(1653197) != 0 : firstCategory != null)
                {
                    // Overwrites the dictionary entry with the encrypt dictionary. This must run
                    // before the loop below, so the written dictionary carries the replaced entry.
                    windowAvailable[AspectSettings.childPath] = (PdfObject)firstCategory;
                }
                // Write out dictionary beginning
                PaneSerializer.SearchFile(keywordsID, LineManager.ExtractControl(423405));

                // Create new write mode
                MethodStream writer = new MethodStream(
                    QueueHelper.SearchFile(1653201),
                    keywordsID,
                    new NodeType(),
                    QueueHelper.SearchFile(1653205) != 0);

                // Update dictionary
                foreach (KeyValuePair<GroupEditor, PdfObject> pair in windowAvailable.QuoteCondition)
                {
                    // Write out
                    PaneSerializer.SearchFile(keywordsID, pair.Key.EditPage);
                    // Separator byte between each key and its value.
                    keywordsID.WriteByte((byte)QueueHelper.SearchFile(1653209));
                    // Reference entries are written as a single number followed by a fixed suffix,
                    // not through the shared writer.
                    if (pair.Value is ReferenceManager)
                    {
                        // The array length and the slot index both come from lookups. The slot
                        // used must lie inside the allocated length.
                        long[] references = new long[QueueHelper.SearchFile(1653213)];
                        references[QueueHelper.SearchFile(1653217)] = ((ReferenceManager)pair.Value).BatchBuildEditor;
                        PaneSerializer.ToggleDialog(keywordsID, references);
                        PaneSerializer.SearchFile(keywordsID, LineManager.ExtractControl(423412));
                    }
                    else
                    {
                        // All other values go through the one writer created above, so every entry
                        // shares the same write settings.
                        pair.Value.WriteTo(writer, QueueHelper.SearchFile(1653221));
                    }

                    // Terminator byte after each entry, written for both value kinds.
                    keywordsID.WriteByte((byte)QueueHelper.SearchFile(1653225));
                }

                // Write out dictionary ending
                PaneSerializer.SearchFile(keywordsID, LineManager.ExtractControl(423419));

                // Start of the ID array
                keywordsID.Write(previousLock, QueueHelper.SearchFile(1653229), previousLock.Length);

                // The ID bytes are written from the lookup offset through to the end of the array.
                // previousLock must therefore be non-null whenever the IDs dictionary is set, or
                // this method throws.
                keywordsID.WriteByte((byte)QueueHelper.SearchFile(1653233));

                // Document trailer ending
                PaneSerializer.SearchFile(keywordsID, LineManager.ExtractControl(423426));
            }
        }
    }
}
