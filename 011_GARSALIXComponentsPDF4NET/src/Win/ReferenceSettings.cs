/*
 * Static byte and string helpers with no per-call state. They cover a Boyer–Moore style byte
 * search and a range compare, classifiers for whitespace and delimiter characters, '#' plus
 * two-hex-digit escaping and unescaping, filling a buffer by doubling block copies, random bytes
 * and random strings drawn from a constant character table, and enum lookup from a string after
 * dropping its first character. The escape method relies on both classifiers to decide which
 * characters it encodes.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Reflection;
using System.Resources;
using System.Globalization;

namespace GARSALIX.Components.PDF4NET.Win
{
    class ReferenceSettings
    {
        /// <summary>
        /// The constructor is private so the class cannot be instantiated and is used only through
        /// its static members.
        /// </summary>
        private ReferenceSettings()
        {

        }

        /// <summary>
        /// UncheckAspect picks characters from this table by index, and only its first 62 positions
        /// are ever chosen.
        /// </summary>
        static string lastHandler = ("cg2OJb10rd205Qs3xWobPJR3Fw65yIiorVlXjH1" +
"0VyXDAXpCySGaKBXekN9muhVCGUxQu41yvyez8ThdMKqP8XyB2l26" +
"uEtBpjZB9dqoIpY15vCUEZcAtD4fJyQLWOaB1n7jyL3pYfakjQss0" +
"FFV8pRbLY9QdX5qdXV7iS4VFaACRfuz4ArUqJBXAZ87BPTfNPUYDO" +
"BES0GGR5gN7pgBTNpfT8cEWaZB1CQpsyh4X3Fqx79hGMzgWcwR8aL" +
"wSgNf1uNDE2Mgatt2mpj2qlkmdwujNl1rtk8CqQGfhGx6pRfZBo5X" +
"E7MYeErM1IMOq9QvhfZbqVRisfr4Fy36Dc6lorj7YOV3u5lnM153X" +
"Luzw5ti4zV6bCMi9QJ3c8V4T0CSCeVncwCaf5Oxy5xBOKA067pvIh" +
"KKmxzb6KBZdSOKKBnYct6I2rIlCE7wCMPM328wSufe7iXTyUJmB7q" +
"eufrPGwlhZHhdKbLHGD8Ztu4Jdl9H6PBdyrdewGsBrF8bCyY6PYOI" +
"gabaBGcYdq6dlZVrabcaZdVZDSGWASAh74rlciLybN3JYhD6zCRfR" +
"c1bLz3cnofnWHgtTymDuPr61uWXHeppMkbTPf7caiCV7GeS6GnHv6" +
"HvHYdon0CzzD7AJKac9Qc59wayGBPi2TqOZjh6DuxJUhEOL0u71GD" +
"pvj2Jmh0tEzDxvLu7TcevlPHDL8GDYcxh6qkT2sxHje0nNrHy5Benz" +
"huCYnzhz25BY5m74OClSSOYvq2U7MUlmpjIbsYdYAYuY2veoCRctY" +
"EUR9jaXZu69ylafnhiZsimteDaccGzvEdzlgYRhLPFvralU4HZqOj" +
"14gmf7hscB0WkT7uu4ZfiBYwW2QjQSllIwuuAgUOZbr3l6ZzXj379" +
"9P1hOsvcTsLdRQXo8cXQzuwZSc7KvKngOgbL7pNwYxJsBQLQBRMw2" +
"5iTMUL560VFKbcpQcksJgpr7SYGKBKCwJIgojo35cXQwA93K7T1ZU" +
"cuWZbBx40ATP2qDaAcTjntsNHzJI8SgMfyG3yIYSADNhCIWX63tqh" +
"vw9GHfp7ohAORUEog2q4nJrQIVXEvLKldLgzrMG2pTADMr4zlW2aC" +
"sPtIla4CPaR62LZlcPG09aYNG7NxNQkagDZlLn1Eyd2LbOMjKBCe6" +
"zXYrov7yVHLJzKzeUJpfkuiQSiSipN6A3ymQFYUR7P8m737lCu6D8" +
"8gxdT9OyWWvkhSGPBMfKBSupehPDCfIAysOiMc8WBLVw4myzYVhAT" +
"WuLvQwiZM3gMzjkeAITet61wnCJ2b1TH8pgMt2f246b1l7ZfnP022" +
"LxqfpVYP697xXEjMU9enc03k8fSLsq2NvpIpMubfRh4rbqPUlBj1s" +
"oP1YcWmEEYzrlMNiHz0HrmvJePx948RK9e6TkPZgP3TIsalq1K6J0" +
"xrSmclGaKqEOzFlzOXuBVQd4Yjsm6rVrmmwpeoiSPZ5bVu6WJUUse" +
"c9hsognv4TkQwB2StSQQLW0V1MaIwPUUUkrugyWnkedQTnPQAFcPK" +
"37hmGAUoxvCUkPJfv5JaqUjlMNCBfLzs3JP1CSN2q9rkg8CbqXHKv" +
"jXaO7SRKSKYveiXcIvCBvVt3EghZZFSfITrZ1AMUQZ7USCNJWn1Sn" +
"Q46lmcyCOOSvqpBPfXUACzmcwH7740SFW5Penbx2Kjmc0nHZ44pGM" +
"PFKH0bwRCy6gUuUpZxVdAZCXsfl2mcMQLUiWqV2ptcirOAQ5u3wUB" +
"owbItmQW5utlz4foTL1IpvRJMwiQrGMbvhORRk5yWDXVV6hlS0KC5" +
"Qu2rI4FT8aFauwz4dj5Rl8YoH1Unm4SdiIIU0UJuZECfmEczvkwm0" +
"vETd8LDcqu8pkiATNql57d57mepELFppaqxEQgYEGbcF6eFqzjABL" +
"JIWu90NuWe5Iu68NuaPt6e7cWVPJd7cY5COWxf8Ov3nFScWX3lGpT" +
"oN8QHQEv0O7k4U08rNk5OHf5v4tsHM4WZvbzhof4WqGAUrcHhLwY5" +
"8nR2hC8WdNzPDZhKfT0E68QjtUQdMhzEcXeuAt72gvkJuAJj7bdo1" +
"GhDceA8yMCFivC8heQXNnWaTBeMOu1OX9rd8YAURRJozyHdQaO5fz" +
"TbkyYWPuBIWH2O7NIamAbPWQ9OBc5t6PeMfJhImAp3klr6Skpsarh" +
"dO6DnWPU6ADIh64SuWuAboeLwEE4TMONTvjlYnO2iM7j9oOSv927j" +
"ckqp1RA2sqM143K3wKvxGZcPxIdzYOvDJvZLagbgzI7PZCCQ43PtR" +
"0WLZWZFduMPKlaIVoIgukyjEar0sqP3lHHIrP7ODGZKit4YWVuUXF" +
"51Lv7FM0lIE5FuFwMYdNd8NUmOP4EpGUC3WHggAdxenB1PXLekuQB" +
"uFXd7i1Twmdh7nV92ZvSRIAMvNs6qX0SsUDvC6RfYfxmZUBF0mLHB" +
"bh8QaaVbiqJy5wfZujU2vt0MxCgfUVDK9gEkx8Tq8bRMuKa3Hqznu" +
"MOLqrcxt178ntIvrA9L8oThR6F0KWXlUGJSLnY8jVAolC");

        /// <summary>
        /// Returns the first index at or after managerMap where messageCount occurs in lastHandler,
        /// or -1 if there is none. An empty pattern matches at managerMap itself.
        /// </summary>
        internal static int SortEmulator(byte[] lastHandler, int managerMap, byte[] messageCount)
        {
            int i = 0;
            // Boyer–Moore string search algorithm: 
            // http://www.codeproject.com/KB/recipes/wordsearch.aspx
            // http://en.wikipedia.org/wiki/Boyer%E2%80%93Moore_string_search_algorithm
            // Build the last occurrence function
            byte[] last = new byte[256];
            // last[b] holds the distance from the last occurrence of byte b to the end of the
            // pattern, and bytes not in the pattern stay 0. For the pattern "abc" this gives a=2,
            // b=1, c=0.
            for (int v = 0; v < messageCount.Length; ++v)
                last[messageCount[v]] = (byte)(messageCount.Length - v - 1);
            // Search
            for (i = managerMap; i <= lastHandler.Length - messageCount.Length; )
            {
                // Attempt a match
                int j;
                // This loop has an empty body and compares the pattern from right to left. It
                // stops when j reaches the first mismatch, or at -1 when every byte matches.
                for (j = messageCount.Length - 1; j >= 0 && messageCount[j] == lastHandler[i + j]; --j) ;
                // If match is found return the offset
                if (j < 0)
                    return i;
                // Otherwise try the next offset
                i += Math.Max(last[lastHandler[i + j]] - messageCount.Length + 1 + j, 1);
            }
            // No match found
            return -1;

        }

        /// <summary>
        /// Compares activeWindow bytes of lastHandler starting at managerMap against messageCount
        /// starting at managerPosition. A length of zero returns true, and a range that runs past
        /// either array throws IndexOutOfRangeException.
        /// </summary>
        internal static bool FindProject(byte[] lastHandler, int managerMap, byte[] messageCount, int managerPosition, int activeWindow)
        {
            bool flag = true;
            for (int i = 0; i < activeWindow; ++i)
            {
                if (lastHandler[managerMap + i] != messageCount[managerPosition + i])
                {
                    flag = false;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// Takes an int so that either chars or bytes can be tested. Only the six listed whitespace
        /// values return true.
        /// </summary>
        internal static bool ToggleFunction(int lastHandler)
        {
            return (lastHandler == '\0' // Null
            || lastHandler == '\t'      // Horizontal tab 
            || lastHandler == '\n'      // NL line feed, new line 
            || lastHandler == '\r'      // Carriage return LF line feed
            || lastHandler == '\f'      // NP form feed, new page 
            || lastHandler == ' ');     // Space
        }

        /// <summary>
        /// Only these nine characters count as delimiters. '#' and '%' are not in this set, so
        /// AddBuilder escapes them separately.
        /// </summary>
        internal static bool SaveConfig(int lastHandler)
        {
            return (lastHandler == '(' // Left parenthesis
                || lastHandler == ')'  // Right parenthesis
                || lastHandler == '<'  // Less-than sign
                || lastHandler == '>'  // Greater-than sign
                || lastHandler == '['  // Left square bracket
                || lastHandler == ']'  // Right square bracket
                || lastHandler == '{'  // Left curly brace
                || lastHandler == '}'  // Right curly brace
                || lastHandler == '/'  // Solidus
                );
        }

        internal static string AddBuilder(string lastHandler)
        {
            return AddBuilder(lastHandler, false);
        }

        /// <summary>
        /// When managerMap is true, the output starts with "%" and the input's first character is
        /// skipped rather than copied. Delimiters, whitespace, '#', '%' and any character above 127
        /// become '#' plus two uppercase hex digits, so "A B" becomes "A#20B".
        /// </summary>
        internal static string AddBuilder(string lastHandler, bool managerMap)
        {
            StringBuilder sb = new StringBuilder(managerMap ? "%" : "");
            for (int i = managerMap ? 1 : 0; i < lastHandler.Length; ++i)
            {
                if (SaveConfig(lastHandler[i]) ||
                        ToggleFunction(lastHandler[i]) ||
                        lastHandler[i] > 127 ||
                        lastHandler[i] == '#' || lastHandler[i] == '%')
                {
                    // The (byte) cast keeps only the low eight bits of the character.
                    sb.AppendFormat(CultureInfo.InvariantCulture, "#{0:X2}", (byte)lastHandler[i]);
                }
                else
                {
                    sb.Append(lastHandler[i]);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Reverses the escaping done by AddBuilder, and a null input gives an empty string.
        /// "A#20B" becomes "A B".
        /// </summary>
        internal static string CleanMemory(string lastHandler)
        {
            if (lastHandler == null)
                return "";
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < lastHandler.Length; ++i)
            {
                // The check i + 2 < Length makes sure both hex digits exist. A '#' with fewer than
                // two characters after it is copied as it is.
                if (lastHandler[i] == '#' && (i + 2 < lastHandler.Length))
                {
                    int v;
                    if (int.TryParse(lastHandler.Substring(i + 1, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out v))
                    {
                        sb.Append((char)v);
                        i += 2;
                    }
                    else
                    {
                        // If the two characters are not hex, only the '#' is appended here. The
                        // loop then copies those two characters on its following passes.
                        sb.Append(lastHandler[i]); // reappend failed escape sequence
                    }
                }
                else
                    sb.Append(lastHandler[i]);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Sets every byte to managerMap. The first 32 bytes are written one at a time, and after
        /// that the filled prefix is copied forward in blocks that double in size.
        /// </summary>
        internal static void ReduceFunction(byte[] lastHandler, byte managerMap)
        {
            int count = 32;
            int start = 0;

            int end = Math.Min(count, lastHandler.Length);
            while (start < end)
                lastHandler[start++] = managerMap;
            end = lastHandler.Length;
            while (start < end)
            {
                // For a 200-byte array this copies 32 bytes at offset 32, then 64 at offset 64,
                // then the remaining 72 at offset 128.
                Buffer.BlockCopy(lastHandler, 0, lastHandler, start, Math.Min(count, end - start));
                start += count;
                count *= 2;
            }
        }

        /// <summary>
        /// Returns lastHandler random bytes. A negative length throws OverflowException when the
        /// array is created.
        /// </summary>
        internal static byte[] EditPath(int lastHandler)
        {
            byte[] data = new byte[lastHandler];

            // The seed is the sum of GC memory use, the current tick count and the elapsed tick
            // count, cast to int, so each call builds its own Random.
            Random r = new Random((int)(GC.GetTotalMemory(false) + DateTime.Now.Ticks + Environment.TickCount));
            r.NextBytes(data);
            return data;
        }

        /// <summary>
        /// Builds a string of lastHandler characters picked at random from the first 62 entries of
        /// the table. A count of zero or less gives an empty string.
        /// </summary>
        internal static string UncheckAspect(int lastHandler)
        {
            Random r = new Random((int)(GC.GetTotalMemory(false) + DateTime.Now.Ticks + Environment.TickCount));

            var sb = new StringBuilder();
            for (int i = 0; i < lastHandler; i++)
                sb.Append(ReferenceSettings.lastHandler[r.Next(62)]);
            return sb.ToString();
        }

        /// <summary>
        /// Drops the first character of a and looks up the rest as a name in enum T, returning
        /// managerMap when a has one character or none, or when the name is not defined.
        /// </summary>
        internal static T CleanProcess<T>(string a, T managerMap)
        {
            T result = managerMap;
            if (a.Length > 1)
            {
                a = a.Substring(1);
                // Enum.IsDefined matches names case-sensitively, so the ignoreCase flag passed to
                // Parse never widens the match. "/Bold" finds Bold, but "/bold" returns the
                // default.
                if (Enum.IsDefined(typeof(T), a))
                {
                    result = (T)(Enum.Parse(typeof(T), a, true));
                }
            }
            return result;
        }
    }
}
