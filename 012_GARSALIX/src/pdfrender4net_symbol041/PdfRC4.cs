/*
 * Wraps an engine object that transforms byte arrays in a direction chosen at construction. The
 * constructor initializes the engine with the direction, iv and key. Process then pushes the data
 * through the engine and appends the engine's final output.
 */
using System;
using System.IO;
using pdfrender4net_symbol04;

namespace pdfrender4net_symbol041
{
    class PdfRC4
    {
        byte[] buffer = new byte[16];
        pdfrender4net_symbol04.pdfrender4net_symbol05 engine;

        public PdfRC4(Boolean forEncryption, byte[] key, byte[] iv)
        {
            engine = new pdfrender4net_symbol04.pdfrender4net_symbol05();
            engine.pdfrender4net_symbol00(forEncryption, iv, key);

            // When forEncryption is true, iv is sent through the engine right after initialization
            // and that output is dropped, so this always happens before any data passed to
            // Process.
            if (forEncryption)
            {
                this.ProcessBytes(iv, 0, iv.Length);
            }
        }

        /// <summary>
        /// Asks the engine how many output bytes length input bytes produce and allocates that
        /// many; when the answer is zero or negative, the buffer handed to the engine is null.
        /// </summary>
        private byte[] ProcessBytes(byte[] input, int index, int length)
        {
            int size = engine.pdfrender4net_symbol01(length);
            byte[] output = null;
            if (size > 0)
            {
                output = new byte[size];
            }
            else
            {
                size = 0;
            }

            engine.pdfrender4net_symbol00(input, index, length, output, 0);

            return output;
        }

        /// <summary>
        /// Sizes a buffer from the engine's report, lets the engine fill it, and trims the array
        /// when fewer bytes were written; for example, a 16-byte buffer with 5 bytes written
        /// returns 5 bytes.
        /// </summary>
        private byte[] DoFinal()
        {
            int extra = engine.pdfrender4net_symbol00(0);
            byte[] result = new byte[extra];
            int resultLen = 0;

            resultLen = engine.pdfrender4net_symbol00(result, 0);

            if (resultLen != result.Length)
            {
                byte[] tmp = new byte[resultLen];
                Array.Copy(result, 0, tmp, 0, resultLen);
                return tmp;
            }

            return result;
        }

        /// <summary>
        /// Joins one ProcessBytes call over all of data with the DoFinal output, skipping either
        /// part when it is null or empty.
        /// </summary>
        public byte[] Process(byte[] data)
        {
            using (MemoryStream bOut = new MemoryStream())
            {
                byte[] out1 = this.ProcessBytes(data, 0, data.Length);
                if (out1 != null && out1.Length > 0)
                {
                    bOut.Write(out1, 0, out1.Length);
                }
                byte[] out2 = this.DoFinal();
                if (out2 != null && out2.Length > 0)
                {
                    bOut.Write(out2, 0, out2.Length);
                }
                return bOut.ToArray();
            }
        }
    }
}
