/*
 * Holds a count, a ProjectProvider and a string that are fixed when the object is built and
 * exposed through read-only properties.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    using System.CodeDom.Compiler;

    public class ImageList
    {
        private int counter;
        private ProjectProvider configuration;
        private string previousStatus;

        /// <summary>
        /// Internal, so only code in this assembly can create instances; no argument is checked, so
        /// null values are stored as given.
        /// </summary>
        internal ImageList(int counter, ProjectProvider configuration, string previousStatus)
        {
            this.counter = counter;
            this.configuration = configuration;
            this.previousStatus = previousStatus;
        }

        public int RebuildToolbar
        {
            get
            {
                return this.counter;
            }
        }

        public ProjectProvider ToggleDialog
        {
            get
            {
                return this.configuration;
            }
        }

        public string ToggleAssistant
        {
            get
            {
                return this.previousStatus;
            }
        }
    }
}
