using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// COS null object
    /// </summary>
    /// <seealso cref="PDFCosObject"/>
    internal class AspectEditor : PDFCosObject
    {
        /// <summary>
        /// stored object.
        /// </summary>
        private object lineID;

        /// <summary>
        /// creates a new COS null object.
        /// </summary>
        internal AspectEditor()
        {
        }

        /// <summary>
        /// creates a new COS null object that stores the specified object.
        /// </summary>
        /// <param name="cancelCache">the object to store.</param>
        internal AspectEditor(object cancelCache)
        {
            // The stored object does not change output; this always writes the null keyword.
            lineID = cancelCache;
        }

        /// <summary>
        /// gets or sets the stored object.
        /// </summary>
        internal object ExitPage
        {
            get
            {
                return lineID;
            }
            set
            {
                lineID = value;
            }
        }

        /// <summary>
        /// returns <c>null</c>.
        /// </summary>
        /// <returns><c>null</c>.</returns>
        public override string ToString()
        {
            // Matches what is written to the PDF output.
            return "null";
        }

        /// <summary>
        /// writes this COS object to the output of the specified writer.
        /// </summary>
        /// <param name="cancelCache">the writer whose output receives this COS object.</param>
        /// <param name="messageLength">the object number.</param>
        internal override void JoinAspect(PaneInfo cancelCache, long messageLength)
        {
            // The object number is ignored because a null object has no indirect form of its own.
            ProcessList.RemoveWindow(cancelCache.TestIcon, "null");
        }
    }
}
