using System;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Maps keys to their paired values.
    /// </summary>
    internal partial class PartitionProvider
    {

        //--------------------------------------------------------------
        /// <summary>
        /// Looks up the value paired with a key.
        /// </summary>
        /// <param name="name">The key to look up.</param>
        /// <returns>value</returns>
        internal static string UpdateLine(string name)
        {
            // An unknown key, or one whose index has no counterpart in firstWrapper, yields an
            // empty string rather than null.
            string value = "";

            int index = Array.IndexOf(cancelToken, name);
            // The bounds check keeps a key near the end of cancelToken from reading past a shorter
            // firstWrapper.
            if (index >= 0 && index < firstWrapper.Length)
            {
                value = firstWrapper[index];
            }

            return value;
        }

    } // Class
} // Namespace
