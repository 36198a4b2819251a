using System;
using System.Text;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// Password preparation: removal, replacement with spaces, a call to
    /// MemoryHelper.BuildTextFile, then the prohibited and bidi checks, in that order.
    /// </summary>
    class SaslPrep
    {
        public SaslPrep()
        {
        }
	  /// <summary> Prepares a password string and validates its characters.
	  /// 
	  /// </summary>
	  /// <param name="input">String representation of the password, i.e. Unicode codepoints.
	  /// </param>
	  /// <returns> The prepared password.
	  /// </returns>
	  /// <throws>  ArgumentException If the password contains prohibited or unassigned codepoints. </throws>
	  /// <throws>  ArgumentNullException If input is null. </throws>
	  internal static System.String Prepare(System.String input)
        {
            // Null is rejected. An empty string passes every check below and comes back empty.
            if (null == input)
                throw new ArgumentNullException("input");
            System.Text.StringBuilder output = new System.Text.StringBuilder(input);
            // Unassigned codepoints
            if (true == Contains(output, Rfc3454.A1))
                throw new ArgumentException("Password contains unassigned codepoints.");
            // Characters listed in Rfc3454.B1 are dropped before the space replacement and
            // the prohibited checks.
            Filter(output, Rfc3454.B1);
            // Each character listed in Rfc3454.C12 becomes a plain space here. The same list is
            // tested again as prohibited after the next step.
            for (int i = 0; i < output.Length; i++)
            {
                if (-1 != (System.Array.IndexOf(Rfc3454.C12, output[i])))
                {
                    output[i] = (char) (Convert.ToInt16(' '));
                }
            }

            // The builder is replaced by the result of MemoryHelper.BuildTextFile. Every check
            // below runs on that result, not on the mapped input.
            output = new System.Text.StringBuilder(output.ToString().Normalize(NormalizationForm.FormKC));
            // Prohibited characters
            if (true == Contains(output, Rfc3454.C12)
                || true == Contains(output, Rfc3454.C21)
                || true == Contains(output, Rfc3454.C22)
                || true == Contains(output, Rfc3454.C3)
                || true == Contains(output, Rfc3454.C4)
                || true == Contains(output, Rfc3454.C5)
                || true == Contains(output, Rfc3454.C6)
                || true == Contains(output, Rfc3454.C7)
                || true == Contains(output, Rfc3454.C8))
                throw new ArgumentException("Password contains prohibited characters.");
            // Bidi test
            bool left2right = Contains(output, Rfc3454.D1);
            bool right2left = Contains(output, Rfc3454.D2);
            // Characters from both Rfc3454.D1 and Rfc3454.D2 anywhere in the password are
            // rejected outright.
            if (left2right && right2left)
                throw new ArgumentException("Password contains an invalid combination or LTR and RTL characters.");
            else if (left2right)
            {
                // Reaching here means output holds at least one Rfc3454.D1 character, so it is
                // not empty and output[0] and the last index are valid. Both ends must then be
                // Rfc3454.D1 characters.
                if (false == (System.Array.IndexOf(Rfc3454.D1, output[0]) >= 0
                              && System.Array.IndexOf(Rfc3454.D1, output[output.Length - 1]) >= 0))
                    throw new ArgumentException(
                        "Password contains an invalid combination or LTR and RTL characters.");
            }
            // return result
            return output.ToString();
        }

        /// <summary> Verifies if any char in the input is from the restricted list.
        /// 
        /// </summary>
        /// <param name="input">The <code>StringBuilder</code> array to verify.
        /// </param>
        /// <param name="restricted">The restricted character list.
        /// </param>
        /// <returns> true If a match has been found.
        /// 
        /// </returns>
        private static bool Contains(System.Text.StringBuilder input, char[] restricted)
        {
            // Returns on the first match. An empty list, or an empty input, gives false.
            for (int i = 0; i < restricted.Length; i++)
            {
                char restriction = restricted[i];
                for (int j = 0; j < input.Length; j++)
                {
                    if (restriction == input[j])
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        
        /// <summary> Verifies if an input character is restricted.
        /// 
        /// </summary>
        /// <param name="input">The <code>StringBuilder</code> array to verify.
        /// </param>
        /// <param name="restrictions">The restricted character set.
        /// </param>
        /// <returns> true If a restricted character has been found.
        /// 
        /// </returns>
        private static bool Contains(System.Text.StringBuilder input, char[][] restrictions)
        {
            for (int i = 0; i < restrictions.Length; i++)
            {
                char[] restricted = restrictions[i];
                // An entry of length 1 names a single character, and an entry of length 2 names an
                // inclusive range first..second. Entries of any other length are skipped.
                if (1 == restricted.Length)
                {
                    char restriction = restricted[0];
                    for (int j = 0; j < input.Length; j++)
                    {
                        if (restriction == input[j])
                        {
                            return true;
                        }
                    }
                }
                else if (2 == restricted.Length)
                {
                    char first = restricted[0];
                    char second = restricted[1];
                    for (int j = 0; j < input.Length; j++)
                    {
                        if (first <= input[j] && second >= input[j])
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        
        /// <summary> Verifies if an input character is restricted.
        /// 
        /// </summary>
        /// <param name="input">The character to verify.
        /// </param>
        /// <param name="restrictions">The restricted character set.
        /// </param>
        /// <returns> true If a restricted character has been found.
        /// 
        /// </returns>
        private static bool Contains(char input, char[][] restrictions)
        {
            for (int i = 0; i < restrictions.Length; i++)
            {
                char[] restricted = restrictions[i];
                // Same entry rules as the StringBuilder overload, applied to one character.
                if (1 == restricted.Length)
                {
                    if (input == restricted[0])
                    {
                        return true;
                    }
                }
                else if (2 == restricted.Length)
                {
                    char first = restricted[0];
                    char second = restricted[1];
                    if (first <= input && second >= input)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary> Goes through the input and removes all specified characters.
        /// 
        /// </summary>
        /// <param name="input">The <code>StringBuilder</code> array to verify.
        /// </param>
        /// <param name="toRemove">Array of characters to remove.
        /// 
        /// </param>
        private static void Filter(System.Text.StringBuilder input, char[] toRemove)
        {
            for (int i = 0; i < toRemove.Length; i++)
            {
                char removal = toRemove[i];
                // j only advances when nothing was removed, because Remove shifts the next
                // character into slot j. This way runs of the same character are all removed.
                for (int j = 0; j < input.Length; )
                {
                    if (removal == input[j])
                    {
                        input.Remove(j, 1);
                    }
                    else
                    {
                        j++;
                    }
                }
            }
        }
        
        /// <summary> Goes through the input and removes all specified characters.
        /// 
        /// </summary>
        /// <param name="input">The <code>StringBuilder</code> array to verify.
        /// </param>
        /// <param name="toRemove">Array of characters to remove.
        /// 
        /// </param>
        private static void Filter(System.Text.StringBuilder input, char[][] toRemove)
        {
            for (int i = 0; i < toRemove.Length; i++)
            {
                char[] removal = toRemove[i];
                if (1 == removal.Length)
                {
                    char charToRemove = removal[0];
                    // As above, j stays put after a removal so that the shifted character is also
                    // tested.
                    for (int j = 0; j < input.Length; )
                    {
                        if (charToRemove == input[j])
                        {
                            input.Remove(j, 1);
                        }
                        else
                        {
                            j++;
                        }
                    }
                }
                else if (2 == removal.Length)
                {
                    char first = removal[0];
                    char second = removal[1];
                    // Both bounds are inclusive and j stays put after a removal, so every
                    // character in first..second is dropped.
                    for (int j = 0; j < input.Length; )
                    {
                        if (first <= input[j] && second >= input[j])
                        {
                            input.Remove(j, 1);
                        }
                        else
                        {
                            j++;
                        }
                    }
                }                
            }
        }

        /// <summary> Goes through the input and replaces all specified characters by their mappings.
        /// 
        /// </summary>
        /// <param name="input">The <code>StringBuilder</code> array to verify.
        /// </param>
        /// <param name="toMap">Array of characters to replace.
        /// </param>
        /// <param name="mappings">The replacement for each character; null removes it.
        /// 
        /// </param>
        private static void Map(System.Text.StringBuilder input, char[] toMap, System.String[] mappings)
        {
            for (int i = 0; i < toMap.Length; i++)
            {
                char mapFrom = toMap[i];
                for (int j = 0; j < input.Length; )
                {
                    if (mapFrom == input[j])
                    {
                        input.Remove(j, 1);
                        // Remove the matched character first. A null mapping stops here, and j
                        // stays put because the next character has shifted into slot j.
                        if (mappings[i] != null)
                        {
                            input.Insert(j, mappings[i]);
                            // Moves j past the inserted text, which the next pass does not compare
                            // again. With mapping "ab" inserted at j = 3, j becomes 5.
                            j += (mappings[i]).Length;
                        }
                    }
                    else
                    {
                        j++;
                    }
                }
            }
        }
    }
}
