namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Base class for tokens that are written by a DatabaseEditor.
    /// </summary>
    public abstract class BookmarkSerializer
    {
        private DatabaseEditor m_serializer;

        /// <summary>
        /// Creates a BookmarkSerializer.
        /// </summary>
        /// <param name="serializer">The serializer for this token.</param>
        public BookmarkSerializer(DatabaseEditor serializer)
        {
            // Every token must have a serializer; the QuoteServer and UpdateAction properties use
            // it without checking for null.
            if (serializer == null)
            {
                throw new System.ArgumentNullException(DeploymentProvider.FindCondition(365362),
                    DeploymentProvider.FindCondition(365383));
            }

            m_serializer = serializer;
        }

        /// <summary>
        /// Gets the serializer.
        /// </summary>
        public DatabaseEditor CheckMenuItem
        {
            get
            {
                return m_serializer;
            }
        }

        /// <summary>
        /// Gets the scalar values of the token.
        /// </summary>
        public double[] QuoteServer
        {
            get
            {
                // The array size comes from the serializer's scalar count. OrderClient fills it
                // starting at a looked-up offset.
                double[] values = new double[m_serializer.FormatConfig];
                OrderClient(values, FileStream.ProcessOutline(1319501));
                return values;
            }
        }

        /// <summary>
        /// Returns true if the objects are equal.
        /// </summary>
        /// <param name="obj">The object to compare.</param>
        /// <returns>True if the objects are equal.</returns>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>The hash code for the object.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        internal virtual int OrderClient(double[] input, int input_offset)
        {
            return FileStream.ProcessOutline(1319509);
        }

        internal bool ListDatabase(double[] input)
        {
            bool result = FileStream.ProcessOutline(1319513) != 0;
            return result;
        }

        /// <summary>
        /// Writes the token with its serializer.
        /// </summary>
        /// <returns>The written value.</returns>
        public virtual VectorService UpdateAction()
        {
            // UpdateAction writes the token's current scalars through the shared serializer
            // buffer.
            return m_serializer.SaveClient(QuoteServer);
        }

        /// <summary>
        /// Creates a copy of this token.
        /// </summary>
        /// <returns>The copy, or null.</returns>
        public virtual BookmarkSerializer LoadDrive()
        {
            return null;
        }
    }
}
