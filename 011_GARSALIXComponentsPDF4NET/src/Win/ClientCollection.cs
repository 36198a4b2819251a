/*
 * Packs a string of ASCII digits into one byte per digit pair, each byte being the pair's value
 * plus 130, as the override of ToolbarLoader.ShowPane.
 */
using System;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ClientCollection : ToolbarLoader
    {
        internal ClientCollection()
            : base()
        {
        }

        internal override byte[] ShowPane(byte[] data)
        {
            if (data == null)
            {
                return null;
            }
            byte[] result = data;
            // Odd lengths get a leading '0', so "123" becomes "0123" and yields 131 and 153; empty
            // input yields an empty array.
            if ((result.Length % 2) == 1)
            {
                result = new byte[data.Length + 1];
                result[0] = (byte)'0';
                Array.Copy(data, 0, result, 1, data.Length);
            }
            byte[] barcode = new byte[result.Length / 2];

            for (int i = 0; i < barcode.Length; i++)
            {
                if ((result[2 * i] < 48) || (result[2 * i] > 57))
                {
                    // The reported index refers to the padded array, so for odd input it is one
                    // more than the position in data.
                    throw new PDFBarcodeException(TreeNodeStack.SortEmulator(27088) + (2 * i).ToString());
                }
                if ((result[2 * i + 1] < 48) || (result[2 * i + 1] > 57))
                {
                    throw new PDFBarcodeException(TreeNodeStack.SortEmulator(27088) + (2 * i + 1).ToString());
                }
                barcode[i] = (byte)(((result[2 * i] - 48) * 10 + result[2 * i + 1] - 48) + 130);
            }

            return barcode;
        }
    }
}
