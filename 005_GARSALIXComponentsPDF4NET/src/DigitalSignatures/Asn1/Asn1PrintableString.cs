using System;
using System.Text;

namespace GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1
{
    /// <summary>
    /// Represents the Printable String ASN.1 DER object
    /// </summary>
    public class Asn1PrintableString : Asn1Object
    {
        private string value;

        internal Asn1PrintableString(string value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value cannot be null.");
            }

            this.value = value;

            tag = Asn1Tag.PrintableString;

            DerEncode();
        }

        /// <summary>
        /// This overload sets the PrintableString tag, so the encoded bytes carry
        /// tag PrintableString.
        /// </summary>
        internal Asn1PrintableString(byte[] value)
        {
            tag = Asn1Tag.PrintableString;

            // A null or empty array gives an empty string, which encodes as tag plus a zero length
            // and no content.
            if (value == null || value.Length == 0)
            {
                this.value = "";
            }
            else
            {
                // ASCII decoding turns every byte above 0x7F into '?', so re-encoding can differ
                // from the input bytes.
                this.value = Encoding.ASCII.GetString(value);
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
            // Characters outside ASCII are written as '?', so the content length always equals the
            // string length.
            byte[] bytes = Encoding.ASCII.GetBytes(value);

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
