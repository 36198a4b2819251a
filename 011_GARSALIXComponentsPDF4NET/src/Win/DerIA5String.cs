/*
 * Keeps an IA5String value as text and builds its DER bytes as soon as it is constructed: one tag
 * byte, the length bytes from GetLengthBytes, then the text encoded as ASCII.
 */
using System;
using System.Text;
using GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1;


namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// DER encoded IA5String.
    /// </summary>
    internal class DerIA5String : Asn1Object
    {
        private string value;


        internal DerIA5String(string value)
        {
            if (value == null) throw new ArgumentNullException("PrintableString cannot be null");

            this.tag = Asn1Tag.IA5String;
            this.value = value;
            DerEncode();
        }

        /// <summary>
        /// Null or empty bytes give an empty value; other bytes are decoded as ASCII.
        /// </summary>
        internal DerIA5String(byte[] value)
        {
            this.tag = Asn1Tag.IA5String;
            if (value == null || value.Length == 0)
            {
                this.value = "";
            }
            else
            {
                this.value = Encoding.ASCII.GetString(value);
            }
            DerEncode();
        }

        public string Value
        {
            get
            {
                return value;
            }
        }

        protected override void DerEncode()
        {
            // Encoding.ASCII writes each character above 0x7F as '?'.
            byte[] bytes = Encoding.ASCII.GetBytes(value);
            int num = 1 + bytes.Length;

            byte[] lengthBytes = GetLengthBytes(bytes.Length);
            num += lengthBytes.Length;

            derEncoded = new byte[num];
            // The tag is cast to a single byte, so only one-byte tags are written.
            derEncoded[0] = (byte)tag;

            Array.Copy(lengthBytes, 0, derEncoded, 1, lengthBytes.Length);

            Array.Copy(bytes, 0, derEncoded, 1 + lengthBytes.Length, bytes.Length);

            isObjectEncoded = true;
        }

        /// <summary>
        /// Returns the size of the complete encoding, tag and length bytes included.
        /// </summary>
        internal override int FindConnection()
        {
            return derEncoded.Length;
        }

        public override string ToString()
        {
            return value;
        }
    }
}
