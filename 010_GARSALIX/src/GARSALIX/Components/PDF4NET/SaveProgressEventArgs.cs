/*
 * Event data carrying one save progress value, set once through the constructor and read-only
 * afterwards.
 */
using System;

namespace GARSALIX.Components.PDF4NET
{
    /// <summary>
    /// Store PDF4NET save progress information.
    /// </summary>
    public class SaveProgressEventArgs: EventArgs
    {
        float progress = .0f;
        public SaveProgressEventArgs(float progress)
        {
            this.progress = progress;
        }

        public float Progress
        {
            get { return progress; }
        }
    }
}
