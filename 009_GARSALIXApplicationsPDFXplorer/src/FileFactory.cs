/*
 * Holds ten independent boolean options, each read and written through one property whose name
 * differs from its backing field. The public constructor turns three configured numbers into
 * flags, where non-zero means true, and leaves the other seven false. The internal constructor
 * sets all ten to a single given value.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class FileFactory
    {
        private bool nextValues;

        private bool keywordsToken;

        private bool addressPosition;

        private bool outputCache;

        private bool parentValues;

        private bool childLock;

        private bool lastHandler;

        private bool parentPath;

        private bool outputPosition;

        private bool variableLength;

        public FileFactory()
        {
            // The defaults behind AddProject, IncreaseComponent and FormatSelection come from
            // AspectSettings values, not from literals here.
            outputPosition = AspectSettings.DisposeTreeNode(3468) != 0;
            variableLength = AspectSettings.DisposeTreeNode(3472) != 0;
            nextValues = AspectSettings.DisposeTreeNode(3476) != 0;
        }

        /// <summary>
        /// One argument sets all ten options at once, including the two internal ones, AddProject
        /// and IncreaseComponent.
        /// </summary>
        internal FileFactory(bool nextValues)
        {
            lastHandler = nextValues;
            parentValues = nextValues;
            childLock = nextValues;
            parentPath = nextValues;
            outputCache = nextValues;
            variableLength = nextValues;
            outputPosition = nextValues;
            addressPosition = nextValues;
            keywordsToken = nextValues;
            this.nextValues = nextValues;
        }

        public bool FormatSelection
        {
            get { return nextValues; }
            set { nextValues = value; }
        }

        public bool SplitProject
        {
            get { return keywordsToken; }
            set { keywordsToken = value; }
        }

        public bool ReduceGroup
        {
            get { return addressPosition; }
            set { addressPosition = value; }
        }

        public bool OrderOutline
        {
            get { return outputCache; }
            set { outputCache = value; }
        }

        public bool DisposeServer
        {
            get { return parentValues; }
            set { parentValues = value; }
        }

        public bool ReplaceRegistry
        {
            get { return childLock; }
            set { childLock = value; }
        }

        public bool BatchBuildToolbar
        {
            get { return lastHandler; }
            set { lastHandler = value; }
        }

        public bool RemovePartition
        {
            get { return parentPath; }
            set { parentPath = value; }
        }

        /// <summary>
        /// Unlike the public options, this one and IncreaseComponent can be changed only from
        /// within the assembly.
        /// </summary>
        internal bool AddProject
        {
            get { return outputPosition; }
            set { outputPosition = value; }
        }

        internal bool IncreaseComponent
        {
            get { return variableLength; }
            set { variableLength = value; }
        }
    }
}
