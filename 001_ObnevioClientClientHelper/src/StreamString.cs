/*
 * Frames strings on a byte stream for the pipe protocol. Each string is sent as a fixed start
 * marker, a length, the UTF-16 little-endian bytes and a fixed end marker, with each integer
 * written as four big-endian bytes. ReadString checks both markers and the length bound, and
 * throws on any mismatch or early end of stream. Reader and writer must both use this framing to
 * stay in step.
 */
using System;
using System.IO;
using System.Text;

namespace Obnevio.Client.ClientHelper
{
    public class StreamString
    {
        private static int g_magicNumber1 = 81621330;
        private static int g_magicNumber2 = 81424722;

        private Stream ioStream;
        private UnicodeEncoding streamEncoding;

        public StreamString(Stream ioStream)
        {
            this.ioStream = ioStream;
            streamEncoding = new UnicodeEncoding();
        }

        /// <summary>
        /// ReadByte returns -1 at end of stream; this is turned into an exception so a partial
        /// integer is never returned.
        /// </summary>
        private int GetNextByte()
        {
            int nextByte = ioStream.ReadByte();

            if(nextByte == -1)
            {
                throw new Exception("Invalid stream state");
            }

            return nextByte;
        }

        public int ReadInt()
        {
            // C# evaluates operands left to right, so the first byte read becomes the most
            // significant. Example: bytes 00 00 01 02 give 258, and a first byte of 0x80 or more
            // gives a negative int.
            return (GetNextByte() << 24) + (GetNextByte() << 16) + (GetNextByte() << 8) + GetNextByte();
        }

        public void WriteInt(int intval)
        {
            // Bytes are written most significant first, matching ReadInt.
            byte b1 = (byte)((intval & 0xff000000L) >> 24);
            byte b2 = (byte)((intval & 0x00ff0000) >> 16);
            byte b3 = (byte)((intval & 0x0000ff00) >> 8);
            byte b4 = (byte)((intval & 0x000000ff));

            ioStream.WriteByte(b1);
            ioStream.WriteByte(b2);
            ioStream.WriteByte(b3);
            ioStream.WriteByte(b4);
        }

        public string ReadString()
        {
            int magic1 = ReadInt();
            if(magic1 != g_magicNumber1)
            {
                throw new Exception("Invalid magic number");
            }

            int len = ReadInt();
            // Lengths above 5,000,000 bytes are rejected before the buffer is allocated.
            if (len > 5000000)
            {
                throw new Exception("Invalid string size");
            }

            var bytes = new byte[len];
            // Short reads are retried; end of stream before len bytes is a broken stream.
            int read = 0;
            while (read < len)
            {
                int n = ioStream.Read(bytes, read, len - read);
                if (n <= 0)
                {
                    throw new Exception("Invalid stream state");
                }
                read += n;
            }

            int magic2 = ReadInt();
            if (magic2 != g_magicNumber2)
            {
                throw new Exception("Invalid magic number");
            }

            return streamEncoding.GetString(bytes);
        }

        /// <summary>
        /// Null and empty strings are both sent as length 0 with no payload, so either arrives as
        /// an empty string. Example: "ok" encodes to 4 bytes, giving a 16-byte frame of start
        /// marker, 00 00 00 04, the text bytes and end marker.
        /// </summary>
        public int WriteString(string outString)
        {
            byte[] bytes = null;
            int len = 0;
            if (string.IsNullOrEmpty(outString) == false)
            {
                bytes = streamEncoding.GetBytes(outString);
                len = bytes.Length;
            }

            WriteInt(g_magicNumber1);
            WriteInt(len);
            if(len > 0)
            {
                ioStream.Write(bytes, 0, len);
            }
            ioStream.Flush();
            WriteInt(g_magicNumber2);

            return len + 2;
        }
    }
}
