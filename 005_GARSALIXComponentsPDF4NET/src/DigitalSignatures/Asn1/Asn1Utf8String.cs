/*
 * Holds an ASN.1 UTF8String as a .NET string and builds its DER encoding from that string. Both
 * constructors finish by calling DerEncode, so the object is always encoded once it has been
 * constructed.
 */
using System;
using System.Text;

namespace GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1
{
    /// <summary>
    /// Represents the UTF8 String ASN.1 DER object
    /// </summary>
    public class Asn1Utf8String : Asn1Object
    {
        private string value;
        internal Asn1Utf8String(string value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value cannot be null.");
            }

            tag = Asn1Tag.Utf8String;

            this.value = value;

            DerEncode();
        }
        internal Asn1Utf8String(byte[] value)
        {
            tag = Asn1Tag.Utf8String;

            // Unlike the string constructor, this one accepts a null or empty byte array, which
            // yields an empty string with zero-length content.
            if (value == null || value.Length == 0)
            {
                this.value = "";
            }
            else
            {
                // Invalid UTF-8 sequences are decoded as replacement characters, so re-encoding
                // them below can give different bytes from the input.
                this.value = Encoding.UTF8.GetString(value);
            }
            DerEncode();
        }
        /// <summary>
        /// Gets the string value of this ASN.1 object
        /// </summary>
        public string Value
        {
            get
            {
                return value;
            }
        }
        /// <summary>
        /// <see cref="Asn1Object.DerEncode()"/>
        /// </summary>
        protected override void DerEncode()
        {
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(value);

            // The length counts encoded bytes, not characters: the single character é gives 2
            // content bytes, and with a one-byte length header the whole encoding is 4 bytes.
            int lengthinBytes = 1 + bytes.Length;
            byte[] buffLengthBuffer = GetLengthBytes(bytes.Length);

            lengthinBytes += buffLengthBuffer.Length;

            derEncoded = new byte[lengthinBytes];
            derEncoded[0] = (byte)tag;

            System.Array.Copy(buffLengthBuffer, 0, derEncoded, 1, buffLengthBuffer.Length);
            System.Array.Copy(bytes, 0, derEncoded, 1 + buffLengthBuffer.Length, bytes.Length);

            isObjectEncoded = true;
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
            return this.value;
        }
    }
}
