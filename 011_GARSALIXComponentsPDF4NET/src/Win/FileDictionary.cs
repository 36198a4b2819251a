/*
 * Re-encodes bytes. Two adjacent ASCII digits become one byte, 130 plus their number; other bytes
 * below 127 become the value plus one; bytes of 127 and up become 235 followed by the value minus
 * 127. Null gives null.
 */
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    class FileDictionary : ToolbarLoader
    {
        internal FileDictionary()
        {
        }

        internal override byte[] ShowPane(byte[] value)
        {
            if (value == null)
            {
                return null;
            }

            MemoryStream stream = new MemoryStream();

            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] < 127)
                {
                    bool bHasOne = false;
                    // For "42" the output is 130 + 42 = 172 and both digits are used; a lone "7"
                    // gives 55 + 1 = 56.
                    if (value[i] >= '0' && value[i] <= '9' && i + 1 < value.Length
                        && value[i + 1] >= '0' && value[i + 1] <= '9')
                    {
                        byte encode = (byte)(130 + ((value[i] - 48) * 10 + (value[i + 1] - 48)));

                        stream.WriteByte(encode);

                        i = i + 1;

                        bHasOne = true;
                    }

                    if (!bHasOne)
                    {
                        stream.WriteByte((byte)(value[i] + 1));
                    }
                }
                else
                {
                    stream.WriteByte(235);
                    stream.WriteByte((byte)(value[i] - 128 + 1));
                }
            }

            return stream.ToArray();
        }
    }
}
