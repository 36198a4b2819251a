/*
 * Wraps a file specification held in a ToolboxLayout dictionary and exposes its embedded content,
 * a string value, two timestamps and an optional BitmapStream of extra properties. Content, the
 * second string and both timestamps live in a DriveService reached through
 * data.AllocateQueue.UncheckView. Each setter of these creates any missing link in that chain
 * before writing, while each getter falls back to null or DateTime.MinValue when its test before
 * the read fails. PublishPciture writes a changed value into both the dictionary and the separate
 * AddinCollection, and ReduceGroup keeps the attributes field and the dictionary entry under
 * ConfigDictionary.cancelToken in step.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    using System;

    public class DatabaseSet
    {
        /// <summary>
        /// Holds the dictionary data of the file specification.
        /// </summary>
        private ToolboxLayout data;

        /// <summary>
        /// Receives a copy of each changed PublishPciture value; both constructors that do not
        /// chain start it empty, and the dictionary constructor does not restore it from the stored
        /// properties.
        /// </summary>
        private AddinCollection dataString;

        /// <summary>
        /// Stays null until the dictionary constructor finds a table under
        /// ConfigDictionary.cancelToken or ReduceGroup assigns one.
        /// </summary>
        private BitmapStream attributes;

        /// <summary>
        /// The container which stores this object.
        /// </summary>
        private AssemblyDictionary container;

        /// <summary>
        /// Initializes an instance of the <see cref="DatabaseSet"/> class.
        /// </summary>
        public DatabaseSet()
        {
            // Builds the chain ToolboxLayout, ClientEventArgs, DriveService up front, so the date
            // setters below find every link in place and create nothing.
            DriveService fsData = new DriveService();
            ClientEventArgs efData = new ClientEventArgs();
            efData.UncheckView = fsData;
            this.data = new ToolboxLayout();
            this.data.AllocateQueue = efData;
            this.dataString = new AddinCollection();
            // One DateTime.Now reading feeds both dates so they start equal; two separate calls
            // could differ by a tick.
            DateTime now = DateTime.Now;
            this.FormatSelection = now;
            this.SplitProject = now;
        }

        /// <summary>
        /// Initializes an instance of the <see cref="DatabaseSet"/> class from the dictionary data.
        /// </summary>
        /// <param name="properties">The dictionary entry of the file specification.</param>
        internal DatabaseSet(AddinStack properties)
        {
            this.dataString = new AddinCollection();
            this.data = new ToolboxLayout(properties);
            // The as cast yields null when the entry is missing or holds another type, so
            // attributes stays null instead of an exception being thrown.
            AddinStack efTable = properties[ConfigDictionary.cancelToken] as AddinStack;
            if (efTable != null)
            {
                this.attributes = new BitmapStream(efTable);
            }

            // Dates are set to the current time only when the dictionary holds no stored dates.
            if (this.data.AllocateQueue == null || this.data.AllocateQueue.UncheckView == null)
            {
                DateTime now = DateTime.Now;
                this.FormatSelection = now;
                this.SplitProject = now;
            }
        }

        /// <summary>
        /// Initializes an instance of the <see cref="DatabaseSet"/> class from the file content.
        /// </summary>
        /// <param name="content">Content of the file.</param>
        internal DatabaseSet(byte[] content)
            : this()
        {
            // Runs after this(), so the DriveService chain already exists; the setter rejects null
            // with ArgumentNullException and stamps both dates again with the time of assignment.
            this.GenerateOutline = content;
        }

        /// <summary>
        /// Gets or sets dictionary data of the file specification.
        /// </summary>
        internal ToolboxLayout DetachView
        {
            get { return this.data; }
            set { this.data = value; }
        }

        /// <summary>
        /// Assigning replaces the object that later PublishPciture changes are written into.
        /// </summary>
        internal AddinCollection AllocateQueue
        {
            get { return this.dataString; }
            set { this.dataString = value; }
        }

        /// <summary>
        /// Gets or sets the content of the file.
        /// </summary>
        public byte[] GenerateOutline
        {
            get
            {
                byte[] temp = null;
                // Because && binds tighter than ?:, when data and its AllocateQueue both exist the
                // read depends only on whether the DriveService is present; otherwise the
                // AspectSettings value alone decides.
                if (this.data != null && this.data.AllocateQueue != null ? this.data.AllocateQueue.UncheckView != null : AspectSettings.DisposeTreeNode(13052) != 0)
                {
                    temp = this.data.AllocateQueue.UncheckView.DisposeTreeNode;
                }

                return temp;
            }

            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException(TextFileSerializer.ShowBuilder(1674));
                }

                if (this.data == null)
                {
                    this.data = new ToolboxLayout();
                }

                if (this.data.AllocateQueue == null)
                {
                    this.data.AllocateQueue = new ClientEventArgs();
                }

                if (this.data.AllocateQueue.UncheckView == null)
                {
                    this.data.AllocateQueue.UncheckView = new DriveService();
                }

                this.data.AllocateQueue.UncheckView.DisposeTreeNode = value;
                // Setting content refreshes both timestamps: DetachView is what FormatSelection
                // reads and AllocateQueue is what SplitProject reads.
                this.data.AllocateQueue.UncheckView.DetachView = DateTime.Now;
                this.data.AllocateQueue.UncheckView.AllocateQueue = DateTime.Now;
            }
        }

        /// <summary>
        /// Gets or sets the value of the file specification.
        /// </summary>
        public string PublishPciture
        {
            get
            {
                return this.data.UncheckView;
            }

            set
            {
                // Skipping unchanged values means dataString only sees real changes.
                if (value != this.PublishPciture)
                {
                    this.data.UncheckView = value;
                    this.dataString.CheckOutline = value;
                }
            }
        }

        public string UnregisterPage
        {
            get
            {
                string temp = null;
                // Same precedence as in GenerateOutline: the AspectSettings value decides only
                // when data or its AllocateQueue is missing.
                if (this.data != null && this.data.AllocateQueue != null ? this.data.AllocateQueue.UncheckView != null : AspectSettings.DisposeTreeNode(13056) != 0)
                {
                    temp = this.data.AllocateQueue.UncheckView.UncheckView;
                }

                return temp;
            }

            set
            {
                if (this.data == null)
                {
                    this.data = new ToolboxLayout();
                }

                if (this.data.AllocateQueue == null)
                {
                    this.data.AllocateQueue = new ClientEventArgs();
                }

                if (this.data.AllocateQueue.UncheckView == null)
                {
                    this.data.AllocateQueue.UncheckView = new DriveService();
                }

                this.data.AllocateQueue.UncheckView.UncheckView = value;
                // Changing this string refreshes only the timestamp read by SplitProject;
                // FormatSelection keeps its value.
                this.data.AllocateQueue.UncheckView.AllocateQueue = DateTime.Now;
            }
        }

        public string LoadMenu
        {
            set
            {
                this.data.DetachView = value;
                // SplitProject's setter builds the DriveService chain if it is missing, so this
                // refresh works even when no content was ever set.
                this.SplitProject = DateTime.Now;
            }
            get { return this.data.DetachView; }
        }

        /// <summary>
        /// Backed by DriveService.DetachView; the GenerateOutline setter refreshes it as well.
        /// </summary>
        public DateTime FormatSelection
        {
            get
            {
                DateTime temp = DateTime.MinValue;
                if (this.data != null && this.data.AllocateQueue != null ? this.data.AllocateQueue.UncheckView != null : AspectSettings.DisposeTreeNode(13060) != 0)
                {
                    temp = this.data.AllocateQueue.UncheckView.DetachView;
                }

                return temp;
            }

            set
            {
                if (this.data == null)
                {
                    this.data = new ToolboxLayout();
                }

                if (this.data.AllocateQueue == null)
                {
                    this.data.AllocateQueue = new ClientEventArgs();
                }

                if (this.data.AllocateQueue.UncheckView == null)
                {
                    this.data.AllocateQueue.UncheckView = new DriveService();
                }

                this.data.AllocateQueue.UncheckView.DetachView = value;
            }
        }

        /// <summary>
        /// Backed by DriveService.AllocateQueue; the GenerateOutline, UnregisterPage and LoadMenu
        /// setters refresh it as well.
        /// </summary>
        public DateTime SplitProject
        {
            get
            {
                DateTime temp = DateTime.MinValue;
                if (this.data != null && this.data.AllocateQueue != null ? this.data.AllocateQueue.UncheckView != null : AspectSettings.DisposeTreeNode(13064) != 0)
                {
                    temp = this.data.AllocateQueue.UncheckView.AllocateQueue;
                }

                return temp;
            }

            set
            {
                if (this.data == null)
                {
                    this.data = new ToolboxLayout();
                }

                if (this.data.AllocateQueue == null)
                {
                    this.data.AllocateQueue = new ClientEventArgs();
                }

                if (this.data.AllocateQueue.UncheckView == null)
                {
                    this.data.AllocateQueue.UncheckView = new DriveService();
                }

                this.data.AllocateQueue.UncheckView.AllocateQueue = value;
            }
        }

        public BitmapStream ReduceGroup
        {
            get
            {
                return this.attributes;
            }

            set
            {
                // The reference-equality result is turned into 0 or 1 and compared with an
                // AspectSettings value, and that comparison decides whether the assignment goes
                // ahead.
                if ((this.attributes == value ? 1 : 0) == AspectSettings.DisposeTreeNode(13068))
                {
                    this.attributes = value;
                    if (this.attributes != null)
                    {
                        // Stores the BitmapStream's own table rather than a copy, so later edits
                        // through its indexer show up in the specification dictionary without
                        // another assignment.
                        this.data.DisposeTreeNode[ConfigDictionary.cancelToken] = this.attributes.ShowBuilder;
                    }
                    else
                    {
                        // Assigning null also clears the dictionary entry, so the stored data
                        // stops carrying the old attribute table.
                        this.data.DisposeTreeNode[ConfigDictionary.cancelToken] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the container which stores this object.
        /// </summary>
        public AssemblyDictionary OrderOutline
        {
            get
            {
                return this.container;
            }

            set
            {
                this.container = value;
            }
        }
    }
}
