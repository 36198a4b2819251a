/*
 * Formats numbers and short strings as single-byte text and writes them straight to a Stream,
 * without culture-dependent number formatting. CopyEmulator writes a run of doubles and then,
 * based on their count, one of a few strings chosen by the alternate flag. DisposeTreeNode turns
 * each double into scaled fixed-point decimal digits, and UncheckView writes longs as decimal
 * digits. DetachView writes a header built from a version string, followed by two lines holding
 * the executing assembly's version. All members are static and share no state beyond the stream
 * passed in.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Writes numbers, operators and the file header to an output stream.
    /// </summary>
    internal class ClientInvoker
    {
        internal static void CopyEmulator(Stream output, double[] values, int offset, int count, bool alternate)
        {
            DisposeTreeNode(output, values, offset, count);
            // The number of values written selects the trailing string; counts that match no case
            // write only the numbers.
            switch (count - AspectSettings.DisposeTreeNode(1452168))
            {
                case 0:
                    ShowBuilder(output, alternate ? TextFileSerializer.ShowBuilder(430652) : TextFileSerializer.ShowBuilder(430647));
                    break;
                case 2:
                    ShowBuilder(output, alternate ? TextFileSerializer.ShowBuilder(430664) : TextFileSerializer.ShowBuilder(430657));
                    break;
                case 3:
                    ShowBuilder(output, alternate ? TextFileSerializer.ShowBuilder(430676) : TextFileSerializer.ShowBuilder(430671));
                    break;
            }
        }

        internal static void ShowBuilder(Stream output, string text)
        {
            // Each char is cut to its low byte, so this is a byte-per-char copy rather than an
            // encoding; characters above 255 lose their high bits.
            byte[] bytes = new byte[text.Length];
            for (int i = AspectSettings.DisposeTreeNode(1452172); i < text.Length; i += AspectSettings.DisposeTreeNode(1452176))
            {
                bytes[i] = (byte)text[i];
            }
            output.Write(bytes, AspectSettings.DisposeTreeNode(1452180), bytes.Length);
        }

        internal static void DisposeTreeNode(Stream output, params double[] values)
        {
            DisposeTreeNode(output, values, AspectSettings.DisposeTreeNode(1452184), values.Length);
        }

        internal static void DisposeTreeNode(Stream output, double[] values, int offset, int count)
        {
            // The scratch buffer is filled with digits from the right end backward. Two fixed
            // positions are preset once, and a fixed slice of the buffer is written after every
            // value.
            byte[] buffer = new byte[AspectSettings.DisposeTreeNode(1452188)];
            buffer[AspectSettings.DisposeTreeNode(1452192)] = (byte)AspectSettings.DisposeTreeNode(1452196);
            buffer[AspectSettings.DisposeTreeNode(1452200)] = (byte)AspectSettings.DisposeTreeNode(1452204);
            for (int i = AspectSettings.DisposeTreeNode(1452208); i < count; i += AspectSettings.DisposeTreeNode(1452364))
            {
                // A value above the limit is overwritten in the caller's own array, so the clamp
                // stays visible to the caller after the call.
                if (values[i + offset] > AspectSettings.AllocateQueue(1452212))
                {
                    values[i + offset] = AspectSettings.AllocateQueue(1452220);
                }
                // The value is scaled, truncated to a long, stripped of its sign and divided,
                // giving an integer whose low digits form the fractional part; the sign is checked
                // again from the original value further down.
                long scaled = (long)(values[i + offset] * AspectSettings.AllocateQueue(1452228));
                if (scaled < AspectSettings.DisposeTreeNode(1452236))
                {
                    scaled = -scaled;
                }
                scaled /= AspectSettings.DisposeTreeNode(1452240);
                // A zero result writes a fixed slice of the buffer instead of building digits.
                if (scaled == AspectSettings.DisposeTreeNode(1452244))
                {
                    output.Write(buffer, AspectSettings.DisposeTreeNode(1452248), AspectSettings.DisposeTreeNode(1452252));
                }
                else
                {
                    int position = buffer.Length - AspectSettings.DisposeTreeNode(1452256);
                    int end = AspectSettings.DisposeTreeNode(1452260);
                    // Fractional digits are produced right to left for a fixed count. For a
                    // nonzero digit, end is set to its position only if end still has its start
                    // value, so end marks the rightmost nonzero digit; how zero digits are handled
                    // is set by the constant in the condition.
                    for (int digitIndex = AspectSettings.DisposeTreeNode(1452264); digitIndex < AspectSettings.DisposeTreeNode(1452296); digitIndex += AspectSettings.DisposeTreeNode(1452292))
                    {
                        byte digit = (byte)(scaled % AspectSettings.DisposeTreeNode(1452268));
                        scaled /= AspectSettings.DisposeTreeNode(1452272);
                        buffer[position] = (byte)(digit + AspectSettings.DisposeTreeNode(1452276));
                        if (digit == 0 ? AspectSettings.DisposeTreeNode(1452284) != 0 : end == AspectSettings.DisposeTreeNode(1452280))
                        {
                            end = position;
                        }
                        position -= AspectSettings.DisposeTreeNode(1452288);
                    }
                    // When end was set, a fixed byte goes in front of the fractional digits.
                    // Otherwise end is reset to the current position, so no fractional part is
                    // emitted.
                    if ((uint)end > (uint)AspectSettings.DisposeTreeNode(1452300))
                    {
                        buffer[position] = (byte)AspectSettings.DisposeTreeNode(1452304);
                        position -= AspectSettings.DisposeTreeNode(1452308);
                    }
                    else
                    {
                        end = position;
                    }
                    // Integer digits are emitted right to left until the quotient runs out;
                    // because the test comes after the write, at least one digit is always
                    // emitted. If the original value is below the threshold, a fixed byte is then
                    // added in front.
                    while (true)
                    {
                        byte digit = (byte)(scaled % AspectSettings.DisposeTreeNode(1452312));
                        scaled /= AspectSettings.DisposeTreeNode(1452316);
                        buffer[position] = (byte)(digit + AspectSettings.DisposeTreeNode(1452320));
                        if (scaled == AspectSettings.DisposeTreeNode(1452324))
                        {
                            if (values[i + offset] < AspectSettings.AllocateQueue(1452328))
                            {
                                position -= AspectSettings.DisposeTreeNode(1452336);
                                buffer[position] = (byte)AspectSettings.DisposeTreeNode(1452340);
                            }
                            break;
                        }
                        position -= AspectSettings.DisposeTreeNode(1452344);
                    }
                    // Writes from the leading byte through end, plus the fixed extra count.
                    output.Write(buffer, position, end - position + AspectSettings.DisposeTreeNode(1452352));
                }
                // This fixed slice follows every value, including the zero case.
                output.Write(buffer, AspectSettings.DisposeTreeNode(1452356), AspectSettings.DisposeTreeNode(1452360));
            }
        }

        internal static void UncheckView(Stream output, params long[] values)
        {
            // Digits are built from the buffer end backward by repeated division. Math.Abs is
            // applied to each remainder, so a negative value yields positive digits without
            // negating the whole number first.
            byte[] buffer = new byte[AspectSettings.DisposeTreeNode(1452368)];
            for (int i = AspectSettings.DisposeTreeNode(1452372); i < values.Length; i += AspectSettings.DisposeTreeNode(1452420))
            {
                long value = values[i];
                // A value equal to the tested constant is written as a single fixed byte instead
                // of digits.
                if (value == AspectSettings.DisposeTreeNode(1452376))
                {
                    output.WriteByte((byte)AspectSettings.DisposeTreeNode(1452380));
                }
                else
                {
                    int position = buffer.Length;
                    while ((ulong)value > (ulong)(long)AspectSettings.DisposeTreeNode(1452400))
                    {
                        byte digit = (byte)Math.Abs(value % AspectSettings.DisposeTreeNode(1452384));
                        value /= AspectSettings.DisposeTreeNode(1452388);
                        position -= AspectSettings.DisposeTreeNode(1452392);
                        buffer[position] = (byte)(digit + AspectSettings.DisposeTreeNode(1452396));
                    }
                    // The sign test uses the untouched values[i], because value has been divided
                    // down by this point.
                    if (values[i] < AspectSettings.DisposeTreeNode(1452404))
                    {
                        position -= AspectSettings.DisposeTreeNode(1452408);
                        buffer[position] = (byte)AspectSettings.DisposeTreeNode(1452412);
                    }
                    output.Write(buffer, position, buffer.Length - position);
                }
                // A fixed byte follows each value.
                output.WriteByte((byte)AspectSettings.DisposeTreeNode(1452416));
            }
        }

        internal static void DetachView(Stream output, string versionText)
        {
            // The header starts from bytes filled by GenerateOutline, then three characters of
            // versionText are copied into fixed slots; a versionText too short for those indexes
            // throws IndexOutOfRangeException.
            byte[] header = new byte[AspectSettings.DisposeTreeNode(1452424)];
            AspectSettings.GenerateOutline(header, 1452428);
            header[AspectSettings.DisposeTreeNode(1452439)] = (byte)versionText[AspectSettings.DisposeTreeNode(1452443)];
            header[AspectSettings.DisposeTreeNode(1452447)] = (byte)versionText[AspectSettings.DisposeTreeNode(1452451)];
            header[AspectSettings.DisposeTreeNode(1452455)] = (byte)versionText[AspectSettings.DisposeTreeNode(1452459)];
            output.Write(header, AspectSettings.DisposeTreeNode(1452463), header.Length);

            // The four version parts of the running assembly are formatted with the invariant
            // culture, so the text is the same on every locale.
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            object[] versionParts = new object[AspectSettings.DisposeTreeNode(1452467)];
            versionParts[AspectSettings.DisposeTreeNode(1452471)] = version.Major;
            versionParts[AspectSettings.DisposeTreeNode(1452475)] = version.Minor;
            versionParts[AspectSettings.DisposeTreeNode(1452479)] = version.Build;
            versionParts[AspectSettings.DisposeTreeNode(1452483)] = version.Revision;
            string producer = string.Format(CultureInfo.InvariantCulture, TextFileSerializer.ShowBuilder(430681), versionParts);

            // The comment line is the producer text with a fixed byte before it and two after.
            // Each character has a constant added and is cut to a byte.
            byte[] comment = new byte[producer.Length + AspectSettings.DisposeTreeNode(1452487)];
            comment[AspectSettings.DisposeTreeNode(1452491)] = (byte)AspectSettings.DisposeTreeNode(1452495);
            for (int i = AspectSettings.DisposeTreeNode(1452499); i < producer.Length; i += AspectSettings.DisposeTreeNode(1452511))
            {
                comment[i + AspectSettings.DisposeTreeNode(1452503)] = (byte)(AspectSettings.DisposeTreeNode(1452507) + producer[i]);
            }
            comment[comment.Length - AspectSettings.DisposeTreeNode(1452515)] = (byte)AspectSettings.DisposeTreeNode(1452519);
            comment[comment.Length - AspectSettings.DisposeTreeNode(1452523)] = (byte)AspectSettings.DisposeTreeNode(1452527);
            output.Write(comment, AspectSettings.DisposeTreeNode(1452531), comment.Length);

            // The producer text is written a second time as ASCII between two strings;
            // Encoding.ASCII turns any non-ASCII character into '?'.
            byte[] producerLine = Encoding.ASCII.GetBytes(TextFileSerializer.ShowBuilder(413508) + producer + TextFileSerializer.ShowBuilder(341349));
            output.Write(producerLine, AspectSettings.DisposeTreeNode(1452535), producerLine.Length);
        }
    }
}
