namespace GARSALIX.Components.PDF4NET.Win
{
	using System;
	using GARSALIX.Components.PDF4NET.Core.Cos;
	/// <summary>
	/// Provides the string hash function.
	/// </summary>
	internal sealed class ContextResolver
	{
		/// <summary>
		/// Gets the hash value for a string
		/// </summary>
		/// <param name="str">String</param>
		/// <returns>Hash Value</returns>
		internal static uint ExitRegistry(string str)
		{
			// A null string hashes to 0, and an empty string hashes to the offset basis.
			uint hash = 0;
			if (str != null)
			{
				hash = 2166136261;
                for (int index = 0; index < str.Length; index++)
				{
                    // The FNV-1a step: XOR each UTF-16 char into the hash, then multiply by the
                    // prime, wrapping modulo 2^32.
                    hash = (str[index] ^ hash) * 16777619;
				}
			}			
			return hash;
		}		
	}
}
