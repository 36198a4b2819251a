/*
 * Encrypts and decrypts byte buffers through one VectorSettings instance that the constructor
 * creates and configures, so every call goes through that shared state. ExtractControl asks that
 * instance for an output size, allocates a buffer, and lets it fill the buffer. SearchFile reads a
 * variable-length value back into a buffer sized for the maximum. RebuildToolbar joins the
 * ExtractControl result and the SearchFile bytes into one array.
 */
using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    internal class DeploymentHelper
    {
        /// <summary>
        /// Created once in the constructor and used by every method, so all results depend on the
        /// mode and data passed to ToggleAssistant there.
        /// </summary>
        private VectorSettings bitmap;

        public DeploymentHelper(bool flag, byte[] firstData, byte[] secondData)
        {
            this.bitmap = new VectorSettings();
            // The two arrays reach ToggleAssistant in the opposite order from the constructor
            // parameters: secondData comes before firstData.
            this.bitmap.ToggleAssistant(flag, secondData, firstData);
            if (flag)
            {
                // When flag is set, secondData is run through the full processing path once and
                // the result is thrown away.
                ExtractControl(secondData, QueueHelper.SearchFile(1674465), secondData.Length);
            }
        }
        internal byte[] ExtractControl(byte[] data)
        {
            return ExtractControl(data, QueueHelper.SearchFile(1674405), data.Length);
        }
        internal byte[] ExtractControl(byte[] data, int offset, int count)
        {
            // The output size comes from the shared instance and depends on its mode, not only on
            // count.
            int encLength = this.bitmap.DeleteDomain(count);

            byte[] enc = null;
            // If the reported size is not above the threshold, enc stays null, LoadOutline
            // receives null, and the caller gets null back.
            if (encLength > QueueHelper.SearchFile(1674409))
            {
                enc = new byte[encLength];
            }
            else
            {
                encLength = QueueHelper.SearchFile(1674413);
            }

            bitmap.LoadOutline(data, offset, count, enc, QueueHelper.SearchFile(1674417));

            return enc;
        }
        internal byte[] SearchFile()
        {
            // Create vector byte array to contain maximum possible length
            int vectorLength = this.bitmap.BuildFile(QueueHelper.SearchFile(1674421));
            // Sized for the largest value BuildFile reports; ToggleBitmap then returns how many
            // bytes it actually wrote.
            byte[] vector = new byte[vectorLength];

            // Now call passing the vector array; vector length will contain actual elements
            int actualLength = QueueHelper.SearchFile(1674425);
            actualLength = this.bitmap.ToggleBitmap(vector, QueueHelper.SearchFile(1674429));

            // Whether the returned count equals the buffer length chooses the branch: one branch
            // returns a copy of actualLength bytes, the other returns the whole buffer.
            if ((actualLength == vector.Length ? 1 : 0) == QueueHelper.SearchFile(1674433))
            {
                byte[] lbllocale = new byte[actualLength];
                Array.Copy(vector, QueueHelper.SearchFile(1674437), lbllocale, QueueHelper.SearchFile(1674441), actualLength);
                return lbllocale;
            }
            else
            {
                return vector;
            }
        }
        internal byte[] RebuildToolbar(byte[] data)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                byte[] salt = ExtractControl(data, QueueHelper.SearchFile(1674445), data.Length);
                // The first part is written only when it passes this test: non-null with a length
                // above the threshold, or, for null, a flag from the lookup.
                if (salt != null ? salt.Length > QueueHelper.SearchFile(1674449) : QueueHelper.SearchFile(1674453) != 0)
                {
                    stream.Write(salt, QueueHelper.SearchFile(1674457), salt.Length);
                }

                // Any exception from SearchFile is swallowed, so the result may hold only the
                // first part.
                try
                {
                    byte[] key = SearchFile();
                    stream.Write(key, QueueHelper.SearchFile(1674461), key.Length);
                }
                catch
                {
                }
                return stream.ToArray();
            }
        }
    }
}
