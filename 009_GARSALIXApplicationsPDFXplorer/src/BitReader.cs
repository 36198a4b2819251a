using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Reads packed values of a given bit width, high bit first, from a stream, one byte at a time as needed (samples
    /// of a sampled function in ImageFunctions.cs, packed image rows in WindowLoader.cs). AssistantHelper.LoadOutline
    /// also makes one (or a ControlManager) without a stream; nothing reads from that one.
    /// </summary>
    public class BitReader
    {
        readonly Stream source;
        int bits;
        int count;

        public BitReader()
        {
        }

        public BitReader(Stream source)
        {
            this.source = source;
        }

        /// <summary>Reads the next <paramref name="width"/> bits as an unsigned number; past the end, zero bits.</summary>
        internal uint ToggleAssistant(int width)
        {
            uint value = 0;
            while (width > 0)
            {
                if (this.count == 0)
                {
                    int b = this.source.ReadByte();
                    this.bits = b < 0 ? 0 : b;
                    this.count = 8;
                }
                int take = width < this.count ? width : this.count;
                value = (value << take) | (uint)((this.bits >> (this.count - take)) & ((1 << take) - 1));
                this.count -= take;
                width -= take;
            }
            return value;
        }

        /// <summary>Drops the bits left in the current byte, so the next read starts on a byte boundary.</summary>
        internal void LoadOutline()
        {
            this.count = 0;
        }
    }

    /// <summary>The other output kind that AssistantHelper.LoadOutline picks by its flag; nothing reads a member of it.</summary>
    public class ControlManager : BitReader
    {
    }
}
