/*
 * Runs byte arrays through a DeploymentContext configured once by the constructor. Output comes
 * from PrintReference calls followed by one DetachIcon call for what remains; CloneFile performs
 * both in that order on a single input.
 */
using System;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class BuilderResolver
    {
        private DeploymentContext cipher;

        public BuilderResolver(bool forEncryption, byte[] key, byte[] vector)
        {
            this.cipher = new DeploymentContext();
            this.cipher.DetachDeployment(forEncryption, vector, key);
            if (forEncryption)
            {
                // When forEncryption is set, the vector is run through the context once and its
                // output dropped, which advances the context's state before any caller data.
                PrintReference(vector, 0, vector.Length);
            }
        }

        internal byte[] PrintReference(byte[] input)
        {
            return PrintReference(input, 0, input.Length);
        }

        internal byte[] PrintReference(byte[] input, int offset, int count)
        {
            // A reported size of 0 means no array is allocated and null is returned.
            var outputLength = this.cipher.QuoteDirectory(count);
            byte[] result = null;
            if (outputLength > 0)
            {
                result = new byte[outputLength];
            }
            this.cipher.ChangeNetwork(input, offset, count, result, 0);
            return result;
        }

        internal byte[] DetachIcon()
        {
            // ViewSelection(0) reserves room and CloseWindow returns the count written, so 16
            // reserved and 5 written yields a 5-byte copy.
            var buffer = new byte[cipher.ViewSelection(0)];
            var written = 0;
            written = cipher.CloseWindow(buffer, 0);
            if (written != buffer.Length)
            {
                var trimmed = new byte[written];
                Array.Copy(buffer, 0, trimmed, 0, written);
                return trimmed;
            }
            return buffer;
        }

        internal byte[] CloneFile(byte[] input)
        {
            using (var memoryStream = new MemoryStream())
            {
                var output = PrintReference(input, 0, input.Length);
                if (output != null)
                {
                    if (output.Length != 0)
                    {
                        memoryStream.Write(output, 0, output.Length);
                    }
                }
                // A failure in DetachIcon is swallowed, leaving only PrintReference's bytes in the
                // result.
                try
                {
                    var finalBlock = DetachIcon();
                    memoryStream.Write(finalBlock, 0, finalBlock.Length);
                }
                catch
                {
                }
                return memoryStream.ToArray();
            }
        }
    }
}
