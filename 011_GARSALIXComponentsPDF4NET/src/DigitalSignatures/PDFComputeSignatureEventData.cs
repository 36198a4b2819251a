namespace GARSALIX.Components.PDF4NET.DigitalSignatures
{
    /// <summary>
    /// Event arguments provided for the compute signature process
    /// </summary>
    public class PDFComputeSignatureEventData
    {
        /// <summary>
        /// Computed hash for the blocks in the content to be signed
        /// </summary>
        private byte[] hashMsg;
        /// <summary>
        /// Special attributes message/digest to be signed
        /// </summary>
        private byte[] messageToSign;
        /// <summary>
        /// computed signature by the client
        /// </summary>
        private byte[] signature;

        /// <summary>
        /// Constrcutor
        /// </summary>
        /// <param name="hashMsg">Computed hash for the blocks in the content to be signed</param>
        /// <param name="messageToSign">Special attributes message/digest to be signed</param>
        internal PDFComputeSignatureEventData(byte[] hashMsg, byte[] messageToSign)
        {
            // The arrays are stored as given, not copied, so later changes by the caller show
            // through ContentHash and MessageToSign.
            this.hashMsg = hashMsg;
            this.messageToSign = messageToSign;
        }

        /// <summary>
        /// Gets computed hash for the blocks in the content to be signed
        /// </summary>
        public byte[] ContentHash
        {
            // Returns the stored array itself, so a handler that writes into it changes the data
            // other readers see.
            get { return hashMsg; }
        }

        /// <summary>
        /// Gets special attributes message/digest to be signed
        /// </summary>
        public byte[] MessageToSign
        {
            get { return messageToSign; }
        }

        /// <summary>
        /// Gets or sets computed signature by the client
        /// </summary>
        public byte[] Signature
        {
            // Stays null until the handler sets it; the event data itself never fills it in.
            get { return signature; }
            set { signature = value; }
        }
    }
}
