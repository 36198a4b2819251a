/*
 * Holds an ASN.1 IA5String as a .NET string and builds its DER bytes in each constructor through
 * DerEncode, so the accessors read state that is already encoded. Text passes through ASCII
 * encoding both ways, so non-ASCII characters do not round-trip.
 */
using GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1;
using System;
using System.Text;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class DeviceCollection : Asn1Object
    {
        private string cancelToken;

        internal DeviceCollection(string cancelToken)
        {
            if (cancelToken == null)
                throw new ArgumentNullException(StubEventArgs.EnableReference(98348));
            this.tag = Asn1Tag.IA5String;
            this.cancelToken = cancelToken;
            this.DerEncode();
        }

        internal DeviceCollection(byte[] cancelToken)
        {
            this.tag = Asn1Tag.IA5String;
            // Null or empty input yields an empty string, which encodes as the tag and the length
            // bytes for zero, with no value bytes.
            if (cancelToken == null || cancelToken.Length == 0)
                this.cancelToken = "";
            else
                this.cancelToken = Encoding.ASCII.GetString(cancelToken);

            this.DerEncode();
        }

        public string RebuildControl
        {
            get
            {
                return this.cancelToken;
            }
        }

        protected override void DerEncode()
        {
            byte[] constructed = Encoding.ASCII.GetBytes(this.cancelToken);
            // The total size is the tag plus the value plus however many bytes GetLengthBytes
            // returns. For "abc" with a one-byte length, that is 1 + 3 + 1 = 5.
            int length = 1 + constructed.Length; //tag + value length
            byte[] lengthBytes = this.GetLengthBytes(constructed.Length);
            length += lengthBytes.Length;
            
            this.derEncoded = new byte[length];
            this.derEncoded[0] = (byte)this.tag;
            Array.Copy(lengthBytes, 0, this.derEncoded, 1, lengthBytes.Length);
            Array.Copy(constructed, 0, this.derEncoded, 1 + lengthBytes.Length, constructed.Length);
            this.isObjectEncoded = true;
        }
               
        internal override int RegisterPath()
        {
            // Reports the full encoded size, including the tag and length bytes, not just the
            // string length.
            return this.derEncoded.Length;
        }

        public override string ToString()
        {
            return this.cancelToken;
        }
    }
}
