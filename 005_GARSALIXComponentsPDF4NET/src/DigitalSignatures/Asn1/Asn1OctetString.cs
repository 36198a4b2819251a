/*
 * Wraps a byte array as a DER OCTET STRING. The constructor builds the complete tag-length-value
 * encoding at once and marks the object encoded, while Value and ToString work from the stored
 * content bytes.
 */
using System;
using System.Security.Cryptography;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1
{
    /// <summary>
    /// Represents the Octet String ASN.1 DER object
    /// </summary>
    public class Asn1OctetString : Asn1Object
    {
        private byte[] contents;

        internal Asn1OctetString(byte[] value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value cannot be null.");
            }

            tag = Asn1Tag.OctetString;

            // Total size is one tag byte, plus the content, plus however many bytes GetLengthBytes
            // returns for the content length; for example, a 3-byte value with a one-byte length
            // header encodes to 5 bytes.
            int lengthinBytes = 1 + value.Length;
            byte[] buffLengthBuffer = GetLengthBytes(value.Length);

            lengthinBytes += buffLengthBuffer.Length;
            derEncoded = new byte[lengthinBytes]; ;
            derEncoded[0] = (byte)tag;
            System.Array.Copy(buffLengthBuffer, 0, derEncoded, 1, buffLengthBuffer.Length);
            System.Array.Copy(value, 0, derEncoded, 1 + buffLengthBuffer.Length, value.Length);

            isObjectEncoded = true;

            // The caller's array is kept, not copied, so later changes to it show through Value
            // but not in the encoding built above.
            this.contents = value;
        }
        /// <summary>
        /// Gets the value of this ASN.1 octet string object
        /// </summary>
        public byte[] Value
        {
            get
            {
                return contents;
            }
        }
        /// <summary>
        /// <see cref="Asn1Object.ResolvePartition()"/>
        /// </summary>
        /// <returns></returns>
        internal override int ResolvePartition()
        {
            return derEncoded.Length;
        }
        /// <summary>
        /// <see cref="Asn1Object.ToString()"/>
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string hexVal = DomainFactory.AddAddin(contents);
            // A non-empty result loses its first and last characters; an empty result is returned
            // as is.
            if (hexVal != "")
            {
                hexVal = hexVal.Substring(1, hexVal.Length - 2);
            }
            return hexVal;
        }
    }
}
