using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Contains information about a bookmark.
    /// </summary>	
    public class AssistantTable : ConfigTable
	{
        ViewEditor windowWrapper;
        GroupEditor bookmarkId;
        ActionSet firstCategory;
        DriveLayout oUri;

        /// <summary>
        /// Initializes a new instance of AssistantTable class.
        /// </summary>
        public AssistantTable()
            : base((PDFContentStreamOperatorType)QueueHelper.SearchFile(1653817))
        {
        }

        /// <summary>
        /// Initializes a new instance of AssistantTable class with specified Id.
        /// </summary>
        /// <param name="bookmarkID">Bookmark ID.</param>
        public AssistantTable(GroupEditor bookmarkID)
            : this(bookmarkID, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of AssistantTable class.
        /// </summary>
        /// <param name="bookmarkID">Bookmark ID.</param>
        /// <param name="window">Window.</param>
        /// <param name="childs">Child bookmarks</param>
        internal AssistantTable(GroupEditor bookmarkID, ViewEditor window, ActionSet childs)
            : base((PDFContentStreamOperatorType)QueueHelper.SearchFile(1653821))
        {
            bookmarkId = bookmarkID;
            windowWrapper = window;
            firstCategory = childs;
        }

        /// <summary>
        /// Returns identifier of this bookmark.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="value"/> is null.
        /// </exception>
        /// <value><see cref="GroupEditor"/> object that represent an bookmark id.</value>
        public GroupEditor SplitBookmark
        {
            get { return bookmarkId; }
            set
            {
                // Only this setter rejects null; the constructors store a null identifier as
                // given.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                bookmarkId = value;
            }
        }

        /// <summary>
        /// Returns a child bookmark list
        /// </summary>
        public ActionSet ClearFile
        {
            // Null when the entry was created without child entries.
            get { return firstCategory; }
        }

        /// <summary>
        /// Returns action.
        /// </summary>
        public DriveLayout DisableEmulator
        {
            get
            {
                // The action is built on first read and cached. Without a window it stays null,
                // and if the build returns null it is tried again on the next read.
                if (oUri == null && windowWrapper != null)
                {
                    oUri = WindowLoader.ExtractControl(windowWrapper);
                }
                return oUri;
            }
        }

        internal override void PublishSolution(Stream outStream)
        {
            // An entry with no identifier writes nothing, not even the base output.
            if (bookmarkId != null)
            {
                // The identifier goes first, then the separator byte, then the base output;
                // changing this order changes the written layout.
                PaneSerializer.SearchFile(outStream, bookmarkId.EditPage);
                outStream.WriteByte((Byte)QueueHelper.SearchFile(1653813));
                base.PublishSolution(outStream);
            }
        }
    }
}
