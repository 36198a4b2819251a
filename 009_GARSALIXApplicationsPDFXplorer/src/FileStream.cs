/*
 * Loads a shared byte array once, from an assembly manifest resource passed through
 * FormConverter.AddPage, and gives typed reads of it at byte offsets; every reader depends on that
 * load.
 */
using System;
using System.Reflection;
using System.IO;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
    internal class FileStream
    {
        internal static readonly byte[] heap;
        internal readonly int offset;

        static FileStream()
        {
            if (heap == null)
            {
                string encoded = Encoding.UTF8.GetString(Convert.FromBase64String("TzJTLkFwcGxpY2F0aW9ucy5QREZYcGxvcmVyJQ=="));
                Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(encoded);
                heap = FormConverter.AddPage(0x61, stream);
            }
        }

		/// <summary>
		/// BitConverter reads with the machine's byte order, so offset must leave room for four
		/// bytes.
		/// </summary>
		internal static int ProcessOutline(int offset) {
			return BitConverter.ToInt32(heap, offset);
		}

		internal static long DetachSolution(int offset) {
			return BitConverter.ToInt64(heap, offset);
		}

		internal static float AllocateStub(int offset) {
			return BitConverter.ToSingle(heap, offset);
		}

		internal static double AllocateMenu(int offset) {
			return BitConverter.ToDouble(heap, offset);
		}

		/// <summary>
		/// Reads a length prefix: high bit clear gives one byte (0–127); bits 10 give 14 bits over
		/// two bytes, e.g. 0x81 0x02 is 258; bits 11 give 30 bits over four bytes.
		/// </summary>
		internal static void GenerateLine(System.Array array, int offset) {
			int size = 0;
			if ((heap[offset] & 0x80) == 0) {
				size = heap[offset];
				offset++;
			} else if ((heap[offset] & 0x40) == 0) {
				size = (heap[offset] & ~0x80) << 8;
				size |= heap[offset + 1];
				offset += 2;
			} else {
				size = (heap[offset] & ~0xC0) << 24;
				size |= heap[offset + 1] << 16;
				size |= heap[offset + 2] <<  8;
				size |= heap[offset + 3];
				offset += 4;
			}
			if (size < 1) return;
			Buffer.BlockCopy(heap, offset, array, 0, size);
		}
    }
}
