/*
 * Wraps a ConnectionDictionary that is set up once in the constructor with a flag, a key and a
 * password, then drives it in two stages. DisablePackage first asks it for an output size and then
 * pushes a region of bytes through it into a buffer of that size. ConnectBuilder collects whatever
 * final bytes remain. FindConnection chains the two stages for one whole input and joins their
 * output.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.CompoundFile;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ControlSettings
    {
        private ConnectionDictionary _obj;

        /// <summary>
        /// The key is passed to ListBuilder before the password, the reverse of this constructor's
        /// parameter order.
        /// </summary>
        public ControlSettings(bool encrypt, byte[] password, byte[] key)
        {
            this._obj = new ConnectionDictionary();

            this._obj.ListBuilder(encrypt, key, password);
            if (encrypt)
            {
                byte[] encrypted = DisablePackage(key, 0, key.Length);
            }
        }

        internal byte[] DisablePackage(byte[] indata)
        {
            return DisablePackage(indata, 0, indata.Length);
        }
        // Encrypt/Decrypt a region of a byte array
        internal byte[] DisablePackage(byte[] indata, int inOffset, int inCount)
        {
            // The dictionary reports the output size for inCount input bytes; when it reports zero
            // or less, outdata stays null, and that null is handed to ConnectForm and returned.
            int count = this._obj.PrintQueue(inCount);
            byte[] outdata = null;
            if (count > 0)
                outdata = new byte[count];
            else
                count = 0;
            int actual = this._obj.ConnectForm(indata,
                inOffset,
                inCount,
                outdata,
                0);

            return outdata;

        }

        internal byte[] ConnectBuilder()
        {
            // QuoteAssistant(0) gives the most final bytes expected; when ExtractPackage writes
            // fewer, only the first actual bytes are copied out, so no unused tail is returned.
            byte[] final = new byte[_obj.QuoteAssistant(0)];
            int actual = 0;
            actual = _obj.ExtractPackage(final, 0);
            if (actual != final.Length)
            {
                byte[] temp = new byte[actual];
                Array.Copy(final, 0, temp, 0, actual);
                return temp;

            }
            else
                return final;
        }


        internal byte[] FindConnection(byte[] indata)
        {
            using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
            {

                byte[] encrypted = DisablePackage(indata, 0, indata.Length);
                if (encrypted != null)
                    if (encrypted.Length != 0)
                        memoryStream.Write(encrypted, 0, encrypted.Length);


                // If the final stage throws, the exception is dropped and the result holds only
                // the bytes produced by DisablePackage.
                try
                {
                    byte[] final = ConnectBuilder();
                    memoryStream.Write(final, 0, final.Length);
                }
                catch
                {

                }
                return memoryStream.ToArray();
            }
        }

    }
}
