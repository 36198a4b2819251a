/*
 * Maps a key to the entry at the same index in a parallel static array.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using System;

    internal partial class NetworkDesigner
    {
        internal static string UnregisterSolution(string cancelCache)
        {
            string SolutionPath = "";
            // The class-qualified name searches the static array rather than the same-named
            // parameter.
            int i = Array.IndexOf<string>(NetworkDesigner.cancelCache, cancelCache);
            // A missing key, or an index beyond messageLength, returns the empty string.
            if (i >= 0 && i < messageLength.Length)
                SolutionPath = messageLength[i];
            return SolutionPath;

        }
    }
}
