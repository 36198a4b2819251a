/*
 * Packs an ASCII decimal string into one byte per pair of digits, each byte holding the pair's
 * value plus 130. Input of odd length gets a leading '0', and a null message yields null.
 */
using System;
using System.Text;
using GARSALIX.Components.PDF4NET.Graphics;


namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ImageConverter : BarConverter
    {
        internal ImageConverter()
        {
        }

        internal override byte[] Encode(byte[] message)
        {
            if (message == null)
            {
                return null;
            }
            byte[] data = message;
            if (message.Length % 2 == 1)
            {
                data = new byte[message.Length + 1];
                data[0] = (byte)'0';
                Array.Copy(message, 0, data, 1, message.Length);
            }
            byte[] result = new byte[data.Length / 2];
            for (int i = 0; i < result.Length; i++)
            {
                // Any byte outside '0' to '9' throws; the index in the message counts positions in
                // the padded data.
                if (data[2 * i] < 0x30 || data[2 * i] > 0x39)
                {
                    throw new PDFBarcodeException(SR.GetString(SR.InvalidMessage) + (2 * i).ToString());
                }
                if (data[2 * i + 1] < 0x30 || data[2 * i + 1] > 0x39)
                {
                    throw new PDFBarcodeException(SR.GetString(SR.InvalidMessage) + (2 * i + 1).ToString());
                }
                // Example: "123" becomes "0123", which gives 1 + 130 = 131 and 23 + 130 = 153.
                result[i] = (byte)((data[2 * i] - 0x30) * 10 + (data[2 * i + 1] - 0x30) + 130);
            }
            return result;
        }
    }
}
