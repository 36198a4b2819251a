/*
 * Computes a 32-bit FNV-1a hash of a string, one UTF-16 character at a time.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal sealed class TextFileService
    {
        internal static uint CloseCondition(string userDataAvailable)
        {
            unchecked
            {
                uint num = 0;
                if (userDataAvailable != null)
                {                    
                    // A null string returns 0, while an empty string returns this starting value
                    // unchanged.
                    num = 2166136261;
                    for (int i = 0; i < userDataAvailable.Length; i++)
                    {
                        // For "a": (97 ^ 2166136261) * 16777619 wraps to 3826002220; unchecked
                        // lets each product wrap instead of throwing.
                        num = (((uint)userDataAvailable[i]) ^ num) * 16777619;
                    }
                  }
                return num;
            }
        }
    }
}
