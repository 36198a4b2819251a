using System;

namespace GARSALIX.Components.PDF4NET.DigitalSignatures
{
    /// <summary>
    /// Event data for the get crl event 
    /// </summary>
    public class PDFCrlEventData
    {
        /// <summary>
        /// Crl url
        /// </summary>
        private string crlUrl;
        /// <summary>
        /// Byte array with the response of the CrlUrl
        /// </summary>
        private byte[] crlResponse;

        /// <summary>
        /// Contructor
        /// </summary>
        /// <param name="crlUrl">Crl url</param>
        internal PDFCrlEventData(string crlUrl)
        {
            // Stored as given; null or empty is not rejected here.
            this.crlUrl = crlUrl;
        }

        /// <summary>
        /// Gets Crl url
        /// </summary>
        public string CrlUrl
        {
            get { return crlUrl; }
        }

        /// <summary>
        /// Gets or sets Byte array with the response of the CrlUrl
        /// </summary>
        public byte[] CrlResponse
        {
            // Null until a handler sets it, so readers must treat null as no response downloaded.
            get { return crlResponse; }
            set { crlResponse = value; }
        }
    }
}
