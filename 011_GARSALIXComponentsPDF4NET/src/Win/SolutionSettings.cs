namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Class SolutionSettings.
    /// </summary>
	internal class SolutionSettings : GARSALIX.Components.PDF4NET.Core.Cos.PDFCosObject
    {
        /// <summary>
        /// The source
        /// </summary>
        private string fontEnabled;

        /// <summary>
        /// Initializes a new instance of the <see cref="SolutionSettings" /> class.
        /// </summary>
        internal SolutionSettings()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SolutionSettings"/> class.
        /// </summary>
        /// <param name="pathDisposed">The source.</param>
        internal SolutionSettings(string pathDisposed)
        {
            ResolvePane = pathDisposed;
        }

        /// <summary>
        /// Gets or sets the source.
        /// </summary>
        /// <value>The source.</value>
        internal string ResolvePane
        {
            get { return fontEnabled; }
            set
            {
                // An empty string is rejected too, with the same ArgumentNullException as null.
                if (value == null || value.Length == 0)
                {
                    throw new System.ArgumentNullException(NetworkStream.PrintReference(266364));
                }

                fontEnabled = value;
            }
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            return fontEnabled;
        }

        /// <summary>
        /// To the PDF.
        /// </summary>
        /// <param name="pathDisposed">The PDF document.</param>
        internal override void IncreaseVector(SolutionDesigner pathDisposed, long dataHeader)
        {
            // The text from ToString is passed straight to the output stream.
            ClientToken.PrintReference(pathDisposed.ChangeNetwork, this.ToString());
        }

        /// <summary>
        /// Determines whether the specified object holds the same source.
        /// </summary>
        /// <param name="objectToMatch">The object to match.</param>
        /// <returns></returns>
        protected internal override bool IsLogicalMatch(GARSALIX.Components.PDF4NET.Core.Cos.PDFCosObject objectToMatch)
        {
            SolutionSettings hexString = objectToMatch as SolutionSettings;
            if (hexString == null)
            {
                return false;
            }

            // Two instances match when their text is equal by ordinal string comparison.
            return hexString.ResolvePane == ResolvePane;
        }
    }
}
