/*
 * Drives an AesCbcPkcs7Cipher through an update-then-finish sequence: each Update call returns the
 * output available for its chunk, and DoFinal flushes the rest. Init receives the IV before the
 * key, the reverse of this constructor's parameter order.
 */
using System;
using System.Linq;
using System.IO;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// Wraps an AesCbcPkcs7Cipher that works in one direction, chosen by encode in the constructor.
    /// </summary>
    class AesCipher
    {
        AesCbcPkcs7Cipher resolver;

        public AesCipher(bool encode, byte[] key, byte[] iv)
        {
            resolver = new AesCbcPkcs7Cipher();
            resolver.Init(encode, iv, key);

            if (encode)
                Update(iv, 0, iv.Length);
        }
        /// <summary>
        /// 使用加密算法处理指定的字节数组
        /// </summary>
        /// <param name="blocks">要处理的字节数组</param>
        internal byte[] Update(byte[] blocks)
        {
            return Update(blocks, 0, blocks.Length);
        }
        /// <summary>
        /// 使用加密算法处理指定的字节数组
        /// </summary>
        /// <param name="blocks">要处理的字节数组</param>
        /// <param name="offset"></param>
        /// <param name="count"></param>
        internal byte[] Update(byte[] blocks, int offset, int count)
        {
            // The output buffer is sized by GetUpdateOutputSize for this chunk. When that size is
            // zero or less, the method returns null, so callers must check for null as
            // DoFinal(byte[]) does.
            int decodedBytes =resolver.GetUpdateOutputSize(count);
            byte[] result = null;
            if (decodedBytes > 0)
            {
                result = new byte[decodedBytes];
            }
            else
            {
                decodedBytes = 0;
            }
            resolver.ProcessBytes(blocks, offset, count, result, 0);
            return result;
        }
        /// <summary>
        /// 获取剩余的最终数据块
        /// </summary>
        internal byte[] DoFinal()
        {

            // The buffer is sized by GetOutputSize(0) and copied down to the byte count DoFinal
            // reports whenever the two differ.
            byte[] ret = new byte[resolver.GetOutputSize(0)];

            int ByteReader = 0;

            ByteReader = resolver.DoFinal(ret, 0);

            if (ByteReader != ret.Length)
            {
                byte[] result = new byte[ByteReader];
                Array.Copy(ret, 0, result, 0, ByteReader);

                return result;
            }

            return ret;
        }
        /// <summary>
        /// 处理全部数据并附加最终数据块
        /// </summary>
        /// <param name="data"></param>
        internal byte[] DoFinal(byte[] data)
        {
            // Processes all of data in one Update call, appends the final block, and gathers the
            // combined bytes in a MemoryStream.
            using (MemoryStream result_ms = new MemoryStream())
            {
                byte[] dec_data = Update(data, 0, data.Length);

                if (dec_data != null && dec_data.Length != 0)
                    result_ms.Write(dec_data, 0, dec_data.Length);

                try
                {
                    byte[] lastbytes = DoFinal();

                    result_ms.Write(lastbytes, 0, lastbytes.Length);
                }
                catch
                {
                }
                return result_ms.ToArray();
            }
        }
    }
}
