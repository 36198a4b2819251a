using System;
using System.IO;

namespace GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1
{
    /// <summary>
    /// Base of the ASN.1 DER objects (written from the uses of its subclasses and of the CMS builder).
    /// </summary>
    public abstract class Asn1Object
    {
        internal Asn1Tag tag;
        internal byte[] derEncoded;
        internal bool isObjectEncoded;

        /// <summary>The tag of this object.</summary>
        public Asn1Tag Tag { get { return tag; } }
        /// <summary>
        /// Builds derEncoded (tag, length octets and contents).
        /// </summary>
        protected virtual void DerEncode()
        {
        }

        /// <summary>
        /// Full encoded size in bytes.
        /// </summary>
        internal virtual int ResolvePartition()
        {
            if (!isObjectEncoded) DerEncode();
            return derEncoded.Length;
        }

        /// <summary>
        /// Writes the DER encoding to the stream.
        /// </summary>
        internal virtual void ResolveDisk(Stream output)
        {
            if (!isObjectEncoded) DerEncode();
            output.Write(derEncoded, 0, derEncoded.Length);
        }

        /// <summary>
        /// Returns the DER encoding.
        /// </summary>
        internal byte[] BuildTextFile()
        {
            MemoryStream ms = new MemoryStream();
            ResolveDisk(ms);
            return ms.ToArray();
        }

        /// <summary>
        /// DER length octets: short form below 128, else 0x80 + count followed by the big-endian length.
        /// </summary>
        internal static byte[] GetLengthBytes(int length)
        {
            if (length < 0x80) return new byte[] { (byte)length };
            int count = 0;
            for (int l = length; l > 0; l >>= 8) count++;
            byte[] result = new byte[count + 1];
            result[0] = (byte)(0x80 | count);
            for (int i = count; i > 0; i--, length >>= 8) result[i] = (byte)length;
            return result;
        }

        /// <summary>
        /// Encodes tag, length and contents into derEncoded.
        /// </summary>
        internal void EncodeContents(byte[] contents)
        {
            byte[] len = GetLengthBytes(contents.Length);
            derEncoded = new byte[1 + len.Length + contents.Length];
            derEncoded[0] = (byte)tag;
            Array.Copy(len, 0, derEncoded, 1, len.Length);
            Array.Copy(contents, 0, derEncoded, 1 + len.Length, contents.Length);
            isObjectEncoded = true;
        }
    }
}
