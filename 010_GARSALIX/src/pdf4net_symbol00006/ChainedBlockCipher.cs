/*
 * Wraps a block cipher in a chaining mode, with the chain buffer starting from the IV.
 * ProcessBlock sends each block to pdf4net_symbol00002 when encrypting and to pdf4net_symbol00003
 * when decrypting. Init sets the direction, copies the IV, resets the chain and only then keys the
 * cipher.
 */
using System;

namespace pdf4net_symbol00006
{
    partial class ChainedBlockCipher
    {
        byte[] iv;
        byte[] chainBlock;
        byte[] nextChainBlock;
        int blockSize;
        pdf4net_symbol000011.pdf4net_symbol00010 cipher;
        bool encrypting;

        public pdf4net_symbol000011.pdf4net_symbol00010 GetUnderlyingCipher()
        {
            return cipher;
        }

        public ChainedBlockCipher()
        {
            cipher = new pdf4net_symbol000011.pdf4net_symbol00010();
            // All three buffers are sized once to the cipher's block size.
            blockSize = cipher.etz();
            iv = new byte[blockSize];
            chainBlock = new byte[blockSize];
            nextChainBlock = new byte[blockSize];
        }

        public void Init(bool forEncryption, byte[] initVector, byte[] key)
        {
            this.encrypting = forEncryption;
            // An IV longer than the block size throws, and a shorter one overwrites only the
            // leading bytes of iv.
            Array.Copy(initVector, 0, iv, 0, initVector.Length);
            Reset();
            cipher.pdf4net_symbol00001(this.encrypting, key);
        }

        public bool IsPartialBlockOkay { get { return false; } }

        public int GetBlockSize()
        {
            return cipher.etz();
        }

        public int ProcessBlock(byte[] input, int inputOffset, byte[] output, int outputOffset)
        {
            if (!encrypting)
            {

                return pdf4net_symbol00003(input, inputOffset, output, outputOffset);

            }
            else
            {
                return pdf4net_symbol00002(input, inputOffset, output, outputOffset);

            }
        }

        public void Reset()
        {

            // Restores the chain to the IV before the underlying cipher's eua is called.
            Array.Copy(iv, 0, chainBlock, 0, iv.Length);

            cipher.eua();

        }
    }


}
