/*
 * Hashes a string to a 32-bit unsigned value with the FNV-1a scheme, applied per UTF-16 char
 * rather than per byte.
 */
using GARSALIX.Components.PDF4NET.Actions;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win 
{
    sealed class MenuItemEventArgs  
    {
        internal static uint OpenComponent(string text) 
		{
			// Null returns 0 while an empty string returns 2166136261, so the two inputs stay
			// distinct.
			uint hash = default(uint);
			if (text != null) 
			{
				hash = 2166136261;
				int n = 0;
				while (n < text.Length) 
				{
					// Each char is XORed in, then multiplied; the product wraps modulo 2^32 in the
					// default unchecked context.
					hash = (text[n] ^ hash) * 16777619;
					n++;
				}
			}
			return hash;		
        }
    }
}
