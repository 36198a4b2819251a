namespace GARSALIX.Components.PDF4NET.DigitalSignatures
{
    /// <summary>
    /// Data of the SignatureTimestampNeeded event (written from its uses): the digest to be
    /// timestamped and the DER timestamp request; the handler sets the response or the token.
    /// </summary>
    public class PDFTimeStampEventData
    {
        private byte[] digest;
        private byte[] request;
        private byte[] response;
        private byte[] token;

        internal PDFTimeStampEventData(byte[] digest, byte[] request)
        {
            this.digest = digest;
            this.request = request;
        }

        /// <summary>Digest of the data to timestamp.</summary>
        public byte[] Digest { get { return this.digest; } }

        /// <summary>RFC 3161 timestamp request to send to the timestamp server.</summary>
        public byte[] TimeStampRequest { get { return this.request; } }

        /// <summary>Full timestamp server response, set by the handler.</summary>
        public byte[] TimeStampResponse { get { return this.response; } set { this.response = value; } }

        /// <summary>Timestamp token, set by the handler instead of the response.</summary>
        public byte[] TimeStampToken { get { return this.token; } set { this.token = value; } }
    }
}
