/*
 * Represents an ASN.1 UTCTime built in one of two ways. A DateTime is formatted into yyMMddHHmmss
 * text followed by Z, while raw content bytes are parsed back into a DateTime. Both constructors
 * build the full DER encoding at once, and the bytes constructor keeps the original bytes in the
 * encoding even when parsing fails.
 */
using System;
using System.Globalization;

namespace GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1
{
    /// <summary>
    /// Represents the UTC Time ASN.1 DER object
    /// </summary>
    public class Asn1UtcTime : Asn1Object
    {
        private DateTime dateTime;
        internal Asn1UtcTime(DateTime value)
        {
            tag = Asn1Tag.UtcTime;

            dateTime = value;

            // The value is formatted as given, with no time-zone conversion, and the result is
            // always 13 ASCII characters.
            string timestr = value.ToString("yyMMddHHmmss", CultureInfo.InvariantCulture) + "Z";

            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(timestr);

            int lengthinBytes = 1 + bytes.Length;
            byte[] buffLengthBuffer = GetLengthBytes(bytes.Length);

            lengthinBytes += buffLengthBuffer.Length;
            derEncoded = new byte[lengthinBytes]; ;
            derEncoded[0] = (byte)tag;
            System.Array.Copy(buffLengthBuffer, 0, derEncoded, 1, buffLengthBuffer.Length);
            System.Array.Copy(bytes, 0, derEncoded, 1 + buffLengthBuffer.Length, bytes.Length);

            isObjectEncoded = true;
        }

        internal Asn1UtcTime(byte[] value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            tag = Asn1Tag.UtcTime;

            string timestr = System.Text.Encoding.ASCII.GetString(value);

            // A trailing Z is dropped so the text matches the format; other forms, such as ones
            // with an offset or without seconds, do not match.
            if (timestr.EndsWith("Z"))
            {
                timestr = timestr.Substring(0, timestr.Length - 1);
            }

            // When parsing fails, TryParseExact sets dateTime to DateTime.MinValue and no error is
            // raised.
            DateTime.TryParseExact(timestr, "yyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out this.dateTime);

            int lengthinBytes = 1 + value.Length;
            byte[] buffLengthBuffer = GetLengthBytes(value.Length);

            lengthinBytes += buffLengthBuffer.Length;
            derEncoded = new byte[lengthinBytes]; ;
            derEncoded[0] = (byte)tag;
            System.Array.Copy(buffLengthBuffer, 0, derEncoded, 1, buffLengthBuffer.Length);
            System.Array.Copy(value, 0, derEncoded, 1 + buffLengthBuffer.Length, value.Length);

            isObjectEncoded = true;
        }
        /// <summary>
        /// Gets the Date and Time value of this ASN.1 object
        /// </summary>
        public DateTime Value
        {
            get { return dateTime; }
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
            // This re-formats from the parsed value, so after a failed parse it does not reproduce
            // the stored bytes.
            return dateTime.ToString("yyMMddHHmmss", CultureInfo.InvariantCulture) + "Z";
        }
    }
}
