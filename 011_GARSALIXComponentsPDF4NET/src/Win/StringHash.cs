namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Computes hash values of strings.
    /// </summary>
    internal sealed class StringHash
    {
        /// <summary>
        /// Computes the FNV-1a hash of the string.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <returns>uint.</returns>
        internal static uint Compute(string str)
        {
            uint hash = 0;

            if (str != null)
            {
                // FNV-1a over UTF-16 chars: start from the offset basis, then XOR each char and
                // multiply by the prime, wrapping modulo 2^32. A null string returns 0.
                hash = 2166136261;

                for (int i = 0; i < str.Length; i++)
                {
                    hash = (str[i] ^ hash) * 16777619;
                }

            }

            return hash;
        }
    }
}
