/*
 * Maps a key to a string by matching positions in two static arrays, returning an empty string
 * when nothing matches.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal partial class WindowContext
    {
        internal static string FreePciture(string key)
        {
            string Result = "";
            int index = System.Array.IndexOf(WindowContext.currentSession, key);

            if (index >= 0 && index < valuesDisposed.Length)
                Result = valuesDisposed[index];

            return Result;
        }
    }
}
