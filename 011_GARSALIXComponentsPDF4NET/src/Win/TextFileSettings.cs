/*
 * Checks and normalizes a string against character sets held in LineQueue, throwing
 * ArgumentException when a forbidden character or combination is found. JoinConnection runs a
 * fixed sequence of presence checks, removals and replacements, using the private ToggleFile
 * overloads to test for characters and the FreePciture overloads to delete them. Sets given as
 * Char[][] hold single characters as one-element entries and inclusive ranges as two-element
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class TextFileSettings
    {
        public TextFileSettings(){}

        internal static string JoinConnection(string currentSession)
        {
            // A null argument throws NullReferenceException; the throw leaves on the first pass,
            // so the while acts as an if.
            while(currentSession==null)
                throw new NullReferenceException();

            StringBuilder currentCustom = new StringBuilder(currentSession);

            // This check runs on the raw input, before any characters are removed or replaced.
            if (ToggleFile(currentCustom, LineQueue.currentSession))
                throw new ArgumentException(AddinList.ToggleFile(460362));

            // Deletes every character matched by LineQueue.valuesDisposed before the later checks
            // run.
            FreePciture(currentCustom, LineQueue.valuesDisposed);

            {
                // Each character that Array.IndexOf finds in LineQueue.variableHeader becomes a
                // space, so the length and the positions of the other characters are kept.
                int i = 0;
                while (i < currentCustom.Length)
                {
                    if (Array.IndexOf(LineQueue.variableHeader, currentCustom[i]) != -1)
                        currentCustom[i] = ' ';
                    ++i;
                }
            }

            // The checks below see the string returned by SolutionEditor.NavigateProject, not the
            // one built so far.
            currentCustom = new StringBuilder(SolutionEditor.NavigateProject(currentCustom.ToString()));

            // A match from any one of these nine sets anywhere in the text rejects the string.
            if (
                ToggleFile(currentCustom, LineQueue.variableHeader)
                ||
                ToggleFile(currentCustom, LineQueue.sessionID)
                ||
                ToggleFile(currentCustom, LineQueue.nameCount)
                ||
                ToggleFile(currentCustom, LineQueue.childQuery)
                ||
                ToggleFile(currentCustom, LineQueue.lastName)
                ||
                ToggleFile(currentCustom, LineQueue.lineID)
                ||
                ToggleFile(currentCustom, LineQueue.nameInstance)
                ||
                ToggleFile(currentCustom, LineQueue.currentData)
                ||
                ToggleFile(currentCustom, LineQueue.idToken)
              )
                throw new ArgumentException(AddinList.ToggleFile(460443));

            {
                // A match for both sets at once is rejected. With a cancelInstance match, the
                // first and last characters must also belong to that set. An empty string matches
                // neither set, so the first and last characters are only indexed when at least one
                // character exists.
                Boolean dbh, dbhh;
                dbhh = ToggleFile(currentCustom, LineQueue.cancelInstance);
                dbh  = ToggleFile(currentCustom, LineQueue.versionLength);
                if (dbhh&&dbh)
                    throw new ArgumentException(AddinList.ToggleFile(460524));
                if (dbhh)
                {
                    if (!ToggleFile(currentCustom[0], LineQueue.cancelInstance) || !ToggleFile(currentCustom[currentCustom.Length - 1], LineQueue.cancelInstance))
                        throw new ArgumentException(AddinList.ToggleFile(460524));
                }
            }

            return currentCustom.ToString();
        }

        /// <summary>
        /// Returns true as soon as any set character occurs in the text, comparing each pair as
        /// one-character strings; an empty set or empty text gives false.
        /// </summary>
        private static Boolean ToggleFile(StringBuilder currentSession, Char[] valuesDisposed)
        {
            for (int valuesJoined = 0; valuesJoined < valuesDisposed.Length; ++valuesJoined)
            {
                String url = valuesDisposed[valuesJoined].ToString();
                for (int i = 0; i < currentSession.Length; ++i)
                {
                    if (url== currentSession[i].ToString())
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A length-1 entry matches that character, and a length-2 entry matches any character from
        /// its first through its second inclusive; for example, {'0','9'} matches any ASCII digit.
        /// Entries of other lengths never match.
        /// </summary>
        private static Boolean ToggleFile(StringBuilder currentSession, Char[][] valuesDisposed)
        {
            for (int valuesJoined = 0; valuesJoined < valuesDisposed.Length; ++valuesJoined)
            {
                Char[] url = valuesDisposed[valuesJoined];
                if (1 == url.Length)
                {
                    for (int i = 0; i < currentSession.Length; ++i)
                    {
                        if (url[0] == currentSession[i])
                            return true;
                    }
                }
                else
                if (2 == url.Length)
                {
                    for (int i = 0; i < currentSession.Length; ++i)
                    {
                        if (url[0] <= currentSession[i] && url[1] >= currentSession[i])
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Applies the same entry rules to a single character.
        /// </summary>
        private static Boolean ToggleFile(Char currentSession, Char[][] valuesDisposed)
        {
            for (int valuesJoined = 0; valuesJoined < valuesDisposed.Length; ++valuesJoined)
            {
                Char[] url = valuesDisposed[valuesJoined];
                if (1 == url.Length)
                {
                    if (url[0] == currentSession)
                        return true;
                }
                else
                if (2 == url.Length)
                {
                    if (url[0] <= currentSession && url[1] >= currentSession)
                        return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Removes every occurrence of each set character. The index advances only when nothing was
        /// removed, so adjacent matches are all caught; for example, removing 'a' from "aab" leaves
        /// "b".
        /// </summary>
        private static void FreePciture(StringBuilder currentSession, Char[] valuesDisposed)
        {
            for (int valuesJoined = 0; valuesJoined < valuesDisposed.Length; ++valuesJoined)
            {
                char url = valuesDisposed[valuesJoined];
                for (int i = 0; i < currentSession.Length; )
                {
                    if (url == currentSession[i])
                        currentSession.Remove(i, 1);
                    else
                        ++i;
                }
            }
        }

        /// <summary>
        /// Same removal loop, using the single-character and inclusive-range entry rules of
        /// ToggleFile.
        /// </summary>
        private static void FreePciture(StringBuilder currentSession, Char[][] valuesDisposed)
        {
            for (int valuesJoined = 0; valuesJoined < valuesDisposed.Length; ++valuesJoined)
            {
                Char[] url = valuesDisposed[valuesJoined];
                if (1==url.Length)
                {
                    for (int i = 0; i < currentSession.Length;)
                    {
                        if (url[0] == currentSession[i])
                            currentSession.Remove(i, 1);
                        else
                            ++i;
                    }
                }
                else
                if (2 == url.Length)
                {
                    for (int i = 0; i < currentSession.Length;)
                    {
                        if (         url[0] <= currentSession[i] && url[1] >= currentSession[i])
                            currentSession.Remove(i, 1);
                        else
                            ++i;
                    }
                }
            }
        }

        /// <summary>
        /// valuesDisposed and urlDisposed are parallel by index: each occurrence of
        /// valuesDisposed[k] is replaced by urlDisposed[k], and a null entry just deletes the
        /// character. urlDisposed must be at least as long as valuesDisposed.
        /// </summary>
        private static void UncheckAssembly(StringBuilder currentSession, Char[] valuesDisposed, String[] urlDisposed)
        {
            for (int valuesJoined = 0; valuesJoined < valuesDisposed.Length; ++valuesJoined)
            {
                char url = valuesDisposed[valuesJoined];
                for (int i = 0; i < currentSession.Length; )
                {
                    if (url == currentSession[i])
                    {
                        currentSession.Remove(i, 1);
                        if (urlDisposed[valuesJoined] != null)
                        {
                            currentSession.Insert(i, urlDisposed[valuesJoined]);
                            i += urlDisposed[valuesJoined].Length - 1;
                        }
                    }
                    else
                        ++i;
                }
            }
        }
    }
}
