namespace GARSALIX.Components.PDF4NET.DigitalSignatures
{
    /// <summary>
    /// Ocsp event data send with events to receive Ocsp response.
    /// </summary>
    public class PDFOcspEventData
    {
        private string url;
        private byte[] request;

        internal PDFOcspEventData(string url, byte[] request)
        {
            this.url = url;
            this.request = request;            
        }

        /// <summary>
        /// Gets Ocsp Url.
        /// </summary>
        /// <value>
        /// Ocsp Url.
        /// </value>
        public string OcspUrl
        {
            get
            {
                return this.url;
            }
        }

        /// <summary>
        /// Gets Ocsp request.
        /// </summary>
        /// <value>
        /// Ocsp request.
        /// </value>
        public byte[] OcspRequest
        {
            get
            {
                return this.request;
            }            
        }

        private byte[] response;

        /// <summary>
        /// Gets/Sets Ocsp response.
        /// </summary>
        /// <value>
        /// Ocsp response.
        /// </value>
        public byte[] OcspResponse
        {
            get
            {
                return this.response;
            }

            set
            {
                this.response = value;
            }
        }
    }
}
