using System;

namespace Events
{
    /// <summary>
    /// A plain holder: nothing here ties ImageData to Completed. Both are whatever the raiser sets.
    /// </summary>
    internal class ImageRenderEventArgs : EventArgs
    {
        bool completed;
        byte[] imageData;

        #region <<-------------------- Public Methods -------------------->>
        /// <summary>
        /// Gets whether the operation is completed
        /// </summary>
        public bool Completed
        {
            get { return completed; }
            set { completed = value; }
        }

        /// <summary>
        /// Gets or sets the image data.
        /// </summary>
        public byte[] ImageData
        {
            get { return imageData; }
            set { imageData = value; }
        }
        #endregion
    }
}
