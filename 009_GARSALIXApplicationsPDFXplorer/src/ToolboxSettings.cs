/*
 * Holds static byte and string utilities with no shared mutable state beyond a read-only character
 * table. It offers a bad-character-shift search for a byte pattern and a ranged byte comparison.
 * It has two byte-class predicates that drive an escaping encoder, plus its matching decoder. The
 * rest are a fast buffer fill, cryptographic and non-cryptographic random generators, and an enum
 * parser that strips a prefix.
 */
using System;
using System.Text;
using System.Globalization;
using System.Security.Cryptography;

namespace GARSALIX.Applications.PDFXplorer
{
	internal static class ToolboxSettings
	{
		/// <summary>
		/// Alphabet used by LoadOutline; the bound passed to Random.Next must not exceed its
		/// length, or indexing throws.
		/// </summary>
		private static string characters = LineManager.ExtractControl(506920);
        internal static int ExtractControl(byte[] data, int startIndex, byte[] pattern)
        {
            int i = QueueHelper.SearchFile(1674093);
            // Indexed by raw byte values; bytes that never occur in the pattern keep an entry of
            // 0.
            byte[] skip = new byte[QueueHelper.SearchFile(1674097)];

            // Initialize skip table
            for (i = QueueHelper.SearchFile(1674101); i < pattern.Length; i += QueueHelper.SearchFile(1674109))
                skip[pattern[i]] = (byte)(pattern.Length - i - QueueHelper.SearchFile(1674105));

            i = startIndex;
            // The scan runs from startIndex and compares each window starting from the last
            // pattern byte and moving backward.
            while ((i > data.Length - pattern.Length ? 1 : 0) == QueueHelper.SearchFile(1674141))
            {
                int j = pattern.Length - QueueHelper.SearchFile(1674113);
                while (j < QueueHelper.SearchFile(1674121) ? QueueHelper.SearchFile(1674125) != 0 : pattern[j] == data[i + j]) j -= QueueHelper.SearchFile(1674117);

                // j dropping below the bound means every pattern byte matched, so i is the start
                // of the match.
                if (j < QueueHelper.SearchFile(1674129))
                    return i;

                // The shift comes from the skip entry of the mismatching data byte, corrected by
                // how far j moved. Math.Max enforces a minimum advance so the loop cannot stall.
                i += Math.Max(skip[data[i + j]] - pattern.Length + QueueHelper.SearchFile(1674133) + j, QueueHelper.SearchFile(1674137));
            }
            // Not found
            return QueueHelper.SearchFile(1674145);
        }
        internal static bool SearchFile(byte[] first, int firstOffset, byte[] second, int secondOffset, int count)
        {
            bool result = QueueHelper.SearchFile(1674149) != 0;
            // No bounds checks: an offset plus count past either array's end throws
            // IndexOutOfRangeException.
            for (int i = QueueHelper.SearchFile(1674153); i < count; i += QueueHelper.SearchFile(1674165))
            {
                // At the first position whose equality result equals the lookup value, result is
                // replaced and the loop stops; otherwise the initial result is returned.
                if ((first[firstOffset + i] == second[secondOffset + i] ? 1 : 0) == QueueHelper.SearchFile(1674157))
                {
                    result = QueueHelper.SearchFile(1674161) != 0;
                    break;
                }
            }
            return result;
        }
		internal static bool RebuildToolbar(int value)
		{
			// Membership test: zero and four looked-up values yield a lookup flag, and any other
			// value is compared with one more value. ToggleAssistant uses it to decide escaping.
			return (value == 0 || value == QueueHelper.SearchFile(1674169) || value == QueueHelper.SearchFile(1674173) || value == QueueHelper.SearchFile(1674177) || value == QueueHelper.SearchFile(1674181))
				? QueueHelper.SearchFile(1674189) != 0
				: value == QueueHelper.SearchFile(1674185);
        }
		internal static bool ToggleDialog(int value)
		{
			// Same shape as RebuildToolbar, with eight values in the set.
			return (value == QueueHelper.SearchFile(1674193) || value == QueueHelper.SearchFile(1674197) || value == QueueHelper.SearchFile(1674201) || value == QueueHelper.SearchFile(1674205) || value == QueueHelper.SearchFile(1674209) || value == QueueHelper.SearchFile(1674213) || value == QueueHelper.SearchFile(1674217) || value == QueueHelper.SearchFile(1674221))
				? QueueHelper.SearchFile(1674229) != 0
				: value == QueueHelper.SearchFile(1674225);
		}

