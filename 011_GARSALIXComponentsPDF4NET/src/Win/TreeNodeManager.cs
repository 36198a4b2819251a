/*
 * Turns an embedded resource stream into plain bytes. A four-byte header whose last byte holds
 * flags decides whether the rest is DES-decrypted, then deflate-decompressed, or returned as is.
 * Decrypted and decompressed data go into two static MemoryStream buffers shared by every call.
 * For that reason AllocateBuilder holds a monitor on a shared lock object around the work, and
 * HideMenu falls back to an unlocked call only when the host forbids that lock.
 */
using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.IO.Compression;


namespace GARSALIX.Components.PDF4NET.Win
{
    internal class TreeNodeManager
    {
        private static readonly object cancelToken;
        /// <summary>
        /// Sentinel values meaning no capacity was set for the decryption and decompression
        /// buffers.
        /// </summary>
        private static readonly int firstWrapper = Int32.MaxValue;
        private static readonly int containerSet = Int32.MinValue;
        private static readonly MemoryStream reasonInstance = null;
        private static readonly MemoryStream messageToken = null;
        private static readonly byte activeSyncObject;
        static TreeNodeManager()
        {
            reasonInstance = new System.IO.MemoryStream(0);
            messageToken = new System.IO.MemoryStream(0);
            cancelToken = new object();
        }

        private static string RebuildControl(Assembly cancelToken)
        {
            string fullName = cancelToken.FullName;
            int index = fullName.IndexOf(',');
            if (index >= 0)
            {
                fullName = fullName.Substring(0, index);
            }
            return (fullName);
        }

        /// <summary>
        /// Reads the 16 hex digits after PublicKeyToken= and returns them as eight bytes in written
        /// order. BitConverter gives the long in machine order, and the reverse flips it on
        /// little-endian hardware. A null token, a missing token or any parse failure gives null.
        /// </summary>
        private static byte[] ReduceWindow(System.Reflection.Assembly cancelToken)
        {

            try
            {
                string fullName = cancelToken.FullName;
                int index = fullName.IndexOf(@"PublicKeyToken=");
                if (index < 0)
                {
                    index = fullName.IndexOf(@"publickeytoken=");
                }
                if (index < 0)
                {
                    return (null);
                }
                index += 15;
                if ((fullName[index] == 'n' || fullName[index] == 'N'))
                {
                    return (null);
                }

                string value = fullName.Substring(index, 16);
                long num = Int64.Parse(value, System.Globalization.NumberStyles.HexNumber);

                byte[] buffer2 = BitConverter.GetBytes(num);
                Array.Reverse(buffer2);

                return buffer2;
            }
            catch{}

            return (null);
        }

        internal static byte[] AllocateBuilder(System.IO.Stream cancelToken)
        {
            byte[] firstWrapper = null;
            object containerSet;
            System.Threading.Monitor.Enter(containerSet = TreeNodeManager.cancelToken);

            try
            {
                firstWrapper = BuildImage(97, cancelToken);
            }
            finally
            {
                System.Threading.Monitor.Exit(containerSet);
            }

            return firstWrapper;
        }

        internal static byte[] HideMenu(long cancelToken, System.IO.Stream firstWrapper)
        {
            try
            {
                return (AllocateBuilder(firstWrapper));
            }
            catch (System.Security.HostProtectionException)
            {
                return (BuildImage(97, firstWrapper));
            }
        }

