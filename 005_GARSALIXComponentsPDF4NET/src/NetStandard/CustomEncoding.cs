/*
 * Encodes and decodes single bytes through two parallel tables, where position i pairs
 * characters[i] with byte reverseMap[i]. Encoding looks up a character's first position and
 * returns the byte stored there; decoding looks up a byte's first position and returns the
 * character there. reverseMap starts as 256 zero bytes and characters is left for a subclass to
 * fill. AddMapping replaces entries of characters in place.
 */
namespace GARSALIX.Components.PDF4NET.NetStandard
{
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Core.Encodings;

    /// <summary>
    /// 自定义编码
    /// </summary>
    internal class CustomEncoding : Core.Encodings.PDFEncoding
    {
        /// <summary> 编码中包含的所有字符
        /// </summary>
        protected string characters;

        /// <summary> 反向映射表
        /// </summary>
        protected byte[] reverseMap;

        /// <summary> 构造函数
        /// </summary>
        internal CustomEncoding():base()
        {
            // Maps position in characters to a byte code; a subclass must also fill
            // characters with one character per entry.
            reverseMap = new byte[256];
        }

        internal override void AddMapping(int activeManager, string parentSyncObject)
        {
            // Only the first position holding this byte is changed, and a code not present in
            // reverseMap is ignored. The int code is truncated to a byte, so 0x141 is treated as
            // 0x41.
            int index = System.Array.IndexOf(reverseMap, (byte)activeManager);
            if (index != -1)
            {
                string before = characters.Substring(0, index);
                string after = characters.Substring(index + 1);
                // Replacing one character with a longer string shifts every later index, breaking
                // the position alignment with reverseMap.
                characters = before + parentSyncObject + after;
            }
        }

        internal override int GetCode(char activeManager)
        {
            // The character's position is mapped through reverseMap to its byte code.
            int index = characters.IndexOf(activeManager);
            return (index < 0) ? -1 : reverseMap[index];
        }

        internal override char[] GetUnicode(int activeManager)
        {
            int n = System.Array.IndexOf(reverseMap, (byte)activeManager);
            // A code absent from reverseMap gives n = -1 and the indexer throws.
            return new char[] { characters[n] };
        }

        internal override byte[] Encode(string activeManager)
        {
            if (activeManager == null)
                return null;

            byte[] buffer = new byte[activeManager.Length];
            for (int i = 0; i < activeManager.Length; ++i)
            {
                int index = characters.IndexOf(activeManager[i]);
                // A character with no entry falls back to its own value when it fits in a byte,
                // else to a space: 'é' (0xE9) becomes 0xE9 and '€' (0x20AC) becomes 0x20.
                buffer[i] = (index < 0) ? ((activeManager[i] <= 0xff) ? (byte)activeManager[i] : (byte)0x20) : reverseMap[index];
            }
            return buffer;
        }

        internal override int Encode(string activeManager, byte[] parentSyncObject)
        {
            if (string.IsNullOrEmpty(activeManager))
                return 0;

            // Output is cut to the shorter of the string and the buffer, and the count written is
            // returned. A null or empty string returns 0 without touching the buffer.
            int length = System.Math.Min(activeManager.Length, parentSyncObject.Length);
            for (int i = 0; i < length; ++i)
            {
                int index = characters.IndexOf(activeManager[i]);
                parentSyncObject[i] = (index < 0) ? ((activeManager[i] <= 0xff) ? (byte)activeManager[i] : (byte)0x20) : reverseMap[index];
            }
            return length;
        }

        internal override string Decode(byte[] activeManager, int parentSyncObject, int currentHandler)
        {
            if (activeManager == null)
                return null;

            char[] ptr = new char[currentHandler];
            for (int i = parentSyncObject; i < parentSyncObject + currentHandler; ++i)
            {
                // Bytes are read from offset parentSyncObject for currentHandler bytes. Each byte
                // takes the character at its first position in reverseMap, so with duplicate bytes
                // the earliest position wins.
                int index = System.Array.IndexOf(reverseMap, activeManager[i]);
                ptr[i - parentSyncObject] = characters[index];
            }
            return new string(ptr);
        }

        internal override bool CanEncode(string activeManager)
        {
            if (activeManager != null)
            {
                for (int i = 0; i < activeManager.Length; ++i)
                {
                    // A null string counts as encodable. One character missing from characters
                    // makes the whole string fail, even though Encode would still write a fallback
                    // byte for it.
                    if (characters.IndexOf(activeManager[i]) == -1)
                        return false;
                }
            }
            return true;
        }
    }
}
