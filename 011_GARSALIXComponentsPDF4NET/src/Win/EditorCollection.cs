using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{// class



    /// <summary>
    /// Encodes data in ASCII encodation: pairs of digits are packed into one
    /// codeword, other ASCII characters are shifted by one and extended
    /// characters are preceded by an upper shift codeword.
    /// </summary>
    internal class EditorCollection : DialogQueue
    {


        internal EditorCollection()
        {

        }

        /// <summary>
        /// Encodes the original bytes into codewords.
        /// </summary>
        /// <param name="content">Original data array.</param>
        /// <returns>Returns the encoded byte array.</returns>
        internal override byte[] DisconnectAssistant(byte[] content)
        {
            // Null input gives null; empty input gives an empty array.
            if (content == null)
            {
                return null;
            }

            System.IO.MemoryStream stream = new System.IO.MemoryStream();


            for (int k = 0; k < content.Length; k++)
            {
                // Bytes 0-126 are written as value + 1. Two adjacent digits pack into one codeword
                // of 130 plus their number, so "42" becomes 172.
                if (content[k] < 127)
                {
                    bool encoded = false;
                    if (content[k] >= 48 && content[k] <= 57)
                    {
                        if (k + 1 < content.Length)
                        {
                            if (content[k + 1] >= 48 && content[k + 1] <= 57)
                            {
                                byte mast = (byte)(0x82 + (content[k] - 48) * 10 + (content[k + 1] - 48));
                                stream.WriteByte(mast);
                                k++;
                                encoded = true;
                            }
                        }
                    }

                    if (!encoded)
                    {
                        stream.WriteByte((byte)(content[k] + 1));
                    }
                }
                else
                {
                    // Bytes 127 and above are written as the upper shift 0xEB followed by value -
                    // 127; for example, 200 becomes 0xEB, 73.
                    stream.WriteByte(0xeb);
                    stream.WriteByte((byte)(content[k] - 128 + 1));
                }
            }

            return stream.ToArray();
        }
        
    }//class



}//namespace