        internal static byte[] BuildImage(long cancelToken, System.IO.Stream firstWrapper)
        {
            MemoryStream com = null;
            Stream str = firstWrapper;
            for (int i = 1; i < 4; i++)
            {
                int skipEvtType = firstWrapper.ReadByte();
            }
            // Only the fourth header byte matters, and it is inverted before testing. A stored
            // 0xF5 becomes 0x0A, which sets both bit 2 and bit 8 and so asks for decryption then
            // decompression.
            ushort rc = (ushort)firstWrapper.ReadByte();
            rc = (ushort)~(((int)(rc ^ 0)) & 0xff);
            if ((rc & 2) != 0) //Cipher first
            {
                DESCryptoServiceProvider descsp = new DESCryptoServiceProvider();
                byte[] iv = new byte[8];
                // After the header come an 8-byte IV and an 8-byte key, followed by the
                // ciphertext.
                int rIv = firstWrapper.Read(iv, 0, 8);
                descsp.IV = iv;
                byte[] kb = new byte[8];
                int readKb = firstWrapper.Read(kb, 0, 8);
                bool nn = true;
                foreach (byte b in kb)
                {
                    if (b != 0)
                    {
                        nn = false;
                        break;
                    }
                }
                // An all-zero stored key is replaced by the assembly's public key token.
                if (nn)
                {
                    kb = ReduceWindow(Assembly.GetExecutingAssembly());
                }
                descsp.Key = kb;
                if (reasonInstance == null)
                {
                    if (TreeNodeManager.firstWrapper == Int32.MaxValue)
                    {
                        reasonInstance.Capacity = (int)firstWrapper.Length; //Cipher Length  
                    }
                    else
                    {
                        reasonInstance.Capacity = TreeNodeManager.firstWrapper;
                    }
                }
                reasonInstance.Position = 0;
                ICryptoTransform transform = descsp.CreateDecryptor();
                int ibs = transform.InputBlockSize;
                int obs = transform.OutputBlockSize;
                byte[] outputBytes = new byte[transform.OutputBlockSize];
                byte[] inputBytes = new byte[transform.InputBlockSize];
                long currentPos = firstWrapper.Position;
                int transformedBlockLength;
                // Every block but the last goes through TransformBlock, and the last eight bytes
                // or fewer are left for TransformFinalBlock to finish. With ciphertext starting at
                // 20 in a 44-byte stream, the blocks at 20 and 28 are transformed here and bytes
                // 36 to 44 are finished below.
                while (currentPos + ibs < firstWrapper.Length)
                {
                    int readInput = firstWrapper.Read(inputBytes, 0, ibs);
                    transformedBlockLength = transform.TransformBlock(inputBytes, 0, ibs, outputBytes, 0);
                    reasonInstance.Write(outputBytes, 0, transformedBlockLength);
                    currentPos += ibs;
                }
                firstWrapper.Read(inputBytes, 0, (int)(firstWrapper.Length - currentPos));
                byte[] finalBytes = transform.TransformFinalBlock(inputBytes, 0, (int)(firstWrapper.Length - currentPos));
                reasonInstance.Write(finalBytes, 0, finalBytes.Length);
                // Later steps read the decrypted buffer from its start instead of the source
                // stream.
                str = reasonInstance;
                str.Position = 0;
                com = reasonInstance;
            }

            if ((rc & 8) != 0)                    //Compression second
            {
                if (messageToken == null)
                {
                    if (containerSet == Int32.MinValue)
                    {
                        messageToken.Capacity = (int)str.Length * 2;
                    }
                    else
                    {
                        messageToken.Capacity = containerSet;
                    }
                }
                messageToken.Position = 0;
                // Raw deflate is read from whichever stream is current, so decompression sees
                // plaintext when decryption ran.
                DeflateStream dfs = new DeflateStream(str, CompressionMode.Decompress);

                int bufferSize = 1000;
                byte[] buffer = new byte[bufferSize];
                int readLength;
                // Reads 1000-byte chunks and stops after the first read that returns less than a
                // full buffer.
                do
                {
                    readLength = dfs.Read(buffer, 0, bufferSize);
                    if (readLength > 0)
                        messageToken.Write(buffer, 0, readLength);
                } while (readLength >= bufferSize);

                com = messageToken;
            }

            // com names the last buffer written. When neither flag was set, the bytes after the
            // header are returned unchanged.
            if (com != null)
            {
                return com.ToArray();
            }
            else
            {
                byte[] bytes = new byte[firstWrapper.Length - firstWrapper.Position];
                int readBytes = firstWrapper.Read(bytes, 0, bytes.Length);
                return (bytes);
            }
        }
    }
}
