namespace Utilities
{
	/// <summary>
	/// Provides search functionality to be used in other classes.
	/// </summary>
	internal class ByteSearch
	{
        /// <summary>
        /// Searches using the Boyer-Moore search.
        /// </summary>
        /// <param name="pattern"></param>
        /// <param name="data"></param>
        /// <returns>
        /// -1 if a match has not been found,
        /// else the position of the match.
        /// </returns>
        public static int IndexOf(byte[] pattern, byte[] data)
        {
            int dataIndex, searchIndex;
            // BCS[b] is the shift allowed when data byte b mismatches.
            int[] BCS = BuildShiftTable(pattern);

            int dataLength = pattern.Length;
            int searchLength = data.Length;

            // dataIndex is one past the end of the candidate window in data. Bytes are compared
            // right to left.
            dataIndex = dataLength;
            searchIndex = dataIndex;
            if (dataLength > searchLength) return -1;

            do
            {
                if (data[dataIndex - 1] == pattern[searchIndex - 1])
                {
                    dataIndex--;
                    searchIndex--;
                }
                else
                {
                    // The search moves forward by the larger of the table shift and the distance
                    // already matched plus one.
                    if (dataLength - searchIndex + 1 > BCS[data[dataIndex - 1]])
                    {
                        dataIndex += dataLength - searchIndex + 1;
                    }
                    else
                    {
                        dataIndex += BCS[data[dataIndex - 1]];
                    }
                    searchIndex = dataLength;
                }
            } while (searchIndex >= 1 && dataIndex <= searchLength);


            // When the loop ends with searchIndex 0, dataIndex is the match start.
            if (dataIndex >= searchLength) return -1;
            return dataIndex;
        }

        /// <summary>
        /// Builds the bad character shift table for the pattern.
        /// </summary>
        private static int[] BuildShiftTable(byte[] pattern)
        {
            // Bytes absent from the pattern shift by the full length, and the last occurrence
            // wins. For "abcab" this gives a=1, b=0, c=2.
            var bytes = new int[256];

            for (int i = 0; i < 256; i++)
            {
                bytes[i] = pattern.Length;
            }

            for (int i = 1; i <= pattern.Length; i++)
            {
                bytes[pattern[i - 1]] = pattern.Length - i;
            }

            return bytes;
        }
	}
}
