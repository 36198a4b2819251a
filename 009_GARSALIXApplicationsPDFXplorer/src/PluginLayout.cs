namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represents a token that holds an index into a ViewSettings list.
    /// </summary>
    public class PluginLayout
        : BookmarkSerializer
    {
        private int m_offset = 0;

        /// <summary>
        /// Creates a PluginLayout.
        /// </summary>
        /// <param name="readWindow">The wrapped list.</param>
        public PluginLayout(ViewSettings readWindow)
            : base(readWindow)
        {
            if (readWindow == null)
            {
                throw new System.ArgumentNullException("listBase",
                    DeploymentProvider.FindCondition(365802));
            }
        }

        /// <summary>
        /// Gets or sets the CaptureWindow.
        /// </summary>
        public int ReplaceWindow
        {
            get
            {
                return m_offset;
            }
            set
            {
                ViewSettings baseWindow = this.CheckMenuItem as ViewSettings;

                // The check tests the incoming value against the list bounds. Also, baseWindow is
                // null if the serializer is not a ViewSettings.
                if ((value < 0) || (value >= baseWindow.RemoveTreeNode))
                {
                    throw new System.ArgumentOutOfRangeException("CaptureWindow",
                        DeploymentProvider.FindCondition(366511));
                }

                this.m_offset = value;
            }
        }

        /// <summary>
        /// Returns true if the objects are equal.
        /// </summary>
        /// <param name="obj">The object to compare.</param>
        /// <returns>True if the objects are equal.</returns>
        public override bool Equals(object obj)
        {
            PluginLayout newOptions = obj as PluginLayout;

            if (newOptions == null)
            {
                return false;
            }

            if (newOptions.CheckMenuItem.Equals(this.CheckMenuItem) == false)
            {
                return false;
            }

            return newOptions.ReplaceWindow == this.m_offset;

        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>The hash code for the object.</returns>
        public override int GetHashCode()
        {
            // Hashing only the offset is consistent with Equals, because tokens that are equal
            // have the same offset.
            return this.m_offset.GetHashCode();
        }

        /// <summary>
        /// Creates a new PluginLayout with the same values as this instance.
        /// </summary>
        /// <returns>A PluginLayout value.</returns>
        public override BookmarkSerializer LoadDrive()
        {
            PluginLayout newOptions = new PluginLayout(
                this.CheckMenuItem as ViewSettings);

            // The offset is copied directly, so cloning does not depend on the list's contents.
            newOptions.m_offset = this.m_offset;

            return newOptions;
        }

        internal override int OrderClient(double[] input, int input_offset)
        {
            // A single scalar: the index is widened to double.
            input[input_offset] = this.m_offset;
            return 1;
        }
    }
}
