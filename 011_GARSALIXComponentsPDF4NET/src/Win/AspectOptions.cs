/*
 * Represents an ASN.1 BOOLEAN whose DER form is always three bytes: the tag, a length of 1, and
 * 0xFF for true or 0x00 for false.
 */
using System;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class AspectOptions : GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Object
    {
        private bool cancelToken;

        internal AspectOptions(bool cancelToken)
        {
            this.tag = GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Tag.Boolean;
            this.cancelToken = cancelToken;
            this.derEncoded = new byte[] { (byte)tag, 1, cancelToken ? (byte)0xFF : (byte)0x00 };
            this.isObjectEncoded = true;
        }

        /// <summary>
        /// Only a first byte of exactly 0xFF reads as true, so any other value, including other
        /// nonzero bytes, becomes false and is re-encoded as 0x00. A null or empty array throws on
        /// indexing.
        /// </summary>
        internal AspectOptions(byte[] cancelToken)
        {
            this.tag = GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Tag.Boolean;
            this.cancelToken = cancelToken[0] == ((byte)0xFF);
            this.derEncoded = new byte[] { (byte)tag, 1, this.cancelToken ? (byte)0xFF : (byte)0x00 };
            this.isObjectEncoded = true;
        }

        public bool RebuildControl
        {
            get
            {
                return this.cancelToken;
            }
        }

        /// <summary>
        /// Matches the fixed three-byte encoding that both constructors build.
        /// </summary>
        internal override int RegisterPath()
        {
            return 3;
        }

        public override string ToString()
        {
            return this.cancelToken.ToString();
        }
    }
}
