using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1
{
    /// <summary>ASN.1 NULL.</summary>
    public class Asn1Null : Asn1Object
    {
        internal Asn1Null()
        {
            tag = Asn1Tag.Null;
            EncodeContents(new byte[0]);
        }
    }

    /// <summary>ASN.1 INTEGER.</summary>
    public class Asn1Integer : Asn1Object
    {
        internal Asn1Integer(int value)
        {
            tag = Asn1Tag.Integer;
            List<byte> bytes = new List<byte>();
            do { bytes.Insert(0, (byte)value); value >>= 8; } while (value != 0 && value != -1);
            if (value == 0 && (bytes[0] & 0x80) != 0) bytes.Insert(0, 0);
            if (value == -1 && (bytes[0] & 0x80) == 0) bytes.Insert(0, 0xFF);
            EncodeContents(bytes.ToArray());
        }

        /// <summary>Big-endian two's complement contents.</summary>
        internal Asn1Integer(byte[] contents)
        {
            tag = Asn1Tag.Integer;
            EncodeContents(contents);
        }

        /// <summary>Hexadecimal value such as a certificate serial number; kept positive.</summary>
        internal Asn1Integer(string hexValue)
        {
            tag = Asn1Tag.Integer;
            if (hexValue.Length % 2 == 1) hexValue = "0" + hexValue;
            List<byte> bytes = new List<byte>();
            for (int i = 0; i < hexValue.Length; i += 2)
                bytes.Add(byte.Parse(hexValue.Substring(i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
            if (bytes.Count == 0 || (bytes[0] & 0x80) != 0) bytes.Insert(0, 0);
            EncodeContents(bytes.ToArray());
        }
    }

    /// <summary>ASN.1 OBJECT IDENTIFIER.</summary>
    public class Asn1ObjectIdentifier : Asn1Object
    {
        private string value;

        internal Asn1ObjectIdentifier(string oid)
        {
            tag = Asn1Tag.ObjectIdentifier;
            value = oid;
            string[] parts = oid.Split('.');
            List<byte> bytes = new List<byte>();
            bytes.Add((byte)(int.Parse(parts[0], CultureInfo.InvariantCulture) * 40 + int.Parse(parts[1], CultureInfo.InvariantCulture)));
            for (int i = 2; i < parts.Length; i++)
            {
                long n = long.Parse(parts[i], CultureInfo.InvariantCulture);
                List<byte> arc = new List<byte>();
                arc.Add((byte)(n & 0x7F));
                for (n >>= 7; n > 0; n >>= 7) arc.Insert(0, (byte)(0x80 | (n & 0x7F)));
                bytes.AddRange(arc);
            }
            EncodeContents(bytes.ToArray());
        }

        internal Asn1ObjectIdentifier(byte[] contents)
        {
            tag = Asn1Tag.ObjectIdentifier;
            string result = contents.Length > 0 ? (contents[0] / 40) + "." + (contents[0] % 40) : "";
            long n = 0;
            for (int i = 1; i < contents.Length; i++)
            {
                n = (n << 7) | (long)(contents[i] & 0x7F);
                if ((contents[i] & 0x80) == 0) { result += "." + n.ToString(CultureInfo.InvariantCulture); n = 0; }
            }
            value = result;
            EncodeContents(contents);
        }

        /// <summary>Dotted form of the identifier.</summary>
        public string Value { get { return value; } }
        /// <summary>Dotted form, for example 1.2.840.113549.1.7.2.</summary>
        public override string ToString()
        {
            return value;
        }
    }

    /// <summary>ASN.1 BIT STRING; contents start with the unused-bits byte.</summary>
    public class Asn1BitString : Asn1Object
    {
        internal Asn1BitString(byte[] contents)
        {
            tag = Asn1Tag.BitString;
            EncodeContents(contents);
        }
    }

    /// <summary>An already DER-encoded object, written as it is.</summary>
    public class Asn1EncodedData : Asn1Object
    {
        /// <summary>The DER encoding as read.</summary>
        public byte[] Value { get { return derEncoded; } }

        /// <summary>The contents octets (after tag and length).</summary>
        internal byte[] ConnectQueue()
        {
            int length = derEncoded[1], offset = 2;
            if ((length & 0x80) != 0)
            {
                int count = length & 0x7F;
                length = 0;
                for (int i = 0; i < count; i++) length = (length << 8) | derEncoded[2 + i];
                offset = 2 + count;
            }
            byte[] contents = new byte[length];
            System.Array.Copy(derEncoded, offset, contents, 0, length);
            return contents;
        }
        internal Asn1EncodedData(byte[] encoded)
        {
            derEncoded = encoded;
            isObjectEncoded = true;
        }
    }

    /// <summary>Context-specific constructed object [n] holding child objects.</summary>
    public class Asn1ContextSpecificSequence : Asn1Sequence
    {
        private int number;
        private bool isExplicit;

        /// <summary>The context-specific tag number.</summary>
        internal int TagNumber { get { return number; } }
        internal Asn1ContextSpecificSequence(int number, bool isExplicit)
        {
            this.number = number & 0x1F;
            this.isExplicit = isExplicit;
        }

        internal override void ResolveDisk(Stream output)
        {
            MemoryStream content = new MemoryStream();
            for (int i = 0; i < items.Count; i++) items[i].ResolveDisk(content);
            output.WriteByte((byte)(0xA0 | number));
            byte[] len = GetLengthBytes((int)content.Length);
            output.Write(len, 0, len.Length);
            content.WriteTo(output);
        }

        internal override int ResolvePartition()
        {
            MemoryStream ms = new MemoryStream();
            ResolveDisk(ms);
            return (int)ms.Length;
        }
    }

    /// <summary>ASN.1 BOOLEAN (the name its callers use).</summary>
    internal class ActivatorResolver : Asn1Object
    {
        internal ActivatorResolver(bool value)
        {
            tag = Asn1Tag.Boolean;
            EncodeContents(new byte[] { value ? (byte)0xFF : (byte)0 });
        }

        internal ActivatorResolver(byte[] contents)
        {
            tag = Asn1Tag.Boolean;
            EncodeContents(contents);
        }
    }

    /// <summary>ASN.1 IA5String (the name its callers use).</summary>
    internal class ResourceManager : Asn1Object
    {
        internal ResourceManager(byte[] contents)
        {
            tag = Asn1Tag.IA5String;
            EncodeContents(contents ?? new byte[0]);
        }
    }
}
