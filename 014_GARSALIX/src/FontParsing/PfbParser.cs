/*
 * Reads a PFB file made of three segments, each preceded by a 6-byte header, and checks every
 * header. It concatenates the segment bodies in memory and writes them through
 * ns2.CompressedStreamWriter into a new MemoryStream, which it returns. The declared length of
 * each segment is reported through segmentLengths.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;

namespace FontParsing
{
	internal class PfbParser
	{
		internal PfbParser()
		{
		}

		internal static MemoryStream Parse(string path, out int[] segmentLengths)
		{
			bool flag = !path.ToLower().EndsWith(".pfb");
			if (flag)
			{
				throw new Exception("The '" + path + "' file does not have .pfb extension.");
			}
			FileStream fileStream;
			BinaryReader binaryReader;
			try
			{
				fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
				binaryReader = new BinaryReader(fileStream, Encoding.ASCII);
			}
			catch (Exception ex)
			{
				throw new Exception("Can not open file '" + path + "' for reading. Error: " + ex.Message);
			}
			int num = (int)fileStream.Length;
			int num2 = 0;
			// The 18 bytes are the three 6-byte headers, so the buffer is sized for the bodies
			// alone.
			MemoryStream memoryStream = new MemoryStream(num - 18);
			segmentLengths = new int[3];
			// Expected type byte for each segment in order; every header must also begin with the
			// byte 128.
			byte[] array = new byte[]
			{
				1,
				2,
				1
			};
			MemoryStream result;
			try
			{
				for (int i = 0; i < 3; i++)
				{
					byte b = binaryReader.ReadByte();
					bool badIdentifier = b != 128;
					if (badIdentifier)
					{
						throw new Exception("Section " + i + " identifier is invalid in file '" + path + "'");
					}
					b = binaryReader.ReadByte();
					bool flag2 = b != array[i];
					if (flag2)
					{
						throw new Exception("Section " + i + " type is onvalid in file '" + path + "'");
					}
					// The length is four little-endian bytes: hex 10 27 00 00 gives 10000.
					num2 = (int)binaryReader.ReadByte();
					num2 += (int)binaryReader.ReadByte() << 8;
					num2 += (int)binaryReader.ReadByte() << 16;
					num2 += (int)binaryReader.ReadByte() << 24;
					segmentLengths[i] = num2;
					int num3 = num2;
					// The third body's size comes from the file size rather than its header. A
					// 50018-byte file with lengths 10000 and 30000 reads 50018 - 18 - 10000 -
					// 30000 = 10000 bytes, while segmentLengths[2] keeps the declared value.
					bool flag3 = i == 2;
					if (flag3)
					{
						num3 = num - 18 - segmentLengths[0] - segmentLengths[1];
					}
					bool badLength = num3 < 0 || (long)num3 > fileStream.Length - fileStream.Position;
					if (badLength)
					{
						throw new Exception("Section " + i + " length is invalid in file '" + path + "'");
					}
					byte[] buffer = binaryReader.ReadBytes(num3);
					memoryStream.Write(buffer, 0, num3);
				}
				fileStream.Close();
				MemoryStream memoryStream2 = new MemoryStream();
				ns2.CompressedStreamWriter stream = new ns2.CompressedStreamWriter(memoryStream2, new ns2.CompressionSettings(ns2.Enum0.const_1));
				stream.Write(memoryStream.ToArray(), 0, (int)memoryStream.Length);
				stream.Flush();
				stream.vmethod_0();
				result = memoryStream2;
			}
			catch (Exception ex2)
			{
				// Callers receive only the message, inside a new plain Exception.
				throw new Exception(ex2.Message);
			}
			finally
			{
				try
				{
					fileStream.Close();
				}
				catch
				{
				}
			}
			return result;
		}
	}
}