        internal static string ToggleAssistant(string text)
        {
            return ToggleAssistant(text, QueueHelper.SearchFile(1674233) != 0);
        }
        internal static string ToggleAssistant(string text, bool prefixed)
        {
            StringBuilder sb = new StringBuilder(prefixed ? LineManager.ExtractControl(2002) : "");

            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);
            // The start index depends on prefixed, so the prefix affects both the builder's
            // initial text and which input bytes are read.
            for (int i = prefixed ? QueueHelper.SearchFile(1674241) : QueueHelper.SearchFile(1674237); i < bytes.Length; i += QueueHelper.SearchFile(1674269))
            {
                // A byte is escaped when either predicate accepts it, when it is above the limit,
                // or when it equals certain values. Other bytes are appended as a single char
                // each.
                bool escape = (ToggleDialog(bytes[i]) ||
                    RebuildToolbar(bytes[i]) ||
                    bytes[i] > QueueHelper.SearchFile(1674245) ||
                    bytes[i] == QueueHelper.SearchFile(1674249))
                    ? QueueHelper.SearchFile(1674257) != 0
                    : bytes[i] == QueueHelper.SearchFile(1674253);
                if (escape)
                {
                    // Escaped bytes are written through a culture-invariant format string, so the
                    // output does not depend on the current locale.
                    sb.AppendFormat(CultureInfo.InvariantCulture, LineManager.ExtractControl(506905), bytes[i]);
                }
                else
                {
                    sb.Append((char)bytes[i]);
                }
            }
            return sb.ToString();
        }
        internal static string BuildFile(string text)
        {
            if (text == null)
                return "";

            StringBuilder sb = new StringBuilder();
            for (var j = QueueHelper.SearchFile(1674273); j < text.Length; j += QueueHelper.SearchFile(1674305))
            {
                // The escape form is decoded only at a marker character with enough characters
                // after it; elsewhere the character is copied through unchanged.
                if (text[j] != QueueHelper.SearchFile(1674277) ? QueueHelper.SearchFile(1674285) != 0 : j + QueueHelper.SearchFile(1674281) < text.Length)
                {
                    var val = text.Substring(j + QueueHelper.SearchFile(1674289), QueueHelper.SearchFile(1674293));
                    // If parsing fails, the marker is kept literally and decoding goes on from the
                    // next character.
                    if (int.TryParse(val, (NumberStyles)QueueHelper.SearchFile(1674297), CultureInfo.InvariantCulture, out int res))
                    {
                        sb.Append((char)res);
                        // Skips the characters just consumed by the parsed value.
                        j += QueueHelper.SearchFile(1674301);
                    }
                    else
                        sb.Append(text[j]);
                }
                else
                    sb.Append(text[j]);
            }
            return sb.ToString();
        }
        internal static void DeleteDomain(byte[] buffer, byte value)
        {
            int j = QueueHelper.SearchFile(1674309), start = QueueHelper.SearchFile(1674313);
            // The first loop fills at most j bytes one at a time, clamped so short buffers do not
            // overrun.
            int end = Math.Min(j, buffer.Length);
            while (start < end)
            {
                buffer[start] = value;
                start += QueueHelper.SearchFile(1674317);
            }

            end = buffer.Length;
            while (start < end)
            {
                // Copies the already filled prefix forward in blocks. The block size grows by the
                // multiplier each pass, and Math.Min trims the last copy to the space left.
                Buffer.BlockCopy(buffer, QueueHelper.SearchFile(1674321), buffer, start, Math.Min(j, end - start));
                start += j;
                j *= QueueHelper.SearchFile(1674325);
            }
        }
        internal static byte[] DeployEditor(int length)
        {
            // prepare the context
            byte[] salt = new byte[length];

            // actually do the work
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                // A zero length gives an empty array, and a negative length throws when the array
                // is allocated.
                rng.GetBytes(salt);
            }

            return salt;
        }
        internal static string LoadOutline(int length)
        {
            // The seed mixes memory use, wall-clock ticks and uptime. unchecked lets the sum wrap
            // instead of throwing when it is cast to int. The result is not cryptographically
            // random, unlike DeployEditor.
            Random rnd = new Random(unchecked((int)(GC.GetTotalMemory(QueueHelper.SearchFile(1674333) != 0) + DateTime.Now.Ticks + Environment.TickCount)));
            StringBuilder sb = new StringBuilder();

            for (int i = QueueHelper.SearchFile(1674337); i < length; i += QueueHelper.SearchFile(1674345))
            {
                sb.Append(ToolboxSettings.characters[rnd.Next(QueueHelper.SearchFile(1674341))]);
            }

            return sb.ToString();
        }
        internal static T ToggleBitmap<T>(string name, T defaultValue)
        {
            T result = defaultValue; // default result
            // Names not longer than the threshold return defaultValue. A null name throws
            // NullReferenceException.
            if (name.Length > QueueHelper.SearchFile(1674349))
            {
                name = name.Substring(QueueHelper.SearchFile(1674353));
                // finally try to parse our enum
                if (Enum.IsDefined(typeof(T), name))
                {
                    // parse our value if it exists
                    result = (T)Enum.Parse(typeof(T), name, QueueHelper.SearchFile(1674357) != 0);
                }
            }
            return result;
        }
	}    
}
